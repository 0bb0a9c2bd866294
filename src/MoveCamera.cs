/*
 * Moves the camera between a left and a right pose as the player steers, using device tilt in
 * GlobalValues.x or the A and D keys. Update moves a blend value in lerpCountCameraEffect, and
 * LateUpdate applies it to position and rotation after the frame's Update calls. Start puts the
 * camera in its base pose with the blend centred at 0.5.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

    public Vector3 cameraPos1;
    public Vector3 cameraRot1;
    public Vector3 cameraPos1_right;
    public Vector3 cameraPos1_left;
    public Vector3 cameraRot1_right;
    public Vector3 cameraRot1_left;
    private bool cameraEffect = false;

    public float lerpCountCameraEffect;

	void Start () {
        lerpCountCameraEffect = 0.5f;
        this.transform.localPosition = cameraPos1;
        this.transform.localEulerAngles = cameraRot1;
	}

    void Update () {
        // The bound is checked before the add, so the blend can pass 1 or 0 by up to one frame's
        // time and then holds there.
        if ((GlobalValues.x > 1.5f || Input.GetKey(KeyCode.D)) && lerpCountCameraEffect < 1) {
            lerpCountCameraEffect += Time.deltaTime;
            cameraEffect = true;
        } else if ((GlobalValues.x < -1.5f || Input.GetKey(KeyCode.A)) && lerpCountCameraEffect > 0) {
            lerpCountCameraEffect -= Time.deltaTime;
            cameraEffect = true;
        } else if (!Input.anyKey && GlobalValues.x < 1.5f && GlobalValues.x > -1.5f) {
            // Example: at a blend of 0.8, dif is 0.3 and the blend falls by three times the frame
            // time each frame; once within 0.1 of 0.5 it snaps to 0.5.
            float dif = lerpCountCameraEffect - 0.5f;
            if (dif < 0.1f && dif > -0.1f) {
                lerpCountCameraEffect = 0.5f;
            } else {
                lerpCountCameraEffect += lerpCountCameraEffect < 0.5f ? Time.deltaTime * 3 : -Time.deltaTime * 3;
            }
            // The pose is applied while the blend moves, the frame that it snaps to centre
            // included.
            cameraEffect = dif != 0;
        }
	}

    void LateUpdate() {
        if (cameraEffect) {
            // A blend of 0 gives the left pose, 1 gives the right pose and 0.5 gives the point
            // midway between them.
            this.transform.localPosition = Vector3.Lerp(cameraPos1_left, cameraPos1_right, lerpCountCameraEffect);
            this.transform.localEulerAngles = Vector3.Lerp(cameraRot1_left, cameraRot1_right, lerpCountCameraEffect);
        }
    }
}
