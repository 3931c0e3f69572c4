using UnityEngine;

/// <summary>
/// Empty component. Adding it to an object changes nothing.
/// </summary>
public class mapLayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
