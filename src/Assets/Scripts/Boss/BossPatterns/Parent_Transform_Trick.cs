/*
 * Declares an empty MonoBehaviour that holds no fields or methods of its own.
 */
using UnityEngine;

public class Parent_Transform_Trick : MonoBehaviour
{
}
