/*
 * Chooses the frame stage for an invocation: Update, LateUpdate or EndOfFrame.
 */
namespace ActionManagment
{
    public enum InvokeTypeEnum
    {
        Update = 0,
        LateUpdate = 1,
        EndOfFrame = 2,
    }
}
