/*
 * Sets up the day/night cycle, the sharks and the air support once from the "Difficulty" value
 * saved in PlayerPrefs. Level 0 gives one shark and a fixed sun. Level 1 adds a second shark,
 * night and air support. Level 2 also sets the weather and megalodon flags. Any other value leaves
 * everything off. Update then swings the light, counts down to the plane, and flies it across, one
 * phase after another.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class DifficultySystem : MonoBehaviour {
    bool withNight = false;
    bool withAirSupport = false;
    bool doublePoints = false;
    bool weather = false;
    bool megalodon = false;
    public GameObject[] sharks;
    public GameObject directionalLight;
    public GameObject blackSprite;
    public GameObject[] airSupport;
    public Transform[] airSupportPos;
    public Vector3[] lightStartingRo;
    public float timeSpeed;
    public float airSupportYield;
    public float airplaneSpeed;
    bool dayDirection;
    bool moveAirplane;
    int gameDifficulty;

    float timeSpeedHolder;
    float airSupportTimer;

    GameObject airplaneObj;

    // Use this for initialization
    void Start () {
        timeSpeedHolder = timeSpeed;
        gameDifficulty = PlayerPrefs.GetInt("Difficulty");
        if (gameDifficulty == 0)
        {
            directionalLight.transform.rotation = Quaternion.Euler(lightStartingRo[0]);
            sharks[0].SetActive(true);
            withNight = false;
        }
        else if(gameDifficulty == 1)
        {
            directionalLight.transform.rotation = Quaternion.Euler(lightStartingRo[1]);
            sharks[0].SetActive(true);
            sharks[1].SetActive(true);
            withAirSupport = true;
            withNight = true;
        }else if (gameDifficulty == 2)
        {
            directionalLight.transform.rotation = Quaternion.Euler(lightStartingRo[2]);
            sharks[0].SetActive(true);
            sharks[1].SetActive(true);
            withAirSupport = true;
            weather = true;
            megalodon = true;
            withNight = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
        
        if (withNight)
        {
            float tempRo = directionalLight.transform.localEulerAngles.x;
            // localEulerAngles.x is reported in the range 0–360, so it is remapped to signed
            // degrees. For example, 350 becomes -10.
            tempRo = tempRo > 180 ? tempRo - 360 : tempRo;
            // The light swings back and forth. Below -22 it turns forward, and at 30 or above it
            // reverses. In between, it keeps its last direction. For example, with a timeSpeed of
            // 5 it turns 5 degrees per second until it reaches 30.
            if(tempRo < -22)
            timeSpeedHolder = timeSpeed;
            else if( tempRo >= 30)
                timeSpeedHolder = -timeSpeed;

            directionalLight.transform.Rotate(timeSpeedHolder * Time.deltaTime,0,0);
            
        }

        if (withAirSupport)
        {
            airSupportTimer += Time.deltaTime;

            // Clearing withAirSupport stops the timer while the plane is out. It is turned back on
            // when the plane arrives.
            if (airSupportTimer > airSupportYield)
            {
                if (gameDifficulty == 1)
                {
                    airplaneObj = airSupport[0];
                    airplaneObj.SetActive(true);
                }
                else if(gameDifficulty == 2)
                {
                    airplaneObj = airSupport[1];
                    airplaneObj.SetActive(true);
                }

                withAirSupport = false;
                moveAirplane = true;
                airSupportTimer = 0;
            }
        }

        if (moveAirplane)
        {
            // The step is not scaled by Time.deltaTime, so airplaneSpeed is the distance covered
            // per frame.
            airplaneObj.transform.position = Vector3.MoveTowards(airplaneObj.transform.position, airSupportPos[1].position, airplaneSpeed);
            // Within 2 units of the end point, the plane is sent back to the start point and
            // hidden, and the timer starts again.
            if (Vector3.Distance(airplaneObj.transform.position, airSupportPos[1].position) < 2)
            {
                airplaneObj.transform.position = airSupportPos[0].position;
                airplaneObj.SetActive(false);
                moveAirplane = false;
                withAirSupport = true;
            }
        }
    }
}
