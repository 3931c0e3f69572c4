/*
 * Sets the reward image to the Resources sprite at "chara/" plus the given name, and sets the
 * caption text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardManager : MonoBehaviour
{
    public Image image;
    public Text text;

    public void SetPurchase(string purchaseimage,string purchasetext)
    {
        image.sprite = Resources.Load<Sprite>("chara/" + purchaseimage);

        text.text = purchasetext;
        Debug.Log(purchaseimage);
    }
}
