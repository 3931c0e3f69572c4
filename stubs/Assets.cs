// Stand-ins for the assets and the plug-in that can't be had here: Cover Shooter's CharacterHealth,
// Control Freak 2's input, and AndroidPay, of which the scripts import only the namespace. Nothing
// here pays.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float Health { get; set; }

        public void Heal(float amount)
        {
            Health += amount;
        }
    }
}

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Input.GetKey(key);
        }
    }
}

namespace AndroidPay
{
    static class Plugin
    {
    }
}
