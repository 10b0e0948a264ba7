/*
 * Monster record that round-trips through JSON; in the tests an egg entry's Contents holds one.
 * Parent1 and Parent2 hold monster IDs, and a wild egg has Parent1 of -1. Lineage links monsters
 * by ID through Relationship.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterStats
{
    public int ID;
    public string Name;
    public MonsterType Type;
    public Gender Gender;
    public int Level;
    public MonsterStatus Status;
    public int BaseDomesticity;
    public int EggIncubateLength;
    public int BrithDate;
    public int Parent1;
    public int Parent2;
    public MonsterType Bloodline;
    public List<string> Abilities = new();
    public List<string> SpeciesTraits = new();
    public List<string> BloodlineTraits = new();
    public List<string> CommonTraits = new();
    public Profile Profile = new();
    public Ancestry Ancestry = new();
    public Lineage Lineage = new();

    public static string ToJSON(MonsterStats monster)
    {
        return JsonUtility.ToJson(monster);
    }

    public static MonsterStats ParseToClass(string json)
    {
        return JsonUtility.FromJson<MonsterStats>(json);
    }
}

public class Profile
{
    /// <summary>
    /// The tests read parent pictures from this sprite's name.
    /// </summary>
    public Sprite Protrait;
}

public class Ancestry
{
    public List<int> Ancestors = new();
}

public class Lineage
{
    public List<Relationship> DirectFamily = new();
    public List<Relationship> Mates = new();
}

public class Relationship
{
    /// <summary>
    /// The other monster's ID; IsChild is true when that monster is the child, as for a hatchling
    /// of ID 2 in its parents' DirectFamily.
    /// </summary>
    public int ID;
    public bool IsChild;

    public Relationship(int id, bool isChild)
    {
        ID = id;
        IsChild = isChild;
    }
}

/// <summary>
/// Order matters: species rows and icon names depend on these values.
/// </summary>
public enum MonsterType
{
    Chimera,
    Crab,
    Wolf,
}

public enum Gender
{
    Male,
    Female,
    Other,
}

public enum MonsterStatus
{
    Idle,
}
