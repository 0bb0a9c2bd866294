/*
 * Runs the in-game camera and HUD. It moves the camera between two preset positions and rotations,
 * turns a held click or touch on objects tagged leftButton or rightButton into
 * GlobalValues.buttonDirection, and draws camera and sound buttons plus speed and score labels. A
 * camera switch starts from Space or the camera GUI button and runs in LateUpdate. Its progress is
 * kept in the shared GlobalValues.lerpController and GlobalValues.camera.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {

	public Vector3 cameraPos01;
	public Vector3 cameraRot01;
	public Vector3 cameraPos02;
	public Vector3 cameraRot02;

	public Texture cameraTexture;
	public Texture soundOnTexture;
	public Texture soundOffTexture;

	public GameObject leftButton;
	public GameObject rightButton;

	private AudioSource carAudio;

	private GUIStyle customLabel;
	
	private bool canChange;
	
	private int padding;

	void Awake()
	{	
		// Camera 1 means the next switch moves the lerp forward from the first preset.
		GlobalValues.camera = 1;
		transform.position = cameraPos01;
		transform.eulerAngles = cameraRot01;			
	}

	void Start () 
	{
		padding = 10;
		// Requires a scene object named Car that has an AudioSource.
		carAudio = GameObject.Find ("Car").audio;
		canChange = false;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Space) && !canChange) {
			canChange = true;
		}

		// && binds tighter than ||, so either a held mouse button or a single stationary touch
		// counts. The ray is cast from Input.mousePosition in both cases.
		if (Input.GetMouseButton (0) || Input.touchCount==1 &&  Input.GetTouch(0).phase == TouchPhase.Stationary) {

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit)) {
				switch (hit.transform.tag) {
						case "leftButton":	
										GlobalValues.buttonDirection = "left";
										break;

					  case "rightButton":
										GlobalValues.buttonDirection = "right";	
										break;

						default:		
										break;
					}
			}
		} else {
			// The direction is held only while input is held, and is cleared on any frame without
			// it.
			GlobalValues.buttonDirection = string.Empty;
		}
	}
	
	void LateUpdate()
	{
		if (canChange) {
			
			// Camera 1 raises the lerp and camera 2 lowers it, by one unit per second, so a switch
			// takes about one second.
			GlobalValues.lerpController += GlobalValues.camera == 1 ? (Time.deltaTime) : -(Time.deltaTime);	
			
			transform.eulerAngles = Vector3.Lerp(cameraRot01,cameraRot02,GlobalValues.lerpController);
			transform.position = Vector3.Lerp(cameraPos01,cameraPos02,GlobalValues.lerpController);						
			
			// Reaching either end flips the camera number and snaps the lerp exactly to 1 or 0, so
			// the next switch runs the other way.
			if (1 - GlobalValues.lerpController <= 0.01f) {
				GlobalValues.camera = GlobalValues.camera == 1 ? 2 : 1;
				GlobalValues.lerpController = 1;
				canChange = false;
			}else if (1 - GlobalValues.lerpController >= 0.99f) {
				GlobalValues.camera = GlobalValues.camera == 1 ? 2 : 1;
				GlobalValues.lerpController = 0;
				canChange = false;
			}		
		}		
	}

	void OnGUI()
	{
		customLabel = new GUIStyle ("label");
		// The font scales with screen width: 32 px on a 1280-wide screen.
		customLabel.fontSize = (int)(Screen.width * 0.025f);
		customLabel.normal.textColor = Color.white;

		Color backgroundColor = GUI.backgroundColor;
		GUI.backgroundColor = Color.clear;
		
		// The camera button is hidden while a switch runs, so a switch cannot be restarted partway
		// through.
		if (!canChange && GUI.Button(new Rect(Screen.width - 64 - padding, padding, 64, 64), cameraTexture))
		{
			canChange = !canChange;	
		}
		if (GUI.Button(new Rect(Screen.width - 128 - padding, padding, 64, 64), GlobalValues.soundEnabled ? soundOnTexture : soundOffTexture))
		{
			GlobalValues.soundEnabled = !GlobalValues.soundEnabled;
			// The car audio is muted while sound is off.
			carAudio.mute = !GlobalValues.soundEnabled;

			// Audio playing on the car and the main camera is stopped on every toggle.
			carAudio.Stop();
			Camera.main.audio.Stop();
		}
		GUI.backgroundColor = backgroundColor;
		
		GUI.Label(new Rect(padding, 70, 350, 100), "Velocidade: " + (int)GlobalValues.currentSpeed, customLabel);
		GUI.Label(new Rect(padding, 110, 350, 100), "Pontuacao: " + GlobalValues.score, customLabel);

	}
}
