/*
 * Inventory entries and the item catalog. Both removals share Remove, which materializes the
 * matches with ToList before deleting, so the list is never changed while Where is still
 * enumerating it. The first matches in list order go. Fewer matches than amount removes only
 * those, and an amount of zero or less removes none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Inventory
{
    public List<InventoryEntry> Entries = new();

    public bool HasEntry(string code)
    {
        return Entries.Any(entry => entry.Code == code);
    }

    public static void RemoveItem(int amount, string code, int quality, string description, string contents, Inventory inventory)
    {
        // Matches on code, quality, description and contents together; null fields match only
        // null.
        Remove(amount, entry => entry.Code == code && entry.Quality == quality && entry.Description == description && entry.Contents == contents, inventory);
    }

    public static void RemoveItem(int amount, Item item, Inventory inventory)
    {
        Remove(amount, entry => entry.Code == item.Code, inventory);
    }

    private static void Remove(int amount, Func<InventoryEntry, bool> matches, Inventory inventory)
    {
        // For example, entries [A, B, A, A] with amount 2 for A become [B, A].
        inventory.Entries.Where(matches).Take(amount).ToList().ForEach(entry => inventory.Entries.Remove(entry));
    }
}

public class InventoryEntry
{
    public string Code;
    public string Name;
    public int Quality;
    public string Description;
    public string Contents;
}

public class Item
{
    private static readonly List<Item> Items = new[] { "JoyousCell", "TremorCell", "StrongCell", "EruptingCell", "GaleCell", "ViceCell", "BlastCell", "EchoCell" }
        .Select(code => new Item { Code = code }).ToList();
    public string Code;

    public static Item GetItem(string code)
    {
        // Gives null for a code outside the catalog.
        return Items.Find(item => item.Code == code);
    }
}

public enum ItemCategory
{
    All,
}
