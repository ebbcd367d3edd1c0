using System;
using System.Collections.Generic;

/// <summary>
/// The listener table and the checks that every Messenger variant shares. One event name keeps one
/// delegate type; an entry whose last listener is removed is dropped.
/// </summary>
static public class MessengerInternal
{
    /// <summary>
    /// Maps an event name to its combined listener delegate. A null value stands for a name with no
    /// listener combined in yet.
    /// </summary>
    static public Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
    static public readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

    /// <summary>
    /// Makes sure an entry exists and that the new listener has the stored delegate type. An empty
    /// entry accepts any type.
    /// </summary>
    static public void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
    {
        if (!eventTable.ContainsKey(eventType))
        {
            eventTable.Add(eventType, null);
        }
        Delegate d = eventTable[eventType];
        if (d != null && d.GetType() != listenerBeingAdded.GetType())
        {
            throw new ArgumentException(string.Format("Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, d.GetType().Name, listenerBeingAdded.GetType().Name));
        }
    }

    /// <summary>
    /// Removal needs a known name, a non-null entry and the same delegate type. Each failure throws
    /// ArgumentException.
    /// </summary>
    static public void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            throw new ArgumentException(string.Format("Attempting to remove listener for type {0} but Messenger doesn't know about this event type.", eventType));
        }
        if (d == null)
        {
            throw new ArgumentException(string.Format("Attempting to remove listener with for event type {0} but current listener is null.", eventType));
        }
        if (d.GetType() != listenerBeingRemoved.GetType())
        {
            throw new ArgumentException(string.Format("Attempting to remove listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being removed has type {2}", eventType, d.GetType().Name, listenerBeingRemoved.GetType().Name));
        }
    }

    /// <summary>
    /// This runs after the listener is taken off, and the name must still be in the table or the
    /// indexer throws. Dropping the empty entry makes a later REQUIRE_LISTENER broadcast throw.
    /// </summary>
    static public void OnListenerRemoved(string eventType)
    {
        if (eventTable[eventType] == null)
        {
            eventTable.Remove(eventType);
        }
    }

    static public void OnBroadcasting(string eventType, MessengerMode mode)
    {
        // Only the key is checked, so a name present with a null value passes.
        if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
        {
            throw new InvalidOperationException(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }

    /// <summary>
    /// The exception is returned rather than thrown, so each caller throws it itself.
    /// </summary>
    static public Exception CreateBroadcastSignatureException(string eventType)
    {
        return new InvalidOperationException(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
    }
}
