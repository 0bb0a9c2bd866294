// The two scenes, built as the engine would load them: the fewest objects that the scripts find by
// name, tag or field, with the scripts of src/ attached and their inspector fields set. Textures and
// audio clips are blank placeholders named after their field. The screen's height spans ten world
// units around a camera (Camera.ScreenPointToRay), so a menu button at world y stands at pixel
// (WIDTH / 2, HEIGHT / 2 - y * HEIGHT / 10) from the top left.
using UnityEngine;

public static class Scenes
{
	public static void BuildMainMenuScene()
	{
		Thing("Main Camera", null, 0, 0, -10).AddComponent<Camera>();

		GameObject menuObject = Thing("MainMenu", null, 0, 0, 0);
		menuObject.AddComponent<AudioSource>();
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.mazaMarcoVeio = new AudioClip("mazaMarcoVeio");
		menu.logoTexture = new Texture("logoTexture");
		menu.googlePlusSignInTexture = new Texture("googlePlusSignInTexture");
		menu.googlePlusSignOutTexture = new Texture("googlePlusSignOutTexture");

		UnityAds ads = Thing("GoogleMobileAdsPlugin", null, 0, 0, 0).AddComponent<UnityAds>();
		ads.gameId = "ADS_GAME_ID_PLACEHOLDER";
		ads.isTesting = true;

		string[] buttons = { "PlayButton", "ScoreButton", "ArchievementsButton", "ExitButton" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = Box(buttons[i], null, 0, 0.5f - 1.5f * i, 0, 1, 1, 1);
			button.AddComponent<ButtonsMenu>();
			button.AddComponent<Renderer>();
		}
	}

	// The cart stays near z 0 while the roads move toward -z under it.
	public static void BuildFirstScene()
	{
		GameObject cameraObject = Thing("Main Camera", null, 0, 0, 0);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<AudioSource>();
		CameraView view = cameraObject.AddComponent<CameraView>();
		view.cameraPos01 = new Vector3(0, 6, -28);
		view.cameraRot01 = new Vector3(15, 0, 0);
		view.cameraPos02 = new Vector3(0, 6, 30);
		view.cameraRot02 = new Vector3(15, 180, 0);
		view.cameraTexture = new Texture("cameraTexture");
		view.soundOnTexture = new Texture("soundOnTexture");
		view.soundOffTexture = new Texture("soundOffTexture");
		view.leftButton = Box("leftButton", cameraObject.transform, -5, -3, 2, 2, 2, 1);
		view.leftButton.tag = "leftButton";
		view.rightButton = Box("rightButton", cameraObject.transform, 5, -3, 2, 2, 2, 1);
		view.rightButton.tag = "rightButton";

		SpeakSounds speak = cameraObject.AddComponent<SpeakSounds>();
		speak.PodeVirMarcos = new AudioClip("PodeVirMarcos");
		speak.LaVemMarcos = new AudioClip("LaVemMarcos");
		speak.DescendoMorro = new AudioClip("DescendoMorro");
		speak.TacalePauMarcos = new AudioClip("TacalePauMarcos");
		speak.TacalePauNesseCarrinho = new AudioClip("TacalePauNesseCarrinho");
		speak.TacalePauCombo = new AudioClip("TacalePauCombo");
		speak.MazahMarcoVeio = new AudioClip("MazahMarcoVeio");
		cameraObject.AddComponent<AspectRatioDefine>();

		MoveCamera effect = Thing("CameraEffect", cameraObject.transform, 0, 0, 0).AddComponent<MoveCamera>();
		effect.cameraPos1 = new Vector3(0, 0, 0);
		effect.cameraRot1 = new Vector3(0, 0, 0);
		effect.cameraPos1_left = new Vector3(-2, 0, 0);
		effect.cameraRot1_left = new Vector3(0, -8, 0);
		effect.cameraPos1_right = new Vector3(2, 0, 0);
		effect.cameraRot1_right = new Vector3(0, 8, 0);

		Thing("GlobalValues", null, 0, 0, 0).AddComponent<GlobalValues>();
		Thing("LifeManager", null, 0, 0, 0).AddComponent<LifeManager>().aTexture = new Texture("aTexture");

		GameObject car = Box("Car", null, 0, 0, -13.61489f, 2, 2, 4);
		car.AddComponent<AudioSource>();
		car.AddComponent<MoveCar>();
		SetRoads setRoads = car.AddComponent<SetRoads>();
		setRoads.impact = new AudioClip("impact");
		setRoads.life = new AudioClip("life");
		setRoads.faster = new AudioClip("faster");
		Thing("Shield", car.transform, 0, 0, 0);
		Thing("Tire", car.transform, 0, -1, 1).AddComponent<RotateTire>();

		// The ring in the order in which the cart meets the roads. Seven stone lanes 4 apart cross
		// each road, a life and a boost lie on the lane at x 0 until SetRoads moves them.
		GameObject roads = Thing("Roads", null, 0, 0, 0);
		roads.AddComponent<Move>();
		string[] ring = { "Road01", "Road05", "Road04", "Road03", "Road02" };
		for (int i = 0; i < ring.Length; i++) {
			Transform road = Box(ring[i], roads.transform, 0, 0, -80 + 200 * i, 30, 1, 200).transform;
			for (int lane = 0; lane < 7; lane++) {
				GameObject stone = Box("Stone0" + lane, road, -12 + 4 * lane, 0, -80, 2, 2, 2);
				stone.tag = "Stone";
				stone.SetActive(false);
			}
			GameObject life = Box("Life", road, 0, 0, -40, 2, 2, 2);
			life.AddComponent<LifePrefabRotate>();
			life.SetActive(false);
			Box("Faster", road, 0, 0, 40, 2, 2, 2).SetActive(false);
		}
	}

	private static GameObject Thing(string name, Transform parent, float x, float y, float z)
	{
		GameObject thing = new GameObject(name);
		thing.transform.parent = parent;
		thing.transform.localPosition = new Vector3(x, y, z);
		return thing;
	}

	private static GameObject Box(string name, Transform parent, float x, float y, float z, float width, float height, float length)
	{
		GameObject box = Thing(name, parent, x, y, z);
		box.transform.localScale = new Vector3(width, height, length);
		box.AddComponent<Collider>();
		return box;
	}
}
