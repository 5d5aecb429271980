/*
 * Asset listing a solar system's planets, each with its objects and star counts, plus the sun art.
 */
using UnityEngine;

[System.Serializable]
public class SolarSystemData : ScriptableObject 
{
		[System.Serializable]
		public class PlanetData
		{
			public string PlanetName;
			public GameObject PlanetObj;
			public GameObject MapPreview;
			public int Stars = 0;
			public int StarsToUnlock = 0;
		}

	public PlanetData[] Planets;
    public GameObject SunArt;
}
