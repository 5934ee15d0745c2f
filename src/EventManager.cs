/*
 * Hands each RalroRoEvent in Events to its Sender's SubscribeEvent once, in Awake, with its
 * SenderMethod.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public List<RalroRoEvent> Events;

    public void Awake()
    {
        for (int i = 0; i < Events.Count; i++)
        {
            RalroRoEvent currentEvent = Events[i];

            // An entry with no sender or no receiver is skipped, not subscribed.
            if (currentEvent.Sender == null || currentEvent.Receiver == null)
            {
                continue;
            }

            currentEvent.Sender.SubscribeEvent(currentEvent.SenderMethod, currentEvent, true);
        }
    }
}
