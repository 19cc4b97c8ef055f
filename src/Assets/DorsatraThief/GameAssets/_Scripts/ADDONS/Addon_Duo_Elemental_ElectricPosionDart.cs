/*
 * Duo addon that, on activation, switches the poison dart addon to electric darts and hands it
 * this addon's electric damage. It also points the poison dart weapon at the manager's electric
 * dart pooler. It registers itself on the manager at level 1.
 */
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_Duo_Elemental_ElectricPosionDart : Addon_base
{
    public int electricDartDamage = 15;
    private void Awake()
    {
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Set_dart_pooler();
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_dart_pooler()
    {
        Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.get_electricDart = true;
        Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.electricDartDamage = electricDartDamage;
        // After this assignment, the poison dart weapon spawns its projectiles from the electric
        // dart pooler.
        Addon_manager.instance.poison_dart_weapon.Custom_weapon_ObjectPooler = Addon_manager.instance.electricDartPooler; 


    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Elemental_ElectricPosionDart = this;
    }
}
