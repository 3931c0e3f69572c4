/*
 * Dresses the character in items[0] and the helmet with the material at the index ItemsShop saved
 * under "selected". The loop repeats that same assignment once for each material.
 */
using UnityEngine;

public class iItemsManager : MonoBehaviour
{
    public Items[] items;
    public Material[] ColorMat;
    public MeshRenderer toukui;

    void Start()
    {
        for (int i = 0; i < ColorMat.Length; i++)
        {
            items[0].character.GetComponent<SkinnedMeshRenderer>().material = ColorMat[PlayerPrefs.GetInt("selected")];
            Debug.Log(items[i].name + "selected");
            toukui.material = ColorMat[PlayerPrefs.GetInt("selected")];
        }
    }

    void Update()
    {

    }
}
