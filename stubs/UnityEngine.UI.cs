// Stand-in for the engine's UI components (namespace UnityEngine.UI): a Text holds its string, an
// Image its sprite, a Button whether it can be pressed and the handler that the scene binds.
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
	}
}
