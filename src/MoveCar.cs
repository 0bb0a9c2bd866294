/*
 * Steers the car sideways from device tilt, the A and D keys or an on-screen direction held in
 * GlobalValues.buttonDirection, and places it along the road. Update picks a direction and moves a
 * tilt blend in lerpCount. FixedUpdate then translates the car, sets its z from
 * GlobalValues.lerpController and turns it between leftRotation and rightRotation. Awake stores
 * the starting rotation in GlobalValues.
 */
using System;
using UnityEngine;

public class MoveCar : MonoBehaviour {

    private float rotation = 0f;
    private float lerpCount = 0f;
    private int direction = 0;

    void Awake() {
        GlobalValues.originalRotation = this.transform.rotation.eulerAngles;
    }

	void Start () {
        this.direction = 0;
        this.lerpCount = 0.5f;
	}
	
	void Update () {
        // Acceleration is in units of g, so the 1.5 threshold used below means a sideways tilt of
        // about 0.15 g.
        GlobalValues.x = Input.acceleration.x * 10;

        if ((GlobalValues.x > 1.5f || "right".Equals(GlobalValues.buttonDirection) || Input.GetKey(KeyCode.D))
                && this.transform.position.x < 13.7f && lerpCount >= 0.5f) {
            // GlobalValues.camera reverses the sign of the sideways move when it is not 1.
            this.direction = GlobalValues.camera == 1 ? 1 : -1;
            lerpCount += lerpCount < 1 ? Time.deltaTime * 3 : 0;
        } else if ((GlobalValues.x < -1.5f || "left".Equals(GlobalValues.buttonDirection) || Input.GetKey(KeyCode.A))
                && this.transform.position.x > -12.9f && lerpCount <= 0.5f) {
            this.direction = GlobalValues.camera == 1 ? -1 : 1;
            lerpCount -= lerpCount > 0 ? Time.deltaTime * 3 : 0;
        } else {
            // Any frame that takes neither steering branch clears the on-screen direction,
            // including a frame at the x limit.
            GlobalValues.buttonDirection = string.Empty;
            this.direction = 0;
            float dif = lerpCount - 0.5f;
            // Example: at 0.9, dif is 0.4 and lerpCount falls by five times the frame time each
            // frame, snapping to 0.5 once it is inside 0.55.
            if (dif < 0.1f && dif > -0.1f)
                lerpCount = 0.5f;
            else
                lerpCount += lerpCount < 0.5f ? Time.deltaTime * 5 : -Time.deltaTime * 5;
        }
	}

    void FixedUpdate () {
        this.transform.Translate(this.direction * Time.fixedDeltaTime * GlobalValues.movementSpeed, 0, 0);

        // A lerpController of 0 puts the car at z -13.61489, 1 at 15.71441, and 0.5 at about 1.05.
        this.transform.position = Vector3.Lerp(
                    new Vector3(this.transform.position.x, this.transform.position.y, -13.61489f), 
                    new Vector3(this.transform.position.x, this.transform.position.y, 15.71441f), 
                    GlobalValues.lerpController
                );

        // With camera 1, a lerpCount of 0 gives leftRotation and 1 gives rightRotation; otherwise
        // the two are swapped.
        this.transform.localEulerAngles = Vector3.Lerp(
                    GlobalValues.camera == 1 ? GlobalValues.leftRotation : GlobalValues.rightRotation,
                    GlobalValues.camera == 1 ? GlobalValues.rightRotation : GlobalValues.leftRotation,
                    lerpCount
                );
    }
}
