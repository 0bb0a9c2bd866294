/*
 * Tracks lives as a static count capped at maxLifes and draws one icon per life. When removeLife
 * brings the count below 1, it ends the match: it saves a new best score to PlayerPrefs, flags the
 * menu to play its record sound, reports played time, posts the score and loads the main menu.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {

	public static int maxLifes = 5;
	public static int lifes;

	public Texture aTexture;

    public MainMenu mainMenu;
	
	void Start () 
	{
		lifes = 3;
	}
	
	void OnGUI()
	{
		for(int i = 0; i < lifes; i++){
			GUI.DrawTexture(new Rect(10 + 30 * i, 10, 20, 32), aTexture);
		}
	}

	public static void addLife(){
		if (lifes < maxLifes) {
			lifes++;
		}
	}


	public static void removeLife(){
		if (lifes > 0) {
			lifes--;
		}
		if (lifes < 1) {

			int score =PlayerPrefs.GetInt("score");


			// A score equal to the stored best is not treated as a new record.
			if(score < GlobalValues.score)
			{
                PlayerPrefs.SetInt("score", GlobalValues.score);
                PlayerPrefs.Save();
				GlobalValues.playMazaMarcoVeio = true;
            }
			else
			{	
				GlobalValues.playMazaMarcoVeio = false;
			}

			AchievimentManager.IncreasePlayedTime(Time.time - GlobalValues.playedTime);

			MainMenu.PostHighScoreToLeaderboard();
            Application.LoadLevel("MainMenuScene");
			
		}
	}
}
