/*
 * Drives the game world through the Play, GameScene, MenuScene and Host harnesses and checks shark
 * patrols, chases and bites, weapon damage, difficulty effects, the menu scene, fading alerts and
 * fire flicker. Most tests start a scene, advance it with Wait, Frame, Walk, Look or Press, then
 * assert on component fields. The difficulty and menu tests set the Difficulty preference before
 * building their scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void SharksCircleTheirWaypoints()
    {
        var scene = Play.Start();
        var shark = scene.sharks[0];
        // After 2.5 seconds the shark is heading for waypoint 2, and 4.5 seconds later it has
        // wrapped back to 0, so the route loops.
        scene.Wait(2.5f);
        Assert.Equal(2, shark.nextPos);
        scene.Wait(4.5f);
        Assert.Equal(0, shark.nextPos);
    }

    [Fact]
    public void ASharkChasesAndHurtsAPlayerInTheWater()
    {
        var scene = Play.Start();
        var damage = scene.sharks[0].damageScreen.GetComponent<Image>();
        scene.Walk("Snap1");
        // Walking onto Snap1 puts the player in the water, and one frame lets the swim and chase
        // flags update.
        scene.Frame();
        Assert.True(scene.health.isSwimming && scene.sharks[0].goForPlayer);
        scene.Wait(2);
        // Two seconds of chasing must leave health between 85 and 95 and make the damage overlay
        // visible.
        Assert.InRange(scene.health.healthLvl, 85, 95);
        Assert.True(damage.color.a > 0.1f && scene.health.health.fillAmount < 1);
        float hurt = damage.color.a;
        // Back on Foundation1 the chase ends and the overlay alpha falls below its recorded value.
        scene.Walk("Foundation1");
        scene.Wait(0.5f);
        Assert.False(scene.sharks[0].goForPlayer);
        Assert.True(damage.color.a < hurt);
        // Putting the player back in the water at (14, 0.2, 1) must restart the chase within one
        // frame.
        scene.player.transform.position = new Vector3(14, 0.2f, 1);
        scene.Frame();
        Assert.True(scene.sharks[0].goForPlayer);
    }

    [Fact]
    public void TheSpearHitsForTwoTheAxeForOneAndTheSharkGivesUpUnderTen()
    {
        var scene = Play.Start();
        var shark = scene.sharks[0];
        // Zero speed keeps the shark at its set position for the Look and Use calls.
        shark.speed = 0;
        shark.transform.position = new Vector3(1, 0, -4);
        scene.inventory.InstaCraftedItem("Spear", true);
        scene.inventory.InstaCraftedItem("Axe", false);
        scene.Look("Shark1");
        scene.Press("Use");
        // The spear hit must take two points, leaving 18; after B3 selects the axe, its hit takes
        // one, leaving 17.
        Assert.Equal(18, shark.health);
        scene.Press("B3");
        scene.Press("Use");
        Assert.Equal(17, shark.health);
        // With health below ten, one frame of chasing and biting makes the shark reset health to
        // 20 and stop biting.
        shark.health = 9;
        shark.goForPlayer = shark.bite = true;
        scene.Frame();
        Assert.Equal((20, false), (shark.health, shark.bite));
    }

    [Theory]
    [InlineData("Foundation2", "Foundation1", "Foundation3", "Foundation4")]
    [InlineData("Foundation2", "Foundation1", "Foundation4")]
    public void AfterItsSwimTheSharkBitesTheNearestFoundation(string bitten, params string[] removed)
    {
        var scene = Play.Start();
        foreach (string name in removed) Object.Destroy(GameScene.Named(name));
        var shark = scene.sharks[0];
        // Shortening timeSwimming lets the swim phase end inside the 0.1 second wait.
        shark.timeSwimming = 0.05f;
        var target = GameScene.Named(bitten);
        scene.Wait(0.1f);
        Assert.True(shark.bite);
        Assert.Same(target, shark.foundationFound);
        // Seven seconds of biting must hide the foundation's mesh and retag it FoundationCol.
        scene.Wait(7);
        Assert.False(target.GetComponent<MeshRenderer>().enabled);
        Assert.Equal("FoundationCol", target.tag);
    }

    [Fact]
    public void WithNoFoundationLeftTheSharkGoesOnCircling()
    {
        var scene = Play.Start();
        // Retagging every Foundation leaves nothing to bite, so the shark keeps looping and
        // reaches waypoint 2.
        foreach (GameObject foundation in GameObject.FindGameObjectsWithTag("Foundation")) foundation.tag = "FoundationCol";
        var shark = scene.sharks[0];
        shark.timeSwimming = 0.05f;
        scene.Wait(2.5f);
        Assert.False(shark.bite);
        Assert.Equal(2, shark.nextPos);
    }

    [Theory]
    [InlineData(0, 50f, false, -1)]
    [InlineData(1, 30f, true, 0)]
    [InlineData(2, 10f, true, 1)]
    public void TheDifficultyTurnsOnSharksNightAndSupplyPlanes(int difficulty, float sunAngle, bool hard, int plane)
    {
        PlayerPrefs.SetInt("Difficulty", difficulty);
        var scene = new GameScene();
        scene.difficulty.airSupportYield = 1;
        scene.Frame();
        Transform sun = scene.difficulty.directionalLight.transform;
        Assert.Equal(sunAngle, sun.localEulerAngles.x, 1);
        Assert.Equal((true, hard), (scene.sharks[0].gameObject.activeSelf, scene.sharks[1].gameObject.activeSelf));
        scene.Wait(2);
        for (int i = 0; i < 2; i++) Assert.Equal(i == plane, scene.difficulty.airSupport[i].activeSelf);
        if (plane >= 0) Assert.InRange(scene.difficulty.airSupport[plane].transform.position.x, -150, 0);
        scene.Wait(8);
        // Only on a hard setting does the sun move more than 9 degrees over the ten seconds.
        Assert.Equal(hard, System.Math.Abs(sun.localEulerAngles.x - sunAngle) > 9);
        if (plane >= 0)
        {
            // After 11.5 seconds in all, the plane is inactive and back at x = -150.
            scene.Wait(1.5f);
            Assert.False(scene.difficulty.airSupport[plane].activeSelf);
            Assert.Equal(-150, scene.difficulty.airSupport[plane].transform.position.x);
        }
    }

    [Fact]
    public void TheMenuWipesTheSavedChoicesTurnsItsCameraAndSwingsItsSun()
    {
        PlayerPrefs.SetInt("Difficulty", 2);
        var menu = new MenuScene();
        menu.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Difficulty"));
        Transform camera = Scene.Named("MenuCamera").transform, sun = Scene.Named("Sun").transform;
        Assert.Equal(0.1f, camera.eulerAngles.y, 3);
        var angles = new List<float>();
        for (int i = 0; i < 1800; i++)
        {
            menu.Frame();
            float x = sun.localEulerAngles.x;
            // Angles above 180 are shifted down by 360 so the swing reads continuously, for
            // example 338 becomes -22.
            angles.Add(x > 180 ? x - 360 : x);
        }
        // Dropping the opening frames at 30 or above leaves the swing, whose low sits near -22,
        // reached around frame 840 to 890, and whose high is near 30.
        List<float> swinging = angles.SkipWhile(x => x >= 30).ToList();
        Assert.InRange(swinging.Min(), -23, -21.5f);
        Assert.InRange(swinging.Max(), 29.5f, 31);
        Assert.InRange(angles.IndexOf(swinging.Min()), 840, 890);
    }

    [Fact]
    public void AlertsFadeFromTheirStartAndHideAtZero()
    {
        var scene = Play.Start();
        var alert = scene.alert.GetComponent<UIalert>();
        var text = scene.alert.GetComponent<Text>();
        scene.alert.transform.position = new Vector3(5, 5, 5);
        alert.startFade("Hello", 0.5f);
        Assert.Equal(("Hello", true, 1f), (text.text, text.enabled, text.color.a));
        Assert.Equal(alert.startingPos.position, scene.alert.transform.position);
        scene.Frame();
        // With a rate of 0.5, one frame halves alpha and lifts the alert one unit, and the second
        // frame hides it.
        Assert.Equal(0.5f, text.color.a);
        Assert.Equal(alert.startingPos.position + new Vector3(0, 1, 0), scene.alert.transform.position);
        scene.Frame();
        Assert.False(text.enabled);
        // ChangeText swaps the text without showing it; only startFade re-enables it.
        alert.ChangeText("Bye");
        Assert.Equal(("Bye", false), (text.text, text.enabled));
        alert.startFade("Again", 0.1f);
        Assert.Equal((true, 1f), (text.enabled, text.color.a));
    }

    [Fact]
    public void TheFireLightFlickersWithinItsBounds()
    {
        Host.NewScene();
        var fire = new GameObject("Campfire");
        fire.AddComponent<FireLightScript>().fireLight = fire.AddComponent<Light>();
        var seen = new List<float>();
        for (int i = 0; i < 120; i++)
        {
            Host.Frame(GameScene.FrameTime);
            seen.Add(fire.GetComponent<Light>().intensity);
        }
        // Over 120 frames, intensity must stay within 0.25 to 0.5 and take more than 60 distinct
        // values.
        Assert.All(seen, intensity => Assert.InRange(intensity, 0.25f, 0.5f));
        Assert.True(seen.Distinct().Count() > 60);
    }
}
