/*
 * Asset describing one club: prefab, store preview, aim mesh, visibility flag, swing sound and
 * power type.
 */
using UnityEngine;

[System.Serializable]
public class ClubData : ScriptableObject 
{
    public enum Powers { normal, hearts, stars };
    

    public string objectName;
	public GameObject Prefab;
	public GameObject StorePreview;
	public MeshRenderer aimMesh;
	public bool Visible;
    public AudioClip SwooshSound;
    public Powers PowerType;   
}
