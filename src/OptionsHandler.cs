/*
 * Drives an options screen built from numbered panels in two sets, normal and god, and shows one
 * page at a time. initiate_my_stuff must run first: it fetches the shared SaveLoadScript settings,
 * the music manager, the game data and the image lookup from the DM and SceneMgr objects.
 * show_options or show_godoptions then opens a page, records which set and which caller are in
 * use, and loads that page's controls from the settings. Button and slider handlers each write one
 * setting into the shared settings object and at once redraw the matching ticks, buttons or
 * labels. Some handlers also pass the change on to the music manager, the world lighting or
 * Unity's Application. next_options and previous_options move through the current set. Two pages
 * edit the party itself: portraits, genders and names, and each character's starting square on a
 * five-column combat grid.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// Uses the inherited makeRectfit32 to fit every option panel once, the first time a page of either
/// set is shown.
/// </summary>
public class OptionsHandler : ManagersThatResizeStuff

{
    /// <summary>
    /// Holds the SaveLoadScript, Gamedata and ImageReferencer components that initiate_my_stuff
    /// fetches.
    /// </summary>
    public GameObject DM;
    [HideInInspector]
    Gamedata game_data;
	/// <summary>
	/// Holds the MusicMgr, PopupManager and SceneManagement components. SceneManagement is looked
	/// up again on each page change to update the next/prev key bindings.
	/// </summary>
	public GameObject SceneMgr;
	/// <summary>
	/// Used only to reach WorldInput when the day/night option changes.
	/// </summary>
	public GameObject WorldMgr;
	/// <summary>
	/// The shared settings object that every handler here reads and writes. It is assigned in
	/// initiate_my_stuff.
	/// </summary>
	[HideInInspector]
	SaveLoadScript settings;
	[HideInInspector]
	ImageReferencer pic_ref;
	[HideInInspector]
	MusicMgr Music_mgr;
    /// <summary>
    /// The same list object as game_data.player_data. Slots 0 to 5 are read and edited directly by
    /// the party pages.
    /// </summary>
    [HideInInspector]
    List<Playerclass> players;
    /// <summary>
    /// Read here only for god_singleplayerrun, which limits party editing to player 0.
    /// </summary>
    [HideInInspector]
    Partyclass party;

    /// <summary>
    /// Either "god" or "normal". It decides which panel list next_options and previous_options step
    /// through. It stays null until one of the show methods has run.
    /// </summary>
    string which_options;
    /// <summary>
    /// One panel per god page, with the list index equal to the page number. show_godoptions fills
    /// pages 0 to 6.
    /// </summary>
    public List<GameObject> GodOptionspanels;
    /// <summary>
    /// One panel per normal page. show_options fills pages 0 to 8: page 7 holds names and
    /// portraits, and page 8 holds the combat start grid.
    /// </summary>
    public List<GameObject> Optionspanels;
    public GameObject OptionsPlusBtn;
	public GameObject OptionsMinusBtn;
	public GameObject OptionsHeaderText;
	public GameObject MusicSlider;
	public GameObject SoundSlider;
	public GameObject DifficultySlider;
	public GameObject DifficultyText;
	public GameObject DifficultyFixedText;
	public GameObject AutoSaveEnableBtn;
	public GameObject AutoSaveDisableBtn;
	public GameObject DeletionsAllowedEnableBtn;
	public GameObject DeletionsAllowedDisableBtn;
	public GameObject FightSpeedSlider;
	public GameObject FightMessageEnableBtn;
	public GameObject FightMessageDisableBtn;
	public GameObject FightMessageFadeSlider;
	public GameObject FightOngoingDamEnableBtn;
	public GameObject FightOngoingDamDisableBtn;
	public GameObject FightMusicSlider;
	public GameObject FightMusicResultText;
	public GameObject DialogueSoundHalvedEnableBtn;
	public GameObject DialogueSoundHalvedDisableBtn;
	public GameObject HmmOffEnableBtn;
	public GameObject HmmOffDisableBtn;
	public GameObject DialogueTextShrinkEnableBtn;
	public GameObject DialogueTextShrinkDisableBtn;
	public GameObject CPUPowerSlider;
	public GameObject DayNightNormalTicked;
	public GameObject DayNightLongTicked;
	public GameObject DayNightOffTicked;
	public GameObject NotifySkillResetEnableBtn;
	public GameObject NotifySkillResetDisableBtn;
	public GameObject HidePopupsEnableBtn;
	public GameObject HidePopupsDisableBtn;
	public GameObject RunInBackgroundEnableBtn;
	public GameObject RunInBackgroundDisableBtn;
	public GameObject NoNamedSellEnableBtn;
	public GameObject NoNamedSellDisableBtn;
	public GameObject MapspeedSlider;
	public GameObject MovestopSlider;
	public GameObject MovestopText;
	public GameObject DirBtnSlider;
	public GameObject DirBtnResultText;
	public GameObject RestPreviousTicked;
	public GameObject RestSunriseTicked;
	public GameObject RestSPHPTicked;
	public GameObject PartyIconTopAliveTicked;
	public GameObject PartyIconTopTicked;
	public GameObject PartyIconStandardTicked;
	public GameObject PartyIconBunnyTicked;
	public GameObject AdjacentActionTicked;
	public GameObject DungeonRunTicked;
	public GameObject HiddenDungeonRunTicked;
	public GameObject MapZoonRestrictionTicked;
	public GameObject FightParticleSurpressedTicked;
	public GameObject GreyViewOptOutTicked;
	public GameObject GarbageCollectTicked;
	/// <summary>
	/// The erase button and its label are shown in place of each other, depending on whether the
	/// options were opened from the main menu.
	/// </summary>
	public GameObject EraseMapKnowledgeBtn;
	public GameObject EraseMapKnowledgeWontWorkLabel;
	public GameObject UnequipInvTicked;
	public GameObject UnequipStashTicked;
	public GameObject UnequipWhicheverTicked;
	public GameObject LootInvTicked;
	public GameObject LootStashTicked;
	public GameObject LootWhicheverTicked;
	public GameObject BuyInvTicked;
	public GameObject BuyStashTicked;
	public GameObject BuyWhicheverTicked;

	public GameObject GodXPSlider;
	public GameObject GodXPText;
	public GameObject GodMobStrengthSlider;
	public GameObject GodMobStrengthText;
	/// <summary>
	/// For each on/off god option only the DisableBtn is toggled, and it is visible exactly when
	/// the option is on.
	/// </summary>
	public GameObject GodNoGainCapsDisableBtn;
	public GameObject GodNoXPReductionDisableBtn;
	public GameObject GodBestWaveNormalText;
	public GameObject GodBestWaveBotsText;
	public GameObject GodBestWaveTerminatorsText;
	public GameObject GodRevivalDisableBtn;
	public GameObject GodSummoningDisableBtn;
	public GameObject GodBecomeVisibleDisableBtn;
	public GameObject GodAutoFleeDisableBtn;
	public GameObject GodLootSlider;
	public GameObject GodLootText;
	public GameObject GodAnyItemDisableBtn;
	public GameObject GodDoubleEnhancementsDisableBtn;
	public GameObject GodFullMapDisableBtn;
	public GameObject GodLevelUpDisableBtn;
	public GameObject GodRestockDisableBtn;
	public GameObject GodGoldDisableBtn;
	public GameObject GodTeleportationDisableBtn;
	public GameObject GodAllBirthFeatsDisableBtn;
	public GameObject GodTwoBirthFeatsDisableBtn;
    public GameObject GodAnyGuildDisableBtn;
    public GameObject GodClassCap99DisableBtn;

    /// <summary>
    /// Covers the naming page when the options were opened from the main menu.
    /// </summary>
    public GameObject NeedAPartyPanel_pics;
	/// <summary>
	/// Holds the last text read by name_changed, whether or not it was accepted as a name.
	/// </summary>
	public string newname;
	/// <summary>
	/// The per-player lists below are indexed by party slot. Each needs at least six entries,
	/// because the party loops run p from 0 to 5.
	/// </summary>
	public List<GameObject> CandidateNameTextField;
	public List<GameObject> CandidatePic;
	public List<GameObject> FemaleEnableBtn;
	public List<GameObject> FemaleDisableBtn;
	public List<GameObject> ClassPicPlusBtn;
	public List<GameObject> ClassPicMinusBtn;
	public GameObject NeedAPartyPanel_order;
	public GameObject HoldingPanel_for_partypos;
	/// <summary>
	/// Tiles of a five-column grid, read row by row from the top. Child 0 shows a portrait and
	/// child 1 marks the selected character.
	/// </summary>
	public List<GameObject> Partypos_tiles;
	/// <summary>
	/// Index of the character picked for moving, or -1 when none is picked.
	/// show_partycombat_positions sets it to -1, so that method must run before tile clicks are
	/// handled.
	/// </summary>
	int partypos_playerchosen;
	/// <summary>
	/// Index of the open page within the current set.
	/// </summary>
	int current_page_showing;
	/// <summary>
	/// Copy of the caller tag passed to the show methods. The value "mainmenu" hides party editing
	/// and the map-erase button.
	/// </summary>
	string where_did_optionsmenu_get_called_from;

	/// <summary>
	/// These two flags make the sizing in check_optionpanels_size and size_fightpospanel happen
	/// only once.
	/// </summary>
	bool optionspanelsized;
	bool fightpos_panel_sized;
	/// <summary>
	/// Indexed by difficulty minus one, so valid difficulties run from 1 to 8.
	/// </summary>
	private List<String> difficulty_names;
	/// <summary>
	/// Indexed directly by direction button size, from 0 to 6. Entry 0 also serves as the whole
	/// label for size 0.
	/// </summary>
	private List < String > dirbtn_interpretations;

    // Use this for initialization
    void Start ()
	{
		// Clears both one-time sizing flags, so the first page shown and the first visit to the
		// grid page size their panels.
		optionspanelsized = false;
		fightpos_panel_sized = false;
		
	}

    /// <summary>
    /// Must run before any other public method. It fills settings, Music_mgr, game_data, players,
    /// party and pic_ref, and builds the two label lists the show methods index into.
    /// </summary>
    public void initiate_my_stuff ()
    {
		
		
        settings = DM.GetComponent<SaveLoadScript> ();
		Music_mgr = SceneMgr.GetComponent<MusicMgr> ();
        game_data = DM.GetComponent<Gamedata>();
        players = game_data.player_data;
        party = game_data.party_data;
        pic_ref = DM.GetComponent<ImageReferencer>();
		// Each panel is switched on once and then off. In Unity, a first activation runs Awake and
		// OnEnable on the panel's components, and every panel ends up hidden.
		for (int p = 0; p < GodOptionspanels.Count; p++)
		{
			GodOptionspanels [p].SetActive (true);
		}

		for (int p = 0; p < GodOptionspanels.Count; p++)
		{
			GodOptionspanels [p].SetActive(false);
		}
		for (int p = 0; p < Optionspanels.Count; p++)
		{
			Optionspanels[p].SetActive (true);
		}
		for (int p = 0; p < Optionspanels.Count; p++)
		{
			Optionspanels [p].SetActive (false);
		}
        
		difficulty_names = create_list ("VERY EASY", "EASY", "NORMAL", "HARD", "VERY HARD", "SPARTA", "LOS TIBURON", "SUICIDAL");
		dirbtn_interpretations = create_list ("OFF. JUST CLICK WHERE TO GO", "TINY", "TYPICAL FOR TABLET", "MEDIUM", "TYPICAL FOR PHONE", "BIGGER", "MAX");
    }

	/// <summary>
	/// Clears map knowledge on the party data, then shows a popup asking the player to save.
	/// show_performance_options hides the button when the options were opened from the main menu.
	/// </summary>
	public void erase_mapknowledge_now ()
	{
        game_data.party_data.erase_mapknowledge ();
		SceneMgr.GetComponent <PopupManager> ().popup_MapMood ("Your map knowledge has been deleted.  You should save now.  The savegame will be smaller, somewhat reducing the likelihood of the saving procedure causing too much memory use and older devices to close the app.  Fingers crossed!", false, string.Empty);

	}
   
	/// <summary>
	/// Makes the grid holder a square. Its side is the smaller of 95% of 0.576 of the screen width
	/// and 95% of 0.7104 of the screen height, each minus 10 pixels. At 1920x1080 the width gives
	/// (int)1040.6 = 1040 and the height gives (int)718.9 = 718, so the side is 718. Because of the
	/// flag, later screen size changes are not picked up.
	/// </summary>
	void size_fightpospanel ()
	{
		if (!fightpos_panel_sized)
		{
			fightpos_panel_sized = true;
			float total_width = 0.576f * Screen.width;
			float total_height = 0.7104f * Screen.height ;
			float chosen = Mathf.Min((int)(total_width * 0.950f - 10), (int)(total_height * 0.950f - 10));
			RectTransform panelRectTransform = HoldingPanel_for_partypos.GetComponent<RectTransform>();
			panelRectTransform.sizeDelta = new Vector2(chosen, chosen);
		}
	}

	/// <summary>
	/// Moves characters with two clicks. The first click on an occupied tile selects that
	/// character. The second click moves them to an empty tile, swaps them with the character
	/// standing there, or cancels if it lands on the same tile.
	/// </summary>
	public void partycombatpos_tile_clicked(int tileno)
	{
		// Converts the tile number to a grid offset. Tile 7 gives y = 2 - 1 = 1 and x = -2 + 2 =
		// 0, the centre of the second row. Tile 0 is x -2, y 2.
		int y = 2 - (tileno / 5);
		int x = -2 + (tileno % 5);
		Music_mgr.play_UIbeep_sound ();
		// Ends as the index of the character on the clicked tile, or -1 if there is none. If two
		// characters share the square, the higher index wins.
		int change_this = -1;
		for (int p = 0; p < 6; p++)
		{
			// in single player runs, don't allow to swap any of the human characters around
			if (((!party.god_singleplayerrun) || (p == 0)) && (players[p].fightstartposition_relative_x == x) && (players[p].fightstartposition_relative_y == y))
			{
				change_this = p;
			}
		}
		if (partypos_playerchosen > -1)
		{// a person was selected to be moved
			if (change_this == -1)
			{//new location!
				players[partypos_playerchosen].fightstartposition_relative_x = x;
				players[partypos_playerchosen].fightstartposition_relative_y = y;
				// The redraw also resets partypos_playerchosen to -1, which ends the move.
				show_partycombat_positions();
			}
			else
			{
				if (change_this == partypos_playerchosen)
				{//reverse the selection
					partypos_playerchosen = -1;
					// Only the marker is hidden. No redraw is needed because nobody moved.
					Partypos_tiles[tileno].transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{//swap
					// The clicked character takes the chosen one's old square before the chosen
					// one is written to the clicked square, so neither position is lost.
					players[change_this].fightstartposition_relative_x = players[partypos_playerchosen].fightstartposition_relative_x;
					players[change_this].fightstartposition_relative_y = players[partypos_playerchosen].fightstartposition_relative_y;
					players[partypos_playerchosen].fightstartposition_relative_x = x;
					players[partypos_playerchosen].fightstartposition_relative_y = y;
					show_partycombat_positions();
				}
			}
		}
		else
		{ //no person has been chosen yet, so choose this one
			// A click on an empty tile with nothing selected only plays the beep.
			if (change_this > -1)
			{
				partypos_playerchosen = change_this;
				Partypos_tiles[tileno].transform.GetChild(1).gameObject.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Clears every tile and drops any selection. It then draws each shown character's portrait on
	/// their tile, using the inverse of the mapping in partycombatpos_tile_clicked.
	/// </summary>
	void show_partycombat_positions()
	{
		int aim = Partypos_tiles.Count;
		for (int p = 0; p < aim; p++)
		{
			Partypos_tiles[p].transform.GetChild(0).gameObject.SetActive(false);
			Partypos_tiles[p].transform.GetChild(1).gameObject.SetActive(false);
		}
		partypos_playerchosen = -1;
		for (int p = 0; p < 6; p++)
		{
			if ((!party.god_singleplayerrun)  || (p == 0))
			{
				// For example, x 0 and y 1 give 0 + 2 + 1 * 5 = 7. This only lands on the intended
				// tile while x and y both stay between -2 and 2.
				int tileno = players[p].fightstartposition_relative_x + 2 + (2 - players[p].fightstartposition_relative_y) * 5;
				Partypos_tiles[tileno].transform.GetChild(0).gameObject.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(players[p].plclass, players[p].plpic_index);
				Partypos_tiles[tileno].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Refreshes all six slots from the player data: portrait, name, gender buttons and portrait
	/// arrows. Every handler on the naming page uses it as its redraw.
	/// </summary>
	void show_playerpics_and_gender ()
	{
		for (int p = 0; p < 6; p++)
		{
			CandidatePic[p].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic (players [p].plclass, players [p].plpic_index);
			CandidateNameTextField[p].GetComponent<InputField>().text = "" + players [p].playername;
			// The Female enable button shows while the character is male, and the disable button
			// while female. Only the switch that would change the gender is visible.
			FemaleEnableBtn[p].SetActive(players [p].is_male);
			FemaleDisableBtn[p].SetActive(!players [p].is_male);
			// The portrait index runs from 0 to 11. The minus arrow hides at 0 and the plus arrow
			// at 11.
			ClassPicMinusBtn[p].SetActive(players[p].plpic_index > 0);
			ClassPicPlusBtn[p].SetActive(players[p].plpic_index < 11);
		} 
	}
     
	/// <summary>
	/// Steps the portrait index up and redraws. At 11 the click is ignored.
	/// </summary>
	public void ClassPic_Plus_clicked (int pl)
	{
		if (players[pl].plpic_index < 11)
		{
			players[pl].plpic_index++;
			show_playerpics_and_gender();
		}
	}

	/// <summary>
	/// Steps the portrait index down and redraws. At 0 the click is ignored.
	/// </summary>
	public void ClassPic_Minus_clicked (int pl)
	{
		if (players[pl].plpic_index > 0)
		{
			players[pl].plpic_index--;
			show_playerpics_and_gender();
		}
	}

	/// <summary>
	/// Marks the character female and redraws all six slots.
	/// </summary>
	public void Female_enable_click (int pl)
	{
		players[pl].is_male = false;
		show_playerpics_and_gender();
	} 

	public void Female_disable_click (int pl)
	{
		players[pl].is_male = true;
		show_playerpics_and_gender();
	}

     
      
	/// <summary>
	/// Accepts the field text as the name only if it has at least two characters. In a
	/// single-player run it is accepted only for slot 0. Otherwise the field keeps the typed text
	/// but playername is unchanged. For example, "A" is ignored and "Al" is stored.
	/// </summary>
	public void name_changed(int pl)
	{
		newname = CandidateNameTextField[pl].GetComponent<InputField>().text;
		CandidateNameTextField[pl].GetComponent<InputField>().text = newname;
		if ((newname.Length > 1) && ((!party.god_singleplayerrun) || (pl == 0)))
		{
			players[pl].playername = "" + newname;
		}
	}
      

	/// <summary>
	/// Each rest setter stores one of three fixed strings and redraws the ticks. show_restoptions
	/// compares against the same strings, so the two must match exactly.
	/// </summary>
	public void set_rest_previous ()
	{
		settings.chosen_rest_option = "previous";
		show_restoptions ();
	}

	public void set_rest_sunrise ()
	{
		settings.chosen_rest_option = "sunrise";
		show_restoptions ();
	}
     
	public void set_rest_sphp ()
	{
		settings.chosen_rest_option = "sphp";
		show_restoptions();
	}
    
	/// <summary>
	/// Ticks the entry whose string equals the setting. Any other value leaves all three unticked.
	/// </summary>
	void show_restoptions ()
	{
		RestPreviousTicked.SetActive(settings.chosen_rest_option.Equals("previous"));
		RestSunriseTicked.SetActive(settings.chosen_rest_option.Equals("sunrise"));
		RestSPHPTicked.SetActive(settings.chosen_rest_option.Equals("sphp"));
	}

	public void set_icon_topalive ()
	{
		settings.iconchoice = "topalive";
		show_iconoptions ();
	}

	public void set_icon_top ()
	{
		settings.iconchoice = "top";
		show_iconoptions();
	}
      
	/// <summary>
	/// The standard icon is stored as "knight".
	/// </summary>
	public void set_icon_standard ()
	{
		settings.iconchoice = "knight";
		show_iconoptions ();
	}

	public void set_icon_bunny ()
	{
		settings.iconchoice = "bunny";
		show_iconoptions();
	}

	/// <summary>
	/// Uses the same exact-match rule as show_restoptions, over four icon strings.
	/// </summary>
	void show_iconoptions ()
	{
		PartyIconTopAliveTicked.SetActive(settings.iconchoice.Equals("topalive"));
		PartyIconTopTicked.SetActive(settings.iconchoice.Equals("top"));
		PartyIconStandardTicked.SetActive(settings.iconchoice.Equals("knight"));
		PartyIconBunnyTicked.SetActive(settings.iconchoice.Equals("bunny"));
	}

    
	/// <summary>
	/// Every performance toggle redraws through show_performance_options, which also refreshes the
	/// CPU slider and the map-erase controls.
	/// </summary>
	public void deactivate_GarbageCollection ()
	{
		settings.force_memory_collection = false;
		show_performance_options ();
	}

	public void activate_GarbageCollection ()
	{
		settings.force_memory_collection = true;
		show_performance_options();
	}
     

	/// <summary>
	/// The grey-view option is stored inverted. Opting out sets known_areas_shaded to false, and
	/// the tick shows its negation.
	/// </summary>
	public void deactivate_GreyViewOptOut ()
	{
		settings.known_areas_shaded = true;
		show_performance_options ();
	}

	public void activate_GreyViewOptOut ()
	{
		settings.known_areas_shaded = false;
		show_performance_options();
	}
    
	public void deactivate_FightParticle_surpression ()
	{
		settings.fightpatricles_surpressed = false;
		show_performance_options ();
	}

	public void activate_FightPatricle_surpression ()
	{
		settings.fightpatricles_surpressed = true;
		show_performance_options();
	} 

	public void deactivate_Mapzoomrestriction ()
	{
		settings.mapzoom_restricted = false;
		show_performance_options ();
	}

	public void activate_Mapzoomrestriction ()
	{
		settings.mapzoom_restricted = true;
		show_performance_options();
	}
    

	/// <summary>
	/// The three walking toggles share show_advanced_walking_options for their redraw.
	/// </summary>
	public void deactivate_adjacent_action ()
	{
		settings.dir_buttons_work_like_clicks = false;
		show_advanced_walking_options ();
	}

	public void activate_adjacent_action ()
	{
		settings.dir_buttons_work_like_clicks = true;
		show_advanced_walking_options();
	}
    

	public void deactivate_dungeon_run ()
	{
		settings.dungeon_run_walkmode = false;
		show_advanced_walking_options ();
	} 

	public void activate_dungeon_run ()
	{
		settings.dungeon_run_walkmode = true;
		show_advanced_walking_options();
	}
    

	public void deactivate_hiddendungeon_run ()
	{
		settings.hiddendungeon_run_walkmode = false;
		show_advanced_walking_options ();
	}

	public void activate_hiddendungeon_run ()
	{
		settings.hiddendungeon_run_walkmode = true;
		show_advanced_walking_options();
	}

	/// <summary>
	/// Needs where_did_optionsmenu_get_called_from to have been set by a show method. When it is
	/// "mainmenu", the erase button is replaced by its label.
	/// </summary>
	void show_performance_options ()
	{
		MapZoonRestrictionTicked.SetActive(settings.mapzoom_restricted);
		FightParticleSurpressedTicked.SetActive(settings.fightpatricles_surpressed);  
		GreyViewOptOutTicked.SetActive(!settings.known_areas_shaded); 
		GarbageCollectTicked.SetActive(settings.force_memory_collection);
		// Writes the stored CPU value back into the slider on every redraw.
		CPUPowerSlider.GetComponent<Slider>().value = settings.CPUusage;
		if (where_did_optionsmenu_get_called_from.Equals ("mainmenu")) {
			EraseMapKnowledgeBtn.SetActive (false);
			EraseMapKnowledgeWontWorkLabel.SetActive (true);
		} else {
			EraseMapKnowledgeBtn.SetActive (true);
			EraseMapKnowledgeWontWorkLabel.SetActive (false);
		}
	}

	void show_advanced_walking_options ()
	{
		AdjacentActionTicked.SetActive(settings.dir_buttons_work_like_clicks);
		DungeonRunTicked.SetActive(settings.dungeon_run_walkmode);
		HiddenDungeonRunTicked.SetActive(settings.hiddendungeon_run_walkmode);
	}

	/// <summary>
	/// Each of the three item-destination settings takes "INVENTORY", "STASH" or "WHAT IS OPEN".
	/// Every setter redraws all nine ticks.
	/// </summary>
	public void set_unequip_inventory()
	{
		settings.whereto_itemsunequipped = "INVENTORY";
		show_itemdestinations();
	}

	public void set_unequip_stash()
	{
		settings.whereto_itemsunequipped = "STASH";
		show_itemdestinations();
	}

	public void set_unequip_whichever()
	{
		settings.whereto_itemsunequipped = "WHAT IS OPEN";
		show_itemdestinations();
	} 

	public void set_loot_inventory()
	{
		settings.whereto_loottakeall = "INVENTORY";
		show_itemdestinations();
	}

	public void set_loot_stash()
	{
		settings.whereto_loottakeall = "STASH";
		show_itemdestinations();
	}

	public void set_loot_whichever()
	{
		settings.whereto_loottakeall = "WHAT IS OPEN";
		show_itemdestinations();
	} 

	public void set_buy_inventory()
	{
		settings.whereto_itemsbought = "INVENTORY";
		show_itemdestinations();
	}

	public void set_buy_stash()
	{
		settings.whereto_itemsbought = "STASH";
		show_itemdestinations();
	}

	public void set_buy_whichever()
	{
		settings.whereto_itemsbought = "WHAT IS OPEN";
		show_itemdestinations();
	}

	void show_itemdestinations ()
	{
		UnequipInvTicked.SetActive(settings.whereto_itemsunequipped.Equals("INVENTORY"));
		UnequipStashTicked.SetActive(settings.whereto_itemsunequipped.Equals("STASH"));
		UnequipWhicheverTicked.SetActive(settings.whereto_itemsunequipped.Equals("WHAT IS OPEN"));
		LootInvTicked.SetActive(settings.whereto_loottakeall.Equals("INVENTORY"));
		LootStashTicked.SetActive(settings.whereto_loottakeall.Equals("STASH"));
		LootWhicheverTicked.SetActive(settings.whereto_loottakeall.Equals("WHAT IS OPEN"));
		BuyInvTicked.SetActive(settings.whereto_itemsbought.Equals("INVENTORY"));
		BuyStashTicked.SetActive(settings.whereto_itemsbought.Equals("STASH"));
		BuyWhicheverTicked.SetActive(settings.whereto_itemsbought.Equals("WHAT IS OPEN"));
	}

	/// <summary>
	/// Asks WorldInput to reset its lighting options after the day/night setting has changed.
	/// </summary>
	void cater_for_change_in_lightingoption ()
	{
		WorldMgr.GetComponent <WorldInput> ().reset_lighting_options ();
	}

	/// <summary>
	/// The mode is stored first, so the lighting reset runs with the new value already in settings.
	/// The ticks are redrawn afterwards.
	/// </summary>
	public void daynight_normal_clicked()
	{
		settings.daynightcycle = "normal";
		cater_for_change_in_lightingoption ();
		show_daynightbuttons();
	}

	public void daynight_long_clicked()
	{
		settings.daynightcycle = "long";
		cater_for_change_in_lightingoption ();
		show_daynightbuttons();
	}

	public void daynight_off_clicked()
	{
		settings.daynightcycle = "off";
		cater_for_change_in_lightingoption ();
		show_daynightbuttons();
	}

	void show_daynightbuttons ()
	{
		DayNightNormalTicked.SetActive(settings.daynightcycle.Equals("normal"));
		DayNightLongTicked.SetActive(settings.daynightcycle.Equals("long"));
		DayNightOffTicked.SetActive(settings.daynightcycle.Equals("off"));
	}

	/// <summary>
	/// Stores the slider value truncated to an int. Unlike movestop_changed, there is no label to
	/// refresh.
	/// </summary>
	public void mapwalkspeed_changed()
	{
		settings.stepdelay = (int)MapspeedSlider.GetComponent<Slider>().value;
	}

	public void movestop_changed()
	{
		settings.movestopvicinity = (int)MovestopSlider.GetComponent<Slider>().value;
		show_movestoptext();
	}

	/// <summary>
	/// A value of 0 shows "NEVER". A value of 3 shows "3 STEPS" with "AWAY" on a second line.
	/// </summary>
	void show_movestoptext ()
	{
		if (settings.movestopvicinity == 0)
		{
			MovestopText.GetComponent<Text>().text = "NEVER";
		} else
		{
			MovestopText.GetComponent<Text>().text = "" + settings.movestopvicinity + " STEPS\nAWAY";
		}
	}

	/// <summary>
	/// Sets size 0 in both the settings and the slider, then redraws the label.
	/// </summary>
	public void dirbtn_off_clicked()
	{
		settings.dirbutton_size = 0;
		DirBtnSlider.GetComponent<Slider>().value = 0;
		show_dirbtntext();
	}
    
	public void dirbtnsize_changed()
	{
		settings.dirbutton_size = (int)DirBtnSlider.GetComponent<Slider>().value;
		show_dirbtntext(); 

	}

	/// <summary>
	/// Size 0 shows entry 0 alone. Size 4 shows "SIZE 4 (TYPICAL FOR PHONE)". The stored size must
	/// stay between 0 and 6 to index the seven-entry list.
	/// </summary>
	void show_dirbtntext ()
	{
		if (settings.dirbutton_size == 0)
		{
			DirBtnResultText.GetComponent<Text>().text = dirbtn_interpretations[0];
		} else
		{
			DirBtnResultText.GetComponent<Text>().text = "SIZE " + settings.dirbutton_size + " (" + 
												         dirbtn_interpretations[settings.dirbutton_size] + ")";
		}
	}

	/// <summary>
	/// Sets the volume to zero in the settings and the slider, then applies it through the music
	/// manager with the same true flag that music_vol_changed passes.
	/// </summary>
	public void off_music ()
	{
		settings.musicvolume = 0;
		MusicSlider.GetComponent<Slider> ().value = 0;
		Music_mgr.change_musicvolume_to (settings.musicvolume, true);
	}

	public void off_sound ()
	{
		settings.soundvolume = 0;
		SoundSlider.GetComponent<Slider> ().value = 0;
		Music_mgr.change_soundvolume_to (0);
	}
	/// <summary>
	/// The slider works in tenths of the stored value. Slider 7 stores 70, and show_options loads
	/// the slider back as musicvolume / 10.
	/// </summary>
	public void music_vol_changed ()
	{
		settings.musicvolume = (int) (10 * MusicSlider.GetComponent<Slider> ().value);
		Music_mgr.change_musicvolume_to (settings.musicvolume, true);
	} 
	/// <summary>
	/// Stores and applies the volume, stops any playing sounds, then plays the page-turn sound as a
	/// sample at the new level.
	/// </summary>
	public void sound_vol_changed ()
	{
		settings.soundvolume = (int)(10 * SoundSlider.GetComponent<Slider>().value);
		Music_mgr.change_soundvolume_to(settings.soundvolume);
		Music_mgr.stop_all_sounds(true);
		Music_mgr.play_turnpage_sound();
	}

    /// <summary>
    /// Fight speed, CPU use and message fade all store the slider value truncated to an int, with
    /// no label to update.
    /// </summary>
    public void fightspeed_changed()
    {
        settings.fightspeed = (int)FightSpeedSlider.GetComponent<Slider>().value;
    }

	public void CPUusage_changed()
	{
		settings.CPUusage = (int)CPUPowerSlider.GetComponent<Slider>().value;
	}

	public void fighttextfade_changed()
	{
		settings.fightmessage_fadetime = (int)FightMessageFadeSlider.GetComponent<Slider>().value;
	}

	/// <summary>
	/// Fight messages and ongoing damage are stored as the strings "YES" or "NO". The enable button
	/// shows whenever the value is anything other than "YES".
	/// </summary>
	void show_fightmessagebuttons ()
	{
		FightMessageEnableBtn.SetActive(!settings.fightmessages_wanted.Equals("YES"));
		FightMessageDisableBtn.SetActive(settings.fightmessages_wanted.Equals("YES"));
	}

	public void fightmessages_enabled()
	{
		settings.fightmessages_wanted = "YES";
		show_fightmessagebuttons();
	}

	public void fightmessages_disabled()
	{
		settings.fightmessages_wanted = "NO";
		show_fightmessagebuttons();
	}

	void show_fightongoingdambuttons ()
	{
		FightOngoingDamEnableBtn.SetActive(!settings.fightongoingdamage_wanted.Equals("YES"));
		FightOngoingDamDisableBtn.SetActive(settings.fightongoingdamage_wanted.Equals("YES"));
	}
     
	public void fightongoingdam_enabled()
	{
		settings.fightongoingdamage_wanted = "YES";
		show_fightongoingdambuttons();
	}

	public void fightongoingdam_disabled()
	{
		settings.fightongoingdamage_wanted = "NO";
		show_fightongoingdambuttons();
	}

	/// <summary>
	/// Each of the two dialogue sound options shows only the button for the change not yet made.
	/// </summary>
	void show_dialoguesoundhalvedbuttons()
	{
		DialogueSoundHalvedEnableBtn.SetActive(!settings.tone_down_dialogue_hmm);
		DialogueSoundHalvedDisableBtn.SetActive(settings.tone_down_dialogue_hmm == true);
		HmmOffEnableBtn.SetActive(!settings.turn_off_all_hmm);
		HmmOffDisableBtn.SetActive(settings.turn_off_all_hmm == true);
	}

	/// <summary>
	/// Besides storing the setting, this sets both flags on the music manager directly.
	/// dialogue_soundhalved is set on the manager only, while settings.tone_down_dialogue_hmm keeps
	/// its value.
	/// </summary>
	public void hmmoff_enabled()
	{
		settings.turn_off_all_hmm = true;
		show_dialoguesoundhalvedbuttons();
		Music_mgr.dialogue_soundhalved = true;
		Music_mgr.hmmoff = true;
	}

	/// <summary>
	/// Clears both manager flags, including dialogue_soundhalved, whatever
	/// settings.tone_down_dialogue_hmm holds.
	/// </summary>
	public void hmmoff_disabled()
	{

		settings.turn_off_all_hmm = false;
		show_dialoguesoundhalvedbuttons();
		Music_mgr.dialogue_soundhalved = false;
		Music_mgr.hmmoff = false;
	}

	/// <summary>
	/// Changes the setting and the manager's halved flag together and leaves the hmm-off state
	/// alone.
	/// </summary>
	public void dialoguesoundhalved_enabled()
	{
		settings.tone_down_dialogue_hmm = true;
		show_dialoguesoundhalvedbuttons();
		Music_mgr.dialogue_soundhalved = true;
	}

	public void dialoguesoundhalved_disabled()
	{
		settings.tone_down_dialogue_hmm = false;
		show_dialoguesoundhalvedbuttons();
		Music_mgr.dialogue_soundhalved = false;
	}

	void show_dialoguetextshrinkbuttons()
	{
		DialogueTextShrinkEnableBtn.SetActive(!settings.shrink_dialogue_text);
		DialogueTextShrinkDisableBtn.SetActive(settings.shrink_dialogue_text == true);
	}

	public void dialoguetextshrink_enabled()
	{
		settings.shrink_dialogue_text = true;
		show_dialoguetextshrinkbuttons();
	}

	public void dialoguetextshrink_disabled()
	{
		settings.shrink_dialogue_text = false;
		show_dialoguetextshrinkbuttons();
	}

	/// <summary>
	/// Sets the fight music factor to zero in the settings, the slider and the music manager. The
	/// percentage label keeps its previous text.
	/// </summary>
	public void off_fightmusicfactor ()
	{
		settings.fightmusicfactor = 0;
		FightMusicSlider.GetComponent<Slider> ().value = 0;
		Music_mgr.change_fightmusicfactor_to (settings.fightmusicfactor);
	}

	/// <summary>
	/// Slider 5 stores 50 and shows "50% OF GENERAL MUSIC VOLUME".
	/// </summary>
	public void fightmusicfactor_changed ()
	{
		settings.fightmusicfactor = (int) (10 * FightMusicSlider.GetComponent<Slider> ().value);
		Music_mgr.change_fightmusicfactor_to (settings.fightmusicfactor);
		FightMusicResultText.GetComponent <Text> ().text = "" + settings.fightmusicfactor + "% OF GENERAL MUSIC VOLUME";
	}

	/// <summary>
	/// Passes the slider value to change_difficulty_to, then reads the stored value back through
	/// show_difficulty_name rather than trusting the slider.
	/// </summary>
	public void difficulty_changed()
    {
		settings.change_difficulty_to((int)DifficultySlider.GetComponent<Slider>().value);
		Music_mgr.play_UIbeep_sound ();
		show_difficulty_name();
    }

	/// <summary>
	/// Difficulty 3 shows "NORMAL". When the difficulty is fixed, the slider is hidden and the name
	/// moves to the fixed label. what_is_difficulty must return 1 to 8 for the lookup to work.
	/// </summary>
	void show_difficulty_name()
    {
        if (!settings.is_difficulty_fixed())
        {
			DifficultyText.GetComponent<Text>().text = difficulty_names[settings.what_is_difficulty() - 1];
			DifficultyFixedText.GetComponent<Text>().text = string.Empty;
			DifficultySlider.SetActive(true);
        } else
        {
			DifficultyText.GetComponent<Text>().text = string.Empty;
			DifficultyFixedText.GetComponent<Text>().text = "FIXED AS:  " + difficulty_names[settings.what_is_difficulty() - 1];
			DifficultySlider.SetActive(false);
        }
    }

	/// <summary>
	/// These toggles redraw their button pair inline rather than through a shared show method. Page
	/// 0 of show_options draws the same pair.
	/// </summary>
	public void deleteionsallowed_enabled()
	{
		settings.deletions_allowed_in_options = true;
		DeletionsAllowedEnableBtn.SetActive(!settings.deletions_allowed_in_options);
		DeletionsAllowedDisableBtn.SetActive(settings.deletions_allowed_in_options == true);
	}

	public void deleteionsallowed_disabled()
	{
		settings.deletions_allowed_in_options = false;
		DeletionsAllowedEnableBtn.SetActive(!settings.deletions_allowed_in_options);
		DeletionsAllowedDisableBtn.SetActive(settings.deletions_allowed_in_options == true);
	}

	public void autosave_enabled()
	{
		settings.autosave_eachmap = true;
		AutoSaveEnableBtn.SetActive(!settings.autosave_eachmap);
		AutoSaveDisableBtn.SetActive(settings.autosave_eachmap == true);
	}

	public void autosave_disabled()
    {
		settings.autosave_eachmap = false;
		AutoSaveEnableBtn.SetActive(!settings.autosave_eachmap);
		AutoSaveDisableBtn.SetActive(settings.autosave_eachmap == true);
	}
    
	/// <summary>
	/// Redraws inline, like the autosave toggles. Page 2 of show_options draws the same pair.
	/// </summary>
	public void notifyskillreset_enabled()
	{
		settings.show_dailyskillreset = true;
		NotifySkillResetEnableBtn.SetActive(!settings.show_dailyskillreset);
		NotifySkillResetDisableBtn.SetActive(settings.show_dailyskillreset);
	}

	public void notifyskillreset_disabled()
	{
		settings.show_dailyskillreset = false;
		NotifySkillResetEnableBtn.SetActive(!settings.show_dailyskillreset);
		NotifySkillResetDisableBtn.SetActive(settings.show_dailyskillreset);
	}

	public void prevent_selling_named_items_enabled()
	{
		settings.prevent_selling_named_items = true;
		NoNamedSellEnableBtn.SetActive (!settings.prevent_selling_named_items);
		NoNamedSellDisableBtn.SetActive (settings.prevent_selling_named_items);
	}

	public void prevent_selling_named_items_disabled()
    {
		settings.prevent_selling_named_items = false;
		NoNamedSellEnableBtn.SetActive (!settings.prevent_selling_named_items);
		NoNamedSellDisableBtn.SetActive (settings.prevent_selling_named_items);
	}

	/// <summary>
	/// Redraws inline. Page 4 of show_options draws the same pair.
	/// </summary>
	public void hideallpopups_enabled()
	{
		settings.hide_all_popups = true;
		HidePopupsEnableBtn.SetActive (!settings.hide_all_popups);
		HidePopupsDisableBtn.SetActive (settings.hide_all_popups);
	}

	public void hideallpopups_disabled()
    {
		settings.hide_all_popups = false;
		HidePopupsEnableBtn.SetActive (!settings.hide_all_popups);
		HidePopupsDisableBtn.SetActive (settings.hide_all_popups);
	}

	public void runinbackground_enabled()
	{
	}

	/// <summary>
	/// Clears both the stored setting and Unity's Application.runInBackground at once, then redraws
	/// the button pair.
	/// </summary>
	public void runinbackground_disabled()
	{
		settings.run_in_background = false;
		Application.runInBackground = false;
		show_runinbackground_options ();
	}

	void show_runinbackground_options()
	{
		RunInBackgroundEnableBtn.SetActive(!settings.run_in_background);
		RunInBackgroundDisableBtn.SetActive(settings.run_in_background);
	}

    /// <summary>
    /// Advances one page within the set chosen by which_options. On the last page it only logs an
    /// error. For normal options, page 7 (the name fields) switches key handling to "rename in
    /// options" and every other page to "world options". God pages leave the key state alone.
    /// </summary>
    public void next_options()
    {
		if (which_options.Equals ("god")) {
			if (current_page_showing < GodOptionspanels.Count - 1) {
				Music_mgr.play_turnpage_sound ();
				show_godoptions (current_page_showing + 1, where_did_optionsmenu_get_called_from);
			} else {
				Debug.LogError ("options page+ clicked when not allowed. current page BEFORE was " + current_page_showing);
			}
		
		} else { if (current_page_showing < Optionspanels.Count - 1) {
				Music_mgr.play_turnpage_sound ();
				show_options (current_page_showing + 1, where_did_optionsmenu_get_called_from);
				// current_page_showing already holds the new page here, because show_options set
				// it.
				if (current_page_showing == 7) {
					SceneMgr.GetComponent <SceneManagement> ().change_key_state("rename in options");
				} else {
					SceneMgr.GetComponent <SceneManagement> ().change_key_state("world options");
				}
			} else {
				Debug.LogError ("options page+ clicked when not allowed. current page BEFORE was " + current_page_showing);
			}
		}
    }

    /// <summary>
    /// Mirrors next_options, stepping back one page and refusing at page 0 with a logged error.
    /// </summary>
    public void previous_options()
    {
		if (which_options.Equals ("god")) {
			if (current_page_showing > 0) {
				Music_mgr.play_turnpage_sound ();
				show_godoptions (current_page_showing - 1, where_did_optionsmenu_get_called_from);
			} else {
				Debug.LogError ("options page- clicked when not allowed. current page BEFORE was " + current_page_showing);
			}
		
		} else { if (current_page_showing > 0) {
				Music_mgr.play_turnpage_sound ();
				show_options (current_page_showing - 1, where_did_optionsmenu_get_called_from);
				if (current_page_showing == 7) {
					SceneMgr.GetComponent <SceneManagement> ().change_key_state("rename in options");
				} else {
					SceneMgr.GetComponent <SceneManagement> ().change_key_state("world options");
				}
			} else {
				Debug.LogError ("options page- clicked when not allowed. current page BEFORE was " + current_page_showing);
			}
		}
	}
    
    /// <summary>
    /// Opens normal page index. It marks the set as normal, sizes the panels once, and records the
    /// page and caller. It then hides every god panel, shows only the chosen panel, and loads that
    /// page's controls from settings.
    /// </summary>
    public void show_options(int index, string where_from)
    {
		which_options = "normal";//just to make sure
		check_optionpanels_size();
		current_page_showing = index;
		// Concatenating with string.Empty turns a null caller into an empty string, so the later
		// Equals("mainmenu") checks do not throw.
		where_did_optionsmenu_get_called_from = string.Empty + where_from;
		for (int p = 0; p < GodOptionspanels.Count; p++)
		{
			GodOptionspanels[p].SetActive(false);
		}
		for (int p = 0; p < Optionspanels.Count; p++)
		{
			if (index == p)
			{
				Optionspanels[p].SetActive(true);
			} else
			{
				Optionspanels[p].SetActive (false);
			}
		}
		// The buttons and the next/prev key bindings follow the same bounds. With nine panels,
		// plus hides on index 8 and minus on index 0.
		OptionsPlusBtn.SetActive(index < Optionspanels.Count - 1);
		OptionsMinusBtn.SetActive(index > 0);
		SceneMgr.GetComponent <SceneManagement> ().change_key_active("next options", index < Optionspanels.Count - 1);
		SceneMgr.GetComponent <SceneManagement> ().change_key_active("prev options", index > 0);
		// For index 2 of nine panels the header reads "OPTIONS - PAGE 3 OF 9".
		OptionsHeaderText.GetComponent<Text> ().text = "OPTIONS - PAGE " + (index + 1) + " OF " + Optionspanels.Count; 
		switch (index)
		{
			case 0 :
				// Volumes are stored as ten times the slider value, so a stored 70 loads as 7.
				MusicSlider.GetComponent<Slider>().value = settings.musicvolume / 10;
				SoundSlider.GetComponent<Slider>().value = settings.soundvolume / 10;
				DifficultySlider.GetComponent<Slider>().value = settings.what_is_difficulty();
				show_difficulty_name();
				AutoSaveEnableBtn.SetActive(!settings.autosave_eachmap);
				AutoSaveDisableBtn.SetActive(settings.autosave_eachmap == true);
				DeletionsAllowedEnableBtn.SetActive(!settings.deletions_allowed_in_options);
				DeletionsAllowedDisableBtn.SetActive(settings.deletions_allowed_in_options == true);
				break;
			case 1:
				FightSpeedSlider.GetComponent<Slider>().value = settings.fightspeed;
				show_fightmessagebuttons();
				show_fightongoingdambuttons();
				FightMessageFadeSlider.GetComponent<Slider>().value = settings.fightmessage_fadetime;
				FightMusicSlider.GetComponent<Slider>().value = settings.fightmusicfactor / 10;
				FightMusicResultText.GetComponent<Text>().text = "" + settings.fightmusicfactor + "% OF GENERAL MUSIC VOLUME";

				show_dialoguesoundhalvedbuttons();
				show_dialoguetextshrinkbuttons();
                break;
			case 2:
				show_daynightbuttons();
				NotifySkillResetEnableBtn.SetActive(!settings.show_dailyskillreset);
				NotifySkillResetDisableBtn.SetActive(settings.show_dailyskillreset);
				MapspeedSlider.GetComponent<Slider>().value = settings.stepdelay;
				MovestopSlider.GetComponent<Slider>().value = settings.movestopvicinity;
				show_movestoptext();
				DirBtnSlider.GetComponent<Slider>().value = settings.dirbutton_size;
				show_dirbtntext();
                break;
			case 3:
				show_itemdestinations();
				break;
			case 4:
				show_restoptions();

				show_iconoptions();
				HidePopupsEnableBtn.SetActive(!settings.hide_all_popups);
				HidePopupsDisableBtn.SetActive(settings.hide_all_popups);
				NoNamedSellEnableBtn.SetActive (!settings.prevent_selling_named_items);
				NoNamedSellDisableBtn.SetActive (settings.prevent_selling_named_items);
				show_runinbackground_options();
				break;
			case 5:
				show_advanced_walking_options();
				break;
			case 6:
				show_performance_options();
				break;
			// On the naming page, opening from the main menu shows a cover panel and leaves the
			// slots undrawn.
			case 7:
				if (where_did_optionsmenu_get_called_from.Equals("mainmenu"))
				{
					NeedAPartyPanel_pics.SetActive(true);
				} else
				{
					NeedAPartyPanel_pics.SetActive(false);
					show_playerpics_and_gender();
				}
				break;
			// On the grid page the holder is sized before any portraits are placed. Opening from
			// the main menu shows the cover panel instead of the grid.
			case 8:
				size_fightpospanel();
				if (where_did_optionsmenu_get_called_from.Equals("mainmenu"))
				{
					NeedAPartyPanel_order.SetActive(true);
				} else
				{
					NeedAPartyPanel_order.SetActive(false);
					show_partycombat_positions();
				}
				break;
			// An index past 8 logs an error, but the panel switching above has already run.
			default :
				Debug.LogError("unsupported options page: " + index);
				break;
		}
	}

	/// <summary>
	/// God factors are percentages taken straight from the slider and echoed in the label. The
	/// set100 buttons restore 100.
	/// </summary>
	public void god_xpfactor_changed()
	{
		settings.god_xpfactor = (int)GodXPSlider.GetComponent<Slider>().value;
		GodXPText.GetComponent<Text>().text = "" + settings.god_xpfactor + "%";
	}

	/// <summary>
	/// Resets the setting, slider and label to 100% together, so all three agree.
	/// </summary>
	public void god_xpfactor_set100()
	{
		settings.god_xpfactor = 100;
		GodXPSlider.GetComponent<Slider>().value = 100;
		GodXPText.GetComponent<Text>().text = "" + settings.god_xpfactor + "%";
	}

	public void god_mobstrengthfactor_changed()
	{
		settings.god_monpowerfactor = (int)GodMobStrengthSlider.GetComponent<Slider>().value;
		GodMobStrengthText.GetComponent<Text>().text = "" + settings.god_monpowerfactor + "%";
	}

	public void god_mobstrengthfactor_set100()
	{
		settings.god_monpowerfactor = 100;
		GodMobStrengthSlider.GetComponent<Slider>().value = 100;
		GodMobStrengthText.GetComponent<Text>().text = "" + settings.god_monpowerfactor + "%";
	}

	/// <summary>
	/// Each god on/off handler stores the flag and shows its DisableBtn exactly when the flag is
	/// true.
	/// </summary>
	public void god_noskillcaps_enabled()
	{
		settings.god_nofightcaps = true;
		GodNoGainCapsDisableBtn.SetActive(settings.god_nofightcaps == true);
	}

	public void god_noskillcaps_disabled()
	{
		settings.god_nofightcaps = false;
		GodNoGainCapsDisableBtn.SetActive(settings.god_nofightcaps == true);
	}

	public void god_noxpreduction_enabled()
	{
		settings.god_noxpkillreduction = true;
		GodNoXPReductionDisableBtn.SetActive(settings.god_noxpkillreduction == true);
	}

	public void god_noxpreduction_disabled()
	{
		settings.god_noxpkillreduction = false;
		GodNoXPReductionDisableBtn.SetActive(settings.god_noxpkillreduction == true);
	}

	public void god_revival_enabled()
	{
		settings.god_revival = true;
		GodRevivalDisableBtn.SetActive(settings.god_revival == true);
	}

	public void god_revival_disabled()
	{
		settings.god_revival = false;
		GodRevivalDisableBtn.SetActive(settings.god_revival == true);
	}

	public void god_summoning_enabled()
	{
		settings.god_summoning = true;
		GodSummoningDisableBtn.SetActive(settings.god_summoning == true);
	}

	public void god_summoning_disabled()
	{
		settings.god_summoning = false;
		GodSummoningDisableBtn.SetActive(settings.god_summoning == true);
	}

	/// <summary>
	/// Invisibility expiry is a two-way string choice. Each of its two DisableBtns marks which
	/// value is stored.
	/// </summary>
	public void god_invisexpiry_reveal()
	{
		settings.god_invisibilityexpiryoption = "REVEAL";
		GodBecomeVisibleDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("REVEAL"));
		GodAutoFleeDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("FLEE"));
	}

	public void god_invisexpiry_flee()
	{
		settings.god_invisibilityexpiryoption = "FLEE";
		GodBecomeVisibleDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("REVEAL"));
		GodAutoFleeDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("FLEE"));
	}

	public void god_lootcountfactor_changed()
	{
		settings.god_lootfactor = (int)GodLootSlider.GetComponent<Slider>().value;
		GodLootText.GetComponent<Text>().text = "" + settings.god_lootfactor + "%";
	}

	public void god_lootcountfactor_set100()
	{
		settings.god_lootfactor = 100;
		GodLootSlider.GetComponent<Slider>().value = 100;
		GodLootText.GetComponent<Text>().text = "" + settings.god_lootfactor + "%";
	}

	public void god_anyitem_enabled()
	{
		settings.god_noitemrestrictions = true;
		GodAnyItemDisableBtn.SetActive(settings.god_noitemrestrictions == true);
	}

	public void god_anyitem_disabled()
	{
		settings.god_noitemrestrictions = false;
		GodAnyItemDisableBtn.SetActive(settings.god_noitemrestrictions == true);
	}
    
	public void god_doubleenhancements_enabled()
	{
		settings.god_doubleenhancements = true;
		GodDoubleEnhancementsDisableBtn.SetActive(settings.god_doubleenhancements == true);
	}

	public void god_doubleenhancements_disabled()
	{
		settings.god_doubleenhancements = false;
		GodDoubleEnhancementsDisableBtn.SetActive(settings.god_doubleenhancements == true);
	}
    
	public void god_fullmap_enabled()
	{
		settings.god_fullmap = true;
		GodFullMapDisableBtn.SetActive(settings.god_fullmap == true);
	}

	public void god_fullmap_disabled()
	{
		settings.god_fullmap = false;
		GodFullMapDisableBtn.SetActive(settings.god_fullmap == true);
	}
    
	public void god_levelup_enabled()
	{
		settings.god_freelvlups = true;
		GodLevelUpDisableBtn.SetActive(settings.god_freelvlups == true);
	}

	public void god_levelup_disabled()
	{
		settings.god_freelvlups = false;
		GodLevelUpDisableBtn.SetActive(settings.god_freelvlups == true);
	}
    
	public void god_restock_enabled()
	{
		settings.god_restock = true;
		GodRestockDisableBtn.SetActive(settings.god_restock == true);
	}

	public void god_restock_disabled()
	{
		settings.god_restock = false;
		GodRestockDisableBtn.SetActive(settings.god_restock == true);
	}
    
	public void god_gold_enabled()
	{
		settings.god_gold = true;
		GodGoldDisableBtn.SetActive(settings.god_gold == true);
	}

	public void god_gold_disabled()
	{
		settings.god_gold = false;
		GodGoldDisableBtn.SetActive(settings.god_gold == true);
	}

	public void god_teleportation_enabled()
	{
		settings.god_teleport = true;
		GodTeleportationDisableBtn.SetActive(settings.god_teleport == true);
	}

	public void god_teleportation_disabled()
	{
		settings.god_teleport = false;
		GodTeleportationDisableBtn.SetActive(settings.god_teleport == true);
	}

	public void god_allbirthfeats_enabled()
	{
		settings.god_allbirthfeats = true;
		GodAllBirthFeatsDisableBtn.SetActive(settings.god_allbirthfeats == true);
	}

	public void god_allbirthfeats_disabled()
	{
		settings.god_allbirthfeats = false;
		GodAllBirthFeatsDisableBtn.SetActive(settings.god_allbirthfeats == true);
	}

	public void god_twobirthfeats_enabled()
	{
		settings.god_twobirthfeats = true;
		GodTwoBirthFeatsDisableBtn.SetActive(settings.god_twobirthfeats == true);
	}

	public void god_twobirthfeats_disabled()
    {
		settings.god_twobirthfeats = false;
		GodTwoBirthFeatsDisableBtn.SetActive(settings.god_twobirthfeats == true);
	}

	public void god_anyguild_enabled()
	{
		settings.god_noguildrestrictions = true;
		GodAnyGuildDisableBtn.SetActive(settings.god_noguildrestrictions == true);
	}

	public void god_anyguild_disabled()
	{
		settings.god_noguildrestrictions = false;
		GodAnyGuildDisableBtn.SetActive(settings.god_noguildrestrictions == true);
	}

	public void god_classcap99_enabled()
	{
		settings.god_noskillspellcaps = true;
		GodClassCap99DisableBtn.SetActive(settings.god_noskillspellcaps == true);
	}

	public void god_classcap99_disabled()
	{
		settings.god_noskillspellcaps = false;
		GodClassCap99DisableBtn.SetActive(settings.god_noskillspellcaps == true);
	}
    
	/// <summary>
	/// Follows the same flow as show_options for the god set. It hides every normal panel, shows
	/// only page index, and sets the buttons, key bindings and header. It then loads that page's
	/// god settings.
	/// </summary>
	public void show_godoptions(int index, string where_from)
	{
		which_options = "god";
		check_optionpanels_size();
		current_page_showing = index;
		where_did_optionsmenu_get_called_from = string.Empty + where_from;
		for (int p = 0; p < Optionspanels.Count; p++)
		{
			Optionspanels[p].SetActive(false);
		}
		for (int p = 0; p < GodOptionspanels.Count; p++)
		{
			if (index == p)
			{
				GodOptionspanels[p].SetActive(true);
			} else
			{
				GodOptionspanels[p].SetActive(false);
			}
		}
		OptionsPlusBtn.SetActive(index < GodOptionspanels.Count - 1);
		OptionsMinusBtn.SetActive(index > 0);
		SceneMgr.GetComponent <SceneManagement> ().change_key_active("next options", index < GodOptionspanels.Count - 1);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("prev options", index > 0);
		OptionsHeaderText.GetComponent<Text>().text = "GOD OPTIONS - PAGE " + (index + 1) + " OF " + GodOptionspanels.Count;
		switch (index)
		{
			case 0 :
				GodXPSlider.GetComponent<Slider>().value = settings.god_xpfactor;
				GodXPText.GetComponent<Text>().text = "" + settings.god_xpfactor + "%";
				GodMobStrengthSlider.GetComponent<Slider>().value = settings.god_monpowerfactor;
				GodMobStrengthText.GetComponent<Text>().text = "" + settings.god_monpowerfactor + "%";
                break;
			case 1:
				GodNoGainCapsDisableBtn.SetActive(settings.god_nofightcaps == true);
				GodNoXPReductionDisableBtn.SetActive(settings.god_noxpkillreduction == true);
				// The best wave counts are only displayed. Nothing in this class changes them.
				GodBestWaveNormalText.GetComponent<Text>().text = "" + settings.god_unlimitedarenawavecount_normal;
				GodBestWaveBotsText.GetComponent<Text>().text = "" + settings.god_unlimitedarenawavecount_bots;
				GodBestWaveTerminatorsText.GetComponent<Text>().text = "" + settings.god_unlimitedarenawavecount_terminators;
                break;
			case 2:
				GodRevivalDisableBtn.SetActive(settings.god_revival == true);
				GodSummoningDisableBtn.SetActive(settings.god_summoning == true);
				GodBecomeVisibleDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("REVEAL"));
				GodAutoFleeDisableBtn.SetActive(settings.god_invisibilityexpiryoption.Equals("FLEE"));
                break;
			case 3:
				GodLootSlider.GetComponent<Slider>().value = settings.god_lootfactor;
				GodLootText.GetComponent<Text>().text = "" + settings.god_lootfactor + "%";
				GodAnyItemDisableBtn.SetActive(settings.god_noitemrestrictions == true);
				GodDoubleEnhancementsDisableBtn.SetActive(settings.god_doubleenhancements == true);
                break;
			case 4:
				GodFullMapDisableBtn.SetActive(settings.god_fullmap == true);
				GodLevelUpDisableBtn.SetActive(settings.god_freelvlups == true);
				GodRestockDisableBtn.SetActive(settings.god_restock == true);
				GodGoldDisableBtn.SetActive(settings.god_gold == true);
				GodTeleportationDisableBtn.SetActive(settings.god_teleport == true);
                break;
			case 5:
				GodAllBirthFeatsDisableBtn.SetActive(settings.god_allbirthfeats == true);
				GodTwoBirthFeatsDisableBtn.SetActive(settings.god_twobirthfeats == true);
				break;
			case 6:
				GodAnyGuildDisableBtn.SetActive(settings.god_noguildrestrictions == true);
				GodClassCap99DisableBtn.SetActive(settings.god_noskillspellcaps == true);
				break;
			// An index past 6 logs an error after the panels have already been switched.
			default:
				Debug.LogError("unsupported GOD options page: " + index);
				break;
		}
	}

	/// <summary>
	/// On the first call only, runs makeRectfit32 with 2 on every panel of both sets. Both show
	/// methods call it, so the first page opened in either set sizes all panels.
	/// </summary>
	void check_optionpanels_size()
    {
		if (!optionspanelsized)
		{
			optionspanelsized = true;
			for (int p = 0; p < Optionspanels.Count; p++)
			{
				makeRectfit32 (Optionspanels [p], 2);
			}
			for (int p = 0; p < GodOptionspanels.Count; p++)
			{
				makeRectfit32 (GodOptionspanels[p], 2);
			}
		}
	}
    

    // Update is called once per frame
    void Update ()
    {

    }
    /// <summary>
    /// Copies the arguments into a new list in the given order. Both label lists depend on that
    /// order for their index lookups.
    /// </summary>
    private List<string> create_list(params string[] stringlist)
    {
        List<string> list_to_give_back = new List<string>();
        foreach (string s in stringlist)
        {
            list_to_give_back.Add(s);
        }
        return list_to_give_back;
    }
}
