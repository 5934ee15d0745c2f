/*
 * Forwards jump start and jump end calls to the receiver object, casting it to Human on each
 * access.
 */
using UnityEngine;

public class StrikerMethodForwarder : MethodForwarder {

    private Human AsHuman { get { return (Human)ReceiverObject; } }

    public void HumanOnJumpStarted()
    {
        AsHuman.OnJumpStarted();
    }

    public void HumanOnJumpEnded()
    {
        AsHuman.OnJumpEnded();
    }
}
