using UnityEngine;

/// <summary>
/// Base of the game's modals. Showing one makes it UIMain's current modal, so CloseModals can close it.
/// </summary>
public class Modal : MonoBehaviour
{
    public ModalTween modalTween;

    public virtual void Show()
    {
        gameObject.SetActive(true);
        UIMain.Instance.currentModal = this;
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
