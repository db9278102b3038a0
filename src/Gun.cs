using UnityEngine;

public class Gun : MonoBehaviour {

	// True while the scope is zoomed; pausing is refused then, and a win or loss clears it.
	public static bool Zooming = false;
}
