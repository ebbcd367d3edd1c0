using System;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/// <summary>
/// Delegate notification example.  You may define different events and add or remove any number of parameters.
/// This example shows how to registers events with Messenger and how to listen for events.
/// Delegate notification is simple and easy but it is easy to misspell an event name, pass incompatible arguments to
/// listener delegates, or forget to remove a listener. In these cases, it is possible for listeners to be inadvertently
/// missed, or null reference exceptions to occur. You should take special care to use the Remove* category of functions
/// when necessary. If you change scenes while adding listeners to events that are on MonoBehaviour instances, you will
/// want to remove them first, or else you could get "Null Reference Exception" when Messenger tries to invoke the
/// callback bound to a MonoBehaviour that has been destroyed.
/// </summary>
static public class Messenger
{
    /// Shared table of listeners, keyed by eventType.
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    //  No parameters
    #region Add
    static public void AddListener(string eventType, Callback handler)
    {
        // Registration goes through MessengerInternal first so the key exists and its stored
        // delegate type is checked; the indexer read on the next line throws KeyNotFoundException
        // when the key is absent.
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Delegate + appends the handler; adding the same handler twice makes it run twice per
        // broadcast.
        eventTable[eventType] = (Callback)eventTable[eventType] + handler;
    }
    #endregion

    #region Remove
    static public void RemoveListener(string eventType, Callback handler)
    {
        MessengerInternal.OnListenerRemoving(eventType, handler);
        // Delegate - removes the last matching entry; once none are left the stored value becomes
        // null.
        eventTable[eventType] = (Callback)eventTable[eventType] - handler;
        // Lets MessengerInternal tidy up an entry left null by the removal above.
        MessengerInternal.OnListenerRemoved(eventType);
    }
    #endregion

    #region Broadcasting
    public static void Broadcast(string eventType)
    {
        Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, MessengerMode mode)
    {
        MessengerInternal.OnBroadcasting(eventType, mode);
        Delegate func;
        // An event with no entry is silently ignored, so broadcasting before anyone listens is
        // allowed.
        if (eventTable.TryGetValue(eventType, out func))
        {
            // A stored delegate of another signature fails the cast and throws rather than being
            // skipped, so one event name must keep one parameter list.
            Callback callback = func as Callback;
            if (callback != null)
            {
                callback();
            }
            else
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
        }
    }
    #endregion
}

/// <summary>
/// Provides a key-value dictionary to look up listeners, where the key is the eventType.
/// </summary>
/// <typeparam name="T">first parameter type</typeparam>
static public class Messenger<T>
{
    /// Shared table of listeners, keyed by eventType.
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    // Single parameter
    #region Add
    static public void AddListener(string eventType, Callback<T> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // All Messenger variants share one table, so an event name registered here with
        // Callback<T> cannot also take a plain Callback.
        eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
    }
    #endregion

    #region Remove
    static public void RemoveListener(string eventType, Callback<T> handler)
    {
        MessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
        MessengerInternal.OnListenerRemoved(eventType);
    }
    #endregion

    #region Broadcasting
    static public void Broadcast(string eventType, T arg1)
    {
        Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, MessengerMode mode)
    {
        MessengerInternal.OnBroadcasting(eventType, mode);
        Delegate func;
        // Missing event names do nothing; the listener runs synchronously inside this call.
        if (eventTable.TryGetValue(eventType, out func))
        {
            // Both the parameter type and the count must match the registered delegate exactly, or
            // the broadcast throws.
            Callback<T> cb = func as Callback<T>;
            if (cb != null)
            {
                cb(arg1);
            }
            else
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
        }
    }
    #endregion
}

/// <summary>
/// Provides a key-value dictionary to look up listeners, where the key is the eventType.
/// </summary>
/// <typeparam name="T">first parameter type</typeparam>
/// <typeparam name="U">second parameter type</typeparam>
static public class Messenger<T, U>
{
    /// Shared table of listeners, keyed by eventType.
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;


    // Two parameters
    #region Add
    static public void AddListener(string eventType, Callback<T, U> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Handlers are kept in the shared table, so arguments of type (T, U) must match every
        // other use of this name.
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
    }
    #endregion

    #region Remove
    static public void RemoveListener(string eventType, Callback<T, U> handler)
    {
        MessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
        MessengerInternal.OnListenerRemoved(eventType);
    }
    #endregion

    #region Broadcasting
    static public void Broadcast(string eventType, T arg1, U arg2)
    {
        Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
    {
        MessengerInternal.OnBroadcasting(eventType, mode);
        Delegate func;
        if (eventTable.TryGetValue(eventType, out func))
        {
            // A listener added with other type arguments fails this cast and throws a signature
            // exception.
            Callback<T, U> cb = func as Callback<T, U>;
            if (cb != null)
            {
                cb(arg1, arg2);
            }
            else
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
        }
    }
    #endregion
}

/// <summary>
/// Provides a key-value dictionary to look up listeners, where the key is the eventType.
/// </summary>
/// <typeparam name="T">first parameter type</typeparam>
/// <typeparam name="U">second parameter type</typeparam>
/// <typeparam name="V">third parameter type</typeparam>
static public class Messenger<T, U, V>
{
    /// Shared table of listeners, keyed by eventType.
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;


    // Three parameters
    #region Add
    static public void AddListener(string eventType, Callback<T, U, V> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        // Removing a listener uses the same lookup, so the event must still be present when it is
        // removed.
        eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
    }
    #endregion

    #region Remove
    static public void RemoveListener(string eventType, Callback<T, U, V> handler)
    {
        MessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
        MessengerInternal.OnListenerRemoved(eventType);
    }
    #endregion

    #region Broadcasting
    static public void Broadcast(string eventType, T arg1, U arg2, V arg3)
    {
        Broadcast(eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE);
    }

    static public void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode)
    {
        MessengerInternal.OnBroadcasting(eventType, mode);
        Delegate func;
        if (eventTable.TryGetValue(eventType, out func))
        {
            // This cast fails for any other type triple and ends in a throw rather than a skip.
            Callback<T, U, V> cb = func as Callback<T, U, V>;
            if (cb != null)
            {
                cb(arg1, arg2, arg3);
            }
            else
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
        }
    }
    #endregion
}
