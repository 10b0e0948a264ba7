/*
 * Save data tree that JsonUtility reads as a whole. Fields start filled, but NeoIncubator.Egg
 * starts null until an egg is placed. A new FarmStatus holds one empty Incubator. Egg Time counts
 * remaining frames.
 */
using System.Collections.Generic;

public class GameStatus
{
    public FarmStatus FarmStatus = new();
    public List<MonsterStats> MonstersExisted = new();
    public int CurrentID;
    public int CurrentTime;
    public Inventory Inventory = new();
}

public class FarmStatus
{
    public NeoIncubator NeoIncubator = new();
    public List<Incubator> Incubators = new() { new() };
}

public class NeoIncubator
{
    public EggBeingIncubated Egg;
    public bool Incubating;
}

public class Incubator
{
    public List<EggBeingIncubated> Eggs = new();
}

public class EggBeingIncubated
{
    public MonsterStats Monster;
    public int Time;
}
