/*
 * Random trait and gender helpers. Each trait draw appends one pick from the species row chosen by
 * Bloodline or Type, then returns the same object. Chimera and Crab always get Gender.Other. Wolf
 * gets Male or Female with even odds, since Range excludes its upper bound.
 */
using UnityEngine;

public static class MonsterMixer
{
    private static readonly string[] CommonTraits = { "Brave", "Curious", "Gentle", "Lazy" };

    public static MonsterStats GenerateNewBloodlineTraits(MonsterStats monster)
    {
        monster.BloodlineTraits.Add(Draw(GameManager.Species[(int)monster.Bloodline].Traits));
        return monster;
    }

    public static MonsterStats GenerateNewTraits(MonsterStats monster)
    {
        monster.SpeciesTraits.Add(Draw(GameManager.Species[(int)monster.Type].Traits));
        monster.CommonTraits.Add(Draw(CommonTraits));
        return monster;
    }

    public static Gender DetermineGender(MonsterType type)
    {
        if (type == MonsterType.Chimera || type == MonsterType.Crab)
        {
            return Gender.Other;
        }
        return Random.Range(0, 2) == 0 ? Gender.Male : Gender.Female;
    }

    public static string Draw(string[] choices)
    {
        // An empty array throws here, because Range(0, 0) gives index 0.
        return choices[Random.Range(0, choices.Length)];
    }
}
