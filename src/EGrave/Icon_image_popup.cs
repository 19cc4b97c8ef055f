/*
 * Shows a hover tooltip for an icon. On pointer enter, it uses my_build_code to look up a
 * description entity and a pair of localized strings. It writes the name and content into the
 * tooltip of either the weapon upgrader UI or the addon connector UI, chosen by is_weapon, then
 * moves that tooltip to the icon and shows it. Pointer exit hides the same tooltip. Awake caches
 * this object's RectTransform, and Start finds both UI objects with FindObjectOfType, so both must
 * exist in the scene before the first hover.
 */
using BansheeGz.BGDatabase;
using DamageNumbersPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


    public class Icon_image_popup : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {

        private RectTransform rectTransform;

        public bool is_weapon; // 웬만한 부속품은 지 종류가 그짓말을 하지 않는다. 그렇기에 전부 다 받는다.
        /// <summary>
        /// This is the key for both the description table lookup and the localized text lookup.
        /// </summary>
        public string my_build_code;
        public string origin_code; // 무기는 데이터베이스 이름이랑 무기 코드가 일치하지 않아서 따로받는다.


        Weapon_upgrader_ui weapon_upgrade_ui;
        public TMPro.TextMeshProUGUI name_text;
        public TMPro.TextMeshProUGUI content_text;

        Addon_connector_ui addon_connector_ui;

        Image myImage;


        void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            myImage = GetComponent<Image>();
        }
        public void Start()
        {
            weapon_upgrade_ui = Object.FindObjectOfType<Weapon_upgrader_ui>();
            addon_connector_ui = Object.FindObjectOfType<Addon_connector_ui>();
        }
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (is_weapon)
            {
                // The entity's F_ls_value list holds the numbers that are formatted into the
                // localized strings.
                var task_id = C_Weapon_upgradeDescription_DT.GetEntity(my_build_code);

                var loaded_local_strings = Infinity_mode_data_manager.Instance.Get_localized_textsFromWeaponTooltip(my_build_code);

                // When values exist, they fill {0}, {1} and so on in both strings. For example,
                // values ["10", "2"] with content "Deals {0} damage {1} times" give "Deals 10
                // damage 2 times". When there are no values, the raw text is shown unchanged.
                if (task_id != null && task_id.F_ls_value != null && task_id.F_ls_value.Count > 0)
                {
                    weapon_upgrade_ui.mouseOnTooltipBoxName_text.text = string.Format(loaded_local_strings[0], task_id.F_ls_value.ToArray());
                    weapon_upgrade_ui.mouseOnTooltipBoxContent_text.text = string.Format(loaded_local_strings[1], task_id.F_ls_value.ToArray());
                }
                else
                {
                    weapon_upgrade_ui.mouseOnTooltipBoxName_text.text = loaded_local_strings[0];
                    weapon_upgrade_ui.mouseOnTooltipBoxContent_text.text = loaded_local_strings[1];
                }

                // The tooltip is placed at the icon's world position, so the tooltip's own pivot
                // decides how it lines up.
                weapon_upgrade_ui.mouseOnTooltipBoxRect.position = rectTransform.position;
                weapon_upgrade_ui.mouseOnTooltipBoxObject.SetActive(true);

            }
            else
            {
                var task_id = C_Addon_description_DT.GetEntity(my_build_code);
                var loaded_local_strings = Infinity_mode_data_manager.Instance.Get_localized_textsFromAddonTooltip(my_build_code);

                if (task_id != null && task_id.F_ls_value != null && task_id.F_ls_value.Count > 0)
                {
                    addon_connector_ui.mouseOnTooltipBoxName_text.text = string.Format(loaded_local_strings[0], task_id.F_ls_value.ToArray());
                    addon_connector_ui.mouseOnTooltipBoxContent_text.text = string.Format(loaded_local_strings[1], task_id.F_ls_value.ToArray());
                }
                else
                {
                    addon_connector_ui.mouseOnTooltipBoxName_text.text = loaded_local_strings[0];
                    addon_connector_ui.mouseOnTooltipBoxContent_text.text = loaded_local_strings[1];
                }


                addon_connector_ui.mouseOnTooltipBoxRect.position = rectTransform.position;
                addon_connector_ui.mouseOnTooltipBoxObject.SetActive(true);
            }

        }

        /// <summary>
        /// This hides only the tooltip chosen by the current is_weapon value.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            if (is_weapon)
            {
                weapon_upgrade_ui.mouseOnTooltipBoxObject.SetActive(false);
            }
            else { addon_connector_ui.mouseOnTooltipBoxObject.SetActive(false); }

        }
        

        /// <summary>
        /// Builds the two table names by appending "_name_DT" and "_description_DT" to data_table.
        /// It reads the entity with selected_id from each table and returns [name, content], the
        /// same order the tooltip code indexes as [0] and [1].
        /// </summary>
        protected string[] Get_localized_texts(string data_table, string selected_id)
        {

            BGRepo repo = BGRepo.I; // 리포지토리. 한국어, 영어 등등 다양한 언어가 있는 곳을 등록
            BGMetaEntity meta_eng_name = repo[data_table + "_name_DT"];
            BGMetaEntity meta_eng_content = repo[data_table + "_description_DT"];

            BGEntity entitiee_name = meta_eng_name.GetEntity(selected_id);
            BGEntity entitiee_content = meta_eng_content.GetEntity(selected_id);

            // The language id is used as the field name read from each entity.
            var current_language = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang); //현재 언어 확인

            string local_name = entitiee_name.Get<string>(current_language); //로컬라이징 적용
            string local_content = entitiee_content.Get<string>(current_language); //로컬라이징 적용

            string[] result = new string[] { local_name, local_content };


            return result;
        }
    }
