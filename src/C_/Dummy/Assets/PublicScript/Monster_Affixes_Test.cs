/*
 * Waits until the weapons in listWeapons report InitializeOnStart, then runs an endless loop that
 * plays the catapult feedback catapult_count times and waits coolTime seconds. Update polls
 * readiness every frame until UseWeapon sets weaponAllReady, which stops any further coroutine
 * from starting.
 */
using GALDETRA.UTILL;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Monster_Affixes_Test : MonoBehaviour
{
    [SerializeField] public MMFeedbacks catapultShootFeedback;
    public MMFeedbacks catapultShootEndFeedback;
    [SerializeField] public Custom_SpreadMine_weapon mine_Weapon;
    [SerializeField] public Custom_trap_weapon trap_Weapon;
    [SerializeField] public List<Weapon> listWeapons;
    bool weaponAllReady;

    public float coolTime;
    public int catapult_count;
    IEnumerator UseWeapon()
    {
        // This is set before the first yield, and StartCoroutine runs the body up to that yield,
        // so the flag is already true the next time Update checks it.
        weaponAllReady = true;
        while (true)
        {
            for (int i = 0; i < listWeapons.Count; i++)
            {
                // Feedbacks fire only on the last index, so each cycle plays catapult_count times
                // whatever the list length; an empty list plays nothing.
                if (i == listWeapons.Count - 1)
                {
                    for (int j = 0; j < catapult_count; j++)
                    {
                        catapultShootFeedback?.PlayFeedbacks();
                    }
                }
            }
            yield return new WaitForSeconds(coolTime);
        }
    }

    private void Update()
    {
        if (weaponAllReady)
            return;

        // The last entry is not checked. With an empty or one-item list the loop body never runs,
        // so the coroutine starts at once.
        for (int i = 0; i < listWeapons.Count - 1; i++)
        {
            if (!listWeapons[i].InitializeOnStart)
                return;
        }

        StartCoroutine(UseWeapon());
    }
}
