/*
 * Runs a loading screen. It spins the Spiral object, starts loading the scene named by build in
 * the background, and plays the audio one second later. Both loaders hold scene activation until
 * the async progress passes 0.89, then release it. Unity holds progress at 0.9 while activation is
 * held. The 2D path also updates a fill image and a percentage label every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LoadScenes : MonoBehaviour
{
    public GameObject Spiral;

    public GameObject PW;

    public GameObject HK;

    public Vector3 PWscale;
    public Vector3 HKscale;

    public Image loadingImage;
    public Text loadingText;

    private bool load;

    int sceneIndex = 1;

    public AudioSource audio;

    private string build;
    
    private string IOS = "PuttingPlanetAR_v9_2";
    private string Android = "PuttingPlanetAR_v10_android";

    private void Start()
    {
        LeanTween.rotateAroundLocal(Spiral, Vector3.forward, 360f, 10.0f).setLoopCount(0);

        // Picks which scene name LoadSceneAR passes to LoadSceneAsync.
        build = Android;

        RunAR();
        
        Invoke("PlayAudio", 1.0f);
    }

    public void PlayAudio()
    {
        audio.Play();
    }

    public void RunAR()
    {
       StartCoroutine(LoadSceneAR());
    }

    public void Run2D()
    {
       StartCoroutine(LoadScene2D());
    }

    IEnumerator LoadSceneAR()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(build);
        async.allowSceneActivation = false;

        // Polls only every four seconds, so the switch can come up to four seconds after loading
        // reaches 0.9.
        while (async.progress <= 0.89f)
        {

            yield return new WaitForSeconds(4.0f);

        }

        async.allowSceneActivation = true;
        // Stops every LeanTween tween, including the spiral rotation started in Start, as
        // activation is released.
        LeanTween.cancelAll();
    }

    IEnumerator LoadScene2D()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("World Test 2D");
        async.allowSceneActivation = false;

        while (async.progress <= 0.89f)
        {

            // Rescales 0–0.9 to 0–1. For example, progress 0.45 gives 0.5, so the fill is half and
            // the label reads "50%".
            float progress = Mathf.Clamp01(async.progress / 0.9f);


            loadingImage.fillAmount = progress;

            float percent = progress * 100f;
            loadingText.text = percent.ToString("0") + "%";

            yield return null;

        }

        async.allowSceneActivation = true;
    }

}
