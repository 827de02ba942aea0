/*
 * Drives the speech panels, the skip and rewind buttons, the exit logic that runs when a cinematic
 * ends, and the step-by-step script of the chaos-start cinematic. talk_left and talk_right fill a
 * side panel from the actors list. progress_chapter3chaosstart runs one case of movie_step per
 * call, stores the next start time in sequencetrigger, and advances movie_step unless a case asked
 * to repeat. When no case matches, it clears the sequence flag and calls leave_cinematics, which
 * branches on movietype to update party quests, map and position before handing over to
 * SceneManagement. Skip jumps straight to that exit, while rewind stops the music and restarts the
 * current cinematic through its show method.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;
 
public partial class CinematicsManager : ManagersThatResizeStuff
{
	
	/// <summary>
	/// Fills and shows the left speech panel for one actor. The speaker image is picked in three
	/// tiers: an index below speaker_images.Count selects from that list; a value from 10001 to
	/// 10399 goes to pic_ref.give_npc_pic minus 10000, so 10042 asks for 42; anything else falls
	/// back to the last list entry, which needs speaker_images to be non-empty.
	/// </summary>
	void talk_left( int protagonist_id, string message)
	{
		
		// An id past the end of actors is logged and replaced by actor 0, so actors must hold at
		// least one entry for the lookups below.
		if (actors.Count <= protagonist_id)
		{
			Debug.Log("invalid speaker image ID: " + protagonist_id);
			protagonist_id = 0;
		}
		
		if (speaker_images.Count > actors[protagonist_id].speaker_image)
		{
			SpeechLeftImage.GetComponent<Image>().sprite = speaker_images[actors[protagonist_id].speaker_image];
		}
		else if ((actors[protagonist_id].speaker_image > 10000) & (actors[protagonist_id].speaker_image < 10400) )
		{
			SpeechLeftImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic( actors[protagonist_id].speaker_image - 10000);
		}
		else
		{
			Debug.LogError("speaker image #"+actors[protagonist_id].speaker_image+" not valid, trying last in array.");
			SpeechLeftImage.GetComponent<Image>().sprite = speaker_images[speaker_images.Count - 1];
		}	
	

		
		// Prefixing with an empty string turns a null name into an empty one before it reaches the
		// Text component.
		SpeechLeftName.GetComponent<Text>().text = "" + actors[protagonist_id].speaker_name;

		
		SpeechLeftText.GetComponent<Text>().text = "" + message;
		// The panel is activated last, so it appears with the new image, name and text already in
		// place.
		SpeechLeftPanel.SetActive(true);
	
		
	}

	/// <summary>
	/// Mirror of talk_left for the right panel, with the same id fallback and the same three-tier
	/// image choice, so a change to one usually belongs in both.
	/// </summary>
	void talk_right(int protagonist_id, string message)
	{
		
		if (actors.Count <= protagonist_id)
		{
			Debug.Log("invalid speaker image ID: " + protagonist_id);
			protagonist_id = 0;
		}
		
		if (speaker_images.Count > actors[protagonist_id].speaker_image)
		{
			SpeechRightImage.GetComponent<Image>().sprite = speaker_images[actors[protagonist_id].speaker_image];
		}
		else if ((actors[protagonist_id].speaker_image > 10000) & (actors[protagonist_id].speaker_image < 10400) )
		{
			SpeechRightImage.GetComponent<Image>().sprite = pic_ref.give_npc_pic( actors[protagonist_id].speaker_image - 10000);
		}
		else
		{
			Debug.LogError("speaker image #"+actors[protagonist_id].speaker_image+" not valid, trying last in array.");
			SpeechRightImage.GetComponent<Image>().sprite = speaker_images[speaker_images.Count - 1];
		}

		
		SpeechRightName.GetComponent<Text>().text = "" + actors[protagonist_id].speaker_name;

		
		SpeechRightText.GetComponent<Text>().text = "" + message;
		SpeechRightPanel.SetActive(true);
	
		
	}
	
    /// <summary>
    /// Each hide method only deactivates its panel; the image, name and text stay set until the
    /// next talk call overwrites them.
    /// </summary>
    public void hide_bottom_talk()
	{
		SpeechBottomPanel.SetActive( false );
	}
	
    public void hide_left_talk()
	{
		SpeechLeftPanel.SetActive( false );
	}
	
    public void hide_right_talk()
	{
		SpeechRightPanel.SetActive( false );
	}
	
	/// <summary>
	/// Ends the cinematic at once. The timed-sequence flag is cleared just as
	/// progress_chapter3chaosstart clears it on its last step, the side panels are hidden, and
	/// leave_cinematics applies the same map, quest and scene changes a natural finish would, so
	/// skipping does not bypass those updates.
	/// </summary>
	public void SkipBtn_clicked()
	{
		going_through_timed_sequence = false;
		hide_left_talk();
		hide_right_talk();
		leave_cinematics();
	}
	
	
	/// <summary>
	/// Restarts the current cinematic after silencing music and ambience. movietype values not
	/// listed here, such as the travel types that leave_cinematics handles like Tartessos to
	/// Bracya, only get their music stopped and side panels hidden.
	/// </summary>
	public void RewindBtn_clicked()
	{
		hide_left_talk();
		hide_right_talk();
		Music_mgr.stop_music();
		Music_mgr.set_ambience_music_to_void();
		if (movietype.Equals("prologue")) 
		{
			show_prologue(); // sends an instant playmusic command
		}
		else if (movietype.Equals("epilogue")) 
		{
			show_epilogue(); // sends an instant playmusic command
		}		
		else if (movietype.Equals("chapter3chaosstart")) 
		{
			show_chapter3chaosstart(); // sends an instant playmusic command
		}
		else if (movietype.Equals("chapter3prisonbreak")) 
		{
			show_chapter3prisonbreak(); // sends an instant playmusic command
		}
		else if (movietype.Equals("chapter3fleeingchaos")) 
		{
			show_chapter3fleeingchaos(); // sends an instant playmusic command
		}
		else if (movietype.Equals("Wortasarrival")) 
		{
			show_to_Wortasarrival(); // sends an instant playmusic command
		}
		else if (movietype.Equals("tothecastle")) 
		{
			show_tothecastle(); // sends an instant playmusic command
		}
		else if (movietype.Equals("castle to Tartessos")) 
		{
			show_travel_castle_to_Tartessos(); // sends an instant playmusic command
		}
		else if (movietype.Equals("Sandy isles to Tartessos")) 
		{
			show_travel_Sandy_isles_to_Tartessos(); // sends an instant playmusic command
		}
		else if (movietype.Equals("druid meets archmage")) 
		{
			show_druid_meets_archmage(); // sends an instant playmusic command
		}
		else if (movietype.Equals("first node")) 
		{
			show_first_node(); // sends an instant playmusic command
		}
		else if (movietype.Equals("first node corruption")) 
		{
			show_first_node_corruption(); // sends an instant playmusic command
		}
		else if (movietype.Equals("second node corruption")) 
		{
			show_second_node_corruption(); // sends an instant playmusic command
		}
		else if (movietype.Equals("elf revival")) 
		{
			show_elf_revival(); // sends an instant playmusic command
		}
		else if (movietype.Equals("endfight")) 
		{
			show_endfight(); // sends an instant playmusic command
		}		
		else if (movietype.Equals("aftermath")) 
		{
			show_aftermath(); // sends an instant playmusic command
		}		
		else if (movietype.Equals("Zalaan monologue")) 
		{
			show_Zalaan_monologue(); 
		}			


	
	}
	
	/// <summary>
	/// The clock is advanced until totalgametime % 280 equals 279, the last tick of the current
	/// 280-tick cycle. Example: 300 % 280 is 20, so 259 is added and 559 % 280 is 279. A value
	/// already at 279 gets nothing added.
	/// </summary>
	void set_to_daylight()
	{
		party.totalgametime = party.totalgametime + (280 - 1 - (party.totalgametime % 280)); //forward to the first morning	
	}
	
	/// <summary>
	/// Applies the end-of-cinematic consequences chosen by movietype. Most branches set
	/// party.currentmap, posx and posy, optionally move the clock with set_to_daylight, show
	/// LoadingPopupPanel and then call start_worldscene. The new position must be set before that
	/// call. Only the prologue passes true as the second start_worldscene argument.
	/// </summary>
	void leave_cinematics()
	{
	
		if (movietype.Equals("prologue")) 
		{
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, true); 
		}
		else if (movietype.Equals("epilogue")) 
		{
		
		//multiple achievement check
		int totalplayerdeaths = 0; for (int i = 0; i < 6; i++) { totalplayerdeaths = totalplayerdeaths + players[i].facts_deaths; }
		// Deaths are summed over the first six players, so players must hold at least six entries.
		// An empty string from check_playerdeaths is treated as no achievement; any other text is
		// shown as the achievement.
		string temp_string = DM.GetComponent<SaveLoadScript>().check_playerdeaths( totalplayerdeaths );
		if (! temp_string.Equals(string.Empty))
		{ // hide all achievement popups when disabled
		// Achievement popups appear only while hide_all_popups is false; the achievement check
		// itself runs either way.
		if (! DM.GetComponent<SaveLoadScript>().hide_all_popups)
		{
		SceneMgr.GetComponent<PopupManager>().popup_MapMood ( "ACHIEVEMENT MET:\n" + temp_string, false, "gold" );
		}
		}
		
		
		// The no-purchase achievement is only checked when party.purchasecount is exactly zero.
		// Any other count just logs a warning.
		if (party.purchasecount == 0)
		{
			temp_string = DM.GetComponent<SaveLoadScript>().check_no_purchase_achievement();
			if (! temp_string.Equals(string.Empty))
			{
				if (! DM.GetComponent<SaveLoadScript>().hide_all_popups)
				{
				SceneMgr.GetComponent<PopupManager>().popup_MapMood ( "ACHIEVEMENT MET:\n" + temp_string, false, "gold" );
				}
			}
		}
		else
		{ Debug.LogWarning("not granting purchase count achievement because count is "+party.purchasecount);
			
		}
	
	
		
		// After its achievement checks, the epilogue branch starts the chaos-start cinematic
		// instead of loading a scene.
		show_chapter3chaosstart(); // sends an instant playmusic command
		}		
		else if (movietype.Equals("endfight")) 
		{
			// endfight moves the party to map 90 and uses its own SceneManagement entry point
			// rather than start_worldscene.
			party.currentmap = 90;
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().go_to_endfight_from_cinematic();
		}
		else if (movietype.Equals("chapter3chaosstart")) 
		{
			// Order matters here. Quest 60 is registered before the reset loop, and 60 is not in
			// the reset list, so it keeps its new status. Quest 61 is registered after the loop.
			// The party lands on map 66 at (104,95) with death penalties cleared.
			party.register_new_quest_and_timestamp(60);
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );			
			party.posx = 104;
			party.posy = 95;
			party.currentmap = 66;
			party.clear_all_deathpenalties();

			// update open quests from chapter1and2 to be unknowns now - always need to do this
			List<int> a_list = create_intlist(new int[] {0,1,2,3,4,5,6,8,9,13,14,15,16,17,19,20,21,23,24,25,26,27,30,31,32,33,37,52,53,54,59});
			// Only quests currently reported as open are reset. Listed quests that are finished or
			// still unknown keep their status.
			foreach (int an_index in a_list)
			{
				if (party.what_is_queststatus(an_index).Equals("open") )
				{
					party.reset_quest_status_to_unknown(an_index);
				}
			}

			party.register_new_quest_and_timestamp(61);
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );			
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}		
		else if (movietype.Equals("chapter3prisonbreak")) 
		{
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("chapter3fleeingchaos")) 
		{
			
			
			// Party items are stripped only while quest 93 reads as unknown, and 93 is registered
			// immediately afterwards in the same block.
			if (party.what_is_queststatus(93).Equals("unknown")) 
			{ // warp is necessary => forbid item transfers!!
				SceneMgr.GetComponent<SceneManagement>().WorldMgr.GetComponent<WorldInput>().ask_WorldMgr_to_Take_all_party_items();
				Debug.Log("removed all party items, in SKIP safety check");
				party.register_new_quest_and_timestamp(93);
			}	
			// Quest 60, registered in the chaos-start branch, is marked fulfilled before the move
			// to map 75 at (120,120).
			party.update_quest_as_fulfilled(60, true);
			party.posx = 120;
			party.posy = 120;
			party.currentmap = 75;
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("Wortasarrival")) 
		{
			// The travel branches below differ only in target map and coordinates. castle to
			// Tartessos, Sandy isles to Tartessos and Bracya to Tartessos all land on map 69 at
			// (41,116), while horse island to Tartessos lands at (48,142) on the same map. Each
			// one calls set_to_daylight before the scene loads.
			party.currentmap = 71;
			party.posx = 181;
			party.posy = 130;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("tothecastle")) 
		{
			party.currentmap = 76;
			party.posx = 123;
			party.posy = 106;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("castle to Tartessos")) 
		{
			party.currentmap = 69;
			party.posx = 41;
			party.posy = 116;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("Tartessos to Bracya")) 
		{
			party.currentmap = 67;
			party.posx = 226;
			party.posy = 149;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("horse island to Tartessos")) 
		{
			party.currentmap = 69;
			party.posx = 48;
			party.posy = 142;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("Tartessos to horse island")) 
		{
			party.currentmap = 100;
			party.posx = 42;
			party.posy = 29;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}	
		else if (movietype.Equals("Tartessos to castle")) 
		{
			party.currentmap = 79;
			party.posx = 121;
			party.posy = 32;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}		
		else if (movietype.Equals("Tartessos to sandy isles")) 
		{
			party.currentmap = 85;
			party.posx = 123;
			party.posy = 170;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}		
		else if (movietype.Equals("Sandy isles to Tartessos")) 
		{
			party.currentmap = 69;
			party.posx = 41;
			party.posy = 116;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("Bracya to Tartessos")) 
		{
			party.currentmap = 69;
			party.posx = 41;
			party.posy = 116;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("druid meets archmage")) 
		{
			party.update_quest_as_fulfilled(130, true); // start the killthemages quest
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );			
			party.currentmap = 82;
			party.posx = 122;
			party.posy = 160;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("first node")) 
		{
			party.currentmap = 75;
			party.posx = 123;
			party.posy = 120;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("first node corruption")) 
		{
			// Quests 224 and 132 are registered here, and both are closed later by the second node
			// corruption branch. Quest 129 is closed and paid out. The reward list is read at its
			// first and second index, so it must hold at least two values.
			party.register_new_quest_and_timestamp(224);
			party.register_new_quest_and_timestamp(132);	
			
						
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );			
			party.update_quest_as_fulfilled(129, false); // just_fulfilled is false
			List<int> rewards = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(129);
			party.update_partyquest_as_rewarded(129, rewards[0], rewards[1], DM.GetComponent<SaveLoadScript>().what_is_difficulty());		
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );
			party.currentmap = 82;
			party.posx = 128;
			party.posy = 122;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("second node corruption")) 
		{
			
			// 183 and 173 are registered only while their status is unknown, so a quest that is
			// already known is not registered again.
			if (party.what_is_queststatus(183).Equals("unknown") ) 
			{ party.register_new_quest_and_timestamp(183); }// major role quests	
			if (party.what_is_queststatus(173).Equals("unknown") ) 
			{ party.register_new_quest_and_timestamp(173); }// major role quests	
	
			
			// Both quests registered in the first node corruption branch are closed here, but only
			// 132 is paid a reward.
			party.update_quest_as_fulfilled(224, false); // just_fulfilled is false		
			party.update_quest_as_fulfilled(132, false); // just_fulfilled is false
			List<int> rewards = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(132);
			party.update_partyquest_as_rewarded(132, rewards[0], rewards[1], DM.GetComponent<SaveLoadScript>().what_is_difficulty());		
			party.check_common_questtrackers( DM.GetComponent<SaveLoadScript>().what_is_difficulty() );
			
			party.currentmap = 82;
			party.posx = 128;
			party.posy = 122;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("elf revival")) 
		{	
			party.currentmap = 89;
			party.posx = 23;
			party.posy = 21;
			set_to_daylight();
			LoadingPopupPanel.SetActive(true);
			
		// did_I_visit_this_map guards the first visit: the entry is recorded and the mood popup is
		// shown only once. The popup is also suppressed when hide_all_popups is set. The scene
		// load below happens in either case.
		if (! party.did_I_visit_this_map(89)) 
		{
		party.record_a_map_entry(89, 1, false);
		
		if (!DM.GetComponent<SaveLoadScript>().hide_all_popups)
		{
		SceneMgr.GetComponent<PopupManager>().popup_MapMood ( "You can feel you are inside a massive tree. There is a sense of vibrant life around you, yet time appears to stand still.", false, "" ); 
		}
		}			
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}
		else if (movietype.Equals("Zalaan monologue")) 
		{
			party.register_new_quest_and_timestamp(122); 
			LoadingPopupPanel.SetActive(true);
			SceneMgr.GetComponent<SceneManagement>().start_worldscene(true, false); 
		}				
		else if (movietype.Equals("aftermath")) 
		{
			// aftermath hands back to the endfight result screen flow, with no LoadingPopupPanel
			// and no map change.
			SceneMgr.GetComponent<SceneManagement>().exit_endfightresult_screen(); 
		}
		else 
		{ Debug.LogError("unsupported END sequence after: " + movietype); }
	
	}
	


	/// <summary>
	/// Runs one step of the chaos-start cinematic per call, chosen by movie_step. Each case sets
	/// seq_timer, the delay before the next step. After the switch, sequencetrigger becomes
	/// Time.time plus that delay. A case that sets repeatstep leaves movie_step unchanged so the
	/// same case runs again, and the temp_repeater field counts those repeats across calls.
	/// </summary>
	void progress_chapter3chaosstart()
	{ 
		// Because god_mode is fixed to true, the special portrait branch in step 0 applies
		// whenever party.god_singleplayerrun is true, and then only to actor 0.
		bool god_mode = true; 
		float seq_timer = 0.0f;
		going_through_timed_sequence = true;
		int total_player_level;
		total_player_level = 0;
		
		bool repeatstep = false;
		
		
	ch_pl_pos = new List<Int2>(); // otherwise it stores the previous party's coordinates !!!
	// These six cells hold the party's tiles on layer 3: they are set in step 0, flickered at
	// random in step 76 and overwritten in step 77.
	ch_pl_pos.Add( new Int2(25,26) );
	ch_pl_pos.Add( new Int2(26,26) );
	ch_pl_pos.Add( new Int2(27,26) );
	ch_pl_pos.Add( new Int2(25,25) );
	ch_pl_pos.Add( new Int2(26,25) );
	ch_pl_pos.Add( new Int2(27,25) );
		

	switch (movie_step)
	{
		case 0:
			{ 
				// Step 0 sets up every actor and the party's lines before anything plays. The
				// levels of all six players are summed into total_player_level, which only this
				// step uses.
				Music_mgr.play_ambience_music(20);

				for (int i = 0; i < 6; i++) { total_player_level = total_player_level + players[i].pllevel;

					if ((party.god_singleplayerrun == god_mode) & (i < 1) )
					{ 
					actors[i].picture = new Int2(11,181); 
					actors[i].speaker_image = 291; //watch it, charsheet has 3rd at zero  !
					}
					else
					{
				// Portrait and speaker image come from plpic_index and plclass. Example: plclass 3
				// with plpic_index 2 gives picture (9, 3+160+40) = (9,203) and speaker image
				// 3+10+44 = 57. plpic_index 0 or below gives (9,3) and image 10. From index 6 the
				// image base becomes 148, and from index 7 the picture moves to sheet 2.
				if (players[i].plpic_index > 0)
				{		
					if (players[i].plpic_index < 6)
					{ actors[i].picture = new Int2(9,players[i].plclass+160+ 40*(players[i].plpic_index-1));
					actors[i].speaker_image = players[i].plclass+10+ 22*players[i].plpic_index; //watch it, charsheet has 3rd at zero  !
					}
					else if (players[i].plpic_index == 6)
					{ actors[i].picture = new Int2(9,players[i].plclass+160+ 40*(players[i].plpic_index-1));
					actors[i].speaker_image = players[i].plclass+148+ 22*(players[i].plpic_index-6); //watch it, charsheet has 3rd at zero  !
					}
					else
					{ actors[i].picture = new Int2(2,players[i].plclass+200+ 40*(players[i].plpic_index-7));
					actors[i].speaker_image = players[i].plclass+148+ 22*(players[i].plpic_index-6); //watch it, charsheet has 3rd at zero  !
					}
				}
				else
				{ actors[i].picture = new Int2(9,players[i].plclass); 
					actors[i].speaker_image = players[i].plclass+7; //watch it, charsheet has 3rd at zero  !
				}
					}
				actors[i].speaker_name = ""+ players[i].playername;
				
				draw_actor(i); 
				} 
				
				int total_drake_kills = party.how_many_monsterkills(27); // 22,23,24,26 are not in
				int total_drake_kills2 = party.how_many_monsterkills(47); 
				int total_wolf_kills = party.how_many_monsterkills(53); 
				int total_elemental_avatar_kills = party.how_many_monsterkills(68); 
				int total_vampire_kills = party.how_many_monsterkills(72); 
				int total_plant_avatar_kills = party.how_many_monsterkills(75);
				int total_kills_of_Zomoks_pets = party.how_many_monsterkills(88)+party.how_many_monsterkills(90)+party.how_many_monsterkills(91); 

				// The impression lines are chosen in order. A total level under 200 is checked
				// first; for example, six players at level 30 sum to 180. Otherwise a kill count
				// must be strictly greater than every other count to be named, so a tie such as 5
				// pets and 5 Elder Dragon kills falls through to the generic line.
				if (total_player_level < 200) 
				{ partyimpression1 = "So you are Parnosz' weapons.  You wasted no time, great confidence you seem to have."; 
				partyimpression2 = "But you don't even know what got you this far.";}
				else if ((total_kills_of_Zomoks_pets > total_drake_kills) & (total_kills_of_Zomoks_pets > total_drake_kills2) & (total_kills_of_Zomoks_pets > total_wolf_kills) & 
				(total_kills_of_Zomoks_pets > total_elemental_avatar_kills) & (total_kills_of_Zomoks_pets > total_vampire_kills) & (total_kills_of_Zomoks_pets > total_plant_avatar_kills) )
				{ partyimpression1 = "So you are Parnosz' weapons.  Drunk with power you are, as you were destined to be."; 
				partyimpression2 = "You have slain " + total_kills_of_Zomoks_pets+ " of Zomok's pets!  But you don't even know what enabled you to do that."; }
				else if ((total_drake_kills2 > total_drake_kills) & (total_drake_kills2 > total_kills_of_Zomoks_pets) & (total_drake_kills2 > total_wolf_kills) & 
				(total_drake_kills2 > total_elemental_avatar_kills) & (total_drake_kills2 > total_vampire_kills) & (total_drake_kills2 > total_plant_avatar_kills) )
				{ partyimpression1 = "So you are Parnosz' weapons.  Drunk with power you are, as you were destined to be."; 
				partyimpression2 = "You have slain " + total_drake_kills2 + " Elder Dragons!  But you don't even know what enabled you to do that."; }
				else
				{ partyimpression1 = "So you are Parnosz' weapons.  Drunk with power you are, as you were destined to be."; 
				partyimpression2 = "You have slain many creatures and people!  But you don't even know what enabled you to do that."; } 

				
				// Each of the six party positions gets tile (5,160) on layer 3. Step 76 later
				// deletes and replaces tiles in these same cells.
				Tile.SetTile( ch_pl_pos[0], 3, new TileInfo(5, 160) ); 
				Tile.SetTile( ch_pl_pos[1], 3, new TileInfo(5, 160) ); 
				Tile.SetTile( ch_pl_pos[2], 3, new TileInfo(5, 160) ); 
				Tile.SetTile( ch_pl_pos[3], 3, new TileInfo(5, 160) ); 
				Tile.SetTile( ch_pl_pos[4], 3, new TileInfo(5, 160) ); 
				Tile.SetTile( ch_pl_pos[5], 3, new TileInfo(5, 160) ); 
				
				draw_actor(6); // lich

				seq_timer = 1.5f;
				break;
			}
		case 1:
			{ 
				


				// Steps 1 to 3 only wait, adding 5 seconds of pause before actor 8 is drawn in
				// step 4.
				seq_timer = 2.5f;
				break;
			}
		case 2:
			{ 
				
				seq_timer = 1f;
				break;
			}
		case 3:
			{ 
				
				
				seq_timer = 1.5f;
				break;
			}
		case 4:
			{ 
				
				draw_actor(8);
				Music_mgr.play_fight_sound("explode");
				seq_timer = 0.55f;
				break;
			}
		case 5:
			{ 
				
				move_actor_down(8);
				// temp_repeater is reset here so that step 6 can count its repeats.
				temp_repeater = 1;
				seq_timer = 0.35f;
				break;
			}
		case 6:
			{ 
				
				// Starting from 1, step 6 repeats while the counter is below 8, so actor 8 moves
				// right seven times at 0.35 s each. The eighth call only lets the step advance,
				// after one more 0.35 s wait.
				if (temp_repeater < 8)
				{
				temp_repeater = temp_repeater + 1;
				repeatstep = true;
				move_actor_right(8);
				}
				
				seq_timer = 0.35f;
				break;
			}
		case 7:
			{ 
				
				
				seq_timer = 0.35f;
				break;
			}
		case 8:
			{ 
				
				
				seq_timer = 0.35f;
				break;
			}
		case 9:
			{ 
				
				
				// The two impression lines chosen in step 0 are spoken here. They are kept in
				// fields so the choice survives between calls.
				talk_LOTS_left(8, ""+partyimpression1);
				seq_timer = 6.5f;
				break;
			}
		case 10:
			{ 
				
				// From here the script alternates a talk step with a hide step. The hide step's
				// delay is the silent pause between two lines.
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}
		case 11:
			{ 
				
				talk_LOTS_left(8, ""+partyimpression2);
				seq_timer = 6.5f;
				break;
			}
		case 12:
			{ 
				
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}
		case 13:
			{ 
				
				talk_NORMAL_left(8, "Beware that, when fighting the powerful, you too may be corrupted by power.");  
				seq_timer = 7.5f;
				break;
			}
		case 14:
			{ 
				
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}
		case 15:
			{ 
				talk_LOTS_left(8, "For when you gaze long into the abyss, the abyss also gazes into you.");
				seq_timer = 8.5f;
				break;
			}
		case 16:
			{ 
				
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}
		case 17:
			{ 
				talk_LOTS_left(8, "Your pursuit is aimless and futile, you have been used and abused. Alas, that is the price Parnosz made you pay.");
				seq_timer = 9.5f;
				break;
			}
		case 18:
			{ 
				
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}
		case 19:
			{ 
				talk_LOTS_left(8, "He embedded his essence into you so he could make you the tool you are. It must be removed so he can be stopped.");
				seq_timer = 9.5f;
				break;
			}
		case 20:
			{ 
				
				hide_left_talk();
				seq_timer = 1.25f;
				break;
			}
			
		case 21:
			{ 
				Music_mgr.play_fight_sound("teleport");
				seq_timer = 1f;
				break;
			}
		case 22:
			{
				draw_actor(7); // Raist_city_destroyed
				seq_timer = 3.5f;
				break;
			}
		case 23:
			{
				talk_NORMAL_right(7, "\nHello Nestios." );
				seq_timer = 4.5f;				
				break;
			}
		case 24:
			{
				hide_right_talk();
				seq_timer = 1.5f;
				
				break;
			}
		case 25:
			{ 
				talk_LOTS_left(8, "DO NOT CALL ME THAT!\n<He regains composure>\nHow dare you come here?" );
				seq_timer = 7.5f;
				break;
			}
		case 26:
			{
				hide_left_talk();
				seq_timer = 1.0f;
				
				break;
			}
		case 27:
			{
				talk_NORMAL_right(7, "I never left. But you always ignored the details of dimensional reality." );
				seq_timer = 6.5f;
				
				break;
			}
		case 28:
			{
				hide_right_talk();
				seq_timer = 1.5f;
				
				break;
			}
		case 29:
			{
			talk_NORMAL_left(8, "\nYou came here to mock me?" );
				seq_timer = 4.5f;
				break;
			}
		case 30:
			{ 
				hide_left_talk();
				seq_timer = 1.0f;
				break;
			}
		case 31:
			{ 
				talk_NORMAL_right(7, "No. But you know I have an interest in the way you are conducting yourself." );
				seq_timer = 6.5f;
				break;
			}
		case 32:
			{ 
				hide_right_talk();
				seq_timer = 1.5f;				
				break;
			}
		case 33:
			{ 
				talk_NORMAL_left(8, "You don’t need to remind me of that. And you surely agree this had to be stopped?" );
				seq_timer = 6.5f;
				break;
			}
		case 34:
			{ 
				hide_left_talk();
				seq_timer = 1.0f;
				break;
			}
		case 35:
			{ 
				talk_NORMAL_right(7, "Do you have doubts? Do you fear my questions?" );
				seq_timer = 5.5f;
				break;
			}
		case 36:
			{ 
				hide_right_talk();
				seq_timer = 1.5f;
				break;
			}
		case 37:
			{ 
				talk_LOTS_left(8, "You are a WEAK old man. Too weak to solve the dilemma. Too weak to destroy the enemy." );
				seq_timer = 6.5f;
				break;
			}
		case 38:
			{ 
				hide_left_talk();
				seq_timer = 1.0f;
				break;
			}
		case 39:
			{ 
				talk_NORMAL_right(7, "Does one not destroy thy enemies when one makes them their friend?" );
				seq_timer = 6.5f;
				break;
			}
		case 40:
			{ 
				hide_right_talk();
				seq_timer = 1.5f;
				break;
			}
		case 41:
			{ 
				talk_LOTS_left(8, "Still the wise-guy. Let’s stop this intellectual duel and cut to the point: why are you here?" );
				seq_timer = 7.5f;
				break;
			}
		case 42:
			{ 
				hide_left_talk();
				seq_timer = 1.0f;
				break;
			}
		case 43:
			{ 
				talk_NORMAL_right(7, "To watch you do the right thing." );
				seq_timer = 4.5f;
				break;
			}
		case 44:
			{ 
				hide_right_talk();
				seq_timer = 0.8f;
				break;
			}
		case 45:
			{ 
				talk_NORMAL_left(8, "DON'T TELL ME WHAT TO DO!" );
				seq_timer = 3.5f;
				break;
			}
		case 46:
			{ 
				hide_left_talk();
				seq_timer = 1.0f;
				break;
			}
		case 47:
			{ 
				talk_NORMAL_right(7, "\nI didn't.\n" );
				seq_timer = 4.5f;
				break;
			}
		case 48:
			{ 
				Music_mgr.play_fight_sound("teleport");
				seq_timer = 1f;
				hide_right_talk();
				break;
			}

			
			
		case 49:
			{	
				
			// Actor 7 moves thirteen cells down within this one step, with no delay between the
			// moves.
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			move_actor_down(7);
			seq_timer = 1.8f;
				
				break;
			}
		case 50:
			{ 
				talk_LOTS_bottom("The chaos lord remains silent for what feels like an eternity.  Finally, he commands the demon..." );
				seq_timer = 8.5f;
				break;
			}			
		case 51:
			{ 
				hide_bottom_talk();
				seq_timer = 1f;
				break;
			}	
		case 52:
			{ 
				talk_NORMAL_left(8, "Bring forth Ashgorad, the reaper of souls." );
				seq_timer = 5.5f;
				break;
			}
	
		case 53:
			{ 
				hide_left_talk();
				
				// This reset drives step 54, which repeats while the counter is below 15: fourteen
				// moves down at 0.22 s each.
				temp_repeater = 1;
				seq_timer = 0.35f;
				
				break;
			}
			
		case 54:
			{ 
				if (temp_repeater < 15)
				{
				temp_repeater = temp_repeater + 1;
				repeatstep = true;
				move_actor_down(6);
				}
				
				seq_timer = 0.22f;
				
				break;
			}		
			
			case 55:
			{ 
				// Actor 9 is drawn and the counter is reset. Step 56 then moves actors 6 and 9 up
				// together thirteen times as the counter goes from 1 to 14.
				draw_actor(9);
				temp_repeater = 1;
				seq_timer = 0.35f;
				
				break;
			}
			
		case 56:
			{ 
				if (temp_repeater < 14)
				{
				temp_repeater = temp_repeater + 1;
				repeatstep = true;
				move_actor_up(6);
				move_actor_up(9);				
				}
				
				seq_timer = 0.3f;
				
				break;
			}			
		case 57:
			{ 
				talk_LOTS_left(8, "Ashgorad, I need their souls separated from the corrupting power of an archmage's essence." );
				seq_timer = 7.5f;
				break;
			}	
		case 58:
			{ 
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}	
		case 59:
			{ 
				talk_NORMAL_right(9, "\nWill they be mine?" );
				seq_timer = 4.5f;
				break;
			}			
		case 60:
			{ 
				hide_right_talk();
				seq_timer = 0.5f;
				break;
			}	
		case 61:
			{ 
				talk_NORMAL_left(8, "\nNo.\n\n" );
				seq_timer = 3.5f;
				break;
			}	
		case 62:
			{ 
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}	
		case 63:
			{ 
				talk_NORMAL_right(9, "But a price must be paid." );
				seq_timer = 4.5f;
				break;
			}	
		case 64:
			{ 
				hide_right_talk();
				seq_timer = 3.5f;
				break;
			}	
		case 65:
			{ 
				talk_NORMAL_left(8, "A collector you are. A collectable piece you should have." );
				seq_timer = 5.5f;
				break;
			}	
		case 66:
			{ 
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}	
		case 67:
			{ 
				// Steps 67 to 69 move a single (5,160) tile diagonally from (22,24) to (24,22).
				// Each step deletes the previous cell, so only one copy is shown.
				Tile.SetTile( new Int2(22,24), 3, new TileInfo(5, 160) ); 
				seq_timer = 0.25f;
				break;
			}
		case 68:
			{ 
				Tile.SetTile( new Int2(23,23), 3, new TileInfo(5, 160) ); 
				Tile.DeleteTile( new Int2(22,24), 3 );
				seq_timer = 0.25f;
				break;
			}
		case 69:
			{ 
				Tile.SetTile( new Int2(24,22), 3, new TileInfo(5, 160) );
				Tile.DeleteTile( new Int2(23,23), 3 );
				seq_timer = 0.25f;
				break;
			}
		
		case 70:
			{ 
				talk_NORMAL_left(8, "Take this demon's soul as a token." );
				seq_timer = 5.5f;
				break;
			}
		
		
		
		case 71:
			{	
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}	
		case 72:
			{ 
				talk_NORMAL_right(9, "\nAcceptable.\n\n" );
				seq_timer = 3.5f;
				break;
			}	
		case 73:
			{ 
				hide_right_talk();
				seq_timer = 1.5f;
				break;
			}	
			

		case 74:
			{ 
				move_actor_up(9);
				seq_timer = 0.4f;
				break;
			}			
		case 75:
			{ 
				move_actor_up(9);
				seq_timer = 0.4f;
				// This reset drives step 76, which repeats while the counter is below 599: 598
				// passes at a nominal 0.02 s each, about 12 seconds.
				temp_repeater = 1;
				break;
			}	
		case 76:
			{ 
				if (temp_repeater < 599)
				{
				
				temp_repeater = temp_repeater + 1;
				repeatstep = true;
				
				// Random.Range with int bounds excludes the maximum, so this draws 0 to
				// temp_repeater+49. Up to a counter of 150 the test always passes. At 350 it
				// passes half the time (200 of 400), so deletions thin out as the loop runs.
				if (Random.Range(0, temp_repeater+50) < 200)
				{
				Tile.DeleteTile( ch_pl_pos[Random.Range(0,ch_pl_pos.Count)], 3 ); 
				}
				
				// This draws 0 to temp_repeater+249, and only values above 250 pass, giving
				// temp_repeater-1 hits. That is 1 in 252 at a counter of 2 and 598 in 849 at 599,
				// so tile (9,70) wins the flicker more often over time.
				if (Random.Range(0, temp_repeater+250) > 250)
				{
				Tile.SetTile( ch_pl_pos[Random.Range(0,ch_pl_pos.Count)], 3, new TileInfo(9, 70)); 
				}				
				
				if (Random.Range(0, temp_repeater+50) < 200)
				{
				Tile.DeleteTile( ch_pl_pos[Random.Range(0,ch_pl_pos.Count)], 3 ); 
				}
				
				if (Random.Range(0, temp_repeater+250) > 250)
				{
				Tile.SetTile( ch_pl_pos[Random.Range(0,ch_pl_pos.Count)], 3, new TileInfo(9, 70)); 
				}				
				
				
				// Past 524, a (9,71) tile walks through four cells every 15 counts, starting at
				// 525 where 525 % 15 is 0. The counter stops at 599, so this runs five full
				// rounds, with the last deletion at 597.
				if (temp_repeater > 524)
				{
				if ((temp_repeater % 15) == 0) { Tile.SetTile( new Int2(24,26), 3, new TileInfo(9, 71));}
				else if ((temp_repeater % 15) == 3) { Tile.SetTile( new Int2(23,26), 3, new TileInfo(9, 71));Tile.DeleteTile( new Int2(24,26), 3 ); }
				else if ((temp_repeater % 15) == 6) { Tile.SetTile( new Int2(23,25), 3, new TileInfo(9, 71));Tile.DeleteTile( new Int2(23,26), 3 ); }
				else if ((temp_repeater % 15) == 9) { Tile.SetTile( new Int2(22,24), 3, new TileInfo(9, 71));Tile.DeleteTile( new Int2(23,25), 3 ); }
				else if ((temp_repeater % 15) == 12) {Tile.DeleteTile( new Int2(22,24), 3 ); }
				
				}
				
				}
						
				
				seq_timer = 0.02f;
				break;
			}	
		case 77:
			{ 
				
				// Whatever the random flicker left behind, every party position ends on tile
				// (9,70).
				for (int i = 0; i < ch_pl_pos.Count; i++)
				{Tile.SetTile( ch_pl_pos[i], 3, new TileInfo(9, 70)); }
				
				seq_timer = 2.4f;
				break;
			}	
		case 78:
			{
				
				talk_NORMAL_right(9, "It is done. What do you intend to do with their souls?" );
				seq_timer = 7.5f;
				break;
			}	
		case 79:
			{ 
				hide_right_talk();
				seq_timer = 1f;
				break;
			}	
		case 80:
			{ 
				talk_LOTS_left(8, "They can roam with the others, take them there. The imps will take the bodies." );
				seq_timer = 8.5f;
				break;
			}	
		case 81:
			{ 
				hide_left_talk();
				seq_timer = 0.5f;
				break;
			}	
			
		case 82:
			{ 
				talk_LOTS_bottom("You look at your lifeless bodies as the reaper guides your souls to another part of this eery place. You feel the presence of each other, as if you are one unified entity, trapped in a ghostly state. A state of powerlessness and despair." );
				// An int literal is accepted because seq_timer is a float. At 12 seconds this is
				// the longest hold in the script.
				seq_timer = 12;
				break;
			}	
		case 83:
			{ 
				hide_bottom_talk();
				seq_timer = 2f;
				break;
			}	

	}

	// Every case sets a positive delay, so zero here means movie_step has passed the last case,
	// 83.
	if (seq_timer > 0.0f)
	{
	
	sequencetrigger = Time.time + seq_timer;
	// When a repeat loop finishes, repeatstep stays false, so that last call still waits its full
	// delay before the next step.
	if (! repeatstep) 
	{ movie_step++; }
	}
	else
	{
	going_through_timed_sequence = false;
	leave_cinematics();
		

	}

	

	} // progress_chapter3chaosstart END

}
