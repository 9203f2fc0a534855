// Stands in for the Unity engine's player loop and physics queries; the host (example/) drives
// it. No physics is simulated: Raycast tests the colliders' bounds as they stand.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: the loaded objects, scene loading and frames.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> waking;

		/// <summary>Replaces the loaded objects with what build makes, then wakes them, as a scene load does.</summary>
		public static void Load(int level, Action build)
		{
			objects.Clear();
			Application.loadedLevel = level;
			List<MonoBehaviour> woken = waking = new List<MonoBehaviour>();
			build();
			waking = null;
			foreach (MonoBehaviour b in woken)
				Call(b, "Awake");
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour b))
				return;
			if (waking != null)
				waking.Add(b);
			else
				Call(b, "Awake");
		}

		/// <summary>Start where it is due, then FixedUpdate, Update and OnGUI on the enabled behaviours.</summary>
		public static void Frame()
		{
			GUI.drawn.Clear();
			MonoBehaviour[] all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in all)
				if (b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (string step in new[] { "FixedUpdate", "Update", "OnGUI" })
				foreach (MonoBehaviour b in all)
					if (b.enabled && b.started)
						Call(b, step);
		}

		/// <summary>Calls c's method of that name, public or not; an exception is printed and the caller goes on.</summary>
		public static void Call(Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			try
			{
				m?.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"exception in {c.GetType().Name}.{method}: {e.InnerException}");
			}
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest collider's bounds along the ray, skipping those that hold its origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			direction = direction * (1 / direction.magnitude);
			foreach (Collider c in Engine.objects.SelectMany(o => o.components).OfType<Collider>())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin))
					continue;
				float near = 0, far = hit.distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (direction[i] == 0)
					{
						if (origin[i] < b.min[i] || origin[i] > b.max[i])
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
					hit = new RaycastHit { point = origin + direction * near, distance = near, collider = c };
			}
			return hit.collider != null;
		}
	}
}
