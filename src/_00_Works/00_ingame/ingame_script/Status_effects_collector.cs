// The status-effect visuals holder on a character's effects child, written from TopDown_custom_character.
using MoreMountains.Feedbacks;
using UnityEngine;

/// <summary>
/// Only fields, filled in the Inspector: particle systems for disaster, ruin, poison and two poison
/// explosions, objects for freeze, red and blue burning and electric pause, and MMFeedbacks players
/// for healing and for ice breaking, shattering and forming.
/// </summary>
public class Status_effects_collector : MonoBehaviour
{
    public ParticleSystem disaster_effect;
    public ParticleSystem ruin_effect;
    public ParticleSystem poison_effect;
    public ParticleSystem poisonExplosion;
    public ParticleSystem duoPoisonExplosion;

    public GameObject freeze_effect;
    public GameObject redBurning_effct;
    public GameObject blueBurning_effect;
    public GameObject elec_pause_effect;

    public MMFeedbacks healFeedback;
    public MMFeedbacks iceBreakFeedback;
    public MMFeedbacks iceShatterFeedback;
    public MMFeedbacks iceFormingFeedback;
}
