/*
 * Exercises floating debris. Barrels are found by name and then grabbed, touched or copied.
 * Results are read from the hotbar slot, the slot's Quantity text and icon child, and the
 * Inventory field named after the item type in lower case. Elapsed time is driven with scene.Wait,
 * so drift, removal and spawn intervals are checked against seconds passed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DebrisTests
{
    [Fact]
    public void GrabbingABarrelPutsItsContentsInTheHotbar()
    {
        var scene = Play.Start();
        var barrel = GameScene.Named("Barrel").GetComponent<BarrelItem>();
        scene.Look("Barrel");
        scene.Press("Grab");
        // Grabbing destroys the barrel, yet its itemType and amount fields remain readable for the
        // checks that follow.
        Assert.True(barrel == null);
        var slot = Play.Slot(scene, 1);
        Assert.Equal((barrel.itemType, barrel.amount), (slot.item, slot.quantity));
        Assert.Equal(barrel.amount.ToString(), slot.transform.FindChild("Quantity").GetComponent<Text>().text);
        Assert.True(slot.transform.FindChild(barrel.itemType).gameObject.activeSelf);
        Assert.Equal(barrel.amount, (int)typeof(Inventory).GetField(barrel.itemType.ToLower()).GetValue(scene.inventory));
    }

    [Fact]
    public void BarrelsHoldTwoToSevenOfWoodMetalRopeOrSeed()
    {
        var scene = Play.Start();
        var barrels = new List<BarrelItem>();
        // 300 copies are made so that every type and every amount from 2 to 7 is very likely to
        // appear; each copy has its contents after one frame.
        for (int i = 0; i < 300; i++)
            barrels.Add(((GameObject)Object.Instantiate(GameScene.Named("Barrel"), new Vector3(0, -50, i), Quaternion.identity)).GetComponent<BarrelItem>());
        scene.Frame();
        Assert.Equal(new[] { "Metal", "Rope", "Seed", "Wood" }, barrels.Select(b => b.itemType).Distinct().OrderBy(t => t));
        Assert.Equal(Enumerable.Range(2, 6), barrels.Select(b => b.amount).Distinct().OrderBy(a => a));
    }

    [Fact]
    public void LooseItemsDriftAndGoAfter25SecondsStaticOnesStay()
    {
        var scene = Play.Start();
        var loose = GameScene.Named("Barrel");
        var moored = (GameObject)Object.Instantiate(loose, new Vector3(0, -20, 0), Quaternion.identity);
        moored.GetComponent<BarrelItem>().isStatic = true;
        float x = loose.transform.position.x;
        scene.Wait(1);
        // A loose barrel drifts 3 units along x in one second and is gone after 25.5 s in total,
        // while the static copy stays where it was put.
        Assert.Equal(x + 3, loose.transform.position.x, 2);
        scene.Wait(24.5f);
        Assert.True(loose == null);
        Assert.False(moored == null);
        Assert.Equal(new Vector3(0, -20, 0), moored.transform.position);
    }

    [Fact]
    public void TouchReaches15UnitsAndGrab10Metres()
    {
        var scene = Play.Start();
        var barrel = GameScene.Named("Barrel");
        string type = barrel.GetComponent<BarrelItem>().itemType;
        // At x 12 Grab leaves the barrel. At 16 Touch also leaves it, but at 13 Touch collects it
        // into slot 1.
        barrel.transform.position = new Vector3(12, 0.3f, 0);
        scene.Look("Barrel");
        scene.Press("Grab");
        barrel.transform.position = new Vector3(16, 0.3f, 0);
        scene.Touch("Barrel");
        Assert.False(barrel == null);
        barrel.transform.position = new Vector3(13, 0.3f, 0);
        scene.Touch("Barrel");
        Assert.True(barrel == null);
        Assert.Equal(type, Play.Slot(scene, 1).item);
    }

    [Fact]
    public void ItemSpawnPutsOutADriftingItemEvery7Seconds()
    {
        var scene = Play.Start();
        // Counts only spawned copies, which the engine names Barrel(Clone).
        int Spawned() { return GameObject.FindGameObjectsWithTag("Item").Count(g => g.name == "Barrel(Clone)"); }
        // There is no spawn by 6.9 s, one by 7.1 s, and a second by 14.2 s.
        scene.Wait(6.9f);
        Assert.Equal(0, Spawned());
        scene.Wait(0.2f);
        Assert.Equal(1, Spawned());
        scene.Wait(7.1f);
        Assert.Equal(2, Spawned());
    }

    [Fact]
    public void ASpawnPointMovesFromTheSecondFoundationContactOn()
    {
        var scene = Play.Start();
        var point = GameScene.Named("SpawnPoint1");
        // At (2,0.3,0) a frame leaves the point in place. Moved to (0,0.3,2), the next frame
        // shifts it 4 units to x -4.
        point.transform.position = new Vector3(2, 0.3f, 0);
        scene.Frame();
        Assert.Equal(new Vector3(2, 0.3f, 0), point.transform.position);
        point.transform.position = new Vector3(0, 0.3f, 2);
        scene.Frame();
        Assert.Equal(new Vector3(-4, 0.3f, 2), point.transform.position);
    }
}
