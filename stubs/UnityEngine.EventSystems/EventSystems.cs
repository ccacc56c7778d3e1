// Stand-in for the Unity engine's UnityEngine.EventSystems: the current EventSystem and a raycast that reports the UI object the host has the pointer on.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static readonly List<EventSystem> enabledSystems = new List<EventSystem>();

		/// <summary>The last enabled one.</summary>
		public static EventSystem current { get; set; }

		void OnEnable()
		{
			enabledSystems.Add(this);
			current = this;
		}

		void OnDisable()
		{
			enabledSystems.Remove(this);
			if (current == this) current = enabledSystems.Count > 0 ? enabledSystems[enabledSystems.Count - 1] : null;
		}

		/// <summary>One result, EngineHost.PointerOverUI, when the host has set it; none otherwise.</summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			GameObject ui = EngineHost.PointerOverUI;
			if (ui != null) raycastResults.Add(new RaycastResult { gameObject = ui });
		}

		internal static void ResetAll()
		{
			enabledSystems.Clear();
			current = null;
		}
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}
