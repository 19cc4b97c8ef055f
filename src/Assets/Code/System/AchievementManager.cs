// Checks the achievements that saved progress has earned, through Steam_complete_manager; written from its callers (map managers at battle end, the lobby).
using MoreMountains.Tools;

public class AchievementManager : MMPersistentSingleton<AchievementManager>
{
    //맵 별 오픈된 보안 레벨이 level 보다 크면 얻는 업적 (Combat_setting_manager.Check_all_combat_achievement 와 같은 기준)
    protected static readonly string[] security_maps = { "Parasol", "Spark" };
    protected static readonly int[] security_levels = { 1, 2, 3, 6, 9, 12 };
    protected static readonly string[][] security_achievements =
    {
        new string[] { "rabbit_keeper", "Sword_confiscation", "Squishy", "Secret_01", "Lab_Free_Pass", "lab_with_no_secrets" },
        new string[] { "bomb_disposal_squad", "gun_control", "Open_your_fist", "industrial_spy", "Factory_Free_Pass", "Factory_paralysis" },
    };

    //무기 구매 업적
    protected static readonly string[] weapon_keys = { "Dual Sword", "Rocket", "Laser" };
    protected static readonly string[] weapon_achievements = { "Windswept_Abyss", "Anti_vaccine", "amplified light" };

    //전투 종료 시: 이번 판까지 저장된 보안 레벨로 업적 확인
    public void CheckAchievementAtBattleEnd()
    {
        if (!Steam_complete_manager.Instance.Is_steam_logined())
        {
            return;
        }
        Check_security_achievements();
    }

    //로비: 베타 때 저장된 진행 상황으로 놓친 업적 확인
    public void CheckHiddenForBeta()
    {
        if (!Steam_complete_manager.Instance.Is_steam_logined())
        {
            return;
        }
        Check_security_achievements();
        for (int i = 0; i < weapon_keys.Length; i++)
        {
            if (ES3.KeyExists(weapon_keys[i]) && ES3.Load<bool>(weapon_keys[i]))
            {
                Steam_complete_manager.Instance.TriggerAchievements(weapon_achievements[i]);
            }
        }
    }

    protected void Check_security_achievements()
    {
        for (int m = 0; m < security_maps.Length; m++)
        {
            string key = security_maps[m] + "_opened_security_level";
            if (!ES3.KeyExists(key))
            {
                continue;
            }
            int opened_level = ES3.Load<int>(key);
            for (int i = 0; i < security_levels.Length; i++)
            {
                if (opened_level > security_levels[i])
                {
                    Steam_complete_manager.Instance.TriggerAchievements(security_achievements[m][i]);
                }
            }
        }
    }
}
