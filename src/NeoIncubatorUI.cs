/*
 * Drives the window for a single-egg incubator that needs eight kinds of cell item. Choosing an
 * egg from the inventory calls SetEgg, which builds or reuses the egg's monster data and stores it
 * as the farm's incubator egg. Incubate then works in two phases: first it starts incubation and
 * spends the items, and later it hatches the egg and hands it to the naming dialog. Update
 * switches the one button between these phases from the shared incubator state, so Incubate
 * depends on Update having enabled the button only when its current phase is valid.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class NeoIncubatorUI : MonoBehaviour
{
    /// <summary>
    /// Set on every enable so other code can reach the open window.
    /// </summary>
    public static NeoIncubatorUI Instance;
    public Image EggImage;
    public Image Parent1;
    public Image Parent2;
    public Image ProgressBar;
    public Button IncubateButton;
    public bool EggSelected;
    public NameSelection NameSelection;

    private InventoryEntry eggEntry;

    private void OnEnable()
    {
        Instance = this;
        Refresh();
    }

    /// <summary>
    /// Redraws the window from the saved incubator state rather than from fields on this component,
    /// so it also matches an egg restored from a save. It hides the naming dialog as its first
    /// step.
    /// </summary>
    public void Refresh()
    {
        NameSelection.gameObject.SetActive(false);
        if(GameManager.Status.FarmStatus.NeoIncubator.Egg == null)
        {
            Parent1.sprite = null;
            Parent1.color = Color.clear;
            Parent2.sprite = null;
            Parent2.color = Color.clear;
            ProgressBar.fillAmount = 0;
            EggImage.sprite = null;
            EggImage.color = Color.clear;
        }
        else
        {
            // A parent ID of -1 means no known parent; any other value is used directly as an
            // index into MonstersExisted.
            if(GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.Parent1 != -1)
            {
                Parent1.sprite = GameManager.Status.MonstersExisted[GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.Parent1].Profile.Protrait;
                Parent1.color = Color.white;
            }
            else
            {
                Parent1.sprite = null;
                Parent1.color = Color.clear;
            }
            if (GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.Parent2 != -1)
            {
                Parent2.sprite = GameManager.Status.MonstersExisted[GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.Parent2].Profile.Protrait;
                Parent2.color = Color.white;
            }
            else
            {
                Parent2.sprite = null;
                Parent2.color = Color.clear;
            }
            EggImage.sprite = GameManager.Instance.ItemIconDictionary.Get(GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.Type + "EggBigIcon");
            EggImage.color = Color.white;
            // The bar is the ratio of two Normalize results taken over a 0 to 2880 range, one for
            // the time left and one for the egg's full length.
            ProgressBar.fillAmount = GameManager.Status.FarmStatus.NeoIncubator.Egg.Time.Normalize(2880, 0, 0, 1) / GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.EggIncubateLength.Normalize(0, 2880, 0, 1);
        }
    }

    /// <summary>
    /// The flag is set before the inventory opens, and the callback runs once the window is shown
    /// so that every item category is listed.
    /// </summary>
    public void SelectEgg()
    {
        GameManager.Instance.NeoIncubatorActive = true;
        WindowController.Instance.ToggleInventoryWindow(() => { InventoryWindowManager.Instance.SelectCategory(ItemCategory.All); });
    }

    /// <summary>
    /// Shows the chosen egg and stores it as the incubator egg right away, while Incubating stays
    /// false, so Update shows the Incubate or Not enough Essence state.
    /// </summary>
    public void SetEgg(InventoryEntry Egg)
    {
        EggSelected = true;
        EggImage.sprite = GameManager.Instance.ItemIconDictionary.Get(Egg.Code + "BigIcon");
        EggImage.color = Color.white;
        var incubated = new EggBeingIncubated();
        var rand = new System.Random();
        // An egg with no stored contents has no parents, so a wild monster is rolled for it here.
        // The species comes from the item name with "Egg" removed and trimmed, and Enum.Parse
        // throws if that text is not a MonsterType name.
        if(Egg.Contents.IsNullOrEmpty())
        {
            var stats = new MonsterStats
            {
                Level = 1,
                Status = MonsterStatus.Idle,
                Type = (MonsterType)Enum.Parse(typeof(MonsterType), Egg.Name.Replace("Egg", string.Empty).TrimWhiteSpace()),
                Gender = rand.NextDouble() < 0.5 ? Gender.Male : Gender.Female,
                EggIncubateLength = 2880,
            };
            // These two species never get a male or female gender here.
            if (stats.Type == MonsterType.Chimera || stats.Type == MonsterType.Crab)
            {
                stats.Gender = Gender.Other;
            }
            stats.Parent1 = -1;
            stats.Parent2 = -1;
            // The integer overload excludes the maximum, so this gives 35 to 49.
            stats.BaseDomesticity = UnityEngine.Random.Range(35, 50);
            GameManager.SetAbilitesBySpecies(ref stats);
            GameManager.SetBloodlineBySpecies(ref stats);
            stats = MonsterMixer.GenerateNewBloodlineTraits(stats);
            stats = MonsterMixer.GenerateNewTraits(stats);
            // Writing the JSON back onto the entry means selecting the same entry again reuses
            // this monster, and Incubate's removal matches on these contents.
            Egg.Contents = MonsterStats.ToJSON(stats);
        }
        var monster = MonsterStats.ParseToClass(Egg.Contents);
        incubated.Monster = monster;
        // The countdown starts at the egg's full incubation length.
        incubated.Time = monster.EggIncubateLength;
        eggEntry = Egg;
        GameManager.Status.FarmStatus.NeoIncubator.Egg = incubated;
        if (monster.Parent1 != -1)
        {
            Parent1.sprite = GameManager.Status.MonstersExisted[monster.Parent1].Profile.Protrait;
            Parent1.color = Color.white;
        }
        else
        {
            Parent1.sprite = null;
            Parent1.color = Color.clear;
        }
        if (monster.Parent2 != -1)
        {
            Parent2.sprite = GameManager.Status.MonstersExisted[monster.Parent2].Profile.Protrait;
            Parent2.color = Color.white;
        }
        else
        {
            Parent2.sprite = null;
            Parent2.color = Color.clear;
        }
    }

    /// <summary>
    /// This method acts on the same button in both phases. When nothing is incubating it starts
    /// incubation and takes the egg plus one of each of the eight cells. Otherwise it treats the
    /// egg as ready to hatch.
    /// </summary>
    public void Incubate()
    {
        if (!GameManager.Status.FarmStatus.NeoIncubator.Incubating)
        {
            GameManager.Status.FarmStatus.NeoIncubator.Incubating = true;
            EggSelected = false;
            Inventory.RemoveItem(1, eggEntry.Code, eggEntry.Quality, eggEntry.Description, eggEntry.Contents, GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("JoyousCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("TremorCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("StrongCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("EruptingCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("GaleCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("ViceCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("BlastCell"), GameManager.Status.Inventory);
            Inventory.RemoveItem(1, Item.GetItem("EchoCell"), GameManager.Status.Inventory);
        }
        else
        {
            // Hatch phase: Update only enables the button here once the egg's Time has reached
            // zero or below.
            var newMonster = GameManager.Status.FarmStatus.NeoIncubator.Egg;
            PlayerMessage.Instance.ShowMessage("A new monster was born");
            // Gender is rolled again here, replacing the value set in SetEgg.
            newMonster.Monster.Gender = MonsterMixer.DetermineGender(newMonster.Monster.Type);
            var monsterName = GameManager.RandomName(newMonster.Monster.Gender);
            // The suffix is the number of existing monsters whose name starts with the same base
            // name and a space, passed through ToRoman.
            newMonster.Monster.Name = monsterName + " " + GameManager.Status.MonstersExisted.Count(m => m.Name.StartsWith(monsterName + " ")).ToRoman();
            newMonster.Monster.Level = 1;
            // The ID must be set before SetFamilyTree, which records this ID in each parent's
            // family list. CurrentID is only advanced after that.
            newMonster.Monster.ID = GameManager.Status.CurrentID;
            newMonster.Monster.BrithDate = GameManager.Status.CurrentTime;
            newMonster = SetFamilyTree(newMonster);
            // Removes any repeated trait entries left by breeding or generation.
            newMonster.Monster.SpeciesTraits = newMonster.Monster.SpeciesTraits.Distinct().ToList();
            newMonster.Monster.BloodlineTraits = newMonster.Monster.BloodlineTraits.Distinct().ToList();
            newMonster.Monster.CommonTraits = newMonster.Monster.CommonTraits.Distinct().ToList();
            GameManager.Status.CurrentID++;
            GameManager.Status.FarmStatus.Incubators[GameManager.Instance.IncubatorID].Eggs.Remove(newMonster);
            // For Gender.Other the title omits the gender word.
            var gen = newMonster.Monster.Gender == Gender.Male ? "Male " : "Female ";
            if (newMonster.Monster.Gender == Gender.Other)
                gen = string.Empty;
            // Parent names are only added when both parents are known.
            if (newMonster.Monster.Parent1 == -1 || newMonster.Monster.Parent2 == -1)
            {
                NameSelection.Title.text = "Choose a " + gen + "name for a " + newMonster.Monster.Type;
            }
            else
            {
                NameSelection.Title.text = "Choose a " + gen + "name for a " + newMonster.Monster.Type + ", who is a child of " + GameManager.Status.MonstersExisted[newMonster.Monster.Parent1].Name + " & " + GameManager.Status.MonstersExisted[newMonster.Monster.Parent2].Name;
            }
            // The dialog receives the hatched egg before the incubator state is cleared.
            NameSelection.X = newMonster;
            GameManager.Status.FarmStatus.NeoIncubator.Egg = null;
            GameManager.Status.FarmStatus.NeoIncubator.Incubating = false;
            // Refresh hides the naming dialog, so the dialog must be shown after it.
            Refresh();
            NameSelection.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every frame and picks the button's label and enabled state. The order is: an incubating
    /// egg (Hatch or Incubating); then all eight cells plus a selected egg (Incubate); then a
    /// selected egg without all cells; and otherwise a prompt to pick an egg.
    /// </summary>
    private void Update()
    {
        if (GameManager.Status.FarmStatus.NeoIncubator.Egg != null && GameManager.Status.FarmStatus.NeoIncubator.Incubating)
        {
            ProgressBar.fillAmount = GameManager.Status.FarmStatus.NeoIncubator.Egg.Time.Normalize(2880, 0, 0, 1) / GameManager.Status.FarmStatus.NeoIncubator.Egg.Monster.EggIncubateLength.Normalize(0, 2880, 0, 1);
            if (GameManager.Status.FarmStatus.NeoIncubator.Egg.Time <= 0)
            {
                this.IncubateButton.enabled = true;
                IncubateButton.transform.GetChild(0).GetComponent<Text>().text = "Hatch";
            }
            else
            {
                this.IncubateButton.enabled = false;
                IncubateButton.transform.GetChild(0).GetComponent<Text>().text = "Incubating";
            }
        }
        else if (GameManager.Status.Inventory.HasEntry("JoyousCell") &&
                    GameManager.Status.Inventory.HasEntry("TremorCell") &&
                    GameManager.Status.Inventory.HasEntry("StrongCell") &&
                    GameManager.Status.Inventory.HasEntry("EruptingCell") &&
                    GameManager.Status.Inventory.HasEntry("GaleCell") &&
                    GameManager.Status.Inventory.HasEntry("ViceCell") &&
                    GameManager.Status.Inventory.HasEntry("BlastCell") &&
                    GameManager.Status.Inventory.HasEntry("EchoCell") &&
                    EggSelected)
        {
            this.IncubateButton.enabled = true;
            IncubateButton.transform.GetChild(0).GetComponent<Text>().text = "Incubate";
        }
        else if (EggSelected)
        {
            this.IncubateButton.enabled = false;
            IncubateButton.transform.GetChild(0).GetComponent<Text>().text = "Not enough Essence";
        }
        else
        {
            this.IncubateButton.enabled = false;
            IncubateButton.transform.GetChild(0).GetComponent<Text>().text = "Select an Egg";
        }
    }

    /// <summary>
    /// Links the new monster to each known parent. It copies that parent's ancestors and adds the
    /// parent itself, and it records a child/parent relationship in both directions. When both
    /// parents are known, it also records them as each other's mates, and this happens on every
    /// hatch.
    /// </summary>
    private EggBeingIncubated SetFamilyTree(EggBeingIncubated x)
    {
        if (x.Monster.Parent1 != -1)
        {
            x.Monster.Ancestry.Ancestors.AddRange(GameManager.Status.MonstersExisted[x.Monster.Parent1].Ancestry.Ancestors);
            x.Monster.Ancestry.Ancestors.Add(x.Monster.Parent1);
            x.Monster.Lineage.DirectFamily.Add(new Relationship(x.Monster.Parent1, false));
            GameManager.Status.MonstersExisted[x.Monster.Parent1].Lineage.DirectFamily.Add(new Relationship(x.Monster.ID, true));
        }

        if (x.Monster.Parent2 != -1)
        {
            x.Monster.Ancestry.Ancestors.AddRange(GameManager.Status.MonstersExisted[x.Monster.Parent2].Ancestry.Ancestors);
            x.Monster.Ancestry.Ancestors.Add(x.Monster.Parent2);
            x.Monster.Lineage.DirectFamily.Add(new Relationship(x.Monster.Parent2, false));
            GameManager.Status.MonstersExisted[x.Monster.Parent2].Lineage.DirectFamily.Add(new Relationship(x.Monster.ID, true));
        }
        if (x.Monster.Parent1 != -1 && x.Monster.Parent2 != -1)
        {
            GameManager.Status.MonstersExisted[x.Monster.Parent1].Lineage.Mates.Add(new Relationship(x.Monster.Parent2, false));
            GameManager.Status.MonstersExisted[x.Monster.Parent2].Lineage.Mates.Add(new Relationship(x.Monster.Parent1, false));
        }
        return x;
    }

    public void Close()
    {
        WindowController.Instance.ToggleNeoInucbatorUIWindow();
    }
}
