/*
 * Ties upgrade choices for three addon families, whose ids start with ARE_, APO_ and ADR_, to the
 * Addon_manager.instance singleton. Each method that takes a Button only adds a click listener.
 * When the listener runs, it calls one Addon_manager grant method, usually with an integer, and
 * then passes that family's total and available id lists plus the chosen id to
 * Set_addon_upgrade_lists. The _014/_024/_044/_054 picks then call Check_DuoAndLegend with their
 * id, the _035/_065 picks store a true flag under their id with ES3, and the _087 picks replace
 * skill_image's sprite. Parameterless overloads of the poison and drone _011, _021, _041 and _051
 * picks run the same two calls at once instead of on click. Addon_manager.instance is read only
 * when a listener runs, so a button can be wired before the singleton exists, but it must exist by
 * the time of the click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using MoreMountains.Tools;
using UnityEngine.UI;
using MoreMountains.TopDownEngine;
using UnityEngine.AddressableAssets;
using ParadoxNotion;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.EventSystems;
using MoreMountains.Feedbacks;
using DG.Tweening;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.Universal;


    public partial class Functions_collector
    {
        /*전열장치*/
        public void Addon_remote_bomb_073(Button button)
        {
            // This only registers the handler, and nothing is granted until the button is clicked.
            // Each call adds one more listener, so wiring the same button twice makes one click
            // run the grant and the list update twice.
            button.onClick.AddListener(() =>
            {
                // The integer follows the id's last digit in the dash line, so ARE_073 passes 3,
                // the same value APO_073 passes in the poison dash line.
                Addon_manager.instance.Get_addon_remote_bomb_dash_1(3);
                // The remote-bomb total and available lists go together with an ARE_ id. Every
                // method here keeps the id prefix and the list pair in the same family, so a
                // copied method needs both changed together.
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_073");
            });
        }
        /// <summary>
        /// The skill line's ids are not in argument order: _087 passes 1, _082 passes 2 and _083
        /// passes 3. Here the argument cannot be read from the id's last digit.
        /// </summary>
        public void Addon_remote_bomb_087(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_Skill_1(1);
                // The sprite swap below runs after the grant and the list update. It uses this
                // same id string as the name to look up in UpgradeNodeAtlas.
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_087");
                //필살기 변경(드라이버 지렁이 -> 원숭이)
                Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("ARE_087");
            });
        }
        /// <summary>
        /// Second step of the remote-bomb skill line. Unlike _087, it does not touch skill_image.
        /// </summary>
        public void Addon_remote_bomb_082(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_Skill_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_082");
            });
        }
        /// <summary>
        /// Third step of the skill line, passing 3. It has the same two calls as _082 and no sprite
        /// change.
        /// </summary>
        public void Addon_remote_bomb_083(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_Skill_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_083");
            });
        }
        /// <summary>
        /// Support line one maps ids _091, _092 and _093 to arguments 1, 2 and 3 of
        /// Get_addon_remote_bomb_support_1, always followed by the ARE_ list update.
        /// </summary>
        public void Addon_remote_bomb_091(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_1(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_091");
            });
        }
        public void Addon_remote_bomb_092(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_092");
            });
        }
        public void Addon_remote_bomb_093(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_093");
            });
        }
        /// <summary>
        /// Support line two uses the same pattern with Get_addon_remote_bomb_support_2: ids _101 to
        /// _103 pass 1 to 3.
        /// </summary>
        public void Addon_remote_bomb_101(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_2(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_101");
            });
        }
        public void Addon_remote_bomb_102(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_2(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_102");
            });
        }
        public void Addon_remote_bomb_103(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_remote_bomb_support_2(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_103");
            });
        }
        /// <summary>
        /// Get_bomb_loop takes no argument, so this pick's grant does not depend on a step number.
        /// The list update with ARE_118 still follows it, as in every other pick.
        /// </summary>
        public void Addon_remote_bomb_118(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bomb_loop();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_118");
            });
        }

        /*독연막*/
        public void Addon_poison_011(Button button)
        {
            // Poison core line one: _011 to _014 pass 1 to 4 to
            // Get_Addon_poison_core_1_poison_weapon. From here on, every poison pick updates the
            // poison total and available lists with an APO_ id.
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_poison_weapon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_011");
            });
        }
        /// <summary>
        /// This makes the same two calls in the same order as the button overload, but runs them as
        /// soon as it is called, with no listener. If a button wired by the other overload is also
        /// clicked, the grant with 1 and the APO_011 list update run a second time.
        /// </summary>
        public void Addon_poison_011() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_poison_core_1_poison_weapon(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_011");
        }
        public void Addon_poison_012(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_poison_weapon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_012");
            });
        }
        public void Addon_poison_013(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_poison_weapon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_013");
            });
        }
        /// <summary>
        /// Final step of the line, passing 4. Only the line's last pick adds the Check_DuoAndLegend
        /// call.
        /// </summary>
        public void Addon_poison_014(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_poison_weapon(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_014");
                // This call comes after Set_addon_upgrade_lists has already been called with
                // APO_014, and it receives the same id.
                Addon_manager.instance.Check_DuoAndLegend("APO_014");
            });
        }
        /// <summary>
        /// The dart support line of core one has the same shape: _021 to _024 pass 1 to 4 to
        /// Get_Addon_poison_core_1_support_dart.
        /// </summary>
        public void Addon_poison_021(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_support_dart(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_021");
            });
        }
        /// <summary>
        /// This is the immediate form of APO_021, making the same grant with 1 and the same list
        /// update without waiting for a click.
        /// </summary>
        public void Addon_poison_021() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_poison_core_1_support_dart(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_021");
        }
        public void Addon_poison_022(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_support_dart(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_022");
            });
        }
        public void Addon_poison_023(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_support_dart(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_023");
            });
        }
        /// <summary>
        /// Last dart step, passing 4. Like APO_014, it finishes with Check_DuoAndLegend on its own
        /// id.
        /// </summary>
        public void Addon_poison_024(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_support_dart(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_024");
                Addon_manager.instance.Check_DuoAndLegend("APO_024");
            });
        }
        /// <summary>
        /// Legend pick of core line one. The grant takes no argument, and the pick then writes a
        /// persistent flag.
        /// </summary>
        public void Addon_poison_035(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_1_legend();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_035");
                // ES3 stores true under a key equal to the pick id. Code that reads this flag back
                // must use the same string.
                ES3.Save<bool>("APO_035", true);
            });
        }
                
        /// <summary>
        /// Poison core line two (mushroom): _041 to _044 pass 1 to 4 to
        /// Get_Addon_poison_core_2_mushroom.
        /// </summary>
        public void Addon_poison_041(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_mushroom(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_041");
            });
        }
        /// <summary>
        /// This is the immediate form of APO_041, running the same calls with argument 1 without a
        /// listener.
        /// </summary>
        public void Addon_poison_041() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_poison_core_2_mushroom(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_041");
        }
        public void Addon_poison_042(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_mushroom(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_042");
            });
        }
        public void Addon_poison_043(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_mushroom(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_043");
            });
        }
        /// <summary>
        /// Fourth mushroom step. The order is grant, then list update, then Check_DuoAndLegend with
        /// APO_044.
        /// </summary>
        public void Addon_poison_044(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_mushroom(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_044");
                Addon_manager.instance.Check_DuoAndLegend("APO_044");
            });
        }

        /// <summary>
        /// The poison floor support line of core two: _051 to _054 pass 1 to 4 to
        /// Get_Addon_poison_core_2_support_poison_floor.
        /// </summary>
        public void Addon_poison_051(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_support_poison_floor(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_051");
            });
        }
        /// <summary>
        /// This is the immediate form of APO_051, with argument 1 and the same list update.
        /// </summary>
        public void Addon_poison_051() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_poison_core_2_support_poison_floor(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_051");
        }
        public void Addon_poison_052(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_support_poison_floor(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_052");
            });
        }
        public void Addon_poison_053(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_support_poison_floor(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_053");
            });
        }
        /// <summary>
        /// Fourth floor step, passing 4 and ending with Check_DuoAndLegend on APO_054.
        /// </summary>
        public void Addon_poison_054(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_support_poison_floor(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_054");
                Addon_manager.instance.Check_DuoAndLegend("APO_054");
            });
        }
        /// <summary>
        /// Legend pick of core line two, in the same order as APO_035: argumentless grant, list
        /// update, then the ES3 flag under APO_065.
        /// </summary>
        public void Addon_poison_065(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_poison_core_2_legend();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_065");
                ES3.Save<bool>("APO_065", true);

            });
        }
        /// <summary>
        /// The poison dash line has three steps: _071 to _073 pass 1 to 3 to
        /// Get_addon_poison_dash_1.
        /// </summary>
        public void Addon_poison_071(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_dash_1(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_071");
            });
        }
        public void Addon_poison_072(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_dash_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_072");
            });
        }
        public void Addon_poison_073(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_dash_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_073");
            });
        }
        /// <summary>
        /// Poison skill line, with the same id order as remote bomb: _087 passes 1 and swaps the
        /// sprite, while _082 and _083 pass 2 and 3 and leave the sprite alone.
        /// </summary>
        public void Addon_poison_087(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_skill_1(1);
                // The sprite lookup below uses APO_087 as its name. ARE_087 and APO_087 both
                // assign the same skill_image, so whichever listener runs last sets the shown
                // sprite.
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_087");
                //필살기 변경(뿜날!! -> 에크네)
                Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("APO_087");
            });
        }
        /// <summary>
        /// Second step of the poison skill line, passing 2 to Get_addon_poison_skill_1, with no
        /// sprite change.
        /// </summary>
        public void Addon_poison_082(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_skill_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_082");
            });
        }
        public void Addon_poison_083(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_skill_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_083");
            });
        }
        /// <summary>
        /// Poison support line one: _091 to _093 pass 1 to 3 to Get_addon_poison_support_1.
        /// </summary>
        public void Addon_poison_091(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_1(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_091");
            });
        }
        public void Addon_poison_092(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_092");
            });
        }
        public void Addon_poison_093(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_093");
            });
        }
        /// <summary>
        /// Poison support line two: _101 to _103 pass 1 to 3 to Get_addon_poison_support_2.
        /// </summary>
        public void Addon_poison_101(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_2(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_101");
            });
        }
        public void Addon_poison_102(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_2(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_102");
            });
        }
        public void Addon_poison_103(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_addon_poison_support_2(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_103");
            });
        }
        /// <summary>
        /// Like ARE_118, this calls an argumentless grant, Get_poison_loop, before the APO_118 list
        /// update.
        /// </summary>
        public void Addon_poison_118(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_poison_loop();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_poison_total_id_list, Addon_manager.instance.addon_poison_available_id_list, "APO_118");
            });
        }

        /*드론*/
        public void Addon_Drone_011(Button button)
        {
            // Drone core line one (copy drone): _011 to _014 pass 1 to 4 to
            // Get_Addon_Drone_core_1_copyDrone. From here on, every list update uses the drone
            // total and available lists with an ADR_ id.
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_copyDrone(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_011");
            });
        }

        /// <summary>
        /// This is the immediate form of ADR_011, making the grant with 1 and the ADR_011 list
        /// update at once rather than on click.
        /// </summary>
        public void Addon_Drone_011() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_Drone_core_1_copyDrone(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_011");
        }
        public void Addon_Drone_012(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_copyDrone(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_012");
            });
        }
        public void Addon_Drone_013(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_copyDrone(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_013");
            });
        }
        /// <summary>
        /// Fourth copy-drone step. Check_DuoAndLegend gets ADR_014 after the list update.
        /// </summary>
        public void Addon_Drone_014(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_copyDrone(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_014");
                Addon_manager.instance.Check_DuoAndLegend("ADR_014");
            });
        }
        /// <summary>
        /// Elite drone line of core one: _021 to _024 pass 1 to 4 to
        /// Get_Addon_Drone_core_1_EliteDrone.
        /// </summary>
        public void Addon_Drone_021(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_EliteDrone(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_021");
            });
        }
        /// <summary>
        /// This is the immediate form of ADR_021, with argument 1.
        /// </summary>
        public void Addon_Drone_021() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_Drone_core_1_EliteDrone(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_021");
        }
        public void Addon_Drone_022(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_EliteDrone(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_022");
            });
        }
        public void Addon_Drone_023(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_EliteDrone(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_023");
            });
        }
        /// <summary>
        /// Fourth elite step, which also ends with Check_DuoAndLegend on ADR_024.
        /// </summary>
        public void Addon_Drone_024(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_EliteDrone(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_024");
                Addon_manager.instance.Check_DuoAndLegend("ADR_024");
            });
        }
        /// <summary>
        /// The drone core one legend follows the poison legend pattern: argumentless grant, list
        /// update, then ES3 saves true under ADR_035.
        /// </summary>
        public void Addon_Drone_035(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_1_legend();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_035");
                ES3.Save<bool>("ADR_035", true);
            });
        }
        /// <summary>
        /// Drone core line two (mother ship): _041 to _044 pass 1 to 4 to
        /// Get_Addon_Drone_core_2_motherShip.
        /// </summary>
        public void Addon_Drone_041(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_motherShip(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_041");
            });
        }
        /// <summary>
        /// This is the immediate form of ADR_041, with argument 1.
        /// </summary>
        public void Addon_Drone_041() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_Drone_core_2_motherShip(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_041");
        }
        public void Addon_Drone_042(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_motherShip(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_042");
            });
        }
        public void Addon_Drone_043(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_motherShip(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_043");
            });
        }
        /// <summary>
        /// Fourth mother-ship step. After the grant and list update, Check_DuoAndLegend receives
        /// ADR_044.
        /// </summary>
        public void Addon_Drone_044(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_motherShip(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_044");
                Addon_manager.instance.Check_DuoAndLegend("ADR_044");
            });
        }
        /// <summary>
        /// The crush-drone line of core two starts here, passing 1 to
        /// Get_Addon_Drone_core_2_crushDrone, then updating the lists with ADR_051.
        /// </summary>
        public void Addon_Drone_051(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_crushDrone(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_051");
            });
        }
        /// <summary>
        /// This is the immediate form of ADR_051, running the same grant with 1 and the same list
        /// update without a listener.
        /// </summary>
        public void Addon_Drone_051() //없애 주면 안됨(_id)버턴 필요 없는 로직에 사용됨!!
        {
            Addon_manager.instance.Get_Addon_Drone_core_2_crushDrone(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_051");
        }
        /// <summary>
        /// Second crush-drone step, passing 2 with id ADR_052.
        /// </summary>
        public void Addon_Drone_052(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_crushDrone(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_052");
            });
        }
        /// <summary>
        /// Third crush-drone step, passing 3 with id ADR_053. Like the steps before it, it makes
        /// only the grant and the list update, with no Check_DuoAndLegend call.
        /// </summary>
        public void Addon_Drone_053(Button button)
        {
            button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_Drone_core_2_crushDrone(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_053");
            });
        }

    }
    /* 주의 코드!! -> 프로시저 생성시 Delegate.CreateDelegate 사용시 아래 사항 주의 필수!!
     * 해당 함수의 버튼 파라미터명이 button이 아닐 시 실행 불가!! 무조건 button
     * 해당 함수의 파라미터가 3개이상인 시 실행 불가!! 최대 2개 (button + a)
     * 해당 함수의 버튼 파라미터 타입이 UnityEngine.UI.Button이 아닐 시 실행 불가!! 무조건 UnityEngine.UI.Button
     */
