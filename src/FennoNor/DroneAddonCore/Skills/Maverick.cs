/*
 * Declares a drone type that adds nothing to the Drone base class.
 */
using System.Diagnostics.Contracts;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Maverick : Drone
{
}
