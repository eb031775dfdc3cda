/*
 * Checks building by driving a fresh scene for each test: a piece is stocked with
 * InstaCraftedItem, the camera is aimed with Look or LookAt, frames are advanced so the preview
 * can move and recolour, and Use places it. Preview colour is checked by identity against the
 * scene's red and green materials. The placed piece is found with Play.Placed as the last root
 * object carrying the piece's tag. The inventory counter and the hotbar slot are then read to
 * confirm one piece was spent.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildingTests
{
    [Fact]
    public void AFoundationPreviewIsGreenOnlyOnASnapPointAndUsePlacesIt()
    {
        var scene = Play.Start();
        // With true the crafted piece is also taken in hand, which turns building mode on and
        // creates the preview read below; calls with false elsewhere only add stock, as the stair
        // and pillar tests show by ending with one left.
        scene.inventory.InstaCraftedItem("Foundation", true);
        scene.Look("Foundation1");
        scene.Frame();
        // Over a plain foundation a Foundation preview is red; it only turns green once the camera
        // looks at a snap point.
        Assert.Same(scene.red, scene.building.currentPreview.GetComponent<Renderer>().material);
        scene.Look("Snap1");
        scene.Frame();
        Assert.Same(scene.green, scene.building.currentPreview.GetComponent<Renderer>().material);
        // Aims mostly upward so the view rests on nothing; Use must then place nothing, leaving
        // the count at 1 and slot 1 still holding Foundation.
        scene.cam.transform.LookAt(scene.cam.transform.position + new Vector3(-1, 5, 0));
        scene.Press("Use");
        Assert.Equal((1, "Foundation"), (scene.inventory.foundation, Play.Slot(scene, 1).item));
        scene.Look("Snap1");
        scene.Press("Use");
        var placed = Play.Placed("Foundation");
        // The new foundation sits exactly on the snap point, wears realMat[0], and every child
        // snap point is active and has a PreviewObject.
        Assert.Equal(GameScene.Named("Snap1").transform.position, placed.transform.position);
        Assert.Same(scene.building.realMat[0], placed.GetComponent<Renderer>().material);
        foreach (Transform snap in placed.transform) Assert.True(snap.gameObject.activeSelf && snap.GetComponent<PreviewObject>() != null);
        // Spending the only Foundation zeroes the counter, clears slot 1 and ends building, so no
        // preview remains.
        Assert.Equal((0, ""), (scene.inventory.foundation, Play.Slot(scene, 1).item));
        Assert.True(scene.building.currentPreview == null);
    }

    /// <summary>
    /// Each row gives the piece, the object aimed at, the Inventory field holding its count (read
    /// by reflection), and the realMat index the placed piece must wear; for example, Campfire on
    /// Foundation1 must show realMat[3] and leave campfire at 0.
    /// </summary>
    [Theory]
    [InlineData("Stairs", "Foundation2", "stairs", 0)]
    [InlineData("Pillar", "Foundation2", "pillar", 1)]
    [InlineData("Net", "Snap3", "net", 2)]
    [InlineData("PalmZone", "Foundation1", "palmZone", 2)]
    [InlineData("WaterPurifier", "Foundation1", "waterP", 2)]
    [InlineData("Campfire", "Foundation1", "campfire", 3)]
    public void UsePlacesEachPieceTakingOneFromItsStock(string piece, string target, string counter, int material)
    {
        var scene = Play.Start();
        scene.inventory.InstaCraftedItem(piece, true);
        scene.Look(target);
        scene.Frame();
        // The preview is kept and two more frames pass, so the green tint is checked over several
        // frames and not only the first.
        Transform preview = scene.building.currentPreview;
        scene.Frame();
        scene.Frame();
        Assert.Same(scene.green, preview.GetComponentInChildren<Renderer>().material);
        scene.Press("Use");
        var placed = Play.Placed(piece);
        // Use creates a separate object; the preview is not itself left behind as the placed
        // piece.
        Assert.NotSame(preview.gameObject, placed);
        Assert.Same(scene.building.realMat[material], placed.GetComponentInChildren<Renderer>().material);
        Assert.Equal(0, (int)typeof(Inventory).GetField(counter).GetValue(scene.inventory));
        Assert.Equal("", Play.Slot(scene, 1).item);
        // With the single piece used up, building mode ends and the preview is gone.
        Assert.True(!scene.building.isBuilding && scene.building.currentPreview == null);
    }

    [Fact]
    public void PlacedPiecesTakeUpTheirSpot()
    {
        var scene = Play.Start();
        // A placed purifier has its BoxCollider and WaterPurifier enabled, and its can is parented
        // to it.
        var purifier = Play.Place(scene, "WaterPurifier", "Foundation1");
        Assert.True(purifier.GetComponent<BoxCollider>().enabled && purifier.GetComponent<WaterPurifier>().enabled);
        Assert.Same(purifier.transform, purifier.GetComponent<WaterPurifier>().can.transform.parent);
        var campfire = Play.Place(scene, "Campfire", "Foundation2");
        // The campfire ends at height 0.4, to 3 decimal places, and is tipped to 270 degrees about
        // x.
        Assert.Equal(0.4f, campfire.transform.position.y, 3);
        Assert.Equal(270, campfire.transform.eulerAngles.x, 1);
        // Two pillars are stocked so one stays in hand after the first is placed on Foundation4.
        scene.inventory.InstaCraftedItem("Pillar", true);
        scene.inventory.InstaCraftedItem("Pillar", false);
        scene.Look("Foundation4");
        scene.Frame();
        scene.Press("Use");
        // The foundation that took a pillar is marked occupied, and on the next frame the pillar
        // preview over it is red, so a second pillar is refused there.
        Assert.True(GameScene.Named("Foundation4").GetComponent<PreviewObject>().isOccupied);
        scene.Frame();
        Assert.Same(scene.red, scene.building.currentPreview.FindChild("Pillar").GetComponent<Renderer>().material);
        Assert.Equal(new Vector3(1.2f, 1, 1.2f), scene.building.currentPreview.localScale);
        // A net placed on Snap3 is turned to 270 degrees about z.
        var net = Play.Place(scene, "Net", "Snap3");
        Assert.Equal(270, net.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void WithoutStockUseSaysNotEnoughResources()
    {
        // A Hammer is held with no Foundation stock while aiming at a snap point, so Use must show
        // the alert instead of building.
        var scene = Play.Start();
        scene.inventory.InstaCraftedItem("Hammer", true);
        scene.Look("Snap1");
        scene.Frame();
        scene.Press("Use");
        var alert = scene.alert.GetComponent<Text>();
        Assert.Equal(("Not enough resources", true), (alert.text, alert.enabled));
        // Foundation1 to Foundation4 account for four tagged objects and exactly one more may
        // exist, so any placed foundation would push the count past one.
        Assert.Equal(1, GameObject.FindGameObjectsWithTag("Foundation").Length - 4);
    }

    [Fact]
    public void StandingInAPieceBlocksPlacing()
    {
        // With the player on Snap2, the preview over Snap1 is still red after 0.05 s. From
        // Foundation1 a single frame turns it green.
        var scene = Play.Start();
        scene.inventory.InstaCraftedItem("Foundation", true);
        scene.Walk("Snap2");
        scene.Look("Snap1");
        scene.Wait(0.05f);
        Assert.Same(scene.red, scene.building.currentPreview.GetComponent<Renderer>().material);
        scene.Walk("Foundation1");
        scene.Look("Snap1");
        scene.Frame();
        Assert.Same(scene.green, scene.building.currentPreview.GetComponent<Renderer>().material);
    }

    [Fact]
    public void APlacedFoundationSettlesAmongTheSnapPointsAndCarriesPieces()
    {
        var scene = Play.Start();
        // One frame after placing, the foundation must be on layer 0, solid rather than a trigger,
        // and without a Rigidbody.
        var placed = Play.Place(scene, "Foundation", "Snap1");
        scene.Frame();
        Assert.Equal(0, placed.layer);
        Assert.False(placed.GetComponent<Collider>().isTrigger);
        Assert.True(placed.GetComponent<Rigidbody>() == null);
        var snaps = new System.Collections.Generic.List<Vector3>();
        foreach (Transform snap in placed.transform) snaps.Add(snap.position);
        // Its two child snap points sit at (-4,0,0) and (-2,0,-2), and Snap2 no longer exists
        // after the placement.
        Assert.Equal(new[] { new Vector3(-4, 0, 0), new Vector3(-2, 0, -2) }, snaps);
        Assert.True(GameObject.Find("Snap2") == null);
        // Pieces can be placed onto the new foundation by its name. A pillar marks it occupied,
        // and a purifier can still be placed on it afterwards.
        Play.Place(scene, "Pillar", placed.name);
        Assert.True(placed.GetComponent<PreviewObject>().isOccupied);
        Play.Place(scene, "WaterPurifier", placed.name);
        var snap5 = GameScene.Named("Snap5");
        // A Bed trigger contact, delivered by hand to Snap5, removes Snap5's PreviewObject.
        Play.Touching(snap5, "OnTriggerEnter", "Bed");
        Assert.True(snap5.GetComponent<PreviewObject>() == null);
    }

    [Fact]
    public void AFoundationPreviewOverASnapPointDestroysNothing()
    {
        // A foundation preview held over Snap1 for 0.1 s takes Snap1's position, while all eight
        // FoundationCol-tagged objects remain.
        var scene = Play.Start();
        scene.inventory.InstaCraftedItem("Foundation", true);
        scene.Look("Snap1");
        scene.Wait(0.1f);
        Assert.Equal(GameScene.Named("Snap1").transform.position, scene.building.currentPreview.position);
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("FoundationCol").Length);
    }

    [Fact]
    public void PlacedStairsClaimTheFoundationsTheyStandOn()
    {
        // Two stairs are stocked: the first goes on Foundation2 and the second stays in hand as
        // the preview.
        var scene = Play.Start();
        scene.inventory.InstaCraftedItem("Stairs", true);
        scene.inventory.InstaCraftedItem("Stairs", false);
        scene.Look("Foundation2");
        scene.Wait(0.05f);
        scene.Press("Use");
        scene.Wait(0.05f);
        // One flight claims both Foundation2 and Foundation4, and the placed copy has no
        // SecondTrigger child.
        Assert.True(GameScene.Named("Foundation2").GetComponent<PreviewObject>().isOccupied && GameScene.Named("Foundation4").GetComponent<PreviewObject>().isOccupied);
        Assert.Null(Play.Placed("Stairs").transform.FindChild("SecondTrigger"));
        Assert.Equal((1, 1), (scene.inventory.stairs, Play.Slot(scene, 1).quantity));
        Transform preview = scene.building.currentPreview;
        // The remaining preview is red over the claimed Foundation2 and green over the free
        // Foundation1.
        Assert.Same(scene.red, preview.FindChild("Stairs").GetComponent<Renderer>().material);
        scene.Look("Foundation1");
        scene.Wait(0.05f);
        Assert.Same(scene.green, preview.FindChild("Stairs").GetComponent<Renderer>().material);
        // Aimed at (-6,-0.2,0), the preview moves there but is red. Use then leaves the stock at 1
        // and adds no Stairs-tagged object.
        scene.cam.transform.LookAt(new Vector3(-6, -0.2f, 0));
        scene.Frame();
        Assert.Same(scene.red, preview.FindChild("Stairs").GetComponent<Renderer>().material);
        Play.Near(new Vector3(-6, -0.2f, 0), preview.position);
        int pieces = GameObject.FindGameObjectsWithTag("Stairs").Length;
        scene.Press("Use");
        Assert.Equal((1, pieces), (scene.inventory.stairs, GameObject.FindGameObjectsWithTag("Stairs").Length));
        // A pillar aimed at Foundation4, which the stairs claimed, is refused as well.
        scene.inventory.InstaCraftedItem("Pillar", true);
        scene.Look("Foundation4");
        scene.Frame();
        Assert.Same(scene.red, scene.building.currentPreview.FindChild("Pillar").GetComponent<Renderer>().material);
    }

    [Fact]
    public void PillarsGoOnAFoundationAndHideOnAnythingElse()
    {
        // The pillar is built by hand rather than through the scene; touching the Bed hides it and
        // removes its Rigidbody.
        Play.Start();
        var pillar = new GameObject("Pillar").AddComponent<Pillar>();
        pillar.gameObject.AddComponent<Rigidbody>();
        new GameObject("Beam").transform.parent = pillar.transform;
        Play.Touching(pillar.gameObject, "OnTriggerEnter", "Bed");
        Assert.False(pillar.gameObject.activeSelf);
        Assert.True(pillar.GetComponent<Rigidbody>() == null);
        // With isPa set but activate unset, ActivateOthers keeps the pillar. With activate also
        // set, the engine's null check reports it destroyed.
        pillar.isPa = true;
        pillar.ActivateOthers();
        Assert.False(pillar == null);
        pillar.activate = true;
        pillar.ActivateOthers();
        Assert.True(pillar == null);
        // A pillar whose trigger meets Snap1 is destroyed outright.
        var other = new GameObject("Other").AddComponent<Pillar>();
        Play.Touching(other.gameObject, "OnTriggerEnter", "Snap1");
        Assert.True(other == null);
    }
}
