// Stand-in for the tween plug-in's animation component (namespace DG.Tweening): a tween ends at
// once and remembers which way it was last played, so the host can tell where a panel stands.
using UnityEngine;

namespace DG.Tweening {

	public class DOTweenAnimation : MonoBehaviour {
		public bool playedForward;

		public void DOPlayForward () {
			playedForward = true;
		}

		public void DOPlayBackwards () {
			playedForward = false;
		}
	}
}
