// Stand-in for the Unity engine's UnityEngine.Object: names, identity, "a destroyed object equals null", Instantiate, Destroy and the finders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int m_Id;
		internal string m_Name = "";
		internal bool destroyed, destroying;

		public virtual string name { get => m_Name; set => m_Name = value; }
		public int GetInstanceID() => m_Id != 0 ? m_Id : (m_Id = ++nextId);

		internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
		public override int GetHashCode() => GetInstanceID();
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false);
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Instantiate(original, parent, instantiateInWorldSpace);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Instantiate(original, null, false);
			Transform t = copy is GameObject g ? g.transform : copy is Component c ? c.transform : null;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

		/// <summary>Acts at the end of the frame (after t seconds); until then the object lives on.</summary>
		public static void Destroy(Object obj, float t = 0f) => Engine.ScheduleDestroy(obj, t);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object target) => Engine.Keep(target);

		/// <summary>The first live component of that type on an active object (and enabled, for a Behaviour), in creation order.</summary>
		public static Object FindObjectOfType(Type type)
		{
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in Engine.objects)
					if (Alive(go) && go.activeInHierarchy) return go;
				return null;
			}
			foreach (Component c in Engine.components)
				if (Alive(c) && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (Component c in Engine.components)
				if (Alive(c) && c is T t && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled)) found.Add(t);
			return found.ToArray();
		}
	}
}
