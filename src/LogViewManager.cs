/*
 * Drives a paged party log with five tabs: quests, NPCs for each visited map, defeated monster
 * types, obtained drawn maps and achievements. It also runs a separate main achievement pager with
 * its own widgets and cursor. Each tab handler resets the shared view through prepare_new_view,
 * builds a list of ids from the party, sets a zero-based cursor and calls a display method. That
 * method fills the widgets and shows or hides the previous/next buttons and the matching
 * SceneManagement keys according to where the cursor sits. Plus/minus handlers move the cursor,
 * undo any step that leaves the list, and redraw. The achievements tab first rechecks achievements
 * against party progress and saves when something changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

/// <summary>
/// Its only own state is the per-tab id lists, cursors and achievement names below; every redraw
/// reads the shown details fresh from the referenced party and game data.
/// </summary>
public class LogViewManager : MonoBehaviour {	

		/// <summary>
		/// References to the game's data holders, hidden from the Inspector; this class only reads
		/// them, so they must be set before any handler runs.
		/// </summary>
		[HideInInspector]     public MusicMgr Music_mgr;
		[HideInInspector]   public Partyclass party;
		[HideInInspector]   public QuestReferencer quest_ref;
		[HideInInspector]   public ImageReferencer pic_ref;
		[HideInInspector]   public NPCReferencer NPC_ref;
		[HideInInspector]     public MapData map_ref;
		[HideInInspector]   public SkillReferencer skill_ref;
		[HideInInspector]     public MonsterReferencer mon_ref;
		/// <summary>
		/// Object whose SaveLoadScript supplies the special tag, the achievement store
		/// (AchievementRef) and the overarching save.
		/// </summary>
		public GameObject DM;
		/// <summary>
		/// Object carrying SceneManagement, whose named keys are toggled alongside the on-screen
		/// buttons, and PopupManager for the achievement notice.
		/// </summary>
		public GameObject SceneMgr;
		//LOGGING BUTTONS
		public GameObject QuestsBtn, NPCsBtn, MobsBtn, MapsBtn, AchievementsBtn;
		//QUESTS
		public GameObject QuestsPanel;
		public GameObject OpenQuestsText, OpenQuestsPlusBtn, OpenQuestsMinusBtn, OpenQuestsOwnerImage, OpenQuestFromText, OpenQuestTaskText;
		public GameObject CompleteQuestsText, CompleteQuestsPlusBtn, CompleteQuestsMinusBtn, CompleteQuestsOwnerImage, CompleteQuestFromText, CompleteQuestTaskText, CompleteQuestRewardText;		
		/// <summary>
		/// Cursors into open_quests and closed_quests; QuestBtn_clicked starts each at the last
		/// entry, or at -1 when that list is empty.
		/// </summary>
		private int displayed_ID_open_quest = 0;
		private int displayed_ID_closed_quest = 0;
		/// <summary>
		/// Quest indices into quest_data; closed_quests lists rewarded quests first, then fulfilled
		/// ones, each group in ascending index order.
		/// </summary>
		private List<int> open_quests = new List<int>();
		private List<int> closed_quests = new List<int>();
		//NPCs
		public GameObject NPCsPanel;
		public GameObject MapsWithNPCsText, MapsWithNPCsNameText, MapsWithNPCsPlusBtn, MapsWithNPCsMinusBtn;
		public GameObject NPCsText, NPCsNameText, NPCsPlusBtn, NPCsMinusBtn, NPCImage, NPCTradingInfoText, NPCTrainerInfoText, NPCGuildInfoText;		
		/// <summary>
		/// The first cursor picks a visited map, the second an entry of npcs_in_this_map; the
		/// second is -1 when that map has no known NPC.
		/// </summary>
		private int displayed_ID_maps_with_npcs = 0;
		private int displayed_ID_npcs_in_this_map = 0;
		/// <summary>
		/// maps_with_npcs holds the index of every visited map, whether or not any NPC there is
		/// known; npcs_in_this_map holds positions in the party's parallel
		/// knownnpcs_mapid/knownnpcs_NPCid lists, not NPC ids.
		/// </summary>
		private List<int> maps_with_npcs = new List<int>();
		private List<int> npcs_in_this_map = new List<int>();
		//MOBS
		public GameObject MobsPanel;
		public GameObject MonstersText, MonstersPlusBtn, MonstersMinusBtn, MonstersBigPlusBtn, MonstersBigMinusBtn, MonsterImage, MonsterNameText, MonsterKillsText, MonsterUndeadText, MonsterBleedText, MonsterHPText, MonsterStrengthText, MonsterWeknessText;		
		/// <summary>
		/// Cursor into mobs_with_kills, whose entries are monster type ids: the positions in
		/// party.monskilled whose count is above zero.
		/// </summary>
		private int displayed_ID_mobs_with_kills = 0;
		private List<int> mobs_with_kills = new List<int>();
		//MAPS
		public GameObject MapsPanel;
		public GameObject MapsText, MapsPlusBtn, MapsMinusBtn, MapOriginImage, MapPurposeText, MapFromNameText, MapImage;		
		/// <summary>
		/// Cursor into drawnmaps_found, the drawn-map ids taken from the party; it is set to -1
		/// when none are known.
		/// </summary>
		private int displayed_ID_drawnmaps_found = 0;
		private List<int> drawnmaps_found = new List<int>();
		//ACHIEVEMENTS
		public GameObject AchievementPanel;
		public GameObject AchievementCounterText, AchievementTitleText, AchievementsPlusBtn, AchievementsMinusBtn, AchievementsBigPlusBtn, AchievementsBigMinusBtn, AchievementsImage, AchievementsLongText, AchievementsProgressText, AchievementsSetUnlockStatusText;		
		/// <summary>
		/// Cursor and resolved name for the log's achievement tab; the name is looked up from the
		/// cursor and then keys the other text lookups.
		/// </summary>
		private int displayed_achievement_id = 0;
		private string displayed_achievement_name;
		//MAIN ACHIEVEMENTS
		public GameObject Main_AchievementCounterText, Main_AchievementTitleText, Main_AchievementsPlusBtn, Main_AchievementsMinusBtn, Main_AchievementsBigPlusBtn, Main_AchievementsBigMinusBtn, Main_AchievementsImage, Main_AchievementsLongText, Main_AchievementsProgressText, Main_AchievementsSetUnlockStatusText;		
		/// <summary>
		/// Separate cursor and name for the main achievement pager, so paging there never moves the
		/// log tab's cursor.
		/// </summary>
		private int Main_displayed_achievement_id = 0;
		private string Main_displayed_achievement_name;

	//________________________________________________________________________________________________
	void do_a_complete_achievements_check() {
		// Replays the party's recorded progress against every still-open achievement for the
		// current special tag: monster kills, completed-and-rewarded quests, looted chests, found
		// random treasure and species defeated. Each AchievementRef check returns a string that is
		// non-empty when it marked something. returnvalue records whether any check did, so the
		// popup and save at the end happen at most once, however many achievements update.
		bool returnvalue = false;
		string tmpstring = string.Empty;
			// The same tag is passed to every lookup and check, so they all work on one
			// achievement set.
			string this_tag = 
				DM.GetComponent<SaveLoadScript> ().what_is_specialtag (false);
		// Only monster ids whose kill-count achievement is still unachieved are checked; a type
		// with zero kills is skipped without calling AchievementRef.
		List<int> inc_monsters = DM.GetComponent<SaveLoadScript> ().AchievementRef.tell_me_all_monid_for_which_killcount_is_unachieved (this_tag);
		foreach (int this_mid in inc_monsters) {
			if (party.how_many_monsterkills (this_mid) > 0) {
				tmpstring = DM.GetComponent<SaveLoadScript> ().AchievementRef.
					check_after_monster_kill (this_mid, true, party.how_many_monsterkills (this_mid), this_tag);
				Debug.Log("checked incomplete mid '"+this_mid+"' achievement and found killcount > 0");
				// Any non-empty result means the check marked something, which later triggers the
				// popup and the save.
				if (!tmpstring.Equals (string.Empty)) {
					returnvalue = true;
				}
			}
		}

		// Positions come back as strings of three integers joined by 'x'; for example "12x5x3"
		// splits and parses to x=12, y=5, z=3.
		List<string> coords_of_incomplete_achievements = new List<string> ();
		int x;int y;int z;
		string[] coordarray;
		Debug.Log ("checking all quest achievements ...");
		// Hands over the whole list of completed-and-rewarded quests in one call rather than
		// checking them one by one.
		tmpstring = DM.GetComponent<SaveLoadScript> ().AchievementRef.check_if_achieved_quests_trigger_something (party.give_list_of_completed_and_rewarded_quests(), this_tag);
		if (!tmpstring.Equals (string.Empty)) {
			returnvalue = true;
			Debug.Log("logview triggered full quest-ach check triggered something");
		}

		coords_of_incomplete_achievements = DM.GetComponent<SaveLoadScript> ().AchievementRef.tell_me_all_positions_for_which_chest_is_unopened (this_tag);
		foreach (string i in coords_of_incomplete_achievements) {
			coordarray = i.Split ('x');
			// The single & evaluates all three TryParse calls before the combined result is
			// tested; if any part is not an integer, the entry is logged as an error and skipped.
			if (int.TryParse(coordarray[0], out x) & int.TryParse(coordarray[1], out y) & int.TryParse(coordarray[2], out z) ) {
				// Only chests the party has looted at exactly these coordinates count.
				if (party.have_I_looted_a_chest_here (x, y, z)) {
					tmpstring = DM.GetComponent<SaveLoadScript> ().AchievementRef.
						check_after_chest_opened (x, y, z, this_tag);
					if (!tmpstring.Equals (string.Empty)) {
						returnvalue = true;
					}
				}
			} else {
				Debug.LogError("un-parseable achievement target coords: "+i);
			}
		}

		// Same parse-and-check pass as for chests, this time for random treasure the party has
		// found.
		coords_of_incomplete_achievements = DM.GetComponent<SaveLoadScript> ().AchievementRef.tell_me_all_positions_for_which_treasure_is_unfound (this_tag);
		foreach (string i in coords_of_incomplete_achievements) {
			coordarray = i.Split ('x');
			if (int.TryParse(coordarray[0], out x) & int.TryParse(coordarray[1], out y) & int.TryParse(coordarray[2], out z) ) {
				if (party.have_I_looted_a_rdmfind_here (x, y, z)) {
					tmpstring = DM.GetComponent<SaveLoadScript> ().AchievementRef.
						check_after_random_treasure_found (x, y, z, this_tag);
					if (!tmpstring.Equals (string.Empty)) {
						returnvalue = true;
					}
				}
			} else {
				Debug.LogError("un-parseable achievement target coords: "+i);
			}
		}

		// Species defeats are checked as one total count, not species by species.
		tmpstring = DM.GetComponent<SaveLoadScript> ().AchievementRef.check_species_defeats (party.how_many_species_defeated (), this_tag);
		if (!tmpstring.Equals (string.Empty)) {
			returnvalue = true;
		}
		// Runs only when at least one check marked something: it shows a single gold popup and
		// saves the overarching data, so a pass that changes nothing neither notifies nor writes.
		if (returnvalue) {
			SceneMgr.GetComponent<PopupManager> ().popup_MapMood (
				"SOME ACHIEVEMENTS UPDATED AS DONE, BASED ON THIS PARTY'S KILLS AND DISCOVERIES",false,"gold");
			DM.GetComponent<SaveLoadScript> ().save_overarching_data (true);
		}

	}
	/// <summary>
	/// Opens the maps tab. Like every tab handler, it first resets the key state and the shared
	/// view and then highlights its own button in cyan. The panel is activated and the key state
	/// switched to the tab only after the content has been filled.
	/// </summary>
	public void MapsBtn_clicked() {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		prepare_new_view ();
		MapsBtn.GetComponent<Image>().color = Color.cyan;
		drawnmaps_found = party.drawnmapsknown;
		// When the party knows maps, paging starts at the first one. Otherwise the cursor is
		// parked at -1 and every widget and key is blanked, since display_map reads an entry of
		// the list.
		if (drawnmaps_found.Count > 0) {
			displayed_ID_drawnmaps_found = 0;
			display_map ();
		} else {
			displayed_ID_drawnmaps_found = -1;
			MapsText.GetComponent<Text> ().text = "NO MAPS OBTAINED YET";
			MapsMinusBtn.SetActive (false);
			MapsPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev map",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next map",false);
			MapFromNameText.GetComponent<Text> ().text = string.Empty;
			MapOriginImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
			MapPurposeText.GetComponent<Text> ().text = string.Empty;
			MapImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
		}
		MapsPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("log maps view");
	}
	//display methods
	public void display_map() {
		// The counter is one-based: cursor 0 of 4 maps shows "1 of 4". Minus shows only above 0
		// and plus only below Count-1, and the prev/next keys follow the same tests, so at "4 of
		// 4" only minus and prev are live.
		MapsText.GetComponent<Text> ().text = "MAPS OBTAINED   "+(displayed_ID_drawnmaps_found+1)+" of "+drawnmaps_found.Count+":";
		MapsMinusBtn.SetActive (displayed_ID_drawnmaps_found > 0);
		MapsPlusBtn.SetActive (displayed_ID_drawnmaps_found < (drawnmaps_found.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev map",(displayed_ID_drawnmaps_found > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next map",(displayed_ID_drawnmaps_found < (drawnmaps_found.Count)-1));
		// The drawn map's owner comes back as a (map id, NPC id) pair, which give_NPC takes in
		// that order; it supplies the name and portrait shown.
		int dmid = drawnmaps_found[displayed_ID_drawnmaps_found];
		Int2 owner = map_ref.give_drawnmap_owner_mapid_npcid (dmid);
		NPCclass drawnmaps_owner = NPC_ref.give_NPC (owner.x,owner.y);
		MapFromNameText.GetComponent<Text> ().text = drawnmaps_owner.displayname+"";
		MapOriginImage.GetComponent<Image> ().sprite = pic_ref.give_npc_pic (drawnmaps_owner.NPCpicid);
		MapPurposeText.GetComponent<Text> ().text = map_ref.give_drawnmap_purposetext(dmid)+"";
		MapImage.GetComponent<Image> ().sprite = map_ref.give_drawnmap_sprite (dmid);
	}
	public void Maps_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Steps forward; if that runs past the last map, it steps back and logs an error. The
		// redraw happens either way.
		displayed_ID_drawnmaps_found++;
		if (displayed_ID_drawnmaps_found >= drawnmaps_found.Count) {
			displayed_ID_drawnmaps_found--;
			Debug.LogError ("could not allow an increase in MAP display index, array exceeded");
		}
		display_map ();
	}
	public void Maps_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Mirror of the plus handler: a step below 0 is undone and logged before the redraw.
		displayed_ID_drawnmaps_found--;
		if (displayed_ID_drawnmaps_found <= -1) {
			displayed_ID_drawnmaps_found++;
			Debug.LogError ("could not allow a decrease in MAP display index, array exceeded");
		}
		display_map ();
	}

	public void MobsBtn_clicked() {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		prepare_new_view ();
		MobsBtn.GetComponent<Image>().color = Color.cyan;
		// Rebuilt on each click: a monster type id is listed when the party's kill count at that
		// index is above zero, so monskilled = [0, 3, 0, 1] gives [1, 3].
		mobs_with_kills = new List<int> ();
		int maxmobs = party.monskilled.Count;
		for (int i=0; i<maxmobs; i++) {
			if (party.monskilled [i] > 0) {
				mobs_with_kills.Add (i);
			}
		}
		// With no kills, every pager button and key, single-step and ten-step, is hidden and the
		// detail texts are cleared; the cursor keeps its old value.
		if (mobs_with_kills.Count < 1) {
			MonstersText.GetComponent<Text> ().text = "NO FOES DEFEATED SO FAR.";
			MonstersMinusBtn.SetActive (false);
			MonstersPlusBtn.SetActive (false);
			MonstersBigMinusBtn.SetActive (false);
			MonstersBigPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev foe",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next foe",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("foe-10",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("foe+10",false);
			MonsterImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
			MonsterNameText.GetComponent<Text> ().text = string.Empty;
			MonsterKillsText.GetComponent<Text> ().text = string.Empty;
			MonsterUndeadText.GetComponent<Text> ().text = string.Empty;
			MonsterBleedText.GetComponent<Text> ().text = string.Empty;
			MonsterHPText.GetComponent<Text> ().text = string.Empty;
			MonsterStrengthText.GetComponent<Text> ().text = string.Empty;
			MonsterWeknessText.GetComponent<Text> ().text = string.Empty;
		} else {
			displayed_ID_mobs_with_kills = 0;
			display_mob ();
		}
		MobsPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("log mobs view");
	}

	public void AchievementsBtn_clicked() {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		// The full achievement recheck runs before the view is built, so the texts read below
		// already reflect any updates it made and saved.
		do_a_complete_achievements_check ();
		prepare_new_view ();
		AchievementsBtn.GetComponent<Image>().color = Color.cyan;
		// Achievements come from the store rather than from a party list. With none, the cursor is
		// -1 and all buttons, keys and texts get placeholder values.
		if (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements () > 0) {
			displayed_achievement_id = 0;
			display_achievement ();
		} else {
			displayed_achievement_id = -1;
			AchievementsImage.GetComponent<Image> ().sprite = pic_ref.questionmark;
			AchievementTitleText.GetComponent<Text> ().text = "NO ACHIEVEMENTS IN THE GOD EDITION !";
			AchievementsBigMinusBtn.SetActive (false);
			AchievementsBigPlusBtn.SetActive (false);
			AchievementsMinusBtn.SetActive (false);
			AchievementsPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev ach",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next ach",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("ach-10",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("ach+10",false);

			AchievementCounterText.GetComponent<Text> ().text = "NO ACHIEVEMENTS TO TRACK";
			AchievementsLongText.GetComponent<Text> ().text = "N/A";
			AchievementsProgressText.GetComponent<Text> ().text = "N/A";
			AchievementsSetUnlockStatusText.GetComponent<Text> ().text = "N/A";
			AchievementsMinusBtn.SetActive(false);
			AchievementsPlusBtn.SetActive(false);
			AchievementsMinusBtn.SetActive(false);
			AchievementsBigPlusBtn.SetActive(false);

		}
		AchievementPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("log ach view");
	}

	/// <summary>
	/// Sets up the main achievement pager without the full recheck and without prepare_new_view. It
	/// starts at the first achievement or, when none are stored, shows placeholders and disables
	/// the two main-pager keys.
	/// </summary>
	public void prepare_MainAchievementView () {
		if (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements () > 0) {
			Main_displayed_achievement_id = 0;
			Main_display_achievement ();
		} else {
			Main_displayed_achievement_id = -1;
			Main_AchievementsImage.GetComponent<Image> ().sprite = pic_ref.questionmark;
			Main_AchievementTitleText.GetComponent<Text> ().text = "CONTACT DEVELOPER: NO ACHIEVEMENT DATA";
			Main_AchievementsBigMinusBtn.SetActive (false);
			Main_AchievementsBigPlusBtn.SetActive (false);
			Main_AchievementsMinusBtn.SetActive (false);
			Main_AchievementsPlusBtn.SetActive (false);
			Main_AchievementCounterText.GetComponent<Text> ().text = "NO ACHIEVEMENTS TO TRACK";
			Main_AchievementsLongText.GetComponent<Text> ().text = "N/A";
			Main_AchievementsProgressText.GetComponent<Text> ().text = "N/A";
			Main_AchievementsSetUnlockStatusText.GetComponent<Text> ().text = "N/A";
			Main_AchievementsMinusBtn.SetActive(false);
			Main_AchievementsPlusBtn.SetActive(false);
			Main_AchievementsBigMinusBtn.SetActive(false);
			Main_AchievementsBigPlusBtn.SetActive(false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next main achievement",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("previous main achievement",false);
		}
	}

	/// <summary>
	/// Fills the main pager the same way display_achievement fills the log tab, but with its own
	/// widgets and cursor. It toggles only the next/previous main keys, because this pager has no
	/// ten-step keys.
	/// </summary>
	void Main_display_achievement() {
				string this_tag = 
				DM.GetComponent<SaveLoadScript> ().what_is_specialtag (false);
		Main_displayed_achievement_name = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_achievement_name(Main_displayed_achievement_id,this_tag);
		Main_AchievementCounterText.GetComponent<Text> ().text = "ACHIEVEMENTS:   "+(Main_displayed_achievement_id+1)+" OF "+DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements().ToString();
		Main_AchievementsImage.GetComponent<Image> ().sprite = pic_ref.give_achievement_pic (DM.GetComponent<SaveLoadScript> ().AchievementRef.pic_for_achievement(Main_displayed_achievement_name));
		Main_AchievementTitleText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_title_text(Main_displayed_achievement_name);
		Main_AchievementsLongText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_long_text(Main_displayed_achievement_name);
		Main_AchievementsProgressText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_progress(Main_displayed_achievement_name,Main_displayed_achievement_id,this_tag);
		Main_AchievementsSetUnlockStatusText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_set_progress(Main_displayed_achievement_name,Main_displayed_achievement_id,this_tag);
		Main_AchievementsMinusBtn.SetActive(Main_displayed_achievement_id > 0);
		Main_AchievementsPlusBtn.SetActive(Main_displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1));
		Main_AchievementsBigMinusBtn.SetActive(Main_displayed_achievement_id > 0);
		Main_AchievementsBigPlusBtn.SetActive(Main_displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next main achievement",(Main_displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1)));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("previous main achievement",(Main_displayed_achievement_id > 0));
	}

	/// <summary>
	/// Redraws the log tab's achievement. The ten-step keys use the same tests as the single-step
	/// ones and stay enabled whenever the cursor is not at that end; with 25 achievements and
	/// cursor 20, "ach+10" stays live and the jump clamps to 24.
	/// </summary>
	void display_achievement() {
		string this_tag = 
			DM.GetComponent<SaveLoadScript> ().what_is_specialtag (false);
		// The cursor is turned into an achievement name under the current tag. Picture, title and
		// long text are then looked up by that name alone, while progress and set status also take
		// the cursor and the tag.
		displayed_achievement_name = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_achievement_name(displayed_achievement_id,this_tag);
		// The counter is one-based against the store's total: cursor 0 of 12 shows "1 OF 12".
		AchievementCounterText.GetComponent<Text> ().text = "ACHIEVEMENTS:   "+(displayed_achievement_id+1)+" OF "+DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements().ToString();
		AchievementsImage.GetComponent<Image> ().sprite = pic_ref.give_achievement_pic (DM.GetComponent<SaveLoadScript> ().AchievementRef.pic_for_achievement(displayed_achievement_name));
		AchievementTitleText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_title_text(displayed_achievement_name);
		AchievementsLongText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_long_text(displayed_achievement_name);
		AchievementsProgressText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_progress(displayed_achievement_name,displayed_achievement_id,this_tag);
		AchievementsSetUnlockStatusText.GetComponent<Text> ().text = DM.GetComponent<SaveLoadScript> ().AchievementRef.state_set_progress(displayed_achievement_name,displayed_achievement_id,this_tag);
		AchievementsMinusBtn.SetActive(displayed_achievement_id > 0);
		AchievementsPlusBtn.SetActive(displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1));
		AchievementsBigMinusBtn.SetActive(displayed_achievement_id > 0);
		AchievementsBigPlusBtn.SetActive(displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev ach",(displayed_achievement_id > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next ach",(displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1)));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("ach-10",(displayed_achievement_id > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("ach+10",(displayed_achievement_id < (DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1)));
	}

	/// <summary>
	/// Redraws the monster tab for the type id at the cursor: portrait, name, kill count, undead
	/// and bleed flags, an HP figure, and strength and weakness lists whose entries are revealed by
	/// kill count.
	/// </summary>
	void display_mob() {
		MonstersText.GetComponent<Text> ().text = "DEFEATED FOES   "+(displayed_ID_mobs_with_kills+1)+" of "+mobs_with_kills.Count+":";
		MonstersMinusBtn.SetActive (displayed_ID_mobs_with_kills > 0);
		MonstersPlusBtn.SetActive (displayed_ID_mobs_with_kills < (mobs_with_kills.Count)-1);
		MonstersBigMinusBtn.SetActive (displayed_ID_mobs_with_kills > 0);
		MonstersBigPlusBtn.SetActive (displayed_ID_mobs_with_kills < (mobs_with_kills.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev foe",(displayed_ID_mobs_with_kills > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next foe",(displayed_ID_mobs_with_kills < (mobs_with_kills.Count)-1));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("foe-10",(displayed_ID_mobs_with_kills > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("foe+10",(displayed_ID_mobs_with_kills < (mobs_with_kills.Count)-1));
		// The list entry is the monster type id itself, so it directly indexes both the party's
		// kill counts and mon_ref.monstertypes.
		int mid = mobs_with_kills[displayed_ID_mobs_with_kills];
		int kills = party.how_many_monsterkills (mid);
		MonsterImage.GetComponent<Image> ().sprite = pic_ref.give_mon_pic(mon_ref.monstertypes[mid].picture_id);
		MonsterNameText.GetComponent<Text> ().text = mon_ref.monstertypes[mid].mon_name;
		MonsterKillsText.GetComponent<Text> ().text = ""+kills;
		if (mon_ref.monstertypes [mid].is_it_an_undead) {
			MonsterUndeadText.GetComponent<Text> ().text = "YES";
		} else {
			MonsterUndeadText.GetComponent<Text> ().text = "NO";
		}
		if (mon_ref.monstertypes [mid].does_it_bleed) {
			MonsterBleedText.GetComponent<Text> ().text = "YES";
		} else {
			MonsterBleedText.GetComponent<Text> ().text = "NO";
		}
		// The HP shown is the integer mean of the type's range; hp_min 7 and hp_max 12 give 19/2 =
		// 9.
		int hp = (mon_ref.monstertypes [mid].hp_min + mon_ref.monstertypes [mid].hp_max) / 2;
		MonsterHPText.GetComponent<Text> ().text = "" + hp;
		string sbuilder = string.Empty;
		string wbuilder = string.Empty;
		// sdeets and wdeets add 1 for each listed entry and 2 more for each revealed one, so a
		// revealed entry weighs 3 and a hidden one 1; the line-break test below reads these
		// weights. A comma goes before every entry after the first.
		int sdeets = 0;int wdeets = 0;
		for (int i =0; i < mon_ref.monstertypes [mid].strengths_and_weaknesses.Count;i++) {
			// An entry shows as "?? " until it is revealed.
			string sr = "?? ";
			if (mon_ref.monstertypes [mid].strengths_and_weaknesses [i].is_it_a_strength) {  
				if (sdeets > 0) {
					sbuilder += ", ";
				}
				// An entry is revealed once kills reach its threshold, since kills + 1 > threshold
				// means kills >= threshold; with threshold 5 it shows at 5 kills but not at 4.
				if (kills + 1 > mon_ref.monstertypes [mid].strengths_and_weaknesses [i].threshold) {
					sr = mon_ref.monstertypes [mid].strengths_and_weaknesses [i].detail_text;
					sdeets++;sdeets++;
				}
				sbuilder += sr;
				sdeets++;
			} else {
				if (wdeets > 0) {
					wbuilder += ", ";
				}
				if (kills + 1 > mon_ref.monstertypes [mid].strengths_and_weaknesses [i].threshold) {
					sr = mon_ref.monstertypes [mid].strengths_and_weaknesses [i].detail_text;
					wdeets++;wdeets++;
				}
				wbuilder += sr;
				wdeets++;
			}
		}
		// line break threshold scales with the screen's aspect ratio
		float adjustment =3f*(( 0.01f+(float)Screen.width) / ( 0.01f+(float)Screen.height) - 1);
		// The 0.01 added to both width and height keeps the ratio finite even for a zero height.
		// Traced for 1920x1080: 3*(1.77777-1) = 2.33331, times 15 is 34.9997, which truncates to
		// 34, so breakoff = 48, cutoff = (int)43.2 = 43 and cutoff_minus = 49. A square screen
		// gives breakoff 14, cutoff 12 and cutoff_minus 15.
		int breakoff = 14+((int)(adjustment*15f));
		int cutoff = (int)(breakoff*0.9f);
		int cutoff_minus = breakoff+1;
		// A trailing line break is added when the text is at most cutoff_minus characters and
		// either weighs under 7 or is shorter than cutoff. With breakoff 14, a 10-character list
		// gets one and a 16-character list never does.
		if ( ((sdeets<7) | ((sbuilder.Length) < cutoff) ) && ((sbuilder.Length) <= cutoff_minus) ) {
			sbuilder += "\n";
		}
		if ( ((wdeets<7) | ((wbuilder.Length) < cutoff) ) && ((wbuilder.Length) <= cutoff_minus) ) {
			wbuilder += "\n";
		}
		MonsterStrengthText.GetComponent<Text> ().text = ""+sbuilder;
		MonsterWeknessText.GetComponent<Text> ().text = ""+wbuilder;
	}

	public void Mobs_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Single-step mob paging; the guard undoes a step past the end and logs it before
		// redrawing.
		displayed_ID_mobs_with_kills++;
		if (displayed_ID_mobs_with_kills >= mobs_with_kills.Count) {
			displayed_ID_mobs_with_kills--;
			Debug.LogError ("could not allow an increase in MOB display index, array exceeded");
		}
		display_mob ();
	}
	public void Mobs_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		displayed_ID_mobs_with_kills--;
		if (displayed_ID_mobs_with_kills <= -1) {
			displayed_ID_mobs_with_kills++;
			Debug.LogError ("could not allow a decrease in MOB display index, array exceeded");
		}
		display_mob ();
	}
	public void Mobs_BigPlus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Ten-step forward jump clamped to the last entry: cursor 3 in a list of 8 lands on
		// min(13, 7) = 7 rather than past the end.
		displayed_ID_mobs_with_kills = Mathf.Min (displayed_ID_mobs_with_kills + 10, mobs_with_kills.Count - 1); 
		if (displayed_ID_mobs_with_kills >= mobs_with_kills.Count) {
			displayed_ID_mobs_with_kills = mobs_with_kills.Count-1;
			Debug.LogError ("could not allow an increase in MOB display index, array exceeded");
		}
		display_mob ();
	}
	public void Mobs_BigMinus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Ten-step back jump clamped at 0: cursor 4 goes to max(0, -6) = 0.
		displayed_ID_mobs_with_kills = Mathf.Max(0, displayed_ID_mobs_with_kills - 10);
		if (displayed_ID_mobs_with_kills <= -1) {
			displayed_ID_mobs_with_kills = 0;
			Debug.LogError ("could not allow a decrease in MOB display index, array exceeded");
		}
		display_mob ();
	}
	public void Achieve_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// The store's count is re-read on every click, so the bound follows the current number of
		// achievements.
		displayed_achievement_id++;
		if (displayed_achievement_id >= DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()) {
			displayed_achievement_id--;
			Debug.LogError ("could not allow an increase in ACH display index, array exceeded");
		}
		display_achievement ();
	}
	public void Achieve_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		displayed_achievement_id--;
		if (displayed_achievement_id <= -1) {
			displayed_achievement_id++;
			Debug.LogError ("could not allow a decrease in ACH display index, array exceeded");
		}
		display_achievement ();
	}
	public void Achieve_BigPlus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Clamped like the mob jump: cursor 20 of 25 achievements goes to min(30, 24) = 24.
		displayed_achievement_id = Mathf.Min (displayed_achievement_id + 10, DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1); 
		if (displayed_achievement_id >= DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()) {
			displayed_achievement_id = DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1;
			Debug.LogError ("could not allow an increase in ACH display index, array exceeded");
		}
		display_achievement ();
	}
	public void Achieve_BigMinus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Ten steps back, never below the first achievement.
		displayed_achievement_id = Mathf.Max(0, displayed_achievement_id - 10);
		if (displayed_achievement_id <= -1) {
			displayed_achievement_id = 0;
			Debug.LogError ("could not allow a decrease in ACH display index, array exceeded");
		}
		display_achievement ();
	}
	//main achievements view
	public void Main_Achieve_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Main-pager counterparts of the handlers above; they move only
		// Main_displayed_achievement_id and redraw through Main_display_achievement.
		Main_displayed_achievement_id++;
		if (Main_displayed_achievement_id >= DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()) {
			Main_displayed_achievement_id--;
			Debug.LogError ("could not allow an increase in ACH display index, array exceeded");
		}
		Main_display_achievement ();
	}
	public void Main_Achieve_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		Main_displayed_achievement_id--;
		if (Main_displayed_achievement_id <= -1) {
			Main_displayed_achievement_id++;
			Debug.LogError ("could not allow a decrease in ACH display index, array exceeded");
		}
		Main_display_achievement ();
	}
	public void Main_Achieve_BigPlus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Same clamp as the log pager's ten-step jump, bounded by the store's total.
		Main_displayed_achievement_id = Mathf.Min (Main_displayed_achievement_id + 10, DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1); 
		if (Main_displayed_achievement_id >= DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()) {
			Main_displayed_achievement_id = DM.GetComponent<SaveLoadScript> ().AchievementRef.how_many_achievements()-1;
			Debug.LogError ("could not allow an increase in ACH display index, array exceeded");
		}
		Main_display_achievement ();
	}
	public void Main_Achieve_BigMinus_clicked() {
		Music_mgr.play_turnpage_sound ();
		Main_displayed_achievement_id = Mathf.Max(0, Main_displayed_achievement_id - 10);
		if (Main_displayed_achievement_id <= -1) {
			Main_displayed_achievement_id = 0;
			Debug.LogError ("could not allow a decrease in ACH display index, array exceeded");
		}
		Main_display_achievement ();
	}
	public void NPCsBtn_clicked() {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		prepare_new_view ();
		NPCsBtn.GetComponent<Image>().color = Color.cyan;
		// Lists every visited map index from the party's flags in order, so paging walks maps by
		// ascending id. A party with no visited map only logs an error, and the panel opens with
		// whatever the NPC widgets held before.
		maps_with_npcs = new List<int> ();
		int max = party.maps_visited.Count;
		for (int i=0; i<max; i++) {
			if (party.maps_visited[i]) {
				maps_with_npcs.Add (i);
			}
		}
		if (maps_with_npcs.Count < 1) {
			Debug.LogError ("NO maps known?  how does that work?");
		} else {
			displayed_ID_maps_with_npcs = 0;
			display_mapnpcs ();
		}
		NPCsPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("log NPCs view");
	}
	//display methods
	void display_mapnpcs() {
		// Shows the map under the cursor and always rebuilds its NPC list, so changing maps resets
		// the NPC pager to that map's first known NPC.
		MapsWithNPCsText.GetComponent<Text> ().text = "LOCATION   "+(displayed_ID_maps_with_npcs+1)+" of "+maps_with_npcs.Count+":";
		MapsWithNPCsMinusBtn.SetActive (displayed_ID_maps_with_npcs > 0);
		MapsWithNPCsPlusBtn.SetActive (displayed_ID_maps_with_npcs < (maps_with_npcs.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev NPC map",(displayed_ID_maps_with_npcs > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next NPC map",(displayed_ID_maps_with_npcs < (maps_with_npcs.Count)-1));
		int mapid = maps_with_npcs[displayed_ID_maps_with_npcs];
		MapsWithNPCsNameText.GetComponent<Text> ().text = map_ref.map_data[mapid].mapdisplayname+"";
		determine_known_npcs ();
	}
	/// <summary>
	/// Collects the positions in the party's parallel known-NPC lists whose map id matches the
	/// current map; knownnpcs_mapid = [3, 5, 3] for map 3 gives [0, 2]. With no match, the cursor
	/// is -1 and the NPC widgets show placeholders.
	/// </summary>
	void determine_known_npcs() {
		npcs_in_this_map = new List<int> ();
		int mapid = maps_with_npcs[displayed_ID_maps_with_npcs];
		int max = party.knownnpcs_mapid.Count;
		for (int i=0; i<max; i++) {
			if (party.knownnpcs_mapid[i] == mapid) {
				npcs_in_this_map.Add (i);
			}
		}
		if (npcs_in_this_map.Count < 1) {
			displayed_ID_npcs_in_this_map = -1;
			NPCsText.GetComponent<Text> ().text = "NO NPCS FOUND";
			NPCsNameText.GetComponent<Text> ().text = "YET";
			NPCsMinusBtn.SetActive (false);
			NPCsPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev NPC",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next NPC",false);
			NPCImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
			NPCTradingInfoText.GetComponent<Text> ().text = "N/A\n";
			NPCTrainerInfoText.GetComponent<Text> ().text = "N/A\n";
			NPCGuildInfoText.GetComponent<Text> ().text = "N/A";
		} else {
			displayed_ID_npcs_in_this_map = 0;
			display_NPC ();
		}
	}
	/// <summary>
	/// Draws the NPC at the cursor within the current map: portrait and name, then trading, guild
	/// and trainer details.
	/// </summary>
	void display_NPC() {
		NPCsText.GetComponent<Text> ().text = "NPC   "+(displayed_ID_npcs_in_this_map+1)+" of "+npcs_in_this_map.Count+":";
		NPCsMinusBtn.SetActive (displayed_ID_npcs_in_this_map > 0);
		NPCsPlusBtn.SetActive (displayed_ID_npcs_in_this_map < (npcs_in_this_map.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev NPC",(displayed_ID_npcs_in_this_map > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next NPC",(displayed_ID_npcs_in_this_map < (npcs_in_this_map.Count)-1));
		int mapid = maps_with_npcs[displayed_ID_maps_with_npcs];
		// The list entry is a position, so the NPC id is read from knownnpcs_NPCid at that
		// position; with positions [0, 2] and knownnpcs_NPCid = [0, 2, 4], cursor 1 picks position
		// 2 and NPC id 4.
		int npcid = party.knownnpcs_NPCid [npcs_in_this_map [displayed_ID_npcs_in_this_map]];
		NPCclass tmp_npc = NPC_ref.give_NPC (mapid, npcid);
		NPCsNameText.GetComponent<Text> ().text = tmp_npc.displayname+"";
		NPCImage.GetComponent<Image> ().sprite = pic_ref.give_npc_pic (tmp_npc.NPCpicid);
		// A shop description takes precedence; an enhancing description is shown only for NPCs
		// without an active shop.
		if (tmp_npc.shop_specs.shop_active) {
			NPCTradingInfoText.GetComponent<Text> ().text = tmp_npc.shop_specs.description+"";
		} else if (tmp_npc.enhance_specs.enhancing_active) {
			NPCTradingInfoText.GetComponent<Text> ().text = tmp_npc.enhance_specs.description+"";
		} else {
			NPCTradingInfoText.GetComponent<Text> ().text = "NO\n";
		}
		// A value above -1 is a guild id looked up in guild_data; an id missing from it is logged
		// and shown as "error".
		if (tmp_npc.leader_for_a_guild > -1) {
			int findguildid = tmp_npc.leader_for_a_guild;
			if (NPC_ref.guild_data.ContainsKey(findguildid)) {
				guildclass tmpguild = NPC_ref.guild_data[findguildid];
				NPCGuildInfoText.GetComponent<Text> ().text = ""+tmpguild.guildheader;
			} else {
				Debug.LogError("invalid guild id: "+findguildid);
				NPCGuildInfoText.GetComponent<Text> ().text = "error\n";
			}
		} else {
			NPCGuildInfoText.GetComponent<Text> ().text = "NO";
		}
		if (tmp_npc.any_trainer_capabilities.Count > 0) {
			string assemble = string.Empty;
			int deets = 0;
			for (int i=0; i<tmp_npc.any_trainer_capabilities.Count;i++) {
				// A capability counts as known when it is not locked, or when the party has
				// unlocked training in this skill with this NPC on this map. Known entries show
				// the skill name and max proficiency level, such as "Name(3)"; the others show
				// "??(locked)".
				bool found = !(tmp_npc.any_trainer_capabilities[i].locked_until_eligible == true);
				int sk = tmp_npc.any_trainer_capabilities[i].skillid;
				if (!found) {
					if (party.have_I_unlocked_a_skilltraining_here (mapid, npcid, sk)) {
						found = true;
					}
				}
				string tmpnm = string.Empty;
				if (!found) {
					tmpnm = "??(locked)";
				} else {
					int maxlvl = tmp_npc.any_trainer_capabilities[i].max_proficiencylevel;
					tmpnm = skill_ref.skills_data [sk].displayname_nobreak + "(" + maxlvl + ")";
				}
				// The first entry starts the text; each later one is appended after ", ".
				if (deets == 0) {
					assemble = ""+tmpnm;
				} else {
					assemble += ", "+tmpnm;
				}
				deets ++;
			}
			// A trailing line break is added when the joined text is under 15 characters or there
			// is a single capability; the single | evaluates both tests.
			if ((assemble.Length < 15) | (tmp_npc.any_trainer_capabilities.Count == 1)) {
				assemble += "\n";
			}
			NPCTrainerInfoText.GetComponent<Text> ().text = ""+assemble;
		} else {
			NPCTrainerInfoText.GetComponent<Text> ().text = "NO\n";
		}
	}

	/// <summary>
	/// NPC paging stays within the current map's list; moving to another map goes through
	/// map_Plus_clicked or map_Minus_clicked, which redraw via display_mapnpcs.
	/// </summary>
	public void NPC_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		displayed_ID_npcs_in_this_map++;
		if (displayed_ID_npcs_in_this_map >= npcs_in_this_map.Count) {
			displayed_ID_npcs_in_this_map--;
			Debug.LogError ("could not allow an increase in NPC display index, array exceeded");
		}
		display_NPC ();
	}
	public void NPC_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		displayed_ID_npcs_in_this_map--;
		if (displayed_ID_npcs_in_this_map <= -1) {
			displayed_ID_npcs_in_this_map++;
			Debug.LogError ("could not allow a decrease in NPC display index, array exceeded");
		}
		display_NPC ();
	}
	public void map_Plus_clicked() {
		Music_mgr.play_turnpage_sound ();
		// Map paging in the NPC tab; each step rebuilds that map's NPC list through
		// display_mapnpcs.
		displayed_ID_maps_with_npcs++;
		if (displayed_ID_maps_with_npcs >= maps_with_npcs.Count) {
			displayed_ID_maps_with_npcs--;
			Debug.LogError ("could not allow an increase in map_with_npcs display index, array exceeded");
		}
		display_mapnpcs ();
	}
	public void map_Minus_clicked() {
		Music_mgr.play_turnpage_sound ();
		displayed_ID_maps_with_npcs--;
		if (displayed_ID_maps_with_npcs <= -1) {
			displayed_ID_maps_with_npcs++;
			Debug.LogError ("could not allow a decrease in map_with_npcs display index, array exceeded");
		}
		display_mapnpcs ();
	}

	public void QuestBtn_clicked() {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		prepare_new_view ();
		QuestsBtn.GetComponent<Image>().color = Color.cyan;
		open_quests = new List<int> ();
		closed_quests = new List<int> ();
		List<int> temp_fulfilled = new List<int> ();
		List<int> temp_rewarded = new List<int> ();
		// Walks quest indices up to the party's status count. Indices beyond quest_data are logged
		// and skipped, and only quests marked displayed_in_partylog are sorted. Status "open" goes
		// to open_quests, "rewarded" and "fulfilled" are gathered separately, and any other status
		// is left out.
		int max = party.tell_me_queststatus_Count(); 
		for (int i=0; i<max; i++) {
			if (quest_ref.quest_data.Count > i) {
				if (quest_ref.quest_data [i].displayed_in_partylog) {	
					if (party.what_is_queststatus (i).Equals ("open")) {
						open_quests.Add (i);
					} else if (party.what_is_queststatus (i).Equals ("rewarded")) {
						temp_rewarded.Add (i);
					} else if (party.what_is_queststatus (i).Equals ("fulfilled")) {
						temp_fulfilled.Add (i);
					}
				}
			} else {
				Debug.LogError("quest_data does not have an index of "+i);
			}
		}
		// Rewarded quests are appended before fulfilled ones, so closed_quests is not in plain
		// index order: rewarded [2, 7] and fulfilled [4] give [2, 7, 4].
		int max2 = temp_rewarded.Count;
		for (int k=0;k<max2;k++) {
			closed_quests.Add (temp_rewarded[k]);
		}
		max2 = temp_fulfilled.Count;
		for (int k=0;k<max2;k++) {
			closed_quests.Add (temp_fulfilled[k]);
		}
		// Both pagers start at the last entry; an empty list yields -1, which selects the
		// placeholder branch below.
		displayed_ID_open_quest = open_quests.Count - 1;
		displayed_ID_closed_quest = closed_quests.Count - 1;
		if (displayed_ID_open_quest > -1) {
			display_open_quest ();
		} else {
			OpenQuestsText.GetComponent<Text> ().text = "OPEN QUESTS:  NONE";
			OpenQuestsMinusBtn.SetActive (false);
			OpenQuestsPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev open quest",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next open quest",false);
			OpenQuestFromText.GetComponent<Text> ().text = string.Empty;
			OpenQuestTaskText.GetComponent<Text> ().text = string.Empty;
			OpenQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
		}
		if (displayed_ID_closed_quest > -1) {
			display_closed_quest ();
		} else {
			CompleteQuestsText.GetComponent<Text> ().text = "COMPLETED QUESTS:  NONE";
			CompleteQuestsMinusBtn.SetActive (false);
			CompleteQuestsPlusBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev closed quest",false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next closed quest",false);
			CompleteQuestFromText.GetComponent<Text> ().text = string.Empty;
			CompleteQuestTaskText.GetComponent<Text> ().text = string.Empty;
			CompleteQuestRewardText.GetComponent<Text> ().text = string.Empty;
			CompleteQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.give_EMPTY_overlaypic ();
		}
		QuestsPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("log quests view");
	}
	//display methods
	void display_open_quest() {
		// Draws the open quest at the cursor, with the same one-based counter and end tests as the
		// other pagers.
		OpenQuestsText.GetComponent<Text> ().text = "OPEN QUESTS:  "+(displayed_ID_open_quest+1)+" of "+open_quests.Count;
		OpenQuestsMinusBtn.SetActive (displayed_ID_open_quest > 0);
		OpenQuestsPlusBtn.SetActive (displayed_ID_open_quest < (open_quests.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev open quest",(displayed_ID_open_quest > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next open quest",(displayed_ID_open_quest < (open_quests.Count)-1));
		int qnum = 0;
		if (displayed_ID_open_quest < open_quests.Count) {
			qnum = open_quests[displayed_ID_open_quest];
		} else {
			Debug.LogError ("invalid open quest count in display: id "+displayed_ID_open_quest+" vs array count of "+open_quests.Count);
		}
		QuestReferencer.questclass thisquest = quest_ref.quest_data[qnum];
		string questgiver = "yourself";
		// An origin NPC id above -1 means an NPC gave the quest and supplies its name and
		// portrait; otherwise the giver reads "yourself" with the question-mark picture. The map
		// name is read from origin_npc.x in both cases.
		if (thisquest.origin_npc.y > -1) {
			NPCclass qnpc = NPC_ref.give_NPC(thisquest.origin_npc.x,thisquest.origin_npc.y);
			questgiver = qnpc.displayname+"";
			OpenQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.give_npc_pic (qnpc.NPCpicid);
		} else {
			OpenQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.questionmark;
		}
		string questmappy = map_ref.map_data[thisquest.origin_npc.x].mapdisplayname+"";
		string timewhen = string.Empty;
		string thetext = thisquest.questnarrative+"";
		// a couple of overwrites for quest text granularity:
		if (qnum == 28) {
			// For quest index 28, the narrative is followed by the number of monster types with at
			// least one kill.
			int counter = 0;
			int max = party.monskilled.Count;
			for (int i=0; i<max; i++) {
				if (party.monskilled [i] > 0) {
					counter++;
				}
			}
			thetext += " -- so far: " + counter;
		}
		if (qnum == 39) {
			// For quest index 39, it counts quests 40 through 51 whose status is "fulfilled".
			int counter = 0;
			for (int s=40;s<52;s++) {
				if (party.what_is_queststatus(s).Equals("fulfilled")) {
					counter++;
				}
			}
			thetext += " -- Invoked so far: " + counter;
		}

		// Elapsed game time since the quest's timestamp is bucketed as 280 units per day and 24
		// per hour. For example: t2 = 600 gives "2 days ago"; 300 gives days 1, so "1 day ago";
		// 100 gives "4 hours ago"; 30 gives hours 1, so "1 hour ago"; 20 gives 0 hours but exceeds
		// 8, so also "1 hour ago"; 5 gives "A moment ago".
		int t2 = party.totalgametime - party.questtimestamp [qnum];
		int days = t2 / 280;
		int hours = (t2 % 280) / 24;
		if (days > 1) {
			timewhen = "" + days + " days ago";
		} else if (hours > 18 | (days == 1)) {
			timewhen = "1 day ago";
		} else if (hours > 1) {
			timewhen = "" + hours + " hours ago";
		} else if (t2 > 8 | (hours == 1)) {
			timewhen = "1 hour ago";
		} else {
			timewhen = "A moment ago";
		}

		OpenQuestFromText.GetComponent<Text> ().text = "FROM: " + questgiver+" ("+questmappy+") - "+timewhen;
		OpenQuestTaskText.GetComponent<Text> ().text = ""+thetext;
	}
	void display_closed_quest() {
		CompleteQuestsText.GetComponent<Text> ().text = "COMPLETED QUESTS:  "+(displayed_ID_closed_quest+1)+" of "+closed_quests.Count;
		CompleteQuestsMinusBtn.SetActive (displayed_ID_closed_quest > 0);
		CompleteQuestsPlusBtn.SetActive (displayed_ID_closed_quest < (closed_quests.Count)-1);
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("prev closed quest",(displayed_ID_closed_quest > 0));
		SceneMgr.GetComponent<SceneManagement> ().change_key_active ("next closed quest",(displayed_ID_closed_quest < (closed_quests.Count)-1));
		int qnum = 0;
		if (displayed_ID_closed_quest < closed_quests.Count) {
			qnum = closed_quests[displayed_ID_closed_quest];
		} else {
			Debug.LogError ("invalid closed quest count in display: id "+displayed_ID_closed_quest+" vs array count of "+closed_quests.Count);
		}
		QuestReferencer.questclass thisquest = quest_ref.quest_data[qnum];
		string questgiver = string.Empty;
		string questmappy = string.Empty;
		string thetext = thisquest.questnarrative+"";
		string timewhen = string.Empty;
		// Same elapsed-time buckets as for open quests.
		int t2 = party.totalgametime - party.questtimestamp [qnum];
		int days = t2 / 280;
		int hours = (t2 % 280) / 24;
		if (days > 1) {
			timewhen = "" + days + " days ago";
		} else if (hours > 18 | (days == 1)) {
			timewhen = "1 day ago";
		} else if (hours > 1) {
			timewhen = "" + hours + " hours ago";
		} else if (t2 > 8 | (hours == 1)) {
			timewhen = "1 hour ago";
		} else {
			timewhen = "A moment ago";
		}
		// Only an origin NPC id of exactly -1 counts as self-given here; any other id is looked up
		// as an NPC, and its map name is added.
		if (thisquest.origin_npc.y == -1) {
			CompleteQuestFromText.GetComponent<Text> ().text = "FROM: yourself - "+timewhen;
			CompleteQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.questionmark;
		} else {
			NPCclass qnpc = NPC_ref.give_NPC(thisquest.origin_npc.x,thisquest.origin_npc.y);
			questgiver = qnpc.displayname+"";
			questmappy = map_ref.map_data[thisquest.origin_npc.x].mapdisplayname+"";
			CompleteQuestFromText.GetComponent<Text> ().text = "FROM: " + questgiver+" ("+questmappy+") - "+timewhen;
			CompleteQuestsOwnerImage.GetComponent<Image> ().sprite = pic_ref.give_npc_pic (qnpc.NPCpicid);
		}
		CompleteQuestTaskText.GetComponent<Text> ().text = ""+thetext;

		// A fulfilled quest shows "REWARD OUTSTANDING" unless quest 60 is fulfilled or rewarded
		// and this quest's index is below 60, in which case it shows "REWARD LEFT BEHIND".
		// Rewarded quests show "REWARD RECEIVED".
		if (party.what_is_queststatus(qnum).Equals("fulfilled")) {
			if ( party.what_is_queststatus (60).Equals ("fulfilled") | party.what_is_queststatus (60).Equals ("rewarded")) {
				if (qnum < 60) {
					CompleteQuestRewardText.GetComponent<Text> ().text = "REWARD LEFT BEHIND";
				} else {
					CompleteQuestRewardText.GetComponent<Text> ().text = "REWARD OUTSTANDING";
				}
			} else {
				CompleteQuestRewardText.GetComponent<Text> ().text = "REWARD OUTSTANDING";
			}
		} else if (party.what_is_queststatus(qnum).Equals("rewarded")) {
			CompleteQuestRewardText.GetComponent<Text> ().text = "REWARD RECEIVED";
		} else {
			Debug.LogWarning ("unexpected quest status for closed quest: "+party.what_is_queststatus (qnum));
			CompleteQuestRewardText.GetComponent<Text> ().text = "unknown reward status";
		}
	}

	/// <summary>
	/// Unlike the other pagers, the open and closed quest pagers play no page-turn sound; they use
	/// the same step-back guard at both ends.
	/// </summary>
	public void openquest_Plus_clicked() {
		displayed_ID_open_quest++;
		if (displayed_ID_open_quest >= open_quests.Count) {
			displayed_ID_open_quest--;
			Debug.LogError ("could not allow an increase in open quest display index, array exceeded");
		}
		display_open_quest ();
	}
	public void openquest_Minus_clicked() {
		displayed_ID_open_quest--;
		if (displayed_ID_open_quest <= -1) {
			displayed_ID_open_quest++;
			Debug.LogError ("could not allow a decrease in open quest display index, array exceeded");
		}
		display_open_quest ();
	}
	public void closedquest_Plus_clicked() {
		displayed_ID_closed_quest++;
		if (displayed_ID_closed_quest >= closed_quests.Count) {
			displayed_ID_closed_quest--;
			Debug.LogError ("could not allow an increase in closed quest display index, array exceeded");
		}
		display_closed_quest ();
	}
	public void closedquest_Minus_clicked() {
		displayed_ID_closed_quest--;
		if (displayed_ID_closed_quest <= -1) {
			displayed_ID_closed_quest++;
			Debug.LogError ("could not allow a decrease in closed quest display index, array exceeded");
		}
		display_closed_quest ();
	}

	/// <summary>
	/// Shared reset before each tab: plays the page-turn sound, whitens all five tab buttons and
	/// hides all five panels, so the caller only highlights and shows its own. Tab handlers call it
	/// after set_safety_key_state and before filling widgets.
	/// </summary>
	void prepare_new_view() {
		Music_mgr.play_turnpage_sound ();
		QuestsBtn.GetComponent<Image>().color = Color.white;
		NPCsBtn.GetComponent<Image>().color = Color.white;
		MobsBtn.GetComponent<Image>().color = Color.white;
		MapsBtn.GetComponent<Image>().color = Color.white;
		AchievementsBtn.GetComponent<Image>().color = Color.white;
		QuestsPanel.SetActive (false);
		NPCsPanel.SetActive (false);
		MobsPanel.SetActive (false);
		MapsPanel.SetActive (false);
		AchievementPanel.SetActive (false);
	}

	/// <summary>
	/// Copies the given ints into a new list in argument order; no arguments give an empty list.
	/// </summary>
	List<int> create_intlist(params int[] intlist) {
		List<int> intresult = new List<int>();
		foreach (int i in intlist) {
			intresult.Add (i);
		}
		return intresult;
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}
}
