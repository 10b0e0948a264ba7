// Plays Unity's part: builds the scenes, sends the engine's messages, turns typed lines into clicks.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the opening scene frame by frame until it switches to Farm. It then loads the saved game
// status from the JSON file named by the first argument, builds the farm, and reads one command
// per input line. Each command acts (open, select, pick, incubate, close or wait), then advances
// frames so the scripts' Update methods run. Each command then prints one summary line: window
// state, egg and parent sprites, progress, button label, player message, name prompt and item
// count.
Scenes.Opening();
// Spins until the active scene is named Farm; if nothing loads it, this loop never ends.
while (SceneManager.GetActiveScene().name != "Farm")
    Time.Frames(1);
Console.WriteLine($"{Time.time} s: scene {SceneManager.GetActiveScene().name} loaded");

// A missing argument throws IndexOutOfRangeException before anything else is built.
GameManager.Status = JsonUtility.FromJson<GameStatus>(File.ReadAllText(args[0]));
var ui = Scenes.Farm();
// An image with no sprite prints as "-".
string Name(Image image) => image.sprite?.name ?? "-";
for (string line; (line = Console.ReadLine()) != null;)
{
    var command = line.Split(' ');
    // The optional second word is a number: an entry index for pick, a frame count for wait. With
    // no number it is 1, so a bare "pick" selects the second entry. A non-numeric word makes
    // int.Parse throw.
    var n = command.Length > 1 ? int.Parse(command[1]) : 1;
    if (command[0] == "open")
        WindowController.Instance.ToggleNeoInucbatorUIWindow();
    if (command[0] == "select")
        ui.SelectEgg();
    if (command[0] == "pick")
        InventoryWindowManager.Instance.SelectEntry(n);
    if (command[0] == "incubate")
        ui.IncubateButton.Click();
    if (command[0] == "close")
        ui.Close();
    // Every line advances one frame, even an unknown command. "wait 5" advances five, and "wait 0"
    // advances none.
    Time.Frames(command[0] == "wait" ? n : 1);
    var button = ui.IncubateButton;
    // The label is the first child of the button. The name prompt's title is printed only while
    // NameSelection is active.
    Console.WriteLine($"{line}: open {ui.gameObject.activeSelf} | egg {Name(ui.EggImage)} | parents {Name(ui.Parent1)} {Name(ui.Parent2)} | {ui.ProgressBar.fillAmount:F2}"
        + $" | {button.transform.GetChild(0).GetComponent<Text>().text}{(button.enabled ? "" : " (disabled)")} | {PlayerMessage.Instance.Text.text}"
        + (ui.NameSelection.gameObject.activeSelf ? " | " + ui.NameSelection.Title.text : "") + $" | {GameManager.Status.Inventory.Entries.Count} items");
}

public static class Scenes
{
    public static void Opening()
    {
        // The wait and target scene are set before activation, so the script already has them when
        // SetActive sends OnEnable and Start.
        var opening = new GameObject("Opening").AddComponent<OpeningScript>();
        opening.WaitTime = 2;
        opening.SceneName = "Farm";
        opening.gameObject.SetActive(true);
    }

    /// <summary>
    /// Wires the farm by hand and activates only GameManager, WindowController and PlayerMessage,
    /// after every field is set. The incubator and inventory windows stay inactive until toggled.
    /// </summary>
    public static NeoIncubatorUI Farm()
    {
        var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        foreach (var species in Enum.GetNames(typeof(MonsterType)))
            gameManager.ItemIconDictionary.Icons.Add(new Sprite { name = species + "EggBigIcon" });
        var windows = new GameObject("WindowController").AddComponent<WindowController>();
        windows.InventoryWindow = new GameObject("InventoryWindow").AddComponent<InventoryWindowManager>().gameObject;
        var ui = new GameObject("NeoIncubatorWindow").AddComponent<NeoIncubatorUI>();
        windows.NeoIncubatorWindow = ui.gameObject;
        Image Image(string name) => new GameObject(name, ui.transform).AddComponent<Image>();
        ui.EggImage = Image("Egg");
        ui.Parent1 = Image("Parent1");
        ui.Parent2 = Image("Parent2");
        ui.ProgressBar = Image("ProgressBar");
        ui.IncubateButton = new GameObject("IncubateButton", ui.transform).AddComponent<Button>();
        // Button.Click calls this only while the button is enabled.
        ui.IncubateButton.onClick = ui.Incubate;
        // Must stay the button's first child, because the label is read through GetChild(0).
        new GameObject("Label", ui.IncubateButton.transform).AddComponent<Text>();
        ui.NameSelection = new GameObject("NameSelection", ui.transform).AddComponent<NameSelection>();
        ui.NameSelection.Title = new GameObject("Title", ui.NameSelection.transform).AddComponent<Text>();
        var message = new GameObject("PlayerMessage").AddComponent<PlayerMessage>();
        message.Text = message.gameObject.AddComponent<Text>();
        gameManager.gameObject.SetActive(true);
        windows.gameObject.SetActive(true);
        message.gameObject.SetActive(true);
        return ui;
    }
}
