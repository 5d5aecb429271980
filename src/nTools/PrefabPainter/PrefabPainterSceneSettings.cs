/*
 * Scene component holding one parent GameObject reference for prefabs.
 */
using UnityEngine;

namespace nTools.PrefabPainter

{
    public class PrefabPainterSceneSettings : MonoBehaviour
    {

        public GameObject parentForPrefabs;
    }

}
