/*
 * Makes Wizard_Minion enemies immune to damage while they are inside this trigger. Minions that
 * enter are made immune and tracked; minions that exit get damage back and are dropped from the
 * list. Disabling the field gives damage back to every tracked minion and clears the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Damage_Disable_Field : MonoBehaviour
{
    List<Wizard_Minion> list_protect_minions = new List<Wizard_Minion>();
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy") == true)
        {
            var enemy = collision.gameObject.GetComponent<Wizard_Minion>();
            if (null != enemy)
            {
                enemy.Damage_Disabled();
                list_protect_minions.Add(enemy);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy") == true)
        {
            var enemy = collision.gameObject.GetComponent<Wizard_Minion>();
            if (null != enemy)
            {
                enemy.Damage_Enabled();
                list_protect_minions.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// Gives damage back to tracked minions even if no exit event reached them.
    /// </summary>
    void OnDisable()
    {
        foreach(var item in list_protect_minions)
        {
            item.Damage_Enabled();
        }
        list_protect_minions.Clear();
    }
}
