/*
 * Uses the Object_acting scaling methods unchanged and declares nothing of its own.
 */
using UnityEngine;

public class Radiation_action : Object_acting {

    #region variables


    #endregion

    #region function


    #endregion

}
