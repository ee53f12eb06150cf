// Stand-in for the mobile share sheet: each share prints the network, the address and the
// screenshot's size.
using System;
using UnityEngine;

public static class UM_ShareUtility {
	public static void FacebookShare (string message, Texture2D texture = null) {
		Share ("Facebook", message, texture);
	}

	public static void TwitterShare (string status, Texture2D texture = null) {
		Share ("Twitter", status, texture);
	}

	static void Share (string network, string text, Texture2D texture) {
		Console.WriteLine ("[share] " + network + ": " + text + (texture == null ? string.Empty : " with a " + texture.width + "x" + texture.height + " screenshot"));
	}
}
