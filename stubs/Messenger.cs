// Stand-in for the game's string-keyed message bus: listeners are kept by message name, each one
// called on a broadcast; a broadcast that no listener takes is logged and dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);

public static class Messenger
{
	private static Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

	internal static void Add(string eventType, Delegate handler)
	{
		Delegate old;
		listeners.TryGetValue(eventType, out old);
		listeners[eventType] = Delegate.Combine(old, handler);
	}

	internal static T Get<T>(string eventType) where T : class
	{
		Delegate handler;
		listeners.TryGetValue(eventType, out handler);
		if (!(handler is T))
		{
			Debug.Log("Messenger: no listener takes " + eventType);
		}
		return handler as T;
	}

	public static void AddListener(string eventType, Callback handler)
	{
		Add(eventType, handler);
	}

	public static void Broadcast(string eventType)
	{
		Callback callback = Get<Callback>(eventType);
		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Drops every listener, as a scene reload does.
	/// </summary>
	public static void Cleanup()
	{
		listeners.Clear();
	}
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Callback<T> handler)
	{
		Messenger.Add(eventType, handler);
	}

	public static void Broadcast(string eventType, T arg1)
	{
		Callback<T> callback = Messenger.Get<Callback<T>>(eventType);
		if (callback != null)
		{
			callback(arg1);
		}
	}
}

public static class Messenger<T, U>
{
	public static void AddListener(string eventType, Callback<T, U> handler)
	{
		Messenger.Add(eventType, handler);
	}

	public static void Broadcast(string eventType, T arg1, U arg2)
	{
		Callback<T, U> callback = Messenger.Get<Callback<T, U>>(eventType);
		if (callback != null)
		{
			callback(arg1, arg2);
		}
	}
}
