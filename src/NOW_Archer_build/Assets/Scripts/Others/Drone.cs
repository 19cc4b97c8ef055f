/*
 * Empty MonoBehaviour base that the drone classes derive from.
 */
using UnityEngine;

 public class Drone : MonoBehaviour
{


}
