/*
 * Spins a tire about x each physics step by GlobalValues.currentSpeed degrees, with z fixed at 90.
 */
using UnityEngine;

public class RotateTire : MonoBehaviour {

    private Vector3 angle;

	void Start () {
        angle = new Vector3(0, 0, 90);
	}

    void FixedUpdate() {
        angle.x += GlobalValues.currentSpeed;
        this.transform.localEulerAngles = angle;
    }
}
