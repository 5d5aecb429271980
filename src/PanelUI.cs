/*
 * Shows and hides a UI panel by toggling its GameObject and adjusting its CanvasGroup alpha and
 * interactable flag. Alpha is set to 0 on Awake and again on every disable, so a panel that is
 * shown again stays invisible until EnableInteractivity sets alpha to 1.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class PanelUI : MonoBehaviour
{
    public CanvasGroup _canvasGroup;

    private void Awake()
    {
        _canvasGroup.alpha = 0;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void EnableInteractivity()
    {
        if (_canvasGroup != null)
        {
            _canvasGroup.interactable = true;
            _canvasGroup.alpha = 1;
        }
    }

    public virtual void DisableInteractivity()
    {
        if (_canvasGroup != null)
        {
            _canvasGroup.interactable = false;
        }
    }

    /// <summary>
    /// Dims the panel to 0.2 alpha without hiding it; AlphaCanvasOff restores full opacity.
    /// </summary>
    public void AlphaCanvasOn()
    {
        _canvasGroup.alpha = 0.2f;
    }

    public void AlphaCanvasOff()
    {
        _canvasGroup.alpha = 1;
    }

    private void OnDisable()
    {
        _canvasGroup.alpha = 0;
    }
}
