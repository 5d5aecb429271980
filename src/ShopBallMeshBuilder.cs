/*
 * For each shop ball entry, identified by its IAPItem productId, Start places that ball's preview
 * prefab under the entry's first child. Relies on ShopObjectLibrary.instance being set and its
 * dictionaries filled by then. AddBall grants and equips the ball by its objectName only when
 * toggled on while active, then plays a sound and haptic feedback.
 */
using UnityEngine;

[RequireComponent(typeof(SIS.IAPItem))]
public class ShopBallMeshBuilder : MonoBehaviour {

    private ShopObjectLibrary shop;
    private SIS.IAPItem item;
    private Transform objectParent;


	void Awake () {
        shop = ShopObjectLibrary.instance;
        item = GetComponent<SIS.IAPItem>();
        objectParent = transform.GetChild(0);
    }

    void Start()
    {
        Instantiate(shop.GetBallDataByString(item.productId).StorePreview, objectParent, false);
    }

    public void AddBall(bool toggle) {
        if (toggle && isActiveAndEnabled) {
            PuttPuttWorld.Instance.AddGolf(shop.GetBallDataByString(item.productId).objectName);
            PuttPuttWorld.Instance.CurrentPlayersData.CurrentBall = shop.GetBallDataByString(item.productId).objectName;
            SoundManager.instance.PlayEquip();

            iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.Success);
						
        }
    }


}
