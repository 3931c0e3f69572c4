using UnityEngine;

public class TestCoin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("AddCoin", 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            GameManager.Instance.GetCoins(500);
        }
    }
    public void AddCoin()
    {
        // The "oness" flag limits the 90000-coin grant to once per save; DeleteAll resets it.
        if (PlayerPrefs.GetInt("oness",0) == 0)
        {
            GameManager.Instance.GetCoins(90000);
            PlayerPrefs.SetInt("oness", 1);
        }
    }
}
