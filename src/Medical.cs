/*
 * A pickup that heals anything tagged "Player" by 200 when it enters the trigger, then destroys
 * itself.
 */
using UnityEngine;
using CoverShooter;

public class Medical : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.gameObject.GetComponent<CharacterHealth>().Heal(200);
            Destroy(this.gameObject);
        }
    }
}
