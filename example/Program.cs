/*
 * Runs the game's two scripts from the console by playing the engine's part. It builds the scene
 * objects the scripts look up, then sends Awake and Start once. For each input line it relays a
 * recognised button click, runs one Update, and prints every label's text and the image's scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: builds what the scene holds, calls the scripts as the engine does,
// relays typed button clicks and prints what the screen shows.
public static class Program
{
    public static readonly string[] Labels = { "CureCost", "VaccineCost", "TreatmentCenterCost",
        "NumberOfCentersLabel", "PercentOfCureDone", "PercentOfVaccineDone", "MoneyValue",
        "InfectedValue", "DeadValue" };
    static readonly string[] Buttons = { "cureResearch", "vaccineResearch", "createResearchCenter" };

    // Returns the object that carries the two scripts.
    public static GameObject BuildScene()
    {
        GameObject panel = new GameObject("Panel");
        // The Canvas/Panel/Image chain lets the image be found by path, while each label is a root
        // object found by its name alone.
        panel.transform.parent = new GameObject("Canvas").transform;
        new GameObject("Image").transform.parent = panel.transform;
        foreach (string label in Labels)
        {
            new GameObject(label).AddComponent<Text>();
        }
        GameObject game = new GameObject("Game");
        // Both scripts sit on one object, so one SendMessage reaches each, in the order they are
        // added here.
        game.AddComponent<NewBehaviourScript>();
        game.AddComponent<DiseaseController>();
        return game;
    }

    public static void Main()
    {
        GameObject game = BuildScene();
        game.SendMessage("Awake");
        game.SendMessage("Start");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string button = line.Trim();
            // Any other line, blank ones included, only advances a frame; a click is sent before
            // Update so that the same frame sees it.
            if (Array.IndexOf(Buttons, button) >= 0)
            {
                game.SendMessage(button);
            }
            game.SendMessage("Update");
            foreach (string label in Labels)
            {
                Console.Write(label + " " + GameObject.Find(label).GetComponentInChildren<Text>().text + "  ");
            }
            Vector3 scale = GameObject.Find("Canvas/Panel/Image").transform.localScale;
            Console.WriteLine($"Image {scale.x} {scale.y} {scale.z}");
        }
    }
}
