// Stand-in for ProjectDawn's Local Avoidance package, written from the game's calls (not the vendor's code): the followed target is kept, nothing steers.
using UnityEngine;

namespace ProjectDawn.LocalAvoidance
{
    public class FollowTransform : MonoBehaviour
    {
        public Transform Target;
    }
}
