/*
 * An empty component: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class MenuNoConnectionUnlock : MonoBehaviour {

	public MenuNoConnectionUnlock() {
		
	}
	
	void Start () {
	   	
	}

	void Update () {
	
	}
}
