// The start: an optional difficulty (0, 1 or 2), stored as the game's menu stores it, then one
// step a line from standard input, run on the game scene at 60 frames a second:
//   look NAME | press BUTTON | click NAME | touch NAME | wait SECONDS
// After each step it prints one line of state; the scripts' prints and alerts show as they come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0) PlayerPrefs.SetInt("Difficulty", int.Parse(args[0]));
        var scene = new GameScene();
        string alertShown = "", messageShown = "";
        scene.frameDone = () =>
        {
            alertShown = Report("alert", scene.alert.GetComponent<Text>(), alertShown);
            messageShown = Report("message", scene.staticMessage.GetComponent<Text>(), messageShown);
        };
        scene.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] step = line.Trim().Split(' ', 2);
            string argument = step.Length > 1 ? step[1].Trim() : "";
            try
            {
                switch (step[0])
                {
                    case "": continue;
                    case "look": scene.Look(argument); break;
                    case "press": scene.Press(argument); break;
                    case "click": scene.Click(argument); break;
                    case "touch": scene.Touch(argument); break;
                    case "wait": scene.Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                    default: throw new ArgumentException("unknown step " + step[0]);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine(State(scene));
        }
    }

    static string Report(string kind, Text text, string shown)
    {
        string now = text.enabled ? text.text : "";
        if (now != shown && now != "") Console.WriteLine(kind + ": " + now);
        return now;
    }

    static string State(GameScene scene)
    {
        Inventory inventory = scene.inventory;
        var slots = new List<string>();
        foreach (GameObject button in inventory.buttons)
        {
            var slot = button.GetComponent<ButtonUI>();
            slots.Add(slot.item == "" ? "-" : slot.item + " x" + slot.quantity);
        }
        var counts = new List<string>();
        foreach (FieldInfo field in typeof(Inventory).GetFields())
            if (field.FieldType == typeof(int) && (int)field.GetValue(inventory) != 0) counts.Add(field.Name + " " + field.GetValue(inventory));
        HealthSystem health = scene.health;
        return "held " + (inventory.currentItem == "" ? "nothing" : inventory.currentItem) + " | hotbar " + string.Join(", ", slots)
            + " | counts " + (counts.Count == 0 ? "none" : string.Join(", ", counts))
            + " | water " + health.waterLvl + ", food " + health.foodLvl + ", health " + health.healthLvl.ToString("f0", CultureInfo.InvariantCulture);
    }
}
