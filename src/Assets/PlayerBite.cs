/*
 * Traps the player when it enters this object's trigger. The player is parented here and centred,
 * frozen, stopped mid-dash and has its box collider disabled. A coroutine then deals
 * bite_tick_damage every time_bite_damage_interval seconds until bite_time has passed.
 * Player_Release undoes the freeze, the parenting and the collider change. Bite_Succes turns true
 * on the catch and false only when the bite period runs out.
 */
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBite : MonoBehaviour
{
    private Health playerHealth;
    public int bite_tick_damage;
    public float bite_time = 3.0f;

    private float timer;

    public float time_bite_damage_interval;
    private bool _bite_succes;

    private Character player_character;
    public bool Bite_Succes=> _bite_succes;
    
    public void Player_Release()
    {
        player_character.UnFreeze();
        player_character.gameObject.transform.parent=null;
        player_character.GetComponent<BoxCollider2D>().enabled=true;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            _bite_succes=true;
            player_character=collision.GetComponent<Character>();
            playerHealth = collision.gameObject.GetComponent<Health>();
            // StartCoroutine runs Bite_co up to its first yield, so the freeze, dash stop and
            // collider change happen before the reparenting below.
            StartCoroutine(Bite_co());
            collision.gameObject.transform.parent=transform;
            collision.gameObject.transform.localPosition=new Vector3(0,0,0);
        }
    }

    private IEnumerator Bite_co()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Ranger_trapped");

        player_character.Freeze();
        player_character.GetComponent<CharacterDash2D>().DashStop();
        player_character.GetComponent<BoxCollider2D>().enabled=false;

        // The deadline is in level time and the check uses >=. With bite_time 3 and an interval of
        // 1, ticks fall near 0, 1 and 2 seconds, and a fourth tick lands only if a frame lands
        // exactly on the deadline.
        timer = Time.timeSinceLevelLoad + bite_time;
        while (timer>=Time.timeSinceLevelLoad)
        {
            if (playerHealth.CurrentHealth==0)
            {
                // Ending early here leaves _bite_succes true.
                yield break;
            }
            
            playerHealth.Damage(bite_tick_damage,gameObject, 0f, 0f, transform.position, false);
            yield return new WaitForSeconds(time_bite_damage_interval);
        }
        
        _bite_succes = false;
        yield return null;
    }
}
