using UnityEngine;
using UnityEngine.SceneManagement;
public class MelranorLoading : MonoBehaviour

{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds MelranorLoadScene by name, so renaming it stops the load.
        Invoke("MelranorLoadScene", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void MelranorLoadScene()
    {
        SceneManager.LoadScene("Menu");
    }
}
