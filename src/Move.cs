using UnityEngine;


public class Move : MonoBehaviour {


	// Update is called once per frame
	void Update () {
        // The speed rises by acceleration for each physics step of time, so the acceleration
        // does not depend on the frame rate.
        GlobalValues.currentSpeed += GlobalValues.acceleration * Time.deltaTime / Time.fixedDeltaTime;
    }

	void FixedUpdate () {
		// Movement runs along negative Z, scaled per physics step.
		transform.Translate(0,0,-Time.fixedDeltaTime * GlobalValues.currentSpeed);
	}
}
