/*
 * Base job type whose version lets token holders tell whether a run was restarted.
 */
namespace ActionManagment
{
  public abstract class AbstractJob
  {
    public abstract int CurrentVersion { get; }
    protected AbstractJob() { }

    public virtual void MoveNext( float delta ) { }
    public virtual void Cancel() { }
  }
}
