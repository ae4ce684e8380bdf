// Stands in for the Unity engine: the frame loop, messages, coroutines and level loading, which
// the host drives. Not a Unity class: Unity keeps these inside the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The open scene's objects, children included, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The host's part: builds the scene for a level index or name.</summary>
		public static Action<object> loader;
		/// <summary>Set by Application.Quit; the host ends.</summary>
		public static bool quit;
		internal static object pendingLevel;
		internal static readonly List<Object> destroying = new List<Object>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static double clock;
		static int frameCount;

		/// <summary>Closes the open scene and has the host build the named one.</summary>
		public static void Load(object level)
		{
			objects.Clear();
			coroutines.Clear();
			destroying.Clear();
			pendingLevel = null;
			loader(level);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, destruction, then a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			clock += Time.deltaTime;
			foreach (var c in Live())
				if (!c.started && c.gameObject.live)
				{
					c.started = true;
					Call(c, "Start");
				}
			if (Time.timeScale > 0)
			{
				foreach (var body in Live().OfType<Rigidbody>())
					body.forces.Clear();
				Each("FixedUpdate");
			}
			Each("Update");
			foreach (var entry in coroutines.ToList())
				if (!entry.owner.gameObject.live)
					coroutines.Remove(entry);
				else if (entry.frame < frameCount && clock + 1e-6 >= entry.resumeAt)
				{
					coroutines.Remove(entry);
					Step(entry.owner, entry.routine);
				}
			foreach (var gone in destroying.OfType<GameObject>().SelectMany(g => g.Tree()).ToList())
			{
				gone.destroyed = true;
				objects.Remove(gone);
			}
			destroying.Clear();
			Input.touches = new Touch[0];
			Input.keyDown = null;
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		static List<Component> Live() => objects.Where(g => g.live).SelectMany(g => g.components).ToList();

		static void Each(string method)
		{
			foreach (var c in Live())
				if (c.started && c.gameObject.live)
					Call(c, method);
		}

		/// <summary>Calls the method by name, whatever its access, on each of a live object's scripts.</summary>
		public static void Send(GameObject target, string method, object argument = null)
		{
			if (target.live)
				foreach (var c in target.components.ToList())
					Call(c, method, argument);
		}

		/// <summary>Calls the method by name on each live script that has it, as the editor does for gizmos.</summary>
		public static void Broadcast(string method)
		{
			foreach (var c in Live())
				Call(c, method);
		}

		static void Call(Component component, string method, object argument = null)
		{
			MethodInfo m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !(component is MonoBehaviour script))
				return;
			object result = null;
			Guard(() => result = m.Invoke(script, m.GetParameters().Length == 1 ? new[] { argument } : null));
			if (result is IEnumerator routine)
				Step(script, routine);
		}

		/// <summary>Runs a coroutine to its next yield and schedules the rest after its wait, in scaled time.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Guard(() => more = routine.MoveNext());
			if (more)
				coroutines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frameCount));
		}

		/// <summary>A script's exception is logged and the frame goes on, as in the player.</summary>
		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.Log(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
