/*
 * On Awake, sets the "Check Target" variable of every Blackboard in the scene to the object tagged
 * Player.
 */
using UnityEngine;
using NodeCanvas.Framework;

public class TestMonobehaviorSetting : MonoBehaviour
{
    [SerializeField]
    private GameObject character;

    void Awake()
    {
        Blackboard[] board= FindObjectsOfType<Blackboard>();
        foreach (var item in board)
        {
            // The tag lookup repeats for each blackboard, and with no Player-tagged object the
            // variable is set to null.
            item.SetVariableValue("Check Target",GameObject.FindGameObjectWithTag("Player"));    
        }
    }

    void Start()
    {

    }
    
    void Update()
    {
        
    }
}    
