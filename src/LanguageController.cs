/*
 * Loads every language's UI strings from an XML TextAsset into one dictionary per <language>
 * element, in document order, then applies the entry at the saved languageID to the scene's Text
 * labels. The list index is the language ID, so setLanguage(0) uses the first <language> element
 * in the XML. setLanguage also picks the title sprite and the highlighted language icon on
 * MenuHome from the nameLanguage_txt value, and it copies each looked-up string into a matching
 * public str_ field. readerLanguage must fill the list before any call to setLanguage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Collections.Generic;

public class LanguageController : MonoBehaviour {

	public static LanguageController language;

	/// <summary>
	/// Expected to contain elements named "language", each with child elements whose tag names are
	/// the keys read below, such as score_txt or category_00, and whose text is the label.
	/// </summary>
	public TextAsset languageXml;
	public Text category_txt;
	public Text score_txt1;
	public Text score_txt2;
	public Text highscore_txt;
	public Text letters_txt;
	public Text round_txt;
    public Text pause_txt;
    public Text win_txt;
    public Text fail_txt;
    public Text medal_txt;
    public Text explain_txt;

	public Text hint_free_txt;
	public Text hint_notfree_txt;

	public Text noconnectionunlock_txt;
	public Text noconnectionhint_txt;

	public Text unlocktitle_txt;
	public Text unlockdescripbe_txt;
	public Text confirm_quit_txt;

	public Text category_00;
	public Text category_01;
	public Text category_02;
	public Text category_03;
	public Text category_04;
	public Text category_05;
	public Text category_06;
	public Text category_07;

	/// <summary>
	/// Each str_ field holds the value setLanguage last looked up, or null when the selected
	/// language lacks that key.
	/// </summary>
	public string str_nameLanguage_txt;
	public string str_category_txt;
	public string str_score_txt;
	public string str_highscore_txt;
    public string str_letters_txt;
    public string str_round_txt;
    public string str_pause_txt;
    public string str_win_txt;
    public string str_fail_txt;
    public string str_medal_txt;
    public string str_explain_txt;
	//hint
	public string str_hint_free_txt;
	public string str_hint_notfree_txt;
	//noconnection
	public string str_noconnectionunlock_txt;
	public string str_noconnectionhint_txt;
	/// <summary>
	/// The rate and remind strings are only stored in these fields; setLanguage assigns them to no
	/// Text.
	/// </summary>
	public string str_ratetitle_txt;
	public string str_ratedescripbe_txt;
	public string str_remindtitle_txt;
	public string str_remindscripbe_txt;
	//unlock
	public string str_unlocktitle_txt;
	public string str_unlockdescripbe_txt;
	public string str_confirm_quit_txt;
	//category
	public string str_category_00;
	public string str_category_01;
	public string str_category_02;
	public string str_category_03;
	public string str_category_04;
	public string str_category_05;
	public string str_category_06;
	public string str_category_07;

	/// <summary>
	/// setLanguage swaps this image's sprite to the title graphic for English, German or French.
	/// </summary>
	public Image GameName;
	public Sprite GameName_English;
	public Sprite GameName_German;
	public Sprite GameName_French;

	public Sprite flag_English;
	public Sprite flag_German;
	public Sprite flag_French;

	/// <summary>
	/// Scratch dictionary that is replaced for each &lt;language&gt; node; after loading it still
	/// refers to the last language's dictionary.
	/// </summary>
	private Dictionary<string,string> languageStrings;
	/// <summary>
	/// Holds one dictionary per &lt;language&gt; element; its position is the languageID used by
	/// setLanguage and the saved PlayerPrefs value.
	/// </summary>
	private List<Dictionary<string,string>> languages = new List<Dictionary<string,string>>();

	void Awake ()
	{
		language = this;
		// The list must be filled first, because setLanguage would throw on the index if languages
		// were empty. A missing "languageID" preference reads as 0, which selects the first
		// language. setLanguage also uses MenuHome.menuHome, so that static must already be
		// assigned when this Awake runs.
		readerLanguage ();
		setLanguage (PlayerPrefs.GetInt ("languageID"));
	}

	/// <summary>
	/// languageID must be a valid index into languages, or the List indexer throws
	/// ArgumentOutOfRangeException. TryGetValue sets its out field to null for a missing key, and
	/// null + "" yields an empty string, so a missing entry blanks its label instead of failing.
	/// </summary>
	public void setLanguage(int languageID)
	{
		
		languages [languageID].TryGetValue ("nameLanguage_txt", out str_nameLanguage_txt);
		// A name other than English, German or French skips all three branches, leaving the title
		// sprite and MenuHome icons unchanged while the labels below still change.
		if (str_nameLanguage_txt == "English") {
			GameName.sprite = GameName_English;
			// Each branch calls a different MenuHome language-button setter and leaves only its
			// own choose icon active.
			MenuHome.menuHome.setButtonLangFrench ();
			MenuHome.menuHome.iconChooseEN.SetActive (true);
			MenuHome.menuHome.iconChooseGE.SetActive (false);
			MenuHome.menuHome.iconChooseFR.SetActive (false);
		} else if (str_nameLanguage_txt == "German") {
			GameName.sprite = GameName_German;
			MenuHome.menuHome.setButtonLangGerman ();
			MenuHome.menuHome.iconChooseEN.SetActive (false);
			MenuHome.menuHome.iconChooseGE.SetActive (true);
			MenuHome.menuHome.iconChooseFR.SetActive (false);
		} else if (str_nameLanguage_txt == "French") {
			GameName.sprite = GameName_French;
			MenuHome.menuHome.setButtonLangEnglish ();
			MenuHome.menuHome.iconChooseEN.SetActive (false);
			MenuHome.menuHome.iconChooseGE.SetActive (false);
			MenuHome.menuHome.iconChooseFR.SetActive (true);
		}
		languages [languageID].TryGetValue ("category_txt", out str_category_txt);
		category_txt.text = str_category_txt + "";
		languages [languageID].TryGetValue ("score_txt", out str_score_txt);
		score_txt1.text = str_score_txt + "";
		// Both score labels get the same string.
		score_txt2.text = str_score_txt + "";
		languages [languageID].TryGetValue ("highscore_txt", out str_highscore_txt);
		highscore_txt.text = str_highscore_txt + "";
		languages [languageID].TryGetValue ("letters_txt", out str_letters_txt);
		letters_txt.text = str_letters_txt + "";
		languages [languageID].TryGetValue ("round_txt", out str_round_txt);
		round_txt.text = str_round_txt + "";
		languages [languageID].TryGetValue ("hint_free_txt", out str_hint_free_txt);
		hint_free_txt.text = str_hint_free_txt + "";
		languages [languageID].TryGetValue ("hint_notfree_txt", out str_hint_notfree_txt);
		hint_notfree_txt.text = str_hint_notfree_txt + "";
		languages [languageID].TryGetValue ("ratetitle_txt", out str_ratetitle_txt);
		languages [languageID].TryGetValue ("ratedescripbe_txt", out str_ratedescripbe_txt);
		languages [languageID].TryGetValue ("remindtitle_txt", out str_remindtitle_txt);
		languages [languageID].TryGetValue ("remindscripbe_txt", out str_remindscripbe_txt);
		languages [languageID].TryGetValue ("unlocktitle_txt", out str_unlocktitle_txt);
		unlocktitle_txt.text = str_unlocktitle_txt + "";
		languages [languageID].TryGetValue ("unlockdescripbe_txt", out str_unlockdescripbe_txt);
		unlockdescripbe_txt.text = str_unlockdescripbe_txt + "";
		languages [languageID].TryGetValue ("noconnectionunlock_txt", out str_noconnectionunlock_txt);
		noconnectionunlock_txt.text = str_noconnectionunlock_txt + "";
		languages [languageID].TryGetValue ("noconnectionhint_txt", out str_noconnectionhint_txt);
		noconnectionhint_txt.text = str_noconnectionhint_txt + "";
		languages [languageID].TryGetValue ("pause_txt", out str_pause_txt);
		pause_txt.text = str_pause_txt + "";
		languages [languageID].TryGetValue ("win_txt", out str_win_txt);
		win_txt.text = str_win_txt + "";
		languages [languageID].TryGetValue ("fail_txt", out str_fail_txt);
		fail_txt.text = str_fail_txt + "";
        languages[languageID].TryGetValue("medal_txt", out str_medal_txt);
        medal_txt.text = str_medal_txt + "";
        languages [languageID].TryGetValue ("confirm_quit_txt", out str_confirm_quit_txt);
		confirm_quit_txt.text = str_confirm_quit_txt + "";
        languages[languageID].TryGetValue("explain_txt", out str_explain_txt);
        explain_txt.text = str_explain_txt + "";
        // Category labels use the fixed keys category_00 to category_07; a language that lacks one
        // shows that category button blank.
        languages[languageID].TryGetValue("category_00", out str_category_00);
		category_00.text = str_category_00 + "";
		languages [languageID].TryGetValue ("category_01", out str_category_01);
		category_01.text = str_category_01 + "";
		languages [languageID].TryGetValue ("category_02", out str_category_02);
		category_02.text = str_category_02 + "";
		languages [languageID].TryGetValue ("category_03", out str_category_03);
		category_03.text = str_category_03 + "";
		languages [languageID].TryGetValue ("category_04", out str_category_04);
		category_04.text = str_category_04 + "";
		languages [languageID].TryGetValue ("category_05", out str_category_05);
		category_05.text = str_category_05 + "";
		languages [languageID].TryGetValue ("category_06", out str_category_06);
		category_06.text = str_category_06 + "";
		languages [languageID].TryGetValue ("category_07", out str_category_07);
		category_07.text = str_category_07 + "";

	}

	/// <summary>
	/// Each call appends to languages without clearing it, so a second call adds a copy of every
	/// language after the first set.
	/// </summary>
	public void readerLanguage()
	{
		
		XmlDocument xmlDoc = new XmlDocument (); // xmlDoc is the new xml document.
		// LoadXml throws XmlException on malformed text, which stops Awake before any language is
		// applied.
		xmlDoc.LoadXml (languageXml.text);
		
		// GetElementsByTagName matches "language" elements at any depth, in document order, and
		// that order fixes the index each language gets.
		XmlNodeList languageList = xmlDoc.GetElementsByTagName ("language"); // array of the language nodes.
		foreach (XmlNode languageNode in languageList){
			// ChildNodes also includes text and comment nodes; their names, such as #text, match
			// none of the keys below, so they are skipped.
			XmlNodeList languageContent = languageNode.ChildNodes;
			languageStrings = new Dictionary<string,string>();
			foreach (XmlNode languageItem in languageContent)
			{
				// Only the element names tested below are stored, and any other child element is
				// ignored. Dictionary.Add throws ArgumentException if one language contains the
				// same key twice, which aborts the whole load.
				if (languageItem.Name == "nameLanguage_txt" ){
					// InnerText joins the text of all descendants, so markup inside an entry is
					// flattened to plain text.
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "name_txt" ){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if(languageItem.Name == "category_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if(languageItem.Name == "score_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if(languageItem.Name == "highscore_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if(languageItem.Name == "letters_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
                }
                if (languageItem.Name == "round_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "hint_free_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "hint_notfree_txt"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}

				if (languageItem.Name == "ratetitle_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "ratedescripbe_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "remindtitle_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "remindscripbe_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "unlocktitle_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "unlockdescripbe_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "noconnectionunlock_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "noconnectionhint_txt") {
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}

                if (languageItem.Name == "pause_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "win_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "fail_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "medal_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "explain_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "confirm_quit_txt") {
                    languageStrings.Add(languageItem.Name, languageItem.InnerText);
                }
                if (languageItem.Name == "category_00"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_01"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_02"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_03"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_04"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_05"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_06"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
				if (languageItem.Name == "category_07"){
					languageStrings.Add(languageItem.Name,languageItem.InnerText);
				}
			}
			// Added even when no known keys were found; selecting such a language blanks every
			// label.
			languages.Add(languageStrings);
		}
	}

}
