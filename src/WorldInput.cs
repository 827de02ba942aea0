/*
 * Runs the party's walk view on the tile map. Update polls a one-shot timer: a caller sets
 * going_through_timed_sequence, sequencetrigger and sequence_instructions, and the named step runs
 * once that time has passed. enter_tilemap loads a map's level, or rebuilds a saved random dungeon
 * into it, places the party and redraws its monster groups. Each step or wait goes through
 * playerpassiveactionoutcome, which advances the clock, spawns and moves monsters and relights.
 * check_for_actionable_tiles then rebuilds the door, chest, NPC and usable-tile lists that the
 * action buttons and keys read. Layer 13 veils unknown tiles and layer 12 holds darkness, both
 * recomputed around the party's position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

//the main piece of the map view: its fields, the timed sequences (Update), entering a map, walking, time passing,
//monster groups, what the party can act on next to it, visibility and lighting.
public partial class WorldInput : MonoBehaviour {

	public enum PlayerSkillCat { PICK = 11 } //lock picking (SkillReferencer data)

	//scene
	public GameObject DM;
	public GameObject SceneMgr;
	public GameObject WorldMgr;
	public GameObject TheCamera;
	public List<TextAsset> maplevels;		//the tile level of each map, by map id (a random map's is the empty level its dungeon gets built into)
	/// <summary>
	/// When set, show_tile_out_of_sight treats every tile as known, so clear_visibility_overrides
	/// lifts the black veil from the whole map.
	/// </summary>
	public bool CHEATMODE_fullmap;
	public int pathfindboundary_x;
	public int pathfindboundary_y;

	//map view panels, buttons and texts
	public GameObject MessageText, VersionText, DirectionsPanel, DungeonRunFrame, DungeonRunActiveImage;
	public GameObject OptionsBtn, UseBtn, TalkBtn, OpenBtn, CastBtn, LookBtn, SearchBtn, StopLookBtn, RestBtn, HelpBtn, TeleportBtn, TeleportBtnText, ZoomBtn, MapBtn, ExitMapBtn;
	public GameObject RestingPanel, RestingProgressPanel, RestingChoicePanel, RestingGoalLabel, RestingProgressLabel;
	public GameObject FightPopupPanel, MultiChoicePanel, MultiChoiceInterActHeader, ChooseMapSpellPanel, ChooseMapSpellTargetPanel, SpellChoiceWarningLabel, SpellChoiceTargetWarningLabel;
	public GameObject MapOptionsPanel, AllowSavePanel, AllowLoadPanel, WarpPanel, WarpText, WarpChoice_A_Btn, WarpChoice_B_Btn, WarpChoice_C_Btn, PowerSourceText;
	public GameObject PowerAPanel, PowerBPanel, PowerCPanel, PowerAWarpBtn, PowerAMarkLocationText, PowerAMarkLocationText2;
	public GameObject MonumentLocationText, MonumentCounterText, MonumentWarpBtn, MonumentMinusBtn, MonumentPlusBtn;
	public GameObject MapNoteListPanel, MapNoteActionPanel, MapNoteDetailEntryPanel, GodTeleportPanel, PartyLogPanel, CreateRdmDgnPanel;
	public GameObject PowerNodePanel, PowerNodeTopStatementText, PowerNodeTakeText, PowerNodeTakeBtn, PowerNodeManipulateText, PowerNodeManipulateBtn, PowerNodeDestroyText, PowerNodeDestroyBtn;
	public GameObject SavingPopupPanel, SavingPopupHintLabel, LoadingPopupPanel, LoadingPopupHintLabel, RecallingMapPopupPanel, RecallingMapPopupHintLabel;
	public GameObject LightSpellImage, LightSpellDurationPic, WizardEyeSpellImage, WizardEyeDurationPic, InvisibilityImage, InvisibilityDurationPic;
	public List<GameObject> RestChoiceBtns, RestChoiceTexts, RestChoiceTickmarks, RestChoiceRedCrosses;
	public List<GameObject> MultiChoiceBtns, MultiChoiceImages, FightLabels;
	public List<GameObject> playerpicsBtn, playerhpbar, playerspbar, playeroverlaypics, playeroverlaypics2;
	public List<GameObject> ChooseMapSpellPlayerpics, ChooseMapSpellPlayerdeathoverlay, ChooseMapSpellPlayerdeathoverlay2, ChooseMapSpellMinusBtns, ChooseMapSpellPlusBtns;
	public List<GameObject> ChoosableMapSpellTargetPlayerPic, ChoosableMapSpellTargetPlayerText, ChoosableMapSpellTargetPlayerdeathoverlay, ChoosableMapSpellTargetPlayerdeathoverlay2;
	public List<GameObject> Player0_mapspellBtns, Player0_mapspellPics, Player0_mapspellLevel, Player0_mapspellCharges;
	public List<GameObject> Player1_mapspellBtns, Player1_mapspellPics, Player1_mapspellLevel, Player1_mapspellCharges;
	public List<GameObject> Player2_mapspellBtns, Player2_mapspellPics, Player2_mapspellLevel, Player2_mapspellCharges;
	public List<GameObject> Player3_mapspellBtns, Player3_mapspellPics, Player3_mapspellLevel, Player3_mapspellCharges;
	public List<GameObject> Player4_mapspellBtns, Player4_mapspellPics, Player4_mapspellLevel, Player4_mapspellCharges;
	public List<GameObject> Player5_mapspellBtns, Player5_mapspellPics, Player5_mapspellLevel, Player5_mapspellCharges;
	public List<GameObject> to_be_sized_medium_buttons, to_be_sized_medium_buttons_LARGE, to_be_sized_big_buttons, to_be_sized_big_buttons_LARGE, to_be_sized_big_buttons_DOUBLELARGE;
	public Sprite EMPTY_sprite, DEATH_sprite, LEVELUP_sprite;
	public List<Sprite> duration_bars;

	//references
	[HideInInspector] public line_of_sight_script LOS_script;
	[HideInInspector] public LogViewManager LogMgr;
	[HideInInspector] public MusicMgr Music_mgr;
	[HideInInspector] public WikiManager Wiki_mgr;
	[HideInInspector] public NPCReferencer NPC_ref;
	[HideInInspector] public MapData map_ref;
	[HideInInspector] public MonsterReferencer mon_ref;
	[HideInInspector] public ImageReferencer pic_ref;
	[HideInInspector] public QuestReferencer quest_ref;
	[HideInInspector] public SkillReferencer skill_ref;
	[HideInInspector] public SpellReferencer spell_ref;
	[HideInInspector] public ItemCreator item_creator;
	[HideInInspector] public InsigniaCreator insignia_creator;
	[HideInInspector] public RdmDgnCreator rdm_dgn_creator;
	[HideInInspector] public DgnBuilder dgn_builder;
	[HideInInspector] public WorldFunctions w_functions;
	[HideInInspector] public Partyclass party;
	[HideInInspector] public List<Playerclass> players;
	[HideInInspector] public MapClass themap;
	TileParameters tile_parameters;

	//state of the map view
	[HideInInspector] public bool accepting_mainBtn_clicks;
	/// <summary>
	/// With sequencetrigger and sequence_instructions this forms a one-shot timer. Set all three,
	/// and Update runs the named step on the first frame after Time.time passes sequencetrigger.
	/// </summary>
	[HideInInspector] public bool going_through_timed_sequence;
	[HideInInspector] public float sequencetrigger;
	/// <summary>
	/// An instruction that Update does not recognise is dropped once its time passes.
	/// </summary>
	[HideInInspector] public string sequence_instructions = string.Empty;
	/// <summary>
	/// Index into talkable_NPCs for a "talking" step. It refers to the list as it stands when the
	/// step fires, and check_for_actionable_tiles rebuilds that list from scratch.
	/// </summary>
	[HideInInspector] public int sequence_detail;
	/// <summary>
	/// enter_tilemap_as_load sets this to "normal", "create random dungeon" or "re-build random
	/// dungeon visited before". enter_tilemap only branches on the create value.
	/// </summary>
	[HideInInspector] public string enter_map_instructions = "normal";
	/// <summary>
	/// Turns left before playerpassiveactionoutcome blanks MessageText. For example, 9 keeps a
	/// message through 9 turns and it is cleared on the 10th.
	/// </summary>
	[HideInInspector] public int counter_till_message_cleared;
	[HideInInspector] public bool zoomed_in, in_map_mode, in_rest_mode, LookModeactive, LOOK_crosshair_active, waiting_for_crosshair_removal;
	[HideInInspector] public bool option_safety_on, playerpics_need_to_be_set, done_the_appstart_mapscale_config;
	/// <summary>
	/// daylightoff_processed makes update_lighting wipe layer 12 only once per daylight stretch.
	/// daylightnotfullandneedsupdating forces one darkness pass even outdoors by day.
	/// </summary>
	[HideInInspector] public bool is_lighting_layer_active, daylightoff_processed, daylightnotfullandneedsupdating;
	[HideInInspector] public bool lightspell_active, wizardspell_active, invisibility_active;
	/// <summary>
	/// perception_notices refreshes difficulty from the save settings before each use.
	/// check_for_actionable_tiles resets unlockspellbenefit to 0.
	/// </summary>
	[HideInInspector] public int unlockspellbenefit, difficulty, pathfindboundary_absolut;
	[HideInInspector] public List<Int2> all_possible_directions;
	[HideInInspector] public List<god_teleportpoint> ch12_teleports, ch3_teleports;
	[HideInInspector] public List<int> obsessed_dwarf_gold_bonus;
	[HideInInspector] public List<string> header_r;
	[HideInInspector] public Dictionary<string, Color> mapnote_colors;
	[HideInInspector] public Dictionary<string, int> mapnote_colors_ID = new Dictionary<string, int>();
	[HideInInspector] public List<Partyclass.mapnote> mapnotes = new List<Partyclass.mapnote>();

	//what the party can act on next to it
	[HideInInspector] public int affected_teleportpoint_index = -1;
	/// <summary>
	/// Rebuilt on every check_for_actionable_tiles. Each entry holds the tile and the door id, the
	/// chest id (trigger minus 100) or the NPC trigger.
	/// </summary>
	[HideInInspector] public List<coords_and_index> openable_doors = new List<coords_and_index>();
	[HideInInspector] public List<coords_and_index> openable_chests = new List<coords_and_index>();
	[HideInInspector] public List<coords_and_index> talkable_NPCs = new List<coords_and_index>();
	/// <summary>
	/// Parallel to usable_tiles_info: entry i there describes the tile at entry i here. Both are
	/// always added together, so their counts match.
	/// </summary>
	[HideInInspector] public List<Int2> usable_tiles_pos = new List<Int2>();
	[HideInInspector] public List<Usable_Tile_Specs> usable_tiles_info = new List<Usable_Tile_Specs>();
	/// <summary>
	/// Tiles that hold a marker on layer 3, kept so the marker can be deleted again. A question
	/// mark survives re-checks while it stays in reach and its find is still there.
	/// </summary>
	[HideInInspector] public List<Int2> notifications_questionmarks_shown = new List<Int2>();
	[HideInInspector] public List<Int2> notifications_exclamationmarks_shown = new List<Int2>();
	[HideInInspector] public List<Int2> notifications_OPEN_shown = new List<Int2>();
	[HideInInspector] public List<Int2> notifications_TALK_shown = new List<Int2>();
	[HideInInspector] public List<Int2> notifications_USE_shown = new List<Int2>();
	[HideInInspector] public Dictionary<int, multichoice_reactionClass> multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
	[HideInInspector] public Int2 last_set_LOOKcrosshair;
	[HideInInspector] public TileInfo info_tile, secret_tile, rdmfind_tile, door_visual_tile, chest_visual_tile;
	[HideInInspector] public int NPCx_dum, NPCy_dum;
	[HideInInspector] public NPCclass theNPC_dtm;
	[HideInInspector] public Usable_Tile_Specs specs;
	[HideInInspector] public Int2 specs_pos;
	[HideInInspector] public int when_last_used_ubc, keep_unlock_obc;
	[HideInInspector] public bool looktarget_adjacent_lbc;
	/// <summary>
	/// Keyed by a layer-1 feature's set, "x" and tile. define_usable_tiles fills it; until that
	/// runs, no feature tile is offered for USE.
	/// </summary>
	Dictionary<string, Usable_Tile_Specs> usable_tile_types = new Dictionary<string, Usable_Tile_Specs>();

	//open chest (_eoc), open door (_eod), multichoice (_ddm)
	[HideInInspector] public int chestx_eoc, chesty_eoc, chestid_eoc, partyskill_eoc, doorlockcomplexity_eoc, diff_setting_Factor_eoc, skillperc_eoc, skillroll_eoc;
	[HideInInspector] public Int2 pskill_eoc;
	[HideInInspector] public float diff_ratio_eoc;
	[HideInInspector] public string diff_text_eoc;
	[HideInInspector] public bool supereasy_eoc, used_unlockspell_eoc;
	[HideInInspector] public MapClass.loot_specs thischest_eoc;
	[HideInInspector] public int doorx_eod, doory_eod, doorid_eod, keyid_eod, partyskill_eod, doorlockcomplexity_eod, diff_setting_Factor_eod, skillperc_eod, skillroll_eod;
	[HideInInspector] public Int2 pskill_eod;
	[HideInInspector] public float diff_ratio_eod;
	[HideInInspector] public string diff_text_eod;
	[HideInInspector] public bool supereasy_eod, used_unlockspell_eod;
	[HideInInspector] public int doorx_ddm, doory_ddm, chestx_ddm, chesty_ddm;
	[HideInInspector] public string ach_check;

	//loot (_gl)
	[HideInInspector] public List<Itemclass> loot_gl;
	[HideInInspector] public List<MapClass.spellbook_find_specs> spellbooks_earned_gl;
	[HideInInspector] public List<Int2> spellbooks_rolled_gl;
	[HideInInspector] public List<string> former_stuff_found_gl;
	[HideInInspector] public int gold_earned_gl, indexchosen_gl, perceptionimpact_gl, maxitems_gl, numtoadd_gl, rartotal_gl, chosenrarity_gl, typechosen_gl;
	[HideInInspector] public int numofbooks_gl, chosenone_gl, maxbook_gl, thebook_gl, spellid_gl;
	[HideInInspector] public bool luckends_gl;

	//resting (_r, _rbc), perception (_cpf)
	[HideInInspector] public int rest_option_selected = -1, restcounter, fullstops_r;
	[HideInInspector] public float restdelay;
	[HideInInspector] public List<bool> options_available_rbc;
	[HideInInspector] public string preference_rbc;
	[HideInInspector] public bool someonelefttorecoverHP_rbc, someonelefttorecoverSP_rbc, SP_restricted_rbc, someonelefttorecoverHP_r, someonelefttorecoverSP_r, breakitoff_r, danger_r;
	[HideInInspector] public int hp_rbc, sp_rbc, hpmax_rbc, spmax_rbc, hp_r, sp_r, hpmax_r, spmax_r;
	[HideInInspector] public Int2 pskill_r;
	[HideInInspector] public int partyskill_r, mgrouptype_index_r, detect_complexity_r, diff_setting_Factor_r, skillroll_r;
	[HideInInspector] public int skillperc_cpf, skillroll_cpf;

	//fights
	[HideInInspector] public int fights, fightpopupcounter;
	[HideInInspector] public float fightwait_next_step;
	[HideInInspector] public bool waiting_for_fightcommencement;
	/// <summary>
	/// Indices into the party's monster-group lists of groups that have joined the pending fight.
	/// checkmonstersinvicinity skips these, so each group is counted once.
	/// </summary>
	[HideInInspector] public List<int> index_of_mgroups_to_remove_and_undraw = new List<int>();
	/// <summary>
	/// These three lists get one entry per joining group, in the order found: its type index, its
	/// spawner index and the layer-1 tile it stands on.
	/// </summary>
	[HideInInspector] public List<int> fightparticipants_mgrouptypeindex = new List<int>();
	[HideInInspector] public List<int> fightparticipants_spawnerorigin = new List<int>();
	[HideInInspector] public List<TileInfo> fightlocation_tiles = new List<TileInfo>();
	[HideInInspector] public TileInfo party_floor, party_feature;
	/// <summary>
	/// Indices of groups already within the stop distance. A group stops a run only when it first
	/// enters that range, and it is dropped from the list once it leaves.
	/// </summary>
	[HideInInspector] public List<int> monstersrecentlyseennexttoparty = new List<int>();

	//teleporting (_tbc), random dungeons
	[HideInInspector] public int newmapid_tbc;
	[HideInInspector] public bool therebefore_tbc;
	[HideInInspector] public int rdm_map_entered_FROM_mapid, rdm_map_entered_FROM_posx, rdm_map_entered_FROM_posy;

	//map entry impacts (_eqtmc)
	[HideInInspector] public MapClass.mapentry_impact oneimpact_eqtmc;
	[HideInInspector] public List<int> to_be_unkown, to_be_open, to_be_fulfilled, to_be_rewarded, to_be_UNrewarded, to_be_DONE_whether_or_not_rewarded, to_be_UNKNOWN_OR_OPEN;
	[HideInInspector] public List<int> rewards_eqtmc, rewards_eue;
	[HideInInspector] public string[] tiledata_eqtmc, tpdata_eqtmc;
	[HideInInspector] public int spawnerindex_eqtmc, monskilledeverfromthisspawner_eqtmc, layerid_eqtmc, xcoord_eqtmc, ycoord_eqtmc, setid_eqtmc, tileid_eqtmc, trigger_eqtmc;
	[HideInInspector] public int targetx_eqtmc, targety_eqtmc, targetmap_eqtmc, intensity_eqtmc;

	//map mode (_mu), directional buttons (_rdb), spell durations (_dsd)
	[HideInInspector] public string mapmode_stage = string.Empty;
	[HideInInspector] public float mapmode_targetcamsize, mapmode_quickflipstartcamsize, current_camsize_mu, var_mu, stepsize_mu, nextstep_mu, camsize_for_map_anchorvalue;
	[HideInInspector] public int mapmode_currentx, mapmode_currenty;
	[HideInInspector] public bool mapmode_flipped_before;
	[HideInInspector] public float timecapture_map_start, timecapture_map_end, realtimecapture_map_start, realtimecapture_map_end;
	[HideInInspector] public int db_size_rdb;
	[HideInInspector] public float landscape_width_rdb, landscape_height_rdb, intended_width_rdb, intended_height_rdb, x_max_rdb, y_max_rdb;
	[HideInInspector] public int duration_dsd, pic_dsd;

	//map spells, warps, monuments
	[HideInInspector] public List<List<string>> ChoosableSpellSkillType;
	[HideInInspector] public List<List<int>> ChoosableSpellSkillId, ChoosableSpellSkillLevels;
	[HideInInspector] public List<List<bool>> ChoosableSpellSkillExecutable;
	[HideInInspector] public List<int> ChoosableSpellSkill_firstshown;
	[HideInInspector] public List<List<GameObject>> ChooseMapSpellBtns, ChooseMapSpellPics, ChooseMapSpellLevel, ChooseMapSpellCharges;
	[HideInInspector] public int any_WARP, monument_known_index_chosen;
	[HideInInspector] public bool power_A, power_B, power_C;
	[HideInInspector] public List<string> monument_location_text;
	[HideInInspector] public List<coords_and_index> monument_coords;
	[HideInInspector] public List<int> monuments_known_and_their_game_index;

	//walking, party drawing
	bool walking_on;
	/// <summary>
	/// The (dx, dy) of the current run, reused for each of its steps.
	/// </summary>
	Int2 walk_direction;
	/// <summary>
	/// (-1, -1) means the party has not been drawn on this map yet, so
	/// perform_pre_partydraw_functions deletes nothing and counts one step.
	/// </summary>
	Int2 last_party_drawn_pos = new Int2(-1, -1);


	/// <summary>
	/// A pending fight announcement and a pending timed step are checked separately, so both can
	/// fire in the same frame.
	/// </summary>
	void Update () {
		if (waiting_for_fightcommencement && Time.time > fightwait_next_step) {
			grow_fightlabel_then_call_fight();
		}
		if (going_through_timed_sequence && Time.time > sequencetrigger) {
			// The flag is cleared before dispatch so that a step which schedules a follow-up, such
			// as walk_on or saving_then_mapchange, can set it again.
			going_through_timed_sequence = false;

			if (sequence_instructions.Equals("walking")) {
				walk_on();
			} else if (sequence_instructions.Equals("mapmode")) {
				mapmode_update();
			} else if (sequence_instructions.Equals("resting")) {
				if (in_rest_mode) {
					// A resting step that fires after rest mode has ended is dropped.
					resting();
				}
			} else if (sequence_instructions.Equals("talking")) {
				execute_talk_command(talkable_NPCs[sequence_detail].id);
			} else if (sequence_instructions.Equals("teleporting")) {
				execute_teleporting_command();
			} else if (sequence_instructions.Equals("saving_then_mapchange")) {
				SavingPopupPanel.SetActive(false);
				execute_savedata_command();
				LoadingPopupPanel.SetActive(true);
				LoadingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
				going_through_timed_sequence = true;
				sequencetrigger = Time.time + 0.25f;
				sequence_instructions = "teleporting";
			} else if (sequence_instructions.Equals("saving_then_rdm_dgn_enter_map")) {
				save_dgn_on_mapchange_after_rdm_dgn_created();
			} else if (sequence_instructions.Equals("creating_rdm_dgn")) {
				proceed_with_processing_created_map();
			} else if (sequence_instructions.Equals("announce_fight")) {
				highlight_attackers_and_commence_fight();
			} else if (sequence_instructions.Equals("perform_chaosteleport")) {
				execute_chaosteleport();
			} else if (sequence_instructions.Equals("saving")) {
				// Marks this save as coming from the options menu. complete_steps_after_saving
				// sets it back to false in the same frame.
				DM.GetComponent<SaveLoadScript>().regular_save_from_options_menu = true;
				execute_savedata_command();
				complete_steps_after_saving();
			} else if (sequence_instructions.Equals("loading")) {
				// Loading reads the whole party data back and restarts the world scene, rather
				// than entering a map here.
				LoadingPopupPanel.SetActive(false);
				DM.GetComponent<SaveLoadScript>().loadallpartydata();
				SceneMgr.GetComponent<SceneManagement>().start_worldscene(false, false);
			}
		}
	}


	#region entering a map

	/// <summary>
	/// A random map the party has saved before is rebuilt. One never saved is created first. Any
	/// other map loads normally.
	/// </summary>
	public void enter_tilemap_as_load(int mapid, int x, int y, bool fresh_entry, bool back_from_other_view) {
		enter_map_instructions = "normal";
		if (map_ref.is_this_map_a_random_one(mapid)) {
			if (party.randommaps_saved.ContainsKey(mapid)) {
				enter_map_instructions = "re-build random dungeon visited before";
			} else {
				enter_map_instructions = "create random dungeon";
			}
		}
		enter_tilemap(mapid, x, y, fresh_entry, back_from_other_view);
	}

	//fresh_entry: the party arrives from elsewhere (monster groups of before are gone); back_from_other_view: back from a dialogue, fight or inventory
	public void enter_tilemap(int mapid, int x, int y, bool fresh_entry, bool back_from_other_view) {
		// Input stays in the safety key state and main button clicks are refused until the map is
		// set up at the end of this method.
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		accepting_mainBtn_clicks = false;
		tile_parameters = DM.GetComponent<TileParameters>();
		party.currentmap = mapid;
		themap = map_ref.map_data[mapid];

		// A random dungeon not created yet is built first. The creating panel shows, the
		// creating_rdm_dgn step takes over a tenth of a second later, and nothing below runs now.
		// party.currentmap and themap are already set for it.
		if (enter_map_instructions.Equals("create random dungeon")) {
			LoadingPopupPanel.SetActive(false);
			CreateRdmDgnPanel.SetActive(true);
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "creating_rdm_dgn";
			return;
		}

		LoadingPopupPanel.SetActive(false);
		SavingPopupPanel.SetActive(false);
		MultiChoicePanel.SetActive(false);
		RestingPanel.SetActive(false);
		in_rest_mode = false;
		in_map_mode = false;
		LookModeactive = false;
		LOOK_crosshair_active = false;
		clear_pathfinding_variables();
		clear_fightvariables();

		// Needs an entry for mapid in party.randommaps_saved. The level asset gives the empty map;
		// the saved dungeon then overwrites its tiles and replaces the teleport points, light
		// sources, spawners and dangers that the rest of this method reads.
		if (themap.is_this_a_randomised_map) {
			created_rdm_mapClass dgn = party.randommaps_saved[mapid];
			Tile.LoadLevel(maplevels[mapid]);
			dgn_builder.overwrite_Tile_from_dgn_data(dgn);
			themap.teleportpoints = dgn.teleportpoints;
			themap.lightsources = dgn.lightsources;
			themap.monsterspawners = dgn.monsterspawners;
			themap.tiledangers = dgn.tiledangers;
			DM.GetComponent<SaveLoadScript>().take_note_of_rdm_map_being_used(mapid);
		} else {
			Tile.LoadLevel(maplevels[mapid]);
		}
		Tile.SetCamera();
		set_tile_animations();
		// Reset so the first party draw on this map does not delete a tile at the previous map's
		// position.
		last_party_drawn_pos = new Int2(-1, -1);
		notifications_questionmarks_shown = new List<Int2>();
		notifications_exclamationmarks_shown = new List<Int2>();
		notifications_OPEN_shown = new List<Int2>();
		notifications_TALK_shown = new List<Int2>();
		notifications_USE_shown = new List<Int2>();

		// If x or y is below 0, the party starts on the map's first teleport point. For example,
		// (-1, -1) places it at teleportpoints[0].
		if (x > -1 & y > -1) {
			party.posx = x;
			party.posy = y;
		} else {
			party.posx = themap.teleportpoints[0].posx;
			party.posy = themap.teleportpoints[0].posy;
		}
		party.placename = themap.mapdisplayname + "";

		execute_questtriggered_mapchanges();
		w_functions.execute_multimap_entry_checks();

		// The light array is rebuilt from this map's light sources, which for a random dungeon
		// were replaced just above.
		LOS_script.lightsources = themap.lightsources;
		LOS_script.initiate_lightarray();

		// A fresh entry removes every monster group. Otherwise groups are kept, but the loop below
		// drops any that were spawned on another map.
		if (fresh_entry) {
			clearmonstergroups();
		}
		// Counts down so that removing entry i leaves the indices still to be visited unchanged.
		for (int i = party.mgrposx.Count - 1; i > -1; i--) {//groups that belong to another map are left behind
			if (party.mgrspawnermapID[i] != party.currentmap) {
				w_functions.remove_mgroup(i);
			}
		}
		// Every remaining group is drawn on layer 2 of the newly loaded level.
		for (int i = 0; i < party.mgrposx.Count; i++) {
			draw_monstergroup(i);
		}

		// The last argument is true for a real arrival and false when coming back from another
		// view.
		party.record_a_map_entry(party.currentmap, DM.GetComponent<SaveLoadScript>().what_is_difficulty(), !back_from_other_view);

		// Cleared so the next update_lighting redoes the daylight wipe on the new level.
		daylightoff_processed = false;
		set_proper_tilelayer_visibility();
		w_functions.draw_party();
		playerpics_need_to_be_set = true;
		w_functions.update_hpspdisplay();
		reset_mapspell_pics();
		resize_directional_buttons();
		show_all_specialbuttons();
		StopLookBtn.SetActive(false);
		SearchBtn.SetActive(false);
		Music_mgr.play_ambience_music(themap.music_id);
		set_mapwalk_framerate();

		// Clicks are accepted again just before the action check, which may switch the key state
		// back to walking itself.
		accepting_mainBtn_clicks = true;
		check_for_actionable_tiles(false);
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
	}

	private void execute_savedata_command() {
		DM.GetComponent<SaveLoadScript>().save_all_partydata_quick(false);
	}

	//the save button of the map options
	public void save_Btn_clicked() {
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		Music_mgr.play_UIbeep_sound();
		SavingPopupPanel.SetActive(true);
		SavingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "saving";
	}

	/// <summary>
	/// Runs in the same frame as the save, right after it.
	/// </summary>
	public void complete_steps_after_saving() {
		DM.GetComponent<SaveLoadScript>().regular_save_from_options_menu = false;
		SavingPopupPanel.SetActive(false);
		Music_mgr.play_nice_effect();
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map options cover");
	}

	//loads the current savegame slot again (load button of the map options, or surrender in a fight)
	public void load_Btn_clicked() {
		// Defers the load by a tenth of a second through Update's "loading" step.
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		clear_pathfinding_variables();
		MapOptionsPanel.SetActive(false);
		LoadingPopupPanel.SetActive(true);
		LoadingPopupHintLabel.GetComponent<Text>().text = string.Empty + Wiki_mgr.give_random_hint();
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "loading";
	}

	/// <summary>
	/// Applies changed options: daylight is reprocessed on the next lighting update and the
	/// direction buttons are resized.
	/// </summary>
	public void read_options() {
		daylightoff_processed = false;
		resize_directional_buttons();
	}

	/// <summary>
	/// Forces one full darkness pass on the next update_lighting, even outdoors by day.
	/// </summary>
	public void reset_lighting_options() {
		daylightoff_processed = false;
		daylightnotfullandneedsupdating = true;
	}

	#endregion


	#region walking and time

	//from_key: a key (not an on-screen button); run: keep walking in that direction until something comes up
	public void DIRBtn_clicked_detail(bool from_key, bool run, int dx, int dy) {
		// Map mode takes precedence, then look mode, then walking.
		if (in_map_mode) {
			// In map mode the view jumps by half the camera size as an integer, at least 1: size 9
			// gives 4 and size 5 gives 2. The target is clamped to the map.
			int stepwidth = Mathf.Max(1, (int)(TheCamera.GetComponent<Camera>().orthographicSize / 2));
			mapmode_currentx = Mathf.Max(0, Mathf.Min(Tile.GetMapSize().x - 1, mapmode_currentx + dx * stepwidth));
			mapmode_currenty = Mathf.Max(0, Mathf.Min(Tile.GetMapSize().y - 1, mapmode_currenty + dy * stepwidth));
			set_tileposition(mapmode_currentx, mapmode_currenty, false);
		} else if (LookModeactive) {
			// In look mode the crosshair moves one tile; process_LOOK_selection ignores a target
			// off the map.
			process_LOOK_selection(new Int2(last_set_LOOKcrosshair.x + dx, last_set_LOOKcrosshair.y + dy), true);
		} else if (accepting_mainBtn_clicks) {
			// Any earlier run stops before a new step or run begins.
			clear_pathfinding_variables();
			if (run) {
				walking_on = true;
				walk_direction = new Int2(dx, dy);
				walk_on();
			} else {
				step_to(dx, dy);
			}
		}
	}

	/// <summary>
	/// One step of a run. It reschedules itself through the "walking" step while the run goes on.
	/// </summary>
	private void walk_on() {
		if (walking_on) {
			// Counts the openable things, NPCs and usable tiles in reach before the step, so the
			// run can stop when the step brings a new one into reach.
			int things_in_reach = number_of_openable_things() + talkable_NPCs.Count + usable_tiles_pos.Count;
			// Single & evaluates every operand left to right, so step_to always runs before
			// walking_on is read again. The run goes on only if the step worked, nothing stopped
			// it, no fight began, no teleport point was reached and no more things came into
			// reach. For example, 1 door before and a door plus an NPC after stops it.
			if (step_to(walk_direction.x, walk_direction.y) & walking_on & fights == 0 & affected_teleportpoint_index < 0
			    & number_of_openable_things() + talkable_NPCs.Count + usable_tiles_pos.Count <= things_in_reach) {
				going_through_timed_sequence = true;
				// The delay is stepdelay hundredths of a second; for example, 10 waits 0.1 s.
				sequencetrigger = Time.time + 0.01f * DM.GetComponent<SaveLoadScript>().stepdelay;
				sequence_instructions = "walking";
			} else {
				walking_on = false;
			}
		}
	}

	//one step of the party; a turn passes. false if the way is blocked
	private bool step_to(int dx, int dy) {
		Int2 target = new Int2(party.posx + dx, party.posy + dy);
		// A blocked step returns false and no time passes.
		if (!movementpossible(target)) {
			return false;
		}
		party.posx = target.x;
		party.posy = target.y;
		w_functions.draw_party();
		// Time passes only after the move, so monsters act against the new position. The action
		// check then runs with after_a_step true, so perception may notice finds.
		playerpassiveactionoutcome();
		check_for_actionable_tiles(true);
		// A fight that came up during the turn is prepared before the step reports success.
		if (fights > 0) {
			prepare_for_fight();
		}
		return true;
	}

	/// <summary>
	/// A turn passes without moving. after_a_step is false, so perception makes no new roll for
	/// finds.
	/// </summary>
	public void wait_action() {
		if (accepting_mainBtn_clicks) {
			clear_pathfinding_variables();
			playerpassiveactionoutcome();
			w_functions.draw_party();
			check_for_actionable_tiles(false);
			if (fights > 0) {
				prepare_for_fight();
			}
		}
	}

	//what one turn does while the party walks, waits or rests: time, regeneration, spell durations, monsters
	public void playerpassiveactionoutcome() {
		// Time accrues in tenths: maptimescale is added to smalltimecount, and each full 10
		// advances totalgametime by one. For example, scale 25 from 0 gives 2 ticks and leaves 5.
		party.smalltimecount = party.smalltimecount + themap.maptimescale;
		while (party.smalltimecount >= 10) {
			party.smalltimecount = party.smalltimecount - 10;
			party.totalgametime++;
			// Daily skills reset once every 280 ticks, when the clock reaches 141 in the cycle. A
			// large maptimescale cannot skip it, because the loop advances one tick at a time.
			if (party.totalgametime % 280 == 141) {
				party.resetalldailyskills();
				if (DM.GetComponent<SaveLoadScript>().show_dailyskillreset) {
					MessageText.GetComponent<Text>().text = "A NEW DAY: YOUR DAILY SKILLS ARE BACK.";
					counter_till_message_cleared = 9;
				}
			}
		}
		w_functions.party_timepasses();
		reduce_mapspellduration();

		if (counter_till_message_cleared > 0) {
			counter_till_message_cleared--;
		} else {
			MessageText.GetComponent<Text>().text = string.Empty;
		}

		// Despawning comes before spawning, monsters then move, and the lighting shows the
		// finished turn.
		w_functions.despawnmonsters();
		spawnmonsters();
		w_functions.monstermoves();
		update_lighting();
	}

	//night on the same clock as resting until sunrise and the monsters' despawning; the option can turn the night off
	private bool is_it_daytime() {
		// Night covers clock values 136 to 264 of the 280-tick cycle. For example, 141 is night
		// and 265 is day; with the option "off" it is always day.
		int dayclock = party.totalgametime % 280;
		return DM.GetComponent<SaveLoadScript>().daynightcycle.Equals("off") || !(dayclock > 135 & dayclock < 265);
	}

	public bool movementpossible(Int2 pos) {
		// Checks in order: map bounds, the party's own tile, monster groups, NPCs, closed doors,
		// revealed secrets, bridges, then the floor and feature walk properties.
		if (pos.x < 0 | pos.y < 0 | pos.x >= Tile.GetMapSize().x | pos.y >= Tile.GetMapSize().y) {
			return false;
		}
		// The party's own tile counts as blocked, which also keeps new spawns off it.
		if (pos.x == party.posx & pos.y == party.posy) {
			return false;
		}
		for (int i = 0; i < party.mgrposx.Count; i++) {
			if (party.mgrposx[i] == pos.x & party.mgrposy[i] == pos.y) {
				return false;
			}
		}
		if (Tile.GetTrigger(pos, 9) > 0) {//an NPC stands there
			return false;
		}
		int doortrigger = Tile.GetTrigger(pos, 7);
		// Only triggers 1 to 99 on a drawn layer-7 tile block, and only until the party has
		// unlocked that door. Higher triggers fall through to the floor rules.
		if (Tile.GetTile(pos, 7).tile != -1 & doortrigger > 0 & doortrigger < 100 & !party.have_I_unlocked_a_door_here(party.currentmap, pos.x, pos.y)) {
			return false;
		}
		// A revealed secret passage on layer 6 is walkable even when the floor or feature under it
		// is not.
		if (Tile.GetTile(pos, 6).tile != -1 & party.have_I_revealed_a_secret_here(party.currentmap, pos.x, pos.y)) {
			return true;
		}
		TileInfo floor = Tile.GetTile(pos, 0);
		TileInfo feature = Tile.GetTile(pos, 1);
		// A bridge feature makes the tile walkable whatever the floor under it.
		if (feature.tile != -1 && tile_parameters.give_tile_bridgeproperty(feature.set, feature.tile)) {
			return true;
		}
		// A missing or unwalkable floor blocks. A walkable floor then needs either no feature or a
		// walkable one.
		if (floor.tile == -1 || !tile_parameters.give_tile_walkproperty(floor.set, floor.tile)) {
			return false;
		}
		return feature.tile == -1 || tile_parameters.give_tile_walkproperty(feature.set, feature.tile);
	}

	public void clear_pathfinding_variables() {
		walking_on = false;
	}

	/// <summary>
	/// Flips between the two fixed camera sizes, 5 zoomed in and 9 zoomed out.
	/// </summary>
	public void zoomchange() {
		zoomed_in = !zoomed_in;
		Music_mgr.play_UIbeep_sound();
		if (zoomed_in) {
			TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedin_camsize();
		} else {
			TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedout_camsize();
		}
	}

	public float what_is_zoomedin_camsize() {
		return 5f;
	}

	public float what_is_zoomedout_camsize() {
		return 9f;
	}

	//with_zoom: also back to the walk view's zoom
	public void set_tileposition(int x, int y, bool with_zoom) {
		// Centres the camera on the tile and keeps its z. Zoom is reapplied only outside map mode,
		// so map mode keeps its own size.
		Vector3 pos = Tile.MapToWorldPosition(new Int2(x, y));
		TheCamera.transform.position = new Vector3(pos.x, pos.y, TheCamera.transform.position.z);
		if (with_zoom & !in_map_mode) {
			if (zoomed_in) {
				TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedin_camsize();
			} else {
				TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedout_camsize();
			}
		}
	}

	public void playerpic_clicked(int pl) {
		if (accepting_mainBtn_clicks) {
			clear_pathfinding_variables();
			Music_mgr.play_UIbeep_sound();
			SceneMgr.GetComponent<SceneManagement>().go_to_inventory_from_worldview(pl, false, false, true);
		}
	}

	#endregion


	#region monster groups

	public void draw_monstergroup(int mgr_index) {
		// Looks up the group's type by its type name and draws its picture on layer 2 with tile
		// set 6.
		int typeindex = mon_ref.give_monstergrouptype_index(party.mgrTypename[mgr_index]);
		Tile.SetTile(new Int2(party.mgrposx[mgr_index], party.mgrposy[mgr_index]), 2, 6, mon_ref.monstergroups[typeindex].picid);
	}

	public void undraw_monstergroup(int mgr_index) {
		// Only deletes the tile; the group's entries stay in the party lists.
		Tile.DeleteTile(new Int2(party.mgrposx[mgr_index], party.mgrposy[mgr_index]), 2);
	}

	public void clearmonstergroups() {
		// Counts down over all groups. A position outside the current map's size is not undrawn,
		// but every group is removed.
		for (int i = party.mgrposx.Count - 1; i > -1; i--) {
			if (party.mgrposx[i] < Tile.GetMapSize().x & party.mgrposy[i] < Tile.GetMapSize().y) {
				undraw_monstergroup(i);
			}
			w_functions.remove_mgroup(i);
		}
		// Reset because its indices no longer point to any group.
		monstersrecentlyseennexttoparty = new List<int>();
	}

	//how many groups of this spawner the party has killed so far
	public int what_is_spawncount(int mapid, int spawnerid) {
		// Returns 0 when the map or the spawner has no entry yet, so a list shorter than the ids
		// counts as no kills.
		if (party.monsterspawnerdata.Count > mapid && party.monsterspawnerdata[mapid].Count > spawnerid) {
			return party.monsterspawnerdata[mapid][spawnerid];
		}
		return 0;
	}

	private void spawnmonsters() {
		bool daytime = is_it_daytime();
		// Each active spawner near the party gets at most one spawn roll per turn.
		for (int s = 0; s < themap.monsterspawners.Count; s++) {
			MonsterSpawnerClass spawner = themap.monsterspawners[s];
			if (spawner.is_spawner_active_and_closeby(party.posx, party.posy, daytime)) {
				int around = 0;
				// Counts the live groups that came from spawner s.
				for (int i = 0; i < party.mgrposx.Count; i++) {
					if (party.mgrspawneroriginID[i] == s) {
						around++;
					}
				}
				int maxaround = spawner.max_around_at_one_time_NIGHT;
				int chance = spawner.spawn_change_NIGHT;
				int radius = spawner.spawn_radius_NIGHT;
				if (daytime) {
					maxaround = spawner.max_around_at_one_time_DAY;
					chance = spawner.spawn_change_DAY;
					radius = spawner.spawn_radius_DAY;
				}
				// Three limits apply: fewer live groups than the time-of-day maximum, live plus
				// killed groups below maxever, and a roll under chance out of 1000. For example,
				// chance 50 spawns on 5% of eligible turns.
				if (around < maxaround & around + what_is_spawncount(party.currentmap, s) < spawner.maxever_spawnedgroups & Random.Range(0, 1000) < chance) {
					// The spot is uniform within a square around the spawner. Random.Range's int
					// upper bound is exclusive, hence radius + 1; radius 2 gives offsets -2 to 2.
					Int2 spot = new Int2(spawner.posx + Random.Range(-radius, radius + 1), spawner.posy + Random.Range(-radius, radius + 1));
					// The spot must be walkable and more than 1 step (Manhattan) from the party,
					// so a new group never appears next to it. An unsuitable roll spawns nothing
					// this turn.
					if (movementpossible(spot) & Mathf.Abs(spot.x - party.posx) + Mathf.Abs(spot.y - party.posy) > 1) {
						// All seven party lists get one entry each so they stay aligned by index.
						party.mgrTypename.Add(spawner.monstergroupname);
						party.mgrposx.Add(spot.x);
						party.mgrposy.Add(spot.y);
						party.mgrspottedparty.Add(false);
						party.mgrspotted_by_party.Add(false);
						party.mgrspawneroriginID.Add(s);
						party.mgrspawnermapID.Add(party.currentmap);
						draw_monstergroup(party.mgrposx.Count - 1);
					}
				}
			}
		}
	}

	//a group next to the party joins a fight; running stops when a visible group comes within the option's distance
	public void checkmonstersinvicinity() {
		int stopdistance = DM.GetComponent<SaveLoadScript>().movestopvicinity;
		for (int i = 0; i < party.mgrposx.Count; i++) {
			// Manhattan distance: 1 means orthogonally adjacent. A diagonal neighbour is 2 and
			// does not start a fight.
			int distance = Mathf.Abs(party.posx - party.mgrposx[i]) + Mathf.Abs(party.posy - party.mgrposy[i]);
			if (distance == 1 & !index_of_mgroups_to_remove_and_undraw.Contains(i)) {
				// Main clicks are refused until the fight has been prepared.
				accepting_mainBtn_clicks = false;
				fights++;
				fightparticipants_mgrouptypeindex.Add(mon_ref.give_monstergrouptype_index(party.mgrTypename[i]));
				fightparticipants_spawnerorigin.Add(party.mgrspawneroriginID[i]);
				fightlocation_tiles.Add(Tile.GetTile(new Int2(party.mgrposx[i], party.mgrposy[i]), 1));
				index_of_mgroups_to_remove_and_undraw.Add(i);
			}
			// A stop distance of 0 turns this off. Otherwise the group must be within that
			// Manhattan distance and on a visible tile.
			bool near = stopdistance > 0 && distance <= stopdistance && LOS_script.is_this_tile_visible(new Int2(party.mgrposx[i], party.mgrposy[i]));
			if (near & !monstersrecentlyseennexttoparty.Contains(i)) {
				monstersrecentlyseennexttoparty.Add(i);
				// The run stops once, when the group first comes near; it stays in the list while
				// it remains near.
				clear_pathfinding_variables();
			} else if (!near & monstersrecentlyseennexttoparty.Contains(i)) {
				monstersrecentlyseennexttoparty.Remove(i);
			}
		}
	}

	#endregion


	#region what the party can act on

	public void define_usable_tiles() {
		// check_for_actionable_tiles adds these instances themselves to usable_tiles_info, so a
		// change made through that list changes the table entry.
		usable_tile_types = new Dictionary<string, Usable_Tile_Specs>();
		usable_tile_types["2x100"] = new Usable_Tile_Specs("power node", -1, false, false, string.Empty, string.Empty);
		usable_tile_types["4x88"] = new Usable_Tile_Specs("mana refill", -1, false, true, "YOU DRINK FROM THE MANA POOL AND YOUR MANA RETURNS.", "THE MANA POOL IS DRAINED. IT FILLS AGAIN IN A DAY.");
		usable_tile_types["4x63"] = new Usable_Tile_Specs("health refill", -1, false, true, "YOU DRINK FROM THE FOUNTAIN AND YOUR WOUNDS CLOSE.", "THE FOUNTAIN HAS RUN DRY. IT FLOWS AGAIN IN A DAY.");
		usable_tile_types["4x84"] = new Usable_Tile_Specs("mana refill", -1, true, false, "YOU PRAY AT THE ALTAR AND YOUR MANA RETURNS.", "THE ALTAR'S POWER IS SPENT.");
	}

	//finds what the party can enter, open, talk to and use around it, and switches those keys and buttons on.
	//after_a_step: the party's perception may notice a secret or a find next to it
	public void check_for_actionable_tiles(bool after_a_step) {
		// Every list is rebuilt from scratch. Indices taken from an earlier check refer to the old
		// lists.
		clear_all_walkbuttons();
		openable_doors = new List<coords_and_index>();
		openable_chests = new List<coords_and_index>();
		talkable_NPCs = new List<coords_and_index>();
		usable_tiles_pos = new List<Int2>();
		usable_tiles_info = new List<Usable_Tile_Specs>();
		unlockspellbenefit = 0;

		List<Int2> questionmarks_kept = new List<Int2>();
		// Scans the 3x3 block around the party, its own tile included, and skips tiles off the map
		// at the edges.
		for (int dx = -1; dx < 2; dx++) {
			for (int dy = -1; dy < 2; dy++) {
				Int2 pos = new Int2(party.posx + dx, party.posy + dy);
				if (pos.x < 0 | pos.y < 0 | pos.x >= Tile.GetMapSize().x | pos.y >= Tile.GetMapSize().y) {
					continue;
				}
				int trigger = Tile.GetTrigger(pos, 7);
				// A layer-7 trigger of 1 to 99 is a door; 101 and up is a chest whose id is the
				// trigger minus 100, so 103 gives chest 3. Exactly 100 is neither.
				if (Tile.GetTile(pos, 7).tile != -1 & trigger > 0) {
					if (trigger < 100 & !party.have_I_unlocked_a_door_here(party.currentmap, pos.x, pos.y)) {
						openable_doors.Add(new coords_and_index(pos.x, pos.y, trigger));
						set_OPEN_notification(pos);
					} else if (trigger > 100 & !party.have_I_looted_a_chest_here(party.currentmap, pos.x, pos.y)) {
						openable_chests.Add(new coords_and_index(pos.x, pos.y, trigger - 100));
						set_OPEN_notification(pos);
					}
				}
				if (Tile.GetTrigger(pos, 9) > 0) {
					talkable_NPCs.Add(new coords_and_index(pos.x, pos.y, Tile.GetTrigger(pos, 9)));
					set_TALK_notification(pos);
				}
				TileInfo feature = Tile.GetTile(pos, 1);
				int lever = Tile.GetTrigger(pos, 5);	//a one-way lever already pulled is not offered again
				// A lever is offered unless it is one-way and its quest has left the unknown
				// state. A lever with no trigger_specs entry is always offered. A lever takes
				// precedence over a usable feature on the same tile.
				if (lever > 0 && !(themap.trigger_specs.ContainsKey(lever) && !themap.trigger_specs[lever].reversable && !party.what_is_queststatus(themap.trigger_specs[lever].questid).Equals("unknown"))) {
					usable_tiles_pos.Add(pos);
					// A lever gets a fresh spec with its trigger as leverid.
					usable_tiles_info.Add(new Usable_Tile_Specs("trigger", Tile.GetTrigger(pos, 5), false, false, string.Empty, string.Empty));
					set_USE_notification(pos);
				} else if (feature.tile != -1 && usable_tile_types.ContainsKey(feature.set + "x" + feature.tile)) {
					usable_tiles_pos.Add(pos);
					usable_tiles_info.Add(usable_tile_types[feature.set + "x" + feature.tile]);
					set_USE_notification(pos);
				}
				if (something_to_find_here(pos)) {
					// A question mark already shown is kept without a new roll. An unshown one
					// needs a step and a perception success.
					bool shown = false;
					foreach (Int2 q in notifications_questionmarks_shown) {
						if (q.x == pos.x & q.y == pos.y) {
							shown = true;
						}
					}
					if (shown) {
						questionmarks_kept.Add(pos);
					} else if (after_a_step && perception_notices(pos)) {
						questionmarks_kept.Add(pos);
						// Noticing something also ends a run.
						clear_pathfinding_variables();
						MessageText.GetComponent<Text>().text = "You notice something and stop. Click to SEARCH";
						counter_till_message_cleared = 3;
						Music_mgr.play_hmm_sound(false);
					}
				}
			}
		}
		// All old question marks are deleted and only the kept ones are redrawn, so marks the
		// party has walked away from disappear.
		foreach (Int2 q in notifications_questionmarks_shown) {
			Tile.DeleteTile(q, 3);
		}
		notifications_questionmarks_shown = new List<Int2>();
		foreach (Int2 q in questionmarks_kept) {
			set_new_notification(q, true);
		}

		affected_teleportpoint_index = -1;
		// If several points share the party's tile, the last match wins.
		for (int i = 0; i < themap.teleportpoints.Count; i++) {
			if (themap.teleportpoints[i].posx == party.posx & themap.teleportpoints[i].posy == party.posy) {
				affected_teleportpoint_index = i;
			}
		}

		SceneManagement scene = SceneMgr.GetComponent<SceneManagement>();
		scene.change_key_active("enter or leave", affected_teleportpoint_index > -1);
		scene.change_key_active("open", number_of_openable_things() > 0);
		scene.change_key_active("talk", talkable_NPCs.Count > 0);
		scene.change_key_active("use", usable_tiles_pos.Count > 0);
		TeleportBtn.SetActive(affected_teleportpoint_index > -1);
		if (affected_teleportpoint_index > -1) {
			TeleportBtnText.GetComponent<Text>().text = themap.teleportpoints[affected_teleportpoint_index].buttontext;
		}
		OpenBtn.SetActive(number_of_openable_things() > 0);
		TalkBtn.SetActive(talkable_NPCs.Count > 0);
		UseBtn.SetActive(usable_tiles_pos.Count > 0);

		//back to walking after an action that held the keys, or after resting
		if (scene.key_state.Equals("*** transition") | scene.key_state.Equals("multichoice view") | scene.key_state.Equals("resting") | scene.key_state.Equals("rest options")) {
			accepting_mainBtn_clicks = true;
			scene.slow_change_key_state("walk view");
		}
	}

	//a secret passage not revealed yet, or a find not taken yet
	private bool something_to_find_here(Int2 pos) {
		return (Tile.GetTile(pos, 6).tile != -1 && !party.have_I_revealed_a_secret_here(party.currentmap, pos.x, pos.y))
			|| (Tile.GetTile(pos, 4).tile != -1 && !party.have_I_looted_a_rdmfind_here(party.currentmap, pos.x, pos.y));
	}

	private bool perception_notices(Int2 pos) {
		int findkey = Tile.GetTrigger(pos, 6);
		// The level defaults to 10 when the secret or find has no difficulty entry.
		int findlevel = 10;
		// A secret on layer 6 takes priority. The find trigger on layer 4 is read only when no
		// secret tile is there.
		if (Tile.GetTile(pos, 6).tile != -1) {
			if (themap.secretpassage_difficulties.ContainsKey(findkey)) {
				findlevel = themap.secretpassage_difficulties[findkey];
			}
		} else {
			findkey = Tile.GetTrigger(pos, 4);
			if (themap.rdmfind_specifics.ContainsKey(findkey)) {
				findlevel = themap.rdmfind_specifics[findkey].difficulty_to_get;
			}
		}
		difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
		// Scaled by difficulty in integer math: level 10 stays 10 at difficulty 3 (79 + 21 = 100),
		// and becomes 790 / 100 = 7 at difficulty 0.
		findlevel = findlevel * (79 + 7 * difficulty) / 100;
		// Rolls on the y value of the party's rating for skill 10, counts any result below 2 as 2,
		// and needs more than the scaled level.
		int outcome = calculate_perception_fluctuationoutcome(party.partyskill_highestpl_and_aggregate_rating(10).y, true);
		return Mathf.Max(outcome, 2) > findlevel;
	}

	//the OPEN/TALK/USE markers on the map
	public void clear_all_walkbuttons() {
		// Deletes the OPEN, TALK and USE markers on layer 3. Question marks, also on layer 3, are
		// handled by check_for_actionable_tiles.
		foreach (Int2 pos in notifications_OPEN_shown) {
			Tile.DeleteTile(pos, 3);
		}
		foreach (Int2 pos in notifications_TALK_shown) {
			Tile.DeleteTile(pos, 3);
		}
		foreach (Int2 pos in notifications_USE_shown) {
			Tile.DeleteTile(pos, 3);
		}
		notifications_OPEN_shown = new List<Int2>();
		notifications_TALK_shown = new List<Int2>();
		notifications_USE_shown = new List<Int2>();
	}

	public void clear_crosshair() {
		// Clears the crosshair only if it is shown; either way nothing is left waiting for its
		// removal.
		if (LOOK_crosshair_active) {
			clear_LOOK_crosshair();
		}
		waiting_for_crosshair_removal = false;
	}

	//moves the look crosshair and says what is there and whether the party can search it
	public void process_LOOK_selection(Int2 pos, bool crosshair_moved) {
		if (pos.x < 0 | pos.y < 0 | pos.x >= Tile.GetMapSize().x | pos.y >= Tile.GetMapSize().y) {
			return;
		}
		if (crosshair_moved) {
			clear_LOOK_crosshair();
			last_set_LOOKcrosshair = pos;
			show_green_LOOK_crosshair();
		}
		bool can_search = false;
		// The party's own tile can always be looked at, even if the line-of-sight script does not
		// count it as visible.
		bool own_spot = pos.x == party.posx & pos.y == party.posy;
		if (!own_spot && !LOS_script.is_this_tile_visible(pos)) {
			MessageText.GetComponent<Text>().text = "YOU CAN'T SEE THERE.";
		} else {
			string seen = string.Empty;
			TileInfo feature = Tile.GetTile(pos, 1);
			TileInfo floor = Tile.GetTile(pos, 0);
			// The feature's description wins; the floor's is used only when the feature has none.
			if (feature.tile != -1) {
				seen = tile_parameters.give_tile_description(feature.set, feature.tile);
			}
			if (seen.Equals(string.Empty) && floor.tile != -1) {
				seen = tile_parameters.give_tile_description(floor.set, floor.tile);
			}
			if (!seen.Equals(string.Empty)) {
				seen = "YOU SEE " + seen.ToUpper() + ".\n";
			}
			// Within one tile on both axes, diagonals included, the spot can be searched.
			if (Mathf.Abs(pos.x - party.posx) < 2 & Mathf.Abs(pos.y - party.posy) < 2) {
				can_search = true;
				MessageText.GetComponent<Text>().text = seen;
			} else {
				MessageText.GetComponent<Text>().text = seen + "IF YOU WERE CLOSER, YOU COULD SEARCH AT THAT SPOT.";
			}
		}
		// A question mark on the spot allows SEARCH even when the spot is out of sight.
		foreach (Int2 q in notifications_questionmarks_shown) {
			if (q.x == pos.x & q.y == pos.y) {
				can_search = true;
			}
		}
		counter_till_message_cleared = 9;
		SearchBtn.SetActive(can_search);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("search", can_search);
	}

	#endregion


	#region visibility and light

	//re-veils the whole map: unknown tiles black, known ones shaded (or clear, by option)
	public void clear_visibility_overrides() {
		// Visits every tile of the map, so its cost grows with the map's width times height.
		Int2 size = Tile.GetMapSize();
		bool shaded = DM.GetComponent<SaveLoadScript>().known_areas_shaded;
		for (int x = 0; x < size.x; x++) {
			for (int y = 0; y < size.y; y++) {
				show_tile_out_of_sight(new Int2(x, y), shaded);
			}
		}
	}

	private void show_tile_out_of_sight(Int2 pos, bool shaded) {
		// Layer 13, set 13: tile 0 shades a known tile and tile 1 blacks out an unknown one.
		// Unshaded known tiles get no veil.
		if (CHEATMODE_fullmap || party.maptile_known(party.currentmap, pos.x, pos.y)) {
			if (shaded) {
				Tile.SetTile(pos, 13, 13, 0);
			} else {
				Tile.DeleteTile(pos, 13);
			}
		} else {
			Tile.SetTile(pos, 13, 13, 1);
		}
	}

	//steps_moved: how far the party moved since the last update; the band of tiles it left behind goes out of sight
	public void update_visibility(int steps_moved) {
		Int2 size = Tile.GetMapSize();
		bool shaded = DM.GetComponent<SaveLoadScript>().known_areas_shaded;
		int rx = LOS_script.visibilityrange_x;
		int ry = LOS_script.visibilityrange_y;
		// Scans the view box widened by steps_moved and re-veils only tiles outside the current
		// box. For example, with rx 5 and a move from x 10 to 11, x runs from 5 to 17, and x 5 and
		// 17 (6 away) go out of sight.
		for (int x = Mathf.Max(0, party.posx - rx - steps_moved); x < Mathf.Min(size.x, party.posx + rx + steps_moved + 1); x++) {
			for (int y = Mathf.Max(0, party.posy - ry - steps_moved); y < Mathf.Min(size.y, party.posy + ry + steps_moved + 1); y++) {
				if (Mathf.Abs(x - party.posx) > rx | Mathf.Abs(y - party.posy) > ry) {
					show_tile_out_of_sight(new Int2(x, y), shaded);
				}
			}
		}
		// Then the line-of-sight script reveals the tiles seen from the new position.
		LOS_script.initiate_visibility_from_position(party.posx, party.posy);
	}

	//darkness on layer 12 around the party; none outdoors by day. A tile above 322 is light enough to see.
	public void update_lighting() {
		Int2 size = Tile.GetMapSize();
		int rx = LOS_script.visibilityrange_x;
		int ry = LOS_script.visibilityrange_y;
		// Outdoors by day the darkness is wiped once and left off, unless a forced pass is
		// pending.
		if (themap.is_this_outdoor_map && is_it_daytime() && !daylightnotfullandneedsupdating) {
			is_lighting_layer_active = false;
			if (!daylightoff_processed) {
				daylightoff_processed = true;
				for (int x = 0; x < size.x; x++) {
					for (int y = 0; y < size.y; y++) {
						Tile.DeleteTile(new Int2(x, y), 12);
					}
				}
			}
			return;
		}
		// A forced pass outdoors by day still runs, but with the layer marked inactive.
		is_lighting_layer_active = !(themap.is_this_outdoor_map && is_it_daytime());
		daylightoff_processed = false;
		daylightnotfullandneedsupdating = false;
		// Party light is 80 plus the map's bonus, plus the light spell's strength while the spell
		// lasts.
		int partylight = 80 + themap.extra_light_added;
		if (party.lightspellduration > 0) {
			partylight = partylight + party.lightspellstrength;
		}
		// Distances to the map edges, capped by the view range, so the light grid never reaches
		// off the map.
		int left = Mathf.Min(rx, party.posx);
		int right = Mathf.Min(rx, size.x - 1 - party.posx);
		int down = Mathf.Min(ry, party.posy);
		int up = Mathf.Min(ry, size.y - 1 - party.posy);
		List<List<int>> light = LOS_script.calculate_lighteffect(party.posx, party.posy, partylight, left, right, up, down, !is_lighting_layer_active);
		for (int i = 0; i < light.Count; i++) {
			for (int j = 0; j < light[i].Count; j++) {
				// Entry [i][j] of the grid maps to the tile at (posx - left + i, posy - down + j).
				Int2 pos = new Int2(party.posx - left + i, party.posy - down + j);
				// Light of 100 or more clears the darkness. Below that, the dark tile is 300 plus
				// light times 23 / 20, capped at 30: light 20 gives 323 and light 40 gives 330.
				if (light[i][j] >= 100) {
					Tile.DeleteTile(pos, 12);
				} else {
					Tile.SetTile(pos, 12, 13, 300 + Mathf.Min(30, light[i][j] * 23 / 20));
				}
			}
		}
	}

	//before the party's icon moves: the old icon goes, and what the party sees and its light follow it
	public void perform_pre_partydraw_functions() {
		int moved = 1;
		if (last_party_drawn_pos.x > -1) {
			Tile.DeleteTile(last_party_drawn_pos, 2);
			// moved is the larger axis distance from the last drawn spot, at least 1. A jump of 7
			// tiles makes update_visibility widen its scan by 7.
			moved = Mathf.Max(1, Mathf.Max(Mathf.Abs(last_party_drawn_pos.x - party.posx), Mathf.Abs(last_party_drawn_pos.y - party.posy)));
		}
		last_party_drawn_pos = new Int2(party.posx, party.posy);
		update_visibility(moved);
		update_lighting();
	}

	//the tiles the party sees now go into its map knowledge
	public void cartographmap() {
		party.consider_new_maptiles(LOS_script.all_visible_tiles(party.posx, party.posy));
	}

	//layers that only hold markers (finds, levers, secrets, doors, NPCs, look texts) are not drawn; the veil of the walk view comes back
	public void set_proper_tilelayer_visibility() {
		foreach (int layer in new int[] { 0, 1, 2, 3, 12, 13, 14 }) {
			Tile.SetLayerActive(layer, true);
		}
		foreach (int layer in new int[] { 4, 5, 6, 7, 8, 9, 10, 11 }) {
			Tile.SetLayerActive(layer, false);
		}
		// The veil is rebuilt for the whole map before the view around the party is opened.
		clear_visibility_overrides();
		update_visibility(0);
	}

	public void set_simplified_tilelayer_visibility_for_minimap() {
		// Hides layers 2, 3, 12 and 14, which hold groups, the party, markers and darkness, among
		// others. set_proper_tilelayer_visibility turns them back on.
		foreach (int layer in new int[] { 2, 3, 12, 14 }) {
			Tile.SetLayerActive(layer, false);
		}
	}

	#endregion


	#region map notes

	public void init_mapnotes() {
		mapnotes = party.what_mapnotes_are_in_this_map(party.currentmap);
	}

	public void show_mapnote_info_and_panels() {
		MapNoteListPanel.SetActive(true);
		MapNoteActionPanel.SetActive(false);
		MapNoteDetailEntryPanel.SetActive(false);
	}

	public void hide_mapnote_info_and_panels() {
		MapNoteListPanel.SetActive(false);
		MapNoteActionPanel.SetActive(false);
		MapNoteDetailEntryPanel.SetActive(false);
	}

	#endregion


	private List<string> create_list(params string[] stringlist) {
		// Copies the params array into a new list; calling with no arguments gives an empty list.
		List<string> returned_list = new List<string>();
		foreach (string s in stringlist) {
			returned_list.Add(s);
		}
		return returned_list;
	}

	private List<int> create_intlist(params int[] intlist) {
		List<int> returned_list = new List<int>();
		foreach (int i in intlist) {
			returned_list.Add(i);
		}
		return returned_list;
	}
}
