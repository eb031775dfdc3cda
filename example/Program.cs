// The start: the menu scene, then the game scene once a difficulty is chosen, driven by one step a
// line from standard input at 60 frames a second:
//   menu: wait SECONDS | show NAME | play DIFFICULTY (0, 1 or 2)
//   game: look NAME | walk NAME | press BUTTON | click NAME | touch NAME | wait SECONDS | show NAME
// After each step it prints "menu" or one line of the game's state; the scripts' prints and alerts
// show as they come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene scene = new MenuScene();
        scene.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] step = line.Trim().Split(' ', 2);
            string argument = step.Length > 1 ? step[1].Trim() : "";
            var game = scene as GameScene;
            try
            {
                switch (step[0])
                {
                    case "": continue;
                    case "wait": scene.Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                    case "show": Console.WriteLine(Show(argument)); break;
                    case "play" when game == null:
                        // As the menu stores the choice before it loads the game scene.
                        PlayerPrefs.SetInt("Difficulty", int.Parse(argument));
                        scene = game = Play();
                        break;
                    case "look" when game != null: game.Look(argument); break;
                    case "walk" when game != null: game.Walk(argument); break;
                    case "press" when game != null: game.Press(argument); break;
                    case "click" when game != null: game.Click(argument); break;
                    case "touch" when game != null: game.Touch(argument); break;
                    default: throw new ArgumentException("unknown step " + step[0] + (game == null ? " in the menu" : ""));
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
            Console.WriteLine(game == null ? "menu" : State(game));
        }
    }

    static GameScene Play()
    {
        var scene = new GameScene();
        string alertShown = "", messageShown = "";
        scene.frameDone = () =>
        {
            alertShown = Report("alert", scene.alert.GetComponent<Text>(), alertShown);
            messageShown = Report("message", scene.staticMessage.GetComponent<Text>(), messageShown);
        };
        scene.Frame();
        return scene;
    }

    /// <summary>
    /// What the screen would show of an object: its active state, tag, layer, position and angles,
    /// then the numbers, flags, text, vectors, colours and materials of each component's own type.
    /// </summary>
    static string Show(string name)
    {
        GameObject shown = GameObject.Find(name) ?? Host.Find(name) ?? throw new ArgumentException("no object named " + name);
        Transform t = shown.transform;
        string text = $"{shown.name}: active {shown.activeInHierarchy}, tag {shown.tag}, layer {shown.layer}, position {t.position}, angles {t.eulerAngles}";
        foreach (Component c in shown.GetComponents<Component>())
        {
            if (c is Transform) continue;
            var values = new List<string>();
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
            {
                const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(own)) Add(values, field.Name, field.GetValue(c));
                foreach (PropertyInfo property in type.GetProperties(own))
                    if (property.GetIndexParameters().Length == 0) Add(values, property.Name, property.GetValue(c));
            }
            text += "\n  " + c.GetType().Name + ": " + string.Join(", ", values);
        }
        return text;
    }

    static void Add(List<string> values, string name, object value)
    {
        if (value is Color c) values.Add(FormattableString.Invariant($"{name} RGBA({c.r:F3}, {c.g:F3}, {c.b:F3}, {c.a:F3})"));
        else if (value is Material m) values.Add(name + " " + m.name);
        else if (value is Vector3 || value is IConvertible) values.Add(name + " " + Convert.ToString(value, CultureInfo.InvariantCulture));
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
