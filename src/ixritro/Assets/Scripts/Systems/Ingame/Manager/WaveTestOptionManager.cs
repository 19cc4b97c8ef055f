/*
 * Scene singleton holding the isBossHardMode flag. Instance returns the object that last ran
 * Awake, or searches the scene when none is set.
 */
using UnityEngine;

public class WaveTestOptionManager : MonoBehaviour
{
    protected static WaveTestOptionManager _instance;
    public static WaveTestOptionManager Instance
    {
        get
        {
			if (_instance == null)
			{
				_instance = FindObjectOfType<WaveTestOptionManager>();
			}
			return _instance;
        }
    }
void Awake()
    {
        _instance = this;
    }

    public bool isBossHardMode;
}
