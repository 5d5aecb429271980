/*
 * For each shop club entry, identified by its IAPItem productId, Start places that club's preview
 * prefab under the entry's first child. Relies on ShopObjectLibrary's dictionaries being filled by
 * then. AddClub grants and equips the club by objectName only when toggled on while active, with a
 * sound and haptic feedback.
 */
using UnityEngine;

[RequireComponent(typeof(SIS.IAPItem))]
public class ShopClubMeshBuilder : MonoBehaviour {

    private ShopObjectLibrary shop;
    private SIS.IAPItem item;
    private Transform objectParent;

    void Awake()
    {
        shop = ShopObjectLibrary.instance;
        item = GetComponent<SIS.IAPItem>();
        objectParent = transform.GetChild(0);
    }

    void Start()
    {
        Instantiate(shop.GetClubByString(item.productId).StorePreview, objectParent, false);

    }

    public void AddClub(bool toggle)
    {
        if (toggle && isActiveAndEnabled) {
            PuttPuttWorld.Instance.AddPutter(shop.GetClubByString(item.productId).objectName);
            PuttPuttWorld.Instance.CurrentPlayersData.CurrentClub = shop.GetClubByString(item.productId).objectName;
            SoundManager.instance.PlayEquip();
            iOSHapticFeedback.Instance.Trigger(iOSHapticFeedback.iOSFeedbackType.Success);
						
        }
    }

}
