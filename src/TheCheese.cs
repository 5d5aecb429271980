/*
 * Holds inspector references to planet managers, putt controls and two texts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TheCheese : MonoBehaviour
{
    public PlanetManager[] planetManager;
    public PuttControls[] Controlls;
    public Text powerTxt;
    public Text phydecayTxt;


}
