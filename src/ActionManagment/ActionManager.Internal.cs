/*
 * Runs scheduled callbacks from one persistent Unity component. Before the first scene loads, a
 * GameObject is created with this component; its Awake builds every worker and starts an
 * end-of-frame coroutine. Each worker is a pooled list of jobs of one kind. Update stores the
 * frame number and both delta times and then calls Invoke on each update worker; LateUpdate and
 * the coroutine do the same for their own workers. Invoke steps every active job once with the
 * scaled, unscaled or zero delta it is given, and compacts the list once OnJobFinish has flagged a
 * change. Job classes hold the callback and timing state and decide in MoveNext when to call it
 * and when to Cancel.
 */
using RalroRo.DataStructures;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace ActionManagment
{
    public partial class ActionManager : MonoBehaviour
    {
        #region Workers

        /// <summary>
        /// Time-based kinds have one worker per clock: InternalUpdateInvokes feeds the Scaled
        /// instance Time.deltaTime and the Unscaled one Time.unscaledDeltaTime. Kinds that ignore
        /// time have a single worker. Every field is null until RegisterInternalInvokers runs in
        /// Awake.
        /// </summary>
        private ConditionalActionWorker                         conditionalActionWorker;
        private ManagedConditionalActionWorker                  managedConditionalActionWorker;
        private DelayedActionWorker                             delayedActionWorkerScaled;
        private DelayedActionWorker                             delayedActionWorkerUnscaled;
        private ManagedDelayedActionWorker                      managedDelayedActionWorkerScaled;
        private ManagedDelayedActionWorker                      managedDelayedActionWorkerUnscaled;
        private LateUpdateOnceWorker                            lateUpdateOnceWorker;
        private EndOfFrameOnceActionWorker                      endOfFrameOnceActionWorker;
        private ManagedLateUpdateOnceWorker                     managedLateUpdateOnceWorker;
        private ManagedEndOfFrameOnceActionWorker               managedEndOfFrameOnceActionWorker;
        private PeriodicActionFloatWithCallbackWorker           periodicActionFloatWithCallbackWorkerScaled;
        private PeriodicActionFloatWithCallbackWorker           periodicActionFloatWithCallbackWorkerUnscaled;
        private ManagedPeriodicActionFloatWithCallbackWorker    managedPeriodicActionFloatWithCallbackWorkerScaled;
        private ManagedPeriodicActionFloatWithCallbackWorker    managedPeriodicActionFloatWithCallbackWorkerUnscaled;
        private PeriodicActionFloatWorker                       periodicActionFloatWorkerScaled;
        private PeriodicActionFloatWorker                       periodicActionFloatWorkerUnscaled;
        private ManagedPeriodicActionFloatWorker                managedPeriodicActionFloatWorkerScaled;
        private ManagedPeriodicActionFloatWorker                managedPeriodicActionFloatWorkerUnscaled;
        private RepeatActionWorker                              repeatActionWorkerScaled;
        private RepeatActionWorker                              repeatActionWorkerUnscaled;
        private ManagedRepeatActionWorker                       managedRepeatActionWorkerScaled;
        private ManagedRepeatActionWorker                       managedRepeatActionWorkerUnscaled;
        private ManagedUpdateEnumeratorWorker                   managedUpdateEnumeratorWorker;
        private UpdateActionFloatWorker                         updateActionFloatWorkerScaled;
        private UpdateActionFloatWorker                         updateActionFloatWorkerUnscaled;
        private ManagedUpdateActionFloatWorker                  managedUpdateActionFloatWorkerScaled;
        private ManagedUpdateActionFloatWorker                  managedUpdateActionFloatWorkerUnscaled;
        private ManagedUpdateActionTweenWorker                  managedUpdateActionTweenWorker;
        private UpdateActionWorker                              updateActionWorker;
        private LateUpdateWorker                                lateUpdateWorker;
        private EndOfFrameActionWorker                          endOfFrameActionWorker;
        private ManagedUpdateActionWorker                       managedUpdateActionWorker;
        private ManagedEndOfFrameActionWorker                   managedEndOfFrameActionWorker;
        private ManagedLateUpdateWorker                         managedLateUpdateWorker;

        /// <summary>
        /// Called from Awake, which Unity runs inside the AddComponent call in Initialize. So the
        /// workers exist before Initialize stores Instance, and before any public static method can
        /// reach them through it.
        /// </summary>
        private void RegisterInternalInvokers()
        {
            conditionalActionWorker                                = new ConditionalActionWorker();
            managedConditionalActionWorker                         = new ManagedConditionalActionWorker();
            delayedActionWorkerScaled                              = new DelayedActionWorker();
            delayedActionWorkerUnscaled                            = new DelayedActionWorker();
            managedDelayedActionWorkerScaled                       = new ManagedDelayedActionWorker();
            managedDelayedActionWorkerUnscaled                     = new ManagedDelayedActionWorker();
            lateUpdateOnceWorker                                   = new LateUpdateOnceWorker();
            endOfFrameOnceActionWorker                             = new EndOfFrameOnceActionWorker();
            managedLateUpdateOnceWorker                            = new ManagedLateUpdateOnceWorker();
            managedEndOfFrameOnceActionWorker                      = new ManagedEndOfFrameOnceActionWorker();
            periodicActionFloatWithCallbackWorkerScaled            = new PeriodicActionFloatWithCallbackWorker();
            periodicActionFloatWithCallbackWorkerUnscaled          = new PeriodicActionFloatWithCallbackWorker();
            managedPeriodicActionFloatWithCallbackWorkerScaled     = new ManagedPeriodicActionFloatWithCallbackWorker();
            managedPeriodicActionFloatWithCallbackWorkerUnscaled   = new ManagedPeriodicActionFloatWithCallbackWorker();
            periodicActionFloatWorkerScaled                        = new PeriodicActionFloatWorker();
            periodicActionFloatWorkerUnscaled                      = new PeriodicActionFloatWorker();
            managedPeriodicActionFloatWorkerScaled                 = new ManagedPeriodicActionFloatWorker();
            managedPeriodicActionFloatWorkerUnscaled               = new ManagedPeriodicActionFloatWorker();
            repeatActionWorkerScaled                               = new RepeatActionWorker();
            repeatActionWorkerUnscaled                             = new RepeatActionWorker();
            managedRepeatActionWorkerScaled                        = new ManagedRepeatActionWorker();
            managedRepeatActionWorkerUnscaled                      = new ManagedRepeatActionWorker();
            managedUpdateEnumeratorWorker                          = new ManagedUpdateEnumeratorWorker();
            updateActionFloatWorkerScaled                          = new UpdateActionFloatWorker();
            updateActionFloatWorkerUnscaled                        = new UpdateActionFloatWorker();
            managedUpdateActionFloatWorkerScaled                   = new ManagedUpdateActionFloatWorker();
            managedUpdateActionFloatWorkerUnscaled                 = new ManagedUpdateActionFloatWorker();
            managedUpdateActionTweenWorker                         = new ManagedUpdateActionTweenWorker();
            updateActionWorker                                     = new UpdateActionWorker();
            lateUpdateWorker                                       = new LateUpdateWorker();
            endOfFrameActionWorker                                 = new EndOfFrameActionWorker();
            managedUpdateActionWorker                              = new ManagedUpdateActionWorker();
            managedEndOfFrameActionWorker                          = new ManagedEndOfFrameActionWorker();
            managedLateUpdateWorker                                = new ManagedLateUpdateWorker();
        }

        /// <summary>
        /// Called once per Update, after the frame values are stored. Workers whose jobs ignore
        /// time are given 0. The order of calls here is the order in which job kinds run within one
        /// frame: for example, conditional jobs are checked before delayed jobs advance.
        /// </summary>
        private void InternalUpdateInvokes()
        {
            conditionalActionWorker.Invoke(0);
            managedConditionalActionWorker.Invoke(0);
            // While Time.timeScale is 0 the scaled delta is 0, so jobs in Scaled workers stop
            // advancing while their Unscaled twins keep counting.
            delayedActionWorkerScaled.Invoke(deltaTime);
            delayedActionWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedDelayedActionWorkerScaled.Invoke(deltaTime);
            managedDelayedActionWorkerUnscaled.Invoke(unscaledDeltaTime);
            periodicActionFloatWithCallbackWorkerScaled.Invoke(deltaTime);
            periodicActionFloatWithCallbackWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedPeriodicActionFloatWithCallbackWorkerScaled.Invoke(deltaTime);
            managedPeriodicActionFloatWithCallbackWorkerUnscaled.Invoke(unscaledDeltaTime);
            periodicActionFloatWorkerScaled.Invoke(deltaTime);
            periodicActionFloatWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedPeriodicActionFloatWorkerScaled.Invoke(deltaTime);
            managedPeriodicActionFloatWorkerUnscaled.Invoke(unscaledDeltaTime);
            repeatActionWorkerScaled.Invoke(deltaTime);
            repeatActionWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedRepeatActionWorkerScaled.Invoke(deltaTime);
            managedRepeatActionWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedUpdateEnumeratorWorker.Invoke(0);
            updateActionFloatWorkerScaled.Invoke(deltaTime);
            updateActionFloatWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedUpdateActionFloatWorkerScaled.Invoke(deltaTime);
            managedUpdateActionFloatWorkerUnscaled.Invoke(unscaledDeltaTime);
            managedUpdateActionTweenWorker.Invoke(0);
            updateActionWorker.Invoke(0);
            managedUpdateActionWorker.Invoke(0);
        }

        /// <summary>
        /// LateUpdate pass: one-shot jobs run before the repeating ones. The Frame check inside
        /// Invoke still compares against the frameCount stored by this frame's Update.
        /// </summary>
        private void InternalLateUpdateInvokes()
        {
            lateUpdateOnceWorker.Invoke(0);
            managedLateUpdateOnceWorker.Invoke(0);
            lateUpdateWorker.Invoke(0);
            managedLateUpdateWorker.Invoke(0);
        }

        /// <summary>
        /// Runs from the coroutine after WaitForEndOfFrame resumes it, so once per frame after
        /// rendering. As in LateUpdate, the one-shot workers go before the repeating ones.
        /// </summary>
        private void InternalEndOfFrameInvokes()
        {
            endOfFrameOnceActionWorker.Invoke(0);
            managedEndOfFrameOnceActionWorker.Invoke(0);
            endOfFrameActionWorker.Invoke(0);
            managedEndOfFrameActionWorker.Invoke(0);
        }


        #endregion

        #region Internal

        /// <summary>
        /// The same instance is yielded on every pass of ActionManagerWaitForEndOfFrame instead of
        /// a new one being created each loop.
        /// </summary>
        public static YieldInstruction WaitForEndOfFrame = new WaitForEndOfFrame();

        private const string GAME_OBJECT_NAME        = "ActionManager";

        /// <summary>
        /// Set once by Initialize; every public static method reaches the workers through it.
        /// </summary>
        private static ActionManager Instance;

        /// <summary>
        /// Copied from Time at the start of Update, so every worker stepped in that frame sees the
        /// same values.
        /// </summary>
        private float deltaTime;
        private float unscaledDeltaTime;
        /// <summary>
        /// Static so the nested worker classes can read it without a manager reference. Invoke
        /// skips jobs whose Frame equals this value.
        /// </summary>
        private static int frameCount = 0;

        /// <summary>
        /// Runs before the first scene loads, so the manager exists before scene objects start.
        /// DontDestroyOnLoad keeps the GameObject, and with it every registered job, across scene
        /// loads.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void Initialize()
        {
            GameObject managerObject = new GameObject(GAME_OBJECT_NAME);

            Instance = managerObject.AddComponent<ActionManager>();

            DontDestroyOnLoad(managerObject);
        }

        /// <summary>
        /// Order matters here: the workers must exist before the coroutine's first end-of-frame
        /// pass calls into them.
        /// </summary>
        public void Awake()
        {
            RegisterInternalInvokers();
            StartCoroutine(ActionManagerWaitForEndOfFrame());
        }

        /// <summary>
        /// Destroys only the component, not its GameObject. Once it is destroyed, Update,
        /// LateUpdate and the end-of-frame coroutine stop, so registered jobs no longer advance.
        /// The static Instance is not cleared.
        /// </summary>
        public static void DestroyInstance()
        {
            Destroy(Instance);
        }

        /// <summary>
        /// Frame values are stored before any worker runs, because each Invoke and its Frame check
        /// read them.
        /// </summary>
        public void Update()
        {
            frameCount = Time.frameCount;
            deltaTime = Time.deltaTime;
            unscaledDeltaTime = Time.unscaledDeltaTime;

            InternalUpdateInvokes();
        }

        public void LateUpdate()
        {
            InternalLateUpdateInvokes();
        }

        /// <summary>
        /// Loops without end. It stops only when Unity stops the coroutine, for example when the
        /// component is destroyed.
        /// </summary>
        private IEnumerator ActionManagerWaitForEndOfFrame()
        {
            while (true)
            {
                yield return WaitForEndOfFrame;

                InternalEndOfFrameInvokes();
            }
        }

        #region Workers

        /// <summary>
        /// Pool and runner for one job type. The inherited array and size hold jobs; after each
        /// Sort, active jobs sit in front and reusable inactive ones from firstAvailableIndex
        /// onward. GetJob hands out a pooled or new job, Invoke steps the active ones, and Sort
        /// restores the front/back split once OnJobFinish has flagged a change.
        /// </summary>
        private abstract class BaseWorker<T, W> : ListTemplate<W>, IJobFinish where T : BaseWorker<T, W>
                                                                              where W : BaseJob
        {
            /// <summary>
            /// Means no known reusable slot; GetJob then appends a new job.
            /// </summary>
            private const int DEFAULT_INDEX = -1;

            /// <summary>
            /// From the last Sort on, every slot from here up to size is inactive, and GetJob takes
            /// them in order. It is -1 when Sort found every job active.
            /// </summary>
            private int      firstAvailableIndex = DEFAULT_INDEX;
            /// <summary>
            /// Set by OnJobFinish; Sort returns at once until it is true.
            /// </summary>
            private bool     needCheckConsistency;
            /// <summary>
            /// Becomes false only when Sort finds no active job, and stays false until the next
            /// GetJob. While it is false, Invoke returns without looking at the list.
            /// </summary>
            private bool     isActive;

            protected BaseWorker()
            {
            }

            /// <summary>
            /// size is read again on each iteration, so a job appended by a callback during the
            /// loop is reached in the same pass; the Active and Frame tests still apply to it.
            /// </summary>
            public void Invoke(float delta)
            {
                if (!isActive)
                {
                    return;
                }

                for (int i = 0; i < size; i++)
                {
                    W job = array[i];

                    // A job whose Frame equals the frameCount stored by Update is skipped this
                    // call. An inactive job keeps its slot until Sort moves it.
                    if (job.Active && job.Frame != frameCount)
                    {
                        job.MoveNext(delta);
                    }
                }

                // Runs after the loop, so jobs cancelled during this pass are compacted in the
                // same call.
                Sort();
            }

            /// <summary>
            /// Compacts in place: each inactive slot, scanning upward, is swapped with the highest
            /// active job, scanning down from lastActiveIndex. The order of active jobs is not
            /// kept. Example: for [A, x, B, y, C] with x and y inactive, at i=1 C is swapped in,
            /// giving [A, C, B, y, x]; at i=3 no active job lies above, so firstAvailableIndex=3.
            /// </summary>
            private void Sort()
            {
                if (!needCheckConsistency)
                {
                    return;
                }

                firstAvailableIndex = DEFAULT_INDEX;

                int lastActiveIndex = size - 1;

                for (int i = 0; i < size; i++)
                {
                    W job = array[i];

                    if (!job.Active)
                    {
                        // Slots above lastActiveIndex are already known to be inactive, so the
                        // search starts there and stops at the first active job above i.
                        bool hasNextActiveJob = false;

                        for (int j = lastActiveIndex; j > i; j--)
                        {
                            W lastActiveJob = array[j];

                            if (lastActiveJob.Active)
                            {
                                array[i] = lastActiveJob;
                                array[j] = job;

                                // Provisional value: the swapped-out inactive job now sits at j >
                                // i, so the loop reaches an inactive slot later and overwrites
                                // this at the break.
                                firstAvailableIndex = i + 1;
                                lastActiveIndex = j - 1;

                                hasNextActiveJob = true;

                                break;
                            }
                        }

                        // No active job lies above i, so i is the first inactive slot and
                        // everything after it is inactive; scanning can stop.
                        if (!hasNextActiveJob)
                        {
                            firstAvailableIndex = i;

                            // Slot 0 is inactive and nothing above it is active, so the list has
                            // no active job; Invoke will skip it until GetJob sets isActive again.
                            if (i == 0)
                            {
                                isActive = false;
                            }

                            break;
                        }
                    }
                }

                needCheckConsistency = false;
            }

            /// <summary>
            /// Supplies a fresh job when no pooled one is free; each concrete worker returns a new
            /// instance of its job type.
            /// </summary>
            protected abstract W GetObject { get; }

            /// <summary>
            /// Reuses the slot at firstAvailableIndex and advances it; otherwise it creates a job,
            /// links it to this worker and appends it. Example: after Sort leaves size 5 and
            /// firstAvailableIndex 3, two calls reuse slots 3 and 4, and a third call appends a
            /// sixth job.
            /// </summary>
            protected W GetJob
            {
                get
                {
                    W result;

                    if (firstAvailableIndex > DEFAULT_INDEX && firstAvailableIndex < size)
                    {
                        result = array[firstAvailableIndex];
                        firstAvailableIndex++;
                    }
                    else 
                    {
                        result = GetObject;
                        result.worker = this;
                        Add(result);

                        // The new job is appended past every pooled slot, so no known reusable
                        // slot remains until the next Sort.
                        firstAvailableIndex = DEFAULT_INDEX;
                    }

                    // Reset runs before the caller fills in Job, Delay and the other fields, so it
                    // never clears the values being registered.
                    result.Reset();

                    // Wakes Invoke in case Sort had found the list empty.
                    isActive = true;

                    return result;
                }
            }

            /// <summary>
            /// Only flags the list; compaction waits for the end of this worker's next Invoke.
            /// </summary>
            public void OnJobFinish()
            {
                needCheckConsistency = true;
            }
        }

        /// <summary>
        /// Polls Condition on each Update pass and ignores delta. In the same call where Condition
        /// first returns true, it runs Job once and cancels itself.
        /// </summary>
        [CompileClass("ConditionalActionWorker", InvokeTypeEnum.Update, false)]
        private class ConditionalActionJob : ActionJob
        {
            [Generate(-10)] public Func<bool> Condition;

            public ConditionalActionJob()
            {

            }

            public override void MoveNext(float delta)
            {
                if (Condition())
                {
                    Job();
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Same as ConditionalActionJob, except that Condition and Job each receive the Caller
        /// stored at registration.
        /// </summary>
        [CompileClass("ManagedConditionalActionWorker", InvokeTypeEnum.Update, false)]
        private class ManagedConditionalActionJob : ManagedActionJob
        {
            [Generate(-10)] public Func<object, bool> Condition;

            public ManagedConditionalActionJob()
            {

            }

            public override void MoveNext(float delta)
            {
                if (Condition(Caller))
                {
                    Job(Caller);
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Adds each delta to currentDelay and fires once, when the total is strictly greater than
        /// Delay. Example: Delay 0.5 with deltas of 0.2 gives 0.2, 0.4, 0.6, so Job runs on the
        /// third step. Even with Delay 0 it needs one positive delta, so a scaled job waits while
        /// timeScale is 0.
        /// </summary>
        [CompileClass("DelayedActionWorker", InvokeTypeEnum.Update, true)]
        private class DelayedActionJob : ActionJob
        {
            [Generate(10)] public float  Delay;

            /// <summary>
            /// Protected so RepeatActionJob can set it back to 0 after each firing.
            /// </summary>
            protected float  currentDelay;

            public DelayedActionJob()
            {

            }

            /// <summary>
            /// Clears elapsed time when a pooled job is handed out again; the worker sets Delay
            /// afterwards.
            /// </summary>
            public override void Reset()
            {
                base.Reset();
                currentDelay = 0f;
            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay > Delay)
                {
                    Job();
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Same timing as DelayedActionJob; Job receives the stored Caller.
        /// </summary>
        [CompileClass("ManagedDelayedActionWorker", InvokeTypeEnum.Update, true)]
        private class ManagedDelayedActionJob : ManagedActionJob
        {
            [Generate(20)] public float    Delay;

            protected float currentDelay;

            public ManagedDelayedActionJob()
            {

            }

            public override void Reset()
            {
                base.Reset();
                currentDelay = 0f;
            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay > Delay)
                {
                    Job(Caller);
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Calls Job on its first step and cancels itself, so it runs once in the first LateUpdate
        /// or end-of-frame pass of its worker that the Frame check lets through.
        /// </summary>
        [CompileClass("LateUpdateOnceWorker", InvokeTypeEnum.LateUpdate, false)]
        [CompileClass("EndOfFrameOnceActionWorker", InvokeTypeEnum.EndOfFrame, false)]
        private class FireOnceJob : ActionJob
        {
            public FireOnceJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job();
                Cancel();
            }
        }

        /// <summary>
        /// One-shot job like FireOnceJob, with the stored Caller passed to Job.
        /// </summary>
        [CompileClass("ManagedLateUpdateOnceWorker", InvokeTypeEnum.LateUpdate, false)]
        [CompileClass("ManagedEndOfFrameOnceActionWorker", InvokeTypeEnum.EndOfFrame, false)]
        private class ManagedFireOnceJob : ManagedActionJob
        {
            public ManagedFireOnceJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job(Caller);
                Cancel();
            }
        }

        /// <summary>
        /// Same progress reports as PeriodicActionFloatJob, but it calls EndJob once, right after
        /// the final Job(1f) and before Cancel.
        /// </summary>
        [CompileClass("PeriodicActionFloatWithCallbackWorker", InvokeTypeEnum.Update, true)]
        private class PeriodicActionFloatWithCallbackJob : PeriodicActionFloatJob
        {
            [Generate(5)] public Action EndJob;

            public PeriodicActionFloatWithCallbackJob()
            {

            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay < delay)
                {
                    Job(normalizationMultiplier * currentDelay);
                }
                else
                {
                    Job(1f);
                    EndJob();
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Caller-passing version of the callback variant; Job, EndJob and the final Job(Caller,
        /// 1f) all receive the stored Caller.
        /// </summary>
        [CompileClass("ManagedPeriodicActionFloatWithCallbackWorker", InvokeTypeEnum.Update, true)]
        private class ManagedPeriodicActionFloatWithCallbackJob : ManagedPeriodicActionFloatJob
        {
            [Generate(5)] public Action<object> EndJob;

            public ManagedPeriodicActionFloatWithCallbackJob()
            {

            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay < delay)
                {
                    Job(Caller, normalizationMultiplier * currentDelay);
                }
                else
                {
                    Job(Caller, 1f);
                    EndJob(Caller);
                    Cancel();
                }
            }
        }

        /// <summary>
        /// While currentDelay is below delay, each step reports currentDelay/delay; at or past
        /// delay it reports exactly 1 and cancels. Example: delay 2 with deltas of 0.5 reports
        /// 0.25, 0.5, 0.75, then at 2.0 (not below 2) reports 1. An overshoot such as 2.3 still
        /// reports 1.
        /// </summary>
        [CompileClass("PeriodicActionFloatWorker", InvokeTypeEnum.Update, true)]
        private class PeriodicActionFloatJob : ActionFloatJob
        {
            /// <summary>
            /// Write-only. It stores the reciprocal so each step multiplies. With delay 0 and
            /// non-negative deltas, currentDelay is never below delay, so the first step reports 1
            /// and the reciprocal is never used.
            /// </summary>
            [Generate(10)] public float Delay
            {
                set
                {
                    delay = value;
                    normalizationMultiplier = 1f / value;
                }
            }

            /// <summary>The value the job reports first, as a part of Delay; set after Delay.</summary>
            public float StartValue
            {
                // Example: StartValue 0.5 with delay 2 sets currentDelay to 1, so a first delta of
                // 0.5 reports 0.75.
                set { currentDelay = value * delay; }
            }

            protected float currentDelay;
            protected float delay;
            protected float normalizationMultiplier;

            public PeriodicActionFloatJob()
            {

            }

            /// <summary>
            /// Restarts progress at 0 for a reused job, before the worker sets Delay and,
            /// optionally, StartValue.
            /// </summary>
            public override void Reset()
            {
                base.Reset();
                currentDelay = 0;
            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay < delay)
                {
                    Job(normalizationMultiplier * currentDelay);
                }
                else
                {
                    Job(1f);
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Same progress rule as PeriodicActionFloatJob, with the stored Caller passed to every Job
        /// call; it has no StartValue.
        /// </summary>
        [CompileClass("ManagedPeriodicActionFloatWorker", InvokeTypeEnum.Update, true)]
        private class ManagedPeriodicActionFloatJob : ManagedActionFloatJob
        {
            [Generate(20)] public float Delay
            {
                set
                {
                    delay = value;
                    normalizationMultiplier = 1f / value;
                }
            }

            protected float currentDelay;
            protected float delay;
            protected float normalizationMultiplier;

            public ManagedPeriodicActionFloatJob()
            {

            }

            public override void Reset()
            {
                base.Reset();
                currentDelay = 0;
            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay < delay)
                {
                    Job(Caller, normalizationMultiplier * currentDelay);
                }
                else
                {
                    Job(Caller, 1f);
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Fires Job each time the accumulated time exceeds Delay, then restarts from 0; it never
        /// cancels itself. The overshoot is dropped: Delay 1 with deltas of 0.4 fires at 1.2 and
        /// then counts from 0 again, so firings come three steps (1.2 s) apart.
        /// </summary>
        [CompileClass("RepeatActionWorker", InvokeTypeEnum.Update, true)]
        private class RepeatActionJob : DelayedActionJob
        {
            public RepeatActionJob()
            {

            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay > Delay)
                {
                    Job();
                    currentDelay = 0;
                }
            }
        }

        /// <summary>
        /// Repeating job like RepeatActionJob, with the stored Caller passed to Job; it also never
        /// cancels itself.
        /// </summary>
        [CompileClass("ManagedRepeatActionWorker", InvokeTypeEnum.Update, true)]
        private class ManagedRepeatActionJob : ManagedDelayedActionJob
        {
            public ManagedRepeatActionJob()
            {

            }

            public override void MoveNext(float delta)
            {
                currentDelay += delta;

                if (currentDelay > Delay)
                {
                    Job(Caller);
                    currentDelay = 0;
                }
            }
        }

        /// <summary>
        /// Holds the enumerator that ManagedUpdateEnumeratorJob advances.
        /// </summary>
        private class ManagedEnumeratorJob : BaseJob
        {
            [Generate(0)] public IEnumerator Job;

            public ManagedEnumeratorJob()
            {

            }
        }

        /// <summary>
        /// Calls MoveNext once per Update pass and cancels when it returns false. Current is never
        /// read, so whatever the enumerator yields, including a Unity YieldInstruction, it only
        /// pauses until the next pass.
        /// </summary>
        [CompileClass("ManagedUpdateEnumeratorWorker", InvokeTypeEnum.Update, false)]
        private class ManagedUpdateEnumeratorJob : ManagedEnumeratorJob
        {
            public ManagedUpdateEnumeratorJob()
            {

            }

            public override void MoveNext(float delta)
            {
                if (!Job.MoveNext())
                {
                    Cancel();
                }
            }
        }

        /// <summary>
        /// Holds the Action&lt;float&gt; that subclasses call with a delta or a progress value.
        /// </summary>
        private class ActionFloatJob : BaseJob
        {
            [Generate(0)] public Action<float> Job;

            public ActionFloatJob()
            {

            }
        }

        /// <summary>
        /// Passes its worker's delta to Job on every pass until cancelled. A scaled worker's delta
        /// is 0 while timeScale is 0, but Job is still called.
        /// </summary>
        [CompileClass("UpdateActionFloatWorker", InvokeTypeEnum.Update, true)]
        private class UpdateFloatJob : ActionFloatJob
        {
            public UpdateFloatJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job(delta);
            }
        }

        /// <summary>
        /// Pairs an Action&lt;object, float&gt; with the Caller that is handed back as its first
        /// argument.
        /// </summary>
        private class ManagedActionFloatJob : BaseJob
        {
            [Generate(0)] public Action<object, float> Job;
            [Generate(10)] public object Caller;

            public ManagedActionFloatJob()
            {

            }
        }

        /// <summary>
        /// Calls Job with the stored Caller and the worker's delta on every pass until cancelled.
        /// </summary>
        [CompileClass("ManagedUpdateActionFloatWorker", InvokeTypeEnum.Update, true)]
        private class ManagedUpdateFloatJob : ManagedActionFloatJob
        {
            public ManagedUpdateFloatJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job(Caller, delta);
            }
        }

        /// <summary>
        /// Pairs the callback with the ActionTweenRunner it receives.
        /// </summary>
        private class ManagedActionTweenJob : BaseJob
        {
            [Generate(0)] public Action<ActionTweenRunner> Job;
            [Generate(10)] public ActionTweenRunner Caller;

            public ManagedActionTweenJob()
            {

            }
        }

        /// <summary>
        /// Calls Job with the stored runner on every Update pass; it ignores delta and never
        /// cancels itself.
        /// </summary>
        [CompileClass("ManagedUpdateActionTweenWorker", InvokeTypeEnum.Update, false)]
        private class ManagedUpdateTweenJob : ManagedActionTweenJob
        {
            public ManagedUpdateTweenJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job(Caller);
            }
        }

        /// <summary>
        /// Holds the parameterless callback shared by the conditional, delayed, one-shot and
        /// per-frame jobs.
        /// </summary>
        private class ActionJob : BaseJob
        {
            [Generate(0)] public Action Job;

            public ActionJob()
            {

            }
        }

        /// <summary>
        /// Holds an Action&lt;object&gt; and the Caller that is passed to it.
        /// </summary>
        private class ManagedActionJob : BaseJob
        {
            [Generate(0)] public Action<object> Job;
            [Generate(10)] public object Caller;

            public ManagedActionJob()
            {

            }
        }

        /// <summary>
        /// The same job type serves the Update, LateUpdate and end-of-frame workers. It calls Job
        /// on every pass of its worker until cancelled.
        /// </summary>
        [CompileClass("UpdateActionWorker", InvokeTypeEnum.Update)]
        [CompileClass("LateUpdateWorker", InvokeTypeEnum.LateUpdate, false)]
        [CompileClass("EndOfFrameActionWorker", InvokeTypeEnum.EndOfFrame, false)]
        private class UpdateJob : ActionJob
        {
            public UpdateJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job();
            }
        }

        /// <summary>
        /// Caller-passing counterpart of UpdateJob, shared by the Update, LateUpdate and
        /// end-of-frame workers; each call receives the stored Caller.
        /// </summary>
        [CompileClass("ManagedUpdateActionWorker", InvokeTypeEnum.Update)]
        [CompileClass("ManagedLateUpdateWorker", InvokeTypeEnum.LateUpdate, false)]
        [CompileClass("ManagedEndOfFrameActionWorker", InvokeTypeEnum.EndOfFrame, false)]
        private class ManagedUpdateJob : ManagedActionJob
        {
            public ManagedUpdateJob()
            {

            }

            public override void MoveNext(float delta)
            {
                Job(Caller);
            }
        }

        #endregion

        #endregion
    }
}
