using UnityEngine;

public class HealthController : MonoBehaviour {

	// LockingLevel fails the level once this is 0 or below.
	public float health = 100;
}
