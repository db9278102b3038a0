/*
 * Runs one gameplay scene from start to result. Start resets the time scale, HUD and the static
 * outcome flags, then uses the loaded scene index to pick which of five level roots is active and
 * to set the static kill target. Each frame, Update checks the player's HealthController health
 * and that target. Levlefailed and Levlego latch each outcome so it starts its delayed coroutine
 * once, and that coroutine freezes time and swaps the HUD for the result panel. The button
 * handlers reload the same scene or load a neighbouring one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LockingLevel : MonoBehaviour {

	public GameObject level1;
	public GameObject level2;
    public GameObject level3;
    public GameObject level4;
    public GameObject level5;
	/// <summary>
	/// Static, so it survives scene loads; Start overwrites it only for scenes 1 to 5, and any
	/// other scene keeps the last value.
	/// </summary>
	public static int TotalKillEnemy=13;
	public GameObject LevelComplete;
	public GameObject LevelFailedobj;
	/// <summary>
	/// Static like Levlefailed, so both are cleared in Start; otherwise a finished level would
	/// block the result panel of the next one.
	/// </summary>
	public static bool Levlego;
	public static bool Levlefailed;
	public GameObject fireButton;
	public GameObject ZooomButton;
	public GameObject PauseButton;
	public HealthController hc;
	public Image pauseImge;
    public GameObject enemyText;
    public GameObject ShowHealth;
    ButtonClickSound bcs;

	// Use this for initialization
	void Start () {
        ShowHealth.SetActive(true);
        pauseImge.color = new Color(1, 1, 1, 1);
        enemyText.SetActive(true);
		// A result panel leaves timeScale at 0, and the value carries into the next loaded scene,
		// so it is set back to 1 here.
		Time.timeScale=1;
		fireButton.SetActive(true);
		ZooomButton.SetActive(true);
		PauseButton.SetActive(true);
		Levlego=false;
		Levlefailed=false;
		// The scene needs an object tagged Player that has a HealthController, or this line
		// throws.
		hc=GameObject.FindWithTag("Player").GetComponent <HealthController>();
		// Restart plays the click only where the scene holds a ButtonClickSound.
		bcs=FindObjectOfType<ButtonClickSound>();
		LevelComplete.SetActive(false);
		LevelFailedobj.SetActive(false);
		// For example, scene 3 shows only level3 and sets the target to 9; an index outside 1 to 5
		// changes no root.
		if(Application.loadedLevel==1){
			level1.SetActive(true);
			level2.SetActive(false);
            level3.SetActive(false);
            level4.SetActive(false);
            level5.SetActive(false);
            TotalKillEnemy = 8;
		}
		else if(Application.loadedLevel==2){
			level1.SetActive(false);
            level2.SetActive(true);
            level3.SetActive(false);
            level4.SetActive(false);
            level5.SetActive(false);
            TotalKillEnemy = 10;
		}
        else if(Application.loadedLevel==3){
			level1.SetActive(false);
			level2.SetActive(false);
            level3.SetActive(true);
            level4.SetActive(false);
            level5.SetActive(false);
            TotalKillEnemy = 9;
		}
        else if(Application.loadedLevel==4){
			level1.SetActive(false);
			level2.SetActive(false);
            level3.SetActive(false);
            level4.SetActive(true);
            level5.SetActive(false);
            TotalKillEnemy = 10;
		}
        else if (Application.loadedLevel == 5)
        {
            level1.SetActive(false);
            level2.SetActive(false);
            level3.SetActive(false);
            level4.SetActive(false);
            level5.SetActive(true);
            TotalKillEnemy = 13;
        }
	}
	
	// Update is called once per frame
	void Update () {
		if(hc.health <= 0){
			LevelFailedFunction();
		}

		// If health and target both run out on the same frame, both the failed and the complete
		// panels are started.
		if(TotalKillEnemy <= 0){
			LevelCompleteFunction();
			// levelSelected 1 to 3 stores the next level's key, such as 1 giving "level2" = 2, on
			// every frame of the win; the extra LevelCompleteFunction calls return at the Levlego
			// latch.
			if(MainMenuScript.levelSelected==1){
				PlayerPrefs.SetInt("level2",2);
				LevelCompleteFunction();
            }
			else if(MainMenuScript.levelSelected==2){
				PlayerPrefs.SetInt("level3",3);
				LevelCompleteFunction();
            }
            else if(MainMenuScript.levelSelected==3){
				PlayerPrefs.SetInt("level4",4);
				LevelCompleteFunction();
            }
            else if (MainMenuScript.levelSelected == 4)
            {LevelCompleteFunction();}
        }
	}

	void LevelFailedFunction(){
		// Only the first call of a loss starts the delayed panel.
		if(!Levlefailed){
			Levlefailed = true;
			StartCoroutine("Wait1");
		}
		// This runs on every call, so zoom stays forced off while health is at or below zero.
		if(Gun.Zooming){
			Gun.Zooming = false;
		}
	}

	IEnumerator Wait1(){
		if(Levlefailed){
			// WaitForSeconds uses scaled time, so pausing during the delay holds the panel back.
			yield return new WaitForSeconds (0.02f);
			Time.timeScale = 0; 
			LevelFailedobj.SetActive (true);
			// Zero alpha hides the pause image without deactivating its object.
			pauseImge.color = new Color(0, 0, 0, 0);
			PauseButton.SetActive (false);
            enemyText.SetActive (false);
            ZooomButton.SetActive(false);
            ShowHealth.SetActive (false);
            fireButton.SetActive (false);
		}
	}

	IEnumerator Wait(){
		if(Levlego){
			// The panel appears 2 s of scaled time after the win.
			yield return new WaitForSeconds (2);
			Time.timeScale=0;
			LevelComplete.SetActive(true);
            pauseImge.color = new Color(0, 0, 0, 0);
            enemyText.SetActive(false);
            ZooomButton.SetActive (false);
			fireButton.SetActive(false);
            ShowHealth.SetActive (false);
        }
	}

	public void Restart (){
		if(bcs != null){
			bcs.PlayButtonSound();
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void previousButtton (){
		// From scene 1 this loads scene 0.
		Application.LoadLevel (Application.loadedLevel-1);
	}

	/// <summary>
	/// The target set here is overwritten by Start for scenes 1 to 5. Only levelSelected 1 raises
	/// the "level" preference (a missing key reads as 0 and becomes 1), which
	/// MainMenuScript.PlayButtonFunction reads to unlock entries. levelSelected 5 loads scene 6
	/// directly, and any value outside 1 to 5 does nothing.
	/// </summary>
	public void NextButtton (){
		if(MainMenuScript.levelSelected==1){
            TotalKillEnemy = 8;
            int value = PlayerPrefs.GetInt("level");
            value++;
            PlayerPrefs.SetInt("level", value);
            Application.LoadLevel (Application.loadedLevel + 1);
		}
		else if(MainMenuScript.levelSelected==2){
			TotalKillEnemy = 10;
			Application.LoadLevel (Application.loadedLevel + 1);
        }
        else if(MainMenuScript.levelSelected==3){
			TotalKillEnemy = 9;
			Application.LoadLevel (Application.loadedLevel + 1);
        }
        else if(MainMenuScript.levelSelected==4){
            TotalKillEnemy = 10;
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else if (MainMenuScript.levelSelected == 5)
        {
            TotalKillEnemy = 13;
            Application.LoadLevel(6);
        }
    }
	void LevelCompleteFunction(){
		// Update calls this on every frame of a win; only the first call starts the delayed panel
		// and requests an interstitial.
		if(!Levlego){
			Levlego = true;
			StartCoroutine("Wait");
			admob_mannager.Instance.ShowInstantiate();
			print("inter");
		}
		if(Gun.Zooming){
			Gun.Zooming = false;
		}
	}

    /// <summary>
    /// Shows the failed panel at once, with no delay, and leaves Levlefailed unchanged.
    /// </summary>
    public void level_failed()
    {
        Time.timeScale = 0;
        LevelFailedobj.SetActive(true);
        pauseImge.color = new Color(0, 0, 0, 0);
        PauseButton.SetActive(false);
        enemyText.SetActive(false);
        ZooomButton.SetActive(false);
        ShowHealth.SetActive(false);
        fireButton.SetActive(false);
    }
}
