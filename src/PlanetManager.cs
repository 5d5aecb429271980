using System;
using UnityEngine;

/// <summary>
/// The root of a planet prefab: its holes, its flag, the stars it needs to unlock, the tutorial objects and
/// the obstacles that a retry turns back on.
/// </summary>
public class PlanetManager : MonoBehaviour
{
    [Serializable]
    public class HoleData
    {
        public HoleManager holeManager;
        public GameObject HoleStartPosition;
        public MeshFilter Course;
    }

    public HoleData[] holeData;
    public GameObject Flag;
    public int StarsUnlock;

    public Animator TutorialAnim;
    public GameObject TutorialObjects;
    public Transform iPhone;

    public GameObject[] Obsticles;

    public void TurnOnObsticles()
    {
        for (int i = 0; i < Obsticles.Length; i++)
        {
            Obsticles[i].SetActive(true);
            foreach (Collider coll in Obsticles[i].GetComponentsInChildren<Collider>(true))
            {
                coll.enabled = true;
            }
        }
    }
}
