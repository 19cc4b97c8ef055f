/*
 * Drives the security-level selection UI for the Parasol, Spark and Lormevan maps. Start seeds
 * Unity's random generator with the saved session count to pick a penalty candidate index. It also
 * reads the selected map's level, caps each map's saved opened level at 15 and caches two story
 * flags. Apply_security and the Interact handlers repaint button frames and colors from the opened
 * and current levels held by Infinity_mode_data_manager, then blink one button through a single
 * shared coroutine. Setting_blind shows or fades overlay blinds by level band, and
 * Set_localize_text resolves a table entry per level, saving the level-5 penalty value through
 * ES3.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Tools;
using PixelCrushers.DialogueSystem;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Inspector-wired view of one security level button. Security_ui_manager swaps its frame sprite,
/// tints its level and description text, and toggles its selected group to make it blink.
/// </summary>
public class Security_button_script : MonoBehaviour
{
    public Image frame_image;
    public GameObject unselected_objects_group;
    /// <summary>
    /// Its TextMeshProUGUI component is what gets tinted with the locked or unlocked color, and its
    /// text_id is what Set_localize_text rewrites.
    /// </summary>
    public Text_localizer unselected_description_text;
    public TMPro.TextMeshProUGUI level_text;
    /// <summary>
    /// This is the object the highlight coroutine turns on and off, so it must not be shared
    /// between buttons.
    /// </summary>
    public GameObject selected_objects_group;
    public Text_localizer selected_description_text;
    public GameObject opened_objects_group;
}

public class Security_ui_manager : MonoBehaviour, MMEventListener<Setting_event>
{
    /// <summary>
    /// Set in Awake with no duplicate check, so the last instance to wake wins.
    /// </summary>
    public static Security_ui_manager instance;
    public TMPro.TextMeshProUGUI lobby_penalty_textUGUI;
    /// <summary>
    /// One overlay per level band, indexed 0 to 4 by Setting_blind: below 2, 2–3, 4–6, 7–9 and
    /// 10–12. At least five entries are required.
    /// </summary>
    public GameObject[] level_blinds;
    /// <summary>
    /// Shown on top of the bands whenever the save flag Main_story_ended is false.
    /// </summary>
    public GameObject last_level_blind;
    public Sprite applied_frame_sprite;
    public Sprite locked_frame_sprite;
    public Color locked_color;
    public Sprite unlocked_frame_sprite;
    public Color unlocked_color;
    /// <summary>
    /// Parallel to security_button_scripts. Its Length bounds the loops, and button index i stands
    /// for security level i, except that button 0 also serves level 1.
    /// </summary>
    public GameObject[] security_buttons;
    public Security_button_script[] security_button_scripts;
    /// <summary>
    /// Realtime wait, so the blink keeps running while Time.timeScale is zero. The instance is
    /// cached and reused for every blink step.
    /// </summary>
    private WaitForSecondsRealtime highlight_wfs = new WaitForSecondsRealtime(0.2f);

    private bool adamSlay;
    private bool adamMeet;
    public GameObject penalty_highlight;
    /// <summary>
    /// Chosen once in Start from 4 to 9, because Random.Range's int maximum is exclusive. Every
    /// level-5 candidate list this is used to index must hold at least ten entries.
    /// </summary>
    private int penalty_idx;
    /// <summary>
    /// Set in Start from the saved map and on each button press. Set_lobby_penalty compares it
    /// against 5.
    /// </summary>
    public int current_selected_map_level;
    /// <summary>
    /// The single running blink. On_highlight stops it before starting another, so only one button
    /// blinks at a time.
    /// </summary>
    private Coroutine highlight_corutine;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        this.MMEventStartListening<Setting_event>();
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    /// <summary>
    /// Only Setting_type.Security events refresh the lobby penalty line; every other setting type
    /// is ignored.
    /// </summary>
    public void OnMMEvent(Setting_event eventType)
    {
        switch (eventType.EventType)
        {
            case Setting_type.Security:
                Set_lobby_penalty();
                break;
        }
    }

    private void Start()
    {
        // Seeding with the saved session count makes penalty_idx the same on every load until that
        // count changes.
        UnityEngine.Random.InitState(ES3.Load<int>("Player_total_session_count"));
        int rand;

        rand = UnityEngine.Random.Range(4, 10);
        penalty_idx = rand;

        // Any saved map name other than Parasol or Spark falls through to the Lormevan level.
        var map = ES3.Load<string>("Selected_map");
        if (map == "Parasol"){
            current_selected_map_level = Infinity_mode_data_manager.instance.parasol_current_level;
        }
        else if(map == "Spark"){
            current_selected_map_level = Infinity_mode_data_manager.instance.spark_current_level;
        }
        else{
            current_selected_map_level = Infinity_mode_data_manager.instance.lormevan_current_level;
        }
        Set_lobby_penalty();

        // Saved opened levels above 15 are clamped and written back, so later reads of these keys
        // never exceed the cap.
        var maxlevel = 15;
        var parasol_last_level = ES3.Load<int>("Parasol_opened_security_level");
        var spark_last_level = ES3.Load<int>("Spark_opened_security_level");
        var lormevan_last_level = ES3.Load<int>("Lormevan_opened_security_level");
        if (parasol_last_level > maxlevel) {
            parasol_last_level = maxlevel;
            ES3.Save("Parasol_opened_security_level", maxlevel);
        }
        if (spark_last_level > maxlevel) {
            spark_last_level = maxlevel;
            ES3.Save("Spark_opened_security_level", maxlevel);
        }
        if (lormevan_last_level > maxlevel) {
            lormevan_last_level = maxlevel;
            ES3.Save("Lormevan_opened_security_level", maxlevel);
        }
        
        // These per-map labels show the opened (highest unlocked) level, not the current
        // selection.
        Combat_setting_manager.instance.parasol_level_text.text = $"{parasol_last_level}";
        Combat_setting_manager.instance.spark_level_text.text = $"{spark_last_level}";
        Combat_setting_manager.instance.lormevan_level_text.text = $"{lormevan_last_level}";

        adamSlay = ES3.Load<bool>("FirstClearAdam");
        // Adam counts as met only once the quest key exists and its state has moved past Active. A
        // missing key means not met.
        adamMeet = ES3.KeyExists("Adam_first_meet") && ES3.Load<QuestState>("Adam_first_meet") != QuestState.Active;
    }

    /// <summary>
    /// Shows a penalty description in the lobby once the current level is 5 or higher, and hides
    /// the label below 5. Outside Lobby_scene it returns without touching the label.
    /// </summary>
    public void Set_lobby_penalty(){
        if (!(SceneManager.GetActiveScene().name == "Lobby_scene")){
            return;
        }
        // The map name for the threshold check comes from ES3, while the text lookup below uses
        // Infinity_mode_data_manager's selected_map.
        var map = ES3.Load<string>("Selected_map");
        if ((map == "Parasol" && current_selected_map_level >= 5) ||
            (map == "Spark" && current_selected_map_level >= 5) ||
            (map == "Lormevan" && current_selected_map_level >= 5)){
            if (lobby_penalty_textUGUI != null){
                lobby_penalty_textUGUI.gameObject.SetActive(true);
            } 
            var lobby_penalty_text = localize_random_penalty_text(Infinity_mode_data_manager.Instance.selected_map, penalty_idx);
            if (lobby_penalty_textUGUI != null){
                lobby_penalty_textUGUI.text = lobby_penalty_text;
            }
        }
        else{
            Off_lobby_penalty();
        }
    }
    /// <summary>
    /// Returns the level-5 table entry for the map, localized to the saved language. For the three
    /// named maps it picks entry random_index from the candidate list; for any other map it takes
    /// the first level-5 match. It returns null when nothing matches.
    /// </summary>
    protected string localize_random_penalty_text(string selected_map, int random_index){
        C_Security_system_text_DT text = null;

        if (selected_map.Equals("Parasol")){
            text = Find_security_penalty_candidates(selected_map, 5)[random_index];
        } else if (selected_map.Equals("Spark")){
            text = Find_security_penalty_candidates(selected_map, 5)[random_index];
        } else if (selected_map.Equals("Lormevan")) {
            text = Find_security_penalty_candidates(selected_map, 5)[random_index];
        }
        else{
            text = C_Security_system_text_DT.FindEntity((C_Security_system_text_DT entry) => entry.F_e_map.ToString().Equals(selected_map) && entry.F_i_level == 5);
        }

        if (text == null){
            return null;
        }
        // The language is loaded from ES3 only on first use and then cached in the static setting
        // for later calls.
        if (string.IsNullOrEmpty(Settings_static_data.lang)){
            Settings_static_data.lang = ES3.Load<string>("Language");
        }
        string lang_id = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        return text.Get<string>(lang_id);
    }
    public void Off_lobby_penalty(){
        if (lobby_penalty_textUGUI != null){
            lobby_penalty_textUGUI.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Stores idx as the selected map's current level, clamped down to the opened level. For
    /// example, with 7 opened, a request for 9 stores 7. It then repaints via Apply_security.
    /// </summary>
    public void Set_security_level(int idx){
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;
        int opened_last_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();

        if (idx > opened_last_level){
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(opened_last_level);
        }
        else{
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(idx);
        }
        Apply_security();
    }
    /// <summary>
    /// Resets every blind to hidden and fully opaque, then shows the blind for the band holding the
    /// opened level. When the opened level sits exactly at a band's first level and the stored
    /// last-opened level is one lower, the previous band's blind also fades out. Example: opened 4
    /// with last-opened 3 fades blind 1 and shows blind 2. Level 13 only fades blind 4, and above
    /// 13 no band blind shows.
    /// </summary>
    public void Setting_blind(){
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;
        int opened_last_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
        // A map with no record yet starts at 1. With opened level 2 this makes the first visit
        // play the band-0 fade.
        if (!ES3.KeyExists($"{selected_map}_last_opened_security_level")){
            ES3.Save($"{selected_map}_last_opened_security_level", 1);
        }
        int last_opened_level = ES3.Load<int>($"{selected_map}_last_opened_security_level");

        last_level_blind.SetActive(false);
        for (int i = 0; i < level_blinds.Length; i++){
            level_blinds[i].SetActive(false);

            // Alpha is restored to 1 because an earlier fade may have left these images
            // transparent.
            var images = level_blinds[i].GetComponentsInChildren<Image>();
            for(int j = 0; j < images.Length; j++)
               images[j].color = new Color(images[j].color.r, images[j].color.g, images[j].color.b, 1f);
        }

        if (opened_last_level < 2){
            level_blinds[0].SetActive(true);
        }
        else if (opened_last_level >= 2 && opened_last_level < 4){
            if (opened_last_level == 2 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(0, selected_map, opened_last_level);
            }
            level_blinds[1].SetActive(true);
        }
        else if (opened_last_level >= 4 && opened_last_level < 7){
            if (opened_last_level == 4 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(1, selected_map, opened_last_level);
            }
            level_blinds[2].SetActive(true);
        }
        else if (opened_last_level >= 7 && opened_last_level < 10) {
            if (opened_last_level == 7 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(2, selected_map, opened_last_level);
            }
            level_blinds[3].SetActive(true);
        }
        else if (opened_last_level >= 10 && opened_last_level < 13) {
            if (opened_last_level == 10 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(3, selected_map, opened_last_level);
            }
            level_blinds[4].SetActive(true);
        }
        else if (opened_last_level >= 13 && opened_last_level == 13) {
            if (last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(4, selected_map, opened_last_level);
            }
        }

        if (!ES3.Load<bool>("Main_story_ended")){
            last_level_blind.SetActive(true);
        }
    }
    /// <summary>
    /// Same banding as the parameterless overload, but it reads the opened level for the given map
    /// directly from ES3, so it can show a map other than the selected one.
    /// </summary>
    public void Setting_blind(string selected_map){
        int opened_last_level = ES3.Load<int>($"{selected_map}_opened_security_level");
        if (!ES3.KeyExists($"{selected_map}_last_opened_security_level")){
            ES3.Save($"{selected_map}_last_opened_security_level", 1);
        }
        int last_opened_level = ES3.Load<int>($"{selected_map}_last_opened_security_level");

        last_level_blind.SetActive(false);
        for (int i = 0; i < level_blinds.Length; i++){
            level_blinds[i].SetActive(false);

            var images = level_blinds[i].GetComponentsInChildren<Image>();
            for (int j = 0; j < images.Length; j++)
                images[j].color = new Color(images[j].color.r, images[j].color.g, images[j].color.b, 1f);
        }

        if (opened_last_level < 2)
        {
            level_blinds[0].SetActive(true);
        }
        else if (opened_last_level >= 2 && opened_last_level < 4)
        {
            if (opened_last_level == 2 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(0, selected_map, opened_last_level);
            }
            level_blinds[1].SetActive(true);
        }
        else if (opened_last_level >= 4 && opened_last_level < 7)
        {
            if (opened_last_level == 4 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(1, selected_map, opened_last_level);
            }
            level_blinds[2].SetActive(true);
        }
        else if (opened_last_level >= 7 && opened_last_level < 10) {
            if (opened_last_level == 7 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(2, selected_map, opened_last_level);
            }
            level_blinds[3].SetActive(true);
        }
        else if (opened_last_level >= 10 && opened_last_level < 13) {
            if (opened_last_level == 10 && last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(3, selected_map, opened_last_level);
            }
            level_blinds[4].SetActive(true);
        }
        else if (opened_last_level >= 13 && opened_last_level == 13) {
            if (last_opened_level == opened_last_level - 1) {
                Blind_smooth_off(4, selected_map, opened_last_level);
            }
        }

        if (!ES3.Load<bool>("Main_story_ended")){
            last_level_blind.SetActive(true);
        }
    }

    /// <summary>
    /// Shows blind idx, then tweens every child Image's alpha to 0 over one second in unscaled
    /// time, hiding the blind when done. Saving opened_level as last-opened right away means the
    /// next Setting_blind call no longer matches the fade condition, so the fade plays once per
    /// unlock.
    /// </summary>
    private void Blind_smooth_off(int idx, string selected_map, int opened_level){
        level_blinds[idx].SetActive(true);
        var images = level_blinds[idx].GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; i++)
            images[i].DOColor(new Color(images[i].color.r, images[i].color.g, images[i].color.b, 0f), 1).
               SetEase(Ease.Linear).SetUpdate(true).onComplete = delegate(){
                   // The blind is hidden only if it is still active when its tween finishes.
                   if (level_blinds[idx].activeSelf)
                       level_blinds[idx].SetActive(false);
               };
        ES3.Save($"{selected_map}_last_opened_security_level", opened_level);
    }
    /// <summary>
    /// Clears every button animation trigger so a pending one cannot fire after the next state
    /// change.
    /// </summary>
    protected void Reset_button_triggers(Animator anim){
        anim.ResetTrigger("Opened");
        anim.ResetTrigger("Closed");
        anim.ResetTrigger("Locked");
        anim.ResetTrigger("Open");
        anim.ResetTrigger("Close");
    }
    /// <summary>
    /// Repaints the selected map's buttons. Buttons above the opened level get the locked sprite
    /// and color, and all others get the unlocked ones. Buttons 1 through the current level get
    /// their description text refreshed, and button 0 gets the applied frame. The button for the
    /// current level then blinks, with level 1 mapping to button 0. The penalty highlight is shown
    /// at level 5 or higher.
    /// </summary>
    public void Apply_security(){
        Off_highlight();
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;
        int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();
        int locked_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();

        for (int i = 0; i < security_buttons.Length; i++){
            if (i > locked_level){
                security_button_scripts[i].frame_image.sprite = locked_frame_sprite;
                security_button_scripts[i].level_text.color = locked_color;
                security_button_scripts[i].unselected_description_text.GetComponent<TMPro.TextMeshProUGUI>().color = locked_color;
            }
            else{
                security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                security_button_scripts[i].level_text.color = unlocked_color;
                security_button_scripts[i].unselected_description_text.GetComponent<TMPro.TextMeshProUGUI>().color = unlocked_color;
            }
        }
        // Reaching index 5 here runs Set_localize_text's penalty branch, which also saves that
        // map's penalty value.
        for (int i = 0; i <= current_level; i++){
            if (i != 0){
                Text_localizer[] localizers = new Text_localizer[2]{
                   security_button_scripts[i].selected_description_text,
                   security_button_scripts[i].unselected_description_text
                };
                if (localizers != null){
                    Set_localize_text(localizers, selected_map, i);
                }
            }
            else{
                security_button_scripts[i].frame_image.sprite = applied_frame_sprite;
            }
        }

        if (current_level == 1){
            On_highlight(security_button_scripts[0], 1f);
        }
        else{
            On_highlight(security_button_scripts[current_level], 1f);
        }

        if (current_level >= 5){
            penalty_highlight.SetActive(true);
        }
    }
    /// <summary>
    /// Variant for an explicit map. It uses the highlighted map from Combat_setting_manager
    /// whenever that differs from the argument. It paints buttons up to the current level as
    /// applied or described and the rest by lock state, then leaves nothing blinking.
    /// </summary>
    public void Apply_security(string selected_map){
        Off_highlight();
        if (!Combat_setting_manager.instance.highlighted_map.Equals(selected_map))
        {
            selected_map = Combat_setting_manager.instance.highlighted_map;
        }

        int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level(selected_map);
        int locked_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level(selected_map);

        for (int i = 0; i <= current_level; i++){
            if (i != 0){
                Text_localizer[] localizers = new Text_localizer[2]{
                    security_button_scripts[i].selected_description_text,
                    security_button_scripts[i].unselected_description_text
                };
                if (localizers != null){
                    Set_localize_text(localizers, selected_map, i);
                }
            }
            else{
                security_button_scripts[i].frame_image.sprite = applied_frame_sprite;
            }
        }
        // Only buttons above the current level are recolored here, so buttons at or below it keep
        // whatever colors they already had.
        for (int i = current_level + 1; i < security_buttons.Length; i++){
            if (i > locked_level){
                security_button_scripts[i].frame_image.sprite = locked_frame_sprite;
                security_button_scripts[i].level_text.color = locked_color;
                security_button_scripts[i].unselected_description_text.GetComponent<TMPro.TextMeshProUGUI>().color = locked_color;
            }
            else{
                security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                security_button_scripts[i].level_text.color = unlocked_color;
                security_button_scripts[i].unselected_description_text.GetComponent<TMPro.TextMeshProUGUI>().color = unlocked_color;
            }
        } 
        // A second Off_highlight also hides the penalty highlight that the first call already hid,
        // so this overload ends with no blink and no penalty marker.
        Off_highlight();
    }

    /// <summary>
    /// Starts blinking target's selected group in place of any running blink. The duration argument
    /// is passed on to the coroutine.
    /// </summary>
    public void On_highlight(Security_button_script target, float duration){
        if (highlight_corutine != null){
            this.StopCoroutine(highlight_corutine);
            highlight_corutine = null;
        }
        highlight_corutine = this.StartCoroutine(Highlight_security_button(target.selected_objects_group, duration));
    }
    /// <summary>
    /// Stops the blink and hides every selected group plus the penalty highlight. The coroutine
    /// field is left set, which On_highlight tolerates because it stops before restarting.
    /// </summary>
    public void Off_highlight(){
        if (highlight_corutine != null){
            this.StopCoroutine(highlight_corutine);
        }
        for (int i = 0; i < security_button_scripts.Length; i++){
            security_button_scripts[i].selected_objects_group.SetActive(false);
        }
        penalty_highlight.SetActive(false);
    }
    /// <summary>
    /// Hides every selected group, shows target, then loops forever toggling it every 0.2 real
    /// seconds. It ends only through StopCoroutine or when this component is disabled or destroyed.
    /// </summary>
    public IEnumerator Highlight_security_button(GameObject target, float duration)
    {
        for (int i = 0; i < security_button_scripts.Length; i++)
        {
            security_button_scripts[i].selected_objects_group.SetActive(false);
        }
        target.gameObject.SetActive(true);
        while (true){
           yield return highlight_wfs;
           target.gameObject.SetActive(true);
           yield return highlight_wfs;
           target.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Repaints via Apply_security, then refreshes the description text of every button above 0,
    /// not just those up to the current level, so each level shows its own text.
    /// </summary>
    public void Setting_security_description(){
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;

        Apply_security();
        for (int i = 0; i < security_buttons.Length; i++){
            if (i != 0){
                Text_localizer[] localizers = new Text_localizer[2] {
                    security_button_scripts[i].selected_description_text,
                    security_button_scripts[i].unselected_description_text
                };
                if (localizers != null){
                    Set_localize_text(localizers, selected_map, i);
                }
            }
            else{
                security_button_scripts[0].frame_image.sprite = applied_frame_sprite;
            }
        }
    }
    public void Setting_security_lock_map(){
    }
    /// <summary>
    /// Same as the parameterless version, but for a given map. Button 0's frame is left as
    /// Apply_security(string) painted it.
    /// </summary>
    public void Setting_security_description(string selected_map)
    {
        Apply_security(selected_map);
        for (int i = 0; i < security_buttons.Length; i++){
            if (i != 0){
                Text_localizer[] localizers = new Text_localizer[2] {
                    security_button_scripts[i].selected_description_text,
                    security_button_scripts[i].unselected_description_text
                };
                if (localizers != null){
                    Set_localize_text(localizers, selected_map, i);
                }
            }
        }
    }

    /// <summary>
    /// Handles a tap on level button `level`. It shakes the center label and records the tap. It
    /// shows the tapped level on the map's label, or the opened level when the tap is beyond it.
    /// Frames and the saved current level change only when the highlighted map equals the selected
    /// one.
    /// </summary>
    public void Interact_security_level_button(int level){
        CombatFomulas.Shake_scale(
            Combat_setting_manager.instance.center_level_text.gameObject, Vector3.one, 0.1f, 1.1f
        );
        current_selected_map_level = level;
        string item = Infinity_mode_data_manager.Instance.selected_map;
        int locked_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
        int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

        if (locked_level >= level)
        {
            if (item == "Parasol")
            {
                Combat_setting_manager.instance.parasol_level_text.text = $"{level}";
            }
            else if (item == "Spark")
            {
                Combat_setting_manager.instance.spark_level_text.text = $"{level}";
            }
            else if (item == "Lormevan")
            {
                Combat_setting_manager.instance.lormevan_level_text.text = $"{level}";
            }
        } else {
            if ("Parasol".Equals(item)) {
                Combat_setting_manager.instance.parasol_level_text.text = $"{locked_level}";
            } else if ("Spark".Equals(item)) {
                Combat_setting_manager.instance.spark_level_text.text = $"{locked_level}";
            } else if ("Lormevan".Equals(item)) {
                Combat_setting_manager.instance.lormevan_level_text.text = $"{locked_level}";
            }
        }

        if (Combat_setting_manager.instance.highlighted_map.Equals(item)) {
            // Equals here is object.Equals on boxed ints, which compares values. The existing
            // blink is stopped unless either level is 1.
            if(!Equals(1, current_level) && !Equals(1, locked_level))
                Off_highlight();
            // The penalty marker changes only on maps opened to 5 or more, and then tracks whether
            // the tapped level is at least 5.
            if (Equals(locked_level, 5) || locked_level > 5) {
                if (level < 5) {
                    penalty_highlight.SetActive(false);
                } else {
                    penalty_highlight.SetActive(true);
                }
            }

            // From here the tap is clamped, so tapping locked level 9 with 6 opened acts like
            // tapping 6.
            if (level > locked_level) {
                level = locked_level;
            }

            // Picking level 1 restores button 0's applied frame and repaints buttons 2 and up by
            // lock state. Button 1 is not repainted.
            if (Equals(level, 1) && !Equals(1, current_level)) {
                On_highlight(security_button_scripts[0], 1f);
                security_button_scripts[0].frame_image.sprite = applied_frame_sprite;
                for (int i = 2; i < security_buttons.Length; i++) {
                    if (i <= locked_level) {
                        security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                    } else {
                        security_button_scripts[i].frame_image.sprite = locked_frame_sprite;
                    }
                }
            } else if (level <= locked_level) {
                // Moving down: example current 6, tapped 3. Buttons 6, 5 and 4 become unlocked,
                // and at i = 4 button 3 starts blinking.
                if (current_level >= level) {
                    security_button_scripts[current_level].frame_image.sprite = unlocked_frame_sprite;
                    for (int i = current_level; i > level; i--) {
                        security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                        if (i == level + 1) {
                            On_highlight(security_button_scripts[i - 1], 1f);
                        }
                    }
                } else if (current_level < level) {
                    for (int i = current_level + 1; i <= level; i++) {
                        security_button_scripts[i].frame_image.sprite = applied_frame_sprite;
                        if (i == level) {
                            On_highlight(security_button_scripts[i], 1f);
                        }
                    }
                }
            }

            // Tapping the current level again runs neither loop above, so it is made to blink
            // here.
            if (Equals(level, current_level) && !Equals(level, 1)) {
                On_highlight(security_button_scripts[level], 1f);
            }
            Set_level_and_description_text(level, item);
            // Only this handler saves the new current level. The controller variant below changes
            // visuals only.
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(level);
        }
        
    }
    /// <summary>
    /// Writes "&lt;localized level word&gt; &lt;level&gt;" to the center label and points the
    /// center description at the table entry for that map and level.
    /// </summary>
    public void Set_level_and_description_text(int level, string selected_map)
    {
        Combat_setting_manager.instance.center_level_text.text = $"{CombatFomulas.Get_localized_texts("System_text_DT", "level")} {level}";
        Set_localize_text(Combat_setting_manager.instance.center_level_description, selected_map, level);
    }

    /// <summary>
    /// Controller-input variant. It plays a fail sound and stops when the highlighted map is not
    /// the selected one. Otherwise it repaints frames for `level` and blinks its button without
    /// clamping the level or saving it, so the caller must pass a level that is a valid button
    /// index.
    /// </summary>
    public void Interact_security_level_button_controller(int level){
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;
        int locked_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
        if (!Combat_setting_manager.instance.highlighted_map.Equals(selected_map))
        {
            MasterAudio.PlaySoundAndForget("Button_fail");
            return;
        }
        MasterAudio.PlaySoundAndForget("Button_flip");

        if (!Equals(1, locked_level))
            Off_highlight();
        if (Equals(locked_level, 5) || locked_level > 5) {
            if (level < 5) {
                penalty_highlight.SetActive(false);
            } else {
                penalty_highlight.SetActive(true);
            }
        }
        if (level == 1)
        {
            On_highlight(security_button_scripts[0], 1f);
            security_button_scripts[0].frame_image.sprite = applied_frame_sprite;
            for (int i = 2; i < security_buttons.Length; i++){
                if (i <= locked_level){
                    security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                }
                else{
                    security_button_scripts[i].frame_image.sprite = locked_frame_sprite;
                }
            }
            Set_level_and_description_text(level, selected_map);
        }else{
            // Example with level 4 and 7 opened: buttons 2–4 are applied and 5–7 unlocked. Buttons
            // above 7 keep their current frames.
            for (int i = 2; i <= level; i++){
                security_button_scripts[i].frame_image.sprite = applied_frame_sprite;
            }
            if (level < locked_level){
                for (int i = level + 1; i <= locked_level; i++){
                    security_button_scripts[i].frame_image.sprite = unlocked_frame_sprite;
                }
            }
            Set_level_and_description_text(level, selected_map);
            On_highlight(security_button_scripts[level], 1f);
        }
    }

    
    /// <summary>
    /// Returns every table entry for the map at level idx. The order of this list is what
    /// penalty_idx indexes into.
    /// </summary>
    private List<C_Security_system_text_DT> Find_security_penalty_candidates(string selected_map, int idx){
        return C_Security_system_text_DT.FindEntities(
                    (C_Security_system_text_DT text) => text.F_e_map.ToString().Equals(selected_map) && text.F_i_level == idx);
    }

    /// <summary>
    /// Resolves a table entry and points each localizer at it. Level 5 takes candidate penalty_idx
    /// for the map and saves the first value as an int under that map's penalty key; int.Parse
    /// throws if that value is not numeric. Level 15 picks by story state. Other levels take the
    /// first entry matching map and level. If nothing is found, the localizers keep their previous
    /// text.
    /// </summary>
    protected void Set_localize_text(Text_localizer[] localizers, string selected_map, int idx){
        C_Security_system_text_DT text = null;

        UnityEngine.Random.InitState(ES3.Load<int>("Player_total_session_count"));
        if (idx == 5){
            switch (selected_map){
                case "Parasol":
                    text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                    ES3.Save("Security_parasol_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
                case "Spark":
                    text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                    ES3.Save("Security_spark_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
                case "Lormevan":
                     text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                     ES3.Save("Security_lormevan_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
            }
        }else if (idx == 15){
            // Parasol and Spark use variant 3 after the first Adam clear, variant 2 on full
            // release, and variant 1 otherwise. Lormevan depends on adamMeet first, and after a
            // clear it takes the Parasol variant-3 entry.
            switch (selected_map){
                case "Parasol":
                    if (adamSlay)
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_3");
                    else if (GM_dictionary_manager.instance.isFullRelease)
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_2");
                    else
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_1");
                    break;
                case "Spark":
                    if (adamSlay)
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_3");
                    else if (GM_dictionary_manager.instance.isFullRelease)
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_2");
                    else
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_1");
                    break;
                case "Lormevan":
                    if(!adamMeet) {
                        text = C_Security_system_text_DT.GetEntity("Lormevan_lv_15");
                    } else if(adamSlay) {
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_3");
                    } else {
                        text = C_Security_system_text_DT.GetEntity("Lormevan_lv_15_2");
                    }
                    break;
            }
        }else{
            text = C_Security_system_text_DT.FindEntity((C_Security_system_text_DT entry) => entry.F_e_map.ToString().Equals(selected_map) && entry.F_i_level == idx);
        }

        if (text == null){
            return;
        }
        // Every localizer receives the same entry name, so the selected and unselected
        // descriptions always match.
        for (int i = 0; i < localizers.Length; i++){
            localizers[i].text_id = text.F_name;
            localizers[i].Set_localized_text();
        }
    }
    /// <summary>
    /// Single-localizer overload used for the center description. Its entry resolution and penalty
    /// saving match the array overload.
    /// </summary>
    protected void Set_localize_text(Text_localizer localizer, string selected_map, int idx){
        C_Security_system_text_DT text = null;

        UnityEngine.Random.InitState(ES3.Load<int>("Player_total_session_count"));
        if (idx == 5){
            switch (selected_map){
                case "Parasol":
                    text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                    ES3.Save("Security_parasol_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
                case "Spark":
                    text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                    ES3.Save("Security_spark_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
                case "Lormevan":
                     text = Find_security_penalty_candidates(selected_map, idx)[penalty_idx];
                     ES3.Save("Security_lormevan_random_penalty_value", int.Parse(text.F_ls_value[0]));
                    break;
            }
        }else if (idx == 15){
            switch (selected_map){
                case "Parasol":
                    if (adamSlay)
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_3");
                    else if (GM_dictionary_manager.instance.isFullRelease)
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_2");
                    else
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_1");
                    break;
                case "Spark":
                    if (adamSlay)
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_3");
                    else if (GM_dictionary_manager.instance.isFullRelease)
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_2");
                    else
                        text = C_Security_system_text_DT.GetEntity("Spark_lv_15_1");
                    break;
                case "Lormevan":
                    if(!adamMeet) {
                        text = C_Security_system_text_DT.GetEntity("Lormevan_lv_15");
                    } else if(adamSlay) {
                        text = C_Security_system_text_DT.GetEntity("Parasol_lv_15_3");
                    } else {
                        text = C_Security_system_text_DT.GetEntity("Lormevan_lv_15_2");
                    }
                    break;
            }
        } else {
            text = C_Security_system_text_DT.FindEntity((C_Security_system_text_DT entry) => entry.F_e_map.ToString().Equals(selected_map) && entry.F_i_level == idx);
        }

        if (text == null) {
            return;
        }
        // The text is re-localized right after the id changes, so the label updates without
        // waiting for a language event.
        localizer.text_id = text.F_name;
        localizer.Set_localized_text();
    }
}
