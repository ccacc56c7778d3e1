// Stand-in for the Unity engine's UnityEngine.Object: names, identity, "a destroyed object equals null", Instantiate, Destroy and the finders.
using System;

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

		public static Object Instantiate(Object original) => Cloner.Instantiate(original, null);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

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
	}
}
