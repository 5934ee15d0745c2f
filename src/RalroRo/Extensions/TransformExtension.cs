/*
 * Adds Transform helpers that look up a named child, optionally with a given component, directly
 * below a transform or anywhere beneath it. It also adds a coroutine that shakes a transform
 * around its starting position and then puts it back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using RalroRo.Helpers;
using Object = UnityEngine.Object;
using UnityEngine.UI;

namespace RalroRo.Extensions {
    public static class TransformExtension
    {
		public static bool TryGetChild(this Transform go, string childName, out Transform childTransform)
        {
			// FindChild looks for a direct child name or a slash-separated path below go, not
			// across the whole hierarchy.
			childTransform = go.FindChild(childName);
			if (childTransform == null)
            {
				return false;
			}

			return true;
		}

        public static bool TryGetChild<T>(this Transform go, string childName, out T child) where T : Component {
			child = null;
			Transform childTransform = go.FindChild(childName);
			if (childTransform == null) {
				return false;
			}
            // Returns false both when no child exists and when the child lacks a T. In either case
            // child is null.
            child = (T)childTransform.GetComponent(typeof(T));
			if (child == null)
            {
				return false;
			}

			return true;
		}

        /// <summary>
        /// Checks the direct children first, then recurses depth-first into each child in order,
        /// and the first match wins.
        /// </summary>
        public static bool TryGetChildRecursive<T>(this Transform go, string childName, out T child) where T : Component {
			if (!go.TryGetChild(childName, out child))
            {
				foreach (Transform t in go.transform)
                {
					if (!t.TryGetChildRecursive(childName, out child))
                    {
						continue;
					}
					return true;
				}
                return false;
			}
			return true;
		}

        /// <summary>
        /// Must be run with StartCoroutine. It uses unscaled time, so it still runs while
        /// Time.timeScale is 0.
        /// </summary>
        public static IEnumerator Shake(this Transform trans, float time, float ampx, float ampy, float ampDuration, System.Action OnComplete = null)
        {
            float totalTime = 0;
            ampx *= trans.lossyScale.x;
            ampy *= trans.lossyScale.y;
            Vector3 starPos = trans.position;
            while (totalTime < time)
            {
                float lerpTime = 0;
                float startTime = Time.realtimeSinceStartup;
                // The random offset is multiplied by the time still remaining, so the shake fades.
                // For example, with time 1 and totalTime 0.4 the offset is scaled by 0.6.
                Vector3 endPos = starPos + (Vector3)new Vector2(UnityEngine.Random.Range(-ampx, ampx), UnityEngine.Random.Range(-ampy, ampy)) * (time - totalTime);
                float duration = Vector2.Distance(starPos, endPos) * ampDuration;
                while (lerpTime < 1)
                {
                    totalTime += Time.unscaledDeltaTime;
                    // Smoothstep toward 1.01 rather than 1 makes lerpTime reach at least 1, which
                    // ends the inner loop. Lerping from the current position gives an eased
                    // approach to endPos.
                    lerpTime = Mathf.SmoothStep(0f, 1.01f, (Time.realtimeSinceStartup - startTime) / duration);
                    trans.position = Vector3.Lerp(trans.position, endPos, lerpTime);
                    yield return null;
                }
            }
            // Snaps back to the recorded start, because the random steps never return there
            // exactly.
            trans.position = starPos;
            if (OnComplete != null) {
                OnComplete();
            }
        }
    }
}
