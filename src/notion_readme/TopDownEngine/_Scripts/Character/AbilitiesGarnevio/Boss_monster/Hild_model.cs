/*
 * Plays the boss's sound effects through MasterAudio, one fire-and-forget sound per public method.
 * The methods take no arguments and return nothing, so they can be wired up as parameterless
 * callbacks. The swing, ground-hit, fly-attack and rise-up methods first call
 * Play_sound_hild_voice, which can add a voice line on top of the attack sound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;


public class Hild_model : MonoBehaviour
{
    public void Play_sound_hild_lance_swing()
    {
        Play_sound_hild_voice();
        MasterAudio.PlaySoundAndForget("Hild_lance_swing");
    }

    public void Play_sound_hild_voice()
    {
        // The voice plays only when CombatFomulas.Get_bool_by_random_value returns true for 15f,
        // so most calls add nothing.
        if (CombatFomulas.Get_bool_by_random_value(15f))
        {
            MasterAudio.PlaySoundAndForget("Hild_voice");
        }
    }

    public void Play_sound_ground_hit()
    {
        Play_sound_hild_voice();

        MasterAudio.PlaySoundAndForget("Hild_ground_hit");
    }

    public void Play_sound_lance_spin()
    {
        MasterAudio.PlaySoundAndForget("Hild_lance_spin");
    }


    public void Play_sound_fly_attack()
    {
        Play_sound_hild_voice();

        MasterAudio.PlaySoundAndForget("Hild_flying_attack");
    }

    public void Play_sound_lance_fly()
    {
        MasterAudio.PlaySoundAndForget("Hild_lance_fly");
    }

    public void Play_sound_laser_install()
    {
        MasterAudio.PlaySoundAndForget("Hild_laser_install");
    }

    public void Play_sound_laser_shoot()
    {
        MasterAudio.PlaySoundAndForget("Hild_laser_shoot");
    }

    public void Play_sound_aura_attack()
    {
        MasterAudio.PlaySoundAndForget("Hild_aura_attack");
    }

    public void Play_sound_riseUp()
    {
        Play_sound_hild_voice();

        MasterAudio.PlaySoundAndForget("Hild_riseup");

    }

    public void Play_sound_pattern()
    {
        MasterAudio.PlaySoundAndForget("Hild_pattern");
    }
}
