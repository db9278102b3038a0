using UnityEngine;

public class ButtonClickSound : MonoBehaviour {

	/// <summary>
	/// Plays the click on the AudioSource beside this script.
	/// </summary>
	public void PlayButtonSound(){
		GetComponent<AudioSource>().Play();
	}
}
