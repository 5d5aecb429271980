using System;
using UnityEngine;

/// <summary>
/// The loaded planet and the hole chosen on it. PlanetsInfo[0] is the planet now under this object;
/// CurrentHole is 0-9 on the planet and ActualHoleNumber (planet * 10 + CurrentHole + 1) indexes PlayersData.
/// </summary>
public class UniverseData : MonoBehaviour
{
    [Serializable]
    public class PlanetInfo
    {
        public GameObject gameObject;
        public PlanetManager data;
    }

    private static UniverseData s_instance;
    public static UniverseData Instance
    {
        get { return s_instance; }
    }

    public int CurrentPlanet;
    public int CurrentHole;
    public int ActualHoleNumber;
    public PlanetInfo[] PlanetsInfo = new PlanetInfo[1];

    void Awake()
    {
        s_instance = this;
        FindPlanet();
    }

    void FindPlanet()
    {
        PlanetManager planet = GetComponentInChildren<PlanetManager>();
        PlanetsInfo[0].data = planet;
        PlanetsInfo[0].gameObject = planet != null ? planet.gameObject : null;
    }

    // After the planet was changed from the galaxy: its world map from the first hole.
    public void GetPlanetData()
    {
        FindPlanet();
        CurrentHole = 0;
        PuttPuttWorld.Instance.worldRotater.SetWorldMap2D();
        PuttPuttWorld.Instance.SetCurretHoleInfo();
        PuttPuttWorld.Instance.SaveGameData();
    }

    // After the title screen: the world map of the last planet, at the last hole played.
    public void GetPlanetDataOnStart()
    {
        FindPlanet();
        PuttPuttWorld.Instance.GetCurrentHoleInfo();
        PuttPuttWorld.Instance.worldRotater.SetWorldMap2D();
        UIMain.Instance.TweenInPlanetScreen();
    }

    public PlanetManager GetPlanetManager()
    {
        return PlanetsInfo[0].data;
    }

    public MeshFilter GetCourseMesh()
    {
        return PlanetsInfo[0].data.holeData[CurrentHole].Course;
    }
}
