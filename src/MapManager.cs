/*
 * Moves a camera every frame. When Bigmap is false, the camera sits above the player at height yy;
 * when true, it is fixed over the world origin at yymax. Holding key 1 or key 2 through
 * ControlFreak2 input, or calling Mapopen or Mapclose, switches between the modes.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public GameObject Player;
    public GameObject Camera;

    public float yymax = 300;
    public float yy = 100;
    public bool Bigmap = false;
    void Start()
    {
        
    }

    
    void Update()
    {
        if (!Bigmap)
        {
            Camera.transform.position = new Vector3(Player.transform.position.x, yy, Player.transform.position.z);
        }
        else
        {
            Camera.transform.position = new Vector3(0, yymax, 0);
        }

        if (ControlFreak2.CF2Input.GetKey(KeyCode.Alpha1))
        {
            Mapopen();
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Alpha2))
        {
            Mapclose();
        }
    }

    public void Mapopen()
    {
        Bigmap = true;
    }
    public void Mapclose()
    {
        Bigmap = false;
    }
}
