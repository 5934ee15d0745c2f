/*
 * Public static entry points that route each request to the matching worker on the single
 * Instance. Overloads differ by delegate shape: a plain callback, or a callback that receives back
 * an object caller passed at registration. For timed kinds, the unscaled flag (true by default)
 * chooses the worker fed Time.unscaledDeltaTime over the one fed Time.deltaTime. InvokeAction and
 * InvokeRepeatAction return nothing; the Cancelable…, On… and Start methods return the worker's
 * JobCancellationToken.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ActionManagment
{
    public partial class ActionManager
    {
        #region Public

        #region Update

        #region Action

        /// <summary>
        /// The condition is polled on every Update; endAction runs in the first Update where it
        /// returns true, and then the job ends.
        /// </summary>
        public static JobCancellationToken CancelableAction(Func<bool> condition, Action endAction)
        {
            return Instance.conditionalActionWorker.INTERNAL_RegisterCancelableAction(condition, endAction);
        }

        public static JobCancellationToken CancelableAction(Func<object, bool> condition, Action<object> endAction, object caller)
        {
            return Instance.managedConditionalActionWorker.INTERNAL_RegisterCancelableAction(condition, endAction, caller);
        }

        #endregion

        #region Delayed action

        /// <summary>
        /// Runs the action once, on the first step where elapsed time is strictly greater than
        /// delay. With unscaled left true it keeps counting while Time.timeScale is 0.
        /// </summary>
        public static void InvokeAction(Action action, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.delayedActionWorkerUnscaled.INTERNAL_RegisterAction(action, delay);
            }
            else
            {
                Instance.delayedActionWorkerScaled.INTERNAL_RegisterAction(action, delay);
            }
        }

        /// <summary>
        /// Same one-shot delay, with a token returned so it can be stopped before it fires.
        /// </summary>
        public static JobCancellationToken CancelableAction(Action action, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.delayedActionWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
            else
            {
                return Instance.delayedActionWorkerScaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
        }

        /// <summary>
        /// The caller is passed back to the action when it fires.
        /// </summary>
        public static void InvokeAction(Action<object> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.managedDelayedActionWorkerUnscaled.INTERNAL_RegisterAction(action, caller, delay);
            }
            else
            {
                Instance.managedDelayedActionWorkerScaled.INTERNAL_RegisterAction(action, caller, delay);
            }
        }

        public static JobCancellationToken CancelableAction(Action<object> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.managedDelayedActionWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
            else
            {
                return Instance.managedDelayedActionWorkerScaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
        }

        #endregion

        #region On late update once

        /// <summary>
        /// The action runs once, in a LateUpdate pass.
        /// </summary>
        public static JobCancellationToken OnLateUpdateOnce(Action action)
        {
            return Instance.lateUpdateOnceWorker.INTERNAL_RegisterCancelableAction(action);
        }

        public static JobCancellationToken OnLateUpdateOnce(Action<object> action, object caller)
        {
            return Instance.managedLateUpdateOnceWorker.INTERNAL_RegisterCancelableAction(action, caller);
        }

        #endregion

        #region On late update

        /// <summary>
        /// The action runs on every LateUpdate until it is stopped through the returned token.
        /// </summary>
        public static JobCancellationToken OnLateUpdate(Action action)
        {
            return Instance.lateUpdateWorker.INTERNAL_RegisterCancelableAction(action);
        }

        public static JobCancellationToken OnLateUpdate(Action<object> action, object caller)
        {
            return Instance.managedLateUpdateWorker.INTERNAL_RegisterCancelableAction(action, caller);
        }

        #endregion

        #region Periodic action with callback

        /// <summary>
        /// The action receives progress rising toward 1 over delay seconds and ends with exactly 1;
        /// endAction is called right after that final value.
        /// </summary>
        public static void InvokeAction(Action<float> action, Action endAction, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.periodicActionFloatWithCallbackWorkerUnscaled.INTERNAL_RegisterAction(action, endAction, delay);
            }
            else
            {
                Instance.periodicActionFloatWithCallbackWorkerScaled.INTERNAL_RegisterAction(action, endAction, delay);
            }
        }

        public static JobCancellationToken CancelableAction(Action<float> action, Action endAction, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.periodicActionFloatWithCallbackWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, endAction, delay);
            }
            else
            {
                return Instance.periodicActionFloatWithCallbackWorkerScaled.INTERNAL_RegisterCancelableAction(action, endAction, delay);
            }
        }

        /// <summary>
        /// Caller-passing form; the action and endAction both receive the caller.
        /// </summary>
        public static void InvokeAction(Action<object, float> action, Action<object> endAction, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.managedPeriodicActionFloatWithCallbackWorkerUnscaled.INTERNAL_RegisterAction(action, endAction, caller, delay);
            }
            else
            {
                Instance.managedPeriodicActionFloatWithCallbackWorkerScaled.INTERNAL_RegisterAction(action, endAction, caller, delay);
            }
        }

        public static JobCancellationToken CancelableAction(Action<object, float> action, Action<object> endAction, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.managedPeriodicActionFloatWithCallbackWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, endAction, caller, delay);
            }
            else
            {
                return Instance.managedPeriodicActionFloatWithCallbackWorkerScaled.INTERNAL_RegisterCancelableAction(action, endAction, caller, delay);
            }
        }

        #endregion

        #region Periodic action

        /// <summary>
        /// startValue is a fraction of delay that lets progress begin part-way: 0.25 with delay 4
        /// starts at 1 second elapsed. Only this overload accepts it; the cancelable one always
        /// starts at 0.
        /// </summary>
        public static void InvokeAction(Action<float> action, float delay, bool unscaled = true, float startValue = 0f)
        {
            if (unscaled)
            {
                Instance.periodicActionFloatWorkerUnscaled.INTERNAL_RegisterAction(action, delay, startValue);
            }
            else
            {
                Instance.periodicActionFloatWorkerScaled.INTERNAL_RegisterAction(action, delay, startValue);
            }
        }

        public static JobCancellationToken CancelableAction(Action<float> action, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.periodicActionFloatWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
            else
            {
                return Instance.periodicActionFloatWorkerScaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
        }

        /// <summary>
        /// Caller-passing progress without an end callback; progress starts at 0.
        /// </summary>
        public static void InvokeAction(Action<object, float> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.managedPeriodicActionFloatWorkerUnscaled.INTERNAL_RegisterAction(action, caller, delay);
            }
            else
            {
                Instance.managedPeriodicActionFloatWorkerScaled.INTERNAL_RegisterAction(action, caller, delay);
            }
        }

        public static JobCancellationToken CancelableAction(Action<object, float> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.managedPeriodicActionFloatWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
            else
            {
                return Instance.managedPeriodicActionFloatWorkerScaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
        }

        #endregion

        #region Invoke repeat action

        /// <summary>
        /// Runs the action each time more than delay has passed since its last run, with no end.
        /// Nothing is returned to stop it.
        /// </summary>
        public static void InvokeRepeatAction(Action action, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.repeatActionWorkerUnscaled.INTERNAL_RegisterAction(action, delay);
            }
            else
            {
                Instance.repeatActionWorkerScaled.INTERNAL_RegisterAction(action, delay);
            }
        }

        /// <summary>
        /// The returned token is the only handle this code gives for stopping the repeating job.
        /// </summary>
        public static JobCancellationToken CancelableRepeatAction(Action action, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.repeatActionWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
            else
            {
                return Instance.repeatActionWorkerScaled.INTERNAL_RegisterCancelableAction(action, delay);
            }
        }

        public static void InvokeRepeatAction(Action<object> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                Instance.managedRepeatActionWorkerUnscaled.INTERNAL_RegisterAction(action, caller, delay);
            }
            else
            {
                Instance.managedRepeatActionWorkerScaled.INTERNAL_RegisterAction(action, caller, delay);
            }
        }

        public static JobCancellationToken CancelableRepeatAction(Action<object> action, object caller, float delay, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.managedRepeatActionWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
            else
            {
                return Instance.managedRepeatActionWorkerScaled.INTERNAL_RegisterCancelableAction(action, caller, delay);
            }
        }

        #endregion

        #region Enumerator

        /// <summary>
        /// Steps the enumerator once per Update, whatever it yields; the job ends when MoveNext
        /// returns false.
        /// </summary>
        public static JobCancellationToken Start(IEnumerator enumerator)
        {
            return Instance.managedUpdateEnumeratorWorker.INTERNAL_RegisterCancelableAction(enumerator);
        }

        #endregion

        #region Update

        #region No caller

        #region Float

        /// <summary>
        /// The action receives the chosen clock's delta on every Update until cancelled.
        /// </summary>
        public static JobCancellationToken OnUpdate(Action<float> action, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.updateActionFloatWorkerUnscaled.INTERNAL_RegisterCancelableAction(action);
            }
            else
            {
                return Instance.updateActionFloatWorkerScaled.INTERNAL_RegisterCancelableAction(action);
            }
        }

        #endregion

        #region Caller

        /// <summary>
        /// The action receives the caller and the chosen clock's delta on every Update.
        /// </summary>
        public static JobCancellationToken OnUpdate(Action<object, float> action, object caller, bool unscaled = true)
        {
            if (unscaled)
            {
                return Instance.managedUpdateActionFloatWorkerUnscaled.INTERNAL_RegisterCancelableAction(action, caller);
            }
            else
            {
                return Instance.managedUpdateActionFloatWorkerScaled.INTERNAL_RegisterCancelableAction(action, caller);
            }
        }

        #endregion

        #endregion

        #region Tween

        /// <summary>
        /// Every Update, the action receives the caller runner and no delta, until cancelled.
        /// </summary>
        public static JobCancellationToken OnUpdate(Action<ActionTweenRunner> action, ActionTweenRunner caller)
        {
            return Instance.managedUpdateActionTweenWorker.INTERNAL_RegisterCancelableAction(action, caller);
        }

        #endregion

        #region Action

        /// <summary>
        /// The action runs on every Update until cancelled.
        /// </summary>
        public static JobCancellationToken OnUpdate(Action action)
        {
            return Instance.updateActionWorker.INTERNAL_RegisterCancelableAction(action);
        }

        public static JobCancellationToken OnUpdate(Action<object> action, object caller)
        {
            return Instance.managedUpdateActionWorker.INTERNAL_RegisterCancelableAction(action, caller);
        }

        #endregion

        #endregion

        #endregion


        #endregion
    }
}
