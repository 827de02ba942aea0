/*
 * Runs the character-creation screens: rolling stats and feats, picking a class, naming a
 * candidate, ordering up to six members, and choosing one of the preset parties. Each step writes
 * into shared candidate fields (class_Selected, feat_selected, newstr, newdex, newhp, newsp,
 * newname, the three factors, picture index and gender). accept_person_and_supplement_stats is
 * called after those fields are set, whether they came from the UI or from the hard-coded presets
 * and the default party. Slot occupancy is kept in player_initiated, alongside the outlines in
 * theplayers, and the sort panel reads both. Leaving the screen goes through
 * JourneyOnwardBtn_clicked, which arms a short timer that Update checks before calling
 * execute_journey_onward, and almost every panel change also switches key states on the scene
 * manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CharCreationHandler : MonoBehaviour {
    /// <summary>
    /// Every reference component (game data, names, images, items, insignia, weapon actions,
    /// save/load) is fetched from this object in initiate_my_stuff, so it must carry those
    /// components before that call.
    /// </summary>
    public GameObject DM;   //to be connected in Unity Editor!
    //not to be connected in Unity Editor:
    [HideInInspector]
    Partyclass party;
    /// <summary>
    /// players comes from game_data.player_data in initiate_my_stuff. All stat helpers below write
    /// into this list by index, except add_gold, which writes to theplayers.
    /// </summary>
    [HideInInspector]
    List<Playerclass> players;    //this is the org'd party as it will play from here on
    /// <summary>
    /// Its shortnames_for_playerclasses, indexed by class id, is matched against each feat's forbid
    /// list in display_featbuttons.
    /// </summary>
    [HideInInspector]
    Gamedata game_data;
    /// <summary>
    /// Supplies playerrandomnames for rolled and preset names, and the class label on the naming
    /// panel.
    /// </summary>
    [HideInInspector]
    NameReferencer name_ref;
    /// <summary>
    /// Supplies class portraits, preset pictures and button sprites. Through
    /// confirm_playerclass_male it also gives the gender that goes with a class and picture index.
    /// </summary>
    [HideInInspector]
    ImageReferencer pic_ref;
    [HideInInspector]
    WeaponactionsReferencer waction_ref;
    /// <summary>
    /// Builds the identified starting items that add_default_playerstuff puts into equipment slots.
    /// </summary>
    [HideInInspector]
    ItemCreator item_creator;
    [HideInInspector]
    public InsigniaCreator insignia_creator;
    /// <summary>
    /// Plays the page-turn and beep sounds on UI clicks; it is fetched from SceneMgr rather than
    /// from the game-data object.
    /// </summary>
    [HideInInspector]
    MusicMgr Music_mgr;

    //to be connected:
    public GameObject SceneMgr;
    [HideInInspector]
    PopupManager Popup_Mgr;

    public List<GameObject> to_be_sized_medium_buttons; //to be sprite-assigned in initiate_my_stuff
    /// <summary>
    /// Receives pic_ref.sized_big_button(false) in choose_button_sizes; the _LARGE list below
    /// receives sized_big_button(true).
    /// </summary>
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;
    /// <summary>
    /// Counts name rolls that hit a name already in the party. AcceptBtn_clicked sets it to 1, and
    /// roll_a_name_and_displaynamingpanel falls back to a fixed name once it reaches 100.
    /// </summary>
    int safetycounter;
    /// <summary>
    /// Looked up by fixed_party_special.difficulty_fixed, so position 0 is an empty entry and 1 is
    /// the first real difficulty name.
    /// </summary>
    List<string> difficulty_names;

    /// <summary>
    /// Holds either "ALL" or one of the category strings collected in feat_cat_list. Unless it is
    /// "ALL", roll_new_feats keeps only feats whose category equals it.
    /// </summary>
    string feat_category;
    /// <summary>
    /// Holds the key state that was active when cancel was pressed, so cancel_revoke_clicked can
    /// switch back to it.
    /// </summary>
    string state_from_which_you_tried_to_cancel;

    //must be connected:
    public GameObject LoadingPopupPanel;

    /// <summary>
    /// Together with sequencetrigger and sequence_instructions this forms a one-shot timer. Update
    /// runs the named step once Time.time passes the trigger, and clears this flag first so the
    /// step runs only once.
    /// </summary>
    public bool going_through_timed_sequence;
    float sequencetrigger;
    string sequence_instructions;

    public GameObject CharRollPanel;
    public GameObject HeaderText;
    public GameObject HPText;
    public GameObject SPText;
    public GameObject STRText;
    public GameObject DEXText;

    public GameObject CharGenHeaderPanel;
    public GameObject CharGenClassPanel;
    //must be connected (list):
    public List<GameObject> ClassChoiceBtns;
    /// <summary>
    /// These lists are indexed by class id 0 to 8, in step with ClassChoiceBtns.
    /// flip_all_setactives and display_classes read nine entries from each.
    /// </summary>
    public List<GameObject> ClassChoiceTicks;
    public List<GameObject> ClassChoiceRedcrosses;

    public GameObject CharGenFeatPanel;
    /// <summary>
    /// These five lists are indexed by feat slot 0 to 3, the position within the_feats_selectable,
    /// not by feat id.
    /// </summary>
    public List<GameObject> FeatHeaderTexts;
    public List<GameObject> FeatDetailTexts;
    public List<GameObject> FeatChoiceBtns;
    public List<GameObject> FeatChoiceTicks;
    public List<GameObject> FeatChoiceRedcrosses;
    /// <summary>
    /// Index into feat_data of the chosen first feat, or -1 for none. Presets set it directly; for
    /// example, 32 is DRAGON BLOOD in the list built by initiate_feats.
    /// </summary>
    int feat_selected;
    /// <summary>
    /// Index into feat_data of the second feat, where 0 (the placeholder entry) means none.
    /// change_2ndfeat steps it past the first feat.
    /// </summary>
    int feat2_selected;
    /// <summary>
    /// How many of the four rolled feats the selected class may take. When it is 0, the candidate
    /// can be accepted without choosing a feat.
    /// </summary>
    int feats_possible;

    public GameObject AcceptBtn;

    /// <summary>
    /// The four rolled feat indices into feat_data, in slot order; it is rebuilt by roll_new_feats.
    /// </summary>
    List<int> the_feats_selectable;
    /// <summary>
    /// Parallel to the_feats_selectable: true where the selected class may take that feat.
    /// feat_clicked checks it before accepting a click.
    /// </summary>
    List<bool> feats_classfit;

    //must be connected:
    public GameObject RollJustStatsBtn;
    public GameObject RollJustFeatsBtn;
    public GameObject SecondFeatPanel;
    public GameObject SecondFeatText;

    /// <summary>
    /// Only one of RegularRollBtn and SelectiveRollPanel is shown. show_charcreation_start picks
    /// one by whether the feat-category achievement reward is triggered.
    /// </summary>
    public GameObject RegularRollBtn;
    public GameObject SelectiveRollPanel;
    public GameObject FeatCatText;
    
    public GameObject CharNamingPanel;  
    public GameObject CandidateImage;
    public GameObject CandidateClassText;
    public GameObject CandidateHPText;
    public GameObject CandidateSPText;  
    public GameObject CandidateSTRText;
    public GameObject CandidateDEXText;
    public GameObject CandidateFeatHeaderText;
    public GameObject CandidateFeatDetailText;
    public GameObject CandidateNameTextField;
    public GameObject CandidateNameWarning;
    public GameObject AddToPartyBtn;
    public  GameObject StartSoloBtn;
    /// <summary>
    /// Class id 0 to 8 of the candidate, or -1 before a class is chosen. display_classes ticks a
    /// class only when this is not -1.
    /// </summary>
    int class_Selected;
    /// <summary>
    /// Portrait index for the class. The rolls pick 0 to 5, and the naming panel's plus and minus
    /// buttons keep it within 0 to 11.
    /// </summary>
    int classpic_index_selected;
    /// <summary>
    /// Set from pic_ref for the current class and picture; the gender buttons on the naming panel
    /// override it.
    /// </summary>
    bool is_male;
    //must be connected (all four, do not set active/inactive):
    public GameObject ClassPicPlusBtn;
    public GameObject ClassPicMinusBtn;
    public GameObject FemaleEnableBtn;
    public GameObject FemaleDisableBtn;

    public GameObject CancelWarningPanel;

    public GameObject PartySortPanel;
    //must be connected (list):
    public List<GameObject> MemberPics;
    /// <summary>
    /// Each of these slot lists needs six entries, one per party slot, because
    /// display_partysortpanel and flip_all_setactives loop over 0 to 5.
    /// </summary>
    public List<GameObject> MemberNameTexts;
    public List<GameObject> SlotUPBtns;
    public List<GameObject> SlotDownBtns;
    public List<GameObject> SlotDeleteBtns;

    public GameObject CreateAnotherBtn;
    public GameObject JourneyOnwardBtn;

    //must be connected:
    public GameObject FixedPartiesPanel;
    public GameObject FixedPartiesImage;
    public GameObject FixedPartiesNameText;
    public GameObject FixedPartiesDescription;

    /// <summary>
    /// Occupancy flag for each of the six slots. theplayers[i] counts as a member only when this is
    /// true, so deleting a member just clears the flag.
    /// </summary>
    public List<bool> player_initiated = new List<bool>();
    /// <summary>
    /// Preset parties in display order; fixedparty_chosen indexes this list.
    /// </summary>
    List<fixed_party_special> partyspecials = new List<fixed_party_special>();
    /// <summary>
    /// Rebuilt by initiate_feats as "ALL" followed by each feat category in order of first
    /// appearance.
    /// </summary>
    List<string> feat_cat_list = new List<string>();
    /// <summary>
    /// Keyed by slot 0 to 5 and filled by initiate_default_fightpositions, together with the y
    /// dictionary below.
    /// </summary>
    private Dictionary<int, int> default_fightpos_x = new Dictionary<int, int>();
    private Dictionary<int, int> default_fightpos_y = new Dictionary<int, int>();

    /// <summary>
    /// Six outlines, one per slot, created in Start. Entries are replaced or swapped by reference
    /// when slots are cleared or sorted.
    /// </summary>
    List<player_outline> theplayers = new List<player_outline>();
    /// <summary>
    /// Index into partyspecials while browsing presets; -1 when no preset is in use.
    /// </summary>
    public int fixedparty_chosen;

    /// <summary>
    /// Candidate stats and the three hidden factors. roll_new_stats derives the four visible stats
    /// from the factors, while presets set all seven directly before each member is accepted.
    /// </summary>
    int newstr;
    int newdex;
    int newhp;
    int newsp;
    string newname;
    int physicalfactor;
    int psychfactor;
    int nimblefactor;

    /// <summary>
    /// Index 0 is a placeholder with chance 0, so real feats start at 1, and index 0 doubles as "no
    /// second feat".
    /// </summary>
    List<feat_specs> feat_data;
    /// <summary>
    /// Sum of chance over feat_data from index 1; with the list in initiate_feats this is 1950.
    /// </summary>
    int totalfeatchances;
    /// <summary>
    /// Set by reset_and_show_charcreation_start. It switches the header text, and it makes the
    /// naming panel show StartSoloBtn instead of AddToPartyBtn.
    /// </summary>
    bool making_solo_party;

    /// <summary>
    /// Sets every creation panel and button to one active state, and is skipped when the scene
    /// manager's avoid_visual_flipping is set. initiate_my_stuff calls it with true and then false,
    /// so all objects end up inactive. The loops read 9 class entries, 4 feat entries and 6 slot
    /// entries, so each connected list must be at least that long.
    /// </summary>
    private void flip_all_setactives(bool value) {
        if (SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping == false) {
            //triggering the menus at times causes errors (but not all the time)... avoiding it for safety
            CharRollPanel.SetActive(value);
            CharGenClassPanel.SetActive(value);
            for (int i = 0; i < 9; i++) {
                ClassChoiceBtns[i].SetActive(value);
                ClassChoiceTicks[i].SetActive(value);
                ClassChoiceRedcrosses[i].SetActive(value);
            }
            CharGenFeatPanel.SetActive(value);
            for (int i = 0; i < 4; i++) {
                FeatChoiceBtns[i].SetActive(value);
                FeatChoiceTicks[i].SetActive(value);
                FeatChoiceRedcrosses[i].SetActive(value);
            }
            AcceptBtn.SetActive(value);

            CharNamingPanel.SetActive(value);
            
            PartySortPanel.SetActive(value);
            FixedPartiesPanel.SetActive(value);
            CreateAnotherBtn.SetActive(value);
            JourneyOnwardBtn.SetActive(value);
            for (int i = 0; i < 6;i++) {
                SlotUPBtns[i].SetActive(value);
                SlotDownBtns[i].SetActive(value);
                MemberPics[i].SetActive(value);
                SlotDeleteBtns[i].SetActive(value);
            }
            CancelWarningPanel.SetActive(value);
            LoadingPopupPanel.SetActive(value);
        }
    }

    /// <summary>
    /// Shows a popup with the stats of the member in slot; an empty slot only logs. The feat text
    /// is the first feat's title and specs. When a second feat exists, its title replaces the
    /// detail text rather than being appended, and a second feat is never shown without a first.
    /// </summary>
    public void display_stats_in_SortView(int slot) {
        if (player_initiated[slot]) {
            string featname = "NO FEAT";
            string featdetail = string.Empty;
            if (theplayers[slot].plchosenfeat > -1) {
                featname = feat_data[theplayers[slot].plchosenfeat].title;
                featdetail = feat_data[theplayers[slot].plchosenfeat].specs;
                if (theplayers[slot].plchosenfeat2 > -1) {
                    featdetail = "SECOND FEAT:\n" + feat_data[theplayers[slot].plchosenfeat2].title;
                }
            }
            Popup_Mgr.popup_Stats(theplayers[slot].plname, theplayers[slot].plhp, theplayers[slot].plsp, theplayers[slot].plstr,
                theplayers[slot].pldex, theplayers[slot].plevade, theplayers[slot].plspeed, 
                theplayers[slot].plAC_bludg, theplayers[slot].plAC_pierce, theplayers[slot].plAC_slice,
                featname, featdetail);
        } else {
            Debug.Log("click on slot " + slot + " but no one is there.");
        }
    }
    /// <summary>
    /// Opens the confirmation panel and stores the current key state as a new string before
    /// switching to "chargen cancel confirm". cancel_revoke_clicked later returns to that stored
    /// state.
    /// </summary>
    public void cancel_Btn_clicked() {
        CancelWarningPanel.SetActive(true);
        state_from_which_you_tried_to_cancel = string.Empty + SceneMgr.GetComponent<SceneManagement>().key_state;
        SceneMgr.GetComponent<SceneManagement>().change_key_state("chargen cancel confirm");
        Popup_Mgr.hide_all_panels();
        
    }
    /// <summary>
    /// Closes the confirmation and switches the key state back to the one stored by
    /// cancel_Btn_clicked.
    /// </summary>
    public void cancel_revoke_clicked() {
        CancelWarningPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state(string.Empty + state_from_which_you_tried_to_cancel);
    }

    /// <summary>
    /// Validates the text in the name field and shows at most one accept button. A name must be at
    /// least 2 characters long and must not equal the name of any occupied slot, compared
    /// case-sensitively; for example "AL" passes but "A" shows TOO SHORT. In solo mode a valid name
    /// shows StartSoloBtn, otherwise AddToPartyBtn.
    /// </summary>
    public void name_changed() {
        newname = CandidateNameTextField.GetComponent<InputField>().text;
        CandidateNameTextField.GetComponent<InputField>().text = newname;

        if (newname.Length>1) { //too short (1 letter) don't accept
            bool free_name = true;
            for (int i=0;i<6;i++) {
                // Only occupied slots are compared, so a name left in a cleared slot does not
                // block reuse.
                if (player_initiated[i] && theplayers[i].plname.Equals(newname)) {
                    free_name = false;
                }
            }
            if (!free_name) {
                AddToPartyBtn.SetActive(false);
                StartSoloBtn.SetActive(false);
                CandidateNameWarning.GetComponent<Text>().text = "DUPLICATE";
            } else {
                AddToPartyBtn.SetActive(!making_solo_party);
                StartSoloBtn.SetActive(making_solo_party == true);
                CandidateNameWarning.GetComponent<Text>().text = string.Empty;
            }

        } else {
            StartSoloBtn.SetActive(false);
            AddToPartyBtn.SetActive(false);
            CandidateNameWarning.GetComponent<Text>().text = "TOO SHORT";
        }
    }
    /// <summary>
    /// Builds a six-member party without any UI and leaves the screen at once. clear_players runs
    /// first so the slots start empty. Each block then overwrites every candidate field before
    /// calling accept_person_and_supplement_stats, because fields not set would keep the previous
    /// member's values.
    /// </summary>
    public void create_default_party_and_continue() {
        fixedparty_chosen = -1;
        clear_players();

        // Range(0, 100) yields 0 to 99, so "more than 15" gives feat 5 (INHERITANCE I) in 84 of
        // 100 draws and feat 6 (INHERITANCE II) in 16. Later blocks use other thresholds; for
        // example "more than 65" gives feat 5 in 34 of 100.
        if (UnityEngine.Random.Range(0,100)>15) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }

        class_Selected = 0; //class fighter
        // Range(0, 6) picks picture 0 to 5, and the next line takes the gender that pic_ref
        // assigns to that class and picture.
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 15;
        newdex = 13;
        newhp = 101;
        newsp = 4;
        newname = "Dakkone";
        physicalfactor = 90;
        psychfactor = 15;
        nimblefactor = 65;
        accept_person_and_supplement_stats();

        if (UnityEngine.Random.Range(0, 100) > 22) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }
        class_Selected = 2; //class ranger
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 13;
        newdex = 15;
        newhp = 92;
        newsp = 7;
        newname = "Talberon";
        physicalfactor = 70;
        psychfactor = 18;
        nimblefactor = 80;
        accept_person_and_supplement_stats();

        if (UnityEngine.Random.Range(0, 100) > 35) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }
        class_Selected = 4; //class rogue
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 12;
        newdex = 15;
        newhp = 84;
        newsp = 6;
        newname = "Jamik";
        physicalfactor = 58;
        psychfactor = 16;
        nimblefactor = 90;
        accept_person_and_supplement_stats();

        if (UnityEngine.Random.Range(0, 100) > 65) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }
        class_Selected = 8;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 12;
        newdex = 12;
        newhp = 82;
        newsp = 36;
        newname = "Berorm";
        physicalfactor = 54;
        psychfactor = 72;
        nimblefactor = 40;
        accept_person_and_supplement_stats();

        if (UnityEngine.Random.Range(0, 100) > 85) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }
        class_Selected = 7; //class thundercaller
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 9;
        newdex = 10;
        newhp = 67;
        newsp = 51;
        newname = "Bienor";
        physicalfactor = 35;
        psychfactor = 105;
        nimblefactor = 30;
        accept_person_and_supplement_stats();

        if (UnityEngine.Random.Range(0, 100) > 80) { //what feats
            feat_selected = 5;
        } else {
            feat_selected = 6;
        }
        class_Selected = 6; //class zapper
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 9;
        newdex = 9;
        newhp = 68;
        newsp = 54;
        newname = "Arlais";
        physicalfactor = 33;
        psychfactor = 107;
        nimblefactor = 27;
        accept_person_and_supplement_stats();


        // Starts the delayed hand-over once all six members are accepted.
        JourneyOnwardBtn_clicked();
    }

    /// <summary>
    /// Shows the loading panel, closes popups and arms the timer. Update calls
    /// execute_journey_onward on the first frame where Time.time exceeds the current time plus 0.1
    /// seconds, so the work happens in a later frame than this click.
    /// </summary>
    public void JourneyOnwardBtn_clicked() {
        LoadingPopupPanel.SetActive(true);
        Popup_Mgr.hide_all_panels();
        going_through_timed_sequence = true;
        sequencetrigger = Time.time + 0.1f;
        sequence_instructions = "journeyonward";
    }
    /// <summary>
    /// Adds to the three base armor values of the entry at index pc in players. Like the other
    /// helpers below it addresses players, except add_gold, which addresses theplayers.
    /// </summary>
    private void increase_armor(int pc, int howmuchpierce, int howmuchbludg, int howmuchslice) {
        players[pc].plbaseAC_pierce += howmuchpierce;
        players[pc].plbaseAC_bludg += howmuchbludg;
        players[pc].plbaseAC_slice += howmuchslice;
    }

    /// <summary>
    /// Sets one skill level to 0 directly, without recording anything on the party.
    /// </summary>
    private void set_skill_to_zero(int pc, int skillid) {
        players[pc].plskilllevels[skillid] = 0;
    }

    private void increase_skill(int pc, int skillid, int howmuch) {
        players[pc].increase_skilllevel(skillid, howmuch); //return skill increments
        party.record_new_skill_discovered(skillid); //communicate to party that you used this
    }

    /// <summary>
    /// Unlike skills, spell levels are added to the array directly, and then the party records the
    /// spell.
    /// </summary>
    private void increase_spell(int pc, int spellid, int howmuch) {
        players[pc].plspelllevels[spellid] += howmuch;
        party.record_new_spell_discovered(spellid); //communicate to party that you used this
    }

    /// <summary>
    /// Writes gold to the outline list theplayers, not to players like the neighbouring helpers.
    /// </summary>
    private void add_gold(int pc, int howmuch) {
        theplayers[pc].plgold += howmuch;
    }

    /// <summary>
    /// The change_ helpers that take only an amount add it to both the base and the real value, so
    /// the gap between them stays the same. For example, base 12 and real 14 with +2 become 14 and
    /// 16.
    /// </summary>
    private void change_dex(int pc, int howmuch) {
        players[pc].plbaseDEX += howmuch;
        players[pc].plrealDEX += howmuch;
    }
    /// <summary>
    /// Raises strength only when the base is below minimum, and then sets base and real both to
    /// minimum, dropping any earlier gap between them. For example, base 9 with minimum 11 gives 11
    /// and 11; base 13 is left alone.
    /// </summary>
    private void set_min_str(int pc, int minimum) {
        if (players[pc].plbaseSTR<minimum) {
            players[pc].plbaseSTR = minimum;
            players[pc].plrealSTR = minimum;
        }
    }
    private void change_str(int pc, int howmuch) {
        players[pc].plbaseSTR += howmuch;
        players[pc].plrealSTR += howmuch;
    }
    private void change_critchance(int pc, int howmuch) {
        players[pc].plchancecritbase += howmuch;
        players[pc].plchancecritreal += howmuch;
    }
    private void change_speed(int pc, int howmuch) {
        players[pc].plbasespeed += howmuch;
        players[pc].plrealspeed += howmuch;
    }
    private void change_evade(int pc, int howmuch) {
        players[pc].plbaseevade += howmuch;
        players[pc].plrealevade += howmuch;
    }
    private void change_accuracy(int pc, int howmuch) {
        players[pc].plbasetohit += howmuch;
        players[pc].plrealtohit += howmuch;
    }

    /// <summary>
    /// Scales, then offsets, current HP, maximum HP and base maximum HP, each from its own old
    /// value, truncating to int and clamping at 0. For example, HP 80 with multi 0.9 and howmuch 5
    /// gives 77; multi 0.5 and howmuch -50 gives -10, which is clamped to 0.
    /// </summary>
    private void change_hp(int pc, float multi, int howmuch) {
        players[pc].plhp = Mathf.Max(0, (int)(players[pc].plhp * multi + howmuch));
        players[pc].plhpmax = Mathf.Max(0, (int)(players[pc].plhpmax * multi + howmuch));
        players[pc].plbasehpmax = Mathf.Max(0, (int)(players[pc].plbasehpmax * multi + howmuch));
    }

    /// <summary>
    /// Same scale, offset, truncate and clamp rule as change_hp, applied to current and base HP
    /// regeneration.
    /// </summary>
    private void change_hpregen(int pc, float multi, int howmuch) {
        players[pc].plhpregen = Mathf.Max(0, (int)(players[pc].plhpregen * multi + howmuch));
        players[pc].plbasehpregen = Mathf.Max(0, (int)(players[pc].plbasehpregen * multi + howmuch));
    }

    /// <summary>
    /// Same rule for current and base SP regeneration; a regeneration of 3 with multi 0.5 truncates
    /// to 1.
    /// </summary>
    private void change_spregen(int pc, float multi, int howmuch) {
        players[pc].plspregen = Mathf.Max(0, (int)(players[pc].plspregen * multi + howmuch));
        players[pc].plbasespregen = Mathf.Max(0, (int)(players[pc].plbasespregen * multi + howmuch));
    }

    /// <summary>
    /// Same rule for current, maximum and base maximum SP; for example, maximum SP 30 with multi
    /// 1.5 and howmuch 0 gives 45.
    /// </summary>
    private void change_sp(int pc, float multi, int howmuch) {
        players[pc].plsp = Mathf.Max(0, (int)(players[pc].plsp * multi + howmuch));
        players[pc].plspmax = Mathf.Max(0, (int)(players[pc].plspmax * multi + howmuch));
        players[pc].plbasespmax = Mathf.Max(0, (int)(players[pc].plbasespmax * multi + howmuch));
    }
    /// <summary>
    /// Each resistance helper from here on adds the amount to the base and real values alike.
    /// Negative amounts lower both, and nothing clamps the result.
    /// </summary>
    private void change_rescold(int pc, int howmuch) {
        players[pc].plbaserescold += howmuch;
        players[pc].plrealrescold += howmuch;
    }
    private void change_resfire(int pc, int howmuch) {
        players[pc].plbaseresfire += howmuch;
        players[pc].plrealresfire += howmuch;
    }

    private void change_respoison(int pc, int howmuch) {
        players[pc].plbaserespoison += howmuch;
        players[pc].plrealrespoison += howmuch;
    }

    private void change_reselec(int pc, int howmuch) {
        players[pc].plbasereselec += howmuch;
        players[pc].plrealreselec += howmuch;
    }
    private void change_resstone(int pc, int howmuch) {
        players[pc].plbaseresstone += howmuch;
        players[pc].plrealresstone += howmuch;
    }
    private void change_ressleep(int pc, int howmuch) {
        players[pc].plbaseressleep += howmuch;
        players[pc].plrealressleep += howmuch;
    }

    private void change_resparal(int pc, int howmuch) {
        players[pc].plbaseresparal += howmuch;
        players[pc].plrealresparal += howmuch;
    }
    private void change_resdrain(int pc, int howmuch) {
        players[pc].plbaseresdrain += howmuch;
        players[pc].plrealresdrain += howmuch;
    }
    private void change_resmagic(int pc, int howmuch) {
        players[pc].plbaseresmagic += howmuch;
        players[pc].plrealresmagic += howmuch;
    }
    /// <summary>
    /// Applies the same base-plus-real rule to the undead bonus.
    /// </summary>
    private void change_undead(int pc, int howmuch) {
        players[pc].plbaseundead_boost += howmuch;
        players[pc].plrealundead_boost += howmuch;
    }
    /// <summary>
    /// Gives the entry at index pc in players its starting gear by class id. Each case fills
    /// equipment slots with identified items from item_creator and marks the matching tracker entry
    /// "filled". Some cases also set plweaponhands to 2, and an unknown class only logs a warning.
    /// </summary>
    private void add_default_playerstuff(int pc) {
        switch(players[pc].plclass) {
            case 0: //fighter
                // Each slot assignment is paired with setting the tracker entry for the same slot
                // to "filled", so the two arrays stay in step.
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(3, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                break;
            case 1: //barbarian
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(107, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                break;
            case 2: //ranger
                // The ranger's main weapon depends on base strength. Above 12 it gets the same
                // item id as the fighter's main weapon; 12 or below it gets the rogue's. For
                // example, strength 13 takes the first branch.
                if (players[pc].plbaseSTR>12) {
                    players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(3, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                    players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                } else {
                    players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(1, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                    players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                }
                
                // This item goes into the party inventory rather than into an equipment slot.
                party.partyinvitems.Add(item_creator.give_identified_item(new Lootclass(123, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000)));
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
              break;
            case 3: //sorcerer
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(123, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(286, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                break;
            case 4: //rogue
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(1, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                break;
            case 5: //cleric
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                break;
            case 6: //moving thunder
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(291, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                break;
            case 7: //thundercaller
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.feet] = item_creator.give_identified_item(new Lootclass(291, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.feet] = "filled";
                break;
            case 8: //druid
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.chest] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.chest] = "filled";
                players[pc].playerequipment[(int)Gamedata.Equipslots_Enum.main] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main] = "filled";
                players[pc].plweaponhands = 2;
                break;
            default: //swallow
                Debug.LogWarning("can't assign equipment to unknown playerclass: " + players[pc].plclass);
                break;
        }
        
    }

    /// <summary>
    /// Blocks keys, then reopens the roll panel for the next free slot. show_charcreation_start
    /// resets the safety key state and ends by moving to "char creation roll".
    /// </summary>
    public void create_another_character() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        show_charcreation_start();
        Popup_Mgr.hide_all_panels();
    }

    /// <summary>
    /// Steps to the next preset, wrapping from the last one back to 0, then redraws the panel.
    /// </summary>
    public void fixedparty_PlusBtn_click() {
        Music_mgr.play_turnpage_sound();
        fixedparty_chosen += 1;
        if (partyspecials.Count <= fixedparty_chosen) {
            fixedparty_chosen = 0;
        }
        display_fixedparty();
    }
    /// <summary>
    /// Steps to the previous preset, wrapping from 0 to the last one.
    /// </summary>
    public void fixedparty_MinusBtn_click() {
        Music_mgr.play_turnpage_sound();
        fixedparty_chosen -= 1;
        if (fixedparty_chosen <0) {
            fixedparty_chosen = partyspecials.Count-1;
        }
        display_fixedparty();
    }
    /// <summary>
    /// Builds the chosen preset by branching on its record_name, which must match the internal
    /// names given in initiate_fixed_partychallenges. A record_name without a branch here leaves
    /// the party unchanged and stays on the screen. Each branch clears the slots, sets all
    /// candidate fields for each of six members before accepting them in turn, and then calls
    /// JourneyOnwardBtn_clicked. An out-of-range index only logs an error.
    /// </summary>
    public void accept_fixedparty() {
        if (partyspecials.Count <= fixedparty_chosen) {
            Debug.LogError("cannot accept fixed party because index " + fixedparty_chosen + " does not work with array.count of " + partyspecials.Count);
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("DRAGONS")) {
            clear_players();
            // 32 is DRAGON BLOOD in feat_data, matching the preset's description; every member of
            // this party gets it.
            feat_selected = 32;
            class_Selected = 0;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 15;
            newdex = 13;
            newhp = 101;
            newsp = 4;
            newname = "Brigo";
            physicalfactor = 90;
            psychfactor = 15;
            nimblefactor = 65;
            accept_person_and_supplement_stats();

            feat_selected = 32;
            class_Selected = 2;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 15;
            newhp = 92;
            newsp = 7;
            newname = "Lodreoth";
            physicalfactor = 70;
            psychfactor = 18;
            nimblefactor = 80;
            accept_person_and_supplement_stats();

            feat_selected = 32;
            class_Selected = 4;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 12;
            newdex = 15;
            newhp = 84;
            newsp = 6;
            newname = "Aljiqah";
            physicalfactor = 58;
            psychfactor = 16;
            nimblefactor = 90;
            accept_person_and_supplement_stats();

            feat_selected = 32;
            class_Selected = 8;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 12;
            newdex = 12;
            newhp = 82;
            newsp = 36;
            newname = "Keodoor";
            physicalfactor = 54;
            psychfactor = 72;
            nimblefactor = 40;
            accept_person_and_supplement_stats();

            feat_selected = 32;
            class_Selected = 7;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 10;
            newhp = 67;
            newsp = 51;
            newname = "Wizquea";
            physicalfactor = 35;
            psychfactor = 105;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 32;
            class_Selected = 6;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 9;
            newhp = 68;
            newsp = 54;
            newname = "Deadori";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("PRESIDENTS")) {
            clear_players();
            for (int i = 0; i < 6; i++) {
                feat_selected = 28;
                class_Selected = 4;//rogue
                // Member i gets picture i, so pictures 0 to 5 are each used once.
                classpic_index_selected = i;
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                // The sum of three 0-or-1 rolls, so 0 to 3. Each point moves value from strength,
                // HP and physicalfactor to dexterity and nimblefactor. With 2: strength 13,
                // dexterity 17 or 18, HP 81 to 87, physicalfactor 64 and nimblefactor 84.
                int toughenup = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2);
                newstr = 15 - toughenup;
                // Range(0, 130)/100 is integer division: 0 for rolls 0 to 99 and 1 for rolls 100
                // to 129, so +1 comes up in 30 of the 130 possible rolls.
                newdex = 15 + toughenup + UnityEngine.Random.Range(0, 130)/100;
                newhp = 85 - 2 * toughenup + UnityEngine.Random.Range(0, 7);
                newsp = 4 + UnityEngine.Random.Range(0, 12);
                // Names are drawn separately for each member, without the occupied-slot check used
                // on the naming panel.
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 68 - 2 * toughenup;
                psychfactor = 16;
                nimblefactor = 80 + 2 * toughenup;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("MONKEYS")) {
            clear_players();
            for (int i = 0; i < 6; i++) {
                // Per-slot feat ids: 20 is DYNAMO, 29 FROST HANDS, 35 DISPLACED and 7
                // RIGHTEOUSNESS, matching the preset's description. The list is rebuilt on each
                // pass and indexed by i, as is the picture list below.
                List<int> mywish = create_intlist(20,20,29,29,35,7);
                feat_selected = mywish[i];
                class_Selected = 5;
                List<int> mywish2 = create_intlist(0, 2, 9, 11, 6, 3);
                classpic_index_selected = mywish2[i];
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                int hurtiehurtie = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2);
                newstr = 14 - hurtiehurtie;
                newdex = 13 + hurtiehurtie + UnityEngine.Random.Range(0, 130)/100;
                newhp = 85 - 3* hurtiehurtie + UnityEngine.Random.Range(0, 17);
                newsp = 24 + UnityEngine.Random.Range(0, 15);
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 68 - 2 * hurtiehurtie;
                psychfactor = 26 + UnityEngine.Random.Range(0, 7);
                nimblefactor = 65 + 2 * hurtiehurtie;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("TROLLS")) {
            clear_players();
            for (int i = 0; i < 6; i++) {
                feat_selected = 22;
                class_Selected = 8; //druid
                List<int> mywish2 = create_intlist(8, 4, 11, 7, 0, 10);
                classpic_index_selected = mywish2[i];
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                // Two 0-or-1 rolls minus three more, giving -3 to 2. Positive values lower
                // strength, HP and physicalfactor and raise dexterity and nimblefactor. For
                // example, -1 gives strength 13, dexterity 11 or 12, HP 58 to 74, physicalfactor
                // 50 and nimblefactor 43.
                int myoffset = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2)-UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
                newstr = 12 - myoffset;
                newdex = 12 + myoffset + UnityEngine.Random.Range(0, 130)/100;
                newhp = 55 - 3 * myoffset + UnityEngine.Random.Range(0, 17);
                newsp = 54 + UnityEngine.Random.Range(0, 12);
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 48 - 2 * myoffset;
                psychfactor = 36 + UnityEngine.Random.Range(0, 7);
                nimblefactor = 45 + 2 * myoffset;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("FELLOWSHIP")) {
            clear_players();
            // Names, pictures and genders are fixed for every member here, and none of the stats
            // are rolled.
            feat_selected = 25;
            class_Selected = 4; //rogue
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 17;
            newhp = 81;
            newsp = 4;
            newname = "Frido";
            physicalfactor = 50;
            psychfactor = 15;
            nimblefactor = 105;
            accept_person_and_supplement_stats();

            feat_selected = 25;
            class_Selected = 4; //rogue
            classpic_index_selected = 1;
            is_male = true;
            newstr = 15;
            newdex = 15;
            newhp = 91;
            newsp = 3;
            newname = "Somm";
            physicalfactor = 70;
            psychfactor = 10;
            nimblefactor = 75;
            accept_person_and_supplement_stats();

            feat_selected = 1;
            class_Selected = 3; //sorcerer
            classpic_index_selected = 7;
            is_male = true;
            newstr = 14;
            newdex = 18;
            newhp = 84;
            newsp = 16;
            newname = "Brickilas";
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 90;
            accept_person_and_supplement_stats();

            feat_selected = 2;
            class_Selected = 1; //barb
            classpic_index_selected = 3;
            is_male = true;
            newstr = 18;
            newdex = 12;
            newhp = 102;
            newsp = 6;
            newname = "Grimly";
            physicalfactor = 99;
            psychfactor = 2;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 33;
            class_Selected = 2; //ranger
            classpic_index_selected = 5;
            is_male = true;
            newstr = 16;
            newdex = 16;
            newhp = 87;
            newsp = 32;
            newname = "Argheon";
            physicalfactor = 85;
            psychfactor = 25;
            nimblefactor = 60;
            accept_person_and_supplement_stats();

            feat_selected = 9;
            class_Selected = 7; //thundercaller
            classpic_index_selected = 7;
            is_male = true;
            newstr = 13;
            newdex = 13;
            newhp = 68;
            newsp = 64;
            newname = "Gonphold";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("DARK LORD")) {
            clear_players();
            feat_selected = 22;
            class_Selected = 1; //barb
            // Range(0, 11) picks pictures 0 to 10 here, wider than the 0 to 5 used for the default
            // party.
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            // Range(-1, 2) adds -1, 0 or 1; Range(-9, 8), used for HP below, adds -9 to 7.
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94;
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 3;
            class_Selected = 1; //barb
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 3;
            class_Selected = 1; //barb
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            
            feat_selected = 3;
            class_Selected = 2; //ranger
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16 + UnityEngine.Random.Range(-1, 2);
            newdex = 14 + UnityEngine.Random.Range(-1, 2);
            newhp = 84 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();

            feat_selected = 37;
            class_Selected = 8; //druid
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 61;
            newsp = 44;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 30;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            feat_selected = 38;
            class_Selected = 7; //thundercaller
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("STRANGER")) {
            // Names, pictures and genders are fixed; only the last member's strength, dexterity
            // and HP are rolled.
            clear_players();
            feat_selected = 37;
            class_Selected = 7; //thundercaller
            classpic_index_selected = 0;
            is_male = true;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 63;
            newname = "Bill";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            feat_selected = 15;
            class_Selected = 2; //ranger
            classpic_index_selected = 6;
            is_male = true;
            newstr = 15;
            newdex = 15;
            newhp = 71;
            newsp = 3;
            newname = "Loki";
            physicalfactor = 70;
            psychfactor = 10;
            nimblefactor = 75;
            accept_person_and_supplement_stats();

            feat_selected = 38;
            class_Selected = 7; //Thundercaller
            classpic_index_selected = 6;
            is_male = false;
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = "Twelve";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            feat_selected = 24;
            class_Selected = 8; //druid
            classpic_index_selected = 0;
            is_male = true;
            newstr = 11;
            newdex = 11;
            newhp = 52;
            newsp = 56;
            newname = "Cleanin";
            physicalfactor = 39;
            psychfactor = 92;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 12;
            class_Selected = 4; //rouge
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 16;
            newhp = 77;
            newsp = 5;
            newname = "Mickey";
            physicalfactor = 55;
            psychfactor = 15;
            nimblefactor = 90;
            accept_person_and_supplement_stats();

            feat_selected = 35;
            class_Selected = 1; //barb
            classpic_index_selected = 9;
            is_male = false;
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = "Min";
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("MISFITS")) {
            // Pictures are fixed while gender comes from pic_ref; names are random and some
            // members' stats are rolled.
            clear_players();
            feat_selected = 37;
            class_Selected = 5; //cleric
            classpic_index_selected = 10;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 61;
            newsp = 39;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            feat_selected = 22;
            class_Selected = 7; //thundercaller
            classpic_index_selected = 6;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            feat_selected = 25;
            class_Selected = 1; //barb
            classpic_index_selected = 11;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16;
            newdex = 14;
            newhp = 94;
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            feat_selected = 39;
            class_Selected = 3; //sorcerer
            classpic_index_selected = 8;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 15 + UnityEngine.Random.Range(-1, 2);
            newdex = 15 + UnityEngine.Random.Range(-1, 2);
            newhp = 74 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();

            feat_selected = 3;
            class_Selected = 4; //rogue
            classpic_index_selected = 3;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 + UnityEngine.Random.Range(-1, 2);
            newdex = 17 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 60;
            accept_person_and_supplement_stats();

            feat_selected = 34;
            class_Selected = 6; //zapper
            classpic_index_selected = 11;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 61;
            newsp = 44;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 30;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("THE CLAN")) {
            // Names, pictures and genders are fixed; only one member's HP varies, by Range(-4, 4),
            // which adds -4 to 3.
            clear_players();
            feat_selected = 24;
            class_Selected = 0; //fighter
            classpic_index_selected = 1;
            is_male = true;
            newstr = 15;
            newdex = 13;
            newhp = 91;
            newsp = 9;
            newname = "Squiggy";
            physicalfactor = 90;
            psychfactor = 15;
            nimblefactor = 55;
            accept_person_and_supplement_stats();

            feat_selected = 40;
            class_Selected = 1; //barb
            classpic_index_selected = 3;
            is_male = true;
            newstr = 17;
            newdex = 13;
            newhp = 101;
            newsp = 3;
            newname = "Jack";
            physicalfactor = 100;
            psychfactor = 5;
            nimblefactor = 35;
            accept_person_and_supplement_stats();

            feat_selected = 7;
            class_Selected = 2; //ranger
            classpic_index_selected = 4;
            is_male = false;
            newstr = 15;
            newdex = 15;
            newhp = 84;
            newsp = 16;
            newname = "Sophie";
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 70;
            accept_person_and_supplement_stats();

            feat_selected = 25;
            class_Selected = 4; //rogue
            classpic_index_selected = 4;
            is_male = false;
            newstr = 14;
            newdex = 16;
            newhp = 74 + UnityEngine.Random.Range(-4, 4);
            newsp = 6;
            newname = "Chelsea";
            physicalfactor = 68;
            psychfactor = 12;
            nimblefactor = 70;
            accept_person_and_supplement_stats();

            feat_selected = 26;
            class_Selected = 8; //druid
            classpic_index_selected = 10;
            is_male = false;
            newstr = 13;
            newdex = 12;
            newhp = 69;
            newsp = 42;
            newname = "Katie";
            physicalfactor = 38;
            psychfactor = 96;
            nimblefactor = 20;
            accept_person_and_supplement_stats();

            feat_selected = 38;
            class_Selected = 7; //thundercaller
            classpic_index_selected = 5;
            is_male = false;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 77;
            newname = "Kath";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        } else if (partyspecials[fixedparty_chosen].record_name.Equals("THE FURIOUS SIX")) {
            // Mixes fixed members with rolled ones. The second member's picture, gender, name and
            // stats are all rolled, and the fifth member gets a picture from 0 to 5.
            clear_players();
            feat_selected = 2;
            class_Selected = 1; //barb
            classpic_index_selected = 3;
            is_male = true;
            newstr = 17;
            newdex = 13;
            newhp = 101;
            newsp = 3;
            newname = "PHIL";
            physicalfactor = 100;
            psychfactor = 5;
            nimblefactor = 35;
            accept_person_and_supplement_stats();

            feat_selected = 16;
            class_Selected = 2; //ranger
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16 + UnityEngine.Random.Range(-1, 2);
            newdex = 14 + UnityEngine.Random.Range(-1, 2);
            newhp = 84 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();

            feat_selected = 11;
            class_Selected = 4; //rogue
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 16;
            newhp = 77;
            newsp = 5;
            newname = "MICHAEL";
            physicalfactor = 55;
            psychfactor = 15;
            nimblefactor = 90;
            accept_person_and_supplement_stats();

            feat_selected = 10;
            class_Selected = 5; //cleric
            classpic_index_selected = 10;
            is_male = true;
            newstr = 17 - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 81;
            newsp = 19;
            newname = "TWICKY";
            physicalfactor = 90;
            psychfactor = 45;
            nimblefactor = 45;
            accept_person_and_supplement_stats();

            feat_selected = 1;
            class_Selected = 6; //zapper
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 9;
            newhp = 68;
            newsp = 54;
            newname = "DAVID";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();

            feat_selected = 4;
            class_Selected = 7; //thundercaller
            classpic_index_selected = 0;
            is_male = true;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 77;
            newname = "SIR M";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            JourneyOnwardBtn_clicked();
        }

    }

    /// <summary>
    /// Fills the preset panel for fixedparty_chosen. The text appends the difficulty name looked up
    /// by difficulty_fixed and the achievement XP cap, where -1 means uncapped. For example, the
    /// first preset (difficulty 6, cap 50) shows SPARTA and +50%. An index past the end calls the
    /// scene manager's CharGenCancelBtn_clicked instead.
    /// </summary>
    void display_fixedparty() {
        if (partyspecials.Count>fixedparty_chosen) {
            FixedPartiesImage.GetComponent<Image>().sprite = pic_ref.give_fixedparty_pic(partyspecials[fixedparty_chosen].image_ID);
            FixedPartiesNameText.GetComponent<Text>().text = string.Empty + partyspecials[fixedparty_chosen].display_name;
            string mytext = string.Empty + partyspecials[fixedparty_chosen].display_longtext + "\n\nFIXED DIFFICULTY:  " + difficulty_names[partyspecials[fixedparty_chosen].difficulty_fixed] + "\n";
            if (partyspecials[fixedparty_chosen].ach_xp_bonus_cap == -1) {
                mytext += "FULL ACCESS TO EXP BONUS FROM ACHIEVEMENTS";
            } else {
                mytext += "EXP BONUS FROM ACHIEVEMENTS CAPPED AT:  +" + partyspecials[fixedparty_chosen].ach_xp_bonus_cap + "%";
            }
            FixedPartiesDescription.GetComponent<Text>().text = string.Empty + mytext;
        } else {
            SceneMgr.GetComponent<SceneManagement>().CharGenCancelBtn_clicked();
        }
    }

    /// <summary>
    /// Moves a slot's content one place up. There are four cases: an occupied slot below an empty
    /// one moves its member up and frees itself; an empty slot below an occupied one pulls that
    /// member down; two empty slots just redraw; two occupied slots swap outlines. slot must be at
    /// least 1, since display_partysortpanel hides the up button of slot 0.
    /// </summary>
    public void partySortUpBtn_clicked(int slot) {
        Music_mgr.play_UIbeep_sound();
        if (player_initiated[slot] == true && !player_initiated[slot-1]) {
            // The outline is shared by reference. The old slot keeps the same object but counts as
            // free once its flag is cleared.
            player_outline data_to_be_swapped = theplayers[slot];
            theplayers[slot - 1] = data_to_be_swapped;
            player_initiated[slot] = false;
            player_initiated[slot - 1] = true;
            display_partysortpanel();
        } else if (player_initiated[slot] == false && player_initiated[slot - 1] == true) {
            player_outline data_to_be_swapped = theplayers[slot-1];
            theplayers[slot] = data_to_be_swapped;
            player_initiated[slot - 1] = false;
            player_initiated[slot] = true;
            display_partysortpanel();
        } else if (player_initiated[slot] == false && player_initiated[slot - 1] == false) {
            display_partysortpanel();
        } else {
            player_outline data_to_be_swapped = theplayers[slot];
            theplayers[slot] = theplayers[slot-1];
            theplayers[slot-1] = data_to_be_swapped;
            display_partysortpanel();
        }
    }

    /// <summary>
    /// Mirror of partySortUpBtn_clicked toward slot+1. slot must be at most 4, since slot 5's down
    /// button is hidden.
    /// </summary>
    public void partySortDownBtn_clicked(int slot) {
        Music_mgr.play_UIbeep_sound();
        if (player_initiated[slot] == true && !player_initiated[slot + 1]) {
            player_outline data_to_be_swapped = theplayers[slot];
            theplayers[slot + 1] = data_to_be_swapped;
            player_initiated[slot] = false;
            player_initiated[slot + 1] = true;
            display_partysortpanel();
        } else if (player_initiated[slot] == false && player_initiated[slot + 1] == true) {
            player_outline data_to_be_swapped = theplayers[slot + 1];
            theplayers[slot] = data_to_be_swapped;
            player_initiated[slot + 1] = false;
            player_initiated[slot] = true;
            display_partysortpanel();
        } else if (player_initiated[slot] == false && player_initiated[slot + 1] == false) {
            display_partysortpanel();
        } else {
            player_outline data_to_be_swapped = theplayers[slot];
            theplayers[slot] = theplayers[slot + 1];
            theplayers[slot + 1] = data_to_be_swapped;
            display_partysortpanel();
        }
    }

    /// <summary>
    /// Only clears the occupancy flag. The outline stays in theplayers but is ignored by every
    /// check that reads player_initiated first, and is replaced by a later clear_players or sort.
    /// </summary>
    public void partySlotDeleteBtn_clicked(int slot) {
        Music_mgr.play_UIbeep_sound();
        if (player_initiated[slot]) {
            player_initiated[slot] = false;
            display_partysortpanel();
        } else {
            Debug.LogError("delete button " + slot + " clicked but no player_initiated logged there");
        }
    }

    /// <summary>
    /// Moves the candidate portrait within 0 to 11 and resets the gender from pic_ref for the new
    /// picture, so a manual gender choice is lost on each step.
    /// </summary>
    public void ClassPic_Plus_clicked() {
        if (classpic_index_selected < 11) {
            classpic_index_selected += 1;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            display_namingpanel();
        }
    }
    public void ClassPic_Minus_clicked() {
        if (classpic_index_selected > 0) {
            classpic_index_selected += -1;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            display_namingpanel();
        }
    }
    /// <summary>
    /// Female_enable sets female and Female_disable sets male. display_namingpanel then shows only
    /// the button for the opposite choice.
    /// </summary>
    public void Female_enable_click() {
        is_male = false;
        display_namingpanel();
    }
    public void Female_disable_click() {
        is_male = true;
        display_namingpanel();
    }

    /// <summary>
    /// Redraws the naming panel from the candidate fields, overwriting the name field with newname.
    /// Exactly one gender button is visible, and each picture arrow hides at its end of 0 to 11. A
    /// feat index outside feat_data, including -1, shows NO FEAT.
    /// </summary>
    private void display_namingpanel() {
        HeaderText.GetComponent<Text>().text = "Choose name and appearance.";
        CandidateNameTextField.GetComponent<InputField>().text = newname;
        CandidateClassText.GetComponent<Text>().text = name_ref.give_classname(class_Selected);
        CandidateImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(class_Selected, classpic_index_selected);
        FemaleEnableBtn.SetActive(is_male);
        FemaleDisableBtn.SetActive(!is_male);
        ClassPicMinusBtn.SetActive(classpic_index_selected > 0);
        ClassPicPlusBtn.SetActive(classpic_index_selected < 11);

        CandidateHPText.GetComponent<Text>().text = string.Empty + newhp;
        CandidateSPText.GetComponent<Text>().text = string.Empty + newsp;
        CandidateSTRText.GetComponent<Text>().text = string.Empty + newstr;
        CandidateDEXText.GetComponent<Text>().text = string.Empty + newdex;
        if (feat_selected>-1 & feat_selected<feat_data.Count) {
            CandidateFeatDetailText.GetComponent<Text>().text = feat_data[feat_selected].specs;
            CandidateFeatHeaderText.GetComponent<Text>().text = feat_data[feat_selected].title;
        } else {
            CandidateFeatDetailText.GetComponent<Text>().text = string.Empty;
            CandidateFeatHeaderText.GetComponent<Text>().text = "NO FEAT";
        }
    }

    /// <summary>
    /// Redraws all six slots and decides how the screen can be left. If any slot is free,
    /// CreateAnotherBtn and the "add another" key are enabled. Only when all six slots are occupied
    /// are JourneyOnwardBtn and "journey onward" enabled instead. Up buttons show for slots 1 to 5
    /// and down buttons for 0 to 4, whether or not the slots are occupied.
    /// </summary>
    private void display_partysortpanel() {
        HeaderText.GetComponent<Text>().text = "CLICK ON A PIC TO SEE STATS";
        bool lastcreator = false;
        for (int i = 0; i < 6; i++) {
            SlotUPBtns[i].SetActive(i>0);
            SlotDownBtns[i].SetActive(i < 5);
            if (player_initiated[i]) {
                MemberPics[i].SetActive(true);
                MemberPics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(theplayers[i].plclass, theplayers[i].picindex);
                MemberNameTexts[i].GetComponent<Text>().text = string.Empty + theplayers[i].plname;
                SlotDeleteBtns[i].SetActive(true);
            } else {
                MemberPics[i].SetActive(false);
                MemberNameTexts[i].GetComponent<Text>().text = "--FREE--";
                SlotDeleteBtns[i].SetActive(false);
                lastcreator = true;
            }
        }
        JourneyOnwardBtn.SetActive(!lastcreator);
        CreateAnotherBtn.SetActive(lastcreator);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("add another", lastcreator);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("journey onward", !lastcreator);
    }
    /// <summary>
    /// Discards naming and returns to the roll panel without rerolling; stats, class and feats stay
    /// as they were.
    /// </summary>
    public void DismissAndRerollCharBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        Music_mgr.play_turnpage_sound();
        CharRollPanel.SetActive(true);
        CharNamingPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }
    public void RerollNameBtn_clicked() {
        Music_mgr.play_turnpage_sound();
        roll_a_name_and_displaynamingpanel();
    }
    /// <summary>
    /// Picks a random upper-case name and retries recursively while it equals an occupied slot's
    /// name, counting attempts in safetycounter. Starting from 1, this allows 99 retries before
    /// falling back to "dummy". A free name is displayed and then passed through name_changed,
    /// which sets the accept buttons.
    /// </summary>
    private void roll_a_name_and_displaynamingpanel() {
        newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
        bool name_is_free = true;
        for (int i = 0; i < 6; i++) {
            if (player_initiated[i] && theplayers[i].plname.Equals(newname)) {
                name_is_free = false;
            }
        }
        if (!name_is_free) {
            safetycounter += 1;
            if (safetycounter < 100) {
                roll_a_name_and_displaynamingpanel();
            } else {
                newname = "dummy";
                Debug.LogWarning("could not find a free name in 100 attempts.");
                display_namingpanel();
            }
        } else {
            display_namingpanel();
            name_changed();
        }
    }

    /// <summary>
    /// Starts creation from scratch: empties every slot, resets the feat category filter to "ALL",
    /// and records whether this is a solo party before showing the roll panel.
    /// </summary>
    public void reset_and_show_charcreation_start(bool solo_party) {
        clear_players();
        feat_category = "ALL";
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        CharGenHeaderPanel.SetActive(true);
        fixedparty_chosen = -1;
        making_solo_party = solo_party;
        show_charcreation_start();
    }
    
    /// <summary>
    /// Resets the roll panel for the next member without touching occupied slots. When the
    /// feat-category achievement reward is triggered for the save's special tag, the category
    /// selector replaces the plain roll button.
    /// </summary>
    public void show_charcreation_start() {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state(); //safety key is reset from "no longer keys accepted" as charcreation has 3 available keys ever.
        class_Selected = -1;
        // The partial reroll buttons appear only after a full roll in rollBtn_clicked.
        RollJustStatsBtn.SetActive(false);
        RollJustFeatsBtn.SetActive(false);
        LoadingPopupPanel.SetActive(false);
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        List<string> positions = create_list("first", "second", "third", "fourth", "fifth", "sixth");
        int myindex = 0;
        // Counts occupied slots rather than finding the highest one, so with slots 0 and 3 filled
        // the header reads "third".
        for (int i = 0; i < 6; i++) {
            if (player_initiated[i]) {
                myindex++;
            }
        }
        if (!making_solo_party) { 
            HeaderText.GetComponent<Text>().text = "ROLL your " + positions[myindex] + " character";
        } else { 
            HeaderText.GetComponent<Text>().text = "ROLL your SOLO character";
        }
        HPText.GetComponent<Text>().text = "---";
        SPText.GetComponent<Text>().text = "---";
        STRText.GetComponent<Text>().text = "---";
        DEXText.GetComponent<Text>().text = "---";
        CharGenClassPanel.SetActive(false);
        CharGenFeatPanel.SetActive(false);
        CharNamingPanel.SetActive(false);
        PartySortPanel.SetActive(false);
        FixedPartiesPanel.SetActive(false);
        CharRollPanel.SetActive(true);
        CancelWarningPanel.SetActive(false);

        string spectag = DM.GetComponent<SaveLoadScript>().what_is_specialtag(false);
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_featcat_reward_triggered(spectag)) {
            RegularRollBtn.SetActive(false);
            SelectiveRollPanel.SetActive(true);
            show_featcat_text();
        } else {
            RegularRollBtn.SetActive(true);
            SelectiveRollPanel.SetActive(false);
        }
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    /// <summary>
    /// Cycles feat_category through feat_cat_list, wrapping after the last entry back to "ALL".
    /// With the list from initiate_feats, the order is ALL, ANCESTRY, RICHES, POWERS, PHYSICAL,
    /// MENTAL, FREAK, DAMAGE. An unknown value is reset to "ALL".
    /// </summary>
    public void next_feat_category_click() {
        if (feat_cat_list.Contains(feat_category)) {
            int myindex = feat_cat_list.IndexOf(feat_category) + 1;
            if (feat_cat_list.Count<=myindex) {
                myindex = 0;
            }
            feat_category = feat_cat_list[myindex];
        } else {
            Debug.LogWarning("unknown feat category: " + feat_category);
            feat_category = "ALL";
        }
        Music_mgr.play_turnpage_sound();
        show_featcat_text();
    }
    private void show_featcat_text() {
        FeatCatText.GetComponent<Text>().text = string.Empty + feat_category.ToUpper();
    }

    /// <summary>
    /// Marks each of the four rolled feats as available or not for class_Selected. A feat is
    /// blocked when its forbid list contains the class's short name from game_data, unless the
    /// save's god_allbirthfeats flag is set. It rebuilds feats_classfit and feats_possible, hides
    /// all ticks, and switches the "choose feat" keys to match. class_Selected must be a valid
    /// class id when this runs.
    /// </summary>
    private void display_featbuttons() {
        feats_possible = 0;
        feats_classfit = new List<bool>();
        bool god_enabled = DM.GetComponent<SaveLoadScript>().god_allbirthfeats;
        string myshortname = game_data.shortnames_for_playerclasses[class_Selected];
        for (int i=0;i<4;i++) {
            if (feat_data[the_feats_selectable[i]].forbid_playerclasses.Contains(myshortname) & !god_enabled) {
                FeatChoiceBtns[i].SetActive(false);
                FeatChoiceRedcrosses[i].SetActive(true);
                FeatChoiceTicks[i].SetActive(false);
                feats_classfit.Add(false);
                SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + i, false);
            } else {
                feats_possible += 1;
                feats_classfit.Add(true);
                FeatChoiceBtns[i].SetActive(true);
                FeatChoiceRedcrosses[i].SetActive(false);
                FeatChoiceTicks[i].SetActive(false);
                SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + i, true);
            }
        }
    }
    /// <summary>
    /// Shows the second feat's title, with 0 shown as NONE. An index outside 1 to the last feat is
    /// logged and reset to 0.
    /// </summary>
    private void display_2ndfeat() {
        if (feat2_selected==0) {
            SecondFeatText.GetComponent<Text>().text = "NONE";
        } else if (feat2_selected>0 & feat2_selected<feat_data.Count) {
            SecondFeatText.GetComponent<Text>().text = string.Empty + feat_data[feat2_selected].title;
        } else {
            Debug.LogError("unsupported 2nd feat: " + feat2_selected);
            feat2_selected = 0;
            SecondFeatText.GetComponent<Text>().text = "NONE";
        }
    }
    /// <summary>
    /// Steps the second feat by change, stepping once more if it lands on the first feat, then
    /// wraps: below 0 goes to the last index, and past the end goes to 0 (NONE). With 47 entries in
    /// feat_data, +1 from 46 gives 0 and -1 from 0 gives 46; with first feat 5, +1 from 4 lands on
    /// 6.
    /// </summary>
    public void change_2ndfeat(int change) {
        feat2_selected += change;
        if (feat_selected==feat2_selected & feat2_selected!=0) {//to not allow using the SAME feat twice
            feat2_selected += change;
        }
        if (feat2_selected<0) {
            feat2_selected = feat_data.Count-1;
        } 
        if (feat_data.Count<=feat2_selected) {
            feat2_selected = 0;
        }
        Music_mgr.play_turnpage_sound();
        display_2ndfeat();
    }

    /// <summary>
    /// Takes the feat in slotindex as the first feat and drops the second feat if it is the same
    /// one. For a feat that fits the class, it redraws all buttons first, which clears earlier
    /// ticks, then ticks this slot and enables acceptance.
    /// </summary>
    public void feat_clicked(int slotindex) {
        Music_mgr.play_UIbeep_sound();
        feat_selected = the_feats_selectable[slotindex];
        if (feat_selected == feat2_selected) { // to not allow using the SAME feat twice
            feat2_selected = 0;
        }
        SecondFeatPanel.SetActive(true);
        display_2ndfeat();
        if (feats_classfit[slotindex]) {
            display_featbuttons();
            AcceptBtn.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", true);
            HeaderText.GetComponent<Text>().text = "Join the party if you wish now";
            FeatChoiceTicks[slotindex].SetActive(true);
            FeatChoiceBtns[slotindex].SetActive(false);
        } else {
            Debug.LogError("feat " + slotindex + " should not have been clickable, nota class fit!");
        }
        
    }

    /// <summary>
    /// Selects a class, rolls a picture from 0 to 5 with its matching gender, and re-checks the
    /// rolled feats against the class. If any feat fits, acceptance waits for a feat choice;
    /// otherwise the candidate can be accepted with feat_selected unchanged.
    /// </summary>
    public void ClassChoiceClicked(int classid) {
        Music_mgr.play_UIbeep_sound();
        class_Selected = classid;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        display_classes();
        display_featbuttons();
        if (feats_possible>0) {
            AcceptBtn.SetActive(false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
            HeaderText.GetComponent<Text>().text = "Now choose a character feature";
        } else {
            HeaderText.GetComponent<Text>().text = "Join the party if you wish now";
            AcceptBtn.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", true);
        }
    }
    
    /// <summary>
    /// Moves from the roll panel to naming. Keys are blocked, a free random name is drawn and
    /// shown, and then the key state becomes "char naming".
    /// </summary>
    public void AcceptBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        CharRollPanel.SetActive(false);
        CharNamingPanel.SetActive(true);
        safetycounter = 1; // the name can be accepted directly, so counter warning for random names is off
        Music_mgr.play_turnpage_sound();
        roll_a_name_and_displaynamingpanel();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char naming");
    }
    /// <summary>
    /// Accepts the candidate with the current fields and shows the sort panel, where
    /// display_partysortpanel chooses between adding another member and journeying on.
    /// </summary>
    public void AddToPartyBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        
        Music_mgr.play_UIbeep_sound();
        accept_person_and_supplement_stats();
        PartySortPanel.SetActive(true);
        CharNamingPanel.SetActive(false);
        display_partysortpanel();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char sorting");
    }

    /// <summary>
    /// Accepts the solo candidate, then accepts five more times with placeholder values (0 HP, 0
    /// SP, no feat, the name "unused slot") before the hand-over starts.
    /// </summary>
    public void StartSoloBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_UIbeep_sound();
        accept_person_and_supplement_stats();
        CharNamingPanel.SetActive(false);
        fixedparty_chosen = -1; // this will trigger the dialogue starting automatically for fixedparty #1 !
        for (int i=1;i<6;i++) { //all other slots empty
            feat_selected = -1;
            class_Selected = 8; //druid
            classpic_index_selected = 11;
            is_male = false;
            newstr = 8;
            newdex = 8;
            newhp = 0;
            newsp = 0;
            newname = "unused slot";
            physicalfactor = 40;
            psychfactor = 40;
            nimblefactor = 40;
            accept_person_and_supplement_stats();
        }
        JourneyOnwardBtn_clicked();
    }

    /// <summary>
    /// Returns false in every case; roll_new_feats combines it with a title check on ZOMOK
    /// APPRENTICE.
    /// </summary>
    private bool already_a_Zomok_apprentice() {
        return false;
    }

    /// <summary>
    /// Rerolls only the four feats and clears the first feat; stats stay. When a class is already
    /// chosen, it reruns ClassChoiceClicked so the new feats are checked against that class, which
    /// also rolls a new picture.
    /// </summary>
    public void rollJustFeatsBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_turnpage_sound();
        feat_selected = -1;
        HeaderText.GetComponent<Text>().text = "Now choose your class";
        roll_new_feats();
        if (class_Selected > -1) { //randomizer may have rolled the class already
            ClassChoiceClicked(class_Selected);
            //do NOT display class choice buttons
        }
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    /// <summary>
    /// Rerolls only the stats and clears the class and the first feat. The existing four feats are
    /// redrawn red-crossed and disabled until a class is chosen again, so the_feats_selectable must
    /// already hold an earlier roll.
    /// </summary>
    public void rollJustStatsBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_turnpage_sound();
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        class_Selected = -1;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        feat_selected = -1;
        HeaderText.GetComponent<Text>().text = "Now choose your class";
        roll_new_stats();
        // hide and show is done in roll_new_stats()!
        for (int i=0,lim=the_feats_selectable.Count;i<lim;i++) { //we store the feats for choosing in this class var. only set active the number we really want to.
            FeatChoiceBtns[i].SetActive(false);
            FeatChoiceRedcrosses[i].SetActive(true);
            FeatChoiceTicks[i].SetActive(false);
            FeatHeaderTexts[i].GetComponent<Text>().text = feat_data[the_feats_selectable[i]].title;
            FeatDetailTexts[i].GetComponent<Text>().text = feat_data[the_feats_selectable[i]].specs;
            SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + i, false);
        }
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    /// <summary>
    /// Rolls the three hidden factors until their sum is 140 to 180, then derives the visible
    /// stats. The first try draws 10 to 114 for each factor; retries draw 10 to 99. For example,
    /// factors 60, 40 and 50 (sum 150) give strength (70+60)/10 = 13, dexterity 12, and HP 55 + 36
    /// + 7.5, truncated to 98.
    /// </summary>
    private void roll_new_stats() {
        physicalfactor = UnityEngine.Random.Range(10, 115);
        psychfactor = UnityEngine.Random.Range(10, 115);
        nimblefactor = UnityEngine.Random.Range(10, 115);
        while (physicalfactor + psychfactor + nimblefactor < 140 || physicalfactor + psychfactor + nimblefactor > 180) {
            physicalfactor = UnityEngine.Random.Range(10, 100);
            psychfactor = UnityEngine.Random.Range(10, 100);
            nimblefactor = UnityEngine.Random.Range(10, 100);
        }
        // Integer division: factors 10 to 114 give strength 8 to 18, and the same holds for
        // dexterity.
        newstr = (70 + physicalfactor)/10;
        newdex = (70 + nimblefactor) / 10;
        newhp = (int)(55 + physicalfactor * 6 / 10 + nimblefactor * 1.5f / 10f);
        newsp = 2 + UnityEngine.Random.Range(0, 4);
        // SP has two bands. Psych 20 or below keeps 2 to 5; above 20 gives at least 15. For
        // example, psych 40 gives 15 + 0..9 + 8 = 23 to 32, and psych 100 gives 47 to 56.
        if (psychfactor >20) {
            newsp = (int)(15 + UnityEngine.Random.Range(0, 10) + (psychfactor-20) * 0.4f);
        }
        HPText.GetComponent<Text>().text = string.Empty + newhp;
        SPText.GetComponent<Text>().text = string.Empty + newsp;
        STRText.GetComponent<Text>().text = string.Empty + newstr;
        DEXText.GetComponent<Text>().text = string.Empty + newdex;
        CharGenClassPanel.SetActive(true);
        display_classes();
    }

    /// <summary>
    /// Draws four distinct feat indices, weighted by chance, that pass the category filter. Each
    /// draw picks wish from 1 to totalfeatchances-1 and walks the list, subtracting chances until a
    /// feat's chance covers the remainder. For example, wish 250 passes index 0 (chance 0), index 1
    /// (80, leaving 170) and index 2 (125, leaving 45), and stops at index 3, ORCISH ANCESTRY,
    /// whose 55 covers 45. At most 10000 draws are made.
    /// </summary>
    private void roll_new_feats() {
        the_feats_selectable = new List<int>();
        int safetythrottle = 1;
        while(the_feats_selectable.Count<4 & safetythrottle<10000) {
            int wish = UnityEngine.Random.Range(1, totalfeatchances); //roll the dice... with a twist from our custom function
            //go through feats to obtain the wished result
            int i = 0;
            while(feat_data[i].chance<wish) {
                wish -= feat_data[i].chance;
                i++;
                if (i>feat_data.Count-1) { //this should never happen anymore because we tweaked the chances to realistical numbers
                    wish = UnityEngine.Random.Range(0, totalfeatchances);
                    i = 0;
                }
                if (feat_data[i].chance >= wish && feat_data[i].chance < 1 | already_a_Zomok_apprentice() == true & feat_data[i].title.Equals("ZOMOK APPRENTICE")) {
                    wish = UnityEngine.Random.Range(0, totalfeatchances);
                    i = 0;
                }
            }
            safetythrottle++;
            bool should_add = true;
            // A feat already among the selectable ones is dropped, and the loop draws again.
            if (the_feats_selectable.Count>0) {
                for (int j=0,lim=the_feats_selectable.Count;j<lim;j++) {
                    if (the_feats_selectable[j] == i) {
                        should_add = false;
                    }
                }
            }
            if (!feat_category.Equals("ALL") && !feat_category.Equals(string.Empty + feat_data[i].category)) { //filter for feat category
                should_add = false;
            }
            if (should_add) {
                the_feats_selectable.Add(i);
            }
        }
        // If the draw limit was reached, the remaining slots get random indices 1 to 29 without
        // the duplicate or category checks.
        while(the_feats_selectable.Count<4) {
            the_feats_selectable.Add(UnityEngine.Random.Range(1, 30));
            Debug.Log("issue not finding enough suitable feats for category " + feat_category + ", randomly added one.");
        }
        CharGenFeatPanel.SetActive(true);
        for (int i = 0, lim = the_feats_selectable.Count; i < lim; i++) { //we store the feats for choosing in this class var. only set active the number we really want to.
            FeatChoiceBtns[i].SetActive(false); 
            FeatChoiceRedcrosses[i].SetActive(true);
            FeatChoiceTicks[i].SetActive(false);
            FeatHeaderTexts[i].GetComponent<Text>().text = feat_data[the_feats_selectable[i]].title;
            FeatDetailTexts[i].GetComponent<Text>().text = feat_data[the_feats_selectable[i]].specs;
            SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + i, false);
        }
    }

    /// <summary>
    /// Full reroll: clears the class and both feats, rolls stats (which also shows the class panel)
    /// and a new set of four feats, then offers the partial reroll buttons.
    /// </summary>
    public void rollBtn_clicked() {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_turnpage_sound();
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        class_Selected = -1;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        feat_selected = -1;
        HeaderText.GetComponent<Text>().text = "Now choose your class";
        roll_new_stats();
        feat2_selected = 0;
        SecondFeatPanel.SetActive(true);
        display_2ndfeat();
        roll_new_feats();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");

        RollJustStatsBtn.SetActive(true);
        RollJustFeatsBtn.SetActive(true);
    }

    /// <summary>
    /// Shows either the class button or its red cross, and switches the matching "choose class"
    /// key.
    /// </summary>
    private void set_class_btns(bool able, int theclass) {
        ClassChoiceBtns[theclass].SetActive(able);
        ClassChoiceRedcrosses[theclass].SetActive(!able);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("choose class " + theclass, able);
    }

    /// <summary>
    /// Enables each class by thresholds on the rolled stats. Classes 0 to 4 need strength and
    /// dexterity above per-class values; classes 5 to 8 need SP above 20, 24, 30 and 28. For
    /// example, strength 13, dexterity 12 and SP 23 allow only classes 0, 2 and 5. A selected class
    /// is ticked and its button hidden.
    /// </summary>
    private void display_classes() {
        for(int i=0;i<9;i++) {
            ClassChoiceTicks[i].SetActive(false);
        }
        set_class_btns(newstr > 12 & newdex > 9, 0); //fighter
        set_class_btns(newstr > 14 & newdex > 7, 1); //barb
        set_class_btns(newstr > 9 & newdex > 11, 2); //ranger
        set_class_btns(newstr > 12 & newdex > 12, 3); //sorc
        set_class_btns(newstr > 8 & newdex > 13, 4); //rogue
        set_class_btns(newsp > 20, 5); //cleric
        set_class_btns(newsp > 24, 6); //zapper
        set_class_btns(newsp > 30, 7); //thundercaller
        set_class_btns(newsp > 28, 8); //druid
        if (class_Selected > -1) { //random choice is done automatically
            ClassChoiceTicks[class_Selected].SetActive(true);
            ClassChoiceBtns[class_Selected].SetActive(false);
        }
    }

    /// <summary>
    /// Builds feat_data in a fixed order whose positions are the feat ids used everywhere else,
    /// including the presets in accept_fixedparty, so new entries must only be appended. Each entry
    /// gives a category, a draw weight, a title, a short effect text and the class short names that
    /// may not take it; an empty list allows all classes. The method then sums the weights and
    /// collects the categories.
    /// </summary>
    public void initiate_feats() {
        feat_category = "ALL";
        feat_data = new List<feat_specs>();
        // Index 0 is a placeholder with weight 0 that forbids every short name. The total loop
        // below skips it, and index 0 also stands for "no second feat".
        feat_data.Add(new feat_specs("dont use",0,"dummy","no effect\nwhatsoever",create_list("fi","ba","ra","ar","ro","mo","cl","ma","dr")));

        feat_data.Add(new feat_specs("ANCESTRY", 80, "ELVEN ANCESTRY", "DEX+, SPEED+\nEVA+, SP+, HP-", create_list("ba")));
        feat_data.Add(new feat_specs("ANCESTRY", 125, "DWARVISH ANCESTRY", "STR+, HP++, RES+, SPEED-\nSP-, GOLD+, GEAR+, SKILL", create_list("ar", "ro", "ma")));
        feat_data.Add(new feat_specs("ANCESTRY", 55, "ORCISH ANCESTRY", "STR+, HP+, RES++\nSP---, SKILLS", create_list("ar", "ro", "ma", "cl")));
        feat_data.Add(new feat_specs("RICHES", 120, "NOBLE ORIGIN", "GOLD+++\nGEAR++", create_list("ba", "ro", "mo", "dr")));
        feat_data.Add(new feat_specs("RICHES", 30, "INHERITANCE I", "ONE SPECIAL\nPIECE OF ARMOR", create_list()));
        feat_data.Add(new feat_specs("RICHES", 30, "INHERITANCE II", "SPECIAL RING\nOR AMULET", create_list()));
        feat_data.Add(new feat_specs("POWERS", 20, "RIGHTEOUSNESS", "WEAPON BONUS VS. UNDEAD\n+EXORCISE +DIV.EMP. FOR CLERIC/MONK", create_list("ba", "ro")));
        feat_data.Add(new feat_specs("PHYSICAL", 140, "PHYSIQUE", "STR+, DEX+\nHP+", create_list("cl", "ma")));
        feat_data.Add(new feat_specs("MENTAL", 60, "INTELLECT", "SP++, PERCEPTION+\nIDENTIFY+", create_list("ba","fi")));
        feat_data.Add(new feat_specs("PHYSICAL", 115, "TOUGHNESS", "RESIST\nFIRE, COLD, ELEC ++", create_list("cl", "ma")));
        feat_data.Add(new feat_specs("FREAK", 40, "ANTINODE", "SP ---\nRESIST MAGIC +++", create_list("cl","ma","dr")));
        feat_data.Add(new feat_specs("PHYSICAL", 30, "SWIFTNESS", "SPEED++\nEVADE+", create_list()));
        feat_data.Add(new feat_specs("RICHES", 45, "PROTEGE", "SKILLS+\nSPELLS+", create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 65, "BATTLEHARDY", "WEAPON\nPROFICIENCY ++", create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 45, "SUREHANDED", "CRITICAL HIT\nCHANCE ++", create_list("ba","cl","ma","dr")));


        feat_data.Add(new feat_specs("POWERS", 75, "MENACE", "RAGE\nSKILL ++", create_list("ra", "ar", "ro", "mo", "cl", "ma", "dr")));

        feat_data.Add(new feat_specs("POWERS", 30, "BLACK SHEEP", "SHADOW SHIFT\nSKILL ++", create_list("fi", "ba", "ra", "ar", "mo", "cl", "ma", "dr")));

        feat_data.Add(new feat_specs("POWERS", 45, "IMMUNITY", "RESIST\nPOISON ++++", create_list()));
        feat_data.Add(new feat_specs("PHYSICAL", 35, "BODYCONTROL", "RESIST SLEEP ++++\nRESIST PARALYSIS ++++\nHARDER TO STUN", create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 10, "DYNAMO", "LIGHTNING DAMAGE FOR:\nUNARMED++++ MELEE++ RANGED+\nMAGIC RESIST----", create_list()));
        feat_data.Add(new feat_specs("MENTAL", 12, "NODEMASTER", "SP REGENERATION++\nSPEED-, EVADE-, POISON RESIST--", create_list("fi", "ba", "ra", "ar", "ro")));
        feat_data.Add(new feat_specs("ANCESTRY", 14, "TROLL ANCESTRY", "STR+++, HP/REGEN+++\nSP--, SPEED--, EVADE--, DEX--", create_list("ra", "ar", "ro", "mo", "cl", "ma")));
        feat_data.Add(new feat_specs("FREAK", 6, "CARRIE", "IGNITE SPELL+++\nSP++, SPEED----", create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl")));
        feat_data.Add(new feat_specs("MENTAL", 30, "NERD", "IDENTIFY SKILL++++\nSTR-, EVADE-", create_list("fi", "ba")));
        feat_data.Add(new feat_specs("ANCESTRY", 19, "HALFLING ANCESTRY", "MANY SKILLS++, HP--\nSTR--, DEX/EVADE+", create_list("ba", "ra", "ar", "cl", "ma")));
        feat_data.Add(new feat_specs("ANCESTRY", 9, "GNOME ANCESTRY", "SKILLS+++, HP---,\nSTR---, DEX/SPEED/EVADE++", create_list("fi", "ba", "ra", "ar")));
        feat_data.Add(new feat_specs("PHYSICAL", 28, "STONE SKIN", "ARMOR++\nSPEED-, EVADE--", create_list()));
        feat_data.Add(new feat_specs("FREAK", 7, "PRESIDENTIAL CANDIDATE", "BACKSTAB+, EVADE++, TAUNT++\nACCURACY----, NO JEWELRY", create_list("fi", "ba", "ra", "ar", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("DAMAGE", 5, "FROST HANDS", "COLD DAMAGE (ONLY UNARMED)\nNO GLOVES ALLOWED, DEX--\nFIRE RESIST--- COLD RESIST+++", create_list()));
        feat_data.Add(new feat_specs("POWERS", 35, "TREE HUGGER", "NATURE ALLY SKILL++\nNO NECKLACES, NO SHOES", create_list()));


        feat_data.Add(new feat_specs("POWERS", 45, "BLOOD LUST", "7%/5%/3% LIFESTEAL (UNARMED/MELEE/RANGED)\nLIFEDRAIN DAMAGE++, L/D RESIST+, EVASION---\nNO VS.UNDEAD BENEFITS. EVER.", create_list()));
        feat_data.Add(new feat_specs("POWERS", 35, "DRAGON BLOOD", "SUMMON DRAGON SKILL+\nHP++, HP REGEN+\nCOLD RESIST----", create_list()));


        feat_data.Add(new feat_specs("RICHES", 55, "FAMOUS CHAMPION", "SUPER DISCOUNTED\nITEM PURCHASES\nBUT EVASION---", create_list()));
        feat_data.Add(new feat_specs("POWERS", 45, "JUGGERNAUGHT", "STR++++, HP+++\nREPULSION++, RAGE++, BERS/WILL++\nNO RINGS, ZERO EVASION B/F ITEMS", create_list("ar", "ro", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("POWERS", 35, "DISPLACED", "SH/SHIFT+, NIMBLE++, SPRINT++\nHP---, DEX++, EVADE+++\nZERO RESIST LI/FI/CO/MA B/F ITEMS", create_list()));
        feat_data.Add(new feat_specs("PHYSICAL", 65, "GIFTED", "HP+\nSP+", create_list()));
        feat_data.Add(new feat_specs("POWERS", 35, "DARK LORD", "W/RAY+, S/DEMON+, DARK CHAN.+\nSP++, DEX--, NO SECOND RING\nZERO RES. LIFEDRAIN B/F ITEMS", create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl")));
        feat_data.Add(new feat_specs("MENTAL", 55, "BOOKWORM", "MAGIC LORE+++, STR--\nMONSTER LORE+++, DEX--\nCRIT RESIST--, EVASION--", create_list("fi", "ba", "ar")));


        feat_data.Add(new feat_specs("DAMAGE", 15, "APOTHECARY", "HP-(-),  POISON DAMAGE FOR:\nUNARMED++++ MELEE++ RANGED+\nFIRE RES. HALVED, NO SHIELD SLOT", create_list("ba", "ar", "ma", "cl")));
        feat_data.Add(new feat_specs("FREAK", 25, "OBSESSED DWARF", "STR+, HP+\nPARTY FINDS MUCH MORE GOLD\nPARTY LOSES GOLD EACH STEP/REST", create_list("ar", "ro", "ma")));
        feat_data.Add(new feat_specs("ANCESTRY", 35, "AEDUI SENATOR", "NAT/ALLY++, SU/GOLEM+\nSP++, SP REGEN-----\nNO DARK CHAN.(EVER)", create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma")));
        feat_data.Add(new feat_specs("MENTAL", 25, "SYMBIANT", "CAN EQUIP ANY INSIGNIA\nSP--, HP-, HALF RESISTANCE VS:\nCRIT, POISON, PARALYSIS", create_list()));

        feat_data.Add(new feat_specs("POWERS", 20, "SOUL HARVESTER", "LIFESTEAL++, DURING FIGHTS:\nPER KILL: 5% HP, 5% SP, +2 SPEED\nNO TORSO ARMOR, ZERO NIMBLE/DODGE", create_list()));
        feat_data.Add(new feat_specs("FREAK", 15, "FOUL ONE", "L/DRAIN DAM+, L/DRAIN RES++\nSUMMONS UNDEAD, HP-\nSUFFERS HOLY CHANT, NEEDS 2x XP", create_list("mo", "cl")));
        feat_data.Add(new feat_specs("POWERS", 10, "ZOMOK APPRENTICE", "MAX 1 PER PARTY\nSU/DRAGON+++, ZERO COLD RES.\nSHADOWSHIFT++, LIFESTEAL+", create_list()));
        feat_data.Add(new feat_specs("FREAK", 75, "EMITTER", "EMITS POISONOUS GAS; NO BELTS\nLATER LEARNS TO SEND POISON BOMBS\nALL SKILL TRAINERS CHARGE HIM 20x", create_list()));


        //calculate total amount of chances
        totalfeatchances = 0;
        // The loop starts at 1, so the placeholder's category "dummy" never enters feat_cat_list.
        // With the entries above, the weights add up to 1950.
        int listcount = feat_data.Count;
        feat_cat_list = new List<string>();//initialize the list
        feat_cat_list.Add("ALL"); //first entry is "all"
        for (int i=1;i<listcount;i++) {
            totalfeatchances += feat_data[i].chance;
            //build category list
            if (!feat_cat_list.Contains(feat_data[i].category)) {
                feat_cat_list.Add(feat_data[i].category);
            }

        }
    }

    /// <summary>
    /// Assigns a grid offset to each slot: slot 0 at x 1; slots 1 and 2 at x 0 with y 1 and -1;
    /// slots 3 to 5 at x -1 with y 2, 0 and -2.
    /// </summary>
    private void initiate_default_fightpositions() {//created in code, not maintained in editor
        default_fightpos_x[0] = 1;
        default_fightpos_y[0] = 0;

        default_fightpos_x[1] = 0;
        default_fightpos_y[1] = 1;

        default_fightpos_x[2] = 0;
        default_fightpos_y[2] = -1;

        default_fightpos_x[3] = -1;
        default_fightpos_y[3] = 2;

        default_fightpos_x[4] = -1;
        default_fightpos_y[4] = 0;

        default_fightpos_x[5] = -1;
        default_fightpos_y[5] = -2;
    }

    /// <summary>
    /// Replaces the sprite on every listed button with the one pic_ref returns for its size group;
    /// the lists may be of any length, including empty.
    /// </summary>
    private void choose_button_sizes() {
        for (int i = 0; i < to_be_sized_medium_buttons.Count; i++) {
            to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
        }
        for (int i = 0; i < to_be_sized_big_buttons.Count; i++) {
            to_be_sized_big_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
        }
        for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++) {
            to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
        }
    }

    /// <summary>
    /// Must run before the other handlers, since they rely on the references it caches from DM and
    /// SceneMgr. It then builds the presets, hides all panels with a true-then-false flip, sets
    /// button sprites, and builds the feat data and fight positions. players is the list object
    /// held by Gamedata, so changes made through it are seen there.
    /// </summary>
    public void initiate_my_stuff() {
        game_data = DM.GetComponent<Gamedata>();
        name_ref = DM.GetComponent<NameReferencer>();
        pic_ref = DM.GetComponent<ImageReferencer>();
        item_creator = DM.GetComponent<ItemCreator>();
        insignia_creator = DM.GetComponent<InsigniaCreator>();
        party = DM.GetComponent<Gamedata>().party_data;
        players = DM.GetComponent<Gamedata>().player_data;
        waction_ref = DM.GetComponent<WeaponactionsReferencer>();

        Music_mgr = SceneMgr.GetComponent<MusicMgr>();
        Popup_Mgr = SceneMgr.GetComponent<PopupManager>();
        initiate_fixed_partychallenges();

        flip_all_setactives(true);
        flip_all_setactives(false);
        choose_button_sizes();
        initiate_feats();
        initiate_default_fightpositions();
    }

    /// <summary>
    /// Switches the screen to preset browsing, starting at the first preset and hiding the header
    /// and all creation panels.
    /// </summary>
    public void show_fixed_party_challenges() {
        CharGenClassPanel.SetActive(false);
        CharGenFeatPanel.SetActive(false);
        CharNamingPanel.SetActive(false);
        PartySortPanel.SetActive(false);
        FixedPartiesPanel.SetActive(true);
        CharRollPanel.SetActive(false);
        CancelWarningPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state("chargen fixedparty");
        CharGenHeaderPanel.SetActive(false);
        LoadingPopupPanel.SetActive(false);
        fixedparty_chosen = 0;
        display_fixedparty();

    }

    /// <summary>
    /// Defines the difficulty names and the ten presets. Each preset's record_name must equal a
    /// branch in accept_fixedparty, and its difficulty_fixed must be a valid index into
    /// difficulty_names (1 to 8 here). The second argument is the picture id passed to
    /// give_fixedparty_pic.
    /// </summary>
    private void initiate_fixed_partychallenges() {
        //add new FIXED PARTY DIFFICULTIES only at the END OF THIS LIST!!!
        difficulty_names = create_list(string.Empty,"VERY EASY", "EASY", "NORMAL", "HARD", "VERY HARD", "SPARTA", "LOS TIBURON", "SUICIDAL");

        partyspecials = new List<fixed_party_special>();
        partyspecials.Add(new fixed_party_special("THE DRAGON FAMILY", 0,"DRAGONS", 6, 50, "MIXED PARTY WITH EVERYONE HAVING THE DRAGON BLOOD BIRTH FEAT (ABLE TO TRY TO SUMMON A DRAGON)."));
        partyspecials.Add(new fixed_party_special("WHY WOULD YOU VOTE FOR THIS", 1, "PRESIDENTS", 3, -1, "6 ROGUES WITH THE PRESIDENTIAL CANDIDATE BIRTH FEAT... AN ACQUIRED TASTE I GUESS."));
        partyspecials.Add(new fixed_party_special("FUNKY MONKEYS", 2, "MONKEYS", 6, 80, "6 MONKS WITH DIFFERENT POTENT BIRTH FEATS: 2xDYNAMO, 2xFROST HANDS, 1xDISPLACED, 1xRIGHTEOUSNESS."));
        partyspecials.Add(new fixed_party_special("TROLLOLOL", 3, "TROLLS", 4, 0, "6 TROLL DRUIDS. NEED I SAY MORE?"));
        partyspecials.Add(new fixed_party_special("FELLOWSHIP", 4, "FELLOWSHIP", 6, 100, "2xHALFING ROGUE, ELVEN ARCHER, DWARF BARBARIAN, CHAMPION RANGER, INTELLECT MAGE. NICE GEAR."));
        partyspecials.Add(new fixed_party_special("DARK LORD GANG", 5, "DARK LORD", 6, 25, "DARK LORD DRUID, BOOKWORM MAGE, TROLL BARBARIAN, 2xORC BARBARIAN, ORC RANGER."));
        partyspecials.Add(new fixed_party_special("STRANGER", 6, "STRANGER", 6, 0, "DARK LORD MAGE, SUREHANDED RANGER, BOOKWORM MAGE, NERD DRUID, SWIFT ROGUE, DISPLACED BARBARIAN."));
        partyspecials.Add(new fixed_party_special("MISFITS", 7, "MISFITS", 5, 80, "TROLL MAGE, HALFLING BARBARIAN, JUGGERNAUGHT CLERIC, DARK LORD MONK, APOTHECARY ARCHER, ORC ROGUE."));
        partyspecials.Add(new fixed_party_special("THE CLAN", 8, "THE CLAN", 3, 50, "NERD FIGHTER, OBSESSED DWARF BARBARIAN, RIGHTEOUS RANGER, HALFLING ROGUE, GNOME DRUID, BOOKWORM MAGE."));
        partyspecials.Add(new fixed_party_special("THE FURIOUS SIX", 9, "THE FURIOUS SIX", 5, 100, "SIX FOLKS CONVINCED OF THEIR MUSICAL TALENTS, SO THEY CAN ONLY EVER CHANGE TO BARD CLASS: DWARF BARBARIAN, NOBLE MAGE, TOUGH MONK, ELVEN CLERIC, MENACE RANGER, ANTINODE ROGUE."));
    }

    /// <summary>
    /// Holds the list last built by create_intlist. Each call assigns a new list, so lists returned
    /// earlier are not changed by later calls.
    /// </summary>
    List<int> result_cil = new List<int>();

    List<int> create_intlist(params int[] intlist) {
        result_cil = new List<int>();
        foreach (int element in intlist) {
            result_cil.Add(element);
        }
        return result_cil;
    }

    List<string> result_cl;

    /// <summary>
    /// Same as create_intlist, for strings. Called with no arguments it returns an empty list,
    /// which for a feat means no class is forbidden.
    /// </summary>
    List<string> create_list(params string[] stringlist) {
        result_cl = new List<string>();
        foreach(string element in stringlist) {
            result_cl.Add(element);
        }
        return result_cl;
    }

    /// <summary>
    /// Marks all six slots free and gives each a new outline. It indexes 0 to 5, so Start must
    /// already have filled both lists.
    /// </summary>
    void clear_players() {
        for (int i=0;i<6;i++) {
            player_initiated[i] = false;
            theplayers[i] = new player_outline();
        }
    }

    // Use this for initialization
    void Start () {
        // Creates the six slot flags and outlines. The field initializers leave both lists empty,
        // so all index-based slot code depends on this having run.
        player_initiated = new List<bool>();
        theplayers = new List<player_outline>();
        for (int i=0;i<6;i++) {
            player_initiated.Add(false);
            theplayers.Add(new player_outline());
        }
    }
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before the step runs, so execute_journey_onward is called once per
		// arming; any other instruction string is ignored.
		if (going_through_timed_sequence && (Time.time > sequencetrigger)) {
            going_through_timed_sequence = false;
            if (sequence_instructions.Equals("journeyonward")) {
                execute_journey_onward();
            }
        }
	}

    /// <summary>
    /// One feat definition; its position in feat_data is its id.
    /// </summary>
    public class feat_specs {
        /// <summary>
        /// Draw weight relative to totalfeatchances; for example, PHYSIQUE has 140 of 1950.
        /// </summary>
        public int chance;
        public string title;
        public string specs; //4 lines of text, they dont have enough space in the btns
        /// <summary>
        /// Class short names, compared against game_data.shortnames_for_playerclasses, for which
        /// this feat is blocked.
        /// </summary>
        public List<string> forbid_playerclasses;
        /// <summary>
        /// Compared with feat_category by roll_new_feats and collected into feat_cat_list by
        /// initiate_feats.
        /// </summary>
        public string category;

        public feat_specs(string thecategory, int thechance, string thetitle, string thespecs, List<string> forbids) {
            chance = thechance;
            title = thetitle;
            specs = thespecs;
            forbid_playerclasses = forbids;
            category = thecategory;
        }
    }

    private class player_outline { //this entity is used to acquire all data necessary, and then transferred to DM's game_data/player[6] in execute_journey_onward
        /// <summary>
        /// The sort panel reads plname, plclass and picindex; the stats popup reads HP, SP,
        /// strength, dexterity, evade, speed and the three armor values.
        /// </summary>
        public string plname;
        public int plclass;
        public int picindex;
        public bool is_male;
        public int plchosenfeat; //-1 for no chosen feat
        /// <summary>
        /// -1 means none; display_stats_in_SortView shows it only when the first feat is set as
        /// well.
        /// </summary>
        public int plchosenfeat2;
        public int plhp;
        public int plsp;
        public int plspeed;
        public int plevade;
        public int plstr;
        public int pldex;
        public int plgold;
        public int plreselec;
        public int plresfire;
        public int plrescold;
        public int plresmagic;
        public int plrespoison;
        public int plresdrain;
        public int plresstone;
        public int plrescrit;
        public int plressleep;
        public int plresparal;
        public int plchancecrit;
        public int plundeadboost;
        public int plAC_slice;
        public int plAC_pierce;
        public int plAC_bludg;

        /// <summary>
        /// Both feats start at -1, so a new outline shows NO FEAT.
        /// </summary>
        public player_outline() {
            plchosenfeat = -1;
            plchosenfeat2 = -1;
        }
    }

    /// <summary>
    /// One preset party: display data for the preset panel plus record_name, the key that
    /// accept_fixedparty branches on.
    /// </summary>
    public class fixed_party_special {
        public string display_name;
        public string record_name;
        public int difficulty_fixed;
        /// <summary>
        /// -1 means the achievement XP bonus is uncapped; any other value is shown as a percentage
        /// cap.
        /// </summary>
        public int ach_xp_bonus_cap;
        public string display_longtext;
        public int image_ID;

        /// <summary>
        /// The argument order differs from the field order: shown name, picture id, internal name,
        /// difficulty, XP cap, long text.
        /// </summary>
        public fixed_party_special(string shown_name, int imageID, string internal_name, int difficulty, int ach_xp_cap, string longtext) {
            display_name = shown_name;
            record_name = internal_name;
            difficulty_fixed = difficulty;
            ach_xp_bonus_cap = ach_xp_cap;
            display_longtext = longtext;
            image_ID = imageID;
        }//remember in initiate_fixed_partychallenges!
    }

}
