/*
 * SelectEntry acts only while the neo incubator is waiting for a pick. It clears that flag,
 * toggles the inventory window and hands the chosen entry to the incubator UI. Listed must first
 * be set by SelectCategory. It is the inventory's own list, so removals show in it.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryWindowManager : MonoBehaviour
{
    public static InventoryWindowManager Instance;
    public List<InventoryEntry> Listed;

    private void Awake()
    {
        Instance = this;
    }

    public void SelectCategory(ItemCategory category)
    {
        Listed = GameManager.Status.Inventory.Entries;
    }

    public void SelectEntry(int index)
    {
        if (GameManager.Instance.NeoIncubatorActive)
        {
            GameManager.Instance.NeoIncubatorActive = false;
            WindowController.Instance.ToggleInventoryWindow(null);
            NeoIncubatorUI.Instance.SetEgg(Listed[index]);
        }
    }
}
