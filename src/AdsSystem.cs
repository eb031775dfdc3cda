/*
 * Runs Unity Ads for the player. Update counts elapsed time and, once timerToShowAd is passed with
 * no ad message up, tries one plain ad. ShowRewardedAd plays the "completeVid" ad, and only a
 * finished view refills the player's HealthSystem stats, hides its watch-ad message and clears
 * stopGame.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsSystem : MonoBehaviour
{
    public GameObject Player;

    public float timerToShowAd;
    public bool isAdMessage;
    float timer;
    bool close;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // Makes sure the game runs at normal speed when the scene starts.
        Time.timeScale = 1;
    }
    void Update()
    {
        timer += Time.deltaTime;
        // close is set before ShowAd runs, so the timed ad is tried only once, even if no ad was
        // ready then.
        if (timer>timerToShowAd&&!close&&!isAdMessage)
        {
            close = true;
            ShowAd();
        }
    }
    public void ShowAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show(string.Empty);
    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("completeVid"))
        {
            // The SDK calls HandleAdResult when the rewarded ad ends.
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show("completeVid", options);
        }
    }
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Time.timeScale = 1;
                Player.GetComponent<HealthSystem>().healthLvl = 100f;
                Player.GetComponent<HealthSystem>().foodLvl = 100;
                Player.GetComponent<HealthSystem>().waterLvl = 100;
                Player.GetComponent<HealthSystem>().health.fillAmount = 100;
                Player.GetComponent<HealthSystem>().water.fillAmount = 100;
                Player.GetComponent<HealthSystem>().food.fillAmount = 100;
                Player.GetComponent<HealthSystem>().watchAdMessage.SetActive(false);
                Player.GetComponent<HealthSystem>().stopGame = false;
                break;
            // Skipped and failed views leave the stats and the ad message as they are.
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
