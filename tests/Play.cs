using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps the scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game scene and reaches into it the way the host does.</summary>
static class Play
{
    public static GameScene Start(int difficulty = 0)
    {
        PlayerPrefs.SetInt("Difficulty", difficulty);
        var scene = new GameScene();
        scene.Frame();
        return scene;
    }

    public static ButtonUI Slot(GameScene scene, int index) { return scene.inventory.buttons[index].GetComponent<ButtonUI>(); }

    /// <summary>Delivers a trigger event by hand, for contacts that the scene does not bring about.</summary>
    public static void Touching(GameObject receiver, string message, string other)
    {
        receiver.SendMessage(message, GameScene.Named(other).GetComponent<Collider>());
    }

    /// <summary>The piece placed last with this tag.</summary>
    public static GameObject Placed(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Last(g => g.transform.parent == null);
    }

    /// <summary>Crafts a building piece for free, aims at the target and places it.</summary>
    public static GameObject Place(GameScene scene, string piece, string target)
    {
        scene.inventory.InstaCraftedItem(piece, true);
        scene.Look(target);
        scene.Frame();
        scene.Press("Use");
        GameObject placed = Placed(piece);
        Assert.False(scene.building.currentPreview != null && scene.building.currentPreview.gameObject == placed, "nothing placed");
        return placed;
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, was {actual}");
    }
}
