/*
 * Handles the car's trigger contacts: five road segments reused in turn, stones that cost a life
 * and speed, and Life and Faster pickups. Entering a road makes it current and marks the segment
 * before it as next. It moves that segment 200 units ahead, adds score and starts a coroutine that
 * chooses which of its seven stone slots are shown. Special items are children of the next road
 * that are placed at a random x and enabled, or else disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SetRoads : MonoBehaviour {

    private Vector3 _nextPosition;

    private string road;

    /// <summary>
    /// Distinct stone slot indices, 0 to 6, chosen for the next road.
    /// </summary>
    private List<int> stones;

    /// <summary>
    /// Counts entries into Road04; Road03 resets it once it reaches 2.
    /// </summary>
    public int countToLifeEnable;

    private bool lifeEnabled;

    public AudioClip impact;
    public AudioClip life;
    public AudioClip faster;

    void Start() {
        stones = new List<int>();
    }
    
    /// <summary>
    /// Slot index walked by putObstacles; it is set to 0 just before each new coroutine starts.
    /// </summary>
    private int count;

    void OnTriggerEnter(Collider other) {
        // Entering RoadN marks the road numbered one lower as next, and Road01 wraps to Road05.
        switch (other.gameObject.name) {
            case "Road01":
                road = "Road05";
                GlobalValues.currentRoad = other.transform;
                GlobalValues.nextRoad = GameObject.Find(road).transform;

                // The integer draw gives 0 to 20, so 18, 19 and 20 give a Faster item 3 times in
                // 21; x comes from -3 to 2.
                if (UnityEngine.Random.Range(0, 21) > 17)
                    this.createEspecialItem(UnityEngine.Random.Range(-3, 3), "Faster");
                else {
                    GameObject.Find(road).transform.FindChild("Faster").gameObject.SetActive(false);
                    especialItem = null;
                }

                break;
            case "Road02":
                road = "Road01";
                GlobalValues.currentRoad = other.transform;
                GlobalValues.nextRoad = GameObject.Find(road).transform;
                break;
            case "Road03":
                road = "Road02";
                GlobalValues.currentRoad = other.transform;
                GlobalValues.nextRoad = GameObject.Find(road).transform;

                // The reset follows a Road04 entry that reached 2, so a Life chance comes on every
                // second Road04 entry.
                if (countToLifeEnable == 2) {
                    countToLifeEnable = 0;
                    lifeEnabled = false;
                }
                break;
            case "Road04":
                road = "Road03";
                GlobalValues.currentRoad = other.transform;
                GlobalValues.nextRoad = GameObject.Find(road).transform;

                this.countToLifeEnable++;
                // A draw of 13 to 20 shows a Life item, 8 times in 21, once per reset of
                // lifeEnabled.
                if (this.countToLifeEnable == 2 && UnityEngine.Random.Range(0, 21) > 12) {
                    if (!lifeEnabled) {
                        this.createEspecialItem(UnityEngine.Random.Range(-3, 3), "Life");
                        lifeEnabled = true;
                    }
                } else {
                    GameObject.Find(road).transform.FindChild("Life").gameObject.SetActive(false);
                    especialItem = null;
                }

                break;
            case "Road05":
                road = "Road04";
                GlobalValues.currentRoad = other.transform;
                GlobalValues.nextRoad = GameObject.Find(road).transform;
                break;
            default:
                break;
        }

        // A stone is always hidden and sounds, but it costs speed, a life and a counted hit only
        // outside Faster mode.
        if ("Stone".Equals(other.gameObject.tag)) {
            other.gameObject.SetActive(false);
            this.playSound(impact);
            if (!GlobalValues.canFaster) {
                GlobalValues.collisionStones++;
                GlobalValues.currentSpeed -= 7.5f;
                LifeManager.removeLife();
                AchievimentManager.VerifyCollisionStones();
            }
        }

        // Only entering a road moves the next one, scores and rerolls its stones; a stone or an
        // item does not.
        if (GlobalValues.currentRoad == other.transform) {
            // Example: a current road at z 400 sends the next road to z 600.
            _nextPosition = GlobalValues.currentRoad.localPosition;
            _nextPosition.z += 200f;
            GlobalValues.nextRoad.localPosition = _nextPosition;

            // Score is tripled while Faster is active.
            GlobalValues.score += GlobalValues.canFaster ? GlobalValues.point * 3 : GlobalValues.point;

            count = 0;
            // The float draw is cut down to an int, so maxStones comes only on an exact draw.
            StartCoroutine(this.putObstacles((int)UnityEngine.Random.Range(GlobalValues.minStones, GlobalValues.maxStones)));
        }

        if ("Life".Equals(other.gameObject.name)) {
            other.gameObject.SetActive(false);
            LifeManager.addLife();
            playSound(life);
            AchievimentManager.VerifyLifeAchievements();
        }

        if ("Faster".Equals(other.gameObject.name)) {
            // The start time of Faster is kept in initFasterTime.
            GlobalValues.initFasterTime = Time.time;
            GlobalValues.canFaster = true;
            GlobalValues.getSpeedOnThisMatch = true;
            playSound(faster);
            AchievimentManager.VerifyFasterAchievements();
        }
    }

    private Transform especialItem;
    private Vector3 especialItemPosition;

    private void createEspecialItem(int xPosition, string item) {
        // The item is looked up under the road named in road, which is the next road set just
        // before.
        especialItem = GameObject.Find(road).transform.FindChild(item);
        especialItemPosition = especialItem.localPosition;
        especialItemPosition.x = xPosition;
        especialItem.localPosition = especialItemPosition;
        especialItem.gameObject.SetActive(true);
    }

    private void playSound(AudioClip clip) {
        if (GlobalValues.soundEnabled)
            this.audio.PlayOneShot(clip, 1);
    }

    /// <summary>
    /// Draws distinct slot indices one per frame, rejecting repeats, then turns Stone00 to Stone06
    /// on or off on the next road, one per frame. Example: with three stones, draws of 2, 5, 2 and
    /// 0 give slots {2, 5, 0} after four frames.
    /// </summary>
    IEnumerator putObstacles(int amountStones) {

        stones.Clear();
        while (stones.Count < amountStones) {

            int index = UnityEngine.Random.Range(0, 7);
            if (!stones.Contains(index))
                stones.Add(index);

            yield return null;
        }
        
        do {
            if (count < 7) {
                if (stones.Contains(count))
                    GlobalValues.nextRoad.FindChild(string.Concat("Stone0", count)).gameObject.SetActive(true);
                else
                    GlobalValues.nextRoad.FindChild(string.Concat("Stone0", count)).gameObject.SetActive(false);
            }

            count++;
            yield return null;
        } while (count < 7);
    }
}
