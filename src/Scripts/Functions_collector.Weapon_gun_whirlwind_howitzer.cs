public partial class Functions_collector
{
    /// <summary>
    /// Registers a click handler whose body is empty, so pressing the button runs nothing from this
    /// class. UnityEvent still invokes any other listeners already on the same button.
    /// </summary>
    public void Weapon_gun_122(UnityEngine.UI.Button button)
    {
        // AddListener appends rather than replaces. Calling this method twice on one button stacks
        // two handlers. The same holds for every button-taking method in this class, where a
        // repeated registration would run the upgrade calls twice per click.
        button.onClick.AddListener(() =>
        {

        });
    }
    /// <summary>
    /// Same empty registration as Weapon_gun_122. The button is only used to reach its onClick
    /// event and is not stored anywhere.
    /// </summary>
    public void Weapon_gun_123(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

        });
    }
    /// <summary>
    /// Diff_bullet_speed_1
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_gun_128(UnityEngine.UI.Button button)
    {
        // Gun handlers follow one shape. On click, the gun stat method runs first. Then
        // Set_weapon_upgrade_lists gets the gun's total list, its available list and the ID, here
        // "WGU_128". None of the gun calls receives a level, unlike the core handlers further
        // down.
        button.onClick.AddListener(() =>
        {

            // Addon_manager.instance is read inside the lambda, so it is looked up when the click
            // happens, not when the listener is added. The singleton only has to exist by the time
            // the player presses the button.
            Addon_manager.instance.Get_gun_loop_1_bullet_speed();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun,
                Addon_manager.instance.gun_available_upgrade_list, "WGU_128");

        });
    }
    /// <summary>
    /// Support_spell_1
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_gun_138(UnityEngine.UI.Button button)
    {
        // Same two-step handler as Weapon_gun_128, with the spell call and the ID "WGU_138". The
        // ID literal is the only argument that differs between the gun handlers' list calls. It
        // alone tells Set_weapon_upgrade_lists which entry was picked.
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_gun_loop_2_spell();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun,
                Addon_manager.instance.gun_available_upgrade_list, "WGU_138");

        });
    }
    /// <summary>
    /// Diff_random_damage_1
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_gun_148(UnityEngine.UI.Button button)
    {
        // Same pattern with the random-damage call and "WGU_148". Gun IDs step by ten (128, 138,
        // 148, 158), and each method name ends in the same number as its ID.
        button.onClick.AddListener(() =>
        {

            // Both calls run synchronously in the same click. The list setup is always reached
            // after the stat call returns, and it is skipped if that call throws.
            Addon_manager.instance.Get_gun_loop_3_random_damage();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun,
                Addon_manager.instance.gun_available_upgrade_list, "WGU_148");

        });
    }
    /// <summary>
    /// Support_DNA_1
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_gun_158(UnityEngine.UI.Button button)
    {
        // Last gun handler: the DNA call, then list setup with "WGU_158". No gun handler here
        // calls Check_weapon_legend_lists or ES3.Save.
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_gun_loop_4_DNA();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun,
                Addon_manager.instance.gun_available_upgrade_list, "WGU_158");

        });
    }
    /// <summary>
    /// Whirlwind core handlers pass a level that equals the last digit of their ID: WWH_011 sends
    /// 1, WWH_012 sends 2, and so on up to WWH_014, which sends 4. Both values are literals, so
    /// changing one without the other makes the applied level and the recorded ID disagree.
    /// </summary>
    public void Weapon_whirlwind_011(UnityEngine.UI.Button button)
    {
        // The whirlwind pair, Total_list_weapon_whirlwind and whirlwind_available_upgrade_list,
        // replaces the gun pair. Which pair is passed decides which weapon's upgrade pool the list
        // setup works on.
        button.onClick.AddListener(() =>
        {

            // Worked case: clicking the WWH_013 button runs Get_whirlwind_big_spin_core_1(3) and
            // then the list setup with "WWH_013". This one sends 1 with "WWH_011".
            Addon_manager.instance.Get_whirlwind_big_spin_core_1(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_011");

        });
    }

    /// <summary>
    /// 大核心 重载有参 无参
    /// 创建 大核心
    /// </summary>
    public void Weapon_whirlwind_011()
    {

        // This parameterless overload runs the same two calls at once, with no click, so code can
        // grant level 1 of this core directly. Only the level 1 entries have such an overload in
        // this class: whirlwind 011, 021, 041, 051, 071, 081 and howitzer 011, 021, 041.
        Addon_manager.instance.Get_whirlwind_big_spin_core_1(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_011");



    }

    /// <summary>
    /// Level 2 of the big spin core: sends 2 with "WWH_012". There is no legend check here; that
    /// happens only at level 4.
    /// </summary>
    public void Weapon_whirlwind_012(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_big_spin_core_1( 2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_012");

        });
    }
    /// <summary>
    /// Level 3 of the big spin core: sends 3 with "WWH_013". It is still one step short of the
    /// legend check.
    /// </summary>
    public void Weapon_whirlwind_013(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_big_spin_core_1( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_013");

        });
    }

    /// <summary>
    /// The level 4 handler adds a third step. After the upgrade and the list setup,
    /// Check_weapon_legend_lists receives the same ID. It runs last, after Set_weapon_upgrade_lists
    /// has been called for WWH_014.
    /// </summary>
    public void Weapon_whirlwind_014(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 4 and the legend check below go together. Every handler in this class that
            // sends 4 also calls Check_weapon_legend_lists with its own ID, and no handler with a
            // lower level does.
            Addon_manager.instance.Get_whirlwind_big_spin_core_1( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_014");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_014");

        });
    }
     /// <summary>
     /// 支援核心 -伤害核心- 支援核心
     /// </summary>
     /// <param name="button"></param>
     
    public void Weapon_whirlwind_021(UnityEngine.UI.Button button)
    {
        // The support damage core repeats the 1-to-4 ladder with IDs WWH_021 to WWH_024. The
        // argument again equals the ID's last digit.
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_whirlwind_support_damage_core_1_support(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_021");

        });
    }
    /// <summary>
    /// Direct-grant overload for WWH_021. It has the same effect as a click on the button wired by
    /// the method above.
    /// </summary>
    public void Weapon_whirlwind_021()
    {
        Addon_manager.instance.Get_whirlwind_support_damage_core_1_support(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_021");
    }


    /// <summary>
    /// Level 2 of the support damage core, recorded as "WWH_022".
    /// </summary>
    public void Weapon_whirlwind_022(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_damage_core_1_support( 2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_022");

        });
    }
    public void Weapon_whirlwind_023(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_damage_core_1_support( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_023");

        });
    }

    /// <summary>
    /// Level 4 of the support damage core: sends 4, records WWH_024, then runs the legend check on
    /// that same ID.
    /// </summary>
    public void Weapon_whirlwind_024(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_damage_core_1_support( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_024");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_024");

        });
    }
        /// <summary>
        /// 核心1 传奇 放回伤害核心
        /// 直接保存 传奇为永久 加了
        /// </summary>
        /// <param name="button"></param>

    public void Weapon_whirlwind_035(UnityEngine.UI.Button button)
    {
        // Legend handler in three steps. The core 1 legend call takes no level, the lists are
        // updated with "WWH_035", and the pick is persisted. Legend IDs end in 5 (WWH_035,
        // WWH_065, WWH_095, WRO_035), and they are the only handlers here that save anything.
        button.onClick.AddListener(() =>
        {
            // Legend calls take no argument, unlike the core ladders, so a single call covers the
            // whole legend.
            Addon_manager.instance.Get_whirlwind_core_1_legend( );
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_035");
            // ES3.Save stores true under a key equal to the upgrade ID, so the flag persists
            // beyond the current run. Any code reading it must use the exact "WWH_035" string. The
            // save comes after both Addon_manager calls, so an exception in either of them skips
            // it.
            ES3.Save("WWH_035",true);
        });
    }
    /// <summary>
    /// 辅支开始
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_041(UnityEngine.UI.Button button)
    {
        // High-speed core of the second branch: levels 1 to 4 map to WWH_041 to WWH_044.
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_highspeed_core_2( 1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_041");

        });
    }
    public void Weapon_whirlwind_041( )
    {

        // This overload without a button grants level 1 of the high-speed core immediately.
        Addon_manager.instance.Get_whirlwind_highspeed_core_2( 1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_041");

    }
    public void Weapon_whirlwind_042(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_highspeed_core_2( 2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_042");

        });
    }
    public void Weapon_whirlwind_043(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_highspeed_core_2( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_043");

        });
    }
    /// <summary>
    /// Level 4 of the high-speed core, where the legend check is called with "WWH_044".
    /// </summary>
    public void Weapon_whirlwind_044(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_highspeed_core_2( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_044");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_044");

        });
    }
    /// <summary>
    /// 支援核心 -攻速核心- 支援核心
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_051(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Attack speed support core: levels 1 to 4 map to WWH_051 to WWH_054.
            Addon_manager.instance.Get_whirlwind_support_atk_speed_core_2_support( 1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_051");

        });
    }
    
    /// <summary>
    /// Direct-grant overload of WWH_051. Keep its level and ID identical to the click version
    /// above, or the two paths would record different upgrades.
    /// </summary>
    public void Weapon_whirlwind_051()
    {

        Addon_manager.instance.Get_whirlwind_support_atk_speed_core_2_support(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_051");
    }
    public void Weapon_whirlwind_052(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_atk_speed_core_2_support(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_052");

        });
    }
    public void Weapon_whirlwind_053(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_atk_speed_core_2_support( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_053");

        });
    }

    /// <summary>
    /// Level 4 of the attack speed support core; it ends with the legend check on "WWH_054".
    /// </summary>
    public void Weapon_whirlwind_054(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_atk_speed_core_2_support( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_054");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_054");

        });
    }
    /// <summary>
    /// 核心2 传奇 放回攻速核心
    /// 直接保存 传奇为永久 加了
    /// </summary>
    /// <param name="button"></param>

    public void Weapon_whirlwind_065(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {
            // Core 2 legend: the same three steps as Weapon_whirlwind_035, with the core 2 call
            // and the ID "WWH_065".
            Addon_manager.instance.Get_whirlwind_core_2_legend( );
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_065");
            // Each legend handler saves under its own ID, so "WWH_065" cannot overwrite the core 1
            // or core 3 legend flags.
            ES3.Save("WWH_065", true);

        });
    }

    /// <summary>
    /// 核心3 支援母核
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_071(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Core 3 support mother wind ladder, WWH_071 to WWH_074, with the level matching the
            // last digit.
            Addon_manager.instance.Get_whirlwind_core3_support_mother_wind(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_071");

        });
    }
    
    /// <summary>
    /// Immediate level 1 grant of WWH_071, with no click needed.
    /// </summary>
    public void Weapon_whirlwind_071()
    {
        Addon_manager.instance.Get_whirlwind_core3_support_mother_wind(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_071");

    }
    public void Weapon_whirlwind_072(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_core3_support_mother_wind( 2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_072");

        });
    }
    public void Weapon_whirlwind_073(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_core3_support_mother_wind( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_073");

        });
    }

    public void Weapon_whirlwind_074(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 4 of mother wind: applies 4, records WWH_074, then checks the legend lists.
            Addon_manager.instance.Get_whirlwind_core3_support_mother_wind( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_074");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_074");

        });
    }

    /// <summary>
    /// 飓风核心 区域扩散
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_081(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Hurricane core ladder, WWH_081 to WWH_084, with the level equal to the ID's last
            // digit.
            Addon_manager.instance.Get_whirlwind_core3_hurricane(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_081");

        });
    }
    /// <summary>
    /// Immediate level 1 grant of WWH_081, passing the same list pair and ID as the click version.
    /// </summary>
    public void Weapon_whirlwind_081()
    {
        Addon_manager.instance.Get_whirlwind_core3_hurricane(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
            Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_081");
    }
    /// <summary>
    /// 飓风核心 区域扩散
    /// </summary>
    /// <param name="button"></param>

    public void Weapon_whirlwind_082(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_core3_hurricane(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_082");

        });
    }
    public void Weapon_whirlwind_083(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_core3_hurricane(3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_083");

        });
    }
    public void Weapon_whirlwind_084(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 4 of the hurricane core. Like the other level 4 entries, it finishes with the
            // legend check on its ID.
            Addon_manager.instance.Get_whirlwind_core3_hurricane(4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_084");
            // 检查核心 2/4  后 开启传奇 传奇永驻 每次读取时都检测 到下一个核心后 才检测上一个核心是否会创建 避免 不同配置时 出错
            Addon_manager.instance.Check_weapon_legend_lists("WWH_084");

        });
    }

    /// <summary>
    /// 核心3 传奇 放回飓风核心
    /// 直接保存 传奇为永久 加了
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_095(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {
            // Core 3 legend: no level argument, list setup with "WWH_095", then a persistent flag.
            Addon_manager.instance.Get_whirlwind_core_3_legend();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_095");
            // Persists true under "WWH_095", the same string passed to the list setup just above.
            ES3.Save("WWH_095", true);
        });
    }

    /// <summary>
    /// 辅助核心 1/2/3 加号精装
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_101(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Tail wind support has only three levels, WWH_101 to WWH_103. With no level 4 it
            // never triggers a legend check, and it has no parameterless overload.
            Addon_manager.instance.Get_whirlwind_support_1_tailWind(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_101");

        });
    }
    public void Weapon_whirlwind_102(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 2 of tail wind, sent with "WWH_102".
            Addon_manager.instance.Get_whirlwind_support_1_tailWind( 2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_102");

        });
    }
    public void Weapon_whirlwind_103(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_1_tailWind( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_103");

        });
    }
    /// <summary>
    /// 辅助核心 1/2/3 减号去除
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_111(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Acceleration support has three levels, WWH_111 to WWH_113, with the same no-check
            // shape as the tail wind entries.
            Addon_manager.instance.Get_whirlwind_support_2_acceleration(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_111");

        });
    }
    public void Weapon_whirlwind_112(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_support_2_acceleration(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_112");

        });
    }
    public void Weapon_whirlwind_113(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 3 is the highest level this support reaches in this class, sent with
            // "WWH_113".
            Addon_manager.instance.Get_whirlwind_support_2_acceleration( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_113");

        });
    }

    /// <summary>
    /// 循环 1 2 3 4
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_whirlwind_128(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Whirlwind loop handlers (WWH_128, 138, 148, 158) call their method without a level.
            // They mirror the gun loop handlers, which use the same numbers with a WGU prefix.
            Addon_manager.instance.Get_whirlwind_loop_1();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_128");

        });
    }

    public void Weapon_whirlwind_138(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_loop_2();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_138");

        });
    }
    public void Weapon_whirlwind_148(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_whirlwind_loop_3();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_148");

        });
    }
    public void Weapon_whirlwind_158(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Fourth whirlwind loop entry, WWH_158. Like the gun loops, it has no legend check and
            // no save.
            Addon_manager.instance.Get_whirlwind_loop_4();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_whirlwind,
                Addon_manager.instance.whirlwind_available_upgrade_list, "WWH_158");

        });
    }
    /// <summary>
    /// 第一个核心 大核心
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_howitzer_011(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Howitzer handlers use the "WRO_" prefix with the howitzer list pair. The first
            // core's ladder sends 1 to 4 for WRO_011 to WRO_014.
            Addon_manager.instance.Get_new_howitzer_core_1_build(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_011");

        });
    }
    /// <summary>
    /// Immediate level 1 grant of WRO_011, passing the same list pair and ID as the click handler
    /// above.
    /// </summary>
    public void Weapon_howitzer_011()
    {
        Addon_manager.instance.Get_new_howitzer_core_1_build(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                 Addon_manager.instance.howitzer_available_upgrade_list, "WRO_011");

    }
    public void Weapon_howitzer_012(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howitzer_core_1_build(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_012");

        });
    }
    public void Weapon_howitzer_013(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howitzer_core_1_build(3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_013");

        });
    }
    public void Weapon_howitzer_014(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Level 4 of the howitzer's first core, recorded as "WRO_014".
            Addon_manager.instance.Get_new_howitzer_core_1_build(4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_014");
            // Legend check on "WRO_014". It follows the same rule as the whirlwind level 4
            // handlers: it is called only after both earlier calls.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_014");

        });
    }
    /// <summary>
    /// 子弹分裂
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_howitzer_021(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Sub build ladder of core 1, WRO_021 to WRO_024, with the level matching the last
            // digit.
            Addon_manager.instance.Get_new_howitzer_core_1_sub_build( 1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_021");

        });
    }
    /// <summary>
    /// Immediate level 1 grant of WRO_021 without a click.
    /// </summary>
    public void Weapon_howitzer_021()
    {

        Addon_manager.instance.Get_new_howitzer_core_1_sub_build(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
            Addon_manager.instance.howitzer_available_upgrade_list, "WRO_021");

    }
    public void Weapon_howitzer_022(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howitzer_core_1_sub_build(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_022");

        });
    }
    public void Weapon_howitzer_023(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howitzer_core_1_sub_build( 3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_023");

        });
    }
    public void Weapon_howitzer_024(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howitzer_core_1_sub_build( 4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_024");
            // Legend check on WRO_024, after the level 4 sub build upgrade and its list setup.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_024");

        });
    }
    /// <summary>
    /// 重大炸弹
    /// </summary>
    /// <param name="button"></param>
    public void Weapon_howitzer_035(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {
            // Howitzer legend: no level, lists updated with "WRO_035", then a saved flag.
            Addon_manager.instance.Get_new_howitzer_core_1_legend_big_shot();
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_035");
            // Stored under "WRO_035". Howitzer and whirlwind legend keys differ by prefix, so
            // WRO_035 and WWH_035 are separate saved flags.
            ES3.Save("WRO_035", true);
        });
    }
    /// <summary>
    /// 第二个 火焰大炮
    /// </summary>
    /// <param name="button"></param>
    
    public void Weapon_howitzer_041(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            // Flame rocket ladder of the howitzer's second core, WRO_041 to WRO_044.
            Addon_manager.instance.Get_new_howtizer_flame_rocket_core_2_build(1);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_041");

        });
    }
    /// <summary>
    /// Immediate level 1 grant of WRO_041, matching the click version's level and ID.
    /// </summary>
    public void Weapon_howitzer_041()
    {

        Addon_manager.instance.Get_new_howtizer_flame_rocket_core_2_build(1);
        // 配置升级列表
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
            Addon_manager.instance.howitzer_available_upgrade_list, "WRO_041");
    }
    public void Weapon_howitzer_042(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howtizer_flame_rocket_core_2_build(2);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_042");

        });
    }
    public void Weapon_howitzer_043(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howtizer_flame_rocket_core_2_build(3);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_043");

        });
    }
    public void Weapon_howitzer_044(UnityEngine.UI.Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_new_howtizer_flame_rocket_core_2_build(4);
            // 配置升级列表
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer,
                Addon_manager.instance.howitzer_available_upgrade_list, "WRO_044");
            // Legend check for WRO_044, run after the level 4 flame rocket upgrade. As with every
            // level 4 handler, nothing is written with ES3 here; only the legend picks save.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_044");

        });
    }
}
