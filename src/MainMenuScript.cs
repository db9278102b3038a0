/*
 * Drives the main menu. Screens are shown and hidden as panels, and each level button stores its
 * number in the static levelSelected, which LockingLevel reads after the scene loads, and then
 * loads a gameplay scene. The static Number tracks menu depth: 0 is the main panel, 1 is the stage
 * list and 2 is a level panel. Update uses it to make the Escape key step back one screen, or open
 * and close the quit panel at the top. Saved progress is read from PlayerPrefs: the "level" count
 * hides lock overlays, and the "Sound" and "Music" values choose which toggle button is visible.
 */
using UnityEngine;
using TouchScript.Gestures;

public class MainMenuScript : MonoBehaviour
{

    public GameObject StagesObject;
    public GameObject PalyButton;
    public GameObject BackButton;
    public GameObject levelPanel;
    public GameObject levelPanel2;
    public GameObject levelPanel3;
    public GameObject[] level;
    public GameObject[] lockedLevels;
    public GameObject Views2;
    public GameObject Views3;
    /// <summary>
    /// Start sets this to 0. PlayButtonFunction adds 1, the back handlers subtract 1, and the
    /// Escape handling only acts on 0, 1 or 2.
    /// </summary>
    public static   int Number = 0;
    public GameObject QuitePanel;
    public GameObject MainPanel;
    /// <summary>
    /// True while the quit panel is open; EscapeButton flips it and NoButton clears it.
    /// </summary>
    public static bool onoff = false;
    public GameObject Deletebutto;
    public GameObject UnlockButto;
    public GameObject soundon, soundoff;
    public GameObject Musicoff, Musicon;
    public GameObject help;
    public GameObject More;
    public GameObject Loading;
    /// <summary>
    /// Set by every level button; after that, Update shows the Loading panel on each frame until
    /// the new scene replaces this one.
    /// </summary>
    bool loadscen = false;
    public GameObject HelpPanel;
    TapGesture tg;

    TapGesture tg1;
    /// <summary>
    /// Static, so the value survives the scene load; LockingLevel's Update and NextButtton have
    /// branches only for values 1 to 5.
    /// </summary>
    public static int levelSelected = 30;

    public GameObject level1onepanel;
    public GameObject level1onebackbutton;

    public GameObject level2onepanel;
    public GameObject level2onebackbutton;

    public GameObject level3onepanel;
    public GameObject level3onebackbutton;

    ButtonClickSound bcs;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // The menu scene needs an object tagged ClickSound with a ButtonClickSound. Every button
        // handler here calls bcs without a null check, so a missing object makes them throw.
        bcs = GameObject.FindWithTag("ClickSound").GetComponent<ButtonClickSound>();
        HelpPanel.SetActive(false);
        Number = 0;
        onoff = false;
        Loading.SetActive(false);
        QuitePanel.SetActive(false);
        StagesObject.SetActive(false);
        BackButton.SetActive(false);
        levelPanel.SetActive(false);
        levelPanel2.SetActive(false);
        levelPanel3.SetActive(false);
        // The banner is requested again in PlayButtonFunction.
        admob_mannager.Instance.Showbanner();
    }

    /// <summary>
    /// Each numbered button follows one pattern: it stores its number and loads a scene. one to
    /// five load scenes 1 to 5, six to Ten load scene 1, Eleven to Twenty load scene 2, and
    /// Twentyone to Thirty load scene 3.
    /// </summary>
    public void one()
    {
        bcs.PlayButtonSound();
        levelSelected = 1;
        level1onepanel.SetActive(false);
        level1onebackbutton.SetActive(false);loadscen = true;
        Application.LoadLevel(1);
    }

    public void two()
    {
        bcs.PlayButtonSound();
        levelSelected = 2;
        level1onepanel.SetActive(false);
        level1onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel(2);
    }

    public void three()
    {
        bcs.PlayButtonSound();levelSelected = 3;level1onepanel.SetActive(false);
        level1onebackbutton.SetActive(false); 
        loadscen = true; Application.LoadLevel(3); 
    }

    public void four()
    {
        bcs.PlayButtonSound();levelSelected = 4; level1onepanel.SetActive(false);
        level1onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel(4);
    }

    public void five(){
		bcs.PlayButtonSound();
		levelSelected=5; level1onepanel.SetActive (false);level1onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel (5);
    }

    /// <summary>
    /// Stores 6 but loads scene 1, so Start in that scene picks level1 and a target of 8, the same
    /// as button one.
    /// </summary>
    public void six(){
		bcs.PlayButtonSound();
		levelSelected=6;level1onepanel.SetActive (false);
        level1onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel (1);
    }

    public void seven(){
		bcs.PlayButtonSound();
		levelSelected=7; 
		level1onepanel.SetActive (false);
        level1onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (1);
    }

    public void eight(){
		bcs.PlayButtonSound();
		levelSelected=8; 
        level1onepanel.SetActive (false);
        level1onebackbutton.SetActive(false); 
		loadscen=true; 
		Application.LoadLevel (1);
    }

    public void Nine(){
		bcs.PlayButtonSound();
		levelSelected=9; 
        level1onepanel.SetActive (false);
        level1onebackbutton.SetActive(false); 
		loadscen=true; 
		Application.LoadLevel (1);
    }

    public void Ten(){
		bcs.PlayButtonSound();
		levelSelected=10; 
		level1onepanel.SetActive (false);
        level1onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (1);
    }

    /// <summary>
    /// Buttons Eleven to Twenty hide the second level panel and its back button instead of the
    /// first.
    /// </summary>
    public void Eleven(){
		bcs.PlayButtonSound();
		levelSelected=11; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }


    public void Twevle(){
		bcs.PlayButtonSound();
		levelSelected=12; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }

    public void Thirteen(){
		bcs.PlayButtonSound();
		levelSelected=13; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }

    public void Fourteen(){
		bcs.PlayButtonSound();
		levelSelected=14; level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel (2);
    }

    public void Fifteen(){
		bcs.PlayButtonSound();
		levelSelected=15; level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }

    public void sixteen(){
		bcs.PlayButtonSound();
		levelSelected=16; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }

    public void sevteen(){
		bcs.PlayButtonSound();
		levelSelected=17; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (2);
    }

    public void Eighteen(){
		bcs.PlayButtonSound();
		levelSelected=18; level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false);
		loadscen = true; Application.LoadLevel (2);
    }

    public void Ninteen(){
		bcs.PlayButtonSound();
		levelSelected=19;
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false);
		loadscen = true; Application.LoadLevel (2);
    }

    public void Twenty(){
		bcs.PlayButtonSound();
		levelSelected=20; 
		level2onepanel.SetActive (false);
        level2onebackbutton.SetActive(false);
		loadscen = true;
		Application.LoadLevel (2);
    }

    /// <summary>
    /// Buttons Twentyone to Thirty hide the third level panel and its back button.
    /// </summary>
    public void Twentyone(){
		bcs.PlayButtonSound();
		levelSelected=21; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }


    public void TwentyTwo(){
		bcs.PlayButtonSound();
		levelSelected=22; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }

    public void TwentyThree(){
		bcs.PlayButtonSound();
		levelSelected=23; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; Application.LoadLevel (3);
    }

    public void TwentyFour(){
		bcs.PlayButtonSound();
		levelSelected=24; level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); loadscen = true; Application.LoadLevel (3);
    }

    public void TwentyFive(){
		bcs.PlayButtonSound();
		levelSelected=25; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true;
		Application.LoadLevel (3);
    }

    public void TwentySix(){
		bcs.PlayButtonSound();
		levelSelected=26; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }

    public void TwentySeven(){
		bcs.PlayButtonSound();
		levelSelected=27; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false);
		loadscen = true; 
		Application.LoadLevel (3);
    }

    public void TwentyEight(){
		bcs.PlayButtonSound();
		levelSelected=28; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }

    public void TwentyNine(){
		bcs.PlayButtonSound();
		levelSelected=29; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }

    public void Thirty(){
		bcs.PlayButtonSound();
		levelSelected=30; 
		level3onepanel.SetActive (false);
        level3onebackbutton.SetActive(false); 
		loadscen = true; 
		Application.LoadLevel (3);
    }

    // Update is called once per frame
    void Update()
    {
        if (loadscen)
        {
            Loading.SetActive(true);
        }
        // The checks run in the order 0, 1, 2, and each decrement lands on a value already
        // checked. So one key press moves back exactly one screen: at 1, Number becomes 0 without
        // also opening the quit panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Number == 0) EscapeButton();
            if (Number == 1)
            {
                Number = Number - 1;
                bcs.PlayButtonSound();
                StagesObject.SetActive(false);
                BackButton.SetActive(false);
                MainPanel.SetActive(true);
            }
            if (Number == 2)
            {
                Number = Number - 1;
                bcs.PlayButtonSound();
                StagesObject.SetActive(true);
                BackButton.SetActive(true);
                levelPanel.SetActive(false);
                levelPanel2.SetActive(false);
                levelPanel3.SetActive(false);
                MainPanel.SetActive(false);
            }
        }
    }

  
    /// <summary>
    /// Toggles the quit panel. Opening it hides the play, help, more and all four sound and music
    /// buttons. Closing it shows them again, with one button of each pair chosen from the saved
    /// preference.
    /// </summary>
    public void EscapeButton()
    {
        if (!onoff)
        {
            QuitePanel.SetActive(true); bcs.PlayButtonSound();
            PalyButton.SetActive(false);
            help.SetActive(false);
            More.SetActive(false);
            soundon.SetActive(false);
            soundoff.SetActive(false);
            Musicoff.SetActive(false);
            Musicon.SetActive(false);
            onoff = true;
        }
        else
        {
            QuitePanel.SetActive(false); bcs.PlayButtonSound();
            PalyButton.SetActive(true);
            help.SetActive(true);
            More.SetActive(true);
            // GetInt with a default of 1 treats a missing key as on. A value of 1 shows soundoff
            // and hides soundon, and any other value shows the reverse.
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                soundon.SetActive(false);
                soundoff.SetActive(true);
            }
            else
            {
                soundon.SetActive(true);
                soundoff.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Music", 1) == 1)
            {
                Musicon.SetActive(false);
                Musicoff.SetActive(true);
            }
            else
            {
                Musicon.SetActive(true);
                Musicoff.SetActive(false);
            }
            onoff = false;
        }
    }
    public void YesButton()
    {
        bcs.PlayButtonSound(); Application.Quit();
    }

    /// <summary>
    /// Does what the closing branch of EscapeButton does, so the next Escape press opens the panel
    /// again.
    /// </summary>
    public void NoButton()
    {
        onoff = false;
        bcs.PlayButtonSound(); QuitePanel.SetActive(false);
        PalyButton.SetActive(true);
        help.SetActive(true);
        More.SetActive(true);
        // The same rule as EscapeButton: a saved 1, or no key, shows the off buttons.
        soundon.SetActive(PlayerPrefs.GetInt("Sound", 1) != 1);
        soundoff.SetActive(PlayerPrefs.GetInt("Sound", 1) == 1);
        Musicoff.SetActive(PlayerPrefs.GetInt("Music", 1) == 1);
        Musicon.SetActive(PlayerPrefs.GetInt("Music", 1) != 1);
    }

    /// <summary>
    /// Moves from the main panel to the stage list and hides lock overlays for unlocked entries.
    /// </summary>
    public void PlayButtonFunction()
    {
        bcs.PlayButtonSound();
        Number = Number + 1;        
        
        
        // A missing key reads as 0, which leaves every overlay as it is.
        int value = PlayerPrefs.GetInt("level");
        print ("value is :"+value);
        // Hides entries 0 to min(value, 5) - 1; for example, a value of 2 hides lockedLevels[0]
        // and [1]. lockedLevels needs at least that many elements. Overlays are never shown again
        // here, so ones hidden earlier stay hidden until the scene reloads.
        for (int i=0;i<5 ; i++)
        {
            if (i < value)
            {
                lockedLevels[i].SetActive(false);
            }
        }

        StagesObject.SetActive(true);
        BackButton.SetActive(true);
        MainPanel.SetActive(false);
        admob_mannager.Instance.Showbanner();
    }

    /// <summary>
    /// DeleteAll also removes "Sound", "Music" and "level", so they fall back to their defaults on
    /// the next read. Overlays already hidden in this scene stay hidden.
    /// </summary>
    public void LockeDelete()
    {
        bcs.PlayButtonSound();
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Writes the "level2" to "level30" keys and sets "Stage2" and "Stage3" to 1. It does not
    /// change "level", which is the key PlayButtonFunction reads to hide overlays.
    /// </summary>
    public void UnlockButton()
    {
        bcs.PlayButtonSound();
        PlayerPrefs.SetInt("level2", 2);
        PlayerPrefs.SetInt("level3", 3);
        PlayerPrefs.SetInt("level4", 4);
        PlayerPrefs.SetInt("level5", 5);
        PlayerPrefs.SetInt("level6", 6);
        PlayerPrefs.SetInt("level7", 7);
        PlayerPrefs.SetInt("level8", 8);
        PlayerPrefs.SetInt("level9", 9);
        PlayerPrefs.SetInt("level10", 10);
        PlayerPrefs.SetInt("level11", 11);
        PlayerPrefs.SetInt("level12", 12);
        PlayerPrefs.SetInt("level13", 13);
        PlayerPrefs.SetInt("level14", 14);
        PlayerPrefs.SetInt("level15", 15);
        PlayerPrefs.SetInt("level15", 15);
        PlayerPrefs.SetInt("level16", 16);
        PlayerPrefs.SetInt("level17", 17);
        PlayerPrefs.SetInt("level18", 18);
        PlayerPrefs.SetInt("level19", 19);
        PlayerPrefs.SetInt("level20", 20);
        PlayerPrefs.SetInt("level21", 21);
        PlayerPrefs.SetInt("level22", 22);
        PlayerPrefs.SetInt("level23", 23);
        PlayerPrefs.SetInt("level24", 24);
        PlayerPrefs.SetInt("level25", 25);
        PlayerPrefs.SetInt("level26", 26);
        PlayerPrefs.SetInt("level27", 27);
        PlayerPrefs.SetInt("level28", 28);
        PlayerPrefs.SetInt("level29", 29);
        PlayerPrefs.SetInt("level30", 30);
        PlayerPrefs.SetInt("Stage2", 1);
        PlayerPrefs.SetInt("Stage3", 1);
    }

    /// <summary>
    /// Returns from the stage list to the main panel. Number has no lower bound: called at 0 it
    /// becomes -1, and then no Escape branch matches.
    /// </summary>
    public void BackButtonFunction()
    {
        bcs.PlayButtonSound();
        Number = Number - 1;
        StagesObject.SetActive(false);
        BackButton.SetActive(false);
        MainPanel.SetActive(true);
    }

    public void MoreButton()
    {
        bcs.PlayButtonSound();
        // Opens a store search page outside the app.
        Application.OpenURL("https://play.google.com/store/search?q=lanvovo");
    }

    /// <summary>
    /// Help and main panels swap, and Number stays the same, so Escape while help is open acts as
    /// if on the main panel.
    /// </summary>
    public void HelpButton()
    {
        bcs.PlayButtonSound();
        HelpPanel.SetActive(true);
        MainPanel.SetActive(false);
    }

    public void CloseButton()
    {
        bcs.PlayButtonSound();
        HelpPanel.SetActive(false);
        MainPanel.SetActive(true);
    }

    /// <summary>
    /// Returns from a level panel to the stage list, the same steps as Escape at Number 2, and
    /// hides all three level panels whichever was open.
    /// </summary>
    public void BackButtonSecondFunction()
    {
        Number = Number - 1;
        bcs.PlayButtonSound();
        StagesObject.SetActive(true);
        BackButton.SetActive(true);
        levelPanel.SetActive(false);
        levelPanel2.SetActive(false);
        levelPanel3.SetActive(false);
        MainPanel.SetActive(false);
    }
}
