// Stand-in for the Unity engine: the UI components (Image, Text, Button) and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		internal List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		internal override Component Copy ()
		{
			Button b = (Button)base.Copy ();
			b.onClick = new ButtonClickedEvent ();
			// Listeners added with AddListener carry over to the copy here; Unity's Instantiate
			// copies only the serialized persistent ones.
			b.onClick.listeners.AddRange (onClick.listeners);
			return b;
		}
	}
}
