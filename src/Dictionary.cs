/*
 * Loads a word list from the text resource named by the "languageCategory" preference, one entry
 * per line, and returns random entries from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Dictionary : MonoBehaviour {

	public static Dictionary dictionary;

	public List<string> strList = new List<string>();

	void Awake () {
		dictionary = this;
	}

	/// <summary>
	/// Appends without clearing, so emptyList must run first or the old list stays mixed in.
	/// </summary>
	public void loadFile(){
		TextAsset f = Resources.Load(PlayerPrefs.GetString("languageCategory")) as TextAsset;

		TextReader reader = new StringReader (f.text);

		while (reader.Peek () != -1) {
			string str = reader.ReadLine ();
			strList.Add (str);
		}
		Resources.UnloadAsset (f);
	}

	public string nextLine(){
		// Integer Random.Range excludes the upper bound, giving an index from 0 to Count-1; an
		// empty list makes the indexer throw.
		int num = Random.Range (0, strList.Count);

		return strList [num];
	}

	public void emptyList(){
		strList.Clear ();
	}



}
