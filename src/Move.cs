using UnityEngine;


public class Move : MonoBehaviour {


	// Update is called once per frame
	void Update () {
        // The speed rises by a fixed amount per frame, so the acceleration depends on the frame
        // rate.
        GlobalValues.currentSpeed += GlobalValues.acceleration;
    }

	void FixedUpdate () {
		// Movement runs along negative Z, scaled per physics step.
		transform.Translate(0,0,-Time.fixedDeltaTime * GlobalValues.currentSpeed);
	}
}
