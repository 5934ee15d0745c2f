namespace ActionManagment
{
  public struct JobCancellationToken
  {
    private int cancellationVersion;

    private AbstractJob runningJob;

    public JobCancellationToken( AbstractJob job, int version )
    {
      runningJob            = job;
      cancellationVersion = version;
    }

    /// <summary>
    /// True only while the job has not been reset since the token was made and has not ended.
    /// </summary>
    public bool isRunning { get { return this.runningJob != null && cancellationVersion == runningJob.CurrentVersion && !(runningJob is BaseJob job && !job.Active); } }
    
    public void Cancel()
    {
      if ( isRunning )
      {
        runningJob.Cancel();
        // Dropping the job makes further Cancel calls on this copy do nothing; other copies of the
        // struct still hold the job.
        runningJob = null;
      }
    }
  }
}
