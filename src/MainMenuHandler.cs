/*
 * Runs the main menu of a Unity scene. It switches between panels for picking a save slot (to load
 * or to start a new game), a monster compendium, achievements, and backup/restore of savegames,
 * and it fills the slot previews with data read through the SaveLoadScript on DM. Button handlers
 * hide and show panels and tell SceneManagement which key state is active. Slow actions such as
 * loading, starting a party, backup and restore are deferred: a handler shows the loading popup
 * and stores a trigger time and an instruction string, and Update runs the matching execute method
 * once that time has passed. waiting_for_confirmation blocks slot clicks and paging while a
 * confirmation panel is open. Start builds the per-player preview lists, and initiate_my_stuff
 * fetches the referencer components that most other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// Extends ManagersThatResizeStuff, which supplies makeRectfit32 as used in
/// check_pickgameslot_size.
/// </summary>
public class MainMenuHandler : ManagersThatResizeStuff
{
	/// <summary>
	/// Object carrying the SaveLoadScript, Gamedata, ImageReferencer, NameReferencer, MapData and
	/// MonsterReferencer components that this class queries.
	/// </summary>
	public GameObject DM;
	/// <summary>
	/// Object carrying the SceneManagement, MusicMgr and PopupManager components. Key-state changes
	/// and scene starts all go through its SceneManagement.
	/// </summary>
	public GameObject Scene_Manager;
	
	/// <summary>
	/// This and the following referencer fields are assigned only in initiate_my_stuff, so they are
	/// null until that method has run.
	/// </summary>
	[HideInInspector]
	private ImageReferencer pic_ref;
	[HideInInspector]
	private NameReferencer name_ref;
	[HideInInspector]
	private MapData map_ref;
	[HideInInspector]
	private MonsterReferencer mon_ref;

	/// <summary>
	/// Both managers are fetched from Scene_Manager in initiate_my_stuff.
	/// </summary>
	[HideInInspector]
	private MusicMgr Music_mgr;
	[HideInInspector]
	private PopupManager Popup_mgr;
	
	/// <summary>
	/// Set true only by ask_for_cinematics_choice. return_to_mainmenu clears it, and so does
	/// gameslot_button_clicked whenever it hides the cinematics panel.
	/// </summary>
	public bool waiting_on_cinematics_confirm;

	public int steamtestcounter;
	
	public GameObject ExitAppBtn;  // always call `check_to_show_exitbtn()` before showing or mass-activating these:
	public GameObject PatreonBtn;
	
	public GameObject GameslotchoiceBackBtn;  // as good as the global screen-covering back button, but gets deactivated on new game and on loadgame and hides when main menu is refreshed

	public GameObject MainmenuPanel;
	public GameObject PickGameslotPanel;
	public GameObject GameslotPlusBtn;
	public GameObject GameslotMinusBtn;
	/// <summary>
	/// Per-visit flag for the delete view. allow_deletions sets it, and show_gameslots,
	/// disallow_deletions and both paging buttons clear it. SaveLoadScript's
	/// deletions_allowed_in_options is a separate setting: it decides whether AllowDeletePanel
	/// appears at all and whether a delete is actually carried out.
	/// </summary>
	private bool deletions_allowed;
	public GameObject AllowDeletePanel;
	public GameObject DisableDeletionsBtn;
	public GameObject MainAchievementsPanel;
	
	public GameObject CompendiumPanel;
	public GameObject CompendiumMobImage;
	
	public GameObject CompendiumCounterText;
	public GameObject CompendiumNameText;
	public GameObject CompendiumStatsText;
	public GameObject CompendiumTargetsText;
	
	public GameObject CompendiumResistLiText;
	public GameObject CompendiumResistFiText;
	public GameObject CompendiumResistCoText;
	public GameObject CompendiumResistPoText;
	public GameObject CompendiumResistMaText;
	public GameObject CompendiumResistLdText;
	public GameObject CompendiumResistStText;
	public GameObject CompendiumResistCrText;
	public GameObject CompendiumResistSlText;
	public GameObject CompendiumResistPaText;
	
	public GameObject ConfirmPanel;
	public GameObject ConfirmOverwritePanel;
	public GameObject ConfirmDefaultPanel;
	public GameObject ConfirmDefaultOrChallengePanel;
	public GameObject ConfirmCinematicsPanel;
	
	public GameObject BackupRestorePanel;
	public GameObject BackupRestoreConfirmPanel; // both Backup and Restore confirmation/point-of-no-return warning box; in there:
	public GameObject BackupRestoreConfirmText;
	/// <summary>
	/// Maps backup slots 0 to 3 to the letters A to D used in labels and default backup names. It
	/// is built in initiate_my_stuff.
	/// </summary>
	private Dictionary<int, string> label_characters;
	public GameObject SavegameAlreadyThereText;
	public GameObject SavegameFreeText;
	public GameObject BackupnameField; // only in backup mode
	/// <summary>
	/// Indexed 0 to 3 in backup_restore_button_clicked, so each of the three backup lists needs at
	/// least four entries.
	/// </summary>
	public List<GameObject> Backupnamelabels;
	public List<GameObject> BackupSlotRestoreBtns; // restore buttons.
	public List<GameObject> BackupSlotExportBtns;
	
	public GameObject LoadingPopupPanel;
	public GameObject LoadingText_LoadingPopupPanel;
	public GameObject ProcessingText_LoadingPopupPanel;
	public bool going_through_timed_sequence; // the LoadingPopup will render text green and with this it will have brief moment to know as such before the loading command is given (https://stackoverflow.com/questions/42362699/coroutine-or-invoke) and loading is performed
	/// <summary>
	/// Time.time value after which Update runs sequence_instructions. Handlers set it 0.05 s or 0.1
	/// s ahead.
	/// </summary>
	private float sequencetrigger;
	/// <summary>
	/// One of the strings that Update compares against. initiate_my_stuff sets it to "nothing",
	/// which matches no branch.
	/// </summary>
	private string sequence_instructions;
	
	/// <summary>
	/// These row lists are indexed 0 to 2, one entry per visible slot row on the current page.
	/// </summary>
	public List<GameObject> gameslotbuttons;
	public List<GameObject> gameslotbuttontexts;
	public List<GameObject> gameslotlocationtexts;
	public List<GameObject> RECOVERYbuttons;
	public List<GameObject> DELETEbuttons;
	/// <summary>
	/// Outer index is the party member (0 to 5) and inner index is the visible slot row (0 to 2).
	/// Both nested lists are built in Start from the six inspector lists below.
	/// </summary>
	private List<List<GameObject>> gameslot_playerpics;
	private List<List<GameObject>> gameslot_playertexts;
	public List<GameObject> gameslot_player0_pics;
	public List<GameObject> gameslot_player0_texts;
	public List<GameObject> gameslot_player1_pics;
	public List<GameObject> gameslot_player1_texts;
	public List<GameObject> gameslot_player2_pics;
	public List<GameObject> gameslot_player2_texts;
	public List<GameObject> gameslot_player3_pics;
	public List<GameObject> gameslot_player3_texts;
	public List<GameObject> gameslot_player4_pics;
	public List<GameObject> gameslot_player4_texts;
	public List<GameObject> gameslot_player5_pics;
	public List<GameObject> gameslot_player5_texts;
	
	public List<GameObject> to_be_sized_medium_buttons;
	public List<GameObject> to_be_sized_big_buttons;
	public List<GameObject> to_be_sized_big_buttons_LARGE;
	/// <summary>
	/// Absolute index of the save slot shown in row 0, so row i shows slot firstgameslotshowing +
	/// i. Menu entry sets it to a multiple of 3 between 0 and 12, and paging moves it by 3.
	/// Example: at 12 the rows show slots 12, 13 and 14, and the plus button is hidden.
	/// </summary>
	private int firstgameslotshowing;
	/// <summary>
	/// Empty until a menu button sets it. Paging and deleting treat anything other than "load" like
	/// "new", while gameslot_button_clicked logs an error for any other value.
	/// </summary>
	private string gameslotmodus; // modus: new (new game, gameslot will be overwritten), load (loadgame, gameslot will be loaded)
	/// <summary>
	/// Makes check_pickgameslot_size resize the panels only once per object lifetime.
	/// </summary>
	private bool pickgameslotpanelsized;
	/// <summary>
	/// True while a confirmation or backup dialog is open. LOADGAME, NEWGAME, slot clicks, the
	/// backup panel opener and paging all do nothing while it is set.
	/// </summary>
	private bool waiting_for_confirmation;
	
	/// <summary>
	/// Either "confirm backup" or "confirm restore". confirmed_backuprestore_action copies it into
	/// sequence_instructions, so it doubles as an Update command name.
	/// </summary>
	private string backup_restore_confirm_action;
	/// <summary>
	/// Label for the next backup. It defaults to "BACKUP " plus the slot letter and follows the
	/// input field through backupname_changed.
	/// </summary>
	private string backup_name;
	
	/// <summary>
	/// Holds the last preview read from an XML savegame. It is overwritten for each occupied row
	/// that show_gameslot_party draws.
	/// </summary>
	private preview_pieces_from_savegame preview_data;
	
	/// <summary>
	/// Index into mon_ref.monstertypes of the monster the compendium currently shows.
	/// change_comp_mobid wraps it around.
	/// </summary>
	private int compendium_mobid;
	private monsterclass themob;
	private string thestats;
	
	
	/// <summary>
	/// Preview of a savegame for the slot list: a map id plus one name, class level, class id and
	/// picture index for each of six party members.
	/// </summary>
	public class preview_pieces_from_savegame
	{
		public int mapid;
		public List<string> playername;
		public List<int> playerclasslevel;
		public List<int> playerclass_id;
		public List<int> plpicindex;
		
		/// <summary>
		/// Pre-fills six entries per list, with map 2, class 0, level 1 and picture index 1, so the
		/// indexing by party member 0 to 5 in show_gameslot_party always finds a value.
		/// </summary>
		public preview_pieces_from_savegame ()
		{
			mapid = 2;
			playerclass_id = new List<int>();
			playername = new List<string>();
			playerclasslevel = new List<int>();
			plpicindex = new List<int>();
			for (int i = 0; i < 6; i++) {
				playerclass_id.Add(0);
				playername.Add("wutz");
				playerclasslevel.Add(1);
				plpicindex.Add(1);
			}
		}
	} // end class
	
	
	
	/// <summary>
	/// Pops up diagnostics: SceneManagement's debug text, SaveLoadScript's path info, and whether
	/// save slot 0 exists at the old and at the new file location.
	/// </summary>
	public void quote_debug_info()
	{
		Popup_mgr.popup_MapMood("Playerprefs load said:\n" + Scene_Manager.GetComponent<SceneManagement>().debug_text + "\n" + DM.GetComponent<SaveLoadScript>().debugpathfileinfo() + "\nSavegame0 in old spot: " + DM.GetComponent<SaveLoadScript>().is_there_oldpath_xml_file_for_save_slot(0) + "\nSavegame0 in new spot: " + DM.GetComponent<SaveLoadScript>().debug_test_pure_newpath_xml_file_for_save_slot(0), false, string.Empty);
	}
	
	
	
	/// <summary>
	/// Fills visible row slot (0 to 2) with the party of absolute save slot savegame. If an XML
	/// file exists, a single call reads every field into preview_data. Otherwise each field is
	/// requested from SaveLoadScript per party member. Example: slot 1 and savegame 7 put member
	/// i's picture and text into gameslot_playerpics[i][1] and gameslot_playertexts[i][1].
	/// </summary>
	private void show_gameslot_party(int slot, int savegame)
	{
		if (DM.GetComponent<SaveLoadScript>().is_there_xml_file_for_save_slot(savegame))
		{
			preview_data = DM.GetComponent<SaveLoadScript>().preview_all_bits_from_xml(savegame);
			for (int i = 0; i < 6; i++)
			{
				// The location text is the same on all six passes. It looks up the map's display
				// name by the preview's map id.
				gameslotlocationtexts[slot].GetComponent<Text>().text = "Location: " + map_ref.map_data[preview_data.mapid].mapdisplayname;
				gameslot_playerpics[i][slot].SetActive(true);
				gameslot_playerpics[i][slot].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(preview_data.playerclass_id[i], preview_data.plpicindex[i]);
				gameslot_playertexts[i][slot].GetComponent<Text>().text = string.Empty + preview_data.playername[i] + "\nLevel " + preview_data.playerclasslevel[i] + " " + name_ref.give_classname(preview_data.playerclass_id[i]);
			}
		}
		else
		{
			for (int i = 0; i < 6; i++)
			{
				gameslotlocationtexts[slot].GetComponent<Text>().text = "Location: " + map_ref.map_data[DM.GetComponent<SaveLoadScript>().preview_mapid_for_savegame(savegame)].mapdisplayname;
				gameslot_playerpics[i][slot].SetActive(true);
				// x is passed as the class id and y as the picture index, the same order in which
				// the XML branch passes playerclass_id and plpicindex.
				Int2 testme = DM.GetComponent<SaveLoadScript>().preview_classid_for_player(savegame, i);
				gameslot_playerpics[i][slot].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(testme.x, testme.y);
				gameslot_playertexts[i][slot].GetComponent<Text>().text = string.Empty + DM.GetComponent<SaveLoadScript>().preview_name_of_player(savegame, i) + "\nLevel " + DM.GetComponent<SaveLoadScript>().preview_classlevel_for_player(savegame, i) + " " + name_ref.give_classname(testme.x);
			}
		}
	}
	
	
	
	/// <summary>
	/// Resets the paging state and builds the two nested lists. The order of the Add calls fixes
	/// which inspector list is party member 0 through 5, and flip_all_setactives and the slot views
	/// rely on these lists existing.
	/// </summary>
	void Start ()
	{
		firstgameslotshowing = 0;
		gameslotmodus = string.Empty;
		pickgameslotpanelsized = false;
		waiting_for_confirmation = false;
		
		// GUI containers for gameslots' sprite and text lists
		gameslot_playerpics = new List<List<GameObject>>();
		gameslot_playerpics.Add(gameslot_player0_pics);
		gameslot_playerpics.Add(gameslot_player1_pics);
		gameslot_playerpics.Add(gameslot_player2_pics);
		gameslot_playerpics.Add(gameslot_player3_pics);
		gameslot_playerpics.Add(gameslot_player4_pics);
		gameslot_playerpics.Add(gameslot_player5_pics);
		gameslot_playertexts = new List<List<GameObject>>();
		gameslot_playertexts.Add(gameslot_player0_texts);
		gameslot_playertexts.Add(gameslot_player1_texts);
		gameslot_playertexts.Add(gameslot_player2_texts);
		gameslot_playertexts.Add(gameslot_player3_texts);
		gameslot_playertexts.Add(gameslot_player4_texts);
		gameslot_playertexts.Add(gameslot_player5_texts);
	}
	
	
	
	/// <summary>
	/// Resizes the full-screen panels with makeRectfit32 on the first call only. The flag is set
	/// before the work, so every later call from show_gameslots or show_achievements does nothing.
	/// </summary>
	private void check_pickgameslot_size()
	{
		int half_width_for_6 = 6;  // better sharpness than 8, but 4 is even better for non-existing optimization purposes
		
		// fill white screen and AlwaysMenu panels:
		if (!pickgameslotpanelsized)
		{
			pickgameslotpanelsized = true;
			
			makeRectfit32(PickGameslotPanel, half_width_for_6);
			makeRectfit32(MainAchievementsPanel, half_width_for_6);
			makeRectfit32(CompendiumPanel, half_width_for_6);
			
			makeRectfit32(ConfirmOverwritePanel, half_width_for_6);
			makeRectfit32(ConfirmDefaultPanel, half_width_for_6);
			makeRectfit32(ConfirmDefaultOrChallengePanel, half_width_for_6);
			makeRectfit32(ConfirmCinematicsPanel, half_width_for_6);
			makeRectfit32(ConfirmPanel, half_width_for_6);
			makeRectfit32(BackupRestorePanel, half_width_for_6);
			makeRectfit32(BackupRestoreConfirmPanel, half_width_for_6);
		}
	}
	
	
	
	/// <summary>
	/// The end state is the exit button shown and the other button hidden. Callers that
	/// mass-activate objects run this afterwards to restore that pair.
	/// </summary>
	public void check_to_show_exitbtn()
	{
		ExitAppBtn.SetActive(false);
		PatreonBtn.SetActive(false);
		
		ExitAppBtn.SetActive(true);
		PatreonBtn.SetActive(false);
	}
	
	
	
	// this obviously needs to be a function as well, as we need to come back here from differing panels
	public void return_to_mainmenu()
	{
		// Blocks keys first, then hides every sub-panel and clears both confirmation flags. Only
		// then does it ask for the "main menu" key state through slow_change_key_state, so the new
		// key bindings take effect after the panels have switched.
		Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
		ProcessingText_LoadingPopupPanel.SetActive(false);
		LoadingText_LoadingPopupPanel.SetActive(true); // only needed once
		Popup_mgr.hide_all_panels();
		
		check_to_show_exitbtn();
		
		MainmenuPanel.SetActive(true);
		ConfirmOverwritePanel.SetActive(false);
		ConfirmDefaultPanel.SetActive(false);
		ConfirmDefaultOrChallengePanel.SetActive(false);
		// The "fixed party" key is switched off together with hiding the default-or-challenge
		// panel, because showing that panel is what switches it on.
		Scene_Manager.GetComponent<SceneManagement>().change_key_active("fixed party", false);
		ConfirmCinematicsPanel.SetActive(false);
		waiting_on_cinematics_confirm = false;
		
		ConfirmPanel.SetActive(false);
		waiting_for_confirmation = false;
		PickGameslotPanel.SetActive(false);
		MainAchievementsPanel.SetActive(false);
		CompendiumPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		
		GameslotchoiceBackBtn.SetActive(false);
		
		LoadingPopupPanel.SetActive(false);
		
		Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("main menu");
		// next comes a DelayedKeyAction, which is found at the end of SceneManager's Update() and set into action by `change_key_state()` above
	}
	
	
	
	/// <summary>
	/// Opens the slot picker and hides the other sub-panels, but does not fill the rows. Every
	/// caller follows with show_gameslots_for_loading or show_gameslots_for_newgame, depending on
	/// gameslotmodus.
	/// </summary>
	private void show_gameslots()
	{
		bool going_big = true; // just a flag for readability
		
		MainmenuPanel.SetActive(false);
		
		PickGameslotPanel.SetActive(true);
		
		deletions_allowed = false;
		// The option to allow deletions is offered only when SaveLoadScript's options enable
		// deletions.
		AllowDeletePanel.SetActive(DM.GetComponent<SaveLoadScript>().deletions_allowed_in_options);
		// The button is visible exactly while deletions_allowed is true. Since the line above just
		// set it to false, it is hidden here.
		DisableDeletionsBtn.SetActive(deletions_allowed==going_big);
		
		MainAchievementsPanel.SetActive(false);
		CompendiumPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		
		GameslotchoiceBackBtn.SetActive(true);
		
		check_pickgameslot_size();
	}
	
	
	
	/// <summary>
	/// Switches the three visible rows into delete mode. It hides the slot buttons, disables their
	/// overwrite, new and load keys, and shows the delete buttons.
	/// </summary>
	public void allow_deletions()
	{
		bool going_big = true; // just a flag for readability
		
		deletions_allowed = true;
		DisableDeletionsBtn.SetActive(deletions_allowed==going_big);
		
		// Always three rows, matching the page size used everywhere in this class.
		for (int i=0; i < 3; i++)
		{
			gameslotbuttons[i].SetActive(false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("o/write slot " + i, false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("new slot " + i, false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("load slot " + i, false);
			DELETEbuttons[i].SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// Leaves delete mode by redrawing the rows for the current mode. Both redraw methods hide the
	/// DELETE buttons and restore the slot buttons and keys.
	/// </summary>
	public void disallow_deletions()
	{
		bool going_big = true; // just a flag for readability
		
		deletions_allowed = false;
		DisableDeletionsBtn.SetActive(deletions_allowed==going_big);
		
		if (gameslotmodus.Equals("load"))
		{
			show_gameslots_for_loading();
		}
		else
		{
			show_gameslots_for_newgame();
		}
	}
	
	
	
	/// <summary>
	/// Always opens at monster index 0. The panel is filled before it is made visible.
	/// </summary>
	public void show_compendium()
	{
		Music_mgr.play_turnpage_sound();
		ExitAppBtn.SetActive(false);
		Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
		
		compendium_mobid = 0;
		display_compendium();
		
		MainmenuPanel.SetActive(false);
		PickGameslotPanel.SetActive(false);
		MainAchievementsPanel.SetActive(false);
		CompendiumPanel.SetActive(true);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		
		GameslotchoiceBackBtn.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Steps through monsters and wraps once in either direction. Example with 140 monsters: id 0
	/// with change -1 becomes -1 and then 139, and id 139 with change +1 becomes 140 and then 0. A
	/// step larger than the monster count would not be fully wrapped by a single correction.
	/// </summary>
	public void change_comp_mobid(int change)
	{
		compendium_mobid += change;
		if (compendium_mobid < 0)
		{
			compendium_mobid = mon_ref.monstertypes.Count + compendium_mobid;
		}
		if (compendium_mobid >= mon_ref.monstertypes.Count)
		{
			compendium_mobid -= mon_ref.monstertypes.Count;
		}

		Music_mgr.play_turnpage_sound();
		
		display_compendium();
	}
	
	
	/// <summary>
	/// Writes one monster's data into the compendium texts. Each entry in thestats is one line of
	/// CompendiumStatsText, so the order of the appends is the order in which the rows appear. Ids
	/// outside the list leave the panel unchanged.
	/// </summary>
	private void display_compendium()
	{
		if (compendium_mobid > -1 & compendium_mobid < mon_ref.monstertypes.Count)
		{
			themob = mon_ref.monstertypes[compendium_mobid];
			CompendiumMobImage.GetComponent<Image>().sprite = pic_ref.give_mon_pic(themob.picture_id);
			CompendiumCounterText.GetComponent<Text>().text = "MONSTER  " + (compendium_mobid + 1) + "  OF  " + mon_ref.monstertypes.Count;
			CompendiumNameText.GetComponent<Text>().text = themob.mon_name.ToUpper();
			
			if (compendium_mobid == 97 | compendium_mobid == 136) // DRIVE and RAT
			{
				thestats = "SPECIAL";
			}
			else
			{
				// The first stat line shows the midpoint of the monster's hit-point range.
				thestats = string.Empty + ( (themob.hp_max + themob.hp_min)/2 );
			}
			thestats += "\n" + themob.str;
			// Tremor-push resistance above 900 is shown as IMMUNE instead of the number.
			if (themob.resistance_to_tremorpush > 900)
			{
				thestats += "\nIMMUNE";
			}
			else
			{
				thestats += "\n" + themob.resistance_to_tremorpush;
			}
			thestats += "\n" + themob.exp_gain_constant;
			// Shows the danger multiplier as a percentage above 1.0. For example, 1.25 shows as
			// 25% and 0.9 as -10%.
			thestats += "\n" + Mathf.Round( 100.0f * themob.first_encounter_danger_multiplier - 100.0f ) + "%";
			thestats += "\n" + themob.speed + " / " + themob.evade;
			thestats += "\n" + themob.flee_chance + "% (@ " + themob.flee_considered_at_hp_percent + "%)";
			// Only AC_bludg is tested. Above 9900, one IMMUNE line replaces all three armour
			// values.
			if (themob.AC_bludg > 9900)
			{
				thestats += "\nIMMUNE";
			}
			else
			{
				thestats += "\n" + themob.AC_slice + " / " + themob.AC_pierce + " / " + themob.AC_bludg;
			}
			CompendiumStatsText.GetComponent<Text>().text = string.Empty + thestats + "\n";
			
			// Two lines: the chance in percent of keeping the same target, then the
			// refocus-on-attacker value.
			CompendiumTargetsText.GetComponent<Text>().text = string.Empty + themob.mon_focusonsametarget + "%\n" + themob.mon_refocusonattacker;
			
			CompendiumResistLiText.GetComponent<Text>().text = string.Empty + themob.mon_reselec + "%";
			CompendiumResistFiText.GetComponent<Text>().text = string.Empty + themob.mon_resfire + "%";
			CompendiumResistCoText.GetComponent<Text>().text = string.Empty + themob.mon_rescold + "%";
			CompendiumResistPoText.GetComponent<Text>().text = string.Empty + themob.mon_respoison + "%";
			CompendiumResistMaText.GetComponent<Text>().text = string.Empty + themob.mon_resmagic + "%";
			CompendiumResistLdText.GetComponent<Text>().text = string.Empty + themob.mon_resdrain + "%";
			CompendiumResistStText.GetComponent<Text>().text = string.Empty + themob.mon_resstone + "%";
			CompendiumResistCrText.GetComponent<Text>().text = string.Empty + themob.mon_rescrit + "%";
			CompendiumResistSlText.GetComponent<Text>().text = string.Empty + themob.mon_ressleep + "%";
			CompendiumResistPaText.GetComponent<Text>().text = string.Empty + themob.mon_resparal + "%";
		}
	}
	
	
	
	/// <summary>
	/// Runs the same SceneManagement rng and achievement checks as the load and new-game entries.
	/// It prepares the achievement view before showing it, then switches keys with a delay.
	/// </summary>
	public void show_achievements()
	{
		Music_mgr.play_turnpage_sound();
		Scene_Manager.GetComponent<SceneManagement>().check_rng_set();
		Scene_Manager.GetComponent<SceneManagement>().check_achievement_coding();
		ExitAppBtn.SetActive(false);
		Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
		Scene_Manager.GetComponent<SceneManagement>().prepare_mainmenu_achievementview();
		
		MainmenuPanel.SetActive(false);
		PickGameslotPanel.SetActive(false);
		MainAchievementsPanel.SetActive(true);
		CompendiumPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		
		GameslotchoiceBackBtn.SetActive(true);
		
		check_pickgameslot_size();
		Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("main menu achievements");
	}
	
	
	
	/// <summary>
	/// Opens the picker in load mode on the page holding the last slot used. Integer division snaps
	/// to a page start, and the result is clamped to 0 through 12. Examples: slot 7 gives 7/3*3 =
	/// 6, showing slots 6 to 8; slot -1 gives 0, because C# division truncates toward zero.
	/// </summary>
	public void LOADGAME_MenuBtn_clicked()
	{
		if (!waiting_for_confirmation)
		{
			Scene_Manager.GetComponent<SceneManagement>().check_rng_set();
			Scene_Manager.GetComponent<SceneManagement>().check_achievement_coding();
			Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
			ExitAppBtn.SetActive(false);
			
			Music_mgr.play_turnpage_sound();
			
			show_gameslots();
			
			gameslotmodus = "load";
			
			int most_recently_played_slot = DM.GetComponent<SaveLoadScript>().tell_me_last_slot_used();
			firstgameslotshowing = Mathf.Max(0, Mathf.Min(12, ( most_recently_played_slot / 3 ) *3 ));
			show_gameslots_for_loading();
			Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("load game menu");
			
		}
	}
	
	
	/// <summary>
	/// Sets up the paging buttons and then draws the three rows for loading. Plus is shown only
	/// below 12 and minus only from 3 upward, which keeps firstgameslotshowing within 0 to 12.
	/// Occupied slots get a LOAD GAME button, an enabled load key and a party preview. Free slots
	/// lose their button and key and show a FREE label.
	/// </summary>
	private void show_gameslots_for_loading()
	{
		if (firstgameslotshowing < 12)
		{
			GameslotPlusBtn.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page+ games", true);
		}
		else
		{
			GameslotPlusBtn.SetActive(false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page+ games", false);
		}
		if (firstgameslotshowing > 2)
		{
			GameslotMinusBtn.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page- games", true);
		} else
		{
			GameslotMinusBtn.SetActive(false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page- games", false);
		}

		for (int i=0; i < 3; i++)
		{
			// Hiding the recovery and delete buttons on each redraw also ends any delete mode left
			// from allow_deletions.
			RECOVERYbuttons[i].SetActive(false);
			DELETEbuttons[i].SetActive(false);
			
			int this_gameslot = firstgameslotshowing + i;
			bool there_seems_to_be_a_savegame_in_this_gameslot = DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(this_gameslot);
			if (there_seems_to_be_a_savegame_in_this_gameslot)
			{
				gameslotbuttons[i].SetActive(true);
				gameslotbuttontexts[i].GetComponent<Text>().text = "LOAD GAME";
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("load slot " + i, true);
				show_gameslot_party(i, this_gameslot);
			}
			else
			{
				gameslotbuttons[i].SetActive(false); // used to be true, but committing to becoming sed-safe means rebuilding the whole game
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("load slot " + i, false);
				gameslotlocationtexts[i].GetComponent<Text>().text = "SLOT #" + this_gameslot + " FREE";
				// Rows are reused across pages, so the pictures and names of a previously shown
				// party must be cleared when the slot is empty.
				for (int i_letscleanup_leftovers = 0; i_letscleanup_leftovers < 6; i_letscleanup_leftovers++)
				{
					gameslot_playerpics[i_letscleanup_leftovers][i].SetActive(false);
					gameslot_playertexts[i_letscleanup_leftovers][i].GetComponent<Text>().text = string.Empty;
				}
				if (DM.GetComponent<SaveLoadScript>().is_there_a_hidden_playerprefs_savefile(this_gameslot))
				{
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Application.Quit is ignored inside the Unity editor. The flag is set to true right away, so
	/// the popup branch below is not entered.
	/// </summary>
	public void ExitAppBtn_click()
	{
		bool this_exitbuttonbutton_is_only_for_mobile_or_edited_together = false;
		this_exitbuttonbutton_is_only_for_mobile_or_edited_together = true;
		
		Application.Quit();
		
		if (!this_exitbuttonbutton_is_only_for_mobile_or_edited_together)
		{
			Popup_mgr.popup_MapMood("The EXIT APP button is only allowed for Android or PC/Mac, however it seems to be showing in your case as well. Please advise the developer (support@developer.example) of this instance and provide your device details. Thanks.", false, string.Empty);
		}
	}
	
	
	
	/// <summary>
	/// Same flow as the load entry, but it also checks character-generation setup and opens on the
	/// page holding the first free slot. For example, free slot 4 gives page start 3, showing slots
	/// 3 to 5.
	/// </summary>
	public void NEWGAME_MenuBtn_clicked()
	{
		if (!waiting_for_confirmation)
		{
			Scene_Manager.GetComponent<SceneManagement>().check_CharGen_init();
			Scene_Manager.GetComponent<SceneManagement>().check_rng_set();
			Scene_Manager.GetComponent<SceneManagement>().check_achievement_coding();
			Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
			ExitAppBtn.SetActive(false);
			
			Music_mgr.play_turnpage_sound();
			
			show_gameslots();
			
			gameslotmodus = "new";
			
			int first_free_slot = DM.GetComponent<SaveLoadScript>().tell_me_first_free_slot();
			firstgameslotshowing = Mathf.Max(0, Mathf.Min(12, ( first_free_slot / 3 ) *3 ));
			show_gameslots_for_newgame();
			Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("new game menu");
		}
	}
	
	
	/// <summary>
	/// Paging rules match the load view. Here every row keeps its button: occupied slots read
	/// OVERWRITE and enable the overwrite key, while free slots read START NEW and enable the
	/// new-slot key, so exactly one of the two keys is active per row.
	/// </summary>
	private void show_gameslots_for_newgame()
	{
		if (firstgameslotshowing < 12)
		{
			GameslotPlusBtn.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page+ games", true);
		}
		else
		{
			GameslotPlusBtn.SetActive(false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page+ games", false);
		}
		if (firstgameslotshowing > 2)
		{
			GameslotMinusBtn.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page- games", true);
		} else
		{
			GameslotMinusBtn.SetActive(false);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("page- games", false);
		}

		for (int i=0; i < 3; i++)
		{
			RECOVERYbuttons[i].SetActive(false);
			DELETEbuttons[i].SetActive(false);
			
			int this_gameslot = firstgameslotshowing + i;
			bool there_seems_to_be_a_savegame_in_this_gameslot = DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(this_gameslot);
			if (there_seems_to_be_a_savegame_in_this_gameslot)
			{
				gameslotbuttons[i].SetActive(true);
				gameslotbuttontexts[i].GetComponent<Text>().text = "OVERWRITE";
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("o/write slot " + i, true);
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("new slot " + i, false);
				show_gameslot_party(i, this_gameslot);
			}
			else
			{
				gameslotbuttons[i].SetActive(true);
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("o/write slot " + i, false);
				Scene_Manager.GetComponent<SceneManagement>().change_key_active("new slot " + i, true);
				gameslotbuttontexts[i].GetComponent<Text>().text = "START NEW";
				gameslotlocationtexts[i].GetComponent<Text>().text = string.Empty;
				for (int i_letscleanup_leftovers = 0; i_letscleanup_leftovers < 6; i_letscleanup_leftovers++)
				{
					gameslot_playerpics[i_letscleanup_leftovers][i].SetActive(false);
					gameslot_playertexts[i_letscleanup_leftovers][i].GetComponent<Text>().text = string.Empty;
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Starts the fixed-party challenge flow 0.05 s later through Update, after the loading popup
	/// has appeared.
	/// </summary>
	public void start_a_special_Btn_clicked()
	{
		waiting_for_confirmation = false;
		
		ProcessingText_LoadingPopupPanel.SetActive(false);
		LoadingText_LoadingPopupPanel.SetActive(true);
		LoadingPopupPanel.SetActive(true);
		ConfirmPanel.SetActive(false);
		
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.05f;
		sequence_instructions = "fixedparty";
	}
	
	
	/// <summary>
	/// Runs after an overwrite is confirmed. It offers the default-or-challenge choice when the
	/// special-party achievement is complete, and otherwise only the default choice, with the
	/// "fixed party" key enabled to match. gameslot_button_clicked makes the same choice for free
	/// slots.
	/// </summary>
	public void overwriteConfirmBtn_clicked()
	{
		Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
		
		ConfirmOverwritePanel.SetActive(false);
		string specialtag = DM.GetComponent<SaveLoadScript>().what_is_specialtag(false);
		
		if ( DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("ACCESS TO SPECIAL PARTY CHALLENGES", specialtag, false) )
		{
			ConfirmDefaultOrChallengePanel.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("fixed party", true);
			ConfirmDefaultPanel.SetActive(false);
		}
		else
		{
			ConfirmDefaultPanel.SetActive(true);
			Scene_Manager.GetComponent<SceneManagement>().change_key_active("fixed party", false);
			ConfirmDefaultOrChallengePanel.SetActive(false);
		}
		Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("default confirm");
	}
	
	
	/// <summary>
	/// Returns to the new-game picker key state and releases the confirmation lock so that slot
	/// clicks work again.
	/// </summary>
	public void overwriteCancelBtn_clicked()
	{
		ConfirmPanel.SetActive(false);
		Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("new game menu");
		waiting_for_confirmation = false;
	}
	
	
	/// <summary>
	/// The false argument to show_character_creation is the non-solo path, and the true argument in
	/// SoloPartyBtn_clicked is the solo path.
	/// </summary>
	public void createPartyBtn_clicked()
	{
		waiting_for_confirmation = false;
		
		Scene_Manager.GetComponent<SceneManagement>().show_character_creation(false);
		ConfirmPanel.SetActive(false);
	}
	
	
	public void SoloPartyBtn_clicked()
	{
		waiting_for_confirmation = false;
		
		Scene_Manager.GetComponent<SceneManagement>().show_character_creation(true);
		ConfirmPanel.SetActive(false);
	}


	
	/// <summary>
	/// Queues "stdparty", so Update starts the default party 0.05 s later, once the loading popup
	/// is visible.
	/// </summary>
	public void defaultPartyBtn_clicked()
	{
		waiting_for_confirmation = false;
		
		ProcessingText_LoadingPopupPanel.SetActive(false);
		LoadingText_LoadingPopupPanel.SetActive(true);
		LoadingPopupPanel.SetActive(true);
		ConfirmPanel.SetActive(false);
		
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.05f;
		sequence_instructions = "stdparty";
	}
	
	
	/// <summary>
	/// Replaces every menu panel with the confirm panel in its cinematics variant. It sets
	/// waiting_for_confirmation so the picker ignores clicks and sets waiting_on_cinematics_confirm
	/// for other components to read.
	/// </summary>
	public void ask_for_cinematics_choice()
	{
		waiting_for_confirmation = true;
		
		MainmenuPanel.SetActive(false);
		PickGameslotPanel.SetActive(false);
		MainAchievementsPanel.SetActive(false);
		CompendiumPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		GameslotchoiceBackBtn.SetActive(false);
		LoadingPopupPanel.SetActive(false);
		
		ConfirmPanel.SetActive(true);
		ConfirmCinematicsPanel.SetActive(true);
		ConfirmDefaultOrChallengePanel.SetActive(false);
		
		waiting_on_cinematics_confirm = true;
		// now possibly stand by for true cinematics yes/no keystate change decision - which must be `slow` because of chain reaction bad side effects (0.69f for compatibility with all FPS I guess)
	}
	
	
	/// <summary>
	/// Called only from Update after the "stdparty" delay.
	/// </summary>
	private void execute_stdparty_command()
	{
		Scene_Manager.GetComponent<SceneManagement>().start_with_default_party();
	}
	
	
	/// <summary>
	/// Called only from Update after the "fixedparty" delay.
	/// </summary>
	private void execute_fixedparty_command()
	{
		Scene_Manager.GetComponent<SceneManagement>().show_fixed_party_challenges();
	}
	
	
	/// <summary>
	/// whichone is the visible row, converted to an absolute slot. The option setting is checked
	/// again before deleting, and the result is only logged. Afterwards show_gameslots resets
	/// deletions_allowed and the rows are redrawn for the current mode, which leaves delete mode.
	/// </summary>
	public void delete_button_clicked(int whichone)
	{
		if (DM.GetComponent<SaveLoadScript>().deletions_allowed_in_options)
		{
			int clickedslot = firstgameslotshowing + whichone;
			Debug.Log("deleting slot " + clickedslot + ". result: " + DM.GetComponent<SaveLoadScript>().delete_savegame_through_rename(clickedslot));
		}
		else
		{
			Debug.LogWarning("deletion proposed but not allowed");
		}
		
		show_gameslots();
		
		if (gameslotmodus.Equals("load"))
		{
			show_gameslots_for_loading();
		}
		else
		{
			show_gameslots_for_newgame();
		}
	}
	
	
	/// <summary>
	/// Opens the backup panel for the slot in visible row whichone and makes it the selected
	/// savegame slot. It reports whether that slot is occupied and lists the four backup slots A to
	/// D, each with a restore button if a backup exists. The export buttons are hidden in both
	/// branches.
	/// </summary>
	public void backup_restore_button_clicked(int whichone)
	{
		if (!waiting_for_confirmation)
		{
			Scene_Manager.GetComponent<SceneManagement>().set_safety_key_state();
			
			int selectedgameslot = firstgameslotshowing + whichone;
			DM.GetComponent<SaveLoadScript>().select_savegameslot(selectedgameslot);
			if (DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(selectedgameslot))
			{
				SavegameAlreadyThereText.SetActive(true);
				SavegameFreeText.SetActive(false);
			}
			else
			{
				SavegameAlreadyThereText.SetActive(false);
				SavegameFreeText.SetActive(true);
			}
			
			for (int i = 0; i < 4; i++)
			{ // don't get confused; Backupnamelabels contains the labels of 4 BUTTONS!
				if (DM.GetComponent<SaveLoadScript>().is_there_a_backupfile(i))
				{
					BackupSlotRestoreBtns[i].SetActive(true);
					BackupSlotExportBtns[i].SetActive(false);
					string truncated_backup_slot_name = DM.GetComponent<SaveLoadScript>().tell_me_backup_slot_name(i);
					// Drops the last character of the returned slot name. Descriptions written by
					// this class always get one trailing "x", so "BACKUP A" stored as "BACKUP Ax"
					// is listed as "A) BACKUP A".
					truncated_backup_slot_name = truncated_backup_slot_name.Substring(0, truncated_backup_slot_name.Length - 1);
					Backupnamelabels[i].GetComponent<Text>().text = label_characters[i] + ") " + truncated_backup_slot_name;
				}
				else
				{
					BackupSlotRestoreBtns[i].SetActive(false);
					BackupSlotExportBtns[i].SetActive(false);
					Backupnamelabels[i].GetComponent<Text>().text = label_characters[i] + ") --- empty ---";
				}
			}
			BackupRestorePanel.SetActive(true);
			
			// The loading popup is switched to its processing text, because the next popup in this
			// flow comes from a backup or restore, not from a load.
			ProcessingText_LoadingPopupPanel.SetActive(true);
			LoadingText_LoadingPopupPanel.SetActive(false);
			
			BackupRestoreConfirmPanel.SetActive(false);
			
			Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("backup panel");
		}
	}
	
	
	/// <summary>
	/// Proceeds only if the currently selected savegame slot holds a file. It then selects the
	/// backup slot, warns when an existing backup will be overwritten, and pre-fills the name with
	/// "BACKUP " plus the slot letter. Otherwise it only changes the confirm text and leaves the
	/// confirm panel closed.
	/// </summary>
	public void backup_now_clicked(int which_backup_slot)
	{
		if (DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(DM.GetComponent<SaveLoadScript>().tell_me_savegame_slot_selected()))
		{
			Scene_Manager.GetComponent<SceneManagement>().set_safety_key_state();
			
			waiting_for_confirmation = true;
			DM.GetComponent<SaveLoadScript>().select_backupslot(which_backup_slot);
			if (DM.GetComponent<SaveLoadScript>().is_there_a_backupfile(which_backup_slot))
			{
				BackupRestoreConfirmText.GetComponent<Text>().text = "YOU ARE ABOUT TO OVERWRITE AN EXISTING BACKUP IN SLOT '" + label_characters[which_backup_slot] + "'.  PLEASE LABEL THIS BACKUP (2-16 ALPHANUMERIC) AND CONFIRM";
			}
			else
			{
				BackupRestoreConfirmText.GetComponent<Text>().text = "YOU SELECTED THE FREE BACKUP SLOT '" + label_characters[which_backup_slot] + "' PLEASE LABEL THIS BACKUP (2-16 ALPHANUMERIC) AND CONFIRM";
			}
			BackupnameField.GetComponent<InputField>().text = "BACKUP " + label_characters[which_backup_slot];
			backup_name = "BACKUP " + label_characters[which_backup_slot];
			BackupnameField.SetActive(true);
			backup_restore_confirm_action = "confirm backup";
			BackupRestoreConfirmPanel.SetActive(true);
			
			Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("backup confirm panel");
		}
		else
		{
			BackupRestoreConfirmText.GetComponent<Text>().text = "YOU HAVE NOT SELECTED A SAVEGAME THAT IS IN USE. THERE IS NOTHING TO BACKUP.";
		}
	}
	
	
	/// <summary>
	/// Selects the backup slot and opens the confirm panel without the name field. The warning text
	/// depends on whether the target savegame slot is occupied.
	/// </summary>
	public void restore_now_clicked(int which_backup_slot)
	{
		waiting_for_confirmation = true;
		
		DM.GetComponent<SaveLoadScript>().select_backupslot(which_backup_slot);
		if (DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(DM.GetComponent<SaveLoadScript>().tell_me_savegame_slot_selected()))
		{
			BackupRestoreConfirmText.GetComponent<Text>().text = "YOU ARE ABOUT TO OVERWRITE AN EXISTING SAVEGAME! PLEASE CONFIRM TO PROCEED.";
		}
		else
		{
			BackupRestoreConfirmText.GetComponent<Text>().text = "YOU ARE ABOUT TO RESTORE THIS BACKUP FILE INTO A FREE SAVEGAME SLOT. PLEASE CONFIRM TO PROCEED.";			
		}
		BackupnameField.SetActive(false);
		backup_restore_confirm_action = "confirm restore";
		BackupRestoreConfirmPanel.SetActive(true);
	}
	
	
	/// <summary>
	/// Defers the stored action by 0.1 s, so the processing popup is drawn before the file work
	/// blocks the frame.
	/// </summary>
	public void confirmed_backuprestore_action()
	{
		ProcessingText_LoadingPopupPanel.SetActive(true);
		LoadingText_LoadingPopupPanel.SetActive(false);
		
		LoadingPopupPanel.SetActive(true);
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = string.Empty + backup_restore_confirm_action;
	}
	
	
	/// <summary>
	/// Keeps backup_name in step with the input field and hands SaveLoadScript the name with the
	/// trailing marker at once.
	/// </summary>
	public void backupname_changed()
	{
		backup_name = string.Empty + BackupnameField.GetComponent<InputField>().text;
		DM.GetComponent<SaveLoadScript>().set_backup_description_string(backup_name + "x"); // coded for the laziest end of the procedure; DOES BACKWARDS INSTEAD OF FORWARDS: test string for problem efficiently by checking for 'x'.
	}
	
	
	/// <summary>
	/// Sets the description again in case the field never changed. It reports the result, then
	/// queues a second timed step 0.05 s later that closes the backup screens and reopens the load
	/// menu. waiting_for_confirmation is released here.
	/// </summary>
	public void execute_backup_command()
	{
		DM.GetComponent<SaveLoadScript>().set_backup_description_string(backup_name + "x");
		bool success = DM.GetComponent<SaveLoadScript>().execute_backup_procedure();
		
		if (!success)
		{
			Popup_mgr.popup_MapMood("THE BACKUP PROCESS FAILED.  THE BACKUP HAS NOT BEEN CREATED.", false, string.Empty);
		}
		else
		{
			Popup_mgr.popup_note_DailyReset_different_text("BACKUP\nSAVED");
		}
		
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.05f;
		sequence_instructions = "hide backuprestore and confirm screen";
		waiting_for_confirmation = false;
	}
	
	
	/// <summary>
	/// Reports the restore result and then chains the same closing step as a backup, so the load
	/// menu reopens and shows the restored slot.
	/// </summary>
	public void execute_restore_command()
	{
		bool success = DM.GetComponent<SaveLoadScript>().execute_restore_procedure();
		
		if (!success)
		{
			Popup_mgr.popup_MapMood("THE RESTORE FROM BACKUP FAILED.  THE SAVEGAME SLOT HAS BEEN KEPT AS IS.", false, string.Empty);
		}
		else
		{
			Popup_mgr.popup_note_DailyReset_different_text("SAVEGAME\nRESTORED");
		}
		
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.05f;
		sequence_instructions = "hide backuprestore and confirm screen";
		waiting_for_confirmation = false;
	}
	
	
	/// <summary>
	/// Reopens the backup panel for the same savegame by turning the absolute slot back into a row.
	/// For example, selected slot 7 with page start 6 gives row 1. Update reaches this only for the
	/// instruction "hide backuprestore confirm screen".
	/// </summary>
	private void hide_backuprestore_confirm_screen()
	{
		LoadingPopupPanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		backup_restore_button_clicked(DM.GetComponent<SaveLoadScript>().tell_me_savegame_slot_selected()-firstgameslotshowing);
	}
	
	
	/// <summary>
	/// Closes both backup panels and re-enters the load menu. That recomputes the page from the
	/// last slot used and redraws the rows.
	/// </summary>
	private void hide_backuprestore_and_confirm_screen()
	{
		LoadingPopupPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		BackupRestoreConfirmPanel.SetActive(false);
		LOADGAME_MenuBtn_clicked();
	}
	
	
	
	/// <summary>
	/// Unlike the other handlers, this sets the "backup panel" key state immediately rather than
	/// through slow_change_key_state.
	/// </summary>
	public void cancel_backuprestore_action()
	{
		BackupRestoreConfirmPanel.SetActive(false);
		waiting_for_confirmation = false;
		
		Scene_Manager.GetComponent<SceneManagement>().change_key_state("backup panel");
	}
	
	
	
	/// <summary>
	/// whichone is the visible row, and the absolute slot is selected first. In new mode, an
	/// occupied slot asks for overwrite confirmation, while a free slot goes straight to the party
	/// choice. In load mode the load is queued for Update after 0.05 s. Both new-mode paths set
	/// waiting_for_confirmation, but the load path does not.
	/// </summary>
	public void gameslot_button_clicked(int whichone)
	{
		if (!waiting_for_confirmation)
		{
			Scene_Manager.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
			int clickedslot = firstgameslotshowing + whichone;
			DM.GetComponent<SaveLoadScript>().select_savegameslot(clickedslot);
			
			if (gameslotmodus.Equals("new"))
			{
				waiting_for_confirmation = true;
				ConfirmPanel.SetActive(true);
				bool there_seems_to_be_a_savegame_in_this_gameslot = DM.GetComponent<SaveLoadScript>().is_there_a_savegamefile(clickedslot);
				if (there_seems_to_be_a_savegame_in_this_gameslot)
				{
					ConfirmOverwritePanel.SetActive(true);
					Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("overwrite game confirm");
					ConfirmDefaultPanel.SetActive(false);
					ConfirmCinematicsPanel.SetActive(false);
					waiting_on_cinematics_confirm = false;
					Music_mgr.play_UIbeep_sound();
				}
				else
				{
					ConfirmOverwritePanel.SetActive(false);
					string specialtag = DM.GetComponent<SaveLoadScript>().what_is_specialtag(false); // inverted...
					
					if ( DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("ACCESS TO SPECIAL PARTY CHALLENGES", specialtag, false) )
					{
						ConfirmDefaultOrChallengePanel.SetActive(true);
						Scene_Manager.GetComponent<SceneManagement>().change_key_active("fixed party", true);
						ConfirmDefaultPanel.SetActive(false);
					}
					else
					{
						ConfirmDefaultPanel.SetActive(true);
						Scene_Manager.GetComponent<SceneManagement>().change_key_active("fixed party", false);
						ConfirmDefaultOrChallengePanel.SetActive(false);
					}
					Scene_Manager.GetComponent<SceneManagement>().slow_change_key_state("default confirm");
					ConfirmCinematicsPanel.SetActive(false);
					waiting_on_cinematics_confirm = false;
				}
			}
			else if (gameslotmodus.Equals("load"))
			{
				ProcessingText_LoadingPopupPanel.SetActive(false);
				LoadingText_LoadingPopupPanel.SetActive(true);
				LoadingPopupPanel.SetActive(true);
				going_through_timed_sequence = true;
				sequencetrigger = Time.time + 0.05f;
				sequence_instructions = "loading";
			}
			else
			{
				Debug.LogError("unknown modus for savegameclick: " + gameslotmodus);
			}
		}
	}
	
	
	/// <summary>
	/// Loads all party data and runs SaveLoadScript's xp check. It marks quests 225, 231 and 232 as
	/// fulfilled when their SaveLoadScript conditions hold and they are not fulfilled yet, then
	/// starts the world scene.
	/// </summary>
	private void execute_load_command()
	{
		DM.GetComponent<SaveLoadScript>().loadallpartydata();
		DM.GetComponent<SaveLoadScript>().xp_glitch_check(); // fix for accidentally unbalanced xp calculation which only affected a good handful of hours during the development of v2.
		if ( DM.GetComponent<SaveLoadScript>().is_kickstarter_reward1_triggered() && !DM.GetComponent<Gamedata>().party_data.what_is_queststatus(225).Equals("fulfilled") )
		{
			DM.GetComponent<Gamedata>().party_data.update_quest_as_fulfilled(225, true);
		}
		if ( DM.GetComponent<SaveLoadScript>().is_collector_reward_triggered() )
		{				
			if ( !DM.GetComponent<Gamedata>().party_data.what_is_queststatus(231).Equals("fulfilled") )
			{
				DM.GetComponent<Gamedata>().party_data.update_quest_as_fulfilled(231, true);
			}
			if ( DM.GetComponent<SaveLoadScript>().how_many_dimtrader_items_currently() > 0 && !DM.GetComponent<Gamedata>().party_data.what_is_queststatus(232).Equals("fulfilled") )
			{
				DM.GetComponent<Gamedata>().party_data.update_quest_as_fulfilled(232, true);
			}
		}
		
		// from here on out:
		Scene_Manager.GetComponent<SceneManagement>().start_worldscene(false, false);
	}
	
	
	/// <summary>
	/// Moves forward one page of three slots and leaves delete mode. There is no bound check here:
	/// the limit of 12 comes from the row views hiding this button at that value.
	/// </summary>
	public void gameslotPlusBtnclick()
	{
		bool going_big = true; // just a flag for readability
		
		deletions_allowed = false;
		DisableDeletionsBtn.SetActive(deletions_allowed==going_big);
		
		if (!waiting_for_confirmation)
		{
			firstgameslotshowing += 3;
			if (gameslotmodus.Equals("load"))
			{
				show_gameslots_for_loading();
			}
			else
			{
				show_gameslots_for_newgame();
			}
		}
	}
	
	
	/// <summary>
	/// Moves back one page. The lower limit of 0 comes from the row views hiding the minus button
	/// below 3.
	/// </summary>
	public void gameslotMinusBtnclick()
	{
		bool going_big = true; // just a flag for readability
		
		deletions_allowed = false;
		DisableDeletionsBtn.SetActive(deletions_allowed==going_big);
		
		if (!waiting_for_confirmation)
		{
			firstgameslotshowing -= 3;
			if (gameslotmodus.Equals("load"))
			{
				show_gameslots_for_loading();
			}
			else
			{
				show_gameslots_for_newgame();
			}
		}
	}


	
	/// <summary>
	/// Sets every main panel, paging button, slot button and the first three preview pictures of
	/// each party member to one state. It does nothing when SceneManagement's avoid_visual_flipping
	/// is set, and it needs the nested lists built in Start.
	/// </summary>
	private void flip_all_setactives(bool value)
	{
		if (!Scene_Manager.GetComponent<SceneManagement>().avoid_visual_flipping)
		{
		MainmenuPanel.SetActive(value);
		PickGameslotPanel.SetActive(value);
		MainAchievementsPanel.SetActive(value);
		CompendiumPanel.SetActive(value);
		BackupRestorePanel.SetActive(value);
		GameslotPlusBtn.SetActive(value);
		GameslotMinusBtn.SetActive(value);
		for (int i=0; i < 3; i++)
		{
			gameslotbuttons[i].SetActive(value);
		}
		for (int i=0; i < 6; i++)
		{
			gameslot_playerpics[i][0].SetActive(value);
			gameslot_playerpics[i][1].SetActive(value);
			gameslot_playerpics[i][2].SetActive(value);
		}
		ConfirmPanel.SetActive(value);
		LoadingPopupPanel.SetActive(value);
		}
	}
	
	
	
	/// <summary>
	/// Assigns the button sprites for each size group from ImageReferencer. The true argument
	/// selects the large variant of the big button.
	/// </summary>
	private void choose_button_sizes()
	{
		for (int i = 0; i < to_be_sized_medium_buttons.Count; i++)
		{
			to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
		}
		for (int i = 0; i < to_be_sized_big_buttons.Count; i++)
		{
			to_be_sized_big_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
		}
		for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++)
		{
			to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
		}
	}
	
	
	/// <summary>
	/// One-time setup that activates and then deactivates every object in flip_all_setactives and
	/// closes all menu panels. It fetches the referencer and manager components, sets button
	/// sprites, clears the timed sequence and builds the A to D labels. Methods that use pic_ref,
	/// mon_ref, Music_mgr or Popup_mgr depend on this having run first.
	/// </summary>
	public void initiate_my_stuff()
	{
		deletions_allowed = false;
		check_to_show_exitbtn();
		
		flip_all_setactives(true);
		flip_all_setactives(false);
		
		MainmenuPanel.SetActive(false);
		PickGameslotPanel.SetActive(false);
		MainAchievementsPanel.SetActive(false);
		CompendiumPanel.SetActive(false);
		BackupRestorePanel.SetActive(false);
		
		GameslotchoiceBackBtn.SetActive(false);
		
		ConfirmPanel.SetActive(false);
		LoadingPopupPanel.SetActive(false);
		
		pic_ref = DM.GetComponent<ImageReferencer>();
		name_ref = DM.GetComponent<NameReferencer>();
		map_ref = DM.GetComponent<MapData>();
		mon_ref = DM.GetComponent<MonsterReferencer>();
		
		Music_mgr = Scene_Manager.GetComponent<MusicMgr>();
		Popup_mgr = Scene_Manager.GetComponent<PopupManager>();
		
		choose_button_sizes();
		
		going_through_timed_sequence = false;
		sequencetrigger = 0.0f;
		sequence_instructions = "nothing";
		
		label_characters = new Dictionary<int, string>();
		label_characters[0] = "A";
		label_characters[1] = "B";
		label_characters[2] = "C";
		label_characters[3] = "D";
	}


	/// <summary>
	/// Runs at most one deferred action per trigger. The flag is cleared before dispatching, so an
	/// executed command such as execute_backup_command can queue the next step. An unmatched
	/// instruction simply ends the sequence.
	/// </summary>
	void Update ()
	{
		if (going_through_timed_sequence && Time.time > sequencetrigger)
		{
			going_through_timed_sequence = false;
			
			if (sequence_instructions.Equals("loading")) // sequence from whatever command was chosen
			{
				execute_load_command();
			}
			else if (sequence_instructions.Equals("stdparty")) // sequence from whatever command was chosen
			{
				execute_stdparty_command();
			}
			else if (sequence_instructions.Equals("fixedparty")) // sequence from whatever command was chosen
			{
				execute_fixedparty_command();
			}
			else if (sequence_instructions.Equals("confirm restore")) // sequence from whatever command was chosen
			{
				execute_restore_command();
			}
			else if (sequence_instructions.Equals("confirm backup")) // sequence from whatever command was chosen
			{
				execute_backup_command();
			}
			else if (sequence_instructions.Equals("hide backuprestore and confirm screen")) // sequence from whatever command was chosen
			{
				hide_backuprestore_and_confirm_screen();
			}
			else if (sequence_instructions.Equals("hide backuprestore confirm screen")) // sequence from whatever command was chosen
			{
				hide_backuprestore_confirm_screen();
			}
		}
	} // Update end
	
	
} // MainMenuHandler end
