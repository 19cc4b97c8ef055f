/*
 * Declares a Custom_weapon subtype that adds no members of its own.
 */
using UnityEngine;

public class Remote_bomb_weapon : Custom_weapon
{

}
