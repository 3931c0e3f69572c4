/*
 * Opens the URL set in the inspector when OpenUrl is called.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{
    public string URL;


    public void OpenUrl()
    {
        Application.OpenURL(URL);
    }

}
