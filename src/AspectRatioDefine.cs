/*
 * Sets the main camera's field of view at startup for four aspect ratios: narrow ranges around
 * three of them, and an exact match for 1.25. Any other ratio is left unchanged. Escape loads the
 * main menu scene.
 */
using UnityEngine;

public class AspectRatioDefine : MonoBehaviour {
	void Awake () {
		if (Camera.main.aspect > 1.777f && Camera.main.aspect < 1.779f) {
			Camera.main.fieldOfView = 60;			
		}else if (Camera.main.aspect == 1.25f) {
			Camera.main.fieldOfView = 77;			
		} else if (Camera.main.aspect > 1.33f && Camera.main.aspect < 1.34f) {
			Camera.main.fieldOfView = 74;			
		} else if (Camera.main.aspect > 1.5995f && Camera.main.aspect < 1.6006f) {
			Camera.main.fieldOfView = 63;			
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenuScene");
		}
	}
}
