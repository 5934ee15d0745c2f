using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// Show/hide transition of a panel: show activates it and scales it in, hide scales it out and
    /// then deactivates it; each calls its callback once its transition has ended. State is true
    /// from a show until the next hide.
    /// </summary>
    public class HerpElement : RalroRoBehaviour
    {
        public bool State;
        public float Duration = 0.3f;

        ActionTweenRunner runner = new ActionTweenRunner { continuous = true };

        /// <summary>
        /// The element is saved as its state says: a hidden one inactive.
        /// </summary>
        public override void EditorSetup()
        {
            base.EditorSetup();
            cachedGameObject.SetActive(State);
        }

        public void show(Action onDone = null)
        {
            State = true;
            gameObject.SetActive(true);
            ActionTween.Start(this, ref runner, Scale, Duration, onDone);
        }

        public void hide(Action onDone)
        {
            State = false;
            ActionTween.Start(this, ref runner, Scale, -Duration, () =>
            {
                gameObject.SetActive(false);
                if (onDone != null)
                    onDone();
            });
        }

        void Scale(float p)
        {
            transform.localScale = new Vector3(p, p, p);
        }
    }
}
