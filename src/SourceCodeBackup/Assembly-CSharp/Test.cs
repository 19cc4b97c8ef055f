/*
 * Logs the first connected joystick's name at start, then each frame logs which joystick 1 buttons
 * 0 to 28 went down and which axes named JoystickAxis1 to JoystickAxis25 read nonzero.
 */
using System;
using System.ComponentModel.Design.Serialization;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Random = UnityEngine.Random;


public class ControllerInputChecker : MonoBehaviour
{
    void Start()
    {
        Debug.Log(Input.GetJoystickNames()[0]);
    }

    void Update()
    {
        for (int i = 0; i < 29; i++)
        {
            try
            {
                if (Input.GetKeyDown("joystick 1 button " + i.ToString()))
                {
                    Debug.LogError("Button" + " " + i.ToString());
                }
            }
            catch
            {
            }
        }

        // Unity throws when an axis name isn't defined in the Input Manager, and the empty catch
        // lets the loop continue with the next name.
        for (int i = 1; i < 26; i++)
        {
            try
            {
                if (Input.GetAxis("JoystickAxis" + i.ToString()) != 0)
                {
                    Debug.LogError("axis" + " " + i.ToString());
                }
            }
            catch
            {
            }
        }
    }
}
