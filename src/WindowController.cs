/*
 * Shows and hides the inventory and neo-incubator windows by flipping their active state, so a
 * toggle opens a closed window and closes an open one. onOpened runs only when the inventory opens
 * and may be null. Both window fields must be set first.
 */
using System;
using UnityEngine;

public class WindowController : MonoBehaviour
{
    public static WindowController Instance;
    public GameObject InventoryWindow;
    public GameObject NeoIncubatorWindow;

    private void Awake()
    {
        Instance = this;
    }

    public void ToggleInventoryWindow(Action onOpened)
    {
        InventoryWindow.SetActive(!InventoryWindow.activeSelf);
        if (InventoryWindow.activeSelf)
        {
            onOpened?.Invoke();
        }
    }

    public void ToggleNeoInucbatorUIWindow()
    {
        NeoIncubatorWindow.SetActive(!NeoIncubatorWindow.activeSelf);
    }
}
