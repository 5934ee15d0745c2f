/*
 * Defines the concrete workers, each a BaseWorker over one job class. A worker's GetObject
 * supplies new jobs when its pool has no free slot. Each register method takes a job from GetJob,
 * already reset and marked active, then copies the callback, caller and timing arguments into it.
 * INTERNAL_RegisterAction returns nothing, while INTERNAL_RegisterCancelableAction returns a
 * JobCancellationToken built from the job and its Version. The fields are set in the same call as
 * GetJob, so a job has its callback before any Invoke can step it.
 */
using System;
using System.Collections;

namespace ActionManagment
{
    public partial class ActionManager
    {
        #region Generated workers

        /// <summary>
        /// Pool of ConditionalActionJob. InternalUpdateInvokes calls it with delta 0, because its
        /// jobs only poll their condition.
        /// </summary>
        private class ConditionalActionWorker : BaseWorker<ConditionalActionWorker, ConditionalActionJob>
        {
            public ConditionalActionWorker()
            {

            }

            /// <summary>
            /// Called by GetJob only when no pooled slot is free; the worker reference is attached
            /// there, not here.
            /// </summary>
            protected override ConditionalActionJob GetObject
            {
                get { return new ConditionalActionJob(); }
            }

            /// <summary>
            /// No token is returned, so the caller has no handle on this job; it ends when its
            /// condition turns true.
            /// </summary>
            public void INTERNAL_RegisterAction(Func<bool> condition, Action job)
            {
                ConditionalActionJob registeredJob = GetJob;
                registeredJob.Condition = condition;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Func<bool> condition, Action job)
            {
                ConditionalActionJob registeredJob = GetJob;
                registeredJob.Condition = condition;
                registeredJob.Job = job;
                // Version is read after GetJob's Reset. Job objects are recycled by later
                // registrations, so the token keeps the value from this use next to the job
                // reference.
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Same as ConditionalActionWorker, except the stored caller is passed to both the
        /// condition and the job.
        /// </summary>
        private class ManagedConditionalActionWorker : BaseWorker<ManagedConditionalActionWorker, ManagedConditionalActionJob>
        {
            public ManagedConditionalActionWorker()
            {

            }

            protected override ManagedConditionalActionJob GetObject
            {
                get { return new ManagedConditionalActionJob(); }
            }

            public void INTERNAL_RegisterAction(Func<object, bool> condition, Action<object> job, object caller)
            {
                ManagedConditionalActionJob registeredJob = GetJob;
                registeredJob.Condition = condition;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Func<object, bool> condition, Action<object> job, object caller)
            {
                ManagedConditionalActionJob registeredJob = GetJob;
                registeredJob.Condition = condition;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// There are two instances, one fed the scaled delta and one the unscaled delta; the
        /// instance a job lands in decides which clock its Delay counts.
        /// </summary>
        private class DelayedActionWorker : BaseWorker<DelayedActionWorker, DelayedActionJob>
        {
            public DelayedActionWorker()
            {

            }

            protected override DelayedActionJob GetObject
            {
                get { return new DelayedActionJob(); }
            }

            public void INTERNAL_RegisterAction(Action job, float delay)
            {
                DelayedActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                // Delay is set after Reset has zeroed currentDelay, so the wait counts from the
                // next step of this worker.
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job, float delay)
            {
                DelayedActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Delayed-job pool whose callbacks receive the stored caller; like DelayedActionWorker, it
        /// exists once per clock.
        /// </summary>
        private class ManagedDelayedActionWorker : BaseWorker<ManagedDelayedActionWorker, ManagedDelayedActionJob>
        {
            public ManagedDelayedActionWorker()
            {

            }

            protected override ManagedDelayedActionJob GetObject
            {
                get { return new ManagedDelayedActionJob(); }
            }

            /// <summary>
            /// Caller is stored with the job and passed to it when the delay runs out.
            /// </summary>
            public void INTERNAL_RegisterAction(Action<object> job, object caller, float delay)
            {
                ManagedDelayedActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller, float delay)
            {
                ManagedDelayedActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// FireOnceJob pool stepped from LateUpdate. Each job runs once, and its slot becomes
        /// reusable after the next Sort.
        /// </summary>
        private class LateUpdateOnceWorker : BaseWorker<LateUpdateOnceWorker, FireOnceJob>
        {
            public LateUpdateOnceWorker()
            {

            }

            protected override FireOnceJob GetObject
            {
                get { return new FireOnceJob(); }
            }

            /// <summary>
            /// Whether the job runs this frame or next depends on the Frame check in Invoke.
            /// </summary>
            public void INTERNAL_RegisterAction(Action job)
            {
                FireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job)
            {
                FireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Same job type as LateUpdateOnceWorker, but it keeps its own pool and is stepped by the
        /// end-of-frame coroutine.
        /// </summary>
        private class EndOfFrameOnceActionWorker : BaseWorker<EndOfFrameOnceActionWorker, FireOnceJob>
        {
            public EndOfFrameOnceActionWorker()
            {

            }

            protected override FireOnceJob GetObject
            {
                get { return new FireOnceJob(); }
            }

            public void INTERNAL_RegisterAction(Action job)
            {
                FireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job)
            {
                FireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing one-shot pool stepped from LateUpdate.
        /// </summary>
        private class ManagedLateUpdateOnceWorker : BaseWorker<ManagedLateUpdateOnceWorker, ManagedFireOnceJob>
        {
            public ManagedLateUpdateOnceWorker()
            {

            }

            protected override ManagedFireOnceJob GetObject
            {
                get { return new ManagedFireOnceJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller)
            {
                ManagedFireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller)
            {
                ManagedFireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing one-shot pool stepped by the end-of-frame coroutine.
        /// </summary>
        private class ManagedEndOfFrameOnceActionWorker : BaseWorker<ManagedEndOfFrameOnceActionWorker, ManagedFireOnceJob>
        {
            public ManagedEndOfFrameOnceActionWorker()
            {

            }

            protected override ManagedFireOnceJob GetObject
            {
                get { return new ManagedFireOnceJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller)
            {
                ManagedFireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller)
            {
                ManagedFireOnceJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Registers progress jobs that also call endJob once, after the final Job(1f); there is
        /// one instance per clock.
        /// </summary>
        private class PeriodicActionFloatWithCallbackWorker : BaseWorker<PeriodicActionFloatWithCallbackWorker, PeriodicActionFloatWithCallbackJob>
        {
            public PeriodicActionFloatWithCallbackWorker()
            {

            }

            protected override PeriodicActionFloatWithCallbackJob GetObject
            {
                get { return new PeriodicActionFloatWithCallbackJob(); }
            }

            public void INTERNAL_RegisterAction(Action<float> job, Action endJob, float delay)
            {
                PeriodicActionFloatWithCallbackJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.EndJob = endJob;
                // The Delay setter also stores the reciprocal used to turn elapsed time into
                // progress.
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<float> job, Action endJob, float delay)
            {
                PeriodicActionFloatWithCallbackJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.EndJob = endJob;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing progress jobs with an end callback; job and endJob both receive the
        /// stored caller.
        /// </summary>
        private class ManagedPeriodicActionFloatWithCallbackWorker : BaseWorker<ManagedPeriodicActionFloatWithCallbackWorker, ManagedPeriodicActionFloatWithCallbackJob>
        {
            public ManagedPeriodicActionFloatWithCallbackWorker()
            {

            }

            protected override ManagedPeriodicActionFloatWithCallbackJob GetObject
            {
                get { return new ManagedPeriodicActionFloatWithCallbackJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object, float> job, Action<object> endJob, object caller, float delay)
            {
                ManagedPeriodicActionFloatWithCallbackJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.EndJob = endJob;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object, float> job, Action<object> endJob, object caller, float delay)
            {
                ManagedPeriodicActionFloatWithCallbackJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.EndJob = endJob;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Progress-job pool, one instance per clock. Only the plain registration can start
        /// part-way through.
        /// </summary>
        private class PeriodicActionFloatWorker : BaseWorker<PeriodicActionFloatWorker, PeriodicActionFloatJob>
        {
            public PeriodicActionFloatWorker()
            {

            }

            protected override PeriodicActionFloatJob GetObject
            {
                get { return new PeriodicActionFloatJob(); }
            }

            /// <summary>
            /// startValue is applied after Delay because StartValue multiplies by the stored delay;
            /// in the other order it would use the delay left from the job's previous use, or 0 for
            /// a new job.
            /// </summary>
            public void INTERNAL_RegisterAction(Action<float> job, float delay, float startValue = 0f)
            {
                PeriodicActionFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Delay = delay;
                registeredJob.StartValue = startValue;
            }

            /// <summary>
            /// There is no startValue here: progress starts from 0 because GetJob's Reset cleared
            /// currentDelay.
            /// </summary>
            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<float> job, float delay)
            {
                PeriodicActionFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing progress jobs. There is no start-value option, so progress always begins
        /// at 0.
        /// </summary>
        private class ManagedPeriodicActionFloatWorker : BaseWorker<ManagedPeriodicActionFloatWorker, ManagedPeriodicActionFloatJob>
        {
            public ManagedPeriodicActionFloatWorker()
            {

            }

            protected override ManagedPeriodicActionFloatJob GetObject
            {
                get { return new ManagedPeriodicActionFloatJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object, float> job, object caller, float delay)
            {
                ManagedPeriodicActionFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object, float> job, object caller, float delay)
            {
                ManagedPeriodicActionFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Repeating-job pool, one instance per clock. Its jobs never cancel themselves.
        /// </summary>
        private class RepeatActionWorker : BaseWorker<RepeatActionWorker, RepeatActionJob>
        {
            public RepeatActionWorker()
            {

            }

            protected override RepeatActionJob GetObject
            {
                get { return new RepeatActionJob(); }
            }

            /// <summary>
            /// Without a token the caller has no handle to stop this repeating job, which keeps
            /// firing for as long as the component updates.
            /// </summary>
            public void INTERNAL_RegisterAction(Action job, float delay)
            {
                RepeatActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job, float delay)
            {
                RepeatActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing repeating jobs, one instance per clock; like RepeatActionWorker, its jobs
        /// never cancel themselves.
        /// </summary>
        private class ManagedRepeatActionWorker : BaseWorker<ManagedRepeatActionWorker, ManagedRepeatActionJob>
        {
            public ManagedRepeatActionWorker()
            {

            }

            protected override ManagedRepeatActionJob GetObject
            {
                get { return new ManagedRepeatActionJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller, float delay)
            {
                ManagedRepeatActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller, float delay)
            {
                ManagedRepeatActionJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                registeredJob.Delay = delay;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Invoked with 0 each Update; each job steps its enumerator once per pass.
        /// </summary>
        private class ManagedUpdateEnumeratorWorker : BaseWorker<ManagedUpdateEnumeratorWorker, ManagedUpdateEnumeratorJob>
        {
            public ManagedUpdateEnumeratorWorker()
            {

            }

            protected override ManagedUpdateEnumeratorJob GetObject
            {
                get { return new ManagedUpdateEnumeratorJob(); }
            }

            /// <summary>
            /// The enumerator is stepped from whatever position it is in now; it is not reset here.
            /// </summary>
            public void INTERNAL_RegisterAction(IEnumerator job)
            {
                ManagedUpdateEnumeratorJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(IEnumerator job)
            {
                ManagedUpdateEnumeratorJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Two instances, scaled and unscaled. Each job receives its worker's delta on every Update
        /// pass.
        /// </summary>
        private class UpdateActionFloatWorker : BaseWorker<UpdateActionFloatWorker, UpdateFloatJob>
        {
            public UpdateActionFloatWorker()
            {

            }

            protected override UpdateFloatJob GetObject
            {
                get { return new UpdateFloatJob(); }
            }

            public void INTERNAL_RegisterAction(Action<float> job)
            {
                UpdateFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<float> job)
            {
                UpdateFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing per-frame delta jobs, one instance per clock.
        /// </summary>
        private class ManagedUpdateActionFloatWorker : BaseWorker<ManagedUpdateActionFloatWorker, ManagedUpdateFloatJob>
        {
            public ManagedUpdateActionFloatWorker()
            {

            }

            protected override ManagedUpdateFloatJob GetObject
            {
                get { return new ManagedUpdateFloatJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object, float> job, object caller)
            {
                ManagedUpdateFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object, float> job, object caller)
            {
                ManagedUpdateFloatJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Pool of tween-runner jobs, invoked with 0 on each Update.
        /// </summary>
        private class ManagedUpdateActionTweenWorker : BaseWorker<ManagedUpdateActionTweenWorker, ManagedUpdateTweenJob>
        {
            public ManagedUpdateActionTweenWorker()
            {

            }

            protected override ManagedUpdateTweenJob GetObject
            {
                get { return new ManagedUpdateTweenJob(); }
            }

            public void INTERNAL_RegisterAction(Action<ActionTweenRunner> job, ActionTweenRunner caller)
            {
                ManagedUpdateTweenJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<ActionTweenRunner> job, ActionTweenRunner caller)
            {
                ManagedUpdateTweenJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// UpdateJob pool stepped on each Update with delta 0.
        /// </summary>
        private class UpdateActionWorker : BaseWorker<UpdateActionWorker, UpdateJob>
        {
            public UpdateActionWorker()
            {

            }

            protected override UpdateJob GetObject
            {
                get { return new UpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Uses the same UpdateJob type as UpdateActionWorker, but keeps a separate pool stepped on
        /// each LateUpdate.
        /// </summary>
        private class LateUpdateWorker : BaseWorker<LateUpdateWorker, UpdateJob>
        {
            public LateUpdateWorker()
            {

            }

            protected override UpdateJob GetObject
            {
                get { return new UpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// UpdateJob pool stepped once per frame by the end-of-frame coroutine.
        /// </summary>
        private class EndOfFrameActionWorker : BaseWorker<EndOfFrameActionWorker, UpdateJob>
        {
            public EndOfFrameActionWorker()
            {

            }

            protected override UpdateJob GetObject
            {
                get { return new UpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action job)
            {
                UpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing per-frame jobs stepped on each Update.
        /// </summary>
        private class ManagedUpdateActionWorker : BaseWorker<ManagedUpdateActionWorker, ManagedUpdateJob>
        {
            public ManagedUpdateActionWorker()
            {

            }

            protected override ManagedUpdateJob GetObject
            {
                get { return new ManagedUpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing per-frame jobs stepped by the end-of-frame coroutine.
        /// </summary>
        private class ManagedEndOfFrameActionWorker : BaseWorker<ManagedEndOfFrameActionWorker, ManagedUpdateJob>
        {
            public ManagedEndOfFrameActionWorker()
            {

            }

            protected override ManagedUpdateJob GetObject
            {
                get { return new ManagedUpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        /// <summary>
        /// Caller-passing per-frame jobs stepped on each LateUpdate.
        /// </summary>
        private class ManagedLateUpdateWorker : BaseWorker<ManagedLateUpdateWorker, ManagedUpdateJob>
        {
            public ManagedLateUpdateWorker()
            {

            }

            protected override ManagedUpdateJob GetObject
            {
                get { return new ManagedUpdateJob(); }
            }

            public void INTERNAL_RegisterAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
            }

            public JobCancellationToken INTERNAL_RegisterCancelableAction(Action<object> job, object caller)
            {
                ManagedUpdateJob registeredJob = GetJob;
                registeredJob.Job = job;
                registeredJob.Caller = caller;
                return new JobCancellationToken(registeredJob, registeredJob.Version);
            }
        }

        #endregion
    }
}
