/*
 * Pauses and resumes play by freezing Time.timeScale and swapping the in-game controls (fire,
 * zoom, health, enemy text, pause image) for a pause panel, with the static onoff flag recording
 * whether play is paused. EscapeButton toggles on that flag, PauseButton only pauses, ResumeButton
 * only resumes, and the rest load scenes by build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandlerScript : MonoBehaviour {

	/// <summary>
	/// Static, so other classes can read it and it outlives a scene reload, which is why Start
	/// resets it to false.
	/// </summary>
	public static bool onoff = false;

	public GameObject PausePanel, PauseButto, FireButton, ZoomButton, PlayerHealth, enemyText;
	public Image pauseImge;

	// Use this for initialization
	void Start () {
		onoff = false;
		enemyText.SetActive (true);
		PausePanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void EscapeButton(){
		// When not paused this pauses, otherwise it resumes.
		if (!onoff) {
			// A timeScale of 0 stops time-scaled movement and physics while the panel is open.
			Time.timeScale = 0;
			enemyText.SetActive (false);
			FireButton.SetActive (false);
			ZoomButton.SetActive (false);
			pauseImge.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
			pauseImge.enabled = false;
			PlayerHealth.SetActive (false);
			PausePanel.SetActive (true);
			onoff = true; 
		} 
		else 
		{                                           
			Time.timeScale = 1;
			enemyText.SetActive (true);
			FireButton.SetActive (true);
			ZoomButton.SetActive (true);
			pauseImge.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			pauseImge.enabled = true;
			PauseButto.SetActive (true);
			PlayerHealth.SetActive (true);
			PausePanel.SetActive (false);
			onoff = false; 
		}
	}

	public void RestartButton(){
		Application.LoadLevel (Application.loadedLevel);
	}

	public void MainMenuButton(){
		Application.LoadLevel (0);
	}

	public void ResumeButton(){
		Time.timeScale = 1;
		onoff = false;
		enemyText.SetActive (true);
		FireButton.SetActive (true);
		ZoomButton.SetActive (true);
		PausePanel.SetActive (false);
		onoff = false;
		pauseImge.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		pauseImge.enabled = true;
		PlayerHealth.SetActive (true);
	}

	public void PauseButton(){
		// Pausing is refused while LockingLevel.Levlefailed, LockingLevel.Levlego or Gun.Zooming
		// is true.
		if(LockingLevel.Levlefailed == false && LockingLevel.Levlego == false && Gun.Zooming == false){
			onoff = true;
			Time.timeScale = 0;
			pauseImge.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
			pauseImge.enabled = false;
			enemyText.SetActive (false);
			FireButton.SetActive (false);
			ZoomButton.SetActive (false);
			PausePanel.SetActive (true);
			PlayerHealth.SetActive (false);
		}
	}

	public void prev(){
		// Scenes 0 and 1 reload themselves, and scenes 2 to 5 all load scene 1 (for example 4 - 3
		// = 1); any other index loads nothing.
		if(Application.loadedLevel==0){
			Application.LoadLevel (Application.loadedLevel);
		}
		else if(Application.loadedLevel==1){
			Application.LoadLevel (Application.loadedLevel+0);
		}
		else if(Application.loadedLevel==2){
			Application.LoadLevel (Application.loadedLevel-1);
		}
		else if(Application.loadedLevel==3){
			Application.LoadLevel (Application.loadedLevel-2);
		}
		else if(Application.loadedLevel==4){
			Application.LoadLevel (Application.loadedLevel-3);
		}
		else if(Application.loadedLevel==5){
			Application.LoadLevel (Application.loadedLevel-4);
		}
	}


	public void ExitButton(){
		// timeScale keeps its value across scene loads, so it is reset here or the loaded scene
		// would stay frozen after leaving a pause.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

}
