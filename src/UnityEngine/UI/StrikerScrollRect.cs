/*
 * Horizontal pager over a row of panels, with two quick-button rows moved along with it. Update
 * turns mouse presses and drags into movement of this transform, clamped to the first and last
 * panel, and on release OnEndDrag picks the next, previous or nearest page. Setting SelectedIndex
 * selects a page, notifies that page's IPanelBecameVisible components and tweens toward it, while
 * OnMove keeps the hotkeys and both rows in step with x.
 */
using RalroRo.Helpers;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class StrikerScrollRect : RalroRoBehaviour
    {
        private Vector2 TargetPosition;
        private LoopingIndex index;

        public QuickMenuButtons MainQuickButtons;
        public QuickMenuButtons PlayQuickButtons;

        /// <summary>
        /// The row whose panels and hotkeys are in use; it must be set through SelectedQuickMenu
        /// before any drag or selection.
        /// </summary>
        QuickMenuButtons SelectedButtons;
        /// <summary>
        /// The row the current selectedIndex belongs to, so the same index on another row still
        /// counts as a change.
        /// </summary>
        QuickMenuButtons selectedRow;
        int previousIndex;
        int selectedIndex;
        int selectedQuickMenu;
        Vector3 LastMousePosition;
        /// <summary>
        /// Last frame's scaled drag, which OnEndDrag reads as the flick direction.
        /// </summary>
        Vector3 MouseDelta;
        /// <summary>
        /// True only between a press this pager accepted and its release.
        /// </summary>
        bool clickable;

        ActionTweenRunner tweenRunner     = new ActionTweenRunner { continuous = false };
        ActionTweenRunner verticalTweenRunner = new ActionTweenRunner { continuous = false };
        public float      DragSensitivity = 1.0f;
        bool              isEnabled       = true;
        void NotifyHotkeys(float x)
        {
            SelectedButtons.OnScoll(x);
        }

        /// <summary>
        /// Clamps first, then ignores the index already selected on the same row. A target whose
        /// hotkey is inactive leaves selection and target unchanged.
        /// </summary>
        void newSelectedIndex(int value)
        {
            value = Mathf.Clamp(value, 0, SelectedButtons.Panels.Length - 1);
            if (value == selectedIndex && SelectedButtons == selectedRow)
            {
                return;
            }
            if (!SelectedButtons.Hotkeys[value].Active) return;

            previousIndex = selectedIndex;
            selectedIndex = value;
            selectedRow = SelectedButtons;

            TargetPosition = SelectedButtons.Panels[value].position;

            // The new panel is told before the hotkeys learn of the change.
            NotifyPanelsBecameVisible();
            SelectedButtons.SelectionChanged(selectedIndex);
        }

        /// <summary>
        /// Every IPanelBecameVisible under the shown panel, inactive ones included, is notified.
        /// </summary>
        void NotifyPanelsBecameVisible()
        {
            // Borrowed from ListPool and returned after the loop, so it must not be kept beyond
            // it.
            var PanelsBecameVisible = ListPool<IPanelBecameVisible>.Get();
            SelectedButtons.Panels[selectedIndex].GetComponentsInChildren<IPanelBecameVisible>(true, PanelsBecameVisible);
            for (int i = 0; i < PanelsBecameVisible.Count; i++)
            {
                PanelsBecameVisible[i].PanelBecameVisible();
            }
            ListPool<IPanelBecameVisible>.Release(PanelsBecameVisible);
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                newSelectedIndex(value);
                // newSelectedIndex may refuse the value, yet the tween still runs and eases back
                // to the unchanged target.
                ActionTween.Start(this, ref tweenRunner, ScrollAction, 0.5f);
            }
        }

        public int SelectedQuickMenu
        {
            get { return selectedQuickMenu; }
            set
            {
                selectedQuickMenu = value;

                SelectedButtons = value == (int)QuickMenuType.Main
                    ? MainQuickButtons
                    : PlayQuickButtons;
                // Switching rows eases y to the new row's first panel; x and the selected index
                // stay as they are.
                ActionTween.Start(this, ref verticalTweenRunner, VerticalAction, 0.5f);
            }
        }

        public int JumpToIndex
        {
            get { return selectedIndex; }
            set
            {
                newSelectedIndex(value);
                // Jumps at once, since a lerp with 1 lands exactly on the target.
                ScrollAction(1.0f);
            }
        }

        void ScrollAction(float perc)
        {
            if (!isEnabled) return;
            // Lerps from the current x rather than a fixed start; with perc 1 it lands on
            // TargetPosition.
            cachedTransform.position = cachedTransform.position.SetX(Mathf.Lerp(cachedTransform.position.x, TargetPosition.x, perc));
            OnMove();
        }

        void VerticalAction(float perc)
        {
            if (!isEnabled) return;
            cachedTransform.position = cachedTransform.position.SetY(Mathf.Lerp(cachedTransform.position.y, SelectedButtons.Panels[0].position.y, perc));
            OnMove();
        }
        public void OnMove()
        {
            // Maps x to 0..1 across the row. Example: panels at 0, 10 and 20 with position 5 give
            // 0.25.
            float x = Mathf.InverseLerp(SelectedButtons.Panels[0].position.x, SelectedButtons.Panels[SelectedButtons.Panels.Length - 1].position.x, cachedTransform.position.x);
            NotifyHotkeys(x);

            MainQuickButtons.cachedTransform.position = MainQuickButtons.cachedTransform.position.SetX(cachedTransform.position.x);
            PlayQuickButtons.cachedTransform.position = PlayQuickButtons.cachedTransform.position.SetX(cachedTransform.position.x);
        }

        public void OnEndDrag()
        {
            // A last-frame delta beyond 0.05 either way moves one page; a slower release settles
            // on the nearest panel unless a tween is already running.
            if (MouseDelta.x > 0.05f)
            {
                SelectedIndex++;
            }
            else if (MouseDelta.x < -0.05f)
            {
                SelectedIndex--;
            }
            else if (!tweenRunner.isRunning)
            {
                // Each panel scores minus its horizontal gap, so the highest score is the nearest
                // panel.
                SelectedIndex = SelectedButtons.Panels.MaxIndex(p => -Mathf.Abs(p.transform.position.x - cachedTransform.position.x));
            }
        }

        internal void RefreshPanels(PlayModes selectedMode)
        {
            switch (selectedMode)
            {
                case PlayModes.Tournament:
                    break;

                case PlayModes.QuickTournament:
                    break;

                case PlayModes.Friendly:
                    break;

                default:
                    break;
            }
            // The shown panel reads the new mode, even when the page itself did not change.
            NotifyPanelsBecameVisible();
        }
        public void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Presses while a popup shows start no drag.
                if (PopUpGUI.IsVisible) return;

                EventSystem.current.UpdateModules();
                EventSystem.current.currentInputModule.UpdateModule();

                // A press inside a draggable OptimizedVerticalScrollRect belongs to that list, so
                // the pager ignores it.
                if (EventSystem.current.currentSelectedGameObject != null
                    && EventSystem.current.currentSelectedGameObject.GetComponentInParent<OptimizedVerticalScrollRect>()
                    && EventSystem.current.currentSelectedGameObject.GetComponentInParent<OptimizedVerticalScrollRect>().Dragable)
                    return;

                // A new press stops any running scroll tween so the drag starts from where the
                // panel currently is, with no delta left from the last drag.
                tweenRunner.Stop();
                LastMousePosition = Input.mousePosition;
                MouseDelta = Vector3.zero;
                clickable         = true;
            }
            else if (clickable && Input.GetMouseButtonUp(0))
            {
                OnPointerUp();
                clickable = false;
                EventSystem.current.currentInputModule.ActivateModule();
            }
            else if (clickable && Input.GetMouseButton(0))
            {
                // Example: scale 1 on a 1150-pixel-wide screen gives 0.5 per pixel, so a 10-pixel
                // move is 5 units; delta is last minus current, opposite in sign to the mouse
                // motion.
                float escala = cachedTransform.lossyScale.x * (575f / Screen.width);
                MouseDelta = escala * (LastMousePosition - Input.mousePosition);
                // Once a frame moves more than 0.1, UI input is switched off so buttons under the
                // pointer do not fire; release turns it back on.
                if (Mathf.Abs(MouseDelta.x) > 0.1f)
                    EventSystem.current.currentInputModule.DeactivateModule();
                LastMousePosition = Input.mousePosition;

                // A drag toward a neighbour with an inactive hotkey is dropped for that frame,
                // matching newSelectedIndex; LastMousePosition is already updated, so that motion
                // is not carried over.
                if (0 < selectedIndex && MouseDelta.x < 0 && !SelectedButtons.Hotkeys[selectedIndex - 1].Active)
                    return;

                if (SelectedButtons.Hotkeys.Length > selectedIndex + 1 && MouseDelta.x > 0 && !SelectedButtons.Hotkeys[selectedIndex + 1].Active)
                    return;

                cachedTransform.position = cachedTransform.position.AddX(MouseDelta.x);
                // Kept between the first and last panel's x, which relies on panels running left
                // to right.
                cachedTransform.position = cachedTransform.position.SetX(Mathf.Max(cachedTransform.position.x, SelectedButtons.Panels[0].position.x));
                cachedTransform.position = cachedTransform.position.SetX(Mathf.Min(cachedTransform.position.x, SelectedButtons.Panels[SelectedButtons.Panels.Length - 1].position.x));
                OnMove();
            }
        }

        public void OnPointerUp()
        {
            OnEndDrag();
        }

        protected void OnDisable()
        {
            tweenRunner.Stop();
        }

        public void OnCoinButton()
        {
            SelectedIndex = 0;
        }
    }
}
