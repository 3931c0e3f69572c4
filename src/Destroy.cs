using UnityEngine;
using CoverShooter;

public class Destroy : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        // Heals by -2000, so anything with CharacterHealth entering loses 2000 health; others are ignored.
        CharacterHealth health = other.gameObject.GetComponent<CharacterHealth>();
        if (health != null)
        {
            health.Heal(-2000);
        }
    }

        
}
