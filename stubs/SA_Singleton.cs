// Stand-in for the mobile plug-ins' singleton base: the first use makes one object carrying the
// component, and later uses return it until the scene is unloaded.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T made;

	public static T instance {
		get {
			if (made == null || made.gameObject.destroyed) {
				made = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return made;
		}
	}

	public static T Instance {
		get { return instance; }
	}
}
