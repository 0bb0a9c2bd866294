using UnityEngine;

public class LifePrefabRotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// This turns at 200 degrees per second, independent of frame rate.
		transform.Rotate (0, 200 * Time.deltaTime, 0);
	}
}
