/*
 * xUnit tests that drive the scripts through the engine stub. Open reloads the Farm scene, which
 * clears objects and pending Invokes. It then reads the example save, optionally replaces the
 * first entry's contents, builds the UI, opens the window and runs a frame. Pick asks for an egg
 * and chooses entry 0. The tests share static state such as GameManager.Status, Time.time and the
 * Instance fields, so each test rebuilds it with Open.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    private NeoIncubatorUI ui;

    private string Label => ui.IncubateButton.transform.GetChild(0).GetComponent<Text>().text;
    private List<InventoryEntry> Entries => GameManager.Status.Inventory.Entries;

    private void Open(string eggContents = null)
    {
        SceneManager.LoadScene("Farm");
        // The path climbs four folders from the test run directory to the example save.
        GameManager.Status = JsonUtility.FromJson<GameStatus>(File.ReadAllText("../../../../example/save.json"));
        // Null contents make the pick create a new monster, which then is written back here as
        // JSON.
        Entries[0].Contents = eggContents;
        ui = Scenes.Farm();
        WindowController.Instance.ToggleNeoInucbatorUIWindow();
        Time.Frames(1);
    }

    private void Pick()
    {
        ui.SelectEgg();
        InventoryWindowManager.Instance.SelectEntry(0);
        Time.Frames(1);
    }

    [Fact]
    public void OpeningLoadsTheSceneAfterItsWait()
    {
        SceneManager.LoadScene("Opening");
        Scenes.Opening();
        // Three frames of 0.5 s fall short of WaitTime 2, and the fourth frame reaches it.
        Time.Frames(3);
        Assert.Equal("Opening", SceneManager.GetActiveScene().name);
        Time.Frames(1);
        Assert.Equal("Farm", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WildEggGetsANewMonsterOfItsSpecies()
    {
        Open();
        Pick();
        var monster = MonsterStats.ParseToClass(Entries[0].Contents);
        Assert.Equal((MonsterType.Wolf, -1), (monster.Type, monster.Parent1));
        Assert.InRange(monster.BaseDomesticity, 35, 49);
        Assert.All(new[] { monster.Abilities, monster.SpeciesTraits, monster.BloodlineTraits, monster.CommonTraits }, Assert.NotEmpty);
        Assert.Equal("WolfEggBigIcon", ui.EggImage.sprite.name);
    }

    [Fact]
    public void CloseClosesTheWindowAndOpeningAnEmptyIncubatorClearsIt()
    {
        Open();
        Pick();
        ui.Close();
        Assert.False(ui.gameObject.activeSelf);
        GameManager.Status.FarmStatus.NeoIncubator.Egg = null;
        WindowController.Instance.ToggleNeoInucbatorUIWindow();
        Assert.Equal((null, Color.clear), (ui.EggImage.sprite, ui.EggImage.color));
    }

    [Fact]
    public void ButtonFollowsTheEggAndTheCellsAndIncubatingTakesThem()
    {
        Open();
        // Dropping the ninth saved entry leaves too few cells; adding one EchoCell back restores
        // Incubate.
        Entries.RemoveAt(8);
        Time.Frames(1);
        Assert.Equal("Select an Egg", Label);
        Pick();
        Assert.Equal("Not enough Essence", Label);
        Entries.Add(new InventoryEntry { Code = "EchoCell" });
        Time.Frames(1);
        Assert.Equal("Incubate", Label);
        // A spare cell: after incubating takes what it needs and the egg, it is the only entry
        // left.
        Entries.Add(new InventoryEntry { Code = "EchoCell" });
        ui.IncubateButton.Click();
        Assert.Equal("EchoCell", Assert.Single(Entries).Code);
        // 1440 frames is half of the egg's 2880, so progress shows 0.50 and the button stays
        // disabled until hatch time.
        Time.Frames(1440);
        Assert.Equal(("Incubating", false, "0.50"), (Label, ui.IncubateButton.enabled, ui.ProgressBar.fillAmount.ToString("F2")));
        Time.Frames(1440);
        Assert.Equal(("Hatch", true), (Label, ui.IncubateButton.enabled));
    }

    [Fact]
    public void HatchingABredEggNamesItsParentsAndJoinsTheirFamily()
    {
        // A bred wolf egg whose parents have IDs 0 and 1.
        Open(MonsterStats.ToJSON(new MonsterStats { Type = MonsterType.Wolf, EggIncubateLength = 2880, Parent1 = 0, Parent2 = 1 }));
        // The hatchling should take ID 2, leaving the counter at 3.
        GameManager.Status.CurrentID = 2;
        foreach (var name in new[] { "Rex", "Luna" })
            GameManager.Status.MonstersExisted.Add(new MonsterStats { Name = name, Profile = { Protrait = new Sprite { name = name } } });
        Pick();
        Assert.Equal(("Rex", "Luna"), (ui.Parent1.sprite.name, ui.Parent2.sprite.name));
        ui.IncubateButton.Click();
        Time.Frames(2880);
        // The click after the egg hatches opens the name prompt.
        ui.IncubateButton.Click();
        Assert.True(ui.NameSelection.gameObject.activeSelf);
        Assert.EndsWith("name for a Wolf, who is a child of Rex & Luna", ui.NameSelection.Title.text);
        Assert.Equal((2, 3), (ui.NameSelection.X.Monster.ID, GameManager.Status.CurrentID));
        var (rex, luna) = (GameManager.Status.MonstersExisted[0].Lineage, GameManager.Status.MonstersExisted[1].Lineage);
        // Rex gains child 2 and mate 1, and Luna gains mate 0 and child 2.
        Assert.Equal((2, true, 1, 0, 2), (rex.DirectFamily[0].ID, rex.DirectFamily[0].IsChild, rex.Mates[0].ID, luna.Mates[0].ID, luna.DirectFamily[0].ID));
    }
}
