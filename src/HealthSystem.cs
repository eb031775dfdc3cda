/*
 * Tracks water, food and health. Every 60 seconds, water and food each drop by 10, and their bars
 * drop by 0.1. IncreaseWater and IncreaseFood add the same step back, up to a cap of 100. When any
 * level reaches 0, the watch-ad message is shown. The shark is told to chase whenever the player
 * is low or swimming. FadeScreen fades to black, resets the sun, then starts FadeScreenBack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthSystem : MonoBehaviour {
    public DifficultySystem dfSystem;
    public GameObject watchAdMessage;
    public Shark sharkScript;
    public Image water;
    public Image food;
    public Image health;
    public Image blackFade;
    public int waterLvl;
    public int foodLvl;
    public float healthLvl;
    float timer;
    public bool stopGame;
    public bool isSwimming;

    RaycastHit hit;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        // Levels use a 0–100 scale, so a step of 10 matches a 0.1 change on the fill bar.
        if(timer >= 60)
        {
            waterLvl -= 10;
            water.fillAmount -= 0.1f;
            foodLvl -= 10;
            food.fillAmount -= 0.1f;
            timer = 0f;
        }
		// stopGame is never cleared here, so the message is activated only once.
		if((healthLvl <= 0 || waterLvl <= 0 || foodLvl <= 0) && stopGame == false)
        {
            stopGame = true;
            watchAdMessage.SetActive(true);
        }
        if (transform.position.y < 0.5 || isSwimming == true)
        {
            sharkScript.goForPlayer = true;
        }
        else
        {
            sharkScript.goForPlayer = false;
        }
    }

    public void IncreaseWater()
    {
        waterLvl += 10;
        // For example, 95 plus 10 gives 105. That is clamped to 100, and the bar is set full
        // instead of stepping.
        if (waterLvl >= 100)
        {
            waterLvl = 100;
            water.fillAmount = 1;
        }
        else
        {
            water.fillAmount += 0.1f;
        }
    }

    public void IncreaseFood()
    {
        foodLvl += 10;
        if (foodLvl >= 100)
        {
            foodLvl = 100;
            food.fillAmount = 1;
        }
        else
        {
            food.fillAmount += 0.1f;
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // This is re-evaluated on every controller hit, so touching any other surface clears the
        // swimming flag.
        if (hit.gameObject.tag == "FloorWater")
            isSwimming = true;
        else
            isSwimming = false;
    }

    public IEnumerator FadeScreen()
    {
        
        // Alpha rises by 0.02 per step, so the fade takes about 50 frames each way.
        while(blackFade.color.a < 1)
        {
            blackFade.color += new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // The sun is reset to the level-0 starting angle while the screen is fully black.
        dfSystem.directionalLight.transform.rotation = Quaternion.Euler(dfSystem.lightStartingRo[0]);
        StartCoroutine(FadeScreenBack());
    }
    public IEnumerator FadeScreenBack()
    {
        while (blackFade.color.a > 0)
        {
            blackFade.color -= new Color(0, 0, 0, 0.02f);
            yield return new WaitForSeconds(Time.deltaTime);
        }

    }  

}
