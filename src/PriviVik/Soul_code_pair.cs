/*
 * Serializable record pairing a before string with an after string.
 */
using UnityEngine;

[System.Serializable]
public class Soul_code_pair
{
    public string before;
    public string after;
}
