/*
 * Holds match-wide state as statics that the other scripts read and write, and applies the car's
 * speed rules. Start resets most of this state when the scene loads. Update sends the score to
 * AchievimentManager once a second, both as a running total for threshold unlocks and as the gain
 * since the last send for incremental ones. The currentSpeed setter does most of the work: from
 * the requested value it picks a band for movement speed, steering angle, stone counts and points,
 * applies or ends the timed boost, limits the speed to the cap, and checks the speed achievements.
 * Move adds acceleration every frame, which runs the setter.
 */
using UnityEngine;

public class GlobalValues : MonoBehaviour {

	/// <summary>
	/// leftRotation and rightRotation are recomputed from originalRotation's y on every positive
	/// speed set, offset by the band's rotation.
	/// </summary>
	public static Vector3 originalRotation;
	public static Vector3 leftRotation;
	public static Vector3 rightRotation;

	public static float x;
	public static float playedTime;
	/// <summary>
	/// Stone count bounds that the setter changes with the speed band.
	/// </summary>
	public static float minStones;
	public static float maxStones;

	private static float rotation;
	
    private static float _movementSpeed;
	
	public static float maxSpeed;

	private static float _currentSpeed;

    private static float _acceleration;
    /// <summary>
    /// Move adds this for each physics step of time. With Start's 0.025 and a 0.02 s step, that is
    /// 1.25 per second.
    /// </summary>
    public static float acceleration
    {
        get
        {
            return _acceleration;
        }
        set
        {
            _acceleration = value;
        }
    }

    public static float movementSpeed
    {
        get
        {
            return _movementSpeed;
        }
    }

	public static Transform currentRoad;
	public static Transform nextRoad;

	public static int score;
	/// <summary>
	/// Points value chosen by speed band: 1, 2, 3 or 5.
	/// </summary>
	public static int point;

    public static bool playMazaMarcoVeio;
    public static bool soundEnabled;

    /// <summary>
    /// Either 1 or 2. It tells CameraView which preset the next switch starts from.
    /// </summary>
    public static int camera;
    public static float lerpController;

    public static bool canFaster;

    /// <summary>
    /// The boost is on while canFaster is true, initFasterTime is positive, and fewer than
    /// limitFasterTime seconds have passed since it.
    /// </summary>
    public static float initFasterTime;
    public static float limitFasterTime;

    public static string buttonDirection;

    public static bool isUsingGPG;

    private static float multiplierFaster;

    /// <summary>
    /// Shown only while the boost is on.
    /// </summary>
    private static GameObject shield;

    /// <summary>
    /// Time the normal cap was first reached this match. It is the base for the BOA, OTIMO and
    /// DMAIS timers.
    /// </summary>
    private static float timeCountAboveFive;
    private static bool startTimeCountAboveFive;

    public static float timeToSendScore;
    
    public static bool getSpeedOnThisMatch;

    /// <summary>
    /// Time the speed entered the 0.1 window around the cap. It is kept for as long as the speed
    /// stays inside the window.
    /// </summary>
    private static float startTimeCountTacalePau;
    private static bool startTimeCountTacalePauEnabled;

    /// <summary>
    /// Score already sent as incremental progress. Unlike the other fields, this one belongs to the
    /// instance.
    /// </summary>
    private int sendedScore;

    public static int collisionStones;
    
    void Start()
	{
                // Every static but playedTime, which ButtonsMenu sets when Play is pressed, must be
                // reset here, because statics survive scene reloads between matches.
                collisionStones = 0;

                buttonDirection = string.Empty;

                // GameObject.Find returns only active objects, so Shield must be active when the
                // scene loads, and it is hidden right after.
                shield = GameObject.Find("Shield");
                shield.SetActive(false);
                
                initFasterTime = 0;

                multiplierFaster = 1;

                maxSpeed = 75;
                canFaster = false;

                limitFasterTime = 3;

                playMazaMarcoVeio = false;

                soundEnabled = true;

                isUsingGPG = false;

                getSpeedOnThisMatch = false;

                startTimeCountAboveFive = false;

                _currentSpeed = 0;
                _acceleration = 0.025f;
				minStones = 1;
				maxStones = 2;
				currentRoad = GameObject.Find("Road01").transform;
				nextRoad = GameObject.Find("Road03").transform; 
				score = 0;
                sendedScore = 0;
                
				lerpController = 0;
	}

	private void Update()
	{
                // Runs once per second of game time. Example: with a score of 40 and 25 sent last
                // time, 15 new points go to IncreaseIncrementalPlayerPoints.
                if ((Time.time - timeToSendScore) >= 1) {
                        AchievimentManager.IncreasePlayerPoints(score);
                        timeToSendScore = Time.time;

                        AchievimentManager.IncreaseIncrementalPlayerPoints(score - sendedScore);
                        sendedScore = score;
                }
	}

	public static float currentSpeed
	{
			get
			{
				return _currentSpeed;
			}

			set
			{
				// The bands are below 10, 10 up to 30, 30 up to 50, and 50 and above. Example: a
				// value of 40 gives movementSpeed 8, rotation 7.5, 2 to 4 stones and 3 points.
				// Values of 0 or less leave all band fields unchanged.
				if (value > 0)
				{
					if (value < 10)
					{
						_movementSpeed = value / 7.5f;
						rotation = 2.5f;
						minStones = 1;
						maxStones = 3;
						point = 1;
					}
					else if (value < 30)
					{
						_movementSpeed = value / 7.5f;
						rotation = 5;
						minStones = 2;
						maxStones = 3;
						point = 2;
					}
					else if (value < 50)
					{
						_movementSpeed = value / 5.0f;
						rotation = 7.5f;
						minStones = 2;
						maxStones = 4;
						point = 3;
					}
					else 
					{
						_movementSpeed = value / 7.5f;
						rotation = 10;
						minStones = 3;
						maxStones = 5;
						point = 5;
					}

				
					leftRotation.y = originalRotation.y - rotation;
					rightRotation.y = originalRotation.y + rotation;
				}

				// The boost lasts limitFasterTime (3 s) after initFasterTime. While it is active,
				// the cap rises to 99 and the speed gains an extra 0.15% for each physics step
				// of time.
				if (canFaster && initFasterTime > 0 && (Time.time - initFasterTime) < limitFasterTime) {
								shield.SetActive(true);
								maxSpeed = 99;
								multiplierFaster = 0.0015f;
								canFaster = true;
						} else {
								shield.SetActive(false);
								maxSpeed = 75;
								multiplierFaster = 0;
								canFaster = false;
						}

						// The branch is chosen from the stored speed, not the new value. Below the
						// cap, the value plus the boost extra is taken. Above the cap, the speed
						// drops by 5 per second whatever the value. Example: when the boost ends
						// at 99, the cap returns to 75 and the speed falls back over about 4.8 s.
						if (_currentSpeed < maxSpeed) {
								_currentSpeed = value + (value * multiplierFaster * Time.deltaTime / Time.fixedDeltaTime);
						} else if (_currentSpeed > maxSpeed) {
								_currentSpeed -= Time.deltaTime * 5.0f;
						} else {
						_currentSpeed = value;
						}

                        // The comparison is with 75 itself, so any set that ends above 75 sends
                        // this unlock.
                        if (_currentSpeed > 75 && getSpeedOnThisMatch == false)
                        {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.TACALE_PAU_NESSE_CARRINHO_MARCOS);
						}

                        // The timestamp for holding the cap is taken only once a match, at the first
                        // time the normal cap (75) is reached.
                        if (_currentSpeed >= maxSpeed && maxSpeed == 75 && startTimeCountAboveFive == false)
                        {
                            timeCountAboveFive = Time.time;
                            startTimeCountAboveFive = true;
                        }

                        // Example: if the cap is first reached at t = 20 s, BOA is sent from t =
                        // 25, OTIMO from 30 and DMAIS from 35, on each set while the speed is at
                        // the cap. The timer runs from that first timestamp, not from the latest
                        // return to the cap.
                        if ((Time.time - timeCountAboveFive) >= 5 && _currentSpeed >= maxSpeed && maxSpeed == 75)
                        {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.BOA_MARCOS);
						}

                        if ((Time.time - timeCountAboveFive) >= 10 && _currentSpeed >= maxSpeed && maxSpeed == 75)
                        {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.OTIMO_MARCOS);
						}

                        if ((Time.time - timeCountAboveFive) >= 15 && _currentSpeed >= maxSpeed && maxSpeed == 75)
                        {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.DMAIS_MARCOS);
						}

                        // Within 0.1 of the cap, the speed snaps exactly to the cap. That lets the
                        // at-cap checks above and the equality branch of the clamp hold on later
                        // sets.
                        if (_currentSpeed > maxSpeed - 0.1f && _currentSpeed < maxSpeed + 0.1f)
                        {
                                if (startTimeCountTacalePauEnabled == false)
                                {
                                        startTimeCountTacalePau = Time.time;
                                }

                                startTimeCountTacalePauEnabled = true;
                                _currentSpeed = maxSpeed;

                                if (maxSpeed == 99)
                                {
			                        AchievimentManager.UnlockingAchievement(GameIds.Achievements.MAZAH_MARCO_VEIO);
						        }

                      
                        }

                        // The TACALE_PAU timers need the speed to stay in the window at the normal
                        // cap. Any set outside the window, or during the boost, clears the flag,
                        // so the next entry restarts the 5, 10 and 15 second timers.
                        if(startTimeCountTacalePauEnabled == true && _currentSpeed > maxSpeed - 0.1f && _currentSpeed < maxSpeed + 0.1f && maxSpeed == 75)
                        {
                                if ((Time.time - startTimeCountTacalePau) >= 5) {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.TACALE_PAU);
			        }

			        if ((Time.time - startTimeCountTacalePau) >= 10) {
			                AchievimentManager.UnlockingAchievement(GameIds.Achievements.TACALE_PAU_2x);
			        }

			        if ((Time.time - startTimeCountTacalePau) >= 15) {
                                        AchievimentManager.UnlockingAchievement(GameIds.Achievements.TACALE_PAU_3x);
                                }
                        } else {
                                startTimeCountTacalePauEnabled = false;
                        }
						
			}
	}
}
