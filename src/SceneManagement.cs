/*
 * Coordinates screens, keyboard input and startup for the game. Each KeyBindingClass entry ties a
 * key to an effect name and to the key states it may fire in. key_state names the current screen,
 * and Update sends each newly pressed key to the handler of the first matching active binding.
 * Screen-change methods first park key_state in a state that no binding lists, then swap canvases,
 * call the target handler, and set or queue the next state. On its first frames Update caches
 * references, then runs a timed step counter that initialises data on DM and each screen handler
 * in a fixed order before opening the main menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

/// <summary>
/// Reaches its partner components with GetComponent on its own object: MusicMgr,
/// InventoryScreenHandler, FightSceneManagement, MainMenuHandler, PopupManager, OptionsHandler,
/// CreditsHandler, HelpHandler, CharCreationHandler, CinematicsManager and NPCScreenHandler.
/// WorldMgr must carry WorldInput, LogViewManager and line_of_sight_script. If any of these is
/// missing, GetComponent returns null and the call made on it throws.
/// </summary>
public class SceneManagement : MonoBehaviour
{
	public string rune_seed;
	/// <summary>
	/// Guards check_rng_set so the random generator is seeded only once. Start clears this flag and
	/// then calls check_rng_set straight away, so the seed is set at scene start and every later
	/// call does nothing.
	/// </summary>
	bool is_rdm_initiated = false;

	/// <summary>
	/// When this is true at startup step 16, DataValidator checks all data references once. The
	/// flag is then cleared, so the check does not run again.
	/// </summary>
	public bool data_validation_needed;
	public bool avoid_visual_flipping;
	/// <summary>
	/// change_key_state writes a log line only when this is true and the state really changes.
	/// </summary>
	public bool give_state_debuglog;
	public bool force_boring_text;
	public bool scale_map_performance;
	public bool show_delay_popup;
	public bool ADMIN_save_loaded_game_as_outputfile_unscrambled;
	public bool unimplemented_ADMIN_delete_maps_on_load = false;
	public GameObject TheCamera;
	/// <summary>
	/// Source object for SaveLoadScript, Gamedata and the referencer and creator components that
	/// the startup steps initialise. Every one of them must be present on it, or the GetComponent
	/// call in that step returns null and the call after it throws.
	/// </summary>
	public GameObject DM;
	/// <summary>
	/// These three handler references are cached by Update on its first frame, not in Start. Any
	/// public method that uses them therefore works only after that first Update has run.
	/// </summary>
	[HideInInspector] MusicMgr Music_mgr;
	[HideInInspector] InventoryScreenHandler Inv_mgr;
	[HideInInspector] FightSceneManagement FightScene_mgr;
	/// <summary>
	/// Assigned in startup step 2 from Gamedata.party_data, right after Gamedata initialises.
	/// Methods that read the map, position or quests from it, such as enter_world or
	/// noloot_exitfromfight, need that step to have run.
	/// </summary>
	[HideInInspector] public Partyclass party;
	/// <summary>
	/// Taken from DM on Update's first frame. It supplies the user options read here (CPUusage,
	/// volumes, god_restock, used_tab_before) and the save and load routines this class calls.
	/// </summary>
	[HideInInspector] SaveLoadScript settings;
	/// <summary>
	/// Names the screen the keyboard is driving right now. Only bindings whose allowed situations
	/// contain this exact string, or ALL, can fire. A state that no binding lists, such as "no
	/// longer keys accepted", "*** transition", "*** delayed" or "initiation", therefore blocks
	/// every key except the tab hint toggle.
	/// </summary>
	public string key_state;
	/// <summary>
	/// Built once by initialise_keybindings. Update scans it in insertion order and ignores further
	/// bindings after the first one that handles a key, so the order decides which of two active
	/// bindings with the same key and state runs.
	/// </summary>
	public List<KeyBindingClass> keybindings;

	/// <summary>
	/// Holds a key state to apply at the start of the next Update; string.Empty means nothing is
	/// queued. Only slow_change_key_state fills it.
	/// </summary>
	public string delayed_key_state;
	/// <summary>
	/// Per-frame latch. It is cleared whenever a key is held and set by the first binding that
	/// acts. Later bindings in the same scan are then skipped, even if the handler has just moved
	/// key_state to a screen they belong to.
	/// </summary>
	bool reacted;
	/// <summary>
	/// Receives the string returned by settings.load_overarching_data in startup step 16.
	/// </summary>
	public string debug_text;

	/// <summary>
	/// Inactive parking parent used during startup steps 3 to 6. The inventory content panel, fight
	/// texts, projectiles and overlay texts are moved under it for one step and then returned to
	/// their remembered parents.
	/// </summary>
	public GameObject HiddenFosterParent;
	/// <summary>
	/// Each startup step writes a different sample sentence into this text field; steps 7 to 15 do
	/// nothing else.
	/// </summary>
	public GameObject PreLoadFontsTextField;
	/// <summary>
	/// Carries the force_empty_monstergroup argument of start_worldscene into
	/// complete_post_save_startworldscene_routines, which takes no arguments and ends in
	/// enter_world.
	/// </summary>
	bool on_world_entry_force_empty_monstergroup;

	/// <summary>
	/// Parent of the first fight text object, captured in step 5. In step 6 every fight text and
	/// every projectile is reparented to this one object, so they all have to share that parent
	/// before startup.
	/// </summary>
	GameObject remember_previous_parent_arenaitems;
	/// <summary>
	/// Original parents of the six overlay texts, in the same index order as
	/// FightScene_mgr.overlaytexts, so step 6 can return each text to its own parent.
	/// </summary>
	List<GameObject> remember_previous_parent_playertexts;
	/// <summary>
	/// Original parent of the inventory content panel. It is saved in step 3 before the panel moves
	/// under HiddenFosterParent, and step 4 uses it to move the panel back.
	/// </summary>
	GameObject remember_previous_parent_invitems;
	GameObject remember_previous_parent_shopitems;
	GameObject remember_previous_parent_lootitems;

	//assign
	public GameObject WoodenbackgroundCanvas;
	/// <summary>
	/// Besides showing the main menu, this canvas is switched on for a moment in startup step 1 to
	/// initialise MainMenuHandler. It is switched on again when the init overlay is hidden.
	/// </summary>
	public GameObject MainmenuCanvas;
	public GameObject PopupCanvas;
	/// <summary>
	/// Panel inside MainmenuCanvas. Hiding only this panel lets options, credits and help open over
	/// the main menu canvas while it stays active.
	/// </summary>
	public GameObject MainmenuPanel;
	public GameObject OptionsCanvas;
	public GameObject CreditsCanvas;
	public GameObject HelpCanvas;
	public GameObject InventoryCanvas;
	public GameObject NPCCanvas;
	public GameObject FightCanvas;
	public GameObject MapCanvas;
	public GameObject CharGenCanvas;
	public GameObject CinematicCanvas;
	public GameObject Loadscreenimage_small;
	public GameObject Loadscreenimage_big;
	public GameObject LoadingText;
	/// <summary>
	/// Startup log text. Each step appends one line to it, and its font size is set from the screen
	/// height on the first frame.
	/// </summary>
	public GameObject InitText;
	public GameObject WorldMgr;
	/// <summary>
	/// Overlay shown from step 1 until a quarter second after the main menu opens.
	/// </summary>
	public GameObject InitLoadScreen;
	/// <summary>
	/// False until Update's first frame has built the bindings and cached the references. While it
	/// is false, Update ignores input and runs only the one-time setup.
	/// </summary>
	bool initiated = false;
	/// <summary>
	/// Each flag guards one subsystem so its initiate_my_stuff runs at most once during startup.
	/// The inventory and fight flags are set only in the later of the steps that handle them, so in
	/// the earlier steps they still read false.
	/// </summary>
	bool mainmenu_initiated = false;
	bool popups_initiated = false;
	bool options_initiated = false;
	bool credits_initiated = false;
	bool help_initiated = false;
	bool party_initiated = false;
	bool tiledata_initiated = false;
	bool worldinput_initiated = false;
	bool lineofsight_initiated = false;
	bool inv_screenhandler_initiated = false;
	bool chargen_screenhandler_initiated = false;
	bool cinematic_screenhandler_initiated = false;
	bool fight_screenhandler_initiated = false;
	bool name_referencer_initiated = false;
	bool item_referencer_initiated = false;
	bool images_referencer_initiated = false;
	bool NPC_referencer_initiated = false;
	bool NPC_screenhandler_initiated = false;
	bool item_creator_initiated = false;
	bool skill_referencer_initiated = false;
	bool spell_referencer_initiated = false;
	bool quest_referencer_initiated = false;
	bool dgn_room_referencer_initiated = false;
	bool mon_referencer_initiated = false;
	bool weaponactions_referencer_initiated = false;
	bool mapdata_initiated = false;
	bool music_mgr_initiated = false;
	bool RdmDgn_initiated = false;
	bool dgntype_referencer_initiated = false;
	bool wiki_initiated = false;

	/// <summary>
	/// Time.time after which the next startup step may run. Each step pushes it forward by
	/// Initstepdelay, or by 0.02 seconds in steps 7 to 15.
	/// </summary>
	float steppingtimecounter = 0.0f;
	/// <summary>
	/// Seconds between the main startup steps, set in the Inspector. Step 1 runs one second after
	/// the first frame, steps 2 to 7 and the final step each wait this long, and steps 8 to 16 wait
	/// 0.02 seconds each. With 0.2 the main menu opens no earlier than 1 + 7 × 0.2 + 9 × 0.02 =
	/// 2.58 seconds after the first frame.
	/// </summary>
	public float Initstepdelay;
	/// <summary>
	/// Current startup step. -1 turns stepping off; Start sets it and the final step sets it again.
	/// Values 1 to 16 are the staged steps, and any higher value falls into the default case that
	/// opens the main menu.
	/// </summary>
	int nextstep;
	/// <summary>
	/// Set when the main menu first opens, so that Update hides the init overlay once Time.time
	/// passes inittexthideswhen.
	/// </summary>
	bool inittextneedstobehidden = false;
	float inittexthideswhen;

	/// <summary>
	/// Records which screen opened options, "mainmenu" or "worldmap", so return_from_options knows
	/// where to go back. It stays null until one of the four options entry methods runs, so one of
	/// them must run before return_from_options.
	/// </summary>
	string where_did_optionsmenu_get_called_from;
	/// <summary>
	/// Holds "worldmap" or "fight". return_from_inventory reads it and does nothing for any other
	/// value.
	/// </summary>
	string where_did_inventory_get_called_from;

	/// <summary>
	/// Scratch value for create_Int2list: the first half of the pair being built.
	/// </summary>
	int first_crl;
	/// <summary>
	/// Replaced by a new list on every create_Int2list call, so a list handed out earlier is never
	/// changed by a later call.
	/// </summary>
	List<Int2> result_crl = new List<Int2>();
	bool doing_first_crl = true;

	/// <summary>
	/// Like result_crl, replaced by a new list on each create_list call.
	/// </summary>
	List<string> result_cl;

	/// <summary>
	/// Replaced by a new list on each create_intlist call, so two calls made within one expression
	/// return distinct lists.
	/// </summary>
	List<int> result_cil = new List<int>();


	// Use this for initialization
	void Start()
	{
		// Start clears the seeding latch and then seeds at once, so each scene start gets exactly
		// one fresh seed.
		is_rdm_initiated = false;

		check_rng_set();
	
		// These resets match the field initialisers. The startup steps in Update rely on every
		// flag reading false here, so each subsystem is initialised once.
		mainmenu_initiated = false;
		popups_initiated = false;
		options_initiated = false;
		credits_initiated = false;
		help_initiated = false;
		party_initiated = false;
		tiledata_initiated = false;
		inittextneedstobehidden = false;
		worldinput_initiated = false;
		lineofsight_initiated = false;
		inv_screenhandler_initiated = false;
		chargen_screenhandler_initiated = false;
		fight_screenhandler_initiated = false;
		name_referencer_initiated = false;
		item_referencer_initiated = false;
		images_referencer_initiated = false;
		NPC_referencer_initiated = false;
		NPC_screenhandler_initiated = false;
		item_creator_initiated = false;
		skill_referencer_initiated = false;
		spell_referencer_initiated = false;
		quest_referencer_initiated = false;
		dgn_room_referencer_initiated = false;
		mon_referencer_initiated = false;
		weaponactions_referencer_initiated = false;
		mapdata_initiated = false;
		music_mgr_initiated = false;
		RdmDgn_initiated = false;
		dgntype_referencer_initiated = false;
		wiki_initiated = false;


		// -1 keeps Update's step branch idle. Update's first frame sets it to 1 and schedules step
		// 1 one second later, replacing the time stored here.
		nextstep = -1;
		steppingtimecounter = Time.time;

	}

	void deselect_keys()
	{
		// Clear selected element in UI Event System
		GameObject eventSystem = GameObject.Find("EventSystem");
		// Clears the UI selection through the scene object named EventSystem, so a button picked
		// with the mouse does not stay selected after a keyboard action. Update calls this
		// whenever a key is held, except in the text-entry states. Find runs on every call, and an
		// object with that name must exist.
		eventSystem.GetComponent<UnityEngine.EventSystems.EventSystem>().SetSelectedGameObject(null);
	}


	public void check_CharGen_init()
	{
		// Runs the character creation handler's setup once. CharGenCanvas is switched on only for
		// the length of the call, the same enable, initialise, disable pattern the startup steps
		// use.
		if (!chargen_screenhandler_initiated)
		{
			chargen_screenhandler_initiated = true;
			CharGenCanvas.SetActive(true);
			GetComponent<CharCreationHandler>().initiate_my_stuff();
			CharGenCanvas.SetActive(false);
		}
	}

	public void check_rng_set()
	{
		if (!is_rdm_initiated)
		{
			is_rdm_initiated = true;
			// Random.Range with integer bounds excludes the upper bound, so the multiplier is 1 to
			// 5. Example: multiplier 3 and realtimeSinceStartup 0.42 give 1 + (int)(1000 × 3 ×
			// 0.42) = 1 + 1260 = 1261. The multiplier is drawn from the generator's state before
			// this seed is applied.
			int seed = 1 + (int)((1000) * UnityEngine.Random.Range(1, 6) * Time.realtimeSinceStartup);
			Debug.Log("seed set to " + seed);
			// Seeds UnityEngine.Random for every later Range call, including the random parking
			// offsets used in startup step 5.
			UnityEngine.Random.InitState(seed);
		}
	}

	public void check_achievement_coding()
	{
		// Passes false on to SaveLoadScript. settings must already have been assigned on Update's
		// first frame.
		settings.perform_encoding_check(false);
	}

	public void set_framerate(int newrate)
	{
		int curr_frame = Application.targetFrameRate;

		// A request of -1 is not scaled. When CPUusage is below 4, the expression on the next line
		// turns it into 20 + 10 × -1 = 10. For any other CPUusage, -1 is passed through unchanged.
		if (newrate == -1) //NO SPECIAL
		{
			if (settings.CPUusage<4) {
				newrate = 20 + 10 * newrate;
			}
		}
		else {
			// Any other rate is scaled by CPUusage over 5 with integer division, so a CPUusage of
			// 5 leaves it as it is. For a request of 50: CPUusage 2 gives 100 / 5 = 20, CPUusage 9
			// gives 450 / 5 = 90 and then (int)(90 × 1.2) = 108, and CPUusage 10 gives 100 and
			// then 145.
			newrate = (newrate * settings.CPUusage) / 5;
			if (settings.CPUusage == 9) {
				newrate = (int)(((float)newrate) * 1.2f);
			}
			else if (settings.CPUusage == 10) {
				newrate = (int)(((float)newrate) * 1.45f);
			}
		}


		// Application.targetFrameRate is a global setting, so the last caller wins. The main menu
		// asks for 50, and character creation and cinematics ask for 20, each scaled as above.
		Application.targetFrameRate = newrate;
	}

	void initialise_keybindings()
	{
		// Replaces any earlier list; it is called once, on Update's first frame. Each entry gives
		// a key name in the form Input.GetKeyDown accepts (letters, arrow names, escape, space,
		// tab, and bracketed digits such as [6] for keypad keys), then an effect name that Update
		// compares as an exact string, a label for the key hint popup, a boolean, and the key
		// states it may fire in.
		keybindings = new List<KeyBindingClass> ();

		//ALWAYS ON
		keybindings.Add(new KeyBindingClass("tab","toggle_keyhints","show keys",true,new string[] { "ALL"}));

		//main menu
		keybindings.Add (new KeyBindingClass ("n","show new game menu","new game", true, new string[] { "main menu"}));
		// l is reused in many states: load game here, look mode and search in the world, the loot
		// tab in the inventory. Only the current key state decides which effect fires.
		keybindings.Add (new KeyBindingClass ("l","show load game menu","load game", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("o","show main menu options","options", true, new string[] { "main menu"}));
		// Escape and o both open options from the main menu. Two entries with the same effect and
		// state simply give one action two keys.
		keybindings.Add (new KeyBindingClass ("escape","show main menu options","options", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("c","show main menu credits","credits", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("s","go main menu support","www: support", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("t","go main menu twitter","www: twitter", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("w","go main menu wordpress","www: w/blog", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("f","go main menu facebook","www: facebook", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("h","show main menu help","help", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("a","show main menu achievements","achievements", true, new string[] { "main menu"}));
		keybindings.Add (new KeyBindingClass ("v","go main menu videos","www: videos", true, new string[] { "main menu"}));

		//main menu options
		keybindings.Add(new KeyBindingClass("escape", "exit main menu options","Exit", true, new string[] { "main menu options"}));
		// A binding may list several states. Right here pages the options both from the main menu
		// and from inside the world, including while renaming.
		keybindings.Add(new KeyBindingClass("right", "next options","Next page", false, new string[] { "main menu options","world options","rename in options" }));
		keybindings.Add(new KeyBindingClass("left", "prev options","Prev page", false, new string[] { "main menu options","world options","rename in options" }));

		//main menu achievements
		keybindings.Add(new KeyBindingClass("right", "next main achievement","next ach.", false, new string[] { "main menu achievements" }));
		keybindings.Add(new KeyBindingClass("left", "previous main achievement","prev ach.", false, new string[] { "main menu achievements" }));
		keybindings.Add(new KeyBindingClass("escape", "exit main achievements","Exit ach.", true, new string[] { "main menu achievements"}));

		//main menu gamelist
		keybindings.Add (new KeyBindingClass ("escape", "back to main menu","Exit gamelist", true, new string[] { "load game menu","new game menu" , "overwrite game confirm"}));
		keybindings.Add(new KeyBindingClass("right", "page+ games","next page", false, new string[] { "load game menu","new game menu"}));
		keybindings.Add(new KeyBindingClass("left", "page- games","prev page", false, new string[] { "load game menu","new game menu"}));
		// In the slot menus the digits pick a save slot. Update sends the load, new and overwrite
		// effects with the same index to the same gameslot_button_clicked call.
		keybindings.Add(new KeyBindingClass("1", "load slot 0","load left", false, new string[] { "load game menu"}));
		keybindings.Add(new KeyBindingClass("2", "load slot 1","load middle", false, new string[] { "load game menu"}));
		keybindings.Add(new KeyBindingClass("3", "load slot 2","load right", false, new string[] { "load game menu"}));
		keybindings.Add(new KeyBindingClass("1", "new slot 0","new left", false, new string[] { "new game menu"}));
		keybindings.Add(new KeyBindingClass("2", "new slot 1","new middle", false, new string[] { "new game menu"}));
		keybindings.Add(new KeyBindingClass("3", "new slot 2","new right", false, new string[] { "new game menu"}));
		// These overwrite bindings share keys and the new game menu state with the new-slot
		// bindings above. If both are active, the earlier new-slot entry wins the scan, and both
		// lead to the same slot call anyway.
		keybindings.Add(new KeyBindingClass("1", "o/write slot 0","o/write left", false, new string[] { "new game menu"}));
		keybindings.Add(new KeyBindingClass("2", "o/write slot 1","o/write middle", false, new string[] { "new game menu"}));
		keybindings.Add(new KeyBindingClass("3", "o/write slot 2","o/write right", false, new string[] { "new game menu"}));

		//OVERWRITE CONFIRM
		keybindings.Add (new KeyBindingClass ("y","yes to game overwrite","confirm", true, new string[] { "overwrite game confirm"}));
		// n and c both cancel an overwrite. In other states the same letters mean something else,
		// such as c for credits in the main menu.
		keybindings.Add (new KeyBindingClass ("n","no to game overwrite","cancel", true, new string[] { "overwrite game confirm"}));
		keybindings.Add (new KeyBindingClass ("c","no to game overwrite","cancel", true, new string[] { "overwrite game confirm"}));

		//party branch confirm
		keybindings.Add (new KeyBindingClass ("d","default party","default", true, new string[] { "default confirm"}));
		keybindings.Add (new KeyBindingClass ("c","create party","create", true, new string[] { "default confirm"}));
		keybindings.Add (new KeyBindingClass ("s","fixed party","special", false, new string[] { "default confirm"}));

		//cinematic frompro confirm
		keybindings.Add (new KeyBindingClass ("y","yes to cinematics","yes", true, new string[] { "cinematics confirm"}));
		keybindings.Add (new KeyBindingClass ("n","no to cinematics","no", true, new string[] { "cinematics confirm"}));

		//charcreate 
		keybindings.Add (new KeyBindingClass ("c","cancel creation","cancel all", true, new string[] { "char creation roll","char sorting"}));
		keybindings.Add (new KeyBindingClass ("r","reroll","(re)roll", true, new string[] { "char creation roll" }));
		// On the cancel confirmation, n or escape back out through cancel_revoke_clicked, while y
		// goes through CharGenCancelBtn_clicked to the main menu.
		keybindings.Add (new KeyBindingClass ("n","stop chargen cancel","no", true, new string[] { "chargen cancel confirm" }));
		keybindings.Add (new KeyBindingClass ("escape","stop chargen cancel","no", true, new string[] { "chargen cancel confirm" }));
		keybindings.Add (new KeyBindingClass ("y","do chargen cancel","yes", true, new string[] { "chargen cancel confirm" }));
		// Adds nine bindings for the roll state: key "1" gets effect "choose class 0", up to key
		// "9" with "choose class 8". The key digit is always one more than the index in the effect
		// name, and Update passes that index to ClassChoiceClicked.
		for (int ca_index = 0; ca_index < 9; ca_index++) {
			keybindings.Add (new KeyBindingClass ((string.Empty + ((ca_index + 1))),"choose class "+ca_index,"choose class", false, new string[] { "char creation roll" }));	
		}
		keybindings.Add (new KeyBindingClass ("u","choose feat 0","feat 1", false, new string[] { "char creation roll" }));
		keybindings.Add (new KeyBindingClass ("i","choose feat 1","feat 2", false, new string[] { "char creation roll" }));
		keybindings.Add (new KeyBindingClass ("o","choose feat 2","feat 3", false, new string[] { "char creation roll" }));
		keybindings.Add (new KeyBindingClass ("p","choose feat 3","feat 4", false, new string[] { "char creation roll" }));
		keybindings.Add (new KeyBindingClass ("a","accept char","accept", false, new string[] { "char creation roll" }));

		// a means accept in the roll state and add another in the sorting state; the two entries
		// list different states, so they never compete.
		keybindings.Add (new KeyBindingClass ("a","add another","another", false, new string[] { "char sorting" }));
		// j and s both start the journey from the sorting state and map to the same handler.
		keybindings.Add (new KeyBindingClass ("j","journey onward","start", false, new string[] { "char sorting" }));
		keybindings.Add (new KeyBindingClass ("s","journey onward","start", false, new string[] { "char sorting" }));


		keybindings.Add (new KeyBindingClass ("c","fixedparty cancel","cancel", true, new string[] { "chargen fixedparty" }));
		keybindings.Add (new KeyBindingClass ("escape","fixedparty cancel","cancel", true, new string[] { "chargen fixedparty" }));
		keybindings.Add (new KeyBindingClass ("right","fixedparty minus","prev", true, new string[] { "chargen fixedparty" }));
		keybindings.Add (new KeyBindingClass ("left","fixedparty plus","next", true, new string[] { "chargen fixedparty" }));
		keybindings.Add (new KeyBindingClass ("a","fixedparty accept","accept", true, new string[] { "chargen fixedparty" }));


		//world : walk
		keybindings.Add (new KeyBindingClass ("right","run right", "run right",true,true, new string[] { "walk view"}));
		// Entries built with two booleans before the state list are the run bindings. Their effect
		// names are the ones Update handles in its Shift branch, so Shift with an arrow, a WASD
		// key or a keypad key runs, and the same key alone moves.
		keybindings.Add (new KeyBindingClass ("left","run left", "run left",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("up","run up", "run up",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("down","run down", "run down",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("d","run right", "run right",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("a","run left", "run left",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("w","run up", "run up",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("s","run down", "run down",true,true, new string[] { "walk view"}));
		// Keypad keys use the bracketed Input names, so [6] is keypad 6 and [2] is keypad 2.
		keybindings.Add (new KeyBindingClass ("[6]","run right", "run right",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("[4]","run left", "run left",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("[8]","run up", "run up",true,true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("[2]","run down", "run down",true,true, new string[] { "walk view"}));
		// Space waits in walk view; a separate entry makes it wait in the fight turn view too.
		keybindings.Add (new KeyBindingClass ("space","walk wait", "wait",true, new string[] { "walk view" }));


		// Plain moves are also allowed in look and map view, so the same keys reach
		// DIRBtn_clicked_detail there. Update sends a unit step with false as the second flag.
		keybindings.Add (new KeyBindingClass ("right","move right", "move right",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("left","move left", "move left",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("up","move up", "move up",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("down","move down", "move down",true, new string[] { "walk view","look view","map view"}));
		// Keypad 7, 9, 1 and 3 give the diagonal moves. Each sends a horizontal and a vertical
		// unit together; for example, up left is -1, 1.
		keybindings.Add (new KeyBindingClass ("[7]","move up left", "move up left",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[8]","move up", "move up",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[9]","move up right", "move up right",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[4]","move left", "move left",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[6]","move right", "move right",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[1]","move down left", "move down left",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[2]","move down", "move down",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("[3]","move down right", "move down right",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("d","move right", "move right",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("a","move left", "move left",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("w","move up", "move up",true, new string[] { "walk view","look view","map view"}));
		keybindings.Add (new KeyBindingClass ("s","move down", "move down",true, new string[] { "walk view","look view","map view"}));


		keybindings.Add (new KeyBindingClass ("z","zoom change", "zoom change",true, new string[] { "walk view","look view" }));
		keybindings.Add (new KeyBindingClass ("m","show map", "show map",true, new string[] { "walk view" }));
		// In walk view escape opens the world options cover rather than leaving anything. Leaving
		// that cover is bound under the map options cover state below.
		keybindings.Add (new KeyBindingClass ("escape","show walk view options", "options",true, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("c","show cast options", "cast spell",true, new string[] { "walk view" }));
		// l enters look mode from walk view. Inside look view, l searches and escape stops
		// looking.
		keybindings.Add (new KeyBindingClass ("l","look mode", "look",true, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("r","show rest options", "rest",true, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("q","quest log", "quest log",true, new string[] { "walk view" }));

		//look
		keybindings.Add (new KeyBindingClass ("escape","stop look","stop look",true, new string[] { "look view"}));
		keybindings.Add (new KeyBindingClass ("l","search","search",true, new string[] { "look view" }));

		//map
		keybindings.Add (new KeyBindingClass ("escape","exit map","exit map",true, new string[] { "map view" }));
		// Escape, m and b all leave the map view through the same handler.
		keybindings.Add (new KeyBindingClass ("m","exit map","exit map",true, new string[] { "map view" }));
		keybindings.Add (new KeyBindingClass ("b","exit map","exit map",true, new string[] { "map view" }));

		//options
		keybindings.Add (new KeyBindingClass ("b","exit map options cover","exit options",true, new string[] { "map options cover" }));
		// The cover and the full options screen are separate states. On the cover, b or escape
		// back out and q or z toggle the safety. Only inside world options do b and escape save
		// and return through return_from_options.
		keybindings.Add (new KeyBindingClass ("escape","exit map options cover","exit options",true, new string[] { "map options cover" }));
		keybindings.Add (new KeyBindingClass ("b","exit map options","exit options",true, new string[] { "world options" }));
		keybindings.Add (new KeyBindingClass ("escape","exit map options","exit options",true, new string[] { "world options","rename in options" }));
		keybindings.Add (new KeyBindingClass ("q","toggle safety","toggle",true, new string[] { "map options cover" }));
		keybindings.Add (new KeyBindingClass ("z","toggle safety","toggle",true, new string[] { "map options cover" }));

		//world: targetting player
		keybindings.Add (new KeyBindingClass ("1","walk view show player 0","show player",true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("2","walk view show player 1","show player",true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("3","walk view show player 2","show player",true, new string[] { "walk view"}));
		keybindings.Add (new KeyBindingClass ("4","walk view show player 3","show player",true, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("5","walk view show player 4","show player",true, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("6","walk view show player 5","show player",true, new string[] { "walk view" }));

		//world: abort or execute intended actions
		keybindings.Add (new KeyBindingClass ("e","enter or leave","enter/leave",false, new string[] { "walk view" }));
		// The four world actions use the single letters e, o, t and u. Enter or leave is sent to
		// WorldInput's teleport button.
		keybindings.Add (new KeyBindingClass ("o","open","open",false, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("t","talk","talk",false, new string[] { "walk view" }));
		keybindings.Add (new KeyBindingClass ("u","use","use",false, new string[] { "walk view" }));
		// Each overlay state has its own escape entry, so only the overlay named by key_state
		// closes.
		keybindings.Add (new KeyBindingClass ("escape","exit multi choice","exit",true, new string[] { "multichoice view" }));
		keybindings.Add (new KeyBindingClass ("escape","exit item holding","exit",true, new string[] { "item holding interface" }));
		keybindings.Add (new KeyBindingClass ("escape","exit item carving","exit",true, new string[] { "carve naming interface","rune carve interface" }));

		//inventory
		//* switch screen
		keybindings.Add (new KeyBindingClass ("l","show loot","loot tab",true, new string[] { "inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view"}));
		// The tab keys list only the inventory states from which that switch is offered. For
		// example, the shop key is bound in the stats and ability views but not in the shop or
		// loot views themselves.
		keybindings.Add (new KeyBindingClass ("o","show shop","shop tab",true, new string[] { "inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("s","show stats","stats tab",true, new string[] { "inv shop view","inv loot view", "inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("a","show abilities","ability tab",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view"}));
		//* other screen handling
		keybindings.Add (new KeyBindingClass ("escape","leave lootintro","show items",true, new string[] { "inv loot overlay view" }));
		keybindings.Add (new KeyBindingClass ("s","leave lootintro","show items",true, new string[] { "inv loot overlay view" }));
		keybindings.Add (new KeyBindingClass ("right","lootintro next book","next book",false, new string[] { "inv loot overlay view" }));
		keybindings.Add (new KeyBindingClass ("left","lootintro prev book","prev book",false, new string[] { "inv loot overlay view" }));
		// x opens specials from the shop view and closes them again from the specials view, where
		// escape also closes them.
		keybindings.Add (new KeyBindingClass ("x","show specials","specials",true, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("x","leave specials","leave specials",true, new string[] { "inv specials view" }));
		keybindings.Add (new KeyBindingClass ("escape","leave specials","leave specials",true, new string[] { "inv specials view" }));
		keybindings.Add (new KeyBindingClass ("c","exit advanced sort","cancel",true, new string[] { "advanced sort view" }));
		keybindings.Add (new KeyBindingClass ("escape","exit advanced sort","exit",true, new string[] { "advanced sort view" }));
		//* interacting status
		keybindings.Add (new KeyBindingClass ("u","level up","level up",false, new string[] { "inv char view" }));
		keybindings.Add (new KeyBindingClass ("escape","exit levelup","exit levelup",true, new string[] { "inv levelup" }));

		//inventory
		keybindings.Add (new KeyBindingClass ("escape","exit inv","exit inv",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view", "dim take view", "dim trade view" }));
		// Digits 1 to 6 and keypad 1 to 6 both pick a party member in every inventory view. The
		// key hint popup folds them into one "1 - 6" row and one "N_PAD 1-6" row.
		keybindings.Add (new KeyBindingClass ("1","inv view show player 0","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("2","inv view show player 1","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("3","inv view show player 2","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("4","inv view show player 3","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("5","inv view show player 4","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("6","inv view show player 5","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));

		keybindings.Add (new KeyBindingClass ("[1]","inv view show player 0","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("[2]","inv view show player 1","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("[3]","inv view show player 2","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("[4]","inv view show player 3","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("[5]","inv view show player 4","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("[6]","inv view show player 5","show player",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view","inv weapon view", "inv skill view", "inv spell view" }));

		// The full stop toggles between the inventory and stash lists in the item-handling views.
		keybindings.Add (new KeyBindingClass (".","inv vs stash","inv vs stash",true, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("r","remove item","remove item",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("e","equip item","equip item",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		// w is bound to swap weapons, use as swap and item class info in the same states. If more
		// than one is active, the scan reaches swap weapons first.
		keybindings.Add (new KeyBindingClass ("w","swap weapons","swap weapons",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("w","use as swap","use as swap",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("c","compare item","compare item",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("m","move item","move item",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("t","move item","move item",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("w","w/class info","w/class info",false, new string[] { "inv shop view","inv loot view","inv char view","inv attack view","inv resist view" }));
		keybindings.Add (new KeyBindingClass ("escape","exit compare","exit compare",true, new string[] { "inv compare" }));
		// k, w and p switch among the skill, weapon and spell views. In the char, attack and
		// resist views, k and s show the attack and resist tabs instead.
		keybindings.Add (new KeyBindingClass ("k","show skills","show skills",true, new string[] { "inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("w","show weapon","show weapon",true, new string[] { "inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("p","show spells","show spells",true, new string[] { "inv weapon view", "inv skill view", "inv spell view"}));
		keybindings.Add (new KeyBindingClass ("k","show attack","attack tab",true, new string[] { "inv char view","inv attack view","inv resist view"}));
		keybindings.Add (new KeyBindingClass ("h","show char","char tab",true, new string[] { "inv char view","inv attack view","inv resist view"}));
		keybindings.Add (new KeyBindingClass ("s","show resist","resist tab",true, new string[] { "inv char view","inv attack view","inv resist view"}));
		// Left and right change the skill or spell group, while up and down below step through
		// slots within the group.
		keybindings.Add (new KeyBindingClass ("right","skillgroup+","skillgroup+",false, new string[] { "inv skill view"}));
		keybindings.Add (new KeyBindingClass ("left","skillgroup-","skillgroup-",false, new string[] { "inv skill view"}));
		keybindings.Add (new KeyBindingClass ("right","spellgroup+","spellgroup+",false, new string[] { "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("left","spellgroup-","spellgroup-",false, new string[] { "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("down","skill+","skill+",true, new string[] { "inv skill view"}));
		keybindings.Add (new KeyBindingClass ("up","skill-","skill-",true, new string[] { "inv skill view"}));
		keybindings.Add (new KeyBindingClass ("down","spell+","spell+",true, new string[] { "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("up","spell-","spell-",true, new string[] { "inv spell view" }));
		keybindings.Add (new KeyBindingClass ("q","quickactions","quickactions",true, new string[] { "inv skill view","inv spell view"}));
		keybindings.Add (new KeyBindingClass ("escape","exit quickactions","exit quickactions",true, new string[] { "inv QA view" }));
		// The quick action view has its own player keys, sent to change_QAChoice_playerselection
		// instead of playerclick_inv.
		keybindings.Add (new KeyBindingClass ("1","inv QA show player 0","show player",true, new string[] { "inv QA view"}));
		keybindings.Add (new KeyBindingClass ("2","inv QA show player 1","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("3","inv QA show player 2","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("4","inv QA show player 3","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("5","inv QA show player 4","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("6","inv QA show player 5","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("[1]","inv QA show player 0","show player",true, new string[] { "inv QA view"}));
		keybindings.Add (new KeyBindingClass ("[2]","inv QA show player 1","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("[3]","inv QA show player 2","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("[4]","inv QA show player 3","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("[5]","inv QA show player 4","show player",true, new string[] { "inv QA view" }));
		keybindings.Add (new KeyBindingClass ("[6]","inv QA show player 5","show player",true, new string[] { "inv QA view" }));
		// In the loot view, t takes everything, c compares, and i or h move the selected item to
		// the inventory or the stash.
		keybindings.Add (new KeyBindingClass ("t","take all", "take all",false, new string[] { "inv loot view" }));
		keybindings.Add (new KeyBindingClass ("c","compare loot", "compare",false, new string[] { "inv loot view" }));
		keybindings.Add (new KeyBindingClass ("i","loot to inv", "to inv",false, new string[] { "inv loot view" }));
		keybindings.Add (new KeyBindingClass ("h","loot to stash", "to stash",false, new string[] { "inv loot view" }));
		// The shop letters l, b, h, v, c and i sell, buy, hold, carve, compare and identify;
		// Update sends each to its button method on Inv_mgr.
		keybindings.Add (new KeyBindingClass ("l","sell", "sell",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("b","buy", "buy",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("h","hold", "hold",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("v","carve", "carve",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("c","compare shop", "compare",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("i","identify", "identify",false, new string[] { "inv shop view" }));
		keybindings.Add (new KeyBindingClass ("escape","leave loot warning","return",true, new string[] { "inv loot warning view" }));
		keybindings.Add (new KeyBindingClass ("r","leave loot warning","return",true, new string[] { "inv loot warning view" }));
		// The loot warning offers three ways out: go back, take all and leave, or leave the loot
		// behind.
		keybindings.Add (new KeyBindingClass ("t","take loot in warning","take all",true, new string[] { "inv loot warning view" }));
		keybindings.Add (new KeyBindingClass ("l","just leave loot","just leave",true, new string[] { "inv loot warning view" }));



		//rest
		keybindings.Add (new KeyBindingClass ("a","abort rest","abort rest",true, new string[] { "rest options","resting" }));
		// a, b and escape all abort the rest, both in the rest options and while resting.
		keybindings.Add (new KeyBindingClass ("b","abort rest","abort rest",true, new string[] { "rest options","resting" }));
		keybindings.Add (new KeyBindingClass ("escape","abort rest","abort rest",true, new string[] { "rest options","resting" }));
		keybindings.Add (new KeyBindingClass ("r","rest","rest",true, new string[] { "rest options" }));


		//world: target spells cast
		keybindings.Add (new KeyBindingClass ("a","abort cast","abort cast",true, new string[] { "map cast overview" }));
		keybindings.Add (new KeyBindingClass ("b","abort cast","abort cast",true, new string[] { "map cast overview" }));
		keybindings.Add (new KeyBindingClass ("escape","abort cast","abort cast",true, new string[] { "map cast overview" }));
		// Digit keys target party members 0 to 5 only while key_state is map cast target. The
		// overview state before it accepts only the abort keys.
		keybindings.Add (new KeyBindingClass ("1","map cast target 0","target PL #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("2","map cast target 1","target #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("3","map cast target 2","target #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("4","map cast target 3","target #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("5","map cast target 4","target #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("6","map cast target 5","target #",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("a","abort cast select","abort",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("b","abort cast select","abort",true, new string[] { "map cast target" }));
		keybindings.Add (new KeyBindingClass ("escape","abort cast select","abort",true, new string[] { "map cast target" }));


		//NPC
		keybindings.Add(new KeyBindingClass("escape", "leave NPC", "leave", true, new string[] { "train main view","guild main view","arena main view" }));
		// l and escape leave training, guild and arena screens through NPCScreenHandler. Crafting
		// and the bookstore leave through the inventory handler instead.
		keybindings.Add(new KeyBindingClass("l", "leave NPC", "leave", true, new string[] { "train main view","guild main view","arena main view" }));

		keybindings.Add(new KeyBindingClass("escape", "leave crafter", "leave", true, new string[] { "craft view" }));
		keybindings.Add(new KeyBindingClass("b", "leave crafter", "leave", true, new string[] { "craft view" }));
		keybindings.Add(new KeyBindingClass("l", "leave crafter", "leave", true, new string[] { "craft view" }));

		keybindings.Add(new KeyBindingClass("escape", "leave bookstore", "leave", true, new string[] { "bookstore" }));
		keybindings.Add(new KeyBindingClass("b", "leave bookstore", "leave", true, new string[] { "bookstore" }));
		keybindings.Add(new KeyBindingClass("l", "leave bookstore", "leave", true, new string[] { "bookstore" }));


		//world cinematics
		keybindings.Add (new KeyBindingClass ("escape","skip cinematics","skip",false, new string[] { "cinematics" }));
		keybindings.Add (new KeyBindingClass ("s","skip cinematics","skip",false, new string[] { "cinematics" }));
		// In cinematics, escape or s skip and r rewinds.
		keybindings.Add (new KeyBindingClass ("r","rewind cinematics","rewind",true, new string[] { "cinematics" }));

		//mainmenu help and the like
		keybindings.Add(new KeyBindingClass("escape", "leave tutorial","back", true, new string[] { "tutorial" }));
		keybindings.Add(new KeyBindingClass("escape", "leave credits", "back", true, new string[] { "credits" }));
		keybindings.Add(new KeyBindingClass("escape", "leave bosshelp", "back", true, new string[] { "bosshelp" }));
		keybindings.Add(new KeyBindingClass("b", "leave bosshelp", "back", true, new string[] { "bosshelp" }));
		keybindings.Add(new KeyBindingClass("b", "leave tutorial", "back", true, new string[] { "tutorial" }));
		keybindings.Add(new KeyBindingClass("b", "leave credits", "back", true, new string[] { "credits" }));

		//LOG VIEW
		keybindings.Add (new KeyBindingClass ("q","show quests log","quests",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));
		// Every log tab key lists all five log states, so any tab can be reached from any other,
		// and escape leaves from all of them.
		keybindings.Add (new KeyBindingClass ("n","show NPCs log","NPCs",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));
		keybindings.Add (new KeyBindingClass ("m","show maps log","maps",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));
		keybindings.Add (new KeyBindingClass ("f","show foes log","foes",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));
		keybindings.Add (new KeyBindingClass ("a","show ach log","achievements",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));
		keybindings.Add (new KeyBindingClass ("escape","exit log","exit log",true, new string[] { "log quests view","log maps view","log mobs view", "log NPCs view","log ach view" }));

		keybindings.Add (new KeyBindingClass ("x","prev closed quest","closed quest-",false, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("c","next closed quest","closed quest+",false, new string[] { "log quests view" }));
		// In the quest log, plain left and right page the open quests, and Shift with left or
		// right pages the closed quests. x and c are the unshifted keys for the closed list.
		keybindings.Add (new KeyBindingClass ("left","prev closed quest","closed quest-",false,true, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("right","next closed quest","closed quest+",false,true, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("s","prev open quest","open quest-",false, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("d","next open quest","open quest+",false, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("left","prev open quest","open quest-",false, new string[] { "log quests view" }));
		keybindings.Add (new KeyBindingClass ("right","next open quest","open quest+",false, new string[] { "log quests view" }));

		keybindings.Add (new KeyBindingClass ("x","prev NPC","NPC-",false, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("c","next NPC","NPC+",false, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("left","prev NPC","NPC-",false,true, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("right","next NPC","NPC+",false,true, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("s","prev NPC map","map-",false, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("d","next NPC map","map+",false, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("left","prev NPC map","map-",false, new string[] { "log NPCs view" }));
		keybindings.Add (new KeyBindingClass ("right","next NPC map","map+",false, new string[] { "log NPCs view" }));

		keybindings.Add (new KeyBindingClass ("x","foe-10","foe - 10",false, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("c","foe+10","foe + 10",false, new string[] { "log mobs view" }));
		// foe-10 and foe+10 jump ten entries and are reached with Shift and the arrows or with x
		// and c. s, d and the plain arrows step one entry at a time.
		keybindings.Add (new KeyBindingClass ("left","foe-10","foe - 10",false,true, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("right","foe+10","foe + 10",false,true, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("s","prev foe","foe-",false, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("d","next foe","foe+",false, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("left","prev foe","foe-",false, new string[] { "log mobs view" }));
		keybindings.Add (new KeyBindingClass ("right","next foe","foe+",false, new string[] { "log mobs view" }));

		keybindings.Add (new KeyBindingClass ("s","prev map","map-",false, new string[] { "log maps view" }));
		keybindings.Add (new KeyBindingClass ("d","next map","map+",false, new string[] { "log maps view" }));
		keybindings.Add (new KeyBindingClass ("left","prev map","map-",false, new string[] { "log maps view" }));
		keybindings.Add (new KeyBindingClass ("right","next map","map+",false, new string[] { "log maps view" }));

		keybindings.Add (new KeyBindingClass ("x","ach-10","ach - 10",false, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("c","ach+10","ach + 10",false, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("left","ach-10","ach - 10",false,true, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("right","ach+10","ach + 10",false,true, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("s","prev ach","ach-",false, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("d","next ach","ach+",false, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("left","prev ach","ach-",false, new string[] { "log ach view" }));
		keybindings.Add (new KeyBindingClass ("right","next ach","ach+",false, new string[] { "log ach view" }));

		//intro view
		keybindings.Add(new KeyBindingClass ("c","commence fight","commence",true, new string[] { "fight intro view"}));
		// Before a fight, c starts it, b opens behaviours, o and f switch auto on or off for
		// everyone, and s applies the same tactics.
		keybindings.Add(new KeyBindingClass ("b","change behaviours","behaviours",true, new string[] { "fight intro view"}));
		keybindings.Add(new KeyBindingClass ("o","all on","all on",true, new string[] { "fight intro view"}));
		keybindings.Add(new KeyBindingClass ("f","all off","all off",true, new string[] { "fight intro view"}));
		keybindings.Add(new KeyBindingClass ("s","same tactics","same",true, new string[] { "fight intro view"}));
		//autotactics
		keybindings.Add(new KeyBindingClass ("escape","leave tactics","back",true, new string[] { "fight autotactics view"}));

		//fight menu
		keybindings.Add (new KeyBindingClass("h", "fight help", "help", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("m", "fight mark", "mark", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("l", "fight log", "log", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("z", "fight wait", "wait", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("space", "fight wait", "wait", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("f", "fight flee", "flee", false, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass ("b","fight behaviours","behaviours",true, new string[] { "fightturn view","fight passive view"}));
		keybindings.Add (new KeyBindingClass ("t","fight behaviours","tactics",true, new string[] { "fightturn view","fight passive view" }));
		// [ and ] change the fight speed in both the active turn view and the passive auto view.
		keybindings.Add (new KeyBindingClass ("[","fight speed-","speed-",true, new string[] { "fightturn view","fight passive view" }));
		keybindings.Add (new KeyBindingClass ("]","fight speed+","speed+",true, new string[] { "fightturn view","fight passive view" }));
		// In the passive view, escape and q both interrupt auto play. Update sets
		// FightScene_mgr.interruptclicked directly for this effect.
		keybindings.Add (new KeyBindingClass ("escape","fight auto interrupt","stop auto",true, new string[] { "fight passive view" }));
		keybindings.Add (new KeyBindingClass ("q","fight auto","auto on/off",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("q","fight auto interrupt","stop auto",true, new string[] { "fight passive view" }));
		// Shift+q calls the all-auto handler from either fight view. Plain q in the turn view
		// calls safe_key_call_for_auto instead.
		keybindings.Add (new KeyBindingClass ("q","fight all auto","all auto",true,true, new string[] { "fightturn view","fight passive view" }));

		// Digits 1 to 9 trigger quick action slots 0 to 8 in the turn view. The hint popup folds
		// them into one "ACTION 1-9" row.
		keybindings.Add (new KeyBindingClass ("1","fight qa 0", "quickaction 1",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("2","fight qa 1", "quickaction 2",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("3","fight qa 2", "quickaction 3",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("4","fight qa 3", "quickaction 4",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("5","fight qa 4", "quickaction 5",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("6","fight qa 5", "quickaction 6",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("7","fight qa 6", "quickaction 7",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("8","fight qa 7", "quickaction 8",false, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("9","fight qa 8", "quickaction 9",false, new string[] { "fightturn view" }));


		// Escape closes the surrender choice through hide_surrender_panel.
		keybindings.Add (new KeyBindingClass ("escape","exit surrender choice","cancel",true, new string[] { "fight surrender choice" }));

		// WASD, the arrows and keypad 2468 all send the same four direction calls in the turn
		// view. The abortable action view accepts the arrows and keypad but not WASD, and a is
		// bound to abort there.
		keybindings.Add (new KeyBindingClass ("d","fight click right","act right",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("a","fight click left","act left",true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass ("w","fight click up","act up",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("s","fight click down","act down",true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass("right", "fight click right", "act right", true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass ("left","fight click left","act left",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("up","fight click up","act up",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("down","fight click down","act down",true, new string[] { "fightturn view"}));
		keybindings.Add (new KeyBindingClass ("[6]","fight click right","act right",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("[4]","fight click left","act left",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("[8]","fight click up","act up",true, new string[] { "fightturn view" }));
		keybindings.Add (new KeyBindingClass ("[2]","fight click down","act down",true, new string[] { "fightturn view"}));

		keybindings.Add (new KeyBindingClass("x", "fight std action", "std action", true, new string[] { "fightturn view" }));

		// i opens the inventory from either fight view; safe_key_call_to_inventory decides whether
		// that happens.
		keybindings.Add (new KeyBindingClass ("i","fight inventory","inventory",true, new string[] { "fightturn view","fight passive view" }));
		keybindings.Add (new KeyBindingClass ("escape","fight leave help","back",true, new string[] { "fight help view" }));

		//fight action abortion
		keybindings.Add (new KeyBindingClass ("escape","fight abort","abort",true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("a","fight abort","abort",false, new string[] { "fight abortable action view" }));

		//fight log
		keybindings.Add (new KeyBindingClass ("escape","hide fight log","back",true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("b","hide fight log","back",true, new string[] { "fight log view" }));
		// Fight log paging: x, c and the plain arrows page by one, s, d and Shift with an arrow
		// page by ten, and w, e, up and down jump to the first or last page.
		keybindings.Add (new KeyBindingClass ("x","log page-","page -",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("c","log page+","page +",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("left","log page-","page -",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("right","log page+","page +",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("s","log page-10","page -10",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("d","log page+10","page +10",false, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("left","log page-10","page -10",false,true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("right","log page+10","page +10",false,true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("w","log start","first page",true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("e","log end","last page",true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("up","log start","first page",true, new string[] { "fight log view" }));
		keybindings.Add (new KeyBindingClass ("down","log end","last page",true, new string[] { "fight log view" }));

		keybindings.Add (new KeyBindingClass ("right","fight action click right","act right", true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("left","fight action click left","act left",true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("up","fight action click up","act up", true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("down","fight action click down","act down",true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("[6]","fight action click right","act right", true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("[4]","fight action click left","act left",true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("[8]","fight action click up","act up", true, new string[] { "fight abortable action view" }));
		keybindings.Add (new KeyBindingClass ("[2]","fight action click down","act down",true, new string[] { "fight abortable action view" }));

		//result
		keybindings.Add (new KeyBindingClass ("escape","leave fight no items","leave",false, new string[] { "fight result view" }));
		keybindings.Add (new KeyBindingClass ("g","leave fight no items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("c","leave fight no items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("t","leave fight no items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("escape","leave fight get items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("c","leave fight get items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("t","leave fight get items","get items",false, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("g","leave fight get items","get items",false, new string[] { "fight result view"}));
		// f and s open the fight stats from the result view and close them again from the stats
		// view, where l also closes them.
		keybindings.Add (new KeyBindingClass ("f","fight stats","fight stats",true, new string[] { "fight result view"}));
		keybindings.Add (new KeyBindingClass ("s","fight stats","fight stats",true, new string[] { "fight result view"}));
		// l opens the fight log both from the result view and from the stats view.
		keybindings.Add (new KeyBindingClass ("l","fight log","log",true, new string[] { "fight result view","fight stats view"}));
		keybindings.Add (new KeyBindingClass ("j","take all toggle","just t/all?",false, new string[] { "fight result view" }));
		keybindings.Add (new KeyBindingClass ("right","fight result next book","next book",false, new string[] { "fight result view" }));
		keybindings.Add (new KeyBindingClass ("left","fight result prev book","prev book",false, new string[] { "fight result view" }));
		keybindings.Add (new KeyBindingClass ("f","hide fight stats","hide stats",true, new string[] { "fight stats view"}));
		keybindings.Add (new KeyBindingClass ("s","hide fight stats","hide stats",true, new string[] { "fight stats view"}));
		keybindings.Add (new KeyBindingClass ("l","hide fight stats","hide stats",true, new string[] { "fight stats view"}));


		//NPC confirm and dialogue
		keybindings.Add(new KeyBindingClass("escape", "leave dialogue", "leave", true, new string[] { "dialogue" }));
		// Dialogue keys map one to one onto NPCScreenHandler button methods in Update; escape
		// leaves through backBtn_clicked.
		keybindings.Add(new KeyBindingClass("t", "train", "train", false, new string[] { "dialogue" }));
		keybindings.Add(new KeyBindingClass("c", "craft", "craft", false, new string[] { "dialogue" }));
		keybindings.Add(new KeyBindingClass("a", "arena", "arena", false, new string[] { "dialogue" }));
		keybindings.Add(new KeyBindingClass("b", "books", "books", false, new string[] { "dialogue" }));
		keybindings.Add(new KeyBindingClass("s", "shop", "shop", false, new string[] { "dialogue" }));
		keybindings.Add(new KeyBindingClass("g", "guild", "guild", false, new string[] { "dialogue" }));


		// The list ends by setting a key state that no binding lists, so during startup only tab
		// reacts until a screen sets its own state.
		key_state = "initiation";
	}

	public void change_key_active(string effect, bool new_active_flag)
	{
		// Sets is_active on every binding with a matching effect name, not just the first, so all
		// keys that share an effect switch together. A name with no match only writes a log line.
		bool effect_existed = false;
		foreach (KeyBindingClass one_binding in keybindings) {
			if (effect.Equals(one_binding.effect_name))	{
				effect_existed = true;
				one_binding.is_active = new_active_flag;
			}
		}

		if (!effect_existed) {
			Debug.Log ("found no keybindings with effect '" + effect + "' that I could toggle activeness for");
		}
	}

	public void slow_change_key_state(string effect)
	{
		// Parks key_state in a value that no binding lists for the rest of this frame. Update
		// applies the queued state at the start of its next run, before reading keys.
		key_state = "*** delayed";
		// string.Empty + effect turns a null argument into an empty string, which Update treats as
		// nothing queued.
		delayed_key_state = (string.Empty + effect);
	}

	public void change_key_state(string newstate)
	{
		bool debuglog_switch = true;

		// newstate must not be null, since Equals is called on it. The non-short-circuit &
		// evaluates both sides; the log appears only for a real change while give_state_debuglog
		// is true.
		if ( (!newstate.Equals(key_state))	&	(give_state_debuglog == debuglog_switch))	{
			Debug.Log ("changing state to: "+ newstate);
		}
		
		key_state = (string.Empty + newstate);
	}

	/// <summary>
	/// Each of the ten browser methods passes one fixed address to Application.OpenURL, which hands
	/// it to the platform's default handler. Update's main menu dispatch reaches five of them
	/// through the www bindings; the rest have no keyboard binding here.
	/// </summary>
	public void open_blog_in_browser()
	{
		Application.OpenURL ("https://blog.example");
	}

	public void open_featshelp_blog_in_browser()
	{
		Application.OpenURL ("https://blog.example/insights-feats/");
	}

	public void open_classhelp_blog_in_browser()
	{
		Application.OpenURL ("https://blog.example/insights-classes/");
	}

	public void open_facebook_in_browser()
	{
		Application.OpenURL ("https://social.example/game-page/");
	}

	public void open_twitter_in_browser()
	{
		Application.OpenURL ("https://microblog.example/game-page");
	}

	public void open_kickstarter_in_browser()
	{
		Application.OpenURL ("https://crowdfunding.example/projects/expansion");
	}

	public void open_playthroughs_in_browser()
	{
		Application.OpenURL ("https://video.example/watch?v=playthrough");
	}

	public void open_darksidepost_in_browser()
	{
		Application.OpenURL ("https://blog.example/the-dark-side-spinoff/");
	}

	public void open_steam_in_browser()
	{
		Application.OpenURL("https://workshop.example/filedetails/?id=0");
	}
	public void open_patreon_in_browser()
	{
		Application.OpenURL("https://support.example/creator");
	}


	/// <summary>
	/// Forwards both arguments to MusicMgr unchanged. Within this class, index 0 plays when the
	/// main menu shows, 2 with factor 1.1 for character creation and for inventory entry without a
	/// loot intro, and 3 with factor 1.0 for NPC screens.
	/// </summary>
	public void play_function_music(int index,float adj_factor)
	{
		Music_mgr.play_function_music (index,adj_factor);
	}


	/// <summary>
	/// Same pass-through for ambience tracks. Music_mgr is cached on the first Update, so neither
	/// call works before that.
	/// </summary>
	public void play_ambience_music(int index)
	{
		Music_mgr.play_ambience_music (index);
	}


	public void YES_cinematics_clicked()
	{
		// Acts only while MainMenuHandler is waiting for the cinematics answer, so a y key or a
		// click after the panel has closed does nothing.
		if (GetComponent<MainMenuHandler>().waiting_on_cinematics_confirm)
		{
			GetComponent<MainMenuHandler>().ConfirmCinematicsPanel.SetActive (false);
			GetComponent<MainMenuHandler>().waiting_on_cinematics_confirm = false;
			// Keys are blocked before the canvases change.
			change_key_state ("no longer keys accepted");
			clear_all_canvases();

			// Requests 20 frames per second, which set_framerate scales by CPUusage.
			GetComponent<SceneManagement>().set_framerate(20);

			// The prologue is prepared before its canvas is switched on.
			GetComponent<CinematicsManager> ().show_prologue ();
			CinematicCanvas.SetActive (true);
		}
	}


	public void NO_cinematics_clicked()
	{
		// Same guard as the yes path. Declining goes straight into the world, forcing an empty
		// monster group and saving the party.
		if (GetComponent<MainMenuHandler>().waiting_on_cinematics_confirm)
		{
			change_key_state ("no longer keys accepted");
			start_worldscene (true,true);
		}
	}


	public void ask_for_cinematic_choice()
	{
		// Clears every canvas and lets MainMenuHandler set up the question panel. It then
		// reactivates the main menu canvas that holds the panel before allowing the y and n
		// bindings.
		clear_all_canvases ();
		GetComponent<MainMenuHandler>().ask_for_cinematics_choice ();
		MainmenuCanvas.SetActive (true);
		change_key_state ("cinematics confirm");
	}


	public void start_worldscene(bool force_empty_monstergroup, bool save_party)
	{
		change_key_state ("no longer keys accepted");
		// Stored rather than passed on, because the world is entered in
		// complete_post_save_startworldscene_routines, which takes no arguments.
		on_world_entry_force_empty_monstergroup = force_empty_monstergroup;

		CinematicCanvas.SetActive (false);

		if (save_party)	{
			// Marks this save as not coming from the options menu before any save routine runs.
			settings.regular_save_from_options_menu = false;
			if ( (!settings.slow_saving) | true ) {
				// The quick save runs to completion here, and the world entry follows directly
				// within the same call.
				settings.save_all_partydata_quick(false);
				complete_post_save_startworldscene_routines ();
			}
			else {
				settings.save_all_partydata_stepbystep_DONTUSE(0,0);
			}
		}
		else {
			complete_post_save_startworldscene_routines ();
		}
	}


	public void complete_post_save_startworldscene_routines()
	{
		// Clears the random-map used list on every world entry along this path, and flags the
		// party to delay its next map mood before the map loads.
		settings.clear_rdm_map_used_list ();
		party.delay_next_mapmood = true;
		clear_all_canvases();
		// Only MapCanvas is left active when enter_world runs.
		MapCanvas.SetActive(true);
		enter_world (on_world_entry_force_empty_monstergroup);
	}


	public void clear_achievements_and_specialtag()
	{
		settings.clear_achievements_and_specialtag ();
	}


	public void exit_endfightresult_screen()
	{
		// Hides the defeat panel and stops the game over sound, then returns to the main menu
		// through return_from_worldview.
		FightScene_mgr.FightEndfightDefeatPanel.SetActive (false);
		Music_mgr.stop_gameover_sound ();
		return_from_worldview ();
	}


	public void return_from_worldview()
	{
		// Hides all canvases and popup panels and lets MainMenuHandler reset its own view.
		// show_mainmenu then brings the menu back and sets the main menu key state.
		clear_all_canvases();
		GetComponent<PopupManager>().hide_all_panels();
		GetComponent<MainMenuHandler>().return_to_mainmenu();
		show_mainmenu();
	}


	public void set_safety_key_state()
	{
		// "*** transition" is listed by no binding, so between this call and the next state change
		// only tab reacts.
		change_key_state ("*** transition");
	}


	void enter_world(bool force_empty_monstergroup)
	{
		set_safety_key_state ();
		// Reloads the party's stored map and position. The fourth argument is the force-empty
		// flag, and the last is false here but true on the return paths from dialogue, inventory
		// and fights.
		WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load( party.currentmap, party.posx, party.posy, force_empty_monstergroup, false);
	}

	public void clear_all_canvases()
	{
		// Switches off every screen canvas except PopupCanvas and WoodenbackgroundCanvas; callers
		// then activate the one they need.
		OptionsCanvas.SetActive (false);
		CreditsCanvas.SetActive (false);
		HelpCanvas.SetActive (false);
		InventoryCanvas.SetActive (false);
		NPCCanvas.SetActive (false);
		MainmenuCanvas.SetActive (false);
		FightCanvas.SetActive (false);
		MapCanvas.SetActive (false);
		CharGenCanvas.SetActive (false);
		CinematicCanvas.SetActive(false);
	}


	public void return_from_options()
	{
		// Options are saved first and then reread by WorldInput, so the world picks up changed
		// settings on every return path.
		settings.save_overarching_data(false);

		WorldMgr.GetComponent<WorldInput> ().read_options ();

		// For "fight", only the save and the reread above take place, and no screen changes.
		if (where_did_optionsmenu_get_called_from.Equals("mainmenu")) {
			show_mainmenu ();
		}
		else if (where_did_optionsmenu_get_called_from.Equals("worldmap")) {
			// Blocks keys, hides options and redraws the player pictures, then queues "map options
			// cover" to take effect at the start of the next Update.
			set_safety_key_state ();
			OptionsCanvas.SetActive(false);
			WorldMgr.GetComponent<WorldInput> ().refresh_playerpics ();
			slow_change_key_state ("map options cover");
		}
		else if (where_did_optionsmenu_get_called_from.Equals("fight")) {

		}
	}


	public void go_to_DIM_TAKER_from_Dialogue(int NPCid)
	{
		// The dialogue-to-inventory entries share one order: block keys, clear canvases, open the
		// inventory canvas, set the return target to the world map, clear the fight flag, prepare
		// the inventory handler, show its panels, then queue the next key state.
		set_safety_key_state ();
		clear_all_canvases ();
		InventoryCanvas.SetActive (true);
		where_did_inventory_get_called_from = "worldmap";

		Inv_mgr.am_I_in_fight = false;

		// The two booleans differ between these entries: false, true for the taker, true, false
		// for the trader, and false, false for the regular shop.
		Inv_mgr.prepare_for_shopentry( NPCid, false,true);
		// The restock button is hidden for the taker and the trader. For the regular shop it shows
		// only while settings.god_restock is true.
		Inv_mgr.GodRestockBtn.SetActive (false);
		Inv_mgr.show_dim_taker_panels_and_kickoff ();

		slow_change_key_state ("dim take view");
	}


	public void go_to_DIM_TRADER_from_Dialogue(int NPCid)
	{
		set_safety_key_state ();
		clear_all_canvases ();
		InventoryCanvas.SetActive (true);
		where_did_inventory_get_called_from = "worldmap";

		Inv_mgr.am_I_in_fight = false;

		Inv_mgr.prepare_for_shopentry( NPCid, true,false);
		Inv_mgr.GodRestockBtn.SetActive (false);
		Inv_mgr.show_dim_trader_panels_and_kickoff ();

		slow_change_key_state ("dim trade view");
	}


	public void go_to_SHOP_from_Dialogue(int NPCid)
	{
		bool debug_restock_switch = true;

		set_safety_key_state ();
		clear_all_canvases ();
		InventoryCanvas.SetActive (true);
		where_did_inventory_get_called_from = "worldmap";

		Inv_mgr.am_I_in_fight = false;

		Inv_mgr.prepare_for_shopentry( NPCid, false,false);

		Inv_mgr.GodRestockBtn.SetActive (settings.god_restock == debug_restock_switch);

		// Unlike the other dialogue entries, this one queues no key state after starting the shop
		// view.
		Inv_mgr.initiate_shopview ();
	}


	public void go_to_BOOKSTORE_from_Dialogue(int NPCid)
	{
		set_safety_key_state ();
		clear_all_canvases ();
		InventoryCanvas.SetActive (true);
		where_did_inventory_get_called_from = "worldmap";

		Inv_mgr.am_I_in_fight = false;

		// The bookstore and crafting reuse the inventory canvas. Their leave keys go through
		// Inv_mgr.check_for_return_from_inventory rather than straight back to dialogue.
		Inv_mgr.prepare_for_bookstore( NPCid);
		Inv_mgr.show_bookstore_panels_and_kickoff ();

		slow_change_key_state ("bookstore");
	}


	public void go_to_CRAFT_from_Dialogue(int NPCid)
	{
		set_safety_key_state ();
		clear_all_canvases ();
		InventoryCanvas.SetActive (true);
		where_did_inventory_get_called_from = "worldmap";

		Inv_mgr.am_I_in_fight = false;

		Inv_mgr.prepare_for_crafting (NPCid);
		Inv_mgr.show_enhancer_panels_and_kickoff ();

		slow_change_key_state ("craft view");
	}


	public void go_to_NPCdialogue(int NPCid)
	{
		set_safety_key_state ();
		clear_all_canvases ();
		// Music index 3 goes with NPC screens; the same call is made when breaking off an arena
		// fight back to the arena NPC.
		play_function_music (3, 1.0f);
		NPCCanvas.SetActive (true);
		GetComponent<NPCScreenHandler> ().initiate_dialoguescreen_and_show_welcome (NPCid);

		// The dialogue key state takes effect on the next Update, after the welcome screen has
		// been set up.
		slow_change_key_state ("dialogue");
	}


	public void do_fightsurrender_load()
	{
		// Clears the arena flag and shows the map canvas, then lets WorldInput run its load button
		// logic.
		change_key_state ("no longer keys accepted");
		FightScene_mgr.this_is_MIN_based_specialarena = false;
		clear_all_canvases ();
		MapCanvas.SetActive (true);
		WorldMgr.GetComponent<WorldInput> ().load_Btn_clicked ();
	}


	public void return_from_NPCdialogue()
	{
		change_key_state ("no longer keys accepted");
		FightScene_mgr.this_is_MIN_based_specialarena = false;
		clear_all_canvases ();
		MapCanvas.SetActive (true);
		// Re-enters the stored map and position with the last argument true. This is the same call
		// used when leaving the inventory for the world map and when leaving a fight without loot.
		WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load(party.currentmap, party.posx, party.posy, false,true);
	}


	public void go_to_end_fight()
	{
		// Every cinematic method below follows the same order: block keys, clear canvases, let
		// CinematicsManager prepare one sequence, and only then activate CinematicCanvas, so the
		// canvas stays off until its contents are set.
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_endfight ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_Zalaan_monologue()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_Zalaan_monologue ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_druid_meets_archmage()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_druid_meets_archmage ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_Bracya_to_Tartessos()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Bracya_to_Tartessos ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_Tartessos_to_castle()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Tartessos_to_castle ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_Tartessos_to_Bracya()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Tartessos_to_Bracya ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_Tartessos_to_sandy_isles()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Tartessos_to_sandy_isles ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_Sandy_isles_to_Tartessos()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Sandy_isles_to_Tartessos ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_travel_castle_to_Tartessos()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_castle_to_Tartessos ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_castleescort()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_tothecastle ();
		CinematicCanvas.SetActive (true);
	}

	public void go_to_horseisland()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_Tartessos_to_horseisland ();
		CinematicCanvas.SetActive (true);
	}

	public void go_back_from_horseisland()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_travel_horseisland_to_Tartessos ();
		CinematicCanvas.SetActive (true);
	}

	public void go_to_Wortasarrival()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_to_Wortasarrival ();
		CinematicCanvas.SetActive (true);
	}

	public void go_to_fleeingchaos()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_chapter3fleeingchaos ();
		CinematicCanvas.SetActive (true);
	}

	public void go_to_prisonbreak()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_chapter3prisonbreak ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_epilogue()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_epilogue ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_aftermath()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_aftermath ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_elf_revival()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_elf_revival ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_first_node()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_first_node ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_second_node()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		// Places the party at fixed coordinates on a fixed map and loads it directly, without a
		// cinematic. The teleport sound plays, monster groups are cleared, and the map is entered
		// with the force-empty argument true and the last argument false.
		party.posx = 219;
		party.posy = 219;
		party.currentmap = 90;
		MapCanvas.SetActive (true);
		Music_mgr.play_spell_sound ("teleport");
		WorldMgr.GetComponent<WorldInput> ().clearmonstergroups ();
		WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load (party.currentmap, party.posx, party.posy, true,false);
	}

	public void go_to_druid_shrine()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		// Same pattern as go_to_second_node, with a different fixed position and map.
		party.posx = 128;
		party.posy = 122;
		party.currentmap = 82;
		MapCanvas.SetActive (true);
		Music_mgr.play_spell_sound ("teleport");
		WorldMgr.GetComponent<WorldInput> ().clearmonstergroups ();
		WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load (party.currentmap, party.posx, party.posy, true,false);
	}


	public void go_to_first_node_corruption()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_first_node_corruption ();
		CinematicCanvas.SetActive (true);
	}


	public void go_to_second_node_corruption()
	{
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		GetComponent<CinematicsManager>().show_second_node_corruption ();
		CinematicCanvas.SetActive (true);
	}


	void go_to_inventory(int pl, bool shophere,bool loothere,bool without_lootintro,bool am_I_in_fight)
	{
		// Private worker for the two public inventory entries. Both callers set
		// where_did_inventory_get_called_from, and this method sets it again from am_I_in_fight,
		// so that flag decides the value.
		change_key_state ("no longer keys accepted");
		clear_all_canvases ();
		// Inventory music starts here only when no loot intro is shown first.
		if (without_lootintro) {
			play_function_music (2, 1.1f);
		}

		InventoryCanvas.SetActive (true);
		if (am_I_in_fight) {
			where_did_inventory_get_called_from = "fight";
		}
		else {
			where_did_inventory_get_called_from = "worldmap";
		}

		// All five arguments go to the inventory handler unchanged; pl is the party member whose
		// stats view opens.
		Inv_mgr.change_player_and_initiate_stats_view ( pl,shophere,loothere,without_lootintro,am_I_in_fight);
	}


	public void go_to_fight_scene(List<int> mtypes,List<int> spawnerIDs,bool sp_regenerates,List<int> map_obstaclefeatures, Int2 map_floor_tile,Int2 party_highlight, Int2 monster_highlight)
	{
		// Map encounters switch off only the map canvas. The defeat panel, arena flag and end
		// fight flag are reset before the arena is built.
		change_key_state ("no longer keys accepted");
		MapCanvas.SetActive(false);
		FightCanvas.SetActive(true);
		FightScene_mgr.FightEndfightDefeatPanel.SetActive (false);
		FightScene_mgr.this_is_MIN_based_specialarena = false;
		FightScene_mgr.this_is_endfight = false;
		// Arguments are passed on in a different order from this method's own: obstacle features
		// come second and spawner IDs third. The last argument is false, as for every fight except
		// the end fight.
		FightScene_mgr.setup_fight_and_arena(mtypes, map_obstaclefeatures, spawnerIDs, sp_regenerates, map_floor_tile, party_highlight, monster_highlight, false);


	}


	public void go_to_NPCfight_from_dialogue(string mgroupname)
	{
		change_key_state ("no longer keys accepted");
		NPCCanvas.SetActive (false);
		CinematicCanvas.SetActive (false);
		MapCanvas.SetActive(false);
		FightCanvas.SetActive(true);
		FightScene_mgr.FightEndfightDefeatPanel.SetActive (false);
		FightScene_mgr.this_is_MIN_based_specialarena = false;
		FightScene_mgr.this_is_endfight = false;

		// Unlike the map encounter path, fights started from dialogue or cinematics also hide the
		// result, help, tactics, log and loading panels left over from an earlier fight.
		FightScene_mgr.FightResultPanel.SetActive(false);
		FightScene_mgr.FightHelpPanel.SetActive(false);
		FightScene_mgr.AutoTacticsPanel.SetActive(false);
		FightScene_mgr.FightLogPopPanel.SetActive(false);
		FightScene_mgr.LoadingPopupPanel.SetActive(false);

		// Passes a one-element list holding the monster group index for the given name, an empty
		// obstacle list, the spawner list [0], the regenerate flag true and the floor tile (12,
		// 28). create_intlist returns a new list on each call, so the two lists are separate
		// objects.
		FightScene_mgr.setup_fight_and_arena(create_intlist(FightScene_mgr.mon_ref.give_monstergrouptype_index(mgroupname)), new List<int> (), create_intlist (0), true, new Int2 (12, 28), new Int2 (0, 0), new Int2 (0, 0),false);
	}


	public void go_to_endfight_from_cinematic()
	{
		change_key_state ("no longer keys accepted");
		Music_mgr.stop_music();
		Music_mgr.set_ambience_music_to_void();
		NPCCanvas.SetActive (false);
		CinematicCanvas.SetActive (false);
		MapCanvas.SetActive(false);
		FightCanvas.SetActive(true);
		FightScene_mgr.FightEndfightDefeatPanel.SetActive (false);
		FightScene_mgr.this_is_MIN_based_specialarena = false;
		// Marks this fight as the end fight, after music and ambience have been stopped.
		FightScene_mgr.this_is_endfight = true;

		FightScene_mgr.FightResultPanel.SetActive(false);
		FightScene_mgr.FightHelpPanel.SetActive(false);
		FightScene_mgr.AutoTacticsPanel.SetActive(false);
		FightScene_mgr.FightLogPopPanel.SetActive(false);
		FightScene_mgr.LoadingPopupPanel.SetActive(false);

		// Passes empty monster, obstacle and spawner lists, the floor tile (12, 30 + 300 - 1) =
		// (12, 329), and true as the last argument.
		FightScene_mgr.setup_fight_and_arena(new List<int> (), new List<int> (), new List<int> (), false, new Int2 (12, 30+300-1), new Int2 (0, 0), new Int2 (0, 0),true);
	}


	public void go_to_arenafight_from_NPC(int NPC_ID, NPCArenaAddon.arenastats thearenastats, int challenge_ID,List<int> theplayers_if_restricted, int godarenachallenge)
	{
		change_key_state ("no longer keys accepted");
		NPCCanvas.SetActive (false);
		MapCanvas.SetActive(false);
		FightCanvas.SetActive(true);
		FightScene_mgr.FightEndfightDefeatPanel.SetActive (false);
		// Arena fights set the special arena flag to true; every other fight entry and the
		// dialogue return path clear it. The arena manager builds this fight, not
		// setup_fight_and_arena.
		FightScene_mgr.this_is_MIN_based_specialarena = true;
		FightScene_mgr.this_is_endfight = false;

		FightScene_mgr.FightResultPanel.SetActive(false);
		FightScene_mgr.FightHelpPanel.SetActive(false);
		FightScene_mgr.AutoTacticsPanel.SetActive(false);
		FightScene_mgr.FightLogPopPanel.SetActive(false);
		FightScene_mgr.LoadingPopupPanel.SetActive(false);

		FightScene_mgr.arenaMgr.prepare_arena_challenge (NPC_ID, thearenastats,  challenge_ID,theplayers_if_restricted,godarenachallenge);
	}


	public void breakoff_arenafight_and_back_to_arenaNPC()
	{
		change_key_state ("no longer keys accepted");

		// The arena manager restores the party's stats first, whatever the result, on both
		// break-off paths.
		FightScene_mgr.arenaMgr.return_party_stats_after_whatever_result ();

		clear_all_canvases ();
		play_function_music (3,1.0f);
		NPCCanvas.SetActive (true);
		// Reopens the NPC screen and presses its arena button again, so the party is back in the
		// arena menu.
		GetComponent<NPCScreenHandler>().ArenaBtn_clicked();
	}

	public void breakoff_arenafight_and_back_to_map()
	{
		change_key_state ("no longer keys accepted");
		// Stops music and all sounds, passing true, and clears the arena flag before returning to
		// the map through return_from_NPCdialogue.
		Music_mgr.stop_music ();
		Music_mgr.stop_all_sounds(true);
		FightScene_mgr.this_is_MIN_based_specialarena = false;

		FightScene_mgr.arenaMgr.return_party_stats_after_whatever_result ();

		return_from_NPCdialogue ();
	}


	public void noloot_exitfromfight()
	{
		change_key_state ("no longer keys accepted");
		FightCanvas.SetActive (false);
		MapCanvas.SetActive (true);
		// The test is: any of quests 10, 11 or 12 reports fulfilled, and the party is on map 2.
		// The non-short-circuit | and & evaluate all three lookups and the map check every time.
		if ( ( (party.what_is_queststatus(10).Equals("fulfilled")) |
			   (party.what_is_queststatus(11).Equals("fulfilled")) | 
			   (party.what_is_queststatus(12).Equals("fulfilled"))	) & party.currentmap == 2) {
			// When it holds, the map is reloaded with monster groups cleared and an empty group
			// forced. Otherwise the normal return with the last argument true is used.
			Music_mgr.play_spell_sound ("teleport");
			WorldMgr.GetComponent<WorldInput> ().clearmonstergroups ();
			WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load (party.currentmap, party.posx, party.posy, true,false);
		}
		else {
			WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load(party.currentmap, party.posx, party.posy, false,true);
		}
	}


	public void go_to_inventory_from_worldview(int pl, bool shophere, bool loothere,bool without_lootintro)
	{
		change_key_state ("no longer keys accepted");
		// Sets the return target before go_to_inventory, which sets it again from its false fight
		// flag.
		where_did_inventory_get_called_from = "worldmap";
		go_to_inventory (pl,shophere,loothere,without_lootintro,false);
	}


	public void go_to_inventory_from_fightview(int pl, bool shophere = false, bool loothere = false)
	{
		change_key_state ("no longer keys accepted");
		where_did_inventory_get_called_from = "fight";
		// From a fight the loot intro is always skipped and the fight flag is true, so
		// return_from_inventory takes its fight branch.
		go_to_inventory (pl,shophere,loothere,true,true);
	}


	public void return_from_inventory()
	{
		// Each branch blocks keys, clears canvases and reopens the screen that opened the
		// inventory. The fight branch also lets FightSceneManagement restore its state and
		// restarts the fight music.
		if (where_did_inventory_get_called_from.Equals("worldmap")) {
			change_key_state ("no longer keys accepted");
			clear_all_canvases ();
			MapCanvas.SetActive (true);
			WorldMgr.GetComponent<WorldInput> ().enter_tilemap_as_load (party.currentmap, party.posx, party.posy, false,true);

		}
		else if (where_did_inventory_get_called_from.Equals ("fight")) {
			change_key_state ("no longer keys accepted");
			clear_all_canvases ();
			FightCanvas.SetActive (true);
			FightScene_mgr.return_from_inventory ();
			Music_mgr.play_fight_music();
		}
	}


	public void CharGenCancelBtn_clicked()
	{
		// Shows the main menu first, then lets MainMenuHandler return to its main view. Both the
		// creation cancel confirmation and the fixed-party cancel key end up here.
		show_mainmenu ();
		GetComponent<MainMenuHandler>().return_to_mainmenu();
	}


	//options from mainmenu
	void hide_all_canvases_and_mainmenupanel_but_keep_mainmenu()
	{
		OptionsCanvas.SetActive (false);
		CreditsCanvas.SetActive (false);
		HelpCanvas.SetActive (false);
		InventoryCanvas.SetActive (false);
		NPCCanvas.SetActive (false);
		FightCanvas.SetActive (false);
		MapCanvas.SetActive (false);
		// Differs from clear_all_canvases only in leaving MainmenuCanvas as it is and hiding
		// MainmenuPanel instead, so sub-screens open over the menu background.
		MainmenuPanel.SetActive (false);
		CharGenCanvas.SetActive (false);
		CinematicCanvas.SetActive(false);
	}


	public void go_to_godoptionsmenu_from_mainmenu()
	{
		// The return target must be set before show_godoptions and show_options receive it as an
		// argument.
		where_did_optionsmenu_get_called_from = "mainmenu";
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		OptionsCanvas.SetActive (true);
		GetComponent<OptionsHandler>().show_godoptions(0,where_did_optionsmenu_get_called_from);
		change_key_state ("main menu god options");
	}


	public void go_to_godoptionsmenu_from_worldmap()
	{
		where_did_optionsmenu_get_called_from = "worldmap";
		// From the world map no canvas is cleared; the options canvas opens over the map.
		OptionsCanvas.SetActive (true);
		GetComponent<OptionsHandler>().show_godoptions(0,where_did_optionsmenu_get_called_from);
		change_key_state ("world god options");
	}


	//options from mainmenu
	public void go_to_optionsmenu_from_mainmenu()
	{
		where_did_optionsmenu_get_called_from = "mainmenu";
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		OptionsCanvas.SetActive (true);
		GetComponent<OptionsHandler>().show_options(0,where_did_optionsmenu_get_called_from);
		change_key_state ("main menu options");
	}


	//options from dungeon
	public void go_to_optionsmenu_from_worldmap()
	{
		where_did_optionsmenu_get_called_from = "worldmap";
		OptionsCanvas.SetActive (true);
		GetComponent<OptionsHandler>().show_options(0,where_did_optionsmenu_get_called_from);
		change_key_state ("world options");
	}


	public void show_mainmenu()
	{
		// The canvas is switched on before its siblings and panel are hidden, and the panel is
		// then shown again. The result is the main menu canvas and panel visible with every other
		// screen canvas off.
		MainmenuCanvas.SetActive (true);
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		play_function_music (0, 1.0f);
		MainmenuPanel.SetActive (true);
		GetComponent<MainMenuHandler>().check_to_show_exitbtn();
		change_key_state ("main menu");	
	}


	public void show_credits()
	{
		set_safety_key_state ();
		Music_mgr.play_turnpage_sound ();
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		CreditsCanvas.SetActive (true);
		// The exit button is hidden while credits or help are open.
		GetComponent<MainMenuHandler>().ExitAppBtn.SetActive (false);
		GetComponent<CreditsHandler> ().show_credits (1);
		change_key_state ("credits");
	}


	public void show_fixed_party_challenges()
	{
		// Keys are blocked and 20 frames per second requested before the challenge list opens.
		change_key_state ("no longer keys accepted");
		Music_mgr.play_turnpage_sound();
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		play_function_music (2, 1.1f);
		CharGenCanvas.SetActive (true);
		GetComponent<SceneManagement> ().set_framerate (20);
		GetComponent<CharCreationHandler> ().show_fixed_party_challenges();
	}


	public void start_with_default_party()
	{
		change_key_state ("no longer keys accepted");
		// Keys are blocked while CharCreationHandler creates the default party and continues.
		GetComponent<CharCreationHandler> ().create_default_party_and_continue ();

	}


	public void prepare_mainmenu_achievementview()
	{
		WorldMgr.GetComponent<LogViewManager> ().prepare_MainAchievementView ();
	}


	List<Int2> create_Int2list(params int[] intlist) {
		// Pairs up the arguments: (1, 2, 3, 4) gives [(1, 2), (3, 4)]. With an odd count the last
		// value stays in first_crl and is never added, so (1, 2, 3) gives [(1, 2)]. No arguments
		// give an empty list.
		result_crl = new List<Int2>();
		first_crl = 0;

		doing_first_crl = true;
		foreach (int i in intlist) {
			if (doing_first_crl) {
				first_crl = i;
			}
			else {
				result_crl.Add (new Int2 (first_crl, i));
			}
			// Alternates between storing the first half of a pair and adding the finished pair.
			doing_first_crl = !doing_first_crl;
		}
		return result_crl;
	}
		

	List<int> create_intlist(params int[] intlist) {
		// Copies the arguments into a new list; create_intlist(5) gives [5].
		result_cil = new List<int>();
		foreach (int i in intlist) {
				result_cil.Add (i);
		}
		return result_cil;
	}


	List<string> create_list(params string[] stringlist) {
		// Copies the arguments into a new list of strings, in order.
		result_cl = new List<string>();
		foreach (string i in stringlist) {
			result_cl.Add (i);
		}
		return result_cl;
	}


	public void show_character_creation(bool solo_party)
	{
		change_key_state ("no longer keys accepted");
		Music_mgr.play_turnpage_sound();
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		play_function_music (2, 1.1f);
		CharGenCanvas.SetActive (true);
		// Feats are initialised before the creation start screen resets and shows, and the frame
		// rate request comes last.
		GetComponent<CharCreationHandler> ().initiate_feats ();
		GetComponent<CharCreationHandler> ().reset_and_show_charcreation_start(solo_party);
		GetComponent<SceneManagement> ().set_framerate (20);
	}
		

	public void show_bosshelp()
	{
		set_safety_key_state ();
		Music_mgr.play_turnpage_sound();
		GetComponent<MainMenuHandler>().ExitAppBtn.SetActive (false);
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		HelpCanvas.SetActive (true);
		// The bosshelp flag is set before the page is shown. The two help routes use different key
		// states, bosshelp and tutorial, and escape or b from either leads back to show_mainmenu.
		GetComponent<HelpHandler>().is_this_bosshelp = true;
		GetComponent<HelpHandler>().show_bosshelp (1);
		change_key_state ("bosshelp");
	}


	public void show_help()
	{
		set_safety_key_state ();
		Music_mgr.play_turnpage_sound();
		GetComponent<MainMenuHandler>().ExitAppBtn.SetActive (false);
		hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
		HelpCanvas.SetActive (true);
		GetComponent<HelpHandler>().is_this_bosshelp = false;
		GetComponent<HelpHandler>().show_help (1);
		change_key_state ("tutorial");
	}


	void start_mainmenu()
	{
		show_mainmenu ();
		// After the menu shows, the small load screen image stays on, the big one off, and the
		// loading text is hidden. Then 50 frames per second is requested, scaled by CPUusage.
		Loadscreenimage_small.SetActive(true);
		Loadscreenimage_big.SetActive(false);
		LoadingText.SetActive (false);

		// This is the frame rate request in effect until a later screen asks for another.
		GetComponent<SceneManagement> ().set_framerate (50);
	}


	void record_keypress()
	{
		// Called as the first action of nearly every handled binding. The latch stops later
		// bindings in the same scan, and any open key hint popup closes because a key has been
		// acted on.
		reacted = true;
		if (GetComponent<PopupManager> ().are_keybindings_showing ()) {
			GetComponent<PopupManager> ().hide_keybindings_panel ();
		}
	}


	void Update () 
	{
		

		// Input handling runs only after the first-frame setup. It sits above the setup block, so
		// on the very first frame it is skipped entirely.
		if (initiated) {
			// A queued state is applied before keys are read, so the new screen's bindings can
			// react from this frame on.
			if (!delayed_key_state.Equals (string.Empty)) {
				change_key_state (delayed_key_state);
				delayed_key_state = string.Empty;
			}

		
			// Input.anyKey is true while any key is held, so the scan runs on every such frame,
			// but only bindings whose key went down this frame (GetKeyDown) can act.
			if (Input.anyKey ) {
				reacted = false;

				// Scans all bindings in list order. A binding must be active, the latch must still
				// be clear, and its allowed states must contain ALL or the current key_state.
				// Shift bindings need Shift held and all others need it released, so one key can
				// do two things.
				foreach (KeyBindingClass one_binding in keybindings)	{
					if (one_binding.is_active == true) {
						if (		
							(!reacted	)	   
							&	(   (one_binding.allowed_situations.Contains("ALL") | (one_binding.allowed_situations.Contains(key_state)))	)
						) {
							//eval if shift is pressed and needed
							if (one_binding.includes_shift) {
								// Either Shift key counts.
								if (Input.GetKeyDown (one_binding.current_key) & ( Input.GetKey (KeyCode.LeftShift) | Input.GetKey (KeyCode.RightShift))) {
									// Runs pass true, true plus a direction to
									// DIRBtn_clicked_detail; plain moves pass false as the second
									// flag. Right is +1 on the first axis and up is +1 on the
									// second.
									if (one_binding.effect_name.Equals ("run right")) {
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,true,1, 0);
										record_keypress ();
									}
									else if (one_binding.effect_name.Equals ("run left")) {
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,true,-1, 0);
										record_keypress ();
									}
									else if (one_binding.effect_name.Equals ("run up")) {
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,true,0, 1);
										record_keypress ();
									}
									else if (one_binding.effect_name.Equals ("run down")) {
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,true,0, -1);
										record_keypress ();
									}
									else if (one_binding.effect_name.Equals ("prev closed quest")) {
										// In these branches record_keypress comes before the
										// handler, so the latch is already set if the handler
										// changes key_state.
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.closedquest_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals ("next closed quest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.closedquest_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals ("prev NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals ("next NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals ("foe-10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigMinus_clicked();
									}
									else if (one_binding.effect_name.Equals ("foe+10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigPlus_clicked();
									}
									else if (one_binding.effect_name.Equals ("prev NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals ("next NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals ("foe-10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigMinus_clicked();
									}
									else if (one_binding.effect_name.Equals ("foe+10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigPlus_clicked();
									}
									else if (one_binding.effect_name.Equals ("ach-10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_BigMinus_clicked();
									}
									else if (one_binding.effect_name.Equals ("ach+10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_BigPlus_clicked();
									}
									else if (one_binding.effect_name.Equals ("fight all auto")) {
										record_keypress ();
										FightScene_mgr.safe_key_call_for_ALL_auto ();
									}
									else if (one_binding.effect_name.Equals ("log page-10")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_10minus_click ();
									}
									else if (one_binding.effect_name.Equals ("log page+10")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_10plus_click ();
									}
								}
							}
							//eval if shift is not pressed and needed
							else {
								// The non-Shift dispatch. Every branch tests the effect name as an
								// exact string, and an effect with no branch here does nothing and
								// leaves the latch clear.
								if (Input.GetKeyDown (one_binding.current_key) & !(Input.GetKey (KeyCode.LeftShift) | Input.GetKey (KeyCode.RightShift))) {
									//**********************************
									//global
									//
									//
									//*******************************
									if (one_binding.effect_name.Equals ("toggle_keyhints")) {
										// The tab toggle sets the latch itself instead of calling
										// record_keypress. record_keypress would close the popup
										// first, the check below would then find it hidden and
										// rebuild it, and tab could never close it.
										reacted = true;
										if (GetComponent<PopupManager> ().are_keybindings_showing ()) {
											GetComponent<PopupManager> ().hide_keybindings_panel ();
										} 
										else {
											// The first time tab is used, the setting is saved at
											// once.
											if (!settings.used_tab_before) {
												settings.used_tab_before = true;
												settings.save_overarching_data (false);
											}

											// Other popups are closed before the hint list is
											// built.
											GetComponent<PopupManager> ().hide_all_panels ();
											List<string> sideLeftList = new List<string> ();
											List<string> sideRightList = new List<string> ();
											// Builds two parallel columns, labels on the left and
											// keys on the right, from every active binding allowed
											// in the current state. Several families of keys are
											// folded into one row each.
											foreach (KeyBindingClass oneoutput in keybindings) {
												if ((oneoutput.is_active) && ((oneoutput.allowed_situations.Contains ("ALL")) || (oneoutput.allowed_situations.Contains (key_state)))) {
													// Shift bindings show as "SH+" and the key. The four
													// arrow run entries become one RUN row, keyed on the
													// right arrow, and the other three are skipped.
													if (oneoutput.includes_shift) {
														if (oneoutput.display_purpose.Equals ("run right") & oneoutput.current_key.Equals ("right")) {
															sideLeftList.Add ("RUN");
															sideRightList.Add ("SH+ARR.");
														} else if (oneoutput.display_purpose.Equals ("run left") & oneoutput.current_key.Equals ("left") |
														    oneoutput.display_purpose.Equals ("run up") & oneoutput.current_key.Equals ("up") |
														    oneoutput.display_purpose.Equals ("run down") & oneoutput.current_key.Equals ("down")) {
															//this is already covered by right; skip
														} else {
															sideLeftList.Add (oneoutput.display_purpose.ToUpper ());
															sideRightList.Add ("SH+" + oneoutput.current_key.ToUpper ());
														}
																
													}
													//TAB! ALWAYS ON (AND DOUBLED IN THIS ONE CASE
													else if (oneoutput.display_purpose.Equals ("show keys") & oneoutput.current_key.Equals ("tab")) {
														// The tab binding adds three rows, show keys, hide
														// keys and hide popups, all on TAB.
														sideLeftList.Add ("SHOW KEYS");
														sideRightList.Add ("TAB");
														//list up in both cases, showing and hiding + escape because we escape to hide too
														sideLeftList.Add ("HIDE KEYS");
														sideRightList.Add ("TAB");

														sideLeftList.Add ("HIDE POPUPS");
														sideRightList.Add ("TAB");
													} 
													else {
														// The keypad act keys fold into one ACT row keyed on
														// [6]. The arrow act and move keys fold into one row
														// each, keyed on the right arrow.
														if (oneoutput.display_purpose.Equals ("act right") & oneoutput.current_key.Equals ("[6]")) {
															sideLeftList.Add ("ACT");
															sideRightList.Add ("N_PAD 2468");
														} else if (oneoutput.display_purpose.Equals ("act left") & oneoutput.current_key.Equals ("[4]") |
														    oneoutput.display_purpose.Equals ("act up") & oneoutput.current_key.Equals ("[8]") |
														    oneoutput.display_purpose.Equals ("act down") & oneoutput.current_key.Equals ("[2]")) {	
															//this is already covered by right; skip
														} else if (oneoutput.display_purpose.Equals ("act right") & oneoutput.current_key.Equals ("right")) {
															sideLeftList.Add ("ACT");
															sideRightList.Add ("ARROWS");
														} else if (oneoutput.display_purpose.Equals ("move right") & oneoutput.current_key.Equals ("right")) {
															sideLeftList.Add ("MOVE");
															sideRightList.Add ("ARROWS");
														} else if (oneoutput.display_purpose.Equals ("act left") & oneoutput.current_key.Equals ("left") |
														    oneoutput.display_purpose.Equals ("act up") & oneoutput.current_key.Equals ("up") |
														    oneoutput.display_purpose.Equals ("act down") & oneoutput.current_key.Equals ("down")) {	
															//this is already covered by right; skip
														} else if (oneoutput.display_purpose.Equals ("move left") & oneoutput.current_key.Equals ("left") |
														    oneoutput.display_purpose.Equals ("move up") & oneoutput.current_key.Equals ("up") |
														    oneoutput.display_purpose.Equals ("move down") & oneoutput.current_key.Equals ("down")) {	
															//this is already covered by right; skip
														} else if (oneoutput.current_key.Equals ("1") & !oneoutput.allowed_situations.Contains ("load game menu") & !oneoutput.allowed_situations.Contains ("new game menu") & !oneoutput.allowed_situations.Contains ("char creation roll") & !oneoutput.allowed_situations.Contains ("fightturn view")) {
															// C# gives & higher precedence than |, so each
															// multi-line condition here reads as an or of
															// and-groups. Digit 1 outside the slot menus, the
															// roll state and the fight turn view becomes one "1
															// - 6" row under its own label, and 2 to 6 in those
															// contexts are skipped below.
															sideLeftList.Add (oneoutput.display_purpose.ToUpper ());
															sideRightList.Add ("1 - 6");
														} else if (oneoutput.current_key.Equals ("1") & (oneoutput.allowed_situations.Contains ("fightturn view"))) {
															// In the fight turn view digit 1 stands for all nine
															// quick actions, and in the roll state for all nine
															// classes.
															sideLeftList.Add ("ACTION 1-9");
															sideRightList.Add ("1 - 9");
														} else if (oneoutput.current_key.Equals ("1") & (oneoutput.allowed_situations.Contains ("char creation roll"))) {
															sideLeftList.Add (oneoutput.display_purpose.ToUpper ());
															sideRightList.Add ("1 - 9");
														} else if (oneoutput.current_key.Equals ("[1]") & (oneoutput.display_purpose.Contains ("move"))) {
															// Keypad [1] becomes a MOVE row when its label
															// contains move, or a SHOW PLAYER row in the
															// inventory views. Every other bracketed keypad key
															// from [2] to [9] is skipped further down.
															sideLeftList.Add ("MOVE");
															sideRightList.Add ("N_PAD #");
														} else if (oneoutput.current_key.Equals ("[2]") & (oneoutput.display_purpose.Contains ("run"))) {
															sideLeftList.Add ("RUN");
															sideRightList.Add ("SH+N_2468");
														} else if (oneoutput.current_key.Equals ("[1]") & (oneoutput.display_purpose.Equals ("show player"))) {
															sideLeftList.Add (oneoutput.display_purpose.ToUpper ());
															sideRightList.Add ("N_PAD 1-6");
														} else if (oneoutput.current_key.Equals ("2") & (!oneoutput.allowed_situations.Contains ("load game menu")) & (!oneoutput.allowed_situations.Contains ("new game menu")) & !oneoutput.allowed_situations.Contains ("char creation roll") |
														           oneoutput.current_key.Equals ("3") & (!oneoutput.allowed_situations.Contains ("load game menu")) & (!oneoutput.allowed_situations.Contains ("new game menu")) & !oneoutput.allowed_situations.Contains ("char creation roll") |
														           oneoutput.current_key.Equals ("4") & (!oneoutput.allowed_situations.Contains ("load game menu")) & (!oneoutput.allowed_situations.Contains ("new game menu")) & !oneoutput.allowed_situations.Contains ("char creation roll") |
														           oneoutput.current_key.Equals ("5") & (!oneoutput.allowed_situations.Contains ("load game menu")) & (!oneoutput.allowed_situations.Contains ("new game menu")) & !oneoutput.allowed_situations.Contains ("char creation roll") |
														           oneoutput.current_key.Equals ("6") & (!oneoutput.allowed_situations.Contains ("load game menu")) & (!oneoutput.allowed_situations.Contains ("new game menu")) & !oneoutput.allowed_situations.Contains ("char creation roll")) {
															//already merged with 1; do nothing in this case
														} else if (oneoutput.current_key.Equals ("2") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("3") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("4") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("5") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("6") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("7") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("8") & (oneoutput.allowed_situations.Contains ("char creation roll")) |
														           oneoutput.current_key.Equals ("9") & (oneoutput.allowed_situations.Contains ("char creation roll"))) {
															//already merged with 1 ; do nothing in this case
														} else if (oneoutput.current_key.Equals ("2") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("3") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("4") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("5") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("6") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("7") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("8") & (oneoutput.allowed_situations.Contains ("fightturn view")) |
														           oneoutput.current_key.Equals ("9") & (oneoutput.allowed_situations.Contains ("fightturn view"))) {
															//already merged with 1 ; do nothing in this case
														} else if (oneoutput.current_key.Equals ("[2]") |
														           oneoutput.current_key.Equals ("[3]") |
														           oneoutput.current_key.Equals ("[4]") |
														           oneoutput.current_key.Equals ("[5]") |
														           oneoutput.current_key.Equals ("[6]") |
														           oneoutput.current_key.Equals ("[7]") |
														           oneoutput.current_key.Equals ("[8]") |
														           oneoutput.current_key.Equals ("[9]")) {
															//already merged with 1 ; do nothing in this case
														} else {
															// Anything not folded shows its label and key in
															// upper case, for example "LEAVE" and "ESCAPE".
															sideLeftList.Add (oneoutput.display_purpose.ToUpper ());
															sideRightList.Add (oneoutput.current_key.ToUpper ());
														}
													}
												}
											}

											{
												// Centres the list vertically: (22 - n) / 2 blank
												// lines go above and (18 - n) / 2 below, with
												// integer division. With 10 rows that is 6 above and
												// 4 below. With 22 or more rows both pads are zero,
												// since the loops do not run for zero or negative
												// counts.
												string displayLeft = string.Empty;
												string displayRight = string.Empty;
												{
													int num_displayrows = sideLeftList.Count;
													for (int i = 0; i < ((22 - num_displayrows) / 2); i++) {
														displayLeft = "\n" + displayLeft;
														displayRight = "\n" + displayRight;
													}
													for (int i = 0; i < num_displayrows; i++) {
														displayLeft = displayLeft + sideLeftList [i] + "\n";
														displayRight = displayRight + sideRightList [i] + "\n";
													}
													for (int i = 0; i < ((18 - num_displayrows) / 2); i++) {
														displayLeft = displayLeft + "\n";
														displayRight = displayRight + "\n";
													}
													// Both columns go to PopupManager together. They
													// always have the same number of lines, because
													// every Add above comes in a pair.
													GetComponent<PopupManager> ().popup_KeyBindings (displayLeft, displayRight);

												}
											}
									
										}
									//**********************************
									//world: main menu
									//
									//
									//*******************************
									} 
									else if (one_binding.effect_name.Equals ("show new game menu")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().NEWGAME_MenuBtn_clicked();
									} 
									else if (one_binding.effect_name.Equals ("show load game menu")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().LOADGAME_MenuBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("exit main menu options")) {
										record_keypress ();
										// Escape in the main menu options saves and returns
										// through return_from_options, which shows the main menu
										// again for the "mainmenu" origin.
										return_from_options ();
									}
									else if (one_binding.effect_name.Equals ("next options")) {
										record_keypress ();
										GetComponent<OptionsHandler>().next_options();
									}
									else if (one_binding.effect_name.Equals ("prev options")) {
										record_keypress ();
										GetComponent<OptionsHandler>().previous_options();
									}
									else if (one_binding.effect_name.Equals ("show main menu options")) {
										record_keypress ();
										go_to_optionsmenu_from_mainmenu();
									}
									else if (one_binding.effect_name.Equals ("show main menu help")) {
										record_keypress ();
										show_help();
									}
									else if (one_binding.effect_name.Equals ("show main menu credits")) {
										record_keypress ();
										show_credits ();
									}
									else if (one_binding.effect_name.Equals ("show main menu achievements")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().show_achievements();
									}
									else if (one_binding.effect_name.Equals ("go main menu videos")) {
										record_keypress ();
										open_playthroughs_in_browser ();
									}
									else if (one_binding.effect_name.Equals ("back to main menu")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().return_to_mainmenu();
									}
									else if (one_binding.effect_name.Equals ("page+ games")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().gameslotPlusBtnclick();
									}
									else if (one_binding.effect_name.Equals ("page- games")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().gameslotMinusBtnclick();
									}
									else if (one_binding.effect_name.Equals ("yes to game overwrite")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().overwriteConfirmBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("no to game overwrite")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().overwriteCancelBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("default party")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().defaultPartyBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("create party")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().createPartyBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("fixed party")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().start_a_special_Btn_clicked();
									}
									else if (one_binding.effect_name.Equals ("load slot 0") | one_binding.effect_name.Equals("new slot 0") | one_binding.effect_name.Equals("o/write slot 0")) {
										// One branch covers the load, new and overwrite effects of
										// a slot, so the slot number follows from the key
										// whichever of those effects matched.
										record_keypress ();
										GetComponent<MainMenuHandler>().gameslot_button_clicked(0);
									}
									else if (one_binding.effect_name.Equals ("load slot 1") | one_binding.effect_name.Equals("new slot 1") | one_binding.effect_name.Equals("o/write slot 1")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().gameslot_button_clicked(1);
									}
									else if (one_binding.effect_name.Equals ("load slot 2") | one_binding.effect_name.Equals("new slot 2") | one_binding.effect_name.Equals("o/write slot 2")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().gameslot_button_clicked(2);
									}
									else if (one_binding.effect_name.Equals ("yes to cinematics")) {
										record_keypress ();
										YES_cinematics_clicked();
									}
									else if (one_binding.effect_name.Equals ("no to cinematics")) {
										record_keypress ();
										NO_cinematics_clicked();
									}

									//CHARGEN
									else if (one_binding.effect_name.Equals ("cancel creation")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().cancel_Btn_clicked();
									}
									else if (one_binding.effect_name.Equals ("reroll")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().rollBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("stop chargen cancel")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().cancel_revoke_clicked();
									}
									else if (one_binding.effect_name.Equals ("do chargen cancel")) {
										record_keypress ();
										CharGenCancelBtn_clicked();
									}
									else if (one_binding.effect_name.Contains ("choose class ")) {
										// Each class key passes the index from its effect name, 0
										// to 8.
										if (one_binding.effect_name.Equals ("choose class 0")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (0);
										} else if (one_binding.effect_name.Equals ("choose class 1")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (1);
										} else if (one_binding.effect_name.Equals ("choose class 2")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (2);
										} else if (one_binding.effect_name.Equals ("choose class 3")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (3);
										} else if (one_binding.effect_name.Equals ("choose class 4")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (4);
										} else if (one_binding.effect_name.Equals ("choose class 5")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (5);
										} else if (one_binding.effect_name.Equals ("choose class 6")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (6);
										} else if (one_binding.effect_name.Equals ("choose class 7")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (7);
										} else if (one_binding.effect_name.Equals ("choose class 8")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().ClassChoiceClicked (8);
										}
									}
									else if (one_binding.effect_name.Contains ("choose feat ")) {
										if (one_binding.effect_name.Equals ("choose feat 0")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().feat_clicked (0);
										} else if (one_binding.effect_name.Equals ("choose feat 1")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().feat_clicked (1);
										} else if (one_binding.effect_name.Equals ("choose feat 2")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().feat_clicked (2);
										} else if (one_binding.effect_name.Equals ("choose feat 3")) {
											record_keypress ();
											GetComponent<CharCreationHandler> ().feat_clicked (3);
										}
									}
									else if (one_binding.effect_name.Equals ("accept char")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().AcceptBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("add another")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().create_another_character();
									}
									else if (one_binding.effect_name.Equals ("journey onward")) {
										record_keypress ();
										// Both j and s reach JourneyOnwardBtn_clicked, since they
										// share one effect name.
										GetComponent<CharCreationHandler> ().JourneyOnwardBtn_clicked();
									}


									//FIXED PARTY CHALLENGE SELECTION
									else if (one_binding.effect_name.Equals ("fixedparty cancel")) {
										record_keypress ();
										CharGenCancelBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("fixedparty minus")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().fixedparty_MinusBtn_click ();
									}
									else if (one_binding.effect_name.Equals ("fixedparty plus")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().fixedparty_PlusBtn_click ();
									}
									else if (one_binding.effect_name.Equals ("fixedparty accept")) {
										record_keypress ();
										GetComponent<CharCreationHandler> ().accept_fixedparty ();
									}


									//MEU ACHIEVEMENT
									else if (one_binding.effect_name.Equals ("go main menu support")) {
										record_keypress ();
										open_patreon_in_browser ();
									} 
									else if (one_binding.effect_name.Equals ("go main menu twitter")) {
										record_keypress ();
										open_twitter_in_browser ();
									} 
									else if (one_binding.effect_name.Equals ("go main menu wordpress")) {
										record_keypress ();
										open_blog_in_browser ();
									} 
									else if (one_binding.effect_name.Equals ("go main menu facebook")) {
										record_keypress ();
										open_facebook_in_browser ();
									}
									else if (one_binding.effect_name.Equals("next main achievement")) {
										record_keypress ();
										// The main menu achievement pages live in the
										// LogViewManager on WorldMgr, not in MainMenuHandler.
										WorldMgr.GetComponent<LogViewManager>().Main_Achieve_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals("previous main achievement")) {
										record_keypress ();
										WorldMgr.GetComponent<LogViewManager>().Main_Achieve_Minus_clicked();
									}									
									else if (one_binding.effect_name.Equals("exit main achievements")) {
										record_keypress ();
										GetComponent<MainMenuHandler>().return_to_mainmenu();
									}
									else if (one_binding.effect_name.Equals("exit worl options")) {
										record_keypress ();
										return_from_options();
									}

									//**********************************
									//world: walk view
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("walk wait")) {
										record_keypress ();
										// Walk view keys call WorldInput on WorldMgr; space waits
										// one action.
										WorldMgr.GetComponent<WorldInput> ().wait_action();
									}
									//walking: numpad
									else if (one_binding.effect_name.Equals("move right")) {
										record_keypress ();
										// A step of 1, 0 is right, 0, 1 is up and 0, -1 is down,
										// and the diagonals combine both axes.
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,1, 0);
									}
									else if (one_binding.effect_name.Equals("move left")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,-1, 0);
									}
									else if (one_binding.effect_name.Equals("move up")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,0, 1);
									}
									else if (one_binding.effect_name.Equals("move down")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,0, -1);
									}
									else if (one_binding.effect_name.Equals("move up left")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,-1, 1);
									}
									else if (one_binding.effect_name.Equals("move down left")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,-1, -1);
									}
									else if (one_binding.effect_name.Equals("move up right")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,1, 1);
									}
									else if (one_binding.effect_name.Equals("move down right")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().DIRBtn_clicked_detail(true,false,1, -1);
									}

									//walk: other
									else if (one_binding.effect_name.Equals("zoom change")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().zoomchange();
									}
									else if (one_binding.effect_name.Equals("show map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().MapBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show walk view options")) {
										record_keypress ();
										// Escape in walk view opens the cogwheel cover, the same
										// entry as the on-screen button.
										WorldMgr.GetComponent<WorldInput> ().CogwheelBtn_click();
									}
									else if (one_binding.effect_name.Equals("show cast options")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().CastBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("look mode")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().LookBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show rest options")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().RestBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("quest log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().LogBtn_click();
									}

									//dimension look mode
									else if (one_binding.effect_name.Equals("stop look")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().StopLookBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("search")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().SearchBtn_clicked();
									}

									//dimension map mode
									else if (one_binding.effect_name.Equals("exit map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().Leave_mapmode_Btn_clicked();
									}

									//dimension map leave options
									else if (one_binding.effect_name.Equals("exit map options cover")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().backfrom_cogwheelmenu();
									}
									else if (one_binding.effect_name.Equals("toggle safety")) {
										record_keypress ();
										// The safety toggle, bound to q and z on the options
										// cover, calls deactivate_optionsafety.
										WorldMgr.GetComponent<WorldInput> ().deactivate_optionsafety();
									}
									else if (one_binding.effect_name.Equals ("exit map options")) {
										record_keypress ();
										return_from_options ();
									}

									//world: show player
									else if (one_binding.effect_name.Contains("walk view show player ")) {
										// Party member keys pass 0 to 5 to playerpic_clicked.
										if (one_binding.effect_name.Equals("walk view show player 0")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(0);
										}
										else if (one_binding.effect_name.Equals("walk view show player 1")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(1);
										}
										else if (one_binding.effect_name.Equals("walk view show player 2")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(2);
										}
										else if (one_binding.effect_name.Equals("walk view show player 3")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(3);
										}
										else if (one_binding.effect_name.Equals("walk view show player 4")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(4);
										}
										else if (one_binding.effect_name.Equals("walk view show player 5")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().playerpic_clicked(5);
										}
									}

									//world: actions
									else if (one_binding.effect_name.Equals("enter or leave")) {
										record_keypress ();
										// The enter or leave key is sent to WorldInput's teleport
										// button.
										WorldMgr.GetComponent<WorldInput> ().TeleportBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("open")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().OpenBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("talk")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().TalkBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("use")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().UseBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("exit multi choice")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().abort_multichoice_Btn_click();
									}
									//short intermediate / load purpose decisions
									else if (one_binding.effect_name.Equals("exit item holding")) {
										record_keypress ();
										// Escape from the holding or carving interface cancels
										// through the inventory handler, since both are opened
										// from the shop.
										Inv_mgr.cancel_itemholding ();
									}
									else if (one_binding.effect_name.Equals("exit item carving")) {
										record_keypress ();
										Inv_mgr.cancel_carve();
									}


									//**********************************
									//world: inventory
									//
									//inventory: tabs and switch screen
									//*******************************

									else if (one_binding.effect_name.Equals("show shop")) {
										record_keypress ();
										Inv_mgr.shopBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show loot")) {
										record_keypress ();
										Inv_mgr.lootBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show stats")) {
										record_keypress ();
										Inv_mgr.statsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show abilities")) {
										record_keypress ();
										Inv_mgr.abilitiesBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show specials")) {
										record_keypress ();
										Inv_mgr.SpecialsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("leave specials")) {
										record_keypress ();
										Inv_mgr.BackFromSpecialsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals ("exit advanced sort")) {
										record_keypress ();
										Inv_mgr.exit_sorting_view();
									}

									//INVENTORY: MISC
									else if (one_binding.effect_name.Equals("level up")) {
										record_keypress ();
										// The keyboard always requests level up with argument 0.
										Inv_mgr.execute_levelup(0);
									}
									else if (one_binding.effect_name.Equals("exit levelup")) {
										record_keypress ();
										Inv_mgr.exit_levelupscreen ();
									}
									else if (one_binding.effect_name.Equals ("exit inv")) {
										record_keypress ();
										// Escape from any inventory view, and leaving the
										// bookstore or crafting, goes through
										// check_for_return_from_inventory rather than straight to
										// return_from_inventory.
										Inv_mgr.check_for_return_from_inventory ();
									} 



									//INVENTORY: PLAYER SHOW ON LEFT
									else if (one_binding.effect_name.Contains("inv view show player ")) {
										if (one_binding.effect_name.Equals("inv view show player 0")) {
											record_keypress ();
											// Player keys 1 to 6 and keypad 1 to 6 pass 0 to 5 to
											// playerclick_inv.
											Inv_mgr.playerclick_inv( 0);
										}
										else if (one_binding.effect_name.Equals("inv view show player 1")) {
											record_keypress ();
											Inv_mgr.playerclick_inv( 1);
										}
										else if (one_binding.effect_name.Equals("inv view show player 2")) {
											record_keypress ();
											Inv_mgr.playerclick_inv( 2);
										}
										else if (one_binding.effect_name.Equals("inv view show player 3")) {
											record_keypress ();
											Inv_mgr.playerclick_inv( 3);
										}
										else if (one_binding.effect_name.Equals("inv view show player 4")) {
											record_keypress ();
											Inv_mgr.playerclick_inv( 4);
										}
										else if (one_binding.effect_name.Equals("inv view show player 5")) {
											record_keypress ();
											Inv_mgr.playerclick_inv(5);
										}

									}

									//INVENTORY: INVENTORY AS A WHOLE
									/////////////////////////////////////////

									else if (one_binding.effect_name.Equals ("inv vs stash")) {
										record_keypress ();
										Inv_mgr.inv_vs_stash_toggle ();
									}

									else if (one_binding.effect_name.Equals("remove item")) {
										record_keypress ();
										Inv_mgr.remove_clicked();
									}
									else if (one_binding.effect_name.Equals("equip item")) {
										record_keypress ();
										Inv_mgr.equip_clicked();
									}
									else if (one_binding.effect_name.Equals("swap weapons")) {
										record_keypress ();
										Inv_mgr.weapon_swap_Btn_click();
									}
									else if (one_binding.effect_name.Equals("use as swap")) {
										record_keypress ();
										Inv_mgr.equip_as_second_Btn_clicked();
									}									
									else if (one_binding.effect_name.Equals("compare item")) {
										record_keypress ();
										Inv_mgr.compare_clicked();
									}
									else if (one_binding.effect_name.Equals("w/class info")) {
										record_keypress ();
										Inv_mgr.show_itemclass_popup();
									}
									else if (one_binding.effect_name.Equals("exit compare")) {
										record_keypress ();
										Inv_mgr.compareBackBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("move item")) {
										record_keypress ();
										Inv_mgr.move_item_clicked();
									}

									//INVENTORY: BUTTONS SPECIALLY ABOUT SKILLS
									//////////////////////////////////////////////////

									else if (one_binding.effect_name.Equals("show skills")) {
										record_keypress ();
										Inv_mgr.SkillsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show spells")) {
										record_keypress ();
										Inv_mgr.SpellsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show weapon")) {
										record_keypress ();
										Inv_mgr.WeaponBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show char")) {
										record_keypress ();
										Inv_mgr.CharBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show attack")) {
										record_keypress ();
										Inv_mgr.AttackBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show resist")) {
										record_keypress ();
										Inv_mgr.ResistBtn_clicked();
									}		

									//INVENTORY: SKILLS
									//////////////////////////////////////
									else if (one_binding.effect_name.Equals("skillgroup-")) {
										record_keypress ();
										Inv_mgr.SkillGroup_PrevBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("skillgroup+")) {
										record_keypress ();
										Inv_mgr.SkillGroup_NextBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("spellgroup-")) {
										record_keypress ();
										Inv_mgr.SpellGroup_PrevBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("spellgroup+")) {
										record_keypress ();
										Inv_mgr.SpellGroup_NextBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("skill-")) {
										record_keypress ();
										// Up sends -1 and down sends +1 to the skill or spell slot
										// request.
										Inv_mgr.skillslot_keyboardrequest( -1);
									}
									else if (one_binding.effect_name.Equals("skill+")) {
										record_keypress ();
										Inv_mgr.skillslot_keyboardrequest( 1);
									}
									else if (one_binding.effect_name.Equals("spell-")) {
										record_keypress ();
										Inv_mgr.spellslot_keyboardrequest( -1);
									}
									else if (one_binding.effect_name.Equals("spell+")) {
										record_keypress ();
										Inv_mgr.spellslot_keyboardrequest( 1);
									}
									else if (one_binding.effect_name.Equals("quickactions")) {
										record_keypress ();
										Inv_mgr.quickactionsBtn_clicked ();
									}

									//INVENTORY QUICKACTIONS
									else if (one_binding.effect_name.Equals("exit quickactions")) {
										record_keypress ();
										Inv_mgr.leave_quickactionschoice();
									}
									else if (one_binding.effect_name.Contains("inv QA show player ")) {
										if (one_binding.effect_name.Equals("inv QA show player 0")) {
											record_keypress ();
											// Player keys in the quick action view pass 0 to 5 to
											// change_QAChoice_playerselection.
											Inv_mgr.change_QAChoice_playerselection(0);
										}
										else if (one_binding.effect_name.Equals("inv QA show player 1")) {
											record_keypress ();
											Inv_mgr.change_QAChoice_playerselection(1);
										}
										else if (one_binding.effect_name.Equals("inv QA show player 2")) {
											record_keypress ();
											Inv_mgr.change_QAChoice_playerselection(2);
										}
										else if (one_binding.effect_name.Equals("inv QA show player 3")) {
											record_keypress ();
											Inv_mgr.change_QAChoice_playerselection(3);
										}
										else if (one_binding.effect_name.Equals("inv QA show player 4")) {
											record_keypress ();
											Inv_mgr.change_QAChoice_playerselection(4);
										}
										else if (one_binding.effect_name.Equals("inv QA show player 5")) {
											record_keypress ();
											Inv_mgr.change_QAChoice_playerselection(5);
										}										
									}


									//INVENTORY: LOOT
									//////////////////////////////////
									else if (one_binding.effect_name.Equals("take all")) {
										record_keypress ();
										Inv_mgr.LootTakeAllBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("compare loot")) {
										record_keypress ();
										Inv_mgr.compare_lootitem_clicked();
									}
									else if (one_binding.effect_name.Equals("loot to inv")) {
										record_keypress ();
										Inv_mgr.LootToInvBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("loot to stash")) {
										record_keypress ();
										Inv_mgr.LootToStashBtn_clicked();
									}

									//INVENTORY: LOOT WARNING
									///////////////////////////////////////////////////////////
									else if (one_binding.effect_name.Equals("leave loot warning")) {
										record_keypress ();
										Inv_mgr.hide_warningscreen();
									}
									else if (one_binding.effect_name.Equals("take loot in warning")) {
										record_keypress ();
										Inv_mgr.Forgot_TakeAllLoot_then_leave_Btn_click ();
									}
									else if (one_binding.effect_name.Equals("just leave loot")) {
										record_keypress ();
										// Just leave skips the inventory handler and returns at
										// once through return_from_inventory, using the stored
										// return target.
										return_from_inventory ();
									}
									else if (one_binding.effect_name.Equals("leave lootintro")) {
										record_keypress ();
										Inv_mgr.hide_lootintroscreen();
									}
									else if (one_binding.effect_name.Equals("lootintro next book")) {
										record_keypress ();
										Inv_mgr.next_spellbook ();
									}
									else if (one_binding.effect_name.Equals("lootintro prev book")) {
										record_keypress ();											
										Inv_mgr.prev_spellbook ();
									}

									//INVENTORY: SHOP
									///////////////////////////////////
									else if (one_binding.effect_name.Equals("buy")) {
										record_keypress ();
										Inv_mgr.BuyBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("sell")) {
										record_keypress ();
										Inv_mgr.SellBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("hold")) {
										record_keypress ();
										Inv_mgr.HoldItemBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("carve")) {
										record_keypress ();
										Inv_mgr.CarveBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("compare shop")) {
										record_keypress ();
										Inv_mgr.compare_shopitem_clicked();
									}
									else if (one_binding.effect_name.Equals("identify")) {
										record_keypress ();
										Inv_mgr.IdentifyBtn_clicked();
									}

									//REST OPTIONS
									//////////////////////
									else if (one_binding.effect_name.Equals("abort rest")) {
										record_keypress();
										// Every abort key for resting reaches RestAborted_clicked,
										// whether the player is choosing or already resting.
										WorldMgr.GetComponent<WorldInput> ().RestAborted_clicked ();
									}
									else if (one_binding.effect_name.Equals("rest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().RestNowBtn_clicked ();
									}

									//**********************************
									//world: spell caster target overview
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("abort cast")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().abort_choosespell_Btn_click ();
									}
									else if (one_binding.effect_name.Equals("abort cast select")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput> ().abort_choosespellTarget_Btn_click ();
									}
									else if (one_binding.effect_name.Contains("map cast target ")) {
										if (one_binding.effect_name.Equals("map cast target 0")) {
											record_keypress ();
											// Target keys 1 to 6 pass 0 to 5 to the spell target
											// handler on WorldInput's w_functions.
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (0);
										}
										else if (one_binding.effect_name.Equals("map cast target 1")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (1);
										}
										else if (one_binding.effect_name.Equals("map cast target 2")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (2);
										}
										else if (one_binding.effect_name.Equals("map cast target 3")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (3);
										}
										else if (one_binding.effect_name.Equals("map cast target 4")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (4);
										}
										else if (one_binding.effect_name.Equals("map cast target 5")) {
											record_keypress ();
											WorldMgr.GetComponent<WorldInput> ().w_functions.PlayerSpellTarget_clicked (5);
										}
									}

									//**********************************
									//world: NPC
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("leave NPC")) {
										record_keypress ();
										GetComponent<NPCScreenHandler>().backBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("leave guild")) {
										record_keypress ();
										GetComponent<NPCScreenHandler>().backBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("leave bookstore")) {
										record_keypress ();
										// Leaving the bookstore and leaving the crafter share the
										// inventory handler's return check, because both screens
										// run on the inventory canvas.
										Inv_mgr.check_for_return_from_inventory ();
									}
									else if (one_binding.effect_name.Equals("leave crafter")) {
										record_keypress ();
										Inv_mgr.check_for_return_from_inventory ();
									}

									//**********************************
									//world: cinematics
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("skip cinematics")) {
										record_keypress ();
										GetComponent<CinematicsManager> ().SkipBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("rewind cinematics")) {
										record_keypress ();
										GetComponent<CinematicsManager>().RewindBtn_clicked();
									}

									//**********************************
									//mainmenu: credits and tutorial and boss
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("leave tutorial") | one_binding.effect_name.Equals("leave credits") | one_binding.effect_name.Equals("leave bosshelp")) {
										record_keypress ();
										// Leaving the tutorial, credits or boss help all show the
										// main menu, which also restores the main menu key state.
										show_mainmenu();
									}

									//**********************************
									//in walkview : log
									//
									//
									//*******************************
									//Log View Change Buttons
									else if (one_binding.effect_name.Equals("show quests log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.QuestBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show NPCs log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPCsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show maps log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.MapsBtn_clicked();
									}
									else if (one_binding.effect_name.Equals("show foes log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.MobsBtn_clicked();
									}

									else if (one_binding.effect_name.Equals("show ach log")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.AchievementsBtn_clicked();
									}
									//Log View Back
									else if (one_binding.effect_name.Equals("exit log")) {
										record_keypress ();
										// Escape from any log tab leaves through
										// back_from_PartyLogView on WorldInput.
										WorldMgr.GetComponent<WorldInput>().back_from_PartyLogView();
									}


									//Quests
									else if (one_binding.effect_name.Equals("prev open quest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.openquest_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next open quest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.openquest_Plus_clicked();
									}

									else if (one_binding.effect_name.Equals("prev closed quest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.closedquest_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next closed quest")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.closedquest_Plus_clicked();
									}
										
									//NPCs
									else if (one_binding.effect_name.Equals("prev NPC map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.map_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next NPC map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.map_Plus_clicked();
									}

									else if (one_binding.effect_name.Equals("prev NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next NPC")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.NPC_Plus_clicked();
									}

									//Foes
									else if (one_binding.effect_name.Equals("prev foe")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next foe")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals("foe-10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigMinus_clicked();
									}
									else if (one_binding.effect_name.Equals("foe+10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Mobs_BigPlus_clicked();
									}

									//Achievenemts
									else if (one_binding.effect_name.Equals("prev ach")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next ach")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_Plus_clicked();
									}
									else if (one_binding.effect_name.Equals("ach-10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_BigMinus_clicked();
									}
									else if (one_binding.effect_name.Equals("ach+10")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Achieve_BigPlus_clicked();
									}
									else if (one_binding.effect_name.Equals("prev map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Maps_Minus_clicked();
									}
									else if (one_binding.effect_name.Equals("next map")) {
										record_keypress ();
										WorldMgr.GetComponent<WorldInput>().LogMgr.Maps_Plus_clicked();
									}

									//**********************************
									//fightturns
									//
									//
									//*******************************
									//intro view
									else if (one_binding.effect_name.Equals ("commence fight")) {
										record_keypress ();
										FightScene_mgr.CommenceFightBtn_clicked();
									}

									else if (one_binding.effect_name.Equals ("change behaviours")) {
										record_keypress ();
										FightScene_mgr.show_autotactics_from_intromenu();
									}
									else if (one_binding.effect_name.Equals ("all on")) {
										record_keypress ();
										FightScene_mgr.FightIntro_SetAllAuto();
									}
									else if (one_binding.effect_name.Equals ("all off")) {
										record_keypress ();
										FightScene_mgr.FightIntro_SetAllAutoOff();
									}
									else if (one_binding.effect_name.Equals ("same tactics")) {
										record_keypress ();
										FightScene_mgr.FightIntro_SetAllSameAs();
									}
									//autotactics
									else if (one_binding.effect_name.Equals ("leave tactics")) {
										record_keypress ();
										FightScene_mgr.leave_autotactics();
									}
									//big buttons
									else if (one_binding.effect_name.Equals ("fight mark")) {
										record_keypress ();
										FightScene_mgr.click_on_Mark_Target_Btn();
									}
									else if (one_binding.effect_name.Equals ("fight help")) {
										record_keypress ();
										FightScene_mgr.click_on_FightHelpBtn();
									}
									else if (one_binding.effect_name.Equals ("fight log")) {
										record_keypress ();
										FightScene_mgr.click_on_FightLogBtn();
									}
									else if (one_binding.effect_name.Equals ("fight wait")) {
										record_keypress ();
										FightScene_mgr.click_on_WAITactionBtn();
									}
									else if (one_binding.effect_name.Equals ("fight flee")) {
										record_keypress ();
										FightScene_mgr.click_on_FLEEactionBtn();
									}
									//individual behaviour change
									else if (one_binding.effect_name.Equals ("fight behaviours")) {
										record_keypress ();
										FightScene_mgr.show_autotactics();
									}
									//fight speed
									else if (one_binding.effect_name.Equals ("fight speed-")) {
										record_keypress ();
										FightScene_mgr.decrease_fightspeed();
									}
									else if (one_binding.effect_name.Equals ("fight speed+")) {
										record_keypress ();
										FightScene_mgr.increase_fightspeed();
									}
									//interrupt auto gui
									else if (one_binding.effect_name.Equals ("fight auto interrupt")) {
										record_keypress ();
										// Only sets the public interruptclicked flag; no method is
										// called here.
										FightScene_mgr.interruptclicked=true;
									}
									//toggle auto
									else if (one_binding.effect_name.Equals ("fight auto")) {
										record_keypress ();
										FightScene_mgr.safe_key_call_for_auto();
									}
									//quickactions
									else if (one_binding.effect_name.Contains ("fight qa ")) {
										if (one_binding.effect_name.Equals ("fight qa 0")) {
											record_keypress ();
											// Digits 1 to 9 pass 0 to 8 to the quick action test.
											FightScene_mgr.safe_test_for_keystroke_qa (0);
										}
										else if (one_binding.effect_name.Equals ("fight qa 1")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (1);
										}
										else if (one_binding.effect_name.Equals ("fight qa 2")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (2);
										}
										else if (one_binding.effect_name.Equals ("fight qa 3")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (3);
										}
										else if (one_binding.effect_name.Equals ("fight qa 4")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (4);
										}
										else if (one_binding.effect_name.Equals ("fight qa 5")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (5);
										}
										else if (one_binding.effect_name.Equals ("fight qa 6")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (6);
										}
										else if (one_binding.effect_name.Equals ("fight qa 7")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (7);
										}
										else if (one_binding.effect_name.Equals ("fight qa 8")) {
											record_keypress ();
											FightScene_mgr.safe_test_for_keystroke_qa (8);
										}
									}

									//auto
									else if (one_binding.effect_name.Equals ("exit surrender choice")) {
										record_keypress ();
										FightScene_mgr.hide_surrender_panel ();
									}
									//inventory
									else if (one_binding.effect_name.Equals ("fight inventory")) {
										record_keypress ();
										FightScene_mgr.safe_key_call_to_inventory();
									}

									//click
									else if (one_binding.effect_name.Equals ("fight click right") | one_binding.effect_name.Equals ("fight action click right") ) {
										record_keypress ();
										// Direction keys from the turn view and from the abortable
										// action view call the same method with one unit in x or
										// in y.
										FightScene_mgr.safe_key_call_for_direction(1,0);
									}
									else if (one_binding.effect_name.Equals ("fight click left") | one_binding.effect_name.Equals ("fight action click left") ) {
										record_keypress ();
										FightScene_mgr.safe_key_call_for_direction(-1, 0);
									}
									else if (one_binding.effect_name.Equals ("fight click up") | one_binding.effect_name.Equals ("fight action click up") ) {
										record_keypress ();
										FightScene_mgr.safe_key_call_for_direction(0,1);
									}
									else if (one_binding.effect_name.Equals ("fight click down") | one_binding.effect_name.Equals ("fight action click down") ) {
										record_keypress ();
										FightScene_mgr.safe_key_call_for_direction(0, -1);
									}
									else if (one_binding.effect_name.Equals ("fight std action")) {
										record_keypress ();
										FightScene_mgr.safe_key_force_single_auto_behaviour();
									}
									//fight help
									else if (one_binding.effect_name.Equals ("fight leave help")) {
										record_keypress ();
										FightScene_mgr.leave_FightHelp();
									}
									//abortable combat actions
									else if (one_binding.effect_name.Equals ("fight abort")) {
										record_keypress ();
										FightScene_mgr.abort_Btn_clicked();
									}
									else if (one_binding.effect_name.Equals ("hide fight log")) {
										record_keypress ();
										FightScene_mgr.hide_fightlog();
									}
									else if (one_binding.effect_name.Equals ("log page-")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_minus_click();
									}
									else if (one_binding.effect_name.Equals ("log page+")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_plus_click();
									}
									else if (one_binding.effect_name.Equals ("log page-10")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_10minus_click();
									}
									else if (one_binding.effect_name.Equals ("log page+10")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_10plus_click();
									}
									else if (one_binding.effect_name.Equals ("log start")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_allminus_click();
									}
									else if (one_binding.effect_name.Equals ("log end")) {
										record_keypress ();
										FightScene_mgr.fightlogtext_allplus_click();
									}


									//fight results
									else if (one_binding.effect_name.Equals ("leave fight no items")) {
										record_keypress ();
										// On the result screen, escape, g, c and t are bound to
										// both leave effects. Which runs is decided by list order
										// and by which bindings are active.
										FightScene_mgr.leave_fight_no_items();
									}
									else if (one_binding.effect_name.Equals ("leave fight get items")) {
										record_keypress ();
										FightScene_mgr.leave_fight_get_loot();
									}
									else if (one_binding.effect_name.Equals ("fight stats")) {
										record_keypress ();
										FightScene_mgr.show_fightstats_click();
									}
									else if (one_binding.effect_name.Equals ("hide fight stats")) {
										record_keypress ();
										FightScene_mgr.hide_fightstats_click();
									}
									else if (one_binding.effect_name.Equals ("take all toggle")) {
										record_keypress ();
										FightScene_mgr.toggle_takeall();
									}
									else if (one_binding.effect_name.Equals ("fight result next book")) {
										record_keypress ();
										FightScene_mgr.next_spellbook ();
									}
									else if (one_binding.effect_name.Equals ("fight result prev book")) {
										record_keypress ();											
										FightScene_mgr.prev_spellbook ();
									}

									//**********************************
									//world: Navigating NPC dialogue etc
									//
									//
									//*******************************
									else if (one_binding.effect_name.Equals("leave dialogue")) {
										record_keypress ();
										// Dialogue keys call NPCScreenHandler buttons, and escape
										// leaves through backBtn_clicked, as the leave NPC key
										// does.
										GetComponent<NPCScreenHandler> ().backBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("train")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().TrainBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("craft")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().CraftBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("arena")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().ArenaBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("books")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().BooksBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("shop")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().shopBtn_clicked ();
									}
									else if (one_binding.effect_name.Equals("guild")) {
										record_keypress ();
										GetComponent<NPCScreenHandler> ().GuildBtn_clicked ();
									}

								}
							}
						}
					}	
				}

				//deselect the key buttons after pressing a key or launching a popup
				if ( (key_state.Equals ("char naming")) | 
					 (key_state.Equals ("rename in options") ) | 
					 (key_state.Equals ("backup confirm panel") ) |
					 (key_state.Equals ("map note interface") ) |
					 (key_state.Equals ("carve naming interface") )
				) {
					//do nothing, we dont want to deselect keys
				} 
				else  {
					// Runs on every frame with a held key, after the scan. The naming, rename,
					// backup confirm, map note and carve naming states are excluded, so a selected
					// input field stays selected while the player types.
					deselect_keys ();
				}
			}
		}


		//over arching init stuff that we must do as soon as we can but also want to give a preload time for the mobile screens to draw
		if (!initiated) {
			// One-time setup on the first Update. The pending state starts as an empty string
			// rather than null, which the Equals check in the input block needs.
			delayed_key_state = string.Empty;

			// The bindings exist before initiated turns true, so the input block never sees a null
			// list.
			initialise_keybindings ();
			initiated = true;
			// Cached once here. Every later use of these three fields and of settings depends on
			// this frame having run.
			Music_mgr = GetComponent<MusicMgr>();
			Inv_mgr = GetComponent<InventoryScreenHandler>();
			FightScene_mgr = GetComponent<FightSceneManagement>();

			// settings comes from DM, not from this object.
			settings = DM.GetComponent<SaveLoadScript> ();

			WoodenbackgroundCanvas.SetActive (false);
			MainmenuCanvas.SetActive (true); //unity needs this for initiating SoCs
			hide_all_canvases_and_mainmenupanel_but_keep_mainmenu ();
			Loadscreenimage_small.SetActive(true);
			Loadscreenimage_big.SetActive(false);
			LoadingText.SetActive (true);

			//adapt the scale of the loadscreen image
			//baseline is 2048x1536 pixels = 100% with our LS 600 scale
			float scalex = ((float)UnityEngine.Screen.width) / 2048.0f;
			float scaley = ((float)UnityEngine.Screen.height) / 1536.0f;
			// Operator order makes this ((scalex × 1000) / scaley) × 1000. For 1920 × 1080, scalex
			// is 0.9375 and scaley 0.703125, which gives about 1,333,333. That is above 1.5, so
			// the 900 divisor applies.
			float scalefactor_now_x = scalex * 1000.0f/scaley*1000.0f;
			// The default scale is the larger of the two factors times 1000, divided by 100; the
			// branches below change the divisor to 900 or 950. For 1920 × 1080: max(937.5,
			// 703.125) / 900 ≈ 1.04.
			float scale = (Mathf.Max(scalex*1000.0f , scaley*1000.0f) )/100.0f;
			if (scalefactor_now_x>1.5f) {
				scale = (Mathf.Max(scalex*1000.0f , scaley*1000.0f) )/900.0f;
			}
			else if (scalefactor_now_x>1.3f) {
				scale = (Mathf.Max(scalex*1000.0f , scaley*1000.0f) )/950.0f;
			}
			RectTransform my_ui_element = Loadscreenimage_small.GetComponent<RectTransform>();
			// The same factor is used on both axes, so the image keeps its proportions.
			my_ui_element.transform.localScale = new Vector2(scale,scale);

			//set init text gradually
			InitText.GetComponent<Text> ().fontSize = (UnityEngine.Screen.height / 36);
			InitText.GetComponent<Text> ().text = string.Empty;
			// Step 1 is scheduled one second after this first frame.
			nextstep = 1;
			steppingtimecounter = Time.time + 1f;
		}
		//hide inittext with a delay after main menu pops up
		else if (inittextneedstobehidden) {
			// Reached only after the final step has opened the main menu. Once the quarter second
			// has passed, the overlay goes away and the main menu canvas is shown.
			if ( Time.time > inittexthideswhen) {
				inittextneedstobehidden = false;
				InitLoadScreen.SetActive (false);
				MainmenuCanvas.SetActive (true);
			}
		}
		//show inittext with a delay in steps
		else  {
			//only do stuff if you should, and only if your stepping time has come
			if ((nextstep > (-1)) & (Time.time > steppingtimecounter)) {
				string screenstring = InitText.GetComponent<Text> ().text;
				switch (nextstep) {
				case 1:
					// Step 1 sets up the wiki, the overlay, and the main menu, popup, credits and
					// help handlers, each with its canvas switched on just for the call.
					if (!wiki_initiated) {
						DM.GetComponent<WikiManager> ().initiate_my_stuff ();
					}
					// The overlay goes on and the main menu canvas off for the rest of startup.
					InitLoadScreen.SetActive (true);
					MainmenuCanvas.SetActive (false);
					screenstring = screenstring + "\nCREATING POWERFUL ITEMS...";
					//helps save some time but increases mainmenu lag
					if (!mainmenu_initiated) {
						mainmenu_initiated = true;
						MainmenuCanvas.SetActive (true);
						GetComponent<MainMenuHandler> ().initiate_my_stuff ();
						MainmenuCanvas.SetActive (false);
					}
					if (!popups_initiated) {
						popups_initiated = true;
						// PopupCanvas stays active after its handler initialises, and
						// clear_all_canvases never switches it off.
						PopupCanvas.SetActive (true);
						GetComponent<PopupManager> ().initiate_my_stuff ();
					}
					if (!credits_initiated) {
						credits_initiated = true;
						CreditsCanvas.SetActive (true);
						GetComponent<CreditsHandler> ().initiate_my_stuff ();
						CreditsCanvas.SetActive (false);
					}
					if (!help_initiated) {
						help_initiated = true;
						HelpCanvas.SetActive (true);
						GetComponent<HelpHandler> ().initiate_my_stuff ();
						HelpCanvas.SetActive (false);
					}
					// Every step ends the same way: advance nextstep, put a new sentence in the
					// preload field, and set the time for the next step.
					nextstep += 1;
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You notice nothing of interest.");
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				case 2:
					screenstring = screenstring + "\nSUMMONING MIGHTY MONSTERS...";
					//have to define a player here so we can make sure we got the right reference; do not move to step 1 
					if (!name_referencer_initiated) {
						// Within step 2, name, item, image, item creator and insignia creator,
						// skill and spell data on DM are set up in this order.
						name_referencer_initiated = true;
						DM.GetComponent<NameReferencer> ().initiate_my_stuff ();
					}
					if (!item_referencer_initiated) {
						item_referencer_initiated = true;
						DM.GetComponent<ItemReferencer> ().initiate_my_stuff ();
					}
					if (!images_referencer_initiated) {
						images_referencer_initiated = true;
						DM.GetComponent<ImageReferencer> ().initiate_my_stuff ();
					}
					if (!item_creator_initiated) {
						item_creator_initiated = true;
						DM.GetComponent<ItemCreator> ().initiate_my_stuff ();
						DM.GetComponent<InsigniaCreator>().initiate_my_stuff();

					}
					if (!skill_referencer_initiated) {
						skill_referencer_initiated = true;
						DM.GetComponent<SkillReferencer> ().initiate_my_stuff ();
					}
					if (!spell_referencer_initiated) {
						spell_referencer_initiated = true;
						DM.GetComponent<SpellReferencer> ().initiate_my_stuff ();
					}
					//have to initate party data after skills/items/spells, because it references them
					if (!party_initiated) {
						party_initiated = true;
						DM.GetComponent<Gamedata> ().initiate_my_stuff ();
						// party becomes non-null here; later steps and every world method depend
						// on it.
						party = DM.GetComponent<Gamedata> ().party_data;
					}
					if (!options_initiated) { 
						options_initiated = true;
						OptionsCanvas.SetActive (true);
						GetComponent<OptionsHandler> ().initiate_my_stuff ();
						OptionsCanvas.SetActive (false);
					}
					if (!weaponactions_referencer_initiated) {
						weaponactions_referencer_initiated = true;
						DM.GetComponent<WeaponactionsReferencer> ().initiate_my_stuff ();
					}
					nextstep += 1;
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You discover a secret passage !");
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				case 3:
					screenstring = screenstring + "\nINVITING HELPFUL NPCS...";
					//perform this not in step 1 because of party reference
					if (!NPC_referencer_initiated) {
						NPC_referencer_initiated = true;
						DM.GetComponent<NPCReferencer> ().initiate_my_stuff ();
					}
					// The NPC screen handler is initialised with its canvas on, like the menu
					// handlers in step 1.
					if (!NPC_screenhandler_initiated) {
						NPC_screenhandler_initiated = true; 
						NPCCanvas.SetActive (true);
						GetComponent<NPCScreenHandler> ().initiate_my_stuff ();
						NPCCanvas.SetActive (false);
					}

					//needs to be done before inv screen handler or resize issues
					if (!tiledata_initiated) {
						tiledata_initiated = true;
						DM.GetComponent<TileParameters> ().initiate_my_stuff ();
					}
					//above: must be done before lootshopscreenhandler because else image downscale related-bug remains
					//from here on: must be done after party creation
					CharGenCanvas.SetActive (false); //need that so we can get the right event broadcaster's SoC's
					if (!inv_screenhandler_initiated) {
						//hide the panel during setup
						remember_previous_parent_invitems = Inv_mgr.InventoryBigContentPanel.transform.parent.gameObject;
						Inv_mgr.InventoryBigContentPanel.transform.SetParent (HiddenFosterParent.transform);
						Inv_mgr.InventoryBigContentPanel.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
						Inv_mgr.InventoryBigContentPanel.transform.localPosition = new Vector3 (0, 0, Inv_mgr.InventoryBigContentPanel.transform.localPosition.z);
						for (int i = 0; i < 16; i++) {
							Inv_mgr.InventoryBigContentPanel.transform.GetChild (i).gameObject.GetComponent<Image> ().color = Color.red;
						}
					}
					// Cinematics, map data and the music manager come next. The saved volumes are
					// applied to the music manager only later, in step 16.
					if (!cinematic_screenhandler_initiated) {
						cinematic_screenhandler_initiated = true;
						CinematicCanvas.SetActive (true);
						GetComponent<CinematicsManager> ().initiate_my_stuff ();
						CinematicCanvas.SetActive (false);
					}
					if (!mapdata_initiated) {
						mapdata_initiated = true;
						DM.GetComponent<MapData> ().initiate_my_stuff ();
					}
					if (!music_mgr_initiated) {
						music_mgr_initiated = true;
						Music_mgr.initiate_my_stuff ();
					}
					nextstep += 1;
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You previously found something here.  Now it is gone.");
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				case 4:
					screenstring = screenstring + "\nSETTING DARING QUESTS...";
					// Completes the two-step inventory setup. Its flag is set now, the 16 children
					// are coloured again, and the panel returns to its saved parent at full scale
					// with x and y reset. The handler then initialises with InventoryCanvas
					// briefly active.
					if (!inv_screenhandler_initiated) {
						inv_screenhandler_initiated = true; 
						for (int i = 0; i < 16; i++) {
							Inv_mgr.InventoryBigContentPanel.transform.GetChild (i).gameObject.GetComponent<Image> ().color = Color.red;
						}
						//restore parent
						Inv_mgr.InventoryBigContentPanel.transform.SetParent (remember_previous_parent_invitems.transform);
						Inv_mgr.InventoryBigContentPanel.transform.localScale = new Vector3 (1, 1, 1);
						Inv_mgr.InventoryBigContentPanel.transform.localPosition = new Vector3 (0, 0, Inv_mgr.InventoryBigContentPanel.transform.localPosition.z);
						InventoryCanvas.SetActive (true);
						Inv_mgr.initiate_my_stuff ();
						InventoryCanvas.SetActive (false);
					}
					//requires playerobject but not current spriteview
					if (!quest_referencer_initiated) {
						quest_referencer_initiated = true;
						DM.GetComponent<QuestReferencer> ().initiate_my_stuff ();
					}
					//needs DM 
					if (!dgn_room_referencer_initiated) {
						dgn_room_referencer_initiated = true;
						DM.GetComponent<DgnRoomReferencer> ().initiate_my_stuff ();
					}
					if (!mon_referencer_initiated) {
						mon_referencer_initiated = true;
						DM.GetComponent<MonsterReferencer> ().initiate_my_stuff ();
					}
					//fight needs active monster refernece in dm AND gamecanvas to be active
					if (!fight_screenhandler_initiated) {
						//must set canvas visible, otherwise error in fight boss action assingments
						FightCanvas.SetActive (true);
						// The fight handler initialises here while fight_screenhandler_initiated
						// is still false. Steps 5 and 6 read that false value to move its text
						// objects and bring them back, and step 6 sets the flag.
						FightScene_mgr.initiate_my_stuff ();
						FightCanvas.SetActive (false);
					}
					nextstep += 1;
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You open the door with your key!");
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				case 5:
					screenstring = screenstring + "\nCALLING HEROIC ADVENTURERS...";

					//move the fight canvas child texts to somewhere else that is inactive (if there are any text elements there)
					if (!fight_screenhandler_initiated) {
						// The first text object's parent is used as the parent for all of them, so
						// the list needs at least one object.
						remember_previous_parent_arenaitems = FightScene_mgr.FightTextObjects [0].transform.parent.gameObject;
						// Each fight text is parked under the hidden parent at unit scale and at a
						// random position of 0 to 19 on each axis. Child 3 gets "miss", and
						// children 0 to 2 are written with 0 to 8 in turn, ending on "8".
						for (int i = 0, maxi = FightScene_mgr.FightTextObjects.Count; i < maxi; i++) {
							FightScene_mgr.FightTextObjects [i].transform.SetParent (HiddenFosterParent.transform);
							FightScene_mgr.FightTextObjects [i].transform.localScale = new Vector3 (1, 1, 1);

							FightScene_mgr.FightTextObjects [i].GetComponent<FightTextBehaviour> ().force_specific_Unitylocalpos ( UnityEngine.Random.Range(0,20), UnityEngine.Random.Range(0,20));

							FightScene_mgr.FightTextObjects [i].transform.GetChild (3).gameObject.GetComponent<Text> ().text = "miss";
							for (int j = 0; j < 3; j++) {
								for (int k = 0; k < 9; k++) {							
									FightScene_mgr.FightTextObjects [i].transform.GetChild (j).gameObject.GetComponent<Text> ().text = (string.Empty + k);
								}
							}
						}
						// Projectiles are parked the same way, and all their children are switched
						// on while parked.
						for (int i = 0, maxi = FightScene_mgr.FightProjectileObjects.Count; i < maxi; i++) {
							FightScene_mgr.FightProjectileObjects [i].transform.SetParent (HiddenFosterParent.transform);
							FightScene_mgr.FightProjectileObjects [i].transform.localScale = new Vector3 (1, 1, 1);

							FightScene_mgr.FightProjectileObjects [i].GetComponent<FightProjectileBehaviour> ().force_specific_Unitylocalpos ( UnityEngine.Random.Range(0,20), UnityEngine.Random.Range(0,20));

							for (int j = 0; j < FightScene_mgr.FightProjectileObjects [i].transform.childCount; j++) {
								FightScene_mgr.FightProjectileObjects [i].transform.GetChild (j).gameObject.SetActive (true);
							}
						}
						remember_previous_parent_playertexts = new List<GameObject> ();
						// The six overlay texts get the same treatment, each parent saved at the
						// same index, so overlaytexts must hold at least six entries.
						for (int i = 0; i < 6; i++) {
							remember_previous_parent_playertexts.Add (FightScene_mgr.overlaytexts [i].transform.parent.gameObject);
							FightScene_mgr.overlaytexts [i].transform.SetParent (HiddenFosterParent.transform);
							FightScene_mgr.overlaytexts [i].transform.localScale = new Vector3 (1, 1, 1);

							FightScene_mgr.overlaytexts [i].GetComponent<FightTextBehaviour> ().force_specific_Unitylocalpos ( UnityEngine.Random.Range(0,20), UnityEngine.Random.Range(0,20));

							FightScene_mgr.overlaytexts [i].transform.GetChild (3).gameObject.GetComponent<Text> ().text = "miss";
							for (int j = 0; j < 3; j++) {
								for (int k = 0; k < 9; k++) {							
									FightScene_mgr.overlaytexts [i].transform.GetChild (j).gameObject.GetComponent<Text> ().text = (string.Empty + k);
								}
							}
						}
					}
					PreLoadFontsTextField.GetComponent<Text> ().text = ("This door requires a key.  Which you don't have yet.");
					nextstep += 1;
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				case 6:
					screenstring = screenstring + "\nLEARNING SKILLS AND SPELLS...";

					//move the fight-arena texts back

					if (!fight_screenhandler_initiated) {
						// Step 6 undoes step 5. Texts and projectiles return to the saved parents,
						// text children 0 to 3 are cleared, projectile children are switched off,
						// and the overlay texts go back to local position 0, 0.
						fight_screenhandler_initiated = true; 
						for (int i = 0, maxi = FightScene_mgr.FightTextObjects.Count; i < maxi; i++) {
							FightScene_mgr.FightTextObjects [i].transform.SetParent (remember_previous_parent_arenaitems.transform);
							FightScene_mgr.FightTextObjects [i].transform.localScale = new Vector3 (1, 1, 1);

							for (int j = 0; j < 4; j++) {
								FightScene_mgr.FightTextObjects [i].transform.GetChild (j).gameObject.GetComponent<Text> ().text = string.Empty;
							}
						}
						for (int i = 0, maxi = FightScene_mgr.FightProjectileObjects.Count; i < maxi; i++) {
							FightScene_mgr.FightProjectileObjects [i].transform.SetParent (remember_previous_parent_arenaitems.transform);
							FightScene_mgr.FightProjectileObjects [i].transform.localScale = new Vector3 (1, 1, 1);

							for (int j = 0; j < FightScene_mgr.FightProjectileObjects [i].transform.childCount; j++) {
								FightScene_mgr.FightProjectileObjects [i].transform.GetChild (j).gameObject.SetActive (false);
							}
						}
						for (int i = 0; i < 6; i++) {
							FightScene_mgr.overlaytexts [i].transform.SetParent (remember_previous_parent_playertexts [i].transform);
							FightScene_mgr.overlaytexts [i].transform.localScale = new Vector3 (1, 1, 1);

							FightScene_mgr.overlaytexts [i].GetComponent<FightTextBehaviour> ().force_specific_Unitylocalpos ( 0, 0);

							for (int j = 0; j < 4; j++) {
								FightScene_mgr.overlaytexts [i].transform.GetChild (j).gameObject.GetComponent<Text> ().text = string.Empty;
							}
						}
					}
					// WorldInput initialises with MapCanvas briefly active.
					if (!worldinput_initiated) {
						worldinput_initiated = true;
						MapCanvas.SetActive (true);
						WorldMgr.GetComponent<WorldInput> ().initiate_my_stuff ();
						MapCanvas.SetActive (false);
					}
					//has to process later than worldinput so references in logmgr are ok 
					if (!lineofsight_initiated) {
						lineofsight_initiated = true;
						WorldMgr.GetComponent<line_of_sight_script> ().initiate_my_stuff ();
					}
					//rdm must follow shops because of choice metrhod
					if (!RdmDgn_initiated) {
						RdmDgn_initiated = true;
						// The random dungeon creator, then the dungeon type data, finish the data
						// setup on DM.
						DM.GetComponent<RdmDgnCreator> ().initiate_my_stuff ();
					}
					if (!dgntype_referencer_initiated) {
						dgntype_referencer_initiated = true;
						DM.GetComponent<DgnTypeReferencer> ().initiate_my_stuff ();
					}
					PreLoadFontsTextField.GetComponent<Text> ().text = ("\nDoor unlocked!\n");
					nextstep += 1;
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				// Steps 7 to 15 only change the preload sentence, 0.02 seconds apart, and add
				// nothing to the init text.
				case 7:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. Might want to retry.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 8:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. This looks tough.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 9:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. This looks very tough.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 10:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. May be beyond your skills.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 11:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. Too tough for you.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 12:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You failed to pick the lock. Way beyond your skills.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 13:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("IF YOU WERE CLOSER, YOU COULD SEARCH AT THAT SPOT.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 14:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("YOU CAN'T SEE THERE.");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 15:
					PreLoadFontsTextField.GetComponent<Text> ().text = ("You notice something and stop. Click to SEARCH");
					nextstep += 1;
					steppingtimecounter = Time.time + 0.02f;
					break;
				case 16:
					
					// Step 16 loads the saved overall settings, optionally validates data, and
					// applies the saved volumes and sound options to the music manager, which step
					// 3 initialised.
					screenstring = screenstring + "\nACCESSING FOREIGN LOCATIONS...";
					debug_text = settings.load_overarching_data ();
					if (data_validation_needed) {
						data_validation_needed = false;
						// The validator is handed DM before it runs.
						DM.GetComponent<DataValidator> ().DM = DM;
						DM.GetComponent<DataValidator> ().validate_all_datareferences ();	
					}

					Music_mgr.change_musicvolume_to (settings.musicvolume, false);
					Music_mgr.change_soundvolume_to (settings.soundvolume);
					Music_mgr.dialogue_soundhalved = settings.tone_down_dialogue_hmm;
					Music_mgr.hmmoff = settings.turn_off_all_hmm;
					Music_mgr.change_fightmusicfactor_to (settings.fightmusicfactor);
					nextstep += 1;
					steppingtimecounter = Time.time + Initstepdelay;
					break;
				// Any step above 16 lands here. nextstep goes to -1 so stepping stops, the main
				// menu opens, and the branch above hides the overlay 0.25 seconds later.
				default:
					screenstring = screenstring + "\n\nREADY !";
					nextstep = -1;
					start_mainmenu ();
					inittextneedstobehidden = true;
					inittexthideswhen = Time.time + 0.25f;
					break;
				}
				// Written back once for each step that runs, so each step's line appears in the
				// same frame the step runs.
				InitText.GetComponent<Text> ().text = screenstring;
			}
		}
	}
}
