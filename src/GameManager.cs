/*
 * Holds the static game status and the per-species tables. Status outlives any GameManager object,
 * while Instance is whichever one awoke last. Each frame, Update adds one to the clock and counts
 * the incubating egg's remaining time down to zero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public static GameStatus Status = new();
    /// <summary>
    /// Indexed by (int)MonsterType, so rows must stay in enum order Chimera, Crab, Wolf.
    /// </summary>
    public static readonly (string[] Abilities, string[] Traits)[] Species =
    {
        (new[] { "Flame Breath", "Triple Bite" }, new[] { "Three-Headed", "Fierce" }),
        (new[] { "Pinch", "Shell Guard" }, new[] { "Armored", "Sidestepper" }),
        (new[] { "Bite", "Howl" }, new[] { "Pack Hunter", "Keen Nose" }),
    };
    /// <summary>
    /// Indexed by (int)Gender, in the order Male, Female, Other.
    /// </summary>
    private static readonly string[][] Names = { new[] { "Rex", "Fang" }, new[] { "Luna", "Nyx" }, new[] { "Pip", "Ash" } };
    public ItemIconDictionary ItemIconDictionary = new();
    public bool NeoIncubatorActive;
    public int IncubatorID;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        Status.CurrentTime++;
        var neoIncubator = Status.FarmStatus.NeoIncubator;
        // The egg is read only while Incubating, and its countdown stops at 0.
        if (neoIncubator.Incubating && neoIncubator.Egg.Time > 0)
        {
            neoIncubator.Egg.Time--;
        }
    }

    public static void SetAbilitesBySpecies(ref MonsterStats monster)
    {
        // ToList copies the table's array, so later edits to a monster's abilities leave the table
        // unchanged.
        monster.Abilities = Species[(int)monster.Type].Abilities.ToList();
    }

    public static void SetBloodlineBySpecies(ref MonsterStats monster)
    {
        monster.Bloodline = monster.Type;
    }

    public static string RandomName(Gender gender)
    {
        return MonsterMixer.Draw(Names[(int)gender]);
    }
}

public class ItemIconDictionary
{
    public List<Sprite> Icons = new();

    public Sprite Get(string name)
    {
        // Returns null when no icon has that name.
        return Icons.Find(icon => icon.name == name);
    }
}
