/*
 * Drives the world map's spell and warp interface. Active light, wizard-eye and invisibility
 * spells are tracked through the party's duration and strength values, each shown as an icon with
 * a duration bar that is counted down per call. Cast, log and options buttons are routed to helper
 * components and scene key states. The options screen unlocks three warp powers from quest states:
 * a player-set mark, a fixed shelter, and a list of monuments whose names and coordinates are
 * built here. Each warp rewrites the party position and map, clears monster groups and reloads the
 * tile map.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public partial class WorldInput : MonoBehaviour
{
	// vector initialization
	private void init_monument_location_texts_and_coords()
	{
		// Index 0 is a placeholder; indices 1 to 12 line up with the monument_coords entries and
		// with quests 40 to 51, which warp_choice_clicked maps to locations by subtracting 39.
		monument_location_text = create_list(
			"*empty*", "DRUID'S COVE", "ICY VALLEY - FOREST", "MOUNTAIN PATH (SOUTH)", "VALLEY NORTH (EAST)", 
			"VALLEY NORTH (NORTHWEST)", "BRACYA (SNOWY MOUNTAINS)", "BRACYA (BROWN MOUNTAINS)", "OUTLAW CAMP", "ABYSS", 
			"PATH TO DRAGONS", "ICY VALLEY (ISOLATED)", "RIVER CITY"
			);

		// Holds 13 entries, one per location text; WarpPowerC_warpnow reads each entry's x, y and
		// id as the party position and target map.
		monument_coords = new List<coords_and_index>();
		monument_coords.Add (new coords_and_index(108, 186, 32));
		monument_coords.Add (new coords_and_index(111, 184, 32));
		monument_coords.Add (new coords_and_index(126, 177, 21));
		monument_coords.Add (new coords_and_index(127, 147, 36));
		monument_coords.Add (new coords_and_index(226, 112, 38));
		monument_coords.Add (new coords_and_index(71, 208, 38));
		monument_coords.Add (new coords_and_index(48, 41, 0));
		monument_coords.Add (new coords_and_index(162, 214, 0));
		monument_coords.Add (new coords_and_index(139, 196, 30));
		monument_coords.Add (new coords_and_index(144, 122, 41));
		monument_coords.Add (new coords_and_index(80, 221, 36));
		monument_coords.Add (new coords_and_index(38, 102, 21));
		monument_coords.Add (new coords_and_index(100, 114, 43));
	}

	/// <summary>
	/// Raises the flag before asking for the HP/SP display update, so the player pictures are
	/// redrawn along with it.
	/// </summary>
	public void refresh_playerpics()
	{
		playerpics_need_to_be_set = true;
		w_functions.update_hpspdisplay ();
	}
	/// <summary>
	/// The directional panel is resized after the toggle because resize_directional_buttons also
	/// shows or hides the dungeon-run indicator from this flag.
	/// </summary>
	public void DgnRunBtn_clicked()
	{
		party.dungeon_run_active = !party.dungeon_run_active;
		resize_directional_buttons ();
	}
	
	/// <summary>
	/// Rebuilds icon visibility and the active flags from the party's stored spell values, e.g.
	/// after a load. A spell counts as active only with more than one turn left and strength above
	/// zero, so one with exactly one turn left is shown as expired here.
	/// </summary>
	public void reset_mapspell_pics()
	{
		if (party.lightspellduration>1 & party.lightspellstrength>0) 
		{
			lightspell_active = true;
			LightSpellImage.SetActive (true); 
			display_spellduration_light ();
			
			// The daylight flag is raised before update_lighting runs, so the light spell's effect
			// is included when lighting is recomputed.
			daylightnotfullandneedsupdating=true;
			update_lighting ();
			
		} else 
		{
			lightspell_active = false;
			LightSpellImage.SetActive (false);
		}
		
		if (party.wizardeyespellduration>1 & party.wizardeyespellstrength>0) 
		{
			wizardspell_active = true;
			WizardEyeSpellImage.SetActive (true);
			display_spellduration_wizardeye ();
			
		} else 
		{
			wizardspell_active = false;
			WizardEyeSpellImage.SetActive (false);
		}
		
		if (party.invisibilityspellduration>1 & party.invisibilityspellstrength>0) 
		{
			invisibility_active = true;
			InvisibilityImage.SetActive (true);
			display_spellduration_invisibility ();
			
		} else 
		{
			invisibility_active = false;
			InvisibilityImage.SetActive (false);
		}
	}

	/// <summary>
	/// Gives current as a whole percentage of max; e.g. 30 of 120 gives 25. A max of zero or less
	/// is treated as 1, so the result is then current*100.
	/// </summary>
	private int ratio_calc(int current, int max)
	{
		// avoid a division by zero
		return current*100/Mathf.Max (1, max);
	}

	/// <summary>
	/// Maps the remaining share to a bar sprite; e.g. 25 percent gives 25*13/100 = 3, and a full
	/// 100 percent gives 13. The clamp keeps the index inside duration_bars even if duration
	/// exceeds its initial value or the list is shorter.
	/// </summary>
	private void display_spellduration_light()
	{
		duration_dsd = ratio_calc(party.lightspellduration, party.lightspellduration_initial);
		pic_dsd = duration_dsd*13/100;
		pic_dsd = Mathf.Min (duration_bars.Count - 1, Mathf.Max (0, pic_dsd));

		LightSpellDurationPic.GetComponent<Image>().sprite = duration_bars[pic_dsd];
	}

	private void display_spellduration_wizardeye()
	{
		duration_dsd = ratio_calc(party.wizardeyespellduration, party.wizardeyespellduration_initial);
		pic_dsd = duration_dsd*13/100; // because there are 14 pics and one of them is zero and therefore not needed, we divide by 100 rather than 110
		pic_dsd = Mathf.Min (duration_bars.Count - 1, Mathf.Max (0, pic_dsd));

		WizardEyeDurationPic.GetComponent<Image>().sprite = duration_bars[pic_dsd];
	}

	private void display_spellduration_invisibility()
	{
		duration_dsd = ratio_calc(party.invisibilityspellduration, party.invisibilityspellduration_initial);
		pic_dsd = duration_dsd*13/100;
		pic_dsd = Mathf.Min (duration_bars.Count - 1, Mathf.Max (0, pic_dsd));

		InvisibilityDurationPic.GetComponent<Image>().sprite = duration_bars[pic_dsd];
	}
	
	/// <summary>
	/// Counts each active spell down by one. When a spell reaches below 1 turn, its strength is
	/// zeroed and its icon hidden, so a later reset_mapspell_pics also sees it as expired;
	/// otherwise only its bar is redrawn.
	/// </summary>
	private void reduce_mapspellduration()
	{
		if (lightspell_active) 
		{
			party.lightspellduration--;
			if (party.lightspellduration<1) 
			{
				lightspell_active = false;
				party.lightspellstrength=0;
				LightSpellImage.SetActive (false);
			} else
			{
				display_spellduration_light ();
			}
		}
		
		if (wizardspell_active) 
		{
			party.wizardeyespellduration--;
			
			if (party.wizardeyespellduration<1) 
			{
				wizardspell_active = false;
				party.wizardeyespellstrength=0;
				WizardEyeSpellImage.SetActive (false);
			} else
			{
				display_spellduration_wizardeye ();
			}
		}
		if (invisibility_active) 
		{
			party.invisibilityspellduration--;
			
			if (party.invisibilityspellduration<1) 
			{
				invisibility_active = false;
				party.invisibilityspellstrength=0;
				InvisibilityImage.SetActive (false);
			} else
			{
				display_spellduration_invisibility ();
			}
		}
	}

	/// <summary>
	/// Sum of the chest and door lists currently held as openable.
	/// </summary>
	public int number_of_openable_things()
	{
		return openable_chests.Count + openable_doors.Count;
	}

	// functions for spell screens
	public void PlayerSpellTarget_clicked(int pl)
	{
		w_functions.PlayerSpellTarget_clicked (pl);
	}
	
	/// <summary>
	/// Passes the save's difficulty along with the clicked raster slot.
	/// </summary>
	public void MapSpellClicked(int raster_id)
	{
		w_functions.react_to_MapSpellClicked(raster_id, DM.GetComponent<SaveLoadScript>().what_is_difficulty() );
	}
	
	/// <summary>
	/// Pages the spell list back by six entries, never below index 0.
	/// </summary>
	public void Playerspells_MinusBtn_clicked(int pl)
	{
		
		ChoosableSpellSkill_firstshown[pl]= Mathf.Max(0, ChoosableSpellSkill_firstshown[pl]-6);
		w_functions.display_mapspells (pl);
	}
	
	/// <summary>
	/// Pages forward by six but caps at the last index; e.g. with 10 entries, first shown 6 becomes
	/// min(12, 9) = 9, so only one entry remains visible.
	/// </summary>
	public void Playerspells_PlusBtn_clicked(int pl)
	{
		ChoosableSpellSkill_firstshown[pl]= Mathf.Min(ChoosableSpellSkill_firstshown[pl]+6, ChoosableSpellSkillType[pl].Count-1);
		w_functions.display_mapspells (pl);
	}
	
	/// <summary>
	/// Casting is refused while quest 60 is open. Otherwise the safety key state is set before the
	/// spell choices are built, and the slow change to the cast overview follows, so input is held
	/// off while the choices are prepared.
	/// </summary>
	public void CastBtn_clicked()
	{
		if (party.what_is_queststatus(60).Equals("open") )
		{
			SceneMgr.GetComponent<PopupManager> ().popup_MapMood ("You don't seem to have a body, no stats, no health, no hope? You don't know how to cast spells or use skills anymore ...", false, string.Empty);
			return;
		}
		if (accepting_mainBtn_clicks) 
		{
			clear_pathfinding_variables();
			
			SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
			w_functions.determine_and_show_mapspell_multichoices();
			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("map cast overview");
		} 
		else { Debug.LogWarning ("click on CAST detected while mainclicks forbidden."); }
	}
	/// <summary>
	/// Registers looping SpriteTile animations for animated map tiles; each call names a tile by
	/// set and index with either a frame count or an explicit frame list, plus a speed.
	/// </summary>
	private void set_tile_animations()
	{
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(10,200), 33, 10f, SpriteTile.AnimType.Loop); 

		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(10,240), 40, 10f, SpriteTile.AnimType.Loop); // monument
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(10,280), 40, 10f, SpriteTile.AnimType.Loop); // monument

		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(4,340), 8, 4f, SpriteTile.AnimType.Loop); // blue piller, gate house yellow
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(4,348), 8, 0.4f, SpriteTile.AnimType.Loop); // shiny road

		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(4,364), 4, 3f, SpriteTile.AnimType.Loop); // sceptre
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(4,360), 4, 3f, SpriteTile.AnimType.Loop); // reagent
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(9,92), 8, 6f, SpriteTile.AnimType.Loop); // pendulum

		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(2,66), 3, 5f, SpriteTile.AnimType.Loop); // ice crystal habitant 2

		// Each of 12 border tiles cycles through seven frames placed 20 indices apart in the same
		// set; e.g. tile 100 plays 120, 140, up to 240.
		for (int bord=0; bord<12; bord++)
		{
			SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(3,100+bord), new SpriteTile.TileInfo[]{new SpriteTile.TileInfo(3,120+bord), new SpriteTile.TileInfo(3,140+bord), new SpriteTile.TileInfo(3,160+bord), new SpriteTile.TileInfo(3,180+bord), new SpriteTile.TileInfo(3,200+bord), new SpriteTile.TileInfo(3,220+bord), new SpriteTile.TileInfo(3,240+bord),}, 4f, SpriteTile.AnimType.Loop);
		}

		// Repeated entries of 225 hold the tile on that image for most of the loop before it steps
		// back up through 226 and 227 to 228.
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(1,228), 
		                            new SpriteTile.TileInfo[]{new SpriteTile.TileInfo(1,227),
			new SpriteTile.TileInfo(1,226),
			new SpriteTile.TileInfo(1,225), // after that, rest
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,225), 
			new SpriteTile.TileInfo(1,226), // full regeneration

			new SpriteTile.TileInfo(1,227),
			new SpriteTile.TileInfo(1,228),
			new SpriteTile.TileInfo(1,228),
			}, 4f, SpriteTile.AnimType.Loop);
		
		// The base image is listed ten times so the tile stays still for most of the loop, then
		// plays a short sequence; the small variant below follows the same pattern.
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(2,100), new SpriteTile.TileInfo[]{new SpriteTile.TileInfo(2,100), // time big
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100),
			new SpriteTile.TileInfo(2,100), 
			new SpriteTile.TileInfo(2,105),
			new SpriteTile.TileInfo(2,106),
			new SpriteTile.TileInfo(2,104),
			new SpriteTile.TileInfo(2,103),
			new SpriteTile.TileInfo(2,102),
			new SpriteTile.TileInfo(2,101),
			}, 6f, SpriteTile.AnimType.Loop);
		
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(2,131), new SpriteTile.TileInfo[]{new SpriteTile.TileInfo(2,131), // time small
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131),
			new SpriteTile.TileInfo(2,131), 
			new SpriteTile.TileInfo(2,136),
			new SpriteTile.TileInfo(2,137),
			new SpriteTile.TileInfo(2,135),
			new SpriteTile.TileInfo(2,134),
			new SpriteTile.TileInfo(2,133),
			new SpriteTile.TileInfo(2,132),
			}, 6f, SpriteTile.AnimType.Loop);

		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(2,125), 6, 12f, SpriteTile.AnimType.Loop); // fire bowl
		SpriteTile.Tile.AnimateTile(new SpriteTile.TileInfo(2,107), 12, 4.5f, SpriteTile.AnimType.Loop); // forceball
	}
	
	public void node_manipulate_Btn_clicked()
	{
		w_functions.node_manipulate_Btn_clicked ();
	}

	/// <summary>
	/// Stores the freshly created dungeon under the current map and wipes earlier knowledge and
	/// traces of that map, so it is entered as a new layout.
	/// </summary>
	public void proceed_with_processing_created_map()
	{
		party.randommaps_saved[party.currentmap] = rdm_dgn_creator.retrieve_dungeon();
		party.clear_any_map_knowledge_or_traces (party.currentmap, false);

		enter_map_instructions = "re-build random dungeon visited before";

		CreateRdmDgnPanel.SetActive (false);
		// With autosave on, the party is placed on the dungeon's first teleport point and monsters
		// are cleared, and a timed sequence picks up 0.1 seconds later to save and then enter.
		// Without autosave the map is entered at once with coordinates -1, -1.
		if (DM.GetComponent<SaveLoadScript> ().autosave_eachmap) 
		{
			party.posx = party.randommaps_saved[party.currentmap].teleportpoints[0].posx;
			party.posy = party.randommaps_saved[party.currentmap].teleportpoints[0].posy;

			clearmonstergroups();

			// don't check which time it is because in the dungeon there should not have been time passed.
			
			SavingPopupPanel.SetActive(true);
			SavingPopupHintLabel.GetComponent<Text>().text = "" + Wiki_mgr.give_random_hint();
			going_through_timed_sequence=true;
			sequencetrigger=Time.time+0.1f;
			sequence_instructions = "saving_then_rdm_dgn_enter_map";
		} 
		else 
		{
			enter_tilemap(party.currentmap, -1, -1, true, false);  // without time passed
		}	
	}

	/// <summary>
	/// Saves the game, then reopens the loading popup with a new hint and schedules the
	/// "teleporting" step 0.25 seconds later in the timed sequence.
	/// </summary>
	private void save_dgn_on_mapchange_after_rdm_dgn_created()
	{
		LoadingPopupPanel.SetActive(false);
		
		execute_savedata_command();
		
		going_through_timed_sequence=true;
		sequencetrigger=Time.time+0.25f;
		LoadingPopupPanel.SetActive(true);
		LoadingPopupHintLabel.GetComponent<Text>().text= ""+Wiki_mgr.give_random_hint();
		sequence_instructions="teleporting";
	}

	/// <summary>
	/// Applies the sprite chosen by pic_ref to every button in each size list.
	/// </summary>
	private void choose_button_sizes()
	{
		for (int i=0; i<to_be_sized_medium_buttons_LARGE.Count; i++) 
		{
			to_be_sized_medium_buttons_LARGE[i].GetComponent<Image>().sprite=pic_ref.sized_medium_button_LARGE();
		}
		for (int i=0; i<to_be_sized_medium_buttons.Count; i++) 
		{
			to_be_sized_medium_buttons[i].GetComponent<Image>().sprite=pic_ref.sized_medium_button();
		}

		for (int i=0; i<to_be_sized_big_buttons.Count; i++) 
		{
			to_be_sized_big_buttons[i].GetComponent<Image>().sprite=pic_ref.sized_big_button(false);
		}
		for (int i=0; i<to_be_sized_big_buttons_LARGE.Count; i++) 
		{
			to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite=pic_ref.sized_big_button(true);
		}
		for (int i=0; i<to_be_sized_big_buttons_DOUBLELARGE.Count; i++) 
		{
			to_be_sized_big_buttons_DOUBLELARGE[i].GetComponent<Image>().sprite=pic_ref.sized_big_button_doublebig();
		}
	}

	// resize of directional buttons
	public void resize_directional_buttons()
	{

		db_size_rdb = DM.GetComponent<SaveLoadScript>().dirbutton_size;
		
		if (db_size_rdb==0)
		{
			DirectionsPanel.SetActive(false);
		}
		else
		{
			DirectionsPanel.SetActive(true);
			landscape_width_rdb = 0.76f*Screen.width;
			landscape_height_rdb = 0.879f*Screen.height;

			intended_width_rdb = (0.1f+0.07f*db_size_rdb) * landscape_width_rdb;
			intended_height_rdb = (0.1f+0.07f*db_size_rdb) * landscape_height_rdb;

			x_max_rdb = 0.02f+intended_width_rdb/Screen.width;
			y_max_rdb = 0.03f+intended_height_rdb/Screen.height;

			RectTransform dir=DirectionsPanel.GetComponent<RectTransform>();
			dir.anchorMax=new Vector2(x_max_rdb, y_max_rdb);

			// The dungeon-run frame is shown only when walk mode is on and the hidden walk mode is
			// not.
			DungeonRunFrame.SetActive(DM.GetComponent<SaveLoadScript>().dungeon_run_walkmode==true & !(DM.GetComponent<SaveLoadScript>().hiddendungeon_run_walkmode==true));
			DungeonRunActiveImage.SetActive(party.dungeon_run_active==true);
		}
	}
	
	/// <summary>
	/// For map view, a hidden panel is shown at size 3 without changing the saved setting, though
	/// the shared db_size_rdb field keeps 3. A panel that is already sized is left as it is; the
	/// dungeon-run frame is always hidden here.
	/// </summary>
	private void force_show_dirbuttons_for_mapview()
	{
		db_size_rdb = DM.GetComponent<SaveLoadScript>().dirbutton_size;
		DungeonRunFrame.SetActive(false);

		if (db_size_rdb==0)
		{
			db_size_rdb=3;
			DirectionsPanel.SetActive(true);
			landscape_width_rdb = 0.76f*Screen.width;
			landscape_height_rdb = 0.879f*Screen.height;
			
			intended_width_rdb = (0.1f+0.07f*db_size_rdb) * landscape_width_rdb;
			intended_height_rdb = (0.1f+0.07f*db_size_rdb) * landscape_height_rdb;
			
			x_max_rdb = 0.02f+intended_width_rdb/Screen.width;
			y_max_rdb = 0.03f+intended_height_rdb/Screen.height;
			
			RectTransform dir=DirectionsPanel.GetComponent<RectTransform>();
			dir.anchorMax=new Vector2(x_max_rdb, y_max_rdb);
		}
	}
	
	// unpopup log
	public void LogBtn_click()
	{
		// Quest trackers are checked before the log opens, so its quest page shows current states.
		clear_pathfinding_variables();
		
		party.check_common_questtrackers(DM.GetComponent<SaveLoadScript>().what_is_difficulty());
		
		PartyLogPanel.SetActive (true);
		LogMgr.QuestBtn_clicked();
	}
	
	public void back_from_PartyLogView()
	{
		PartyLogPanel.SetActive (false);
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("walk view");
	}
	
	/// <summary>
	/// Rebuilds the warp section of the options screen from quest states each time it opens; the
	/// power flags and the count set here are read later by warp_choice_clicked.
	/// </summary>
	public void CogwheelBtn_click()
	{
		clear_pathfinding_variables();
		Music_mgr.play_UIbeep_sound();
		SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("map options cover");

		option_safety_on=false;
		deactivate_optionsafety ();
		
		MapOptionsPanel.SetActive (true);
		
		any_WARP=0;
		power_A=false;
		power_B=false;
		power_C=false;
		
		if (!party.what_is_queststatus(32).Equals("unknown") ) 
		{
			// kratos powers quests have to be known once quest 32 is known
			for (int questid=34; questid<37; questid++)
			{
				if (party.what_is_queststatus(questid).Equals("unknown"))
				{
					party.register_new_quest_and_timestamp(questid);
					Debug.LogWarning("kratos function quest #"+questid+" wasn't open despite 32 was open. fixed now.");
				}
			}
			
			// Quest 35 unlocks power A, 34 unlocks B and 36 unlocks C; each counts when fulfilled
			// or rewarded.
			if (party.what_is_queststatus(35).Equals("fulfilled") | party.what_is_queststatus(35).Equals("rewarded")) { any_WARP++; power_A=true; }
			if (party.what_is_queststatus(34).Equals("fulfilled") | party.what_is_queststatus(34).Equals("rewarded")) { any_WARP++; power_B=true; }
			if (party.what_is_queststatus(36).Equals("fulfilled") | party.what_is_queststatus(36).Equals("rewarded")) { any_WARP++; power_C=true; }
			
		}
		
		WarpPanel.SetActive(false);
		// Quest 60, whether fulfilled, rewarded or open, overrides every power to off regardless
		// of the counts above, and the text reflects which case applies.
		if (party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded") )
		{ 
			any_WARP=0; power_A=false; power_B=false; power_C=false;
			WarpText.GetComponent<Text>().text = "YOU NO LONGER POSSESS KRATOS' HEART."; 
		}
		else if (party.what_is_queststatus(60).Equals("open") )
		{
			any_WARP=0; power_A=false; power_B=false; power_C=false;
			WarpText.GetComponent<Text>().text = "KRATOS' HEART WAS LEFT WITH YOUR BODIES.";
		}
		else if (any_WARP==1) { WarpText.GetComponent<Text>().text = "USE THE POWER OF KRATOS' HEART\n(YOU KNOW OF ONE POWER)"; }
		else if (any_WARP>1)  { WarpText.GetComponent<Text>().text = "USE THE POWER OF KRATOS' HEART\n(YOU KNOW OF "+any_WARP+" POWERS)"; }
		else if (party.what_is_queststatus(32).Equals("open")) { WarpText.GetComponent<Text>().text = "YOU DON'T KNOW HOW TO USE KRATOS' HEART YET. FIND SOMEONE TO TEACH YOU."; }
		else { WarpText.GetComponent<Text>().text = "YOU DON'T KNOW HOW TO DO THIS YET\n(YOU NEED A CERTAIN ARTEFACT)"; }
	}
	
	/// <summary>
	/// Resets all three choice buttons to white and hides the power panels, so that only the next
	/// chosen one is highlighted.
	/// </summary>
	private void whiten_all_warpchoices_hide_all_panels()
	{
		WarpChoice_A_Btn.GetComponent<Image>().color=Color.white;
		WarpChoice_B_Btn.GetComponent<Image>().color=Color.white;
		WarpChoice_C_Btn.GetComponent<Image>().color=Color.white;
		PowerAPanel.SetActive(false);
		PowerBPanel.SetActive(false);
		PowerCPanel.SetActive(false);		
	}
	
	/// <summary>
	/// Hides the warp button, counter and arrows first, so they stay hidden if either bounds check
	/// fails.
	/// </summary>
	private void show_chosen_monumentWarp()
	{
		MonumentWarpBtn.SetActive(false);
		MonumentCounterText.GetComponent<Text>().text="";
		MonumentMinusBtn.SetActive(false);
		MonumentPlusBtn.SetActive(false);

		if (monuments_known_and_their_game_index.Count > monument_known_index_chosen) 
		{ 
			int id_of_chosen=monuments_known_and_their_game_index[monument_known_index_chosen];
			
			if (monument_location_text.Count > id_of_chosen) 
			{
				MonumentLocationText.GetComponent<Text>().text="" + monument_location_text[id_of_chosen];// landscape name
				MonumentWarpBtn.SetActive(true);
				// Shows a one-based position; e.g. chosen index 0 of 3 known reads "#1 OF #3
				// KNOWN". The minus arrow appears only past the first entry, the plus arrow only
				// before the last.
				MonumentCounterText.GetComponent<Text>().text="#"+(monument_known_index_chosen+1)+" OF #"+monuments_known_and_their_game_index.Count+" KNOWN";
				MonumentMinusBtn.SetActive(monument_known_index_chosen>0);
				MonumentPlusBtn.SetActive(monuments_known_and_their_game_index.Count-1>monument_known_index_chosen);
				
			} 
			else 
			{ 
				Debug.LogWarning("invalid index for mon_locationtexts: "+id_of_chosen); 
				MonumentLocationText.GetComponent<Text>().text="invalid index for mon_locationtexts: "+id_of_chosen;
			}
			
		} 
		else 
		{ 
			Debug.LogWarning("invalid index of known monuments: "+monument_known_index_chosen+" vs. array of knowns.Count of "+monuments_known_and_their_game_index.Count); 
		}
	}

	/// <summary>
	/// The index moves only while a further known monument exists; the minus button below stops at
	/// 0.
	/// </summary>
	public void Monument_PlusBtn_clicked()
	{
		if (monuments_known_and_their_game_index.Count-1>monument_known_index_chosen)  
		{
			monument_known_index_chosen++;
			show_chosen_monumentWarp();
		}
	}
	
	public void Monument_MinusBtn_clicked()
	{
		if (monument_known_index_chosen>0)
		{
			monument_known_index_chosen--;
			show_chosen_monumentWarp();
		}
	}
	
	/// <summary>
	/// Looks up the chosen monument's coordinates and map id. cont is false when the warp stays on
	/// the current map, and it is passed on to enter_tilemap_as_load.
	/// </summary>
	public void WarpPowerC_warpnow()
	{
		if (monuments_known_and_their_game_index.Count > monument_known_index_chosen) 
		{ // first, make sure to have the right id, then bool (for skipping), then coords and ids, then message, then teleport
			int id_of_chosen=monuments_known_and_their_game_index[monument_known_index_chosen];
			
			bool cont=true; if (party.currentmap==monument_coords[id_of_chosen].id) {cont=false;}
			party.posx = monument_coords[id_of_chosen].x;
			party.posy = monument_coords[id_of_chosen].y;
			party.currentmap= monument_coords[id_of_chosen].id;
			party.placename = map_ref.map_data[party.currentmap].mapdisplayname+"";
			
			// Monster groups are cleared after the new position and map are set and before the map
			// is loaded.
			clearmonstergroups();
			
			Music_mgr.play_spell_sound("teleport");
			
			SceneMgr.GetComponent<PopupManager>().hide_all_panels();
			enter_tilemap_as_load(party.currentmap, party.posx, party.posy, cont, false);
			MapOptionsPanel.SetActive(false);	
		} 
		else 
		{ 
			Debug.LogWarning("invalid index of known monuments: "+monument_known_index_chosen+" vs. array of knowns.Count of "+monuments_known_and_their_game_index.Count);
		}	
	}
	
	/// <summary>
	/// Choice 0 shows the mark power, 1 the shelter power and 2 the monument power; each highlights
	/// its button in cyan and shows its panel only if that power is unlocked. Any other value logs
	/// an error.
	/// </summary>
	public void warp_choice_clicked(int choice)
	{
		Music_mgr.play_turnpage_sound();
		
		if (choice==0) 
		{ // zalaan / mark
			
			whiten_all_warpchoices_hide_all_panels();
			
			WarpChoice_A_Btn.GetComponent<Image>().color=Color.cyan; 
			if (power_A) 
			{ 
				PowerSourceText.GetComponent<Text>().text = "AS ZALAAN TAUGHT YOU, YOU CAN:";
				
				// The stored mark is usable only when its map index is non-negative and inside
				// map_data; otherwise a warning is shown and the warp button is hidden.
				if (party.teleportpointset[0]>-1 & map_ref.map_data.Count>party.teleportpointset[0]) 
				{ 
					PowerAMarkLocationText.GetComponent<Text>().text = map_ref.map_data[party.teleportpointset[0]].mapdisplayname+""; 
					PowerAMarkLocationText2.GetComponent<Text>().text = "";
					PowerAWarpBtn.SetActive(true);
				} 
				else 
				{
					PowerAMarkLocationText.GetComponent<Text>().text = "NO LONGER ACCESSIBLE"; 
					PowerAMarkLocationText2.GetComponent<Text>().text = "(RANDOM MAP RESET)"; 
					PowerAWarpBtn.SetActive(false);
				}
			} 
			else 
			{ 
				PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET.";
				PowerAMarkLocationText2.GetComponent<Text>().text = "";
				PowerAWarpBtn.SetActive(false);
			}
			PowerAPanel.SetActive(power_A);
		}
		else if (choice==1) 
		{
			
			whiten_all_warpchoices_hide_all_panels();
			
			WarpChoice_B_Btn.GetComponent<Image>().color=Color.cyan; 
			if (power_B) { PowerSourceText.GetComponent<Text>().text = "AS PARNOSZ TAUGHT YOU, YOU CAN:"; } else { PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET."; }
			PowerBPanel.SetActive(power_B);
		}
		else if (choice==2) 
		{
			
			whiten_all_warpchoices_hide_all_panels();
			
			WarpChoice_C_Btn.GetComponent<Image>().color=Color.cyan; 

			if (power_C) 
			{ 
				PowerSourceText.GetComponent<Text>().text = "AS THE DRUIDS TAUGHT YOU, YOU CAN:";
				
				// Rebuilt on every selection from quests 40 to 51; only "fulfilled" counts, not
				// "rewarded", and the selection restarts at the first known monument.
				monuments_known_and_their_game_index = new List<int>();

				for (int questid=40; questid<52; questid++) 
				{ 
					if (party.what_is_queststatus(questid).Equals("fulfilled") )
					{
						monuments_known_and_their_game_index.Add(questid-39); // quest 40 -> location 1
					}
				}
				
				if (monuments_known_and_their_game_index.Count>0) 
				{
					monument_known_index_chosen=0;
					show_chosen_monumentWarp();
				} 
				else 
				{
					MonumentLocationText.GetComponent<Text>().text="NONE INVOKED YET";
					MonumentWarpBtn.SetActive(false);
					MonumentCounterText.GetComponent<Text>().text="";
					MonumentMinusBtn.SetActive(false);
					MonumentPlusBtn.SetActive(false);
				}
			} 
			else 
			{ 
				PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET."; 
			}
			PowerCPanel.SetActive(power_C);
		}
		else 
		{
			Debug.LogError("unsupported Kratos power choice: #"+choice); 
		}
	}
	
	/// <summary>
	/// Stores the current map and position as the mark, as map, x, y in slots 0 to 2, then reruns
	/// choice 0 so the panel shows the new location at once.
	/// </summary>
	public void WarpPowerA_set_new_mark()
	{
		Music_mgr.play_nice_effect();
		party.teleportpointset[0]=party.currentmap;
		party.teleportpointset[1]=party.posx;
		party.teleportpointset[2]=party.posy;
		
		warp_choice_clicked(0);
	}
	
	/// <summary>
	/// Warps only when the map index lies in map_data and x and y are each 0 to 249; e.g. a mark of
	/// map -1 after a random map reset fails, logs an error and plays the fail sound.
	/// </summary>
	public void WarpPowerA_go_to_mark()
	{
		if (party.teleportpointset[0]>-1 & party.teleportpointset[0]<map_ref.map_data.Count & party.teleportpointset[1]>-1 & party.teleportpointset[1]<250 & party.teleportpointset[2]>-1 & party.teleportpointset[2]<250)
		{
			bool cont=true; if (party.currentmap==party.teleportpointset[0]) {cont=false;}
			party.posx = party.teleportpointset[1];
			party.posy = party.teleportpointset[2];
			party.currentmap= party.teleportpointset[0];
			party.placename = map_ref.map_data[party.currentmap].mapdisplayname+"";
			
			clearmonstergroups();
			
			Music_mgr.play_spell_sound("teleport");
			
			SceneMgr.GetComponent<PopupManager>().hide_all_panels();
			enter_tilemap_as_load(party.currentmap, party.posx, party.posy, cont, false);
			MapOptionsPanel.SetActive(false);
		} 
		else 
		{ 
			Debug.LogError("invalid teleport_WARP_mark: map "+party.teleportpointset[0]+", x "+party.teleportpointset[1]+", y "+party.teleportpointset[2]);
			Music_mgr.play_fail_sound();
		}
	}
	
	/// <summary>
	/// Always targets map 2 at 86, 112; cont is false when the party is already on map 2.
	/// </summary>
	public void WarpPowerB_go_to_shelter()
	{
		bool cont=true; if (party.currentmap==2) {cont=false;}
		party.posx = 86;
		party.posy = 112;
		party.currentmap= 2;
		party.placename = map_ref.map_data[party.currentmap].mapdisplayname+"";
		
		clearmonstergroups();
		
		Music_mgr.play_spell_sound("teleport");
		
		SceneMgr.GetComponent<PopupManager>().hide_all_panels();
		enter_tilemap_as_load(party.currentmap, party.posx, party.posy, cont, false);
		MapOptionsPanel.SetActive(false);
	}
}
