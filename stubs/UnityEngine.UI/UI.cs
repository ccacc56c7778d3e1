// Stand-in for the Unity engine's UnityEngine.UI (Graphic, Text, Image, Selectable, Button) and the CanvasRenderer alpha that CrossFadeAlpha moves.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	/// <summary>Only the alpha that Graphic.CrossFadeAlpha moves (Graphic.color is apart from it).</summary>
	public sealed class CanvasRenderer
	{
		float alpha = 1f;

		public float GetAlpha() => alpha;
		public void SetAlpha(float value) => alpha = value;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		static readonly List<Graphic> fading = new List<Graphic>();

		[SerializeField] Color m_Color = Color.white;
		[NonSerialized] CanvasRenderer m_CanvasRenderer;
		[NonSerialized] float fadeFrom, fadeTo, fadeDuration, fadeElapsed;

		public virtual Color color { get => m_Color; set => m_Color = value; }
		public CanvasRenderer canvasRenderer => m_CanvasRenderer ??= new CanvasRenderer();

		/// <summary>Moves canvasRenderer's alpha to alpha over duration seconds of frames; 0 (or an inactive object) sets it at once. A new fade replaces the running one.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fading.Remove(this);
			if (duration <= 0f || !gameObject.activeInHierarchy)
			{
				canvasRenderer.SetAlpha(alpha);
				return;
			}
			fadeFrom = canvasRenderer.GetAlpha();
			fadeTo = alpha;
			fadeDuration = duration;
			fadeElapsed = 0f;
			fading.Add(this);
		}

		internal static void AdvanceFades(float dt)
		{
			foreach (Graphic g in fading.ToArray())
			{
				if (g.destroyed || !g.gameObject.activeInHierarchy)
				{
					fading.Remove(g);
					continue;
				}
				g.fadeElapsed += dt;
				float t = Mathf.Clamp01(g.fadeElapsed / g.fadeDuration);
				g.canvasRenderer.SetAlpha(Mathf.Lerp(g.fadeFrom, g.fadeTo, t));
				if (t >= 1f) fading.Remove(g);
			}
		}

		internal static void ResetFades() => fading.Clear();
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : Graphic
	{
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite;

		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

		/// <summary>Nothing is drawn, so there is no size to set.</summary>
		public void SetNativeSize() { }
	}

	public class Selectable : Behaviour
	{
		[SerializeField] bool m_Interactable = true;

		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick => m_OnClick;
	}
}
