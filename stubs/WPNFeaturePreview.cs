// Stand-in for the phone-preview plug-in's base class of its preview components.
using UnityEngine;

public class WPNFeaturePreview : MonoBehaviour {
}
