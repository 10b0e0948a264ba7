/*
 * Holds the Title text of the name prompt shown after hatching, plus an egg reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameSelection : MonoBehaviour
{
    public Text Title;
    public EggBeingIncubated X;
}
