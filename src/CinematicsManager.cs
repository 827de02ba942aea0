/*
 * Each public show_ method starts one cutscene, and all of them follow the same recipe. Each one
 * hides the overlay panels, sets the header text, and decides whether the skip button and the
 * "skip cinematics" key are available. It then loads one of four tile levels through SpriteTile,
 * sets the start view, and resets the timed-sequence state. It also rebuilds the actors and
 * effects lists and, as its last step, asks SceneManagement to switch to the "cinematics" key
 * state. Only the level, start tile, header, skip rule and cast differ between the methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class CinematicsManager : ManagersThatResizeStuff
{
	public GameObject DM;
	public GameObject SceneMgr;
	
	public GameObject TheCamera;
	public GameObject LoadingPopupPanel;
	public GameObject SpeechLeftPanel;
	public GameObject SpeechLeftText;
	public GameObject SpeechLeftName;
	public GameObject SpeechLeftImage;
	public GameObject SpeechRightPanel;
	public GameObject SpeechRightText;
	public GameObject SpeechRightName;
	public GameObject SpeechRightImage;
	public GameObject SpeechBottomPanel;
	public GameObject SpeechBottomText;
	public GameObject FinalChapter2AnnouncementPanel;
	public GameObject FinalChapter3AnnouncementPanel;
	public GameObject FinalChapter2StatsText;
	public GameObject FinalChapter3StatsText;
	public GameObject SkipBtn;
	
	List<string> impact = new List<string>();
	
	int allycount;
	[HideInInspector]
	Gamedata game_data;
	[HideInInspector]
	List<Playerclass> players;
	[HideInInspector]
	Partyclass party;
	int relevant_player;
	int left_fontsize, right_fontsize;
	public List<Sprite> speaker_images;
	List<Int2> ch_pl_pos = new List<Int2>(); 
	string partyimpression1 = string.Empty;
	string partyimpression2 = string.Empty;
	[HideInInspector]
	ImageReferencer pic_ref;	
	[HideInInspector]
	MusicMgr Music_mgr;	
	[HideInInspector]
	public QuestReferencer quest_ref;
	
	public GameObject HeaderText;
	public TextAsset Prologue_Tile_level;
	public TextAsset Epilogue_Tile_level;
	public TextAsset ChaosCh3_Tile_level;
	public TextAsset Ch3Travel_Tile_level;
	
	
	List<protagonist> actors = new List<protagonist>();
	List<protagonist> effects = new List<protagonist>();
	bool screen_coords_determined = false;
	float finalposxvariant;
	float finalposyvariant;
	
	bool pickgameslotpanelsized = false;
	
	public List<GameObject> to_be_sized_medium_buttons;
	public List<GameObject> to_be_sized_big_buttons;
	public List<GameObject> to_be_sized_big_buttons_LARGE;


	
	/// <summary>
	/// Set to true by every show_ method when it starts a cutscene. None of the methods here clear
	/// it.
	/// </summary>
	public bool going_through_timed_sequence;
	
	/// <summary>
	/// Time.time value at which the next sequence step is due. The show_ methods set it 0.1 seconds
	/// ahead, so a cutscene started at Time.time 12.0 gets 12.1.
	/// </summary>
	float sequencetrigger = 0;
	/// <summary>
	/// Holds the scene key that names the sequence to run. In every method here it matches the
	/// string stored in movietype.
	/// </summary>
	string sequence_instructions;
	string movietype;
	
	/// <summary>
	/// Step counter for the running sequence. Every show_ method resets it to 0 so that a new
	/// cutscene never resumes partway through the previous one.
	/// </summary>
	int movie_step = 0;
	
	/// <summary>
	/// Hides the loading popup, all three speech panels and both chapter announcement panels, so a
	/// new cutscene opens without leftover dialogue or announcements. It leaves SkipBtn and
	/// HeaderText alone, because each show_ method sets those itself right after calling this.
	/// </summary>
	private void hide_extra_panels()
	{
		LoadingPopupPanel.SetActive(false);
		SpeechRightPanel.SetActive(false);
		SpeechLeftPanel.SetActive(false);
		SpeechBottomPanel.SetActive(false);
		FinalChapter2AnnouncementPanel.SetActive(false);
		FinalChapter3AnnouncementPanel.SetActive(false);
	}
	
	int temp_repeater = 0;
	Int2 tracked_tileposition;
	/// <summary>
	/// Starts the prologue on the Prologue_Tile_level map with the view at tile (60,20). It is
	/// always skippable: the button and the skip key are both switched on, with no save-progress
	/// check.
	/// </summary>
	public void show_prologue()
	{
		hide_extra_panels();
		
		movietype = "prologue";
		
		HeaderText.GetComponent<Text>().text="PROLOGUE";
		// The button and the key binding are always toggled as a pair, so the on-screen control
		// and the keyboard shortcut never disagree.
		SkipBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		
		
		// The camera is set before the level loads and before the layer-visibility, animation and
		// position helpers run, so those calls work on the freshly loaded map.
		Tile.SetCamera();
		Tile.LoadLevel(Prologue_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		// Start tile for the view. Actor positions below use the same tile coordinates, so for
		// example Parnosz at (20,32) starts well left of this view.
		set_tileposition(60,20);		
		
		movie_step=0;
		going_through_timed_sequence = true;
		// The first step is scheduled 0.1 seconds after start rather than on the same frame.
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "prologue";
		
		// Fresh lists replace the previous cutscene's cast, so no actor or effect carries over.
		// Effects always start empty here.
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// Within a scene, entries with the same name share the same second Int2 and integer
		// argument: every Parnosz uses (9,21) and 0, and every Lord Aldrich uses (9,45) and 1.
		actors.Add(new protagonist(new Int2(20,32),new Int2(9,21),0,"Parnosz"));
		actors.Add(new protagonist(new Int2(20,24),new Int2(9,45),1,"Lord Aldrich"));
		actors.Add(new protagonist(new Int2(60,26),new Int2(4,80),2,"????"));
		actors.Add(new protagonist(new Int2(60,8),new Int2(6,72),3,"Minion"));
		actors.Add(new protagonist(new Int2(106,23),new Int2(9,46),5,"Wortas"));
		// Parnosz appears four times and Lord Aldrich twice, each at a different tile: (20,32),
		// (112,19), (180,23) and (123,21) for Parnosz.
		actors.Add(new protagonist(new Int2(112,19),new Int2(9,21),0,"Parnosz"));
		actors.Add(new protagonist(new Int2(180,23),new Int2(9,21),0,"Parnosz"));
		actors.Add(new protagonist(new Int2(123,21),new Int2(9,21),0,"Parnosz"));
		actors.Add(new protagonist(new Int2(123,20),new Int2(9,45),1,"Lord Aldrich"));
		
		//castle
		actors.Add(new protagonist(new Int2(200,200),new Int2(2,5),6,"CASTLE"));
		
		//scatter chaos fiends		
		actors.Add(new protagonist(new Int2(20,7),new Int2(6,58),7,"WINGED EVIL"));
		// The three WINGED EVIL entries stack vertically at x 20, at y 7, 6 and 5.
		actors.Add(new protagonist(new Int2(20,6),new Int2(6,58),7,"WINGED EVIL"));
		actors.Add(new protagonist(new Int2(20,5),new Int2(6,58),7,"WINGED EVIL"));
		
		
		
		//half moon formation novices
		actors.Add(new protagonist(new Int2(175,31),new Int2(9,46),5,"Wortas"));
		// The novices alternate between x 174 and 175 while y climbs from 32 to 40, which makes a
		// zigzag below Wortas at (175,31). Their second Int2 counts 0 to 8, so each novice gets
		// its own value.
		actors.Add(new protagonist(new Int2(174,32),new Int2(9,0),5,"novice"));
		actors.Add(new protagonist(new Int2(175,33),new Int2(9,1),5,"novice"));
		actors.Add(new protagonist(new Int2(174,34),new Int2(9,2),5,"novice"));
		actors.Add(new protagonist(new Int2(175,35),new Int2(9,3),5,"novice"));
		actors.Add(new protagonist(new Int2(174,36),new Int2(9,4),5,"novice"));
		actors.Add(new protagonist(new Int2(175,37),new Int2(9,5),5,"novice"));
		actors.Add(new protagonist(new Int2(174,38),new Int2(9,6),5,"novice"));
		actors.Add(new protagonist(new Int2(175,39),new Int2(9,7),5,"novice"));
		actors.Add(new protagonist(new Int2(174,40),new Int2(9,8),5,"novice"));

		

		// Called last, once panels, map and cast are ready.
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	/// <summary>
	/// Starts the epilogue on Epilogue_Tile_level, with the view at (60,20). It becomes skippable
	/// only after the save data marks the chapter 3 start cinematics as finished.
	/// </summary>
	public void show_epilogue()
	{
		hide_extra_panels();
		
		movietype = "epilogue";
		
		HeaderText.GetComponent<Text>().text="AFTER THE BATTLE";
		// The skip controls are first switched off unconditionally and then switched back on if
		// the flag is set. Without the reset, a skippable state left over from an earlier cutscene
		// would persist.
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		if(DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics)
		{
			SkipBtn.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		}
		
		
		Tile.SetCamera();
		Tile.LoadLevel(Epilogue_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(60,20);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "epilogue";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// Six player entries fill a 3 by 2 block: x 56 to 58 on rows 18 and 17.
		actors.Add(new protagonist(new Int2(56,18),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(57,18),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(58,18),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(56,17),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(57,17),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(58,17),new Int2(6,112),4,"player"));
		
		// In this scene the Demon uses the same (6,112) pair and integer 4 as the player entries.
		// The aftermath and endfight scenes give it different values.
		actors.Add(new protagonist(new Int2(60,40),new Int2(6,112),4,"Demon"));
		
		// The guard, Parnosz and Lord Aldrich start at (200,200) and (200,201), far from the
		// starting view at (60,20).
		actors.Add(new protagonist(new Int2(200,200),new Int2(9,140),29,"guard"));
		
		actors.Add(new protagonist(new Int2(200,200),new Int2(9,21),0,"Parnosz"));
		actors.Add(new protagonist(new Int2(200,201),new Int2(9,45),1,"Lord Aldrich"));
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Starts the aftermath on ChaosCh3_Tile_level, with the view at (61,101). It is never
	/// skippable, because no save flag re-enables the controls.
	/// </summary>
	public void show_aftermath()
	{
		hide_extra_panels();
		
		movietype = "aftermath";
		
		HeaderText.GetComponent<Text>().text="AS THE CHAOS LORD FADES";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(61,101);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "aftermath";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// The cast layout matches show_endfight tile for tile. Only the header and this actor's
		// name differ.
		actors.Add(new protagonist(new Int2(70,100),new Int2(6,309),288,"Chaos Lord"));
		
		actors.Add(new protagonist(new Int2(101,96),new Int2(6,93),287,"Demon"));
		
		// Six players fill a 2 by 3 block at x 55 to 56 and y 99 to 101, facing the Chaos Lord at
		// (70,100).
		actors.Add(new protagonist(new Int2(56,100),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(56,101),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(56,99),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,100),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,101),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,99),new Int2(6,112),4,"player"));
		
		// The Chaos Fiends sit two tiles above and below the Chaos Lord. The Hellhounds sit one
		// column back, three tiles above and below.
		actors.Add(new protagonist(new Int2(70,102),new Int2(6,54),289,"Chaos Fiend"));
		
		actors.Add(new protagonist(new Int2(70,98),new Int2(6,54),289,"Chaos Fiend"));
		
		actors.Add(new protagonist(new Int2(69,103),new Int2(6,256),290,"Hellhound"));
		
		actors.Add(new protagonist(new Int2(69,97),new Int2(6,256),290,"Hellhound"));
		
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	/// <summary>
	/// Opens chapter 3 on ChaosCh3_Tile_level, with the view at (21,22). Skipping is gated on the
	/// same start-cinematics flag as the epilogue and the prison break.
	/// </summary>
	public void show_chapter3chaosstart()
	{
		hide_extra_panels();
		
		movietype = "chapter3chaosstart";
		
		HeaderText.GetComponent<Text>().text="THE PLANE OF CHAOS";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		if(DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics)
		{
			SkipBtn.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		}
				
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(21,22);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "chapter3chaosstart";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// The six player entries fill x 25 to 27 on rows 26 and 25.
		actors.Add(new protagonist(new Int2(25,26),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(26,26),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(27,26),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(25,25),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(26,25),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(27,25),new Int2(6,112),4,"player"));
		
		
		// Reuses the player's (6,112) pair and integer 4 under the name Demon, as the epilogue
		// does.
		actors.Add(new protagonist(new Int2(24,23),new Int2(6,112),4,"Demon"));
		
		actors.Add(new protagonist(new Int2(21,18),new Int2(9,92),31,"Zalaan"));
		
		actors.Add(new protagonist(new Int2(15,25),new Int2(6,234),142,"Chaos Lord"));
		
		actors.Add(new protagonist(new Int2(23,9),new Int2(6,57),143,"Reaper of Souls"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	
	/// <summary>
	/// Starts the prison-break scene on the chaos map, with the view at (61,21). It has a cast of
	/// three, and skipping is gated on the start-cinematics flag.
	/// </summary>
	public void show_chapter3prisonbreak()
	{
		hide_extra_panels();
		
		movietype = "chapter3prisonbreak";
		
		HeaderText.GetComponent<Text>().text="THE PLANE OF CHAOS";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		if(DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics)
		{
			SkipBtn.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		}
		
		
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(61,21);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "chapter3prisonbreak";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();
		
		// The philosopher and the party entry start diagonally adjacent at (62,23) and (63,24).
		// The chaos guard starts a few tiles away at (56,19).
		actors.Add(new protagonist(new Int2(62,23),new Int2(9,71),145,"philosopher"));
		
		actors.Add(new protagonist(new Int2(63,24),new Int2(9,70),144,"party"));
		
		actors.Add(new protagonist(new Int2(56,19),new Int2(6,110),146,"chaos guard"));
		
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	
	/// <summary>
	/// Starts the flight from chaos, with the view at (101,32). Unlike the earlier chapter 3
	/// scenes, skipping depends on the flee-cinematics flag.
	/// </summary>
	public void show_chapter3fleeingchaos()
	{
		hide_extra_panels();
		
		movietype = "chapter3fleeingchaos";
		
		HeaderText.GetComponent<Text>().text="THE PLANE OF CHAOS";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		if(DM.GetComponent<SaveLoadScript>().ever_finished_ch3_fleecinematics)
		{
			SkipBtn.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		}
		
		
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(101,32);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "chapter3fleeingchaos";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();
		
		// The Reaper of Souls and the party entry start side by side at (96,31) and (97,31), left
		// of the starting view.
		actors.Add(new protagonist(new Int2(96,31),new Int2(6,57),143,"Reaper of Souls"));
		
		actors.Add(new protagonist(new Int2(97,31),new Int2(9,70),144,"party"));
		
		// The players fill x 121 to 123 on rows 33 and 32. The imps below flank them on rows 34
		// and 31, in the same three columns.
		actors.Add(new protagonist(new Int2(121,33),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(122,33),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(123,33),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(121,32),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(122,32),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(123,32),new Int2(6,112),4,"player"));
		
		actors.Add(new protagonist(new Int2(121,34),new Int2(9,125),147,"imp"));
		actors.Add(new protagonist(new Int2(122,34),new Int2(9,125),147,"imp"));
		actors.Add(new protagonist(new Int2(123,34),new Int2(9,125),147,"imp"));
		actors.Add(new protagonist(new Int2(121,31),new Int2(9,125),147,"imp"));
		actors.Add(new protagonist(new Int2(122,31),new Int2(9,125),147,"imp"));
		actors.Add(new protagonist(new Int2(123,31),new Int2(9,125),147,"imp"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	/// <summary>
	/// Sea voyage from horse island to Tartessos on Ch3Travel_Tile_level. It is always skippable,
	/// like the prologue.
	/// </summary>
	public void show_travel_horseisland_to_Tartessos()
	{
		hide_extra_panels();
		
		movietype = "horse island to Tartessos";
		
		HeaderText.GetComponent<Text>().text="SEA VOYAGE";
		SkipBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
				
		Tile.SetCamera();
		Tile.LoadLevel(Ch3Travel_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(166,159);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "horse island to Tartessos";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// The ship starts on the same tile as the view, (166,159), so it is centred in the first
		// frame.
		actors.Add(new protagonist(new Int2(166,159),new Int2(4,325),283,"SHIP"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	/// <summary>
	/// The reverse voyage uses the same map and ship values. It starts at (150,135), where both the
	/// view and the ship are placed.
	/// </summary>
	public void show_travel_Tartessos_to_horseisland()
	{
		hide_extra_panels();
		
		movietype = "Tartessos to horse island";
		
		HeaderText.GetComponent<Text>().text="SEA VOYAGE";
		SkipBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
				
		Tile.SetCamera();
		Tile.LoadLevel(Ch3Travel_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(150,135);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "Tartessos to horse island";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		actors.Add(new protagonist(new Int2(150,135),new Int2(4,325),283,"SHIP"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	
	
	/// <summary>
	/// Starts the castle arrival on the chaos map, with the view at (140,20). Skipping is gated on
	/// the flee-cinematics flag, as in show_chapter3fleeingchaos.
	/// </summary>
	public void show_tothecastle()
	{
		hide_extra_panels();
		
		movietype = "tothecastle";
		
		HeaderText.GetComponent<Text>().text="THE CASTLE";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		if(DM.GetComponent<SaveLoadScript>().ever_finished_ch3_fleecinematics)
		{
			SkipBtn.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", true);
		}
				
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(140,20);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "tothecastle";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		actors.Add(new protagonist(new Int2(140,22),new Int2(9,139),282,"WARDEN"));
		
		
		// Asquoar starts at (222,222), far from the view, while the WARDEN stands two tiles above
		// the view centre.
		actors.Add(new protagonist(new Int2(222,222),new Int2(9,40),281,"Asquoar"));
		// The players are spaced two tiles apart, at x 138, 140 and 142 on rows 20 and 19, rather
		// than side by side as in the other scenes.
		actors.Add(new protagonist(new Int2(138,20),new Int2(6,112),4,"player"));
		
		actors.Add(new protagonist(new Int2(140,20),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(142,20),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(138,19),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(140,19),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(142,19),new Int2(6,112),4,"player"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");
	}
	
	
	
	/// <summary>
	/// Starts the final fight on the chaos map, with the view at (61,101). It is never skippable.
	/// </summary>
	public void show_endfight()
	{
		hide_extra_panels();
		
		movietype = "endfight";
		
		HeaderText.GetComponent<Text>().text="THE LAST STAND";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
		
		
		
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(61,101);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "endfight";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		// The positions and values repeat show_aftermath exactly. Only the name of this first
		// actor and the header text differ.
		actors.Add(new protagonist(new Int2(70,100),new Int2(6,309),288,"Chaos Demon Lord"));
		
		actors.Add(new protagonist(new Int2(101,96),new Int2(6,93),287,"Demon"));
		
		actors.Add(new protagonist(new Int2(56,100),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(56,101),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(56,99),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,100),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,101),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(55,99),new Int2(6,112),4,"player"));
		
		actors.Add(new protagonist(new Int2(70,102),new Int2(6,54),289,"Chaos Fiend"));
		
		actors.Add(new protagonist(new Int2(70,98),new Int2(6,54),289,"Chaos Fiend"));
		
		actors.Add(new protagonist(new Int2(69,103),new Int2(6,256),290,"Hellhound"));
		
		actors.Add(new protagonist(new Int2(69,97),new Int2(6,256),290,"Hellhound"));
		
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");	
	}
	
	
	
	
	
	
	/// <summary>
	/// Starts the elf revival on the chaos map, with the view at (142,60). It is never skippable.
	/// </summary>
	public void show_elf_revival()
	{
		hide_extra_panels();
		
		movietype = "elf revival";
		
		HeaderText.GetComponent<Text>().text="INSIDE THE HEART OF A TREE";
		SkipBtn.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("skip cinematics", false);
				
		Tile.SetCamera();
		Tile.LoadLevel(ChaosCh3_Tile_level);
		set_proper_tilelayer_visibility();
		set_tile_animations();
		set_tileposition(142,60);
		
		movie_step=0;
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.1f;
		sequence_instructions = "elf revival";
		
		actors = new List<protagonist>();
		effects = new List<protagonist>();	
		
		actors.Add(new protagonist(new Int2(144,60),new Int2(9,145),285,"Glawon"));
		
		
		// Loherna starts at (221,61), far to the right of the view. Glawon stands two tiles right
		// of the view at (144,60).
		actors.Add(new protagonist(new Int2(221,61),new Int2(9,198),284,"Loherna"));
		
		// Unlike the block layouts in the other scenes, the six players here form an irregular
		// cluster from (145,58) to (147,60).
		actors.Add(new protagonist(new Int2(145,58),new Int2(6,112),4,"player"));
		
		actors.Add(new protagonist(new Int2(146,58),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(146,59),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(147,59),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(146,60),new Int2(6,112),4,"player"));
		actors.Add(new protagonist(new Int2(147,60),new Int2(6,112),4,"player"));
		
		
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("cinematics");	
	}
}
