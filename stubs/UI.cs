// A plain stand-in for the Unity engine's UI: texts, images and buttons, with nothing drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>The handlers that a scene wires to the button, called in order.</summary>
		public class ButtonClickedEvent
		{
			event Action calls;

			public void AddListener(Action call) => calls += call;
			public void Invoke() => calls?.Invoke();
		}
	}
}
