/*
 * Turns on-screen letter presses into guesses: each key method passes its letter to checkKey,
 * which finds the scene object named with that letter, makes its button non-interactable so it
 * cannot be picked again, and hands the letter to PlayGame.Play.checkInput. setAllKeyboardON makes
 * every button tagged "Key" interactable again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Keybroard : MonoBehaviour {
	
	public static Keybroard keyboard;
    public GameObject AllKeyInput;

    public GameObject keyboard_English;
    public GameObject[] allKeyArray;

    void Awake()
    {
        keyboard = this;
    }

    public void setKeyboard_Language ()
    {
        keyboard_English.SetActive(true);
    }

    public void setAllKeyboardON ()
    {
        // FindGameObjectsWithTag returns only active objects, so keys on a hidden keyboard are not
        // re-enabled here.
        allKeyArray = GameObject.FindGameObjectsWithTag("Key");
        foreach (GameObject g in allKeyArray)
        {
            g.GetComponent<Button>().interactable = true;
        }

    }

    public void checkKey (string s)
    {
        // Needs an active object named exactly the letter; if none exists, Find returns null and
        // the next line throws before the guess is checked.
        AllKeyInput = GameObject.Find(s);
        AllKeyInput.GetComponent<Button>().interactable = false;
        PlayGame.Play.checkInput(s);

    }

  public void keyA()
	{
        checkKey("A");
    }
	public void keyB()
	{
        checkKey("B");
    }
	public void keyC()
	{
       checkKey("C");
    }
	public void keyD()
	{
        checkKey("D");
    }
	public void keyE()
	{
        checkKey("E");
    }
	public void keyF()
	{
		checkKey("F");
    }
	public void keyG()
	{
        checkKey("G");
    }
	public void keyH()
	{
		 checkKey("H");
    }
	public void keyI()
	{
        checkKey("I");
    }
	public void keyJ()
	{
        checkKey("J");
    }
	public void keyK()
	{
	     checkKey("K");
    }
	public void keyL()
	{
	     checkKey("L");
    }
	public void keyN()
	{
	     checkKey("N");
    }
	public void keyM()
	{
	     checkKey("M");
    }
	public void keyO()
	{
	     checkKey("O");
    }
	public void keyP()
	{
	     checkKey("P");
    }
	public void keyQ()
	{
	     checkKey("Q");
    }
	public void keyR()
	{
	     checkKey("R");
    }
	public void keyS()
	{
		 checkKey("S");
    }
	public void keyT()
	{
	     checkKey("T");
    }
	public void keyU()
	{
	     checkKey("U");
    }
	public void keyV()
	{
	     checkKey("V");
    }
	public void keyW()
	{
	     checkKey("W");
    }
	public void keyX()
	{
	     checkKey("X");
    }
	public void keyY()
	{
		 checkKey("Y");
    }
	public void keyZ()
	{
	     checkKey("Z");
    }

    // Ger

    public void keyA_Ger()
    {
        // The German letters use the same path, so their key objects must be named with these
        // exact characters.
        checkKey("Ä");
    }
    public void keyO_Ger()
    {
        checkKey("Ö");
    }
    public void keyU_Ger()
    {
        checkKey("Ü");
    }
    public void keyB_Ger()
    {
        checkKey("ß");
    }
}
