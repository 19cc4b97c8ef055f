// Stand-in for the Smart Missile 2D script, written from the game's calls (not the vendor's code): search settings are kept.
using UnityEngine;

public class SmartMissile2D : MonoBehaviour
{
    public float m_searchAngle = 90f;
    public float m_searchRange = 10f;
}
