/*
 * Callback contract for code that runs when a job finishes.
 */
namespace ActionManagment
{
    public interface IJobFinish
    {
        void OnJobFinish();
    }
}
