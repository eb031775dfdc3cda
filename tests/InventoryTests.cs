/*
 * Covers the hotbar, crafting and inventory panels by pressing buttons and calling Inventory
 * directly. Slot 0 starts with the Hook, so new items fill from slot 1 on. Each check reads a
 * slot's item and quantity, its Quantity text and its icon child. The checks also read the
 * Inventory counters, the held item and the building state that holding a piece switches on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void AThrownHookCatchesTheItemAndComesBackAfterASecond()
    {
        var scene = Play.Start();
        // B1 selects the hook, so the use button becomes Throw with a fill speed of 0.5.
        scene.Press("B1");
        var handler = scene.inventory.useButton.GetComponent<ButtonHandler>();
        Assert.Equal(("Throw", 0.5f), (handler.Name, handler.fillSpeed));
        var barrel = GameScene.Named("Barrel");
        string type = barrel.GetComponent<BarrelItem>().itemType;
        // The barrel is put 40 units away, beyond where Grab reaches, yet the thrown hook still
        // collects it.
        barrel.transform.position = new Vector3(40, 0.3f, 0);
        scene.Look("Barrel");
        scene.Click("UseButton");
        Assert.True(barrel == null);
        Assert.Equal(type, Play.Slot(scene, 1).item);
        Assert.True(scene.inventory.lineR.enabled);
        // While the hook is out, the line's second point follows it past x 39. After 1.1 s the
        // line is off and the hook is back at startingHookPos.
        Play.Near(scene.inventory.hookObj.transform.position, scene.inventory.lineR.GetPosition(1));
        Assert.True(scene.inventory.hookObj.transform.position.x > 39);
        scene.Wait(1.1f);
        Assert.False(scene.inventory.lineR.enabled);
        Play.Near(scene.inventory.startingHookPos.position, scene.inventory.hookObj.transform.position);
    }

    [Fact]
    public void ItemsFillTheirOwnSlotOrTheFirstEmptyOneAndAnEmptiedSlotClears()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        // Wood takes slot 1 and the Axe slot 2; more Wood stacks onto slot 1, giving 3 + 2 = 5.
        inventory.GrabItem("Wood", 3);
        inventory.InstaCraftedItem("Axe", false);
        inventory.GrabItem("Wood", 2);
        Assert.Equal(("Wood", 5, "5"), (Play.Slot(scene, 1).item, Play.Slot(scene, 1).quantity, Play.Slot(scene, 1).transform.FindChild("Quantity").GetComponent<Text>().text));
        Assert.Equal(("Axe", 1), (Play.Slot(scene, 2).item, Play.Slot(scene, 2).quantity));
        Assert.True(Play.Slot(scene, 2).transform.FindChild("Axe").gameObject.activeSelf);
        // Foundation lands in slot 3, and holding it turns building on.
        inventory.InstaCraftedItem("Foundation", true);
        Assert.True(scene.building.isBuilding);
        // updateInventoryUI removes one item. Foundation goes from 1 to 0, which empties slot 3,
        // hides its icon and ends building; Wood goes from 5 to 4.
        inventory.updateInventoryUI("Foundation");
        var emptied = Play.Slot(scene, 3);
        Assert.Equal(("", 0, "0"), (emptied.item, emptied.quantity, emptied.transform.FindChild("Quantity").GetComponent<Text>().text));
        Assert.False(emptied.transform.FindChild("Foundation").gameObject.activeSelf);
        Assert.False(scene.building.isBuilding);
        Assert.True(scene.building.currentPreview == null);
        inventory.updateInventoryUI("Wood");
        Assert.Equal(("Wood", 4), (Play.Slot(scene, 1).item, Play.Slot(scene, 1).quantity));
        // Rope takes slot 3 and a Pillar slot 4, and using up the Axe frees slot 2. More Rope then
        // stacks to 3 in slot 3, and a second Pillar raises slot 4 to 2 rather than filling slot
        // 2.
        inventory.GrabItem("Rope", 1);
        inventory.InstaCraftedItem("Pillar", false);
        inventory.updateInventoryUI("Axe");
        inventory.GrabItem("Rope", 2);
        inventory.InstaCraftedItem("Pillar", false);
        Assert.Equal(("", 3, 2), (Play.Slot(scene, 2).item, Play.Slot(scene, 3).quantity, Play.Slot(scene, 4).quantity));
    }

    [Fact]
    public void CraftingSpendsTheCostsAndGivesTheItemOnlyWhenAllSuffice()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        inventory.GrabItem("Wood", 5);
        inventory.GrabItem("Rope", 2);
        // With 5 wood and 2 rope but no metal, CraftAxe spends nothing and gives nothing.
        scene.Click("Crafting");
        scene.Click("ToolsTab");
        scene.Click("CraftAxe");
        Assert.Equal((5, 2, ""), (inventory.wood, inventory.rope, Play.Slot(scene, 3).item));
        inventory.GrabItem("Metal", 1);
        // One metal completes the cost: wood goes 5 to 1, rope 2 to 0 and metal 1 to 0. The Axe
        // lands in slot 4 and becomes the held item.
        scene.Click("CraftAxe");
        Assert.Equal((1, 0, 0, 1), (inventory.wood, inventory.rope, inventory.metal, inventory.axe));
        Assert.Equal((1, "1"), (Play.Slot(scene, 1).quantity, Play.Slot(scene, 1).transform.FindChild("Quantity").GetComponent<Text>().text));
        Assert.Equal("Axe", Play.Slot(scene, 4).item);
        Assert.Equal("Axe", inventory.currentItem);
        // A spear is crafted from the added wood and rope, yet the Axe stays in hand.
        inventory.GrabItem("Wood", 10);
        inventory.GrabItem("Rope", 10);
        scene.Click("CraftSpear");
        Assert.Equal(("Axe", 1), (inventory.currentItem, inventory.spear));
    }

    [Fact]
    public void CraftingMenusKeepOneOpenPanelALevel()
    {
        // Each tab's UI2 names the panel it opens. Opening one tab closes the other, and Inventory
        // closes Crafting. A second Inventory click hides the panel, so Find no longer returns it.
        var scene = Play.Start();
        scene.Click("Crafting");
        var tools = GameScene.Named("ToolsTab").GetComponent<UI2>().menuToOpen;
        var build = GameScene.Named("BuildTab").GetComponent<UI2>().menuToOpen;
        scene.Click("ToolsTab");
        Assert.True(tools.activeSelf);
        scene.Click("BuildTab");
        Assert.False(tools.activeSelf);
        Assert.True(build.activeSelf);
        var crafting = GameScene.Named("CraftingPanel");
        scene.Click("Inventory");
        Assert.False(crafting.activeSelf);
        Assert.True(GameScene.Named("InventoryPanel").activeSelf);
        scene.Click("Inventory");
        Assert.True(GameObject.Find("InventoryPanel") == null);
    }

    [Fact]
    public void HotbarButtonsEquipTheirItems()
    {
        var scene = Play.Start();
        var inventory = scene.inventory;
        // All four items are stocked without being held. The buttons are then pressed in turn from
        // B2 to B5 and back to B1.
        foreach (string item in new[] { "Axe", "Spear", "Foundation", "CanFull" }) inventory.InstaCraftedItem(item, false);
        // Each case gives the button, the expected currentItem, the model that must be active, the
        // animation playing, whether building mode and a preview exist, and the use-button label.
        // HookIcon shows only for Throw.
        var cases = new[] {
            ("B2", "Axe", inventory.axeObj, "Idle", false, "Use"), ("B3", "Spear", inventory.spearObj, "SpearIdle", false, "Use"),
            ("B4", "Foundation", inventory.hammerObj, "Idle", true, "Use"), ("B5", "CanFull", inventory.hammerObj, "HammerDown", false, "Use"),
            ("B1", "Hook", inventory.hookObj, "HammerDown", false, "Throw") };
        foreach (var (button, item, model, state, building, use) in cases)
        {
            scene.Press(button);
            Assert.Equal((item, state, building, use), (inventory.currentItem, inventory.anim.playing, scene.building.isBuilding, inventory.useButton.GetComponent<ButtonHandler>().Name));
            Assert.True(model.activeSelf, item);
            Assert.Equal(building, scene.building.currentPreview != null);
            Assert.Equal(use == "Throw", inventory.useButton.transform.FindChild("HookIcon").gameObject.activeSelf);
        }
        // After the loop the axe and spear models are hidden again, and the last building object
        // is still the Foundation.
        Assert.False(inventory.spearObj.activeSelf || inventory.axeObj.activeSelf);
        Assert.Equal("Foundation", scene.building.currentObject.name);
    }

    [Fact]
    public void TheInventoryPanelMirrorsTheHotbarAndSwapsTwoSlotsInBoth()
    {
        var scene = Play.Start();
        scene.inventory.GrabItem("Wood", 4);
        scene.Click("Inventory");
        var first = GameScene.Named("I1").GetComponent<ButtonUI>();
        Assert.Equal(("Hook", 1), (first.item, first.quantity));
        Assert.True(first.transform.FindChild("Hook").gameObject.activeSelf);
        var mirror = GameScene.Named("I2").GetComponent<ButtonUI>();
        Assert.Equal(("Wood", 4), (mirror.item, mirror.quantity));
        Assert.True(mirror.transform.FindChild("Wood").gameObject.activeSelf);
        // Clicking I2 and then E1 moves the Wood into E1 with its count and icon, and empties both
        // I2 and hotbar slot 1. The glow shows between the clicks and is off afterwards.
        scene.Click("I2");
        Assert.True(scene.ui.selectedGlow.activeSelf);
        scene.Click("E1");
        var extra = GameScene.Named("E1").GetComponent<ButtonUI>();
        Assert.Equal(("Wood", 4, "4"), (extra.item, extra.quantity, extra.transform.FindChild("Quantity").GetComponent<Text>().text));
        Assert.True(extra.transform.FindChild("Wood").gameObject.activeSelf);
        Assert.Equal(("", 0), (mirror.item, mirror.quantity));
        Assert.Equal(("", 0), (Play.Slot(scene, 1).item, Play.Slot(scene, 1).quantity));
        Assert.False(Play.Slot(scene, 1).transform.FindChild("Wood").gameObject.activeSelf);
        Assert.False(scene.ui.selectedGlow.activeSelf);
        // Moving I1 to E2 takes the Hook off hotbar slot 0 in the same way.
        scene.Click("I1");
        scene.Click("E2");
        Assert.Equal(("Hook", 1), (GameScene.Named("E2").GetComponent<ButtonUI>().item, GameScene.Named("E2").GetComponent<ButtonUI>().quantity));
        Assert.Equal(("", 0), (Play.Slot(scene, 0).item, Play.Slot(scene, 0).quantity));
    }
}
