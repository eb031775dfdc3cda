/*
 * Covers the survival loop through the scene: purified water, palm growth from seeds, eating,
 * felling, timed needs, ads and sleeping. It also covers the console driver in Program.Main. Time
 * is advanced with scene.Wait, so each threshold is pinned on both sides, for example 14.9 s
 * against 15 s. Levels are checked together with their Image bars, whose fillAmount stays in 0..1.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SurvivalTests
{
    [Fact]
    public void TheStartPlaysTypedStepsAndPrintsTheState()
    {
        // Console input and output are redirected for Main and restored in finally, so a failing
        // run cannot leave them redirected for later tests.
        var output = new StringWriter();
        TextReader input = System.Console.In;
        TextWriter screen = System.Console.Out;
        // The script runs: play 1 sets difficulty 1, the barrel is grabbed, two seconds pass, and
        // then an unknown name is looked at.
        System.Console.SetIn(new StringReader("play 1\nlook Barrel\npress Grab\nwait 2\nlook Nowhere\n"));
        System.Console.SetOut(output);
        try { Program.Main(); }
        finally { System.Console.SetIn(input); System.Console.SetOut(screen); }
        // Multiline lets ^ match any printed line. One line must show nothing held and the hotbar
        // as the Hook, the barrel's type with 2 to 7, and three empty slots shown as dashes.
        Assert.Matches(new Regex(@"^held nothing \| hotbar Hook x1, (Wood|Metal|Rope|Seed) x[2-7], -, -, -", RegexOptions.Multiline), output.ToString());
        Assert.Contains("no active object named Nowhere", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
    }

    [Fact]
    public void PurifiedWaterIsFetchedInACanAndDrunk()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        // Using a held Can on a placed purifier marks it occupied, shows its can, spends the Can
        // and asks for 15 seconds.
        var purifier = Play.Place(scene, "WaterPurifier", "Foundation1").GetComponent<WaterPurifier>();
        inventory.InstaCraftedItem("Can", true);
        scene.Look(purifier.name);
        scene.Press("Use");
        Assert.True(purifier.isOccupied && purifier.can.activeSelf);
        Assert.Equal((0, "Wait 15 seconds"), (inventory.can, scene.alert.GetComponent<Text>().text));
        var message = scene.staticMessage.GetComponent<Text>();
        scene.Frame();
        Assert.Equal((true, "Water is being heated"), (message.enabled, message.text));
        // The water is not done at 14.9 s but is at 15 s, when the water object shows and the
        // message changes.
        scene.Wait(14.9f);
        Assert.False(purifier.isDone);
        scene.Wait(0.1f);
        Assert.True(purifier.isDone && purifier.water.activeSelf);
        Assert.Equal((true, "Press the <i>USE</i> button to grab water"), (message.enabled, message.text));
        // Use again empties the purifier and puts a CanFull into slot 1, while currentItem still
        // reads Can.
        scene.Press("Use");
        Assert.False(purifier.isOccupied || purifier.isDone || purifier.water.activeSelf);
        Assert.Equal((1, "CanFull", "Can"), (inventory.canFull, Play.Slot(scene, 1).item, inventory.currentItem));
        // Looking away from the purifier hides the static message.
        scene.Look("Snap1");
        scene.Frame();
        Assert.False(message.enabled);
        // B2 selects slot 1, where the CanFull sits. Drinking it at 95 caps water at 100 with a
        // full bar and uses up the only CanFull.
        scene.health.waterLvl = 95;
        scene.Press("B2");
        scene.Press("Use");
        Assert.Equal((100, 1f, 0, ""), (scene.health.waterLvl, scene.health.water.fillAmount, inventory.canFull, Play.Slot(scene, 1).item));
    }

    [Fact]
    public void ASeedFromABarrelGrowsIntoAPalmWhoseCoconutIsEaten()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        var barrel = GameScene.Named("Barrel").GetComponent<BarrelItem>();
        // Setting the type to Seed before grabbing makes the barrel yield seeds.
        barrel.itemType = "Seed";
        scene.Look("Barrel");
        scene.Press("Grab");
        Assert.Equal(barrel.amount, inventory.seed);
        var zone = Play.Place(scene, "PalmZone", "Foundation1").GetComponent<PalmZone>();
        scene.Look(zone.name);
        scene.Frame();
        Assert.Equal("Place a seed", scene.staticMessage.GetComponent<Text>().text);
        // B2 picks the seed slot and Use plants one, lowering both the counter and the slot by
        // one.
        scene.Press("B2");
        scene.Press("Use");
        Assert.True(zone.seedPlaced);
        Assert.Equal((barrel.amount - 1, barrel.amount - 1), (inventory.seed, Play.Slot(scene, 1).quantity));
        // A Palm clone exists at (0.2,0.2,0.1) by 2.1 s and keeps that size through 4.9 s. It
        // reaches (0.4,0.4,0.15) by 5.1 s and (0.55,0.55,0.2) by 10.1 s, when the coconuts show,
        // parented to the zone.
        scene.Wait(2.1f);
        Transform palm = zone.transform.FindChild("Palm(Clone)");
        Assert.Equal(new Vector3(0.2f, 0.2f, 0.1f), palm.localScale);
        scene.Wait(2.8f);
        Assert.Equal(new Vector3(0.2f, 0.2f, 0.1f), palm.localScale);
        scene.Wait(0.2f);
        Assert.Equal(new Vector3(0.4f, 0.4f, 0.15f), palm.localScale);
        Assert.False(zone.coconutsObj[0].activeSelf);
        scene.Wait(5);
        Assert.Equal(new Vector3(0.55f, 0.55f, 0.2f), palm.localScale);
        Assert.True(zone.coconutsObj[0].activeSelf && zone.coconutsObj[2].activeSelf);
        Assert.Same(zone.transform, zone.coconutsObj[0].transform.parent);
        // The grabbed coconut goes to slot 2. Eating it at food 50 gives 60, and a second Use with
        // none left changes nothing.
        scene.Look("Coconut");
        scene.Press("Grab");
        Assert.Equal((1, "Coconut"), (inventory.coconut, Play.Slot(scene, 2).item));
        scene.health.foodLvl = 50;
        scene.Press("B3");
        scene.Press("Use");
        Assert.Equal((60, 0, ""), (scene.health.foodLvl, inventory.coconut, Play.Slot(scene, 2).item));
        scene.Press("Use");
        Assert.Equal(60, scene.health.foodLvl);
    }

    [Fact]
    public void EachFruitEatenLowersItsOwnCounter()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        // Banana lands in slot 1 and Apple in slot 2. Eating one of each from 50 gives 70, so each
        // adds 10 and only its own counter drops.
        inventory.GrabItem("Banana", 1);
        inventory.GrabItem("Apple", 2);
        scene.health.foodLvl = 50;
        scene.Press("B2");
        scene.Press("Use");
        scene.Press("B3");
        scene.Press("Use");
        Assert.Equal((0, 1, 0, 70), (inventory.banana, inventory.apple, inventory.coconut, scene.health.foodLvl));
        Assert.Equal(("", 1), (Play.Slot(scene, 1).item, Play.Slot(scene, 2).quantity));
    }

    [Fact]
    public void AnAxeFellsAPalmForFourWood()
    {
        var scene = Play.Start();
        // The axe fills slot 1, so the four wood from the felled Palm go to slot 2 and the Palm is
        // destroyed.
        scene.inventory.InstaCraftedItem("Axe", true);
        scene.Look("Palm");
        scene.Press("Use");
        Assert.Equal((4, "Wood"), (scene.inventory.wood, Play.Slot(scene, 2).item));
        Assert.True(GameObject.Find("Palm") == null);
    }

    [Fact]
    public void WaterAndFoodFallEveryMinuteAndTheRewardedAdRefillsThemAll()
    {
        var scene = Play.Start();
        var health = scene.health;
        // Nothing falls before 60 s. At 60 s both water and food drop by 10, and the food bar
        // shows 0.9.
        scene.Wait(59.9f);
        Assert.Equal((100, 100), (health.waterLvl, health.foodLvl));
        scene.Wait(0.1f);
        Assert.Equal((90, 90), (health.waterLvl, health.foodLvl));
        Assert.Equal(0.9f, health.food.fillAmount, 3);
        Assert.False(health.watchAdMessage.activeSelf);
        // Food at 0 shows the ad prompt and stops the game within one frame. The rewarded ad
        // refills water, food and health to 100 with full bars and records completeVid as shown.
        health.foodLvl = 0;
        scene.Frame();
        Assert.True(health.watchAdMessage.activeSelf && health.stopGame);
        health.healthLvl = 30;
        scene.Click("WatchAdButton");
        Assert.Equal((100, 100, 100f), (health.waterLvl, health.foodLvl, health.healthLvl));
        Assert.Equal((1f, 1f, 1f), (health.water.fillAmount, health.food.fillAmount, health.health.fillAmount));
        Assert.False(health.watchAdMessage.activeSelf);
        Assert.Contains("completeVid", Advertisement.shown);
        // Water at 0 brings the prompt back as well.
        health.waterLvl = 0;
        scene.Frame();
        Assert.True(health.watchAdMessage.activeSelf);
    }

    [Fact]
    public void FoodAndWaterRiseByTenUpToAFullBar()
    {
        var scene = Play.Start();
        // Each call adds 10 and 0.1 of bar. From 91, water is clamped to 100 and the bar to 1.
        scene.health.foodLvl = 50;
        scene.health.food.fillAmount = 0.5f;
        scene.health.IncreaseFood();
        Assert.Equal((60, 0.6f), (scene.health.foodLvl, scene.health.food.fillAmount));
        scene.health.waterLvl = 91;
        scene.health.water.fillAmount = 0.91f;
        scene.health.IncreaseWater();
        Assert.Equal((100, 1f), (scene.health.waterLvl, scene.health.water.fillAmount));
    }

    [Fact]
    public void TheTimedAdShowsOnce()
    {
        var scene = Play.Start();
        // With the timer at 1 s, no ad has shown by 0.9 s. By 3.9 s exactly one has shown, under
        // an empty placement.
        scene.ads.timerToShowAd = 1;
        scene.Wait(0.9f);
        Assert.Empty(Advertisement.shown);
        scene.Wait(3);
        Assert.Equal(new[] { "" }, Advertisement.shown);
    }

    [Fact]
    public void SleepingFadesOutResetsTheSunToTheEasyAngleAndFadesBack()
    {
        // At difficulty 1, sleeping starts the fade at alpha 0.02. It is nearly black by 0.8 s
        // while the sun's x angle is still under 31. By 1 s the sun is past 49 and the fade is
        // clearing, and by 2 s it is gone.
        var scene = Play.Start(1);
        var fade = scene.health.blackFade;
        scene.Look("Bed");
        scene.Press("Use");
        Assert.Equal(0.02f, fade.color.a, 3);
        scene.Wait(0.8f);
        Assert.True(fade.color.a > 0.9f);
        Assert.True(scene.difficulty.directionalLight.transform.localEulerAngles.x < 31);
        scene.Wait(0.2f);
        Assert.True(scene.difficulty.directionalLight.transform.localEulerAngles.x > 49);
        Assert.True(fade.color.a < 0.9f);
        scene.Wait(1);
        Assert.True(fade.color.a <= 0);
    }
}
