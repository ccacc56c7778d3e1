// Stand-in for the Unity engine's UnityEngine.Events: UnityAction and UnityEvent with persistent calls (what a scene file wires) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>
	/// Invoke runs the persistent calls in order, then the runtime listeners; an exception is logged (standard error and
	/// EngineHost.Errors) and ends that Invoke, as the engine's event system does. Instantiate copies the persistent calls,
	/// pointing a target or argument inside the copied hierarchy at its copy; runtime listeners are not copied.
	/// </summary>
	[Serializable]
	public class UnityEvent
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		[NonSerialized] List<UnityAction> m_Calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => m_Calls.Add(call);
		public void RemoveListener(UnityAction call) => m_Calls.Remove(call);
		public void RemoveAllListeners() => m_Calls.Clear();

		/// <summary>Host side: as a scene's persistent call would, target.method() or target.method(argument), the method public or private.</summary>
		public void AddPersistentListener(Object target, string method, object argument = null)
		{
			if (ReferenceEquals(target, null)) throw new ArgumentNullException(nameof(target));
			var call = new PersistentCall { target = target, methodName = method, argument = argument };
			if (call.Method() == null) throw new ArgumentException(target.GetType().Name + " has no method " + method + " with " + (argument == null ? "no parameter or one" : "one parameter"));
			m_PersistentCalls.Add(call);
		}

		public int GetPersistentEventCount() => m_PersistentCalls.Count;
		public Object GetPersistentTarget(int index) => m_PersistentCalls[index].target;
		public string GetPersistentMethodName(int index) => m_PersistentCalls[index].methodName;

		public void Invoke()
		{
			try
			{
				foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke();
				foreach (UnityAction action in m_Calls.ToArray()) action();
			}
			catch (Exception e)
			{
				Engine.LogException(e, "UnityEvent.Invoke");
			}
		}
	}

	[Serializable]
	internal sealed class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
		[NonSerialized] MethodInfo method;

		internal MethodInfo Method()
		{
			if (method != null) return method;
			MethodInfo none = null, one = null;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0) none ??= m;
					else if (n == 1) one ??= m;
				}
			return method = argument != null ? one : none ?? one;
		}

		internal void Invoke()
		{
			if (!Object.Alive(target)) return;
			MethodInfo m = Method();
			object[] args = m.GetParameters().Length == 0 ? null : new[] { Engine.Coerce(argument, m.GetParameters()[0].ParameterType) };
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
