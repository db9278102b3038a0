using UnityEngine;

public class DestroyMuzzleFlash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Removes this muzzle flash half a second after its first frame.
		Destroy(gameObject,0.5f);
	}
}
