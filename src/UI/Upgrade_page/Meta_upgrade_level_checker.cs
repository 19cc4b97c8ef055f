/*
 * Shows one upgrade level mark as checked or unchecked. Checked uses check_on_sprite at full
 * opacity, and unchecked uses check_off_sprite at 20% alpha.
 */
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class Meta_upgrade_level_checker : MonoBehaviour
{
    public int upgrade_name;

    protected Image image;

    public Sprite check_off_sprite;
    public Sprite check_on_sprite;

    private Color offColor = new Color(1, 1, 1, 0.2f);
    private Color originColor = new Color(1, 1, 1, 1f);
    void Awake()
    {
      
    }
    public void Check_level(bool is_check)
    {
        // The Image is fetched on first use, so Check_level works even if called before Awake.
        if(image == null)
            image = GetComponent<Image>();

        if(is_check)
        {
            // Only the mark whose upgrade_name matches the selected upgrade shakes.
            // Infinite_upgrade_manager.instance must exist for checked calls.
            if(Infinite_upgrade_manager.instance.current_selected_upgrade_name == upgrade_name)
            {
                CombatFomulas.Shake_scale_unscaled(this.gameObject, Vector3.one, 0.1f, 1.3f);
            }

            image.sprite = check_on_sprite;
            image.color = originColor;
        }else
        {
            image.sprite = check_off_sprite;
            image.color = offColor;
        }
    }


}
