/*
 * Job with an active flag and a version that Reset bumps, so tokens made for an earlier run stop
 * matching; Cancel deactivates and notifies its worker.
 */
using UnityEngine;

namespace ActionManagment
{
  public class BaseJob : AbstractJob
  {
    public bool Active;
    public int  Version;
    public IJobFinish worker;

    /// <summary>
    /// the frame the job was started on.
    /// </summary>
    public int Frame;

    public sealed override int CurrentVersion { get { return Version; } }

    public virtual void Reset()
    {
      Version++;
      Active = true;
      Frame  = Time.frameCount;
    }

    public override void Cancel()
    {
      Active = false;
      worker.OnJobFinish();
    }
  }
}
