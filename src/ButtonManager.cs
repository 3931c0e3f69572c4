/*
 * Items holds one shop entry's data. ButtonManager ties one shop button to its index in ItemsShop,
 * shows that item's price, and forwards clicks to ItemsShop.SelectItem with that index and the
 * button's image.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Items
{
    public string name;
    public int price;
    public int shipped;
    public int selected;
    public GameObject character;
}

public class ButtonManager : MonoBehaviour
{
    public Sprite rawimage;

    public ItemsShop shop;
    public string name;
    public Text price;
    public GameObject selectitem;

    public Image image;
    public int position;

    public void ButtonSelected()
    {
        shop.SelectItem(position, image);
    }

    public void InitialiseButton(int thisprice, string thisname, int thisposition)
    {
        position = thisposition;
        price.text = thisprice + "";
        name = thisname;
    }

    public void setcolor()
    {
    }
}
