using UnityEngine;

/// <summary>
/// One hole of a planet: how many hearts (strokes) it gives and the flag standing in its cup.
/// </summary>
public class HoleManager : MonoBehaviour
{
    public int Strokes = 3;
    public GameObject flagCurrent;
}
