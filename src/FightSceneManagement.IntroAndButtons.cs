/*
 * Builds and shows the pre-fight intro screen, then handles the intro's buttons and several
 * in-fight player actions. show_fightintro groups the encounter's monsters by type into panels and
 * reveals strengths and weaknesses according to past kills. It then weighs expected experience
 * against party strength to set exp_balance_factor, no_flee and one warning line; in the endfight
 * it instead hides warnings and shows allies. CommenceFightBtn_clicked hides the intro and hands
 * control to turncode.fightturn. The flee, wait and direction handlers only act while
 * accepting_player_input is set and playeracting is above -1, and most end by calling
 * turncode.fightturn again.
 */
using SpriteTile;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FightSceneManagement : ManagersThatResizeStuff
{
	// function performs the difficulty calculation for an encounter, then prepares and shows the intro
	private void show_fightintro()
	{
		moncount_by_monstertypeid_sfi = new Dictionary<int, int>();
		expcount_sfi = 0;

		// Groups all monsters by type id so that each type gets one panel with its count; three
		// monsters of one type give an entry of 3.
		for (int count = calculator.all_monsters.Count, i = 0; i < count; i++)
		{
			montype_sfi = calculator.all_monsters[i].monstertype;
			if (moncount_by_monstertypeid_sfi.ContainsKey(montype_sfi))
			{
				moncount_by_monstertypeid_sfi[montype_sfi] = moncount_by_monstertypeid_sfi[montype_sfi] + 1;
			}
			else { moncount_by_monstertypeid_sfi[montype_sfi] = 1; }
		}

		// preset all montype panels to inactive as not all panels may be used
		for (int i = 0; i < 4; i++)
		{
			MontypePanels[i].SetActive(false);
		}
		AllyPanel.SetActive(false);


		// count how many montypes are actually in the fight, using only as many panels. used lower panels first if possible
		panel_to_use_sfi = -1;
		// More than two types start at panel 0, otherwise at panel 1, so two types use panels 1
		// and 2 and three types use panels 0 to 2.
		if (moncount_by_monstertypeid_sfi.Count > 2) { panel_to_use_sfi = 0; } else { panel_to_use_sfi = 1; }

		// Starting at 100 makes this the smallest kill count over all present types, never above
		// 100.
		lowest_killcount_sfi = 100;
		foreach (KeyValuePair<int, int> kv_el in moncount_by_monstertypeid_sfi)
		{
			mtype_sfi = kv_el.Key;

			MontypePanels[panel_to_use_sfi].SetActive(true);
			MontypePanelPics[panel_to_use_sfi].GetComponent<Image>().sprite = pic_ref.give_mon_pic(mon_ref.monstertypes[mtype_sfi].picture_id); ;
			MontypePanelCount[panel_to_use_sfi].GetComponent<Text>().text = string.Empty + kv_el.Value;
			if (kv_el.Value > 1)
			{
				MontypePanelNames[panel_to_use_sfi].GetComponent<Text>().text = mon_ref.monstertypes[mtype_sfi].mon_pluralname;
			}
			else
			{
				MontypePanelNames[panel_to_use_sfi].GetComponent<Text>().text = mon_ref.monstertypes[mtype_sfi].mon_name;
			}

			kills_sfi = party.how_many_monsterkills(mtype_sfi);
			lowest_killcount_sfi = Mathf.Min(lowest_killcount_sfi, kills_sfi);

			// A type never killed before counts extra: constant 40 with 3 monsters gives 120 if
			// killed before, or 180 with a first-encounter multiplier of 1.5.
			if (kills_sfi > 0)
			{
				expcount_sfi += (int)(mon_ref.monstertypes[mtype_sfi].exp_gain_constant * kv_el.Value * 1.0f);
			}
			else
			{
				expcount_sfi += (int)(mon_ref.monstertypes[mtype_sfi].exp_gain_constant * kv_el.Value * mon_ref.monstertypes[mtype_sfi].first_encounter_danger_multiplier);
			}

			str_text_sfi = "STRENGTH: ";
			weak_text_sfi = "WEAKNESS: ";
			strcount_sfi = 0;
			weakcount_sfi = 0;
			for (int i = 0; i < mon_ref.monstertypes[mtype_sfi].strengths_and_weaknesses.Count; i++)
			{
				newt_sfi = "?? ";
				// An entry is revealed once kills reach its threshold, since kills+1 must exceed
				// it; threshold 5 shows after the fifth kill, and threshold 0 shows at once.
				if ((kills_sfi + 1) > mon_ref.monstertypes[mtype_sfi].strengths_and_weaknesses[i].threshold)
				{
					newt_sfi = mon_ref.monstertypes[mtype_sfi].strengths_and_weaknesses[i].detail_text;
				}

				if (mon_ref.monstertypes[mtype_sfi].strengths_and_weaknesses[i].is_it_a_strength)
				{
					// Separators go only between entries, so a type with no strengths shows just
					// "STRENGTH: ".
					if (strcount_sfi > 0) { str_text_sfi += ", "; }
					str_text_sfi += newt_sfi;
					strcount_sfi++;
				}
				else
				{
					if (weakcount_sfi > 0) { weak_text_sfi += ", "; }
					weak_text_sfi += newt_sfi;
					weakcount_sfi++;
				}
			}
			MontypePanelKnowledgeText[panel_to_use_sfi].GetComponent<Text>().text = str_text_sfi + "\n" + weak_text_sfi;

			panel_to_use_sfi++;
		}


		// only show warning stuff if NOT the endfight arena
		if (!this_is_endfight)
		{
			// FIRST, do the general fight difficulty calculations

			// for starters, level based
			int party_level_strength = 0;
			int selfcount = 0;
			for (int i = 0; i < 6; i++)
			{
				int lv = 0, chance_mod = 0;
				// Dead players keep chance_mod 0, so they add nothing to party strength below.
				if (players[i].plhp > 0)
				{
					selfcount++;
					// HP share maps to 20..100 with integer math: 50 of 100 HP gives 20 + 40 = 60.
					chance_mod = 20 + (80 * players[i].plhp / Mathf.Max(1, players[i].plhpmax));

					// When max SP exceeds 40% of max HP, the SP share replaces the HP-based value
					// entirely.
					if (players[i].plspmax > (0.4f * players[i].plhpmax))
					{
						// if your SP is high relative to your HP, your chance to escape is upped; e.g. a low hp mage who still has lots of sp and healing spells is safer
						chance_mod = 20 + (80 * players[i].plsp / Mathf.Max(1, players[i].plspmax));
						// Large SP pools pull the value toward 100: chance_mod 60 with 1200 SP
						// exceeds 400 + 720, giving 60 + 40/3 = 73.
						if (chance_mod < 90 & players[i].plsp > (400 + (chance_mod * 12))) { chance_mod = chance_mod + (100 - chance_mod) / 3; }
						else if (chance_mod < 90 & players[i].plsp > (200 + (chance_mod * 10))) { chance_mod = chance_mod + (100 - chance_mod) / 2; }
					}

					// Level 30 and up adds more, with the divisor clamped to 15..50: level 40
					// gives lv 40 and 60 + 400/40 = 70; level 70 gives lv 15 and 60 + 26 = 86.
					if (chance_mod < 90 & players[i].pllevel > 29)
					{
						lv = Mathf.Max(15, Mathf.Min(50, 80 - players[i].pllevel));
						chance_mod = chance_mod + 10 * (100 - chance_mod) / lv;
					}
				}

				// Effective level is level + 1 + pending level-ups; above 10 it is compressed to
				// 20m/(10+m), so 30 becomes 15 and values stay below 20.
				int mullev = players[i].pllevel + 1 + players[i].pllevelups;
				if (mullev > 10)
				{
					mullev = mullev * 20 / (10 + mullev);
				}

				if (mullev > 2000)
				{
					// catch and prevent integer overflow
					party_level_strength += (mullev / 100) * chance_mod * 15;
				}
				else
				{
					// Integer division happens before the factor 15: mullev 15 with chance_mod 60
					// gives 900/100 = 9, so 135.
					party_level_strength += 15 * ((mullev * chance_mod) / 100);
				}
			}

			// Difficulty scales expected experience by (5 + difficulty)/7; difficulty 2 leaves it
			// unchanged, and 0 gives 5/7.
			expcount_sfi = expcount_sfi * (5 + difficulty) / 7;

			// Expected experience as a percentage of party strength: 300 against 400 gives 75; the
			// Max guards a zero strength.
			int percentage_of_fightdifficulty = (100 * expcount_sfi) / Mathf.Max(1, party_level_strength);
			exp_balance_factor = (percentage_of_fightdifficulty + 0.01f) / 250 + 0.6f + Mathf.Max(0, percentage_of_fightdifficulty - 110) / 100f;
			

			// do a cap the higher difficulty a fight theoretically should be if you have never BEFORE killed a lot of said monster type

			int uncertaintybonus = 0;
			// Small encounters get up to 8 extra kills before a cap applies; expected experience
			// 150 is below 500, 300 and 200, giving 6.
			if (expcount_sfi < 500) { uncertaintybonus = uncertaintybonus + 2; }
			if (expcount_sfi < 300) { uncertaintybonus = uncertaintybonus + 2; }
			if (expcount_sfi < 200) { uncertaintybonus = uncertaintybonus + 2; }
			if (expcount_sfi < 100) { uncertaintybonus = uncertaintybonus + 2; }

			// Familiarity caps the rated difficulty by the least-killed type: with bonus 6 and 20
			// kills, 20 > 16 caps it at 49. The lower tiers use half the bonus, and zero kills
			// never cap.
			if (lowest_killcount_sfi > 50 + uncertaintybonus)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 14);   
			}
			else if (lowest_killcount_sfi > 15 + uncertaintybonus)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 34);   
			}
			else if (lowest_killcount_sfi > 10 + uncertaintybonus)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 49);
			}
			else if (lowest_killcount_sfi > 8 + uncertaintybonus)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 69);
			}
			else if (lowest_killcount_sfi > 6 + uncertaintybonus / 2)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 89);
			}
			else if (lowest_killcount_sfi > 4 + uncertaintybonus / 2)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 129);
			}
			else if (lowest_killcount_sfi > 2 + uncertaintybonus / 2)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 159);
			}
			else if (lowest_killcount_sfi > 0 + uncertaintybonus / 2)
			{
				percentage_of_fightdifficulty = Mathf.Min(percentage_of_fightdifficulty, 199);
			}
			// Derived from the capped percentage: 75 gives about 0.9, and 150 gives 0.6 + 0.6 +
			// 0.4 = 1.6.
			exp_balance_factor = (percentage_of_fightdifficulty + 0.01f) / 250 + 0.6f + Mathf.Max(0, percentage_of_fightdifficulty - 110) / 100f;

			// cap the balance factor by the number of living players
			exp_balance_factor = Mathf.Min(exp_balance_factor * 100f, 150 + 25 * selfcount) / 100f;

			// Reset per encounter; any one monster group marked as a fight of fate forbids
			// fleeing.
			no_flee = false;
			for (int i = 0; i < encounter_monstergroupIDs.Count; i++)
			{
				mgroupclass mongroup = mon_ref.monstergroups[encounter_monstergroupIDs[i]];
				if (mongroup.no_flee_fight_of_fate) { no_flee = true; }
			}




			// turn same colored fight intro warning texts to active, as texts have different content in different party size scenarios
			bool this_is_special_dropbear_scenario = false;
			// Only the first group id is checked, and this text takes precedence over both the
			// fate text and the difficulty texts.
			if (encounter_monstergroupIDs.Count > 0 && encounter_monstergroupIDs[0] == mon_ref.give_monstergrouptype_index("drop bear")) { this_is_special_dropbear_scenario = true; }

			if (this_is_special_dropbear_scenario)
			{
				// Passing the type count lets show_fightwarning choose between the two text sets.
				show_fightwarning("neutral", "DROP BEARS? IT'LL BE 'RIGHT, MATE.", moncount_by_monstertypeid_sfi.Count);
			}
			else if (no_flee)
			{
				show_fightwarning("red", "THIS IS A FIGHT OF FATE. NO FLEEING.", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 15)
			{
				show_fightwarning("green", "THEY SHOULD DROP LIKE FLIES", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 35)
			{
				show_fightwarning("green", "THIS SHOULD NOT BE A PROBLEM", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 50)
			{
				show_fightwarning("green", "YOU THINK YOU HAVE THE ADVANTAGE", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 70)
			{
				show_fightwarning("green", "YOU SHOULD PREVAIL IF YOU ARE CAREFUL", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 90)
			{
				show_fightwarning("neutral", "YOU CAN SURVIVE IF YOU APPROACH THIS RIGHT", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 110)
			{
				show_fightwarning("neutral", "THIS IS AN EVEN AND DANGEROUS FIGHT", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 130)
			{
				show_fightwarning("red", "YOU COULD BE IN TROUBLE HERE", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 160)
			{
				show_fightwarning("red", "THIS IS A DANGEROUS ENCOUNTER", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty < 200)
			{
				show_fightwarning("red", "YOU ARE IN GRAVE DANGER", moncount_by_monstertypeid_sfi.Count);
			}
			else if (percentage_of_fightdifficulty >= 200)
			{
				show_fightwarning("red", "THIS LOOKS LIKE SUICIDE", moncount_by_monstertypeid_sfi.Count);
			}
		}
		else
		{
			// hide all warnings as start=arena fight mode will be enabled (of course flee is off as well)
			hide_fightwarnings();

			// The endfight never allows fleeing.
			no_flee = true;

			// enable ally panel, populate, and turn on selected allies!
			allycount_sfi = 0;
			// These four lists are parallel and read by the same index: quest id, NPC picture,
			// monster id and horizontal start offset of each ally.
			allyquests = create_intlist(new int[] { 174, 175, 176, 177, 178, 179, 180, 181, 182, 185, 186, 187 });
			allyNPCpic = create_intlist(new int[] { 353, 151, 352, 318, 329, 376, 355, 229, 192, 356, 257, 32 });
			allymonid = create_intlist(new int[] { 153, 148, 152, 147, 179, 178, 182, 184, 190, 185, 187, 186 });
			allyforwardX = create_intlist(new int[] { -1, 1, -1, -1, 1, 0, 2, 2, -2, 1, -1, 0 });

			for (int count = allyquests.Count, i = 0; i < count; i++)
			{
				// An ally joins when its quest is fulfilled or rewarded; AllyPics[i] then shows
				// its portrait, otherwise a question mark.
				if (party.what_is_queststatus(allyquests[i]).Equals("fulfilled") || party.what_is_queststatus(allyquests[i]).Equals("rewarded"))
				{
					summon_endfight_start_ally(allymonid[i], allyforwardX[i]);
					AllyPics[i].GetComponent<Image>().sprite = pic_ref.give_npc_pic(allyNPCpic[i]); ;
					allycount_sfi++;
				}
				else
				{
					AllyPics[i].GetComponent<Image>().sprite = pic_ref.questionmark; 
				}
			}
			AllyPanel.SetActive(true);
		}





		// then turn on the intro panel
		FightIntroPanel.SetActive(true);
		// The key state changes only after the intro panel is active.
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("fight intro view");
	}

	private void hide_fightwarnings()
	{
		FightIntroWarningTextGreen.GetComponent<Text>().text = string.Empty;
		FightIntroWarningTextNeutral.GetComponent<Text>().text = string.Empty;
		FightIntroWarningTextRed.GetComponent<Text>().text = string.Empty;
		FightIntroWarningTextGreen_HIGH.GetComponent<Text>().text = string.Empty;
		FightIntroWarningTextNeutral_HIGH.GetComponent<Text>().text = string.Empty;
		FightIntroWarningTextRed_HIGH.GetComponent<Text>().text = string.Empty;
	}

	private void show_fightwarning(string color, string message, int mcount)
	{
		// Fewer than 4 monster types select the _HIGH text set; 4 or more use the other set.
		high_sfw = (mcount < 4);

		// Clearing all six texts first leaves at most one non-empty; a color other than the three
		// known ones leaves all of them blank.
		hide_fightwarnings();

		if (color.Equals("green") & high_sfw == true)
		{
			FightIntroWarningTextGreen_HIGH.GetComponent<Text>().text = string.Empty + message;
		}
		else if (color.Equals("neutral") & high_sfw == true)
		{
			FightIntroWarningTextNeutral_HIGH.GetComponent<Text>().text = string.Empty + message;
		}
		else if (color.Equals("red") & high_sfw == true)
		{
			FightIntroWarningTextRed_HIGH.GetComponent<Text>().text = string.Empty + message;
		}
		else if (color.Equals("green") & !high_sfw)
		{
			FightIntroWarningTextGreen.GetComponent<Text>().text = string.Empty + message;
		}
		else if (color.Equals("neutral") & !high_sfw)
		{
			FightIntroWarningTextNeutral.GetComponent<Text>().text = string.Empty + message;
		}
		else if (color.Equals("red") & !high_sfw)
		{
			FightIntroWarningTextRed.GetComponent<Text>().text = string.Empty + message;
		}
	}

	public void CommenceFightBtn_clicked()
	{
		// The key state is set before the fight starts running.
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		start_fight_procedures();
	}

	private void start_fight_procedures()
	{
		FightIntroPanel.SetActive(false);
		ArenaWaveIntroPanel.SetActive(false);

		Music_mgr.play_fight_music();

		// Every one of the six slots refreshes its auto button from the plautoactivated values
		// chosen on the intro.
		for (int i = 0; i < 6; i++)
		{
			update_auto_Btn(i);
		}

		// The outcome is marked as an ongoing fight before the first turn runs.
		fightoutcome = "fight";

		turncode.fightturn();
	}

	public void show_fightintroautochoice()
	{
		// The button of the active choice is hidden and the other two are shown, on both the intro
		// panel and the arena wave panel.
		AllOffEnableBtn.SetActive(!fightintroautochoice.Equals("all off"));
		AllOnEnableBtn.SetActive(!fightintroautochoice.Equals("all on"));
		SameAs_EnableBtn.SetActive(!fightintroautochoice.Equals("same as"));

		Arena_AllOffEnableBtn.SetActive(!fightintroautochoice.Equals("all off"));
		Arena_AllOnEnableBtn.SetActive(!fightintroautochoice.Equals("all on"));
		Arena_SameAsEnableBtn.SetActive(!fightintroautochoice.Equals("same as"));
	}

	public void FightIntro_SetAllAuto()
	{
		for (int i = 0; i < 6; i++)
		{
			players[i].plautoactivated = true;
		}
		fightintroautochoice = "all on";
		Music_mgr.play_UIbeep_sound();
		show_fightintroautochoice();
	}

	public void FightIntro_SetAllAutoOff()
	{
		for (int i = 0; i < 6; i++)
		{
			players[i].plautoactivated = false;
		}
		fightintroautochoice = "all off";
		Music_mgr.play_UIbeep_sound();
		show_fightintroautochoice();
	}

	public void FightIntro_SetAllSameAs()
	{
		for (int i = 0; i < 6; i++)
		{
			// Restores each slot's stored start_autochoices value instead of one shared setting.
			players[i].plautoactivated = start_autochoices[i];
		}
		fightintroautochoice = "same as";
		Music_mgr.play_UIbeep_sound();
		show_fightintroautochoice();
	}


	public TileClickReaction is_there_a_tileclickreaction(int x, int y)
	{
		// Clickable tiles are keyed by "x,y" strings, so (3,5) looks up "3,5"; a miss returns a
		// new TileClickReaction(false).
		positionstring = string.Empty + x + "," + y;
		if (clickable_tiles.ContainsKey(positionstring))
		{
			return clickable_tiles[positionstring];
		}
		else
		{
			return new TileClickReaction(false);
		}
	}

	// only invisible players are left: depending on the options either reveal them or flee the fight
	public void act_on_just_invisible_players_left()
	{
		// The checks run in order: the REVEAL option, then a fate fight, then a MIN-based special
		// arena all reveal players and continue. Only the FLEE option, when none of these holds,
		// ends the fight, and an unknown option is logged and the fight continues. ToUpper makes
		// the option match case-insensitive.
		if (DM.GetComponent<SaveLoadScript>().god_invisibilityexpiryoption.ToUpper().Equals("REVEAL"))
		{
			for (int i = 0; i < 6; i++)
			{
				players[i].god_invisible = false;
			}
			newmess_flee = "Per your GOD OPTIONS, all invisible players now turned visible as there was no ally or visible player left.";
			show_message_short_retainer(newmess_flee);
			turncode.fightturn();
		}
		else if (no_flee)
		{
			for (int i = 0; i < 6; i++)
			{
				players[i].god_invisible = false;
			}
			newmess_flee = "Due to this being a fight of FATE, all invisible players now turned visible (there was no ally or visible player left).";
			show_message_short_retainer(newmess_flee);
			turncode.fightturn();
		}
		else if (this_is_MIN_based_specialarena)
		{
			for (int i = 0; i < 6; i++)
			{
				players[i].god_invisible = false;
			}
			newmess_flee = "Due to this being an arena fight, all invisible players now turned visible (there was no ally or visible player left).";
			show_message_short_retainer(newmess_flee);
			turncode.fightturn();
		}
		else if (DM.GetComponent<SaveLoadScript>().god_invisibilityexpiryoption.ToUpper().Equals("FLEE"))
		{
			fightoutcome = "fled";
			declare_fled();
		}
		else
		{
			Debug.LogError("unknown invisible expiry god option: " + DM.GetComponent<SaveLoadScript>().god_invisibilityexpiryoption);
			turncode.fightturn();
		}
	}

	// fight flee player turn action option; stolen from click_on_fightarena
	public void click_on_FLEEactionBtn()
	{
		if (accepting_player_input == true & playeracting > -1)
		{
			if (no_flee == false)
			{
				// Class 11 cannot flee; no fightturn call is made, so the turn does not advance.
				if (players[playeracting].plclass == 11)
				{
					//  class 11 is ronin samurai.  can't flee :D

					newmess_flee = "A samurai prefers DEATH over fleeing from a battle.";
					show_message_short_retainer(newmess_flee);
				}
				else
				{
					// flee action prone player
					newmess_flee = players[playeracting].playername + " flees from the battle.";
					show_message_short_retainer(newmess_flee);

					// set status to fled if fleeing works
					calculator.fight_playerdata[playeracting].status = "fled";

					remove_player(playeracting);

					// If anyone_alive(true) fails, the fight ends as fled. If only
					// anyone_alive(false) fails, the invisible-only handling decides; otherwise
					// the turn loop continues.
					if (calculator.anyone_alive(true))
					{
						calculator.update_all_monsterhpbars();

						if (!calculator.anyone_alive(false))
						{
							act_on_just_invisible_players_left();
						}
						else
						{
							turncode.fightturn();
						}
					}
					else
					{
						// defeat has been declared just now and we need to put the fightoutcome into the correct mode
						fightoutcome = "fled";
						declare_fled();
					}

				}
			}
			else
			{
				newmess_flee = "FATE is holding " + players[playeracting].playername + " back from fleeing the battle.";
				show_message_short_retainer(newmess_flee);
			}
		}
		else
		{
			Debug.LogError("FLEE button clicked while actions are not allwowed. action player: " + playeracting);
		}
	}

	// fight wait/pass player turn action option; stolen from click_on_fightarena
	public void click_on_WAITactionBtn()
	{
		if (accepting_player_input == true & playeracting > -1)
		{
			// Waiting pushes the timer by max(25, fightspeedstep) and never below that step: timer
			// 40 with step 10 becomes max(25, 65) = 65.
			calculator.fight_playerdata[playeracting].playertimer = Mathf.Max(Mathf.Max(25, fightspeedstep), calculator.fight_playerdata[playeracting].playertimer + Mathf.Max(25, fightspeedstep));

			turncode.fightturn();
		}
		else
		{
			Debug.LogError("WAIT button clicked while actions are not allwowed. action player: " + playeracting);
		}
	}


	public void execute_playermove_with_timer_sound_sprint(int pl, int targetx, int targety)
	{
		//increment timer (and possibly show sprint graphics)

		plspeed_epm = calculator.fscalculator.calc_real_playerspeed_after_fightspells(pl);
		timer_epm = calculator.fight_playerdata[pl].playertimer;

		if (sprintfactor > 0)
		{
			// Sprint cost scales with (100 - sprintfactor) over speed, at least 10: speed 50 with
			// sprintfactor 40 adds 6000/50 = 120.
			timer_epm += Mathf.Max(10, (100 - sprintfactor) * 100 / Mathf.Max(1, plspeed_epm));
			visualiser.show_sprintgraphics(calculator.fight_playerdata[pl].posx, calculator.fight_playerdata[pl].posy, targetx, targety);
		}
		else
		{
			// simple, short step up for normal speed
			timer_epm += Mathf.Max(10, 10000 / Mathf.Max(1, plspeed_epm));

			// play sound on landing foot in the targettile (regular walk only; sprint has its own sound)
			Music_mgr.play_world_sound("step");
		}

		// The timer is stored before the move, so the step cost is applied even if move_player_to
		// changes other state.
		calculator.fight_playerdata[pl].playertimer = timer_epm;

		//actually move player
		move_player_to(pl, targetx, targety);
	}

	private void delayed_fightturn()
	{
		// The delay shrinks by 0.01 s per fightspeedstep, so step 5 waits 0.15 s; the waiting
		// fields record when and what to run.
		timedelay_dft = 0.2f - 0.01f * fightspeedstep;
		waiting_on_timer = true;
		waiting_timertrigger = Time.time + timedelay_dft;
		waiting_for_what = "fightturn";
		waiting_for_actor_ID = -1;
	}

	// for player main attack, two function exist: click_on_fightarena() (callback from the static tile) contextsensitive_attackbtn (just pressed the attack button)
	public void safe_key_call_for_direction(int sk_x, int sk_y)
	{
		if (accepting_player_input)
		{
			if (playeracting > -1)
			{
				// Keyboard directions are turned into a click on the neighbouring tile, offset by
				// (sk_x, sk_y) from the acting player's position.
				process_clickpos_on_fightarena(new Int2(calculator.fight_playerdata[playeracting].posx + sk_x, calculator.fight_playerdata[playeracting].posy + sk_y));
			}
			else
			{
				Debug.LogWarning("accepting player input but playeracting is " + playeracting);
			}
		}
	}

	// this function is only called when no manual position clickbox is active (so almost never), only used for detecting back-shiftclick on Fight Arena
	public void click_on_fightarena()
	{
		if (accepting_player_input)
		{
			if (playeracting > -1)
			{
				Vector3 blerg = Input.mousePosition;
				// Converts the mouse screen position to a map tile through the SpriteTile Tile
				// API, writing it to thetilepos_pre_cof.
				Tile.ScreenToMapPosition(new Vector2(blerg.x, Input.mousePosition.y), out thetilepos_pre_cof);
				process_clickpos_on_fightarena(thetilepos_pre_cof);
			}
			else
			{
				Debug.LogWarning("accepting player input but playeracting is " + playeracting);
			}
		}
		else
		{
			// Outside player input, a click only counts as an interrupt when no player is off
			// autopilot.
			if (calculator.count_playersnot_onauto() == 0)
			{
				// if user clicked, all players are either deads or on autopilot so you can stop the pilot by clicking at the arena
				interruptclicked = true;
			}
		}
	}
}
