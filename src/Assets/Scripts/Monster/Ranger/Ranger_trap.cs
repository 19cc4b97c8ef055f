/*
 * A trap that, once armed by Set_trap, catches the first unfrozen Player-tagged character that
 * touches it and freezes it for bind_time. It then releases the character and kills the trap
 * through its own health component. The collider is switched off two frames after each enable and
 * is turned on again only by Set_trap.
 */
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Ranger_trap : MonoBehaviour
{
    public GameObject shadow;
    private TopDown_custom_health health;
    private Animator model_anim;
    private Collider2D trap_col;

    public Parabola_shadow parabola_shadow;
    private void Awake()
    {
        health = GetComponent<TopDown_custom_health>();
        model_anim = transform.Find("Model").GetComponent<Animator>();
        trap_col = GetComponent<Collider2D>();
    }

    private void OnEnable()
    {
        StartCoroutine(trapCol_off());
    }

    private IEnumerator trapCol_off()
    {
        yield return null;
        yield return null;
        trap_col.enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            Character character = col.GetComponent<Character>();
            
            // An already frozen character is skipped, so a second trap cannot bind it again while
            // it is held.
            if(character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                return;
            }


            StartCoroutine(Bind_co(character));


        }
    }

    public float bind_time = 1f;
    private IEnumerator Bind_co(Character character)
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Ranger_trapped");
        // The collider is disabled first, so triggers that arrive during the bind start no second
        // coroutine.
        trap_col.enabled = false;
        model_anim.SetTrigger("Catch");


        character.Freeze();
        character.GetComponent<CharacterDash2D>().DashStop();
        yield return new WaitForSeconds(bind_time);
        character.UnFreeze();
        yield return null;

        health.Kill();
    }


    public void Set_trap()
    {
        shadow.SetActive(true);
        model_anim.SetTrigger("Set");
        trap_col.enabled = true;
    }
}
