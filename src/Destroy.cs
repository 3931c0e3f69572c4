using UnityEngine;
using CoverShooter;

public class Destroy : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        // Heals by -2000, so anything with CharacterHealth entering loses 2000 health.
        other.gameObject.GetComponent<CharacterHealth>().Heal(-2000);
    }

        
}
