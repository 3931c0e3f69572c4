using UnityEngine;
using UnityEngine.UI;

public class RewardManager : MonoBehaviour
{
    public Image image;
    public Text text;

    public void SetPurshase(string purshaseimage,string purshasetext)
    {
        // Loads from the Resources "chara" folder. A missing sprite gives null and clears the
        // image.
        Sprite image1 = Resources.Load<Sprite>("chara/" + purshaseimage);

        image.sprite = image1;
        text.text = purshasetext;
        Debug.Log(purshaseimage);
    }
}
