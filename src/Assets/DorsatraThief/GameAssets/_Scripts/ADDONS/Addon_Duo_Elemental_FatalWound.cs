/// <summary>
/// Duo addon that, on activation, raises the axe addon's starting axe count by
/// fatalWoundAddedAxeNum, only when that axe addon exists. At level 1 it registers itself on the
/// manager as addon_duo_fatalWound; the critical chance field is not read in this class.
/// </summary>
public class Addon_Duo_Elemental_FatalWound : Addon_base
{
    public int fatalWoundAddedAxeNum = 1;
    public int fatalWoundCriticalChance = 15;

    private void Awake()
    {
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }
    public override void Activate(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        if (Addon_manager.instance.addon_critical_core_1_cocAxe)
            Addon_manager.instance.addon_critical_core_1_cocAxe.initial_axe_amounts += fatalWoundAddedAxeNum;
    }
    public override void Deactive(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_duo_fatalWound = this;
    }
}
