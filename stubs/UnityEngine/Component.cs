// Stand-in for the Unity engine's Component and Behaviour.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.m_Transform;
		public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }
		public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>For a script on an active object, turning it on runs OnEnable and off runs OnDisable.</summary>
		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && !destroyed && !Engine.building && m_GameObject.activeInHierarchy)
				{
					if (value) Engine.Wake(mb);
					else Engine.DisableBehaviour(mb);
				}
			}
		}

		public bool isActiveAndEnabled => m_Enabled && !destroyed && m_GameObject.activeInHierarchy;
	}
}
