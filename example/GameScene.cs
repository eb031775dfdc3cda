// The host's part of the game: the game scene built in code (scenes are not written), with the
// real scripts from src/ joined as the scene and its inspector would hold them, and the player's
// actions on it. Art is blank: plain boxes with a renderer and a collider.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class GameScene : Scene
{
    /// <summary>Build previews sit on this layer, which the scripts' rays leave out.</summary>
    public const int PreviewLayer = 10;
    /// <summary>
    /// Layer 2 is the engine's Ignore Raycast layer. Clearing bit 2 and bit 10 gives ~(4 | 1024),
    /// so every layer except those two is kept. Walk and the Inventory and BuildingSystem rays then
    /// pass through the stairs' end triggers and through any piece on PreviewLayer, but still meet
    /// the sea on layer 4.
    /// </summary>
    public const int RayMask = ~((1 << 2) | (1 << PreviewLayer));

    public static readonly string[] Items = { "Hook", "Wood", "Metal", "Rope", "Seed", "Leaves", "Food", "Axe", "Hammer", "Spear", "Can", "CanFull",
        "Foundation", "Stairs", "Pillar", "Net", "PalmZone", "WaterPurifier", "Campfire", "Coconut", "Apple", "Banana" };

    /// <summary>
    /// Each tuple becomes a "Craft&lt;item&gt;" button inside the menu of its "&lt;tab&gt;Tab". For
    /// example, ("Tools", "Axe", 4, 2, 1) makes CraftAxe under ToolsMenu, with wood 4, rope 2 and
    /// metal 1. The three tab names yield three tabs.
    /// </summary>
    static readonly (string tab, string item, int wood, int rope, int metal)[] Recipes = {
        ("Tools", "Axe", 4, 2, 1), ("Tools", "Hammer", 3, 2, 1), ("Tools", "Spear", 4, 2, 0), ("Tools", "Can", 0, 0, 2),
        ("Build", "Foundation", 4, 2, 0), ("Build", "Stairs", 4, 1, 0), ("Build", "Pillar", 3, 1, 0), ("Build", "Net", 2, 4, 0),
        ("Survival", "PalmZone", 4, 1, 0), ("Survival", "WaterPurifier", 2, 0, 3), ("Survival", "Campfire", 4, 0, 1) };

    public readonly GameObject player, cam, alert, staticMessage;
    public readonly Inventory inventory;
    public readonly HealthSystem health;
    public readonly BuildingSystem building;
    public readonly UIManager ui;
    public readonly AdsSystem ads;
    public readonly DifficultySystem difficulty;
    public readonly Shark[] sharks = new Shark[2];
    public readonly Material green = new Material("Green"), red = new Material("Red");
    /// <summary>The method each UI button is wired to.</summary>
    public readonly Dictionary<GameObject, Action> onClick = new Dictionary<GameObject, Action>();

    /// <summary>
    /// The order of steps matters. ui is assigned before Menu and SlotGroup run, because both read
    /// that field. inventory exists before the recipe loop gives it to each Craft. health's bars
    /// exist before the sharks and the difficulty system take them.
    /// </summary>
    public GameScene()
    {
        Host.NewScene();

        // The player: camera, arms, held models and the hook with its line.
        player = Make("FPSController", null, 0, 1.2f, 0);
        player.AddComponent<AudioSource>();
        var animator = player.AddComponent<Animator>();
        // The character controller: a standing player's box and a body, whose contacts reach the player.
        player.AddComponent<Rigidbody>();
        // PlayerBody is a direct child of the player. Walk's loop relies on that to skip the
        // player's own box when it casts down through it.
        var playerBody = Make("PlayerBody", player.transform);
        playerBody.transform.localScale = new Vector3(0.5f, 2, 0.5f);
        playerBody.AddComponent<BoxCollider>();
        // The camera sits 0.6 above the player's origin. Look turns this object, and the arms and
        // HookStart below are placed relative to it.
        cam = Make("FirstPersonCharacter", player.transform, 0, 0.6f, 0);
        var leftArm = Make("LeftArm", cam.transform, -0.3f, -0.3f, 0.4f);
        leftArm.AddComponent<Animation>();
        var rightArm = Make("RightArm", cam.transform, 0.3f, -0.3f, 0.4f);
        var hookStart = Make("HookStart", cam.transform, 0.3f, -0.2f, 0.6f);
        var line = Make("HookLine", player.transform).AddComponent<LineRenderer>();
        line.enabled = false;

        // The HUD.
        var canvas = Make("Canvas", null);
        var useButton = Make("UseButton", canvas.transform, 300, -200, 0);
        var handler = useButton.AddComponent<ButtonHandler>();
        handler.Name = "Use";
        handler.fillSpeed = 0.25f;
        // The Use button starts showing the hammer icon, with the hook icon hidden.
        Make("HookIcon", useButton.transform).SetActive(false);
        Make("HammerIcon", useButton.transform);
        // Clicking UseButton calls the handler's SetDownState.
        onClick[useButton] = handler.SetDownState;
        // The two markers give the alert its start and limit. StaticMessage gets alertStart for
        // both, and both texts begin at alertStart's local x and y.
        var alertStart = Make("AlertStart", canvas.transform, 0, 100, 0).transform;
        var alertLimit = Make("AlertLimit", canvas.transform, 0, 160, 0).transform;
        alert = Alert("Alert", canvas.transform, alertStart, alertLimit);
        staticMessage = Alert("StaticMessage", canvas.transform, alertStart, alertStart);

        health = player.AddComponent<HealthSystem>();
        // All three levels start at 100. State prints them after every step.
        health.waterLvl = health.foodLvl = 100;
        health.healthLvl = 100;
        health.water = Bar("WaterBar", canvas.transform, Color.white);
        health.food = Bar("FoodBar", canvas.transform, Color.white);
        health.health = Bar("HealthBar", canvas.transform, Color.white);
        // The black fade and the damage screen start fully transparent, alpha 0, in black and red.
        // The damage screen's object goes to both sharks, and the fade's to the difficulty system.
        health.blackFade = Bar("BlackFade", canvas.transform, new Color(0, 0, 0, 0));
        var damageScreen = Bar("DamageScreen", canvas.transform, new Color(1, 0, 0, 0)).gameObject;
        health.watchAdMessage = Make("WatchAdMessage", canvas.transform);
        var adButton = Make("WatchAdButton", health.watchAdMessage.transform);
        health.watchAdMessage.SetActive(false);

        // The hotbar and the inventory panel.
        ui = Make("UIManager", canvas.transform).AddComponent<UIManager>();
        ui.allButtons = new List<GameObject>();
        ui.selectedGlow = Make("SelectedGlow", canvas.transform);
        ui.selectedGlow.SetActive(false);
        ui.border = Make("Border", canvas.transform);
        ui.buttonsP1 = SlotGroup("Hotbar", canvas.transform, "B", false, false);
        var inventoryMenu = Menu("Inventory", canvas.transform, 0);
        ui.buttonsP3 = SlotGroup("InventoryHotbar", inventoryMenu.menuToOpen.transform, "I", true, false);
        ui.buttonsP2 = SlotGroup("InventoryExtra", inventoryMenu.menuToOpen.transform, "E", false, true);
        var slots = new GameObject[5];
        // Slots are found by name, B1 to B5. The same array becomes inventory.buttons, which State
        // reads for the hotbar line.
        for (int i = 0; i < 5; i++) slots[i] = ui.buttonsP1.transform.FindChild("B" + (i + 1)).gameObject;
        ui.b1 = slots[0]; ui.b2 = slots[1]; ui.b3 = slots[2]; ui.b4 = slots[3]; ui.b5 = slots[4];
        // The first slot starts with one Hook. Its item, quantity, icon child and quantity text
        // are set together so that what the slot holds and what it shows agree.
        var hookSlot = slots[0].GetComponent<ButtonUI>();
        hookSlot.item = "Hook";
        hookSlot.quantity = 1;
        slots[0].transform.FindChild("Hook").gameObject.SetActive(true);
        slots[0].transform.FindChild("Quantity").GetComponent<Text>().text = "1";

        inventory = player.AddComponent<Inventory>();
        ui.inventory = inventory;
        inventory.buttons = slots;
        // An empty currentItem is what State prints as "nothing".
        inventory.currentItem = "";
        inventory.useButton = useButton;
        inventory.uiAlert = alert.GetComponent<UIalert>();
        inventory.uiStaticMessage = staticMessage;
        inventory.hookPos = inventory.startingHookPos = hookStart.transform;
        inventory.cullingMask = inventory.cullingMask2 = RayMask;
        inventory.lineR = line;
        inventory.axeSound = new AudioClip { name = "AxeSound" };
        inventory.spearSound = new AudioClip { name = "SpearSound" };
        // Held models start inactive. The axe, spear and hammer hang from the right arm and the
        // hook from the camera.
        inventory.axeObj = Held("AxeModel", rightArm.transform);
        inventory.spearObj = Held("SpearModel", rightArm.transform);
        inventory.hammerObj = Held("HammerModel", rightArm.transform);
        inventory.hookObj = Held("HookModel", cam.transform);
        inventory.hookObj.transform.position = hookStart.transform.position;
        inventory.pastObj = inventory.hammerObj;
        inventory.leftArm = leftArm;
        inventory.rightArm = rightArm;
        inventory.anim = animator;
        inventory.grabAnim = new AnimationClip { name = "Grab" };
        inventory.cam = cam.transform;

        // The crafting menus: one tab a level-1 menu, one Craft button a recipe.
        var craftingMenu = Menu("Crafting", canvas.transform, 0);
        inventoryMenu.otherMenu = craftingMenu.menuToOpen;
        craftingMenu.otherMenu = inventoryMenu.menuToOpen;
        foreach (var recipe in Recipes)
        {
            // The first recipe of a tab finds no "<tab>Tab" under CraftingPanel and makes it at
            // level 1; later recipes of that tab reuse it. For example, Axe creates ToolsTab with
            // ToolsMenu beside it, and Hammer then finds ToolsTab.
            var tab = craftingMenu.menuToOpen.transform.FindChild(recipe.tab + "Tab")?.GetComponent<UI2>() ?? Menu(recipe.tab + "Tab", craftingMenu.menuToOpen.transform, 1);
            var craft = Make("Craft" + recipe.item, tab.menuToOpen.transform).AddComponent<Craft>();
            craft.itemToCraft = recipe.item;
            craft.invScript = inventory;
            craft.wood = recipe.wood;
            craft.rope = recipe.rope;
            craft.metal = recipe.metal;
            onClick[craft.gameObject] = craft.CraftItem;
        }

        // Building, with its pieces in the order Inventory.changeItemAnim expects.
        building = player.AddComponent<BuildingSystem>();
        building.hammerSound = new AudioClip { name = "HammerSound" };
        building.uiAlertScript = inventory.uiAlert;
        building.anim = animator;
        building.cam = cam.transform;
        building.layer = RayMask;
        building.realMat = new[] { new Material("Planks"), new Material("Beams"), new Material("Leaves"), new Material("Stone") };
        building.greenMat = green;
        building.redMat = red;
        // Templates runs lazily, so each piece is built just before it is made a prefab. The list
        // order is the yield order: Foundation, Stairs, Pillar, Floor, Net, PalmZone,
        // WaterPurifier, Campfire.
        foreach (GameObject template in Templates())
            building.objects.Add(new buildObjects { name = template.name, preview = Host.Prefab(template) });

        // The world: the sea (a surface that rays meet and swimmers pass into, over the floor they
        // swim on), a raft of four foundations floating on it with snap points around it, a bed and
        // a palm.
        var sea = Solid("Water", null, new Vector3(0, -0.45f, 0), new Vector3(400, 0.5f, 400), "Water");
        sea.layer = 4;
        sea.GetComponent<BoxCollider>().isTrigger = true;
        Solid("SeaFloor", null, new Vector3(0, -1.2f, 0), new Vector3(400, 1, 400), "FloorWater").layer = 4;
        // i % 2 * 2 and i / 2 * 2 give x 0, 2, 0, 2 and z 0, 0, 2, 2. That is a 2×2 grid of 2-wide
        // foundations covering x and z from -1 to 3.
        for (int i = 0; i < 4; i++)
            Solid("Foundation" + (i + 1), null, new Vector3(i % 2 * 2, 0, i / 2 * 2), new Vector3(2, 0.4f, 2), "Foundation").AddComponent<PreviewObject>();
        // The eight snap points sit one foundation width beyond each outer side: x -2 and 4 at z 0
        // and 2, and z -2 and 4 at x 0 and 2. Having no parent, each also gets a PreviewObject.
        float[] snapX = { -2, -2, 4, 4, 0, 2, 0, 2 }, snapZ = { 0, 2, 0, 2, -2, -2, 4, 4 };
        for (int i = 0; i < snapX.Length; i++)
            SnapPoint("Snap" + (i + 1), null, new Vector3(snapX[i], 0, snapZ[i]), new Vector3(2, 0.2f, 2));
        Solid("Bed", null, new Vector3(-0.6f, 0.45f, -0.4f), new Vector3(0.8f, 0.5f, 1.6f), "Bed");
        Solid("Palm", null, new Vector3(2.5f, 1.2f, 2.5f), new Vector3(0.4f, 2, 0.4f), "Palm");

        // Debris: a spawner upstream and a barrel already drifting within reach.
        var spawner = Make("ItemSpawn", null).AddComponent<ItemSpawn>();
        // Both spawn points are 30 west of the raft, at z 5 and z -3.
        spawner.InstaPos = new[] { SpawnPoint("SpawnPoint1", new Vector3(-30, 0.3f, 5)), SpawnPoint("SpawnPoint2", new Vector3(-30, 0.3f, -3)) };
        var barrelTemplate = Host.Prefab(Item("Barrel", null, new Vector3(), true));
        barrelTemplate.SetActive(false);
        spawner.itemsPrefabs = new[] { barrelTemplate };
        // This barrel starts at x 6, three units past the raft's east edge.
        Item("Barrel", null, new Vector3(6, 0.3f, 2), true);

        // Sharks circling the raft, off until the difficulty turns them on.
        var waypoints = new Transform[4];
        for (int i = 0; i < 4; i++)
            waypoints[i] = Make("Waypoint" + (i + 1), null, 1 + 9 * MathF.Cos(i * MathF.PI / 2), 0, 1 + 9 * MathF.Sin(i * MathF.PI / 2)).transform;
        for (int i = 0; i < 2; i++)
        {
            // Shark i starts at waypoint 2i and heads for it first. Shark 0 is at (10, 0, 1) and
            // shark 1 at (-8, 0, 1), on opposite sides of the circle. Both stay inactive.
            var body = Solid("Shark" + (i + 1), null, waypoints[i * 2].position, new Vector3(0.6f, 0.6f, 2), "Shark");
            sharks[i] = body.AddComponent<Shark>();
            sharks[i].anim = body.AddComponent<Animator>();
            sharks[i].player = player;
            sharks[i].damageScreen = damageScreen;
            sharks[i].lerpPos = waypoints;
            sharks[i].nextPos = i * 2;
            sharks[i].speed = 0.1f;
            sharks[i].rotationSpeed = 2;
            sharks[i].timeSwimming = 30;
            body.SetActive(false);
        }
        // Only the first shark is given to the health system.
        health.sharkScript = sharks[0];

        // The difficulty chosen earlier: the sun, the sharks and the supply planes.
        difficulty = Make("DifficultySystem", null).AddComponent<DifficultySystem>();
        difficulty.directionalLight = Make("DirectionalLight", null);
        difficulty.directionalLight.AddComponent<Light>();
        difficulty.blackSprite = health.blackFade.gameObject;
        difficulty.sharks = new[] { sharks[0].gameObject, sharks[1].gameObject };
        // Three sun rotations are given, differing only in their x angle (50, 30 and 10).
        difficulty.lightStartingRo = new[] { new Vector3(50, -30, 0), new Vector3(30, -30, 0), new Vector3(10, -30, 0) };
        // Both planes start at PlaneStart's position, 300 units west of PlaneEnd, and are
        // inactive.
        difficulty.airSupportPos = new[] { Make("PlaneStart", null, -150, 40, 1).transform, Make("PlaneEnd", null, 150, 40, 1).transform };
        difficulty.airSupport = new[] { Make("SupplyPlane", null, -150, 40, 1), Make("StormSupplyPlane", null, -150, 40, 1) };
        foreach (GameObject plane in difficulty.airSupport) plane.SetActive(false);
        difficulty.timeSpeed = 1;
        difficulty.airSupportYield = 90;
        difficulty.airplaneSpeed = 0.5f;
        health.dfSystem = difficulty;

        ads = Make("AdsSystem", null).AddComponent<AdsSystem>();
        ads.Player = player;
        ads.timerToShowAd = 180;
        onClick[adButton] = ads.ShowRewardedAd;
    }

    /// <summary>Turns the camera to face the object: the mouse's part.</summary>
    public void Look(string name) { cam.transform.LookAt(Named(name).transform); }

    /// <summary>
    /// Walks the player to the object's x and z, onto the highest solid box there, centred 1 above
    /// its top, and reports that box to him: the first-person controller's part.
    /// </summary>
    public void Walk(string name)
    {
        // The ray starts at height 100 over the target and reaches 200 units down.
        Vector3 to = Named(name).transform.position, from = new Vector3(to.x, 100, to.z);
        RaycastHit hit;
        bool found;
        // Any hit on a trigger, or on a direct child of the player, restarts the cast 0.001 below
        // that hit, so each pass goes deeper. For example, walking to "Bed" first meets the Bed's
        // top at 0.7 and sets the player's y to 1.7.
        while ((found = Physics.Raycast(from, new Vector3(0, -1, 0), out hit, 200, RayMask)) && (hit.transform.GetComponent<Collider>().isTrigger || hit.transform.parent == player.transform))
            from = hit.point - new Vector3(0, 1e-3f, 0);
        // This throws only when nothing solid lies below.
        if (!found) throw new ArgumentException("nothing to stand on at " + name);
        player.transform.position = new Vector3(to.x, hit.point.y + 1, to.z);
        // The player's scripts receive the box stood on, just as the controller's contact would
        // deliver it.
        player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(hit.transform.gameObject));
    }

    /// <summary>Presses a virtual button for one frame.</summary>
    public void Press(string button)
    {
        // The button is set down and exactly one frame runs, so scripts see it during that frame.
        CrossPlatformInputManager.SetButtonDown(button);
        Frame();
    }

    /// <summary>Clicks a UI object, calling the method its button is wired to.</summary>
    public void Click(string name)
    {
        // Named throws first for an inactive or missing object. An active object without a wired
        // action throws here, and the action runs before the frame.
        if (!onClick.TryGetValue(Named(name), out Action action)) throw new ArgumentException(name + " is not a button");
        action();
        Frame();
    }

    /// <summary>Clicks a world object.</summary>
    public void Touch(string name)
    {
        // The object's scripts get OnMouseDown directly, and then one frame runs.
        Named(name).SendMessage("OnMouseDown");
        Frame();
    }

    // The prefabs BuildingSystem places, in the order of BuildingSystem.objects.
    IEnumerable<GameObject> Templates()
    {
        var foundation = Piece("Foundation", new Vector3(2, 0.4f, 2), "Foundation");
        // The foundation template is a trigger with a rigidbody. Its four inactive snap children,
        // at ±1 on x and z, have a parent and so get no PreviewObject.
        foundation.GetComponent<BoxCollider>().isTrigger = true;
        foundation.AddComponent<Rigidbody>();
        foundation.AddComponent<PreviewObject>();
        float[] sideX = { -1, 1, 0, 0 }, sideZ = { 0, 0, -1, 1 };
        for (int i = 0; i < 4; i++) SnapPoint("FoundationCol", foundation.transform, new Vector3(sideX[i], 0, sideZ[i]), new Vector3(1, 0.5f, 1)).SetActive(false);
        yield return foundation;

        // Stairs is an empty root holding a rigidbody. Its visible box is raised by half its
        // height so that it rests on the root's origin.
        var stairs = Make("Stairs", null, 0, 0, 0, "Stairs");
        stairs.layer = PreviewLayer;
        stairs.AddComponent<Rigidbody>();
        Solid("Stairs", stairs.transform, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 2), "Stairs").layer = PreviewLayer;
        foreach (string end in new[] { "PillarTrigger", "SecondTrigger" })
        {
            // The ends sit at z -1 for PillarTrigger and z +1 for SecondTrigger. Each is on layer
            // 2, which RayMask skips, and each carries its own Stairs script.
            var trigger = Make(end, stairs.transform, 0, 0, end == "PillarTrigger" ? -1 : 1);
            trigger.layer = 2;
            trigger.AddComponent<BoxCollider>().isTrigger = true;
            trigger.AddComponent<Stairs>();
        }
        yield return stairs;

        var pillar = Make("Pillar", null, 0, 0, 0, "Pillar");
        pillar.layer = PreviewLayer;
        // The pillar box is raised by half its height of 2, the same way the stairs' box is.
        Solid("Pillar", pillar.transform, new Vector3(0, 1, 0), new Vector3(0.3f, 2, 0.3f), "Pillar").layer = PreviewLayer;
        yield return pillar;

        yield return Piece("Floor", new Vector3(2, 0.1f, 2), "Floor");
        yield return Piece("Net", new Vector3(2, 0.1f, 2), "Net");

        // Pieces whose collider stays off until placed; their models are authored lying down.
        var palmZone = Piece("PalmZone", new Vector3(1.5f, 0.3f, 1.5f), "PalmZone", false);
        var zone = palmZone.AddComponent<PalmZone>();
        zone.instaPalmZone = Make("PalmSpot", palmZone.transform, 0, 0, 0.5f).transform;
        // The palm that PalmZone uses is a prefab of a unit box made at the origin.
        zone.palm = Host.Prefab(Solid("Palm", null, new Vector3(), new Vector3(1, 1, 1), "Palm"));
        zone.coconutsObj = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The three coconuts sit at x -0.3, 0 and 0.3, at z 0.6. As non-barrel items they are
            // static, typed "Coconut" and thin, and they start hidden.
            zone.coconutsObj[i] = Item("Coconut", palmZone.transform, new Vector3(0.3f * (i - 1), 0, 0.6f), false);
            zone.coconutsObj[i].SetActive(false);
        }
        yield return palmZone;

        var purifierPiece = Piece("WaterPurifier", new Vector3(0.8f, 0.8f, 0.8f), "WaterPurifier", false);
        var purifier = purifierPiece.AddComponent<WaterPurifier>();
        // The purifier script starts disabled, and its can and water children start inactive.
        purifier.enabled = false;
        purifier.can = Make("can", purifierPiece.transform);
        purifier.water = Make("water", purifierPiece.transform);
        purifier.can.SetActive(false);
        purifier.water.SetActive(false);
        yield return purifierPiece;

        var campfire = Piece("Campfire", new Vector3(0.8f, 0.8f, 0.3f), "Campfire", false);
        // The fire light is a Light on the campfire itself.
        campfire.AddComponent<FireLightScript>().fireLight = campfire.AddComponent<Light>();
        yield return campfire;
    }

    GameObject Piece(string name, Vector3 size, string tag, bool onPreviewLayer = true)
    {
        // Solid places the piece at the origin with no parent.
        var piece = Solid(name, null, new Vector3(), size, tag);
        if (onPreviewLayer) piece.layer = PreviewLayer;
        else piece.GetComponent<BoxCollider>().enabled = false;
        return piece;
    }

    static GameObject Solid(string name, Transform parent, Vector3 position, Vector3 size, string tag = "Untagged")
    {
        // Position is local to parent, and the scale is taken as the box's size.
        var solid = Make(name, parent, position.x, position.y, position.z, tag);
        solid.transform.localScale = size;
        solid.AddComponent<MeshRenderer>();
        solid.AddComponent<BoxCollider>();
        return solid;
    }

    static GameObject SnapPoint(string name, Transform parent, Vector3 position, Vector3 size)
    {
        var snap = Make(name, parent, position.x, position.y, position.z, "FoundationCol");
        snap.transform.localScale = size;
        snap.AddComponent<BoxCollider>().isTrigger = true;
        if (parent == null) snap.AddComponent<PreviewObject>();
        return snap;
    }

    static GameObject Item(string name, Transform parent, Vector3 position, bool isBarrel)
    {
        var item = Solid(name, parent, position, new Vector3(0.8f, 0.8f, 0.8f), "Item");
        // A barrel is a 0.8 cube. Any other item is reshaped to 0.2 by 1 by 0.2.
        if (!isBarrel) item.transform.localScale = new Vector3(0.2f, 1, 0.2f);
        var barrel = item.AddComponent<BarrelItem>();
        barrel.isBarrel = isBarrel;
        barrel.isStatic = !isBarrel;
        // A barrel carries an empty item type, while a static item's type is its own name, such as
        // "Coconut".
        barrel.itemType = isBarrel ? "" : name;
        return item;
    }

    static Transform SpawnPoint(string name, Vector3 position)
    {
        var point = Make(name, null, position.x, position.y, position.z);
        point.AddComponent<BoxCollider>().isTrigger = true;
        point.AddComponent<Rigidbody>();
        // Each spawn point is a trigger with a rigidbody, and its check script's offset is 4 units
        // west.
        point.AddComponent<ItemSpawnCheck>().distanceToAdd = new Vector3(-4, 0, 0);
        return point.transform;
    }

    static GameObject Held(string name, Transform parent)
    {
        var held = Make(name, parent);
        held.SetActive(false);
        return held;
    }

    static GameObject Alert(string name, Transform parent, Transform start, Transform limit)
    {
        // The text starts at the start marker's local x and y, with z 0. That works because the
        // markers and the text are all children of the canvas. The text starts disabled, so Report
        // prints nothing until it is enabled.
        var text = Make(name, parent, start.localPosition.x, start.localPosition.y, 0).AddComponent<Text>();
        text.enabled = false;
        var alert = text.gameObject.AddComponent<UIalert>();
        alert.startingPos = start;
        alert.limit = limit;
        alert.speed = 1;
        return text.gameObject;
    }

    static Image Bar(string name, Transform parent, Color color)
    {
        var bar = Make(name, parent).AddComponent<Image>();
        bar.color = color;
        return bar;
    }

    UI2 Menu(string name, Transform parent, int level)
    {
        var menu = Make(name, parent).AddComponent<UI2>();
        menu.uiMng = ui;
        menu.isMain = level == 0;
        menu.level = level;
        // A level-0 menu gets a child panel named name + "Panel", such as InventoryPanel under
        // Inventory. A tab gets a sibling under parent, renamed from "Tab" to "Menu", such as
        // BuildTab making BuildMenu. Either starts hidden, and clicking the menu calls
        // CraftManager.
        menu.menuToOpen = Make(level == 0 ? name + "Panel" : name.Replace("Tab", "Menu"), level == 0 ? menu.transform : parent);
        menu.menuToOpen.SetActive(false);
        onClick[menu.gameObject] = menu.CraftManager;
        return menu;
    }

    GameObject SlotGroup(string name, Transform parent, string prefix, bool isMain, bool isExtra)
    {
        var group = Make(name, parent);
        for (int i = 1; i <= 5; i++)
        {
            // The slots are named prefix1 to prefix5 and sit at x 60, 120, 180, 240 and 300. Each
            // starts empty, with a Quantity text and 22 hidden icons, and clicking one calls
            // SelectThis.
            var slot = Make(prefix + i, group.transform, 60 * i, 0, 0).AddComponent<ButtonUI>();
            slot.mngScript = ui;
            slot.item = "";
            slot.isMain = isMain;
            slot.isExtra = isExtra;
            Make("Quantity", slot.transform).AddComponent<Text>();
            foreach (string item in Items) Make(item, slot.transform).SetActive(false);
            onClick[slot.gameObject] = slot.SelectThis;
        }
        return group;
    }
}
