/*
 * When off_the_player_collider is set, the next Update disables the BoxCollider2D on the object
 * tagged Player and clears the flag, so this happens once per setting.
 */
using UnityEngine;

public class MyPlayer_Collider_Off : MonoBehaviour
{
    public bool off_the_player_collider;
    void Update()
    {
        if (off_the_player_collider)
        {
            var player = GameObject.FindGameObjectWithTag("Player");
            off_the_player_collider = false;
            player.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
