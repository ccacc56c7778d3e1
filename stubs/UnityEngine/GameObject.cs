// Stand-in for the Unity engine's GameObject: name, tag, activity, components and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal SceneData m_Scene;
		string m_Tag = "Untagged";

		public int layer;

		/// <summary>At run time (and while the host builds a scene) a new object is a root of the active scene.</summary>
		public GameObject(string name) : this(name, false)
		{
			Engine.RegisterObject(this);
			Engine.AddRoot(m_Transform, Engine.activeScene);
		}

		internal GameObject(string name, bool unregistered)
		{
			m_Name = name;
			m_Transform = new Transform { m_GameObject = this };
			components.Add(m_Transform);
		}

		public Transform transform => m_Transform;
		public string tag { get => m_Tag; set => m_Tag = value; }
		public bool activeSelf => m_ActiveSelf;

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		/// <summary>Objects that become active in the hierarchy get Awake (first time) and OnEnable; those that stop being active get OnDisable.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || destroyed) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was == now) return;
			if (now) Engine.ActivateTree(m_Transform);
			else Engine.DeactivateTree(m_Transform);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(m_Transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.m_GameObject.activeInHierarchy) return;
			foreach (Component c in t.m_GameObject.components)
				if (c is T x && !c.destroyed) found.Add(x);
			foreach (Transform child in t.children) Collect(child, includeInactive, found);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds the components that [RequireComponent] names first; Awake and OnEnable run at once on an active object.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (r != null && GetComponent(r) == null) AddComponent(r);
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			components.Add(c);
			Engine.RegisterComponent(c);
			if (c is MonoBehaviour mb && !Engine.building && activeInHierarchy)
				Engine.Wake(mb);
			return c;
		}

		/// <summary>Calls the method (public or private, with no parameter or one) on every script of an active object; no receiver is fine.</summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);
	}
}
