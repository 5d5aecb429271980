/*
 * Makes this button a Play/Locked toggle driven by WorldRotater's LockLevel and PlayLevel events.
 * It subscribes in Start and unsubscribes in OnDestroy. Each event acts only on the world map,
 * where it sets the label, enables or disables the button and plays a short scale bounce.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonToggle : MonoBehaviour {
    public Button Setup;
    public Text b_text;
    // Use this for initialization
    void Start()
    {

        Setup = gameObject.GetComponent<Button>();
        b_text = gameObject.GetComponentInChildren<Text>();

        // The button starts disabled until a PlayLevel event arrives.
        Setup.enabled = false;

        WorldRotater.LockLevel += LockButton;
        WorldRotater.PlayLevel += PlayButton;

    }

    void LockButton()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
            b_text.text = "Locked!!";

            Setup.enabled = false;
            BounceText();
        }

    }

    void PlayButton()
    {
        if (PuttPuttWorld.Instance.CurrentState == PuttPuttWorld.GameState.WorldMap)
        {
            b_text.text = "Play";
            Setup.enabled = true;
            BounceText();
        }

    }

    public void OnDestroy()
    {
        WorldRotater.LockLevel -= LockButton;
        WorldRotater.PlayLevel -= PlayButton;
    }

    void BounceText()
    {
        // Scales up to 1.2 in 0.1 s, then the completion callback scales back to one.
        LeanTween.scale(this.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.1f).setEase(LeanTweenType.easeOutExpo).setOnComplete(() => {
            BounceTextBack();
        });


    }

    void BounceTextBack()
    {

        LeanTween.scale(this.gameObject, Vector3.one, 0.1f).setEase(LeanTweenType.easeInExpo);

    }


}
