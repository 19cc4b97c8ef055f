/*
 * Overrides the health bar refresh so that, after the usual show timer and progress bar update,
 * the bar hides itself while the singleton player character's health is at its maximum. The check
 * reads the player's health component instead of the values passed in. So any bar of this type
 * that refreshes while the player is at full health marks its final hide, deactivates its progress
 * bar and spawns InstantiatedOnDeath, if set, at its offset position on every such refresh.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;

public class Custom_mmHealthBar : MMHealthBar
{
    public bool is_remain_bar;

    public override void UpdateBar(float currentHealth, float minHealth, float maxHealth, bool show)
    {
        if (AlwaysVisible == false && show == true)
        {
            _showBar = true;
            _lastShowTimestamp =
                TimeScale == TimeScales.UnscaledTime ? Time.unscaledTime : Time.time;
        }

        if (_progressBar != null)
        {
            _progressBar.UpdateBar(currentHealth, minHealth, maxHealth);
            if (BumpScaleOnChange)
            {
                _progressBar.Bump();
            }

            if (TopDown_custom_myCharacter.instance != null)
            {
                if (TopDown_custom_myCharacter.instance.player_health != null)
                {
                    if (TopDown_custom_myCharacter.instance.player_health.CurrentHealth ==
                        TopDown_custom_myCharacter.instance.player_health.MaximumHealth)
                    {
                        _finalHideStarted = true;
                        if (InstantiatedOnDeath != null)
                        {
                            Instantiate(InstantiatedOnDeath, transform.position + HealthBarOffset, transform.rotation);
                        }

                        _showBar = false;
                        _progressBar.gameObject.SetActive(false);
                    }
                    
                }
            }
        }
    }
}
