/*
 * Sets up the fight arena, party and monsters for a fight, and keeps the fight screen's player
 * panels, condition overlays and active-spell labels in step with the shared fight state held in
 * calculator. A regular fight enters through setup_fight_and_arena and a challenge wave through
 * setup_and_commence_fight_for_challengewave; both call fight_preparations_part_1 before a level
 * is loaded into SpriteTile and fight_preparations_part_2 after it, and part 2 builds
 * calculator.fight_playerdata through register_spawn_and_show_party. Party slots 0 to 5 index both
 * players and fight_playerdata, while the heal, damage and spell-label code treats an index of 6
 * or more as the ally at index minus 6. Many methods use class fields with short suffixes (such as
 * _am, _upd, _sfs) as scratch space instead of locals, so those fields keep the last call's
 * values.
 */
using System.Collections.Generic; 
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 108,114 

public partial class FightSceneManagement : ManagersThatResizeStuff {
   	
	/// <summary>
	/// Removes the spell by position, so every later entry shifts down by one; an index at or past
	/// the list's count is only logged and the list stays unchanged.
	/// </summary>
	public void remove_fightspell(int fightspell_index) {
		if (calculator.active_fightspells.Count > fightspell_index) { 
			calculator.active_fightspells.RemoveAt (fightspell_index);
		} else {
			Debug.LogError ("trying to remove a non-existant fightspell with index " + fightspell_index);
		}
	}

	/// <summary>
	/// Blanks every label in FightSpellLabels, whatever its size, whereas update_fightspelldisplay
	/// writes only the first 12.
	/// </summary>
	private void clear_fightspelllabels() {
		int c_fsl = FightSpellLabels.Count;
		for (int a=0; a<c_fsl; a++) { 
			FightSpellLabels [a].GetComponent<Text> ().text = string.Empty; 
		}
	}

	/// <summary>
	/// Each spell with time left becomes its display name plus a target suffix, and identical
	/// strings are kept once, so two copies of the same spell on the same target share one label.
	/// Spells whose timeleft is 0 or less are logged and skipped. FightSpellLabels must hold at
	/// least 12 entries, because slots 0 to 11 are always written.
	/// </summary>
	public void update_fightspelldisplay () {
		// A fresh list on each call keeps labels from the previous refresh from lingering.
		labels_fsd = new List<string> ();
		int c_as = calculator.active_fightspells.Count;
		for (int a=0; a<c_as; a++) {
			if (calculator.active_fightspells [a].timeleft > 0) {
				displaytext_fsd = calculator.active_fightspells [a].displayname;
				if (calculator.active_fightspells [a].targetgroup.Equals ("all")) {
					displaytext_fsd = displaytext_fsd + " (ALL)";
				} else if (calculator.active_fightspells [a].targetgroup.Equals ("players")) {
					displaytext_fsd = displaytext_fsd + " (ALL PLAYERS)";
				} else if (calculator.active_fightspells [a].targetgroup.Equals ("player")) {
					// Target IDs 0 to 5 are party slots; 6 and up map to calculator.all_allies at
					// targetID minus 6, so targetID 8 names the ally at index 2.
					if (calculator.active_fightspells [a].targetID < 6) {
						displaytext_fsd = displaytext_fsd + " (" + players [calculator.active_fightspells [a].targetID].playername + ")";
					} else {
						if (calculator.all_allies.Count > calculator.active_fightspells [a].targetID - 6) {
							displaytext_fsd = displaytext_fsd + " (" + calculator.all_allies [(calculator.active_fightspells [a].targetID - 6)].mc.sentencename + ")";
						} else {
							// The text still holds the bare spell name here and is still added to
							// the labels below, just without a target suffix.
							Debug.Log ("invalid pl/ally: " + calculator.active_fightspells [a].targetID);
						}
					}
				} else if (calculator.active_fightspells [a].targetgroup.Equals ("monsters")) {
					displaytext_fsd = displaytext_fsd + " (ALL MONSTERS)";
				} else if (calculator.active_fightspells [a].targetgroup.Equals ("general")) {
					displaytext_fsd = displaytext_fsd + " (GENERAL)";
				} else if (calculator.active_fightspells [a].targetgroup.Equals ("monster")) {
					// Monster targets use targetID directly as the index into
					// calculator.all_monsters, with no offset.
					displaytext_fsd = displaytext_fsd + " (" + calculator.all_monsters [calculator.active_fightspells [a].targetID].mc.mon_name + ")"; 
				} else {
					Debug.LogWarning ("unknown fightspell target group: " + calculator.active_fightspells [a].targetgroup);
				}
				// Deduplication works on the full label text, so the same spell on two different
				// targets gives two labels.
				if (!labels_fsd.Contains (displaytext_fsd)) {
					labels_fsd.Add (displaytext_fsd);
				}
			} else {
				Debug.LogWarning ("fightspell " + a + " included in update but timer is " + calculator.active_fightspells [a].timeleft + ". targetgroup: " + calculator.active_fightspells [a].targetgroup);
			}
		}
		// Slots beyond the number of distinct labels are emptied, so a shrinking spell list leaves
		// no stale text.
		for (int b = 0; b < 12; b++) {
			if (b < labels_fsd.Count) {
				FightSpellLabels [b].GetComponent<Text> ().text = labels_fsd [b];
			} else {
				FightSpellLabels [b].GetComponent<Text> ().text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Clears a stun by setting the type to "none" and the ticker to 0, then lets calculator
	/// refresh that monster's condition display.
	/// </summary>
	public void remove_STUN_effect_from_monster(int mid) {
		calculator.all_monsters [mid].stuntype = "none";
		calculator.all_monsters [mid].stunticker = 0;
		calculator.update_monsterconditions (mid);
	}


	/// <summary>
	/// Same reset as for monsters, with aid indexing calculator.all_allies directly and calculator
	/// refreshing the ally's conditions.
	/// </summary>
	public void remove_STUN_effect_from_ally(int aid) {
		calculator.all_allies [aid].stuntype = "none";
		calculator.all_allies [aid].stunticker = 0;
		calculator.update_allyconditions (aid); 
	}


	/// <summary>
	/// For players both the map markers (update_playerconditions) and the side panel
	/// (update_playerdisplay) must be refreshed, since both are drawn by this class.
	/// </summary>
	public void remove_STUN_effect_from_player (int pl) {
		calculator.fight_playerdata [pl].stuntype = "none";
		calculator.fight_playerdata [pl].stunticker = 0;
		update_playerconditions(pl);
		update_playerdisplay (pl); 
	}


	/// <summary>
	/// Finds a passable tile near the spawn centre, then registers and draws a new monster there.
	/// With precisespot only the centre itself is tested; otherwise up to 550 scattered spots are
	/// tried. The boss counter rises before the search, so it counts a boss even when no spot is
	/// found.
	/// </summary>
	public void add_monster(int monsterclassID, bool is_this_a_real_boss, bool is_immune_to_bossdeath_as_if_a_boss, int spawncentre_x, int spawncentre_y, int groupsize_to_be_considered_for_spawndeviation, bool precisespot, bool as_minion = true, bool was_ally_so_no_xp = false) {
		if (is_this_a_real_boss) {
			bossmonsters_spawned = bossmonsters_spawned + 1;
		}
		safetycounter_am = 0;
		spot_x_am = spawncentre_x;
		spot_y_am = spawncentre_y;
		foundit_am = false;
		if (!precisespot) {
			// The loop stops at the first passable spot or after 550 tries, in which case the
			// warning below reports 550 attempts.
			while ((!foundit_am) & (safetycounter_am < 550)) { 
				safetycounter_am = safetycounter_am + 1;
				// Each try starts again from the centre, so offsets from earlier failed tries do
				// not add up.
				spot_x_am = spawncentre_x + calculator.deviation_centred (3);
				spot_y_am = spawncentre_y + calculator.deviation_centred (4);
				// Bigger groups widen the scatter; integer Random.Range excludes its upper bound,
				// so Range(-1, 2) gives -1, 0 or 1. A group of 11 gets all three extras: up to 2
				// more on x and up to 4 more on y in either direction.
				if (groupsize_to_be_considered_for_spawndeviation > 5) {
					spot_y_am = spot_y_am + Random.Range (-1, 2);
				}
				if (groupsize_to_be_considered_for_spawndeviation > 7) {
					spot_x_am = spot_x_am + Random.Range (-1, 2);
					spot_y_am = spot_y_am + Random.Range (-1, 2);
				}
				if (groupsize_to_be_considered_for_spawndeviation > 10) {
					spot_x_am = spot_x_am + Random.Range (-1, 2);
					spot_y_am = spot_y_am + Random.Range (-2, 3);
				}
				foundit_am = calculator.fight_movement_possible (spot_x_am, spot_y_am);
			}
		} else {
			foundit_am = calculator.fight_movement_possible (spot_x_am, spot_y_am);
		}
		if (foundit_am) {
			// The draw call takes the last entry of active_monsters_and_their_ID, which relies on
			// register_new_monster having appended the new monster there.
			register_new_monster (monsterclassID, is_this_a_real_boss, is_immune_to_bossdeath_as_if_a_boss, spot_x_am, spot_y_am, as_minion, was_ally_so_no_xp);
			//no need to check for success or raise spawn failure because that is all done in that registration method
			calculator.draw_monster_using_ACTIVEID(calculator.active_monsters_and_their_ID.Count - 1);
		} else {
			Debug.LogWarning("failed to find suitable spawn point in " + safetycounter_am + " attempts around centre " + spawncentre_x + " , " + spawncentre_y + " with precisespot set to " + precisespot);
		}
	} 


	/// <summary>
	/// Fills the six per-player stats rows from calculator.give_fightstatsdata, where columns 0 to
	/// 7 of stats_sfs[a] feed hit tries, hit success percent, average damage, direct kills, spells
	/// cast, skills used, total damage and damage taken. It then swaps the result panel for the
	/// stats panel. The safety key state is set first and the "fight stats view" key state last,
	/// after the panels have changed.
	/// </summary>
	public void show_fightstats_click() {
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		Music_mgr.play_turnpage_sound ();
		stats_sfs = calculator.give_fightstatsdata ();
		for (int a=0; a<6; a++) {
			PlayerStatsImages [a].GetComponent<Image> ().sprite = pic_ref.give_playerclass_pic (players [a].plclass, players[a].plpic_index);
			// Prefixing string.Empty turns each numeric value into its text form.
			PlayerStatsHitTries [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [0];
			PlayerStatsHitSuccess [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [1] + "%";
			PlayerStatsAvgDam [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [2];
			PlayerStatsDirectKills [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [3];
			PlayerStatsSpellsCast [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [4];
			PlayerStatsSkillsUsed [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [5];
			PlayerStatsTotalDam [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [6];
			PlayerStatsDamTaken [a].GetComponent<Text> ().text = string.Empty + stats_sfs [a] [7];
		}
		// gainresult_sfs needs at least two entries, for the left and right text columns.
		gainresult_sfs = calculator.provide_spellskillgaintexts ();
		SpellSkillGainTextLeft.GetComponent<Text> ().text = string.Empty + gainresult_sfs [0];
		SpellSkillGainTextRight.GetComponent<Text> ().text = string.Empty + gainresult_sfs [1];			
		FightResultContentPanel.SetActive (false);
		FightStatsPanel.SetActive (true);
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight stats view");
	}


	/// <summary>
	/// Reverses show_fightstats_click, with the same key-state order and returning to "fight result
	/// view".
	/// </summary>
	public void hide_fightstats_click() {
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		Music_mgr.play_turnpage_sound ();
		FightResultContentPanel.SetActive (true);
		FightStatsPanel.SetActive (false);
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight result view");
	}


	/// <summary>
	/// Resets fight variables, closes every overlay panel that might still be open, starts an empty
	/// fight log, clears labels and buttons, shows the intro auto choice and sets the tile camera.
	/// It must run before the arena level is loaded, since both setup paths load the level only
	/// after this call.
	/// </summary>
	public void fight_preparations_part_1() {
		SceneMgr.GetComponent<SceneManagement> ().set_framerate (-1); //disables performance setting while fight is on
		clear_fightvariables ();
		//should not necessitate this, but the scenemanager might dive into fight by another scene switch
		FightResultPanel.SetActive (false);
		FightEndfightDefeatPanel.SetActive (false);
		FightHelpPanel.SetActive (false);
		FightGodFXPanel.SetActive (false);
		AutoTacticsPanel.SetActive (false);
		FightLogPopPanel.SetActive (false);
		FightSurrenderPanel.SetActive (false);
		LoadingPopupPanel.SetActive (false);
		fightlogtext = new List<string> ();
		// Fight messages are on only when the saved setting is exactly "YES".
		fight_messages_wanted = DM.GetComponent<SaveLoadScript> ().fightmessages_wanted.Equals ("YES");
		clear_fightlabels_and_Btns ();
		AutoInProgressLabel.GetComponent<Text> ().text = string.Empty;
		show_fightintroautochoice (); 
		SpriteTile.Tile.SetCamera ();
	}


	/// <summary>
	/// Expects a level already loaded. It picks the arena and camera, switches on tile layers 0 to
	/// 9, starts a looping tile animation on layer 9 and then spawns the party. The arena text is
	/// shown only when data validation is on.
	/// </summary>
	public void fight_preparations_part_2() {
		string arena_getter = determine_right_arena_and_camera();
		if (SceneMgr.GetComponent<SceneManagement>().data_validation_needed) {
			DB_Text.GetComponent<Text> ().text = string.Empty + arena_getter;
		}
		// Player sprites sit on layer 2 and condition markers on layers 3 to 6, so these layers
		// must be active for the fight to be visible.
		SpriteTile.Tile.SetLayerActive (0, true);
		SpriteTile.Tile.SetLayerActive (1, true);
		SpriteTile.Tile.SetLayerActive (2, true);
		SpriteTile.Tile.SetLayerActive (3, true);
		SpriteTile.Tile.SetLayerActive (4, true);
		SpriteTile.Tile.SetLayerActive (5, true);
		SpriteTile.Tile.SetLayerActive (6, true);
		SpriteTile.Tile.SetLayerActive (7, true);
		SpriteTile.Tile.SetLayerActive (8, true);
		SpriteTile.Tile.SetLayerActive (9, true);
		SpriteTile.Tile.AnimateTile (new SpriteTile.TileInfo (11, 131), 9, 6.0f, SpriteTile.AnimType.Loop);
		register_spawn_and_show_party ();
	}

	/// <summary>
	/// Works only when this_is_MIN_based_specialarena is set; otherwise it logs an error and does
	/// nothing. An out-of-range special_arena_ID falls back to the plain arena. The party spawn
	/// area is set before part 2 because register_spawn_and_show_party reads
	/// arenaMgr.special_arena_partyspawnarea, and wave monsters are rolled only after the party
	/// exists. The fight then starts at once, with no intro.
	/// </summary>
	public void setup_and_commence_fight_for_challengewave() {
		if (this_is_MIN_based_specialarena) {
			fight_preparations_part_1 ();
			GodFXBtn.SetActive (false);
			if (special_arenas.Count > arenaMgr.special_arena_ID) {
				SpriteTile.Tile.LoadLevel (special_arenas [arenaMgr.special_arena_ID]);
			} else {
				Debug.LogError("no special arena with ID " + arenaMgr.special_arena_ID + ", array count is " + special_arenas.Count);
				SpriteTile.Tile.LoadLevel (plain_fightarena);
			}
			//change setup according to predetermined special arena form
			arenaMgr.set_partyspawnarea();//must be run here, because it also determines various hindrances
			arenaMgr.execute_pre_fight_hindrance_effects (); //determine whether monsters/allies have to be loaded
			// Players regain SP only when the arena fight does not withhold players' mana.
			map_allows_for_sp_regen = !arenaMgr.is_the_arenafight_without_players_mana();
			fight_preparations_part_2 ();
			arenaMgr.roll_wave_monsters_and_allies();
			visualiser.hide_playeractionchoices ();
			SceneMgr.GetComponent<SceneManagement> ().set_framerate (20);
			start_fight_procedures ();
		} else {
			Debug.LogError ("should NOT call challengewave setup with specialarena set to FALSE!");
		}
	}


	/// <summary>
	/// Regular fight setup. If the special-arena flag is set it logs an error but carries on. For
	/// the endfight the given monster types and spawners are ignored and replaced by three fixed
	/// groups, each with spawner 0, and no obstacles are created. It ends by showing the intro and
	/// setting the frame rate to 20.
	/// </summary>
	public void setup_fight_and_arena(List<int> input_mtypes, List<int> map_obstaclefeatures, List<int> input_spawnerIDs, bool sp_regenerates, SpriteTile.Int2 map_floor_tile, SpriteTile.Int2 party_highlight, SpriteTile.Int2 monster_highlight, bool its_the_endfight) {
		// Game time and real time are both captured, so the delay popup can compare them once
		// preparation ends.
		timecapture_fight_start = Time.time;
		realtimecapture_fight_start = Time.realtimeSinceStartup; 
		this_is_endfight = its_the_endfight;
		if (this_is_MIN_based_specialarena) {
			Debug.LogError ("should NOT call regular fight setup with specialarena set to TRUE!");
		}
		ArenaChallengeDonePanel.SetActive(false);
		ArenaChallengeFailedPanel.SetActive(false);
		ArenaWaveAnnouncementPanel.SetActive(false);
		ArenaWaveIntroPanel.SetActive(false);
		GodFXBtn.SetActive (true);
		fight_preparations_part_1 ();
		map_allows_for_sp_regen = sp_regenerates;
		SpriteTile.Tile.LoadLevel (plain_fightarena
		);
		fight_preparations_part_2 ();
		if (its_the_endfight) {
			encounter_monstergroupIDs = create_intlist (new int[0]);
			encounter_monstergroupIDs.Add (mon_ref.give_monstergrouptype_index ("Chaos Demon Lord"));
			encounter_monstergroupIDs.Add (mon_ref.give_monstergrouptype_index ("hellhounds"));
			encounter_monstergroupIDs.Add (mon_ref.give_monstergrouptype_index ("chaos fiends"));
			encounter_spawnerIDs = create_intlist(new int[]{0,0,0});
		} else {
			encounter_monstergroupIDs = input_mtypes;
			encounter_spawnerIDs = input_spawnerIDs;
		}
		consolidate_mgroups_and_roll_monsters (); 
		if (!its_the_endfight) {
			mon_special_obstacles_sfa = string.Empty;
			// Only the last group whose main monster needs special obstacles decides the type,
			// since each match overwrites the previous one; it stays empty when no group matches.
			for (int a = 0; a < encounter_monstergroupIDs.Count; a++) {
				mgroupclass this_group = mon_ref.monstergroups[encounter_monstergroupIDs[a]];
				if (mon_ref.monstertypes[this_group.main_mon_id].special_arena_obstacles_needed) {
					mon_special_obstacles_sfa = string.Empty + mon_ref.monstertypes[this_group.main_mon_id].special_arena_obstacles_type;
				}
			}
			visualiser.create_obstacles (arenasize_x, arenasize_y, map_obstaclefeatures, map_floor_tile, party_highlight, monster_highlight, mon_special_obstacles_sfa);
		}
		visualiser.hide_playeractionchoices ();
		// Time.time holds its value for the whole frame, so preparation done within one frame
		// shows an internal interval of 0; a real-time interval of 2.5 s against 0 then reports
		// 2.5 s of lag.
		timecapture_fight_end = Time.time; realtimecapture_fight_end = Time.realtimeSinceStartup;
		if (SceneMgr.GetComponent<SceneManagement> ().show_delay_popup) {
			SceneMgr.GetComponent<PopupManager>().popup_MapMood ("Fight prep took: " + (realtimecapture_fight_end - realtimecapture_fight_start) + "sec\nInternal interval thinks " + (timecapture_fight_end - timecapture_fight_start) + "sec.\nFight prep lag is "  + ((realtimecapture_fight_end - realtimecapture_fight_start) - (timecapture_fight_end - timecapture_fight_start))  + ", please report if and what map (restricted/not) was used prior.", false, string.Empty);
		}
		show_fightintro ();
		SceneMgr.GetComponent<SceneManagement>().set_framerate(20); 
	}


	/// <summary>
	/// The heal is capped to the missing HP before it is shown, so the text gives the amount
	/// actually healed: with hp 90, hpmax 100 and effect 25 it shows 10 and hp becomes 100.
	/// </summary>
	public void heal_monsterhp_and_show_healtext(int monID, int effect) {
		effect = Mathf.Min (calculator.all_monsters [monID].hpmax - calculator.all_monsters [monID].hp, effect);
		show_hpimpact (effect, "heal", calculator.all_monsters [monID].posx, calculator.all_monsters [monID].posy);
		calculator.all_monsters [monID].hp = Mathf.Min (calculator.all_monsters [monID].hpmax, effect + calculator.all_monsters [monID].hp);  
		calculator.update_mon_hpbar (monID);
	}


	/// <summary>
	/// Unlike the monster version, the shown amount is the raw effect: hp 90/100 with effect 25
	/// shows 25 while hp only reaches 100. Index 6 or more heals the ally at index minus 6; an
	/// out-of-range ally index is only logged.
	/// </summary>
	public void heal_playerhp_and_show_healtext(int pl, int effect) {
		if (pl < 6) {
			show_hpimpact (effect, "heal", calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy);
			show_playerpanel_hpimpact (effect, "heal", pl);
			players [pl].plhp = Mathf.Min (players [pl].plhpmax, effect + players [pl].plhp); 
			update_playerdisplay (pl);
		} else {
			if (calculator.all_allies.Count > pl - 6) {
				show_hpimpact (effect, "heal", calculator.all_allies [pl - 6].posx, calculator.all_allies [pl - 6].posy);
				calculator.all_allies [pl - 6].hp = Mathf.Min (calculator.all_allies [pl - 6].hpmax, effect + calculator.all_allies [pl - 6].hp); 
				calculator.update_ally_hpbar (pl - 6);
			} else {
				Debug.Log ("invalid pl/ally index: " + pl + ". ally count is " + calculator.all_allies.Count);
			}
		}
	}


	/// <summary>
	/// Returns whether the hit killed the target. For players the damage is added to the fight
	/// stats before take_damage and also shown on the side panel; allies get neither. An invalid
	/// ally index returns false.
	/// </summary>
	public bool take_damage_and_show_damagetext_and_vibrate(int pl, int damage, string ttype) {
		if (pl < 6) {
			show_hpimpact (damage, ttype, calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy);
			show_playerpanel_hpimpact (damage, ttype, pl);
			calculator.record_playerdamagetaken (pl, damage);
			killedhim_tk = players [pl].take_damage (damage);
			return killedhim_tk;
		} else {
			if (calculator.all_allies.Count > pl - 6) {
				show_hpimpact (damage, ttype, calculator.all_allies [pl - 6].posx, calculator.all_allies [pl - 6].posy);
				killedhim_tk = calculator.ally_take_damage (pl - 6, damage);  
				return killedhim_tk;
			} else {
				Debug.Log ("invalid pl/ally index: " + pl + ". ally count is " + calculator.all_allies.Count);
				return false;
			}
		}
	}


	/// <summary>
	/// Bar widths come from anchorMax.x set to value over max, clamped to 0–1; adding 0.0001 to
	/// both sides gives hp 0 of 50 a near-empty bar and 50 of 50 exactly 1, and a max of 0 gives an
	/// empty bar. All overlays are switched off first and then switched on as the current status
	/// requires.
	/// </summary>
	public void update_playerdisplay(int pl) {
		hp_upd = players [pl].plhp;
		hpmax_upd = players [pl].plhpmax;
		ratio_upd = 0f;
		if (hpmax_upd > 0) { ratio_upd = Mathf.Clamp (((0.0001f + hp_upd) / (0.0001f + hpmax_upd)), 0f, 1f); }  
		hpbar_players [pl].transform.GetComponent<RectTransform> ().anchorMax = new Vector2 (ratio_upd, hpbar_players [pl].transform.GetComponent<RectTransform> ().anchorMax.y);
		sp_upd = players [pl].plsp;
		spmax_upd = players [pl].plspmax;
		ratio_upd = 0f;
		if (spmax_upd > 0) { ratio_upd = Mathf.Clamp (((0.0001f + sp_upd) / (0.0001f + spmax_upd)), 0f, 1f); }  
		spbar_players [pl].transform.GetComponent<RectTransform> ().anchorMax = new Vector2 (ratio_upd, spbar_players [pl].transform.GetComponent<RectTransform> ().anchorMax.y);
		overlay_bleeding [pl].SetActive (false);
		overlay_cold [pl].SetActive (false);
		overlay_death [pl].SetActive (false);
		overlay_deathdouble [pl].SetActive (false);
		overlay_paralyse [pl].SetActive (false);
		overlay_poison [pl].SetActive (false);
		overlay_sleep [pl].SetActive (false);
		overlay_stun [pl].SetActive (false);
		overlay_highlight [pl].SetActive (false);
		overlay_fledtext [pl].SetActive (false);
		// A dead player shows only the death overlays, while a fled player still shows any active
		// conditions.
		if (calculator.fight_playerdata [pl].status.Equals ("dead")) {
			overlay_death [pl].SetActive (true);
			overlay_deathdouble [pl].SetActive (true);
		} else {
			if (calculator.fight_playerdata [pl].status.Equals ("fled")) {
				overlay_fledtext [pl].SetActive (true);
			}
			if (calculator.fight_playerdata [pl].poisonticker > 0) { overlay_poison [pl].SetActive (true); }
			if (calculator.fight_playerdata [pl].stunticker > 0) {
				if (calculator.fight_playerdata [pl].stuntype.Equals ("stunned") | calculator.fight_playerdata [pl].stuntype.Equals ("gripstunned")) {
					overlay_stun [pl].SetActive (true);
				} else if (calculator.fight_playerdata [pl].stuntype.Equals ("asleep")) {
					overlay_sleep [pl].SetActive (true);
				} else if (calculator.fight_playerdata [pl].stuntype.Equals ("paralysed")) {
					overlay_paralyse[pl].SetActive(true);
				} else {
					Debug.LogWarning ("unsupported stuntype: " + calculator.fight_playerdata [pl].stuntype);
				}
			}
			if (calculator.fight_playerdata [pl].coldeffect > 0) { overlay_cold [pl].SetActive (true); }
			if (calculator.fight_playerdata [pl].bleedeffect > 0) { overlay_bleeding [pl].SetActive (true); }
		}
	}


	/// <summary>
	/// Sets or deletes the condition markers at the player's map tile on every call: layer 3 for
	/// cold, 4 for poison, 5 for the stun type and 6 for bleeding. An unknown stun type only logs,
	/// leaving layer 5 as it was.
	/// </summary>
	public void update_playerconditions(int pl) {
		px_upc = calculator.fight_playerdata [pl].posx; py_upc = calculator.fight_playerdata [pl].posy;
		if (calculator.fight_playerdata [pl].coldeffect > 0) { 
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 3, 11, 23);
		} else { SpriteTile.Tile.DeleteTile (new SpriteTile.Int2(px_upc, py_upc), 3); }
		if (calculator.fight_playerdata [pl].poisonticker > 0) { 
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 4, 11, 24);
		} else { SpriteTile.Tile.DeleteTile (new SpriteTile.Int2(px_upc, py_upc), 4); }
		if (calculator.fight_playerdata [pl].stunticker > 0) {
			if (calculator.fight_playerdata [pl].stuntype.Equals ("stunned") | calculator.fight_playerdata [pl].stuntype.Equals ("gripstunned")) {
				SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 5, 11, 21);
			} else if (calculator.fight_playerdata [pl].stuntype.Equals ("asleep")) {
				SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 5, 11, 22);
			} else if (calculator.fight_playerdata [pl].stuntype.Equals ("paralysed")) {
				SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 5, 11, 26);
			} else {
				Debug.LogWarning ("unsupported stuntype: " + calculator.fight_playerdata [pl].stuntype);
			}
		} else { SpriteTile.Tile.DeleteTile (new SpriteTile.Int2(px_upc, py_upc), 5); }
		if (calculator.fight_playerdata [pl].bleedeffect > 0) { 
			SpriteTile.Tile.SetTile(new SpriteTile.Int2(px_upc, py_upc), 6, 11, 20);
		} else { SpriteTile.Tile.DeleteTile (new SpriteTile.Int2(px_upc, py_upc), 6); }
	}






	/// <summary>
	/// While input is accepted the inventory does not open at once: a loading popup is shown, and a
	/// "show_inventory_player" request for this player is recorded with a trigger time 0.05 s
	/// ahead. Otherwise the click only sets interruptclicked.
	/// </summary>
	public void playerpic_clicked(int pl) {
		if (accepting_player_input) {
			LoadingPopupPanel.SetActive (true);
			waiting_for_what = "show_inventory_player";
			waiting_for_actor_ID = pl;
			waiting_timertrigger = Time.time + 0.05f;
			waiting_on_timer = true;
		} else {
			interruptclicked = true;
		}
	}


	/// <summary>
	/// Uses waiting_for_actor_ID, so playerpic_clicked must have stored the player before this
	/// runs.
	/// </summary>
	private void go_to_inventory() {
		SceneMgr.GetComponent<SceneManagement>().go_to_inventory_from_fightview (waiting_for_actor_ID);
	}





	/// <summary>
	/// Only a dead player can be revived: full HP, placement on a free spot near the party, a timer
	/// of 30, cleared conditions and no monster target, then a redraw and the blessing sound. A
	/// living player is only logged.
	/// </summary>
	private void revive_player(int pl) {
		if (calculator.fight_playerdata [pl].status.Equals ("dead")) {
			SpriteTile.Int2 empty_pt = calculator.any_spot_close_to_players (distance_coords, true);
			players [pl].plhp = players [pl].plhpmax;
			calculator.fight_playerdata [pl].status = "alive";
			calculator.fight_playerdata [pl].posx = empty_pt.x;
			calculator.fight_playerdata [pl].posy = empty_pt.y;
			calculator.fight_playerdata [pl].picid = players [pl].plclass;
			calculator.fight_playerdata [pl].playertimer = 30;
			calculator.fight_playerdata [pl].stunticker = 0;
			calculator.fight_playerdata [pl].stuntype = "none";
			calculator.fight_playerdata [pl].poisonticker = 0;
			calculator.fight_playerdata [pl].bleedeffect = 0;
			calculator.fight_playerdata [pl].coldeffect = 0;
			calculator.fight_playerdata [pl].last_monster_target = -1;
			update_playerdisplay(pl);
			draw_player (pl);
			Music_mgr.play_spell_sound ("blessing");
		} else {
			Debug.LogError ("player " + pl + " was not dead, he/she was: " + calculator.fight_playerdata [pl].status);
		}
	}


	/// <summary>
	/// Rebuilds fight_playerdata with exactly six entries, so index a always matches players[a],
	/// even for players who take no part. anyone_not_visible_left starts true when allies exist and
	/// also becomes true for any included player who is not god_invisible.
	/// </summary>
	private void register_spawn_and_show_party() {
		calculator.anyone_not_visible_left = allycount_sfi > 0;
		calculator.fight_playerdata = new List<fightplayerclass> ();
		// Random.Range(0, 2) gives 0 or 1, so the party anchor x is 3 or 4.
		spawn_x_rs = 3 + Random.Range (0, 2);
		// With arenasize_y 20, Range(4, 15) gives 4 to 14, and the extra -1 to 1 widens this to 3
		// to 15.
		spawn_y_rs = Random.Range (4, (arenasize_y - 5)) + Random.Range (-1, 2);
		if (this_is_MIN_based_specialarena) {
			SpriteTile.Int2 spawnpoint_special_fa = arenaMgr.where_does_party_spawn(arenaMgr.special_arena_ID, arenaMgr.special_arena_partyspawnarea);
			spawn_x_rs = spawnpoint_special_fa.x;
			spawn_y_rs = spawnpoint_special_fa.y;
		}
		for (int a = 0; a < 6; a++) {
			bool player_is_okay = true;
			if (this_is_MIN_based_specialarena) {
				// In a special arena only challenge participants join; otherwise any player with
				// HP above 0 joins.
				player_is_okay = arenaMgr.players_involved_in_challenge[a] == true;   
			} else {
				player_is_okay = players [a].plhp > 0;
			}
			if (player_is_okay) {
				if (!players[a].god_invisible) {
					calculator.anyone_not_visible_left = true;
				}
				fightplayerclass temp_fpc = new fightplayerclass();
				temp_fpc.status = "alive";
				temp_fpc.posx = spawn_x_rs + players [a].fightstartposition_relative_x;
				temp_fpc.posy = spawn_y_rs + players [a].fightstartposition_relative_y;
				temp_fpc.picid = players [a].plclass;
				// Integer arithmetic, multiplying before dividing: with DEX 20 the first roll is
				// 15 to 44; a roll of 30 times 100 divided by speed 10 gives 300. Speed below 1 is
				// treated as 1.
				temp_fpc.playertimer = Random.Range (15, Mathf.Max (30, 65 - players [a].plrealDEX)) * Random.Range(50, 200) / Mathf.Max (1, players[a].plrealspeed);
				temp_fpc.effectsscheduler = Random.Range (1, 46);
				temp_fpc.stunticker = 0;
				temp_fpc.stuntype = "none";
				temp_fpc.poisonticker = 0;
				temp_fpc.bleedeffect = 0;
				temp_fpc.coldeffect = 0;
				temp_fpc.last_monster_target = -1;
				calculator.fight_playerdata.Add (temp_fpc);
				playerpics [a].GetComponent<Image> ().sprite = pic_ref.give_playerclass_pic (players [a].plclass, players[a].plpic_index);
				update_playerdisplay (a);
				overlaytexts [a].GetComponent<FightTextBehaviour> ().clear_texts ();
				draw_player (a);
			} else {
				// Absent players are marked dead at -100, -100 with a timer of 1000000, keeping
				// them off the map and out of turn order; the panel then shows them with the death
				// overlay.
				fightplayerclass temp_fpc = new fightplayerclass();
				temp_fpc.status = "dead";
				temp_fpc.posx = -100;
				temp_fpc.posy = -100;
				temp_fpc.picid = players [a].plclass;
				temp_fpc.playertimer = 1000000;
				temp_fpc.effectsscheduler = Random.Range (1, 46);
				temp_fpc.stunticker = 0;
				temp_fpc.stuntype = "none";
				temp_fpc.poisonticker = 0;
				temp_fpc.bleedeffect = 0;
				temp_fpc.coldeffect = 0;
				temp_fpc.last_monster_target = -1;
				calculator.fight_playerdata.Add (temp_fpc);
				update_playerdisplay (a);
			}
		}
		party.reset_all_skillcooldowntimers_for_all_players ();
	}


	private void update_auto_Btn(int pl) {
		pl_auto_ON_sign [pl].SetActive (players [pl].plautoactivated);
		pl_auto_OFF_sign [pl].SetActive (!players [pl].plautoactivated); 
	}


	/// <summary>
	/// Draws the player sprite on layer 2. Picture index 0 uses picid from tile set 9, indexes 1 to
	/// 6 add 120 + 40 × index in set 9, and indexes 7 and up add 200 + 40 × (index − 7) in set 2.
	/// For picid 3: index 2 gives 203 in set 9, and index 8 gives 243 in set 2.
	/// </summary>
	private void draw_player(int pl) {
		if (calculator.fight_playerdata [pl].status.Equals ("alive")) {
			picid_dp = calculator.fight_playerdata [pl].picid;
			if (players [pl].plpic_index > 0) {
				if (players [pl].plpic_index < 7) {
					picid_dp = picid_dp + 120 + 40 * players [pl].plpic_index;
					SpriteTile.Tile.SetTile(new SpriteTile.Int2(calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy), 2, 9, picid_dp);
				} else {
					picid_dp = picid_dp + 200 + 40 * (players [pl].plpic_index - 7);
					SpriteTile.Tile.SetTile(new SpriteTile.Int2(calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy), 2, 2, picid_dp);
				}
			} else { SpriteTile.Tile.SetTile(new SpriteTile.Int2(calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy), 2, 9, picid_dp);}
		} else {
			Debug.LogError ("should not draw player " + pl + " because his hp is " + players [pl].plhp);
		}
	}


	/// <summary>
	/// Deletes layers 2 to 9 at the player's current position, removing the sprite and all
	/// condition markers, so it must run before posx or posy change.
	/// </summary>
	private void undraw_player(int pl) {
		for (int a = 2; a < 10; a++) {
			SpriteTile.Tile.DeleteTile (new SpriteTile.Int2 (calculator.fight_playerdata [pl].posx, calculator.fight_playerdata [pl].posy), a);
		}
	}







}//class close
