// Stand-in for the spaceship weapon component of the PrirovexGames package that SpaceshipAI switches on and off (not the vendor's code): the firing state is kept.
using UnityEngine;

namespace PrirovexGames
{
    public class Weapon : MonoBehaviour
    {
        public bool firing;
    }
}
