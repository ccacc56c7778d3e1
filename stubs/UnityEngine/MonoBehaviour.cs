// Stand-in for the Unity engine's MonoBehaviour (invokes, coroutines, print) and its yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_OnEnabled, m_Started, m_StartQueued;
		internal Engine.Handler m_Update, m_LateUpdate;

		/// <summary>Writes to standard output, as the engine's console.</summary>
		public static void print(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());

		/// <summary>Calls the method (public or private, no parameters) after time seconds; runs while the object is inactive, ends when it is destroyed.</summary>
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

		/// <summary>Runs the routine up to its first yield at once; it stops when the object is destroyed or deactivated.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName)
		{
			Engine.Handler h = Engine.FindHandler(GetType(), methodName, false);
			if (h == null)
			{
				Engine.LogError("Coroutine '" + methodName + "' couldn't be started: " + GetType().Name + " has no such method.");
				return null;
			}
			return Engine.StartCoroutine(this, h.Call(this, null) as IEnumerator);
		}

		public void StopAllCoroutines() => Engine.StopCoroutines(this);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;
		internal Coroutine waitFor;
	}
}
