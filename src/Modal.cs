using CustomExtensions;
using UnityEngine;

/// <summary>
/// Base of the game's modals. Showing one makes it UIMain's current modal, so CloseModals can close it; it fades
/// back in, as its tween out left it transparent.
/// </summary>
public class Modal : MonoBehaviour
{
    public ModalTween modalTween;

    public virtual void Show()
    {
        gameObject.SetActive(true);
        UIMain.Instance.currentModal = this;
        gameObject.AlphaIn();
        modalTween.TweenIn();
    }

    public void Close()
    {
        if (UIMain.Instance.currentModal == this)
        {
            UIMain.Instance.currentModal = null;
        }
        if (gameObject.activeInHierarchy)
        {
            modalTween.TweenOut();
        }
    }

    public virtual void Update()
    {
    }
}
