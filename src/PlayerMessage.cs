/*
 * Shows one player message at a time: each call replaces the text. Instance is the last awakened
 * component, and Text must be set before any call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMessage : MonoBehaviour
{
    public static PlayerMessage Instance;
    public Text Text;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowMessage(string message)
    {
        Text.text = message;
    }
}
