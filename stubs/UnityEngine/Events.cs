// Stand-in for the Unity engine's UnityEngine.Events: UnityEvent with persistent calls, as a scene file wires them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	/// <summary>
	/// Invoke runs the persistent calls in order; an exception is logged (standard error and
	/// EngineHost.Errors) and ends that Invoke, as the engine's event system does. Instantiate copies the persistent calls,
	/// pointing a target or argument inside the copied hierarchy at its copy.
	/// </summary>
	[Serializable]
	public class UnityEvent
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

		/// <summary>Host side: as a scene's persistent call would, target.method() or target.method(argument), the method public or private.</summary>
		public void AddPersistentListener(Object target, string method, object argument = null)
		{
			if (ReferenceEquals(target, null)) throw new ArgumentNullException(nameof(target));
			var call = new PersistentCall { target = target, methodName = method, argument = argument };
			if (call.Method() == null) throw new ArgumentException(target.GetType().Name + " has no method " + method + " with " + (argument == null ? "no parameter or one" : "one parameter"));
			m_PersistentCalls.Add(call);
		}

		public void Invoke()
		{
			try
			{
				foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke();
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
