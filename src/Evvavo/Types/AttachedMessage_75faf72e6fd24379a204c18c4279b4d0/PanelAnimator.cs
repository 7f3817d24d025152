/*
 * Shows and hides a panel by scaling it between zero and one, either instantly through SetIsOpened
 * or over time through the FadeIn and FadeOut coroutines, and tracks progress in State. The fade
 * methods are iterators, so nothing happens until the caller runs them, for example with
 * StartCoroutine. FadedIn and FadedOut fire when a fade completes. State has a private setter, so
 * only this class moves it between Closed, FadingIn, Opened and FadingOut.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class PanelAnimator : MonoBehaviour
    {
        public PanelAnimatorState State { get; private set; }

        public event Action FadedIn;
        public event Action FadedOut;

        private bool IsAnimationInProgress => State == PanelAnimatorState.FadingIn ||
                                              State == PanelAnimatorState.FadingOut;

        public void SetIsOpened(bool isOpened)
        {
            if (IsAnimationInProgress)
            {
                Debug.LogError("Can't set panel state while animating");
                return;
            }

            // Opening happens only from a state other than Opened, and closing only from Opened;
            // repeating the current request changes nothing.
            if (isOpened && State != PanelAnimatorState.Opened)
            {
                gameObject.SetActive(true);
                transform.localScale = Vector3.one;
                State = PanelAnimatorState.Opened;
            }
            else if (!isOpened && State == PanelAnimatorState.Opened)
            {
                gameObject.SetActive(false);
                transform.localScale = Vector3.zero;
                State = PanelAnimatorState.Closed;
            }
        }

        public IEnumerator FadeIn(float time)
        {
            if (State != PanelAnimatorState.Closed)
            {
                Debug.LogError("Panel is not closed");
                yield break;
            }

            if (time < 0)
            {
                Debug.LogError("Animation time can't be less then 0");
                yield break;
            }

            gameObject.SetActive(true);

            State = PanelAnimatorState.FadingIn;

            yield return ScaleChangeRoutine(Vector3.zero, Vector3.one, time);
        }

        public IEnumerator FadeOut(float time)
        {
            // Unlike FadeIn, a panel that is not Opened is skipped without logging.
            if (State != PanelAnimatorState.Opened)
            {
                yield break;
            }

            if (time < 0)
            {
                Debug.LogError("Animation time can't be less then 0");
                yield break;
            }

            gameObject.SetActive(true);

            State = PanelAnimatorState.FadingOut;

            yield return ScaleChangeRoutine(Vector3.one, Vector3.zero, time);
        }

        private IEnumerator ScaleChangeRoutine(Vector3 from, Vector3 to, float time)
        {
            float timer = 0;

            transform.localScale = from;

            // With time 0 the loop never runs and the scale jumps straight to the target. With
            // time 0.5 and frames of 0.1 seconds, a fade-in steps through 0, 0.2, 0.4, 0.6 and
            // 0.8, then snaps to 1.
            while (timer < time)
            {
                transform.localScale = Vector3.Lerp(from, to, timer / time);

                timer += Time.deltaTime;
                yield return null;
            }

            transform.localScale = to;

            if (State == PanelAnimatorState.FadingIn)
            {
                State = PanelAnimatorState.Opened;

                FadedIn?.Invoke();
            }
            else
            {
                gameObject.SetActive(false);
                State = PanelAnimatorState.Closed;

                FadedOut?.Invoke();
            }
        }
    }
}
