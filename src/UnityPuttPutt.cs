using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UnityPuttPutt : MonoBehaviour
{

    public bool AR_VR = true; // if false -> 2D mode
    public Material SkyAR;
    public Material Sky2d;
    //AR and non AR toggle
    public Toggle ARToggle;
    public Text ToggleText;

    public enum ScreenRation
    {
        Ratio3_2 = 0,
        Ratio16_9,
        Ratio19_5,

    };

    public Canvas TimeAttack;

    //camera that is attached to the barrel
    public Camera ContentCam;

    //orbital camera for simulator and non AR
    public Camera SpaceCamera;

    //orbital cam distances    
    public float DistanceGalaxy;
    public float DistanceMap;
    public float DistancePlay;

    //stuff to transfer data between orbital camera target object and content cameratarget object
    public Transform EditorTarget;
    public Transform LockTarget;
    public Transform ARTarget;
    public Transform ARLockTarget;
    public WorldRotater WR;
    //array of things to deactivate 
    public GameObject[] ARObjects;
    public SpaceCamera SpaceCam;

    //billboards to change camera
    public CameraFacingBillboard[] cfb;





    private void Awake()
    {
        ChangeMode(true);
    }

    public void CheckDevice()
    {
    }


    //returns the camera of the current mode
    public Camera ReturnCurrentCamera()
    {

        if (AR_VR)
        {
            return ContentCam;
        }
        else
        {
            return SpaceCamera;
        }

    }

    public void ChangeMode(bool mode)
    {
        AR_VR = mode;

        //2d mode -> turn off space stuff and move get rid of aR content
        if (mode == false)
        {

            WR.distanceGalaxy = DistanceGalaxy;
            WR.distanceMap = DistanceMap;
            WR.DistancePlay = DistancePlay;

            TimeAttack.worldCamera = SpaceCamera;
            for (var i = 0; i < ARObjects.Length; i++)
            {
                ARObjects[i].SetActive(false);
            }


            //camera setting
            WR.Cam = SpaceCam.GetComponent<Camera>();
            for (var i = 0; i < cfb.Length; i++)
            {
                cfb[i].m_Camera = SpaceCamera;
            }

            //transfer variables to currrent camera
            WR.target = EditorTarget;
            WR.lockTarget = LockTarget;


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
            {

                WR.SetWorldMap2D();
            }


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
            {


                WR.SetGalaxyMap();
            }


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.AsteroidMap)
            {
                WR.SetAsteroidMap();
            }


            SpaceCam.gameObject.SetActive(true);

            //change game view to 2d
            PuttControls.Instance.contentCam = SpaceCamera;
            ToggleText.text = "2d";

            PuttPuttWorld.Instance.worldRotater.QuickLevelCheck();

            PuttPuttWorld.Instance.YoutubePlayBack.mainCamera = SpaceCamera;


        }


        if (mode == true)
        {

            TimeAttack.worldCamera = ContentCam;

            for (var i = 0; i < ARObjects.Length; i++)
            {
                ARObjects[i].SetActive(true);
            }


            //camera setting

            WR.Cam = ContentCam;
            for (var i = 0; i < cfb.Length; i++)
            {
                cfb[i].m_Camera = ContentCam;
            }

            //transfer variables to currrent camera
            WR.target = ARTarget;
            WR.lockTarget = ARLockTarget;


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
            {

                WR.SetWorldMap2D();
            }


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.GalaxyMap)
            {


                WR.SetGalaxyMap();
            }


            if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.AsteroidMap)
            {
                WR.SetAsteroidMap();
            }


            SpaceCam.gameObject.SetActive(false);

            //reactivate content cam controlls
            PuttControls.Instance.contentCam = ContentCam;
            ToggleText.text = "AR";

            PuttPuttWorld.Instance.worldRotater.QuickLevelCheck();

            PuttPuttWorld.Instance.YoutubePlayBack.mainCamera = ContentCam;


        }
    }
}
