// Stand-in for Unity's UnityEngine.UI and UnityEngine.EventSystems: plain UI components, nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener (Action call)
			{
				listeners += call;
			}

			public void RemoveAllListeners ()
			{
				listeners = null;
			}

			public void Invoke ()
			{
				listeners?.Invoke ();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
