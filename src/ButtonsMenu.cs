/*
 * Drives a clickable 3D menu button. The first click on the button's own collider enlarges it and
 * runs its action once the animation ends; a click while it is enlarged runs the action at once.
 * The static selectedButton is shared by every instance, so selecting one button makes any other
 * enlarged button shrink back. Resizing runs as a coroutine that lerps the scale.
 */
using UnityEngine;
using System.Collections;

public class ButtonsMenu : MonoBehaviour {

	private static GameObject selectedButton;

	private Vector3 originalSize;
	private Vector3 scaledSize;
	private float lerp;

	private float brightnessCurrentTime;
	private float brightnessInterval;
	private bool brightness;

	private bool canResize;
	private bool isScaled;

	private Ray	ray;
	private RaycastHit hit;
	
	private void Start()
	{
		brightness = false;
		brightnessInterval = 0.1f;

		lerp = 0;
		canResize = true;

		// Both sizes scale with the aspect ratio, so buttons are wider on wider screens.
		originalSize = new Vector3(Camera.main.aspect * 1.3f, 0.8f, 0.1f);
		scaledSize = new Vector3(Camera.main.aspect * 2.5f, Camera.main.aspect/1.5f, 0.1f);

		transform.localScale = originalSize;
	}

	void Update()
	{
		if (canResize) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Matching by name means the button only reacts to a hit on a collider whose name
			// equals its own transform's name.
			if(Physics.Raycast(ray, out hit) && hit.collider.name.Equals(this.transform.name) && Input.GetMouseButtonDown(0)) {
				if (!isScaled) {
					
					selectedButton = hit.collider.gameObject;
					brightnessCurrentTime = Time.time;
					canResize = false;
					StartCoroutine(resizeButton(originalSize, scaledSize, true));
				} else {
					executeAction (hit.collider.name);
				}
			}
		}
		
		// resizeButton clears isScaled before its first yield, so this shrink starts on one frame
		// only.
		if (selectedButton != null && !selectedButton.name.Equals(this.transform.name) && isScaled) {
			StartCoroutine(resizeButton(scaledSize, originalSize, false));	
			renderer.material.color = Color.white;
		}
	}
	
	IEnumerator resizeButton(Vector3 initSize, Vector3 finalSize, bool scaled) {
		isScaled = scaled;
		lerp = 0;
		
		do
		{
			transform.localScale = Vector3.Lerp(initSize, finalSize, lerp);
			
			// At 7.5 per second the lerp passes 1 after about 8 frames at 60 fps.
			lerp += Time.deltaTime * 7.5f;
			
			yield return null;
		} while (lerp < 1);

		// Only the enlarging path clears canResize, so new clicks are ignored until the grow
		// animation finishes.
		canResize = true; 

		// Only the enlarging resize runs the action, for the click that started it.
		if (scaled) {
			executeAction (hit.collider.name);
		}
	}

	private void executeAction(string buttonName)
	{
		switch (buttonName) {
			case "PlayButton":
				Application.LoadLevel("FirstScene");
				// These start the timers read by LifeManager, for played time, and by
				// GlobalValues.Update, for once-a-second score sends.
				GlobalValues.playedTime = Time.time;
				GlobalValues.timeToSendScore = Time.time;
						break;

			case "ScoreButton":
				MainMenu.showLeaderboardUI();
						break;

			case "ArchievementsButton":
				MainMenu.showArchievementsUI();
						break;

			case "ExitButton":
				Application.Quit();
						break;

			default:
						break;
				
			}
	}
}
