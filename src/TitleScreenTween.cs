/*
 * Animates a title screen with LeanTween. Each enable fades the parent CanvasGroup in and starts
 * three endless ping-pong loops (logo scale, logo rotation and text alpha), storing their ids.
 * HideTitleScreen shrinks the logo, fades the text out, cancels the stored loops, and deactivates
 * the object when the text fade ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

public class TitleScreenTween : MonoBehaviour
{
    public RectTransform logo;
    public RectTransform titleScreenText;
    public CanvasGroup canvasGroup;
    private int scaleTween;
    private int rotateTween;
    private int alphaTextTween;

    private void OnEnable()
    {
        // Replaces any inspector value; GetComponentInParent also searches this object itself.
        canvasGroup = gameObject.GetComponentInParent<CanvasGroup>();

        LeanTween.alphaCanvas(canvasGroup, 1, 1f).setDelay(0.1f);
        scaleTween = LeanTween.scale(logo, new Vector3(1.1f, 1.1f, 1), 2).setEase(LeanTweenType.easeInOutBack).setLoopPingPong(-1).id;
        rotateTween = LeanTween.rotate(logo, new Vector3(25,0,0), 15).setEase(LeanTweenType.easeInOutBack).setLoopPingPong(-1).id;
        alphaTextTween = LeanTween.alphaText(titleScreenText,0.7f, 0.3f).setDelay(0.2f).setLoopPingPong(-1).id;
    }

    public void HideTitleScreen()
    {
        LeanTween.scale(logo, new Vector3(0, 0, 0), 0.3f).setEase(LeanTweenType.easeInBack);
        LeanTween.alphaText(titleScreenText, 0, .3f).setDelay(0.3f).setOnComplete(TurnOff);
        // Cancelling by stored id stops only the looping tweens, so the two exit tweens started
        // above keep running.
        LeanTween.cancel(alphaTextTween);
        LeanTween.cancel(scaleTween);
        LeanTween.cancel(rotateTween);
    }

    private void TurnOff()
    {
        gameObject.SetActive(false);
    }
}
