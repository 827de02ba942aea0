/*
 * Handles fight-time work on a turn-based grid. It rolls and records skill and spell gains, then
 * formats them into a two-column summary. It also keeps per-player fight statistics, turns monster
 * action damage strings into damage parameters, and measures distances, adjacency, line of sight
 * and nearest targets. Combatant ids below 6 index party slots in fight_playerdata and players,
 * and ids from 6 up index all_allies at id minus 6. The gain methods append to skillraises_earned
 * and spellraises_earned, which init_spellskillgainsvariables must create first. The number of
 * raises already in those lists makes each further raise harder, and provide_spellskillgaintexts
 * later reads both lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SpriteTile;

public partial class FightCalculationsClass {
	
	/// <summary>
	/// Splits the raises earned this fight into two display columns, skill raises first and then
	/// spell raises, alternating left, right, left. Entries 1 and 2 start their columns with no
	/// newline, and every later entry is prefixed by one. With fewer than 8 entries, bare newlines
	/// pad each column to four lines; with more, every entry is listed and nothing is padded.
	/// Example with raises A, B, C: left is "A\nC\n\n" and right is "B\n\n\n". The method returns a
	/// new array, [left, right].
	/// </summary>
	public string[] provide_spellskillgaintexts() {
		
		textleft_ssgt = string.Empty;
		textright_ssgt = string.Empty;
		raisesshown_ssgt = 0;
		
		use_left_ssgt = true;
		for (int i = 0; i < skillraises_earned.Count; i++) {
			raisesshown_ssgt ++;
			if (use_left_ssgt == true) {
				//player "" skill ___ goes up by 1"
				if (raisesshown_ssgt > 2) {
					textleft_ssgt += "\n";
				}
				textleft_ssgt += skill_ref.skills_data[skillraises_earned[i].ability_id].displayname_nobreak + "+1 (" + players[skillraises_earned[i].pl].playername + ")"; 
			}
			else {
				if (raisesshown_ssgt > 2) {
					textright_ssgt += "\n";
				}
				textright_ssgt += skill_ref.skills_data[skillraises_earned[i].ability_id].displayname_nobreak + "+1 (" + players[skillraises_earned[i].pl].playername + ")"; 
			}
			use_left_ssgt = !use_left_ssgt;
		}
		
		// use_left_ssgt and raisesshown_ssgt carry over from the skill loop, so the first spell
		// continues the alternation where the skills stopped.
		for (int i = 0; i < spellraises_earned.Count; i++) {
			raisesshown_ssgt ++;
			if (use_left_ssgt == true) {
				//player "" skill ___ goes up by 1"
				if (raisesshown_ssgt > 2) {
					textleft_ssgt += "\n";
				}
				textleft_ssgt += spell_ref.spells_data[spellraises_earned[i].ability_id].displayname_nobreak + "+1 (" + players[spellraises_earned[i].pl].playername + ")"; 
			}
			else {
				if (raisesshown_ssgt > 2) {
					textright_ssgt += "\n";
				}
				textright_ssgt += spell_ref.spells_data[spellraises_earned[i].ability_id].displayname_nobreak + "+1 (" + players[spellraises_earned[i].pl].playername + ")"; 
			}
			use_left_ssgt = !use_left_ssgt;
		}
		
		// Padding uses the same alternation and newline rule as real entries, so both columns end
		// up the same height when the total is under 8.
		while (raisesshown_ssgt < 8) {
			raisesshown_ssgt ++;
			if (use_left_ssgt == true) {
				if (raisesshown_ssgt > 2) {
					textleft_ssgt += "\n";
				}
			}
			else {
				if (raisesshown_ssgt > 2) {
					textright_ssgt += "\n";
				}
			}
			use_left_ssgt = !use_left_ssgt;
		}
		
		resultarray_ssgt = new string[2];
		resultarray_ssgt[0] = textleft_ssgt;
		resultarray_ssgt[1] = textright_ssgt;
		
		return resultarray_ssgt;
	}
	
	
	/// <summary>
	/// Gain path fixed to skill 32. When the player's usage record reports that a gain is due, the
	/// raise needs a roll at or above a barrier. The barrier is the number of skill 32 raises
	/// already earned this fight times (15 + difficulty*5). Example at difficulty 2: the first
	/// raise is certain, and the second needs 25 or more out of 0..99, a 75% chance. The level is
	/// raised directly on the player rather than through the party.
	/// </summary>
	public void record_monsterlore_gain(int pl) {
		
		skillcheck_rmlg = players[pl].record_skilluse_without_the_gain(32, skill_ref.skills_data[32].skillrepeatstoadvance, DM.GetComponent<SaveLoadScript>().what_is_difficulty(), skill_ref.skills_data[32].maxlevel_by_playerclass[players[pl].plclass]);
		if (skillcheck_rmlg == true) {
			how_many_already_rmlg = is_there_already_a_skillraise(pl, 32);
			barrier_to_raise_rmlg = how_many_already_rmlg * (15 + difficulty * 5);
			// Random.Range(0, 100) yields 0..99, so "> barrier - 1" means roll >= barrier, and a
			// barrier of 100 or more can never pass.
			if (UnityEngine.Random.Range(0, 100) > barrier_to_raise_rmlg -1) {
				skillraises_earned.Add(new ability_raises(pl, 32));
				players[pl].increase_skilllevel(32, 1);
			}
		}
		
	
	}
	
	/// <summary>
	/// Picks the skill a weapon action trains. With no weapon (id -1) it is skill 1. Otherwise it
	/// is the position of the weapon type's itemclass string in quick_skillnamelookup, which
	/// therefore has to be ordered by skill id.
	/// </summary>
	public void record_weaponuse_and_potential_skillgain(int pl) {
		
		itemID_rwu = players[pl].platwillaction_weaponid;
		if (itemID_rwu == -1) {
			record_skilluse_and_record_potential_gain(pl, 1);
		}
		else {
			weaponclass_rwu = item_ref.itemtypes[itemID_rwu].itemclass;
			skillID_rwu = skill_ref.quick_skillnamelookup.IndexOf(weaponclass_rwu);
			record_skilluse_and_record_potential_gain(pl, skillID_rwu);
		}
		
	}
	
	/// <summary>
	/// Counts raises of this skill that this player already earned in the current fight; the
	/// callers multiply this count into their barrier. With god_nofightcaps set it returns 0, so
	/// the count-based barrier vanishes.
	/// </summary>
	public int is_there_already_a_skillraise(int pl, int skillid) {
		
		int history_ithasr = 0;
		if (DM.GetComponent<SaveLoadScript>().god_nofightcaps == false) {
			foreach (ability_raises one_raise in skillraises_earned) {
				if (one_raise.pl == pl & one_raise.ability_id == skillid) {
					history_ithasr ++;
				}
			}
		}
		
		return history_ithasr;
	}
	
	/// <summary>
	/// Spell counterpart of is_there_already_a_skillraise, counting over spellraises_earned under
	/// the same god_nofightcaps rule.
	/// </summary>
	int is_there_already_a_spellraise(int pl, int spellid) {
		
		int history_ithasr = 0;
		if (DM.GetComponent<SaveLoadScript>().god_nofightcaps == false) {
			foreach (ability_raises one_raise in spellraises_earned) {
				if (one_raise.pl == pl & one_raise.ability_id == spellid) {
					history_ithasr ++;
				}
			}
		}
		
		return history_ithasr;
	}
	
	/// <summary>
	/// Bardsong skills never train here. Otherwise a use counts if the challenge was not already
	/// completed, if the scene is not a MIN-based special arena, or on a 5% roll (0..199 below 10).
	/// Because | does not short-circuit, that roll is drawn on every non-bardsong call. The cap
	/// starts at the class maximum, becomes 99 when feats or the god flag lift it, and otherwise
	/// becomes 0 when feats lower it.
	/// </summary>
	public void record_skilluse_and_record_potential_gain(int pl, int skillid) {
		
		if (skill_ref.bardsong_skill_or_not(skillid) == false && (f_scene.this_challenge_was_already_complete == false | UnityEngine.Random.Range(0, 200) < 10 |f_scene.this_is_MIN_based_specialarena == false)) {
			
			int thecap_rsug = skill_ref.skills_data[skillid].maxlevel_by_playerclass[players[pl].plclass];
			if (skill_ref.does_skillcap_get_raised_to_99(skillid, players[pl].playerfeats, DM.GetComponent<SaveLoadScript>().god_noskillspellcaps)) {
				thecap_rsug = 99;
			}
			else if (skill_ref.does_skillcap_get_lowered_to_zero(skillid, players[pl].playerfeats)) {
				thecap_rsug = 0;
			}
			
			check_rsu = players[pl].record_skilluse_without_the_gain(skillid, skill_ref.skills_data[skillid].skillrepeatstoadvance, difficulty, thecap_rsug);
			if (check_rsu == true) {
				how_many_already_rsu = is_there_already_a_skillraise(pl, skillid);
				// Each earlier raise of this skill adds 30 + difficulty*5, and an already
				// completed challenge adds a further 0..199. Example at difficulty 1 with one
				// earlier raise and an extra 80: the barrier is 115, so no roll can pass.
				barrier_to_raise_rsu = how_many_already_rsu * (30 + difficulty * 5);
				if (f_scene.this_challenge_was_already_complete) {
					barrier_to_raise_rsu += UnityEngine.Random.Range(0, 200);
				}
				if (UnityEngine.Random.Range(0, 100) > barrier_to_raise_rsu -1) {
					skillraises_earned.Add(new ability_raises(pl, skillid));
					// The party call applies the level gain and refreshes quick actions; this
					// method itself only records the raise.
					party.check_for_skillgain_and_record_gain_and_quickactionupdate(true, pl, skillid, difficulty);
				}
			}
			
			// Logged for every counted use, even when no gain is due or the roll fails.
			record_plactivity_skillused(pl);

		}
	
	}
	
	/// <summary>
	/// Spell counterpart of the skill path, with the same eligibility test but no bardsong
	/// exclusion. Feats or the god flag can only lift the cap to 99. record_spelluse also receives
	/// how many spellbooks for this spell the party has found. A won roll raises the level by one
	/// and then lets the party update that spell's quick action.
	/// </summary>
	public void record_spelluse_and_record_potential_gain(int pl, int spellid) {
		
		if (f_scene.this_challenge_was_already_complete == false | UnityEngine.Random.Range(0, 200) < 10 |f_scene.this_is_MIN_based_specialarena == false) {
			
			int thecap_rsug = spell_ref.spells_data[spellid].maxlevel_by_playerclass[players[pl].plclass];
			if (spell_ref.does_spellcap_get_raised_to_99(spellid, players[pl].playerfeats, DM.GetComponent<SaveLoadScript>().god_noskillspellcaps)) {
				thecap_rsug = 99;
			}
			
			check_rsu = players[pl].record_spelluse(spellid, spell_ref.spells_data[spellid].spellrepeatstoadvance, difficulty, thecap_rsug, party.how_many_spellbooksfound(spellid));
			if (check_rsu == true) {
				how_many_already_rsu = is_there_already_a_spellraise(pl, spellid);
				barrier_to_raise_rsu = how_many_already_rsu * (30 + difficulty * 5);
				if (f_scene.this_challenge_was_already_complete) {
					barrier_to_raise_rsu += UnityEngine.Random.Range(0, 200);
				}
				if (UnityEngine.Random.Range(0, 100) > barrier_to_raise_rsu -1) {
					spellraises_earned.Add(new ability_raises(pl, spellid));
					players[pl].raise_spelllevel_safely_by(spellid, 1);
					party.check_whether_spellquickaction_needs_new_level(pl, spellid);
				}
			}
			
			record_plactivity_spellcast(pl);
		
		}
		
	}
	
	/// <summary>
	/// playerdamagetaken holds only the six party slots created by init_statsvariables, so ids of 6
	/// and up cannot be recorded here.
	/// </summary>
	public void record_playerdamagetaken(int pl, int dam) {
		playerdamagetaken[pl] += dam;
	}
	
	/// <summary>
	/// Resets per-fight statistics and must run before anything records damage or activity, because
	/// those lists are only created here. It adds one entry per party slot, six in all.
	/// </summary>
	public void init_statsvariables() {
		
		minions_killed = 0;
		is_this_a_reportable_fightresult = false;
		to_be_reported_as_headerresult = string.Empty;
		to_be_reported_as_bodyresult = string.Empty;
		
		in_fight_spawn_counts_by_mclass = new Dictionary<int, int>();
		
		playeractivitylog = new List<List<playeractivityinstance>>();
		playerdamagetaken = new List<int>();
		playerspellskilldamagedealt = new List<int>();

		for (int i = 0; i < 6; i++) {
			List<playeractivityinstance> thislist = new List<playeractivityinstance>();
			playeractivitylog.Add(thislist);
			playerdamagetaken.Add(0);
			playerspellskilldamagedealt.Add(0);
		}
		
	}
	
	/// <summary>
	/// Must run before any gain is recorded or the summary is built. Raises left in the lists would
	/// otherwise show in the summary and still count toward barriers.
	/// </summary>
	public void init_spellskillgainsvariables() {
		
		skillraises_earned = new List<ability_raises>();
		spellraises_earned = new List<ability_raises>();
	}
	
	
	/// <summary>
	/// Manhattan distance between two combatants. Example: (2,3) and (5,1) give 3 + 2 = 5. An id
	/// that is neither a party slot nor an existing ally logs an error and is measured from (0,0).
	/// </summary>
	public int distance_pl_to_pl(int pl1, int pl2) {
		
		result_dpp = 100;
		
		xa_dpp = 0;
		ya_dpp = 0;
		xb_dpp = 0;
		yb_dpp = 0;
		
		if (pl1 < 6) {
			xa_dpp = fight_playerdata[pl1].posx;
			ya_dpp = fight_playerdata[pl1].posy;
		}
		else if (all_allies.Count > (pl1-6)) {
			xa_dpp = all_allies[pl1 - 6].posx;
			ya_dpp = all_allies[pl1 - 6].posy;
		}
		else {
			Debug.LogError("invalid player: " + pl1);
		}
		
		if (pl2 < 6) {
			xb_dpp = fight_playerdata[pl2].posx;
			yb_dpp = fight_playerdata[pl2].posy;
		}
		else if (all_allies.Count > (pl2-6)) {
			xb_dpp = all_allies[pl2 - 6].posx;
			yb_dpp = all_allies[pl2 - 6].posy;
		}
		else {
			Debug.LogError("invalid player: " + pl2);
		}

		result_dpp = Mathf.Abs(xa_dpp - xb_dpp) + Mathf.Abs(ya_dpp - yb_dpp);
		
		return result_dpp;
	}
	
	/// <summary>
	/// Adds to this skill's daily tracker the amount that cooldailynumber_for_skillprof gives for
	/// the player's current proficiency in it.
	/// </summary>
	public void record_a_rechargeable_skilluse_in_skilldailytracker(int pl, int skillid) {
		
		addoncharge_rarsu = skill_ref.cooldailynumber_for_skillprof(skillid, players[pl].what_is_skill_prof(skillid, true));
		
		players[pl].add_to_tracker(skillid, addoncharge_rarsu);
	}
	
	/// <summary>
	/// Returns the ids of "daily" skills in which the player has proficiency above 0 and whose
	/// tracker is still below the number allowed for that proficiency. Returns an empty list when
	/// there are none.
	/// </summary>
	public List<int> tell_me_daily_skills_that_can_recover(int pl) {
		
		List<int> tellme_tmdstcr = new List<int>();
		
		int thecount_tmdstcr = skill_ref.skills_data.Count;
		for (int i = 0; i < thecount_tmdstcr; i++) {
			SkillReferencer.SkillClass sb_tmdstcr=skill_ref.skills_data[i];
			
			int theprof_tmdstcr=players[pl].what_is_skill_prof(i, true);
			
			if (theprof_tmdstcr > 0 & sb_tmdstcr.skilltype.Equals("daily")) {
				//check for being able to recharge this
				if (players[pl].plskillcooldailytracker[i] < skill_ref.cooldailynumber_for_skillprof(i, theprof_tmdstcr)) {
					tellme_tmdstcr.Add(i);
				}
			}
		}
		
		return tellme_tmdstcr;
	}
	
	/// <summary>
	/// Builds a fresh damage description from a monster action: target, actor and message verb,
	/// then one parsed entry per damage string. Each type fills its own fields, so a later entry of
	/// the same type overwrites an earlier one. Types that never appear keep whatever
	/// damageparametersClass starts with. The object also stays in thedam_ma until the next call.
	/// </summary>
	public damageparametersClass specify_damageparameters_based_on_mon_action(monsteraction action, int targetid, int actorid, bool is_this_ally_hitting_monster) {
		
		thedam_ma=new damageparametersClass();
		thedam_ma.target_id = targetid;
		thedam_ma.actor_id = actorid;
		thedam_ma.verb_for_fightmessage = action.actiontext;
		
		if (action.damages.Count > 0) {
			
			for (int i=0; i < action.damages.Count; i++) { // e.g. "bludgeon@123@200" ; "lightning@123@200" ; "undead@5@10"
				// An entry must carry as many '@' fields as its type reads. cut, stone, lifesteal
				// and crit read one number; stun, paralyse, undead and the damage ranges read two;
				// cold reads three. With fewer, the index access throws before the error log is
				// reached.
				string[] damagesplit=action.damages[i].Split(new char[]{'@'});

				if (damagesplit[0].Equals("stun")) {
					
					// & evaluates both TryParse calls, and a failed parse leaves 0 in its field
					// before the raw entry is logged.
					if (Int32.TryParse(damagesplit[1], out thedam_ma.stun_chance) & Int32.TryParse(damagesplit[2], out thedam_ma.stun_strength)) {
					}
					else {
						Debug.LogError("unparseable STUN effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
				    }
					
					
				}
				else if (damagesplit[0].Equals("paralyse")) {
						
					if (Int32.TryParse(damagesplit[1], out thedam_ma.paralyse_chance) & Int32.TryParse(damagesplit[2], out thedam_ma.paralyse_strength)) {
					}
					else {
						Debug.LogError("unparseable PARALYSE effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("cut")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.cut_chance)) {
					}
					else {
						Debug.LogError("unparseable CUT effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("stone")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.stone_chance)) {
					}
					else {
						Debug.LogError("unparseable STONE effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("lifesteal")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.lifesteal_percentage)) {
					}
					else {
						Debug.LogError("unparseable LIFESTEAL effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("slice")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_slice_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_slice_max)) {
					}
					else {
						Debug.LogError("unparseable SLICE effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("pierce")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_pierce_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_pierce_max)) {
					}
					else {
						Debug.LogError("unparseable PIERCE effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("bludgeon")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_bludg_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_bludg_max)) {
					}
					else {
						Debug.LogError("unparseable BLUDGEON effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				
				else if (damagesplit[0].Equals("fire")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_fire_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_fire_max)) {
					}
					else {
						Debug.LogError("unparseable FIRE effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				
				else if (damagesplit[0].Equals("drain")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_drain_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_drain_max)) {
					}
					else {
						Debug.LogError("unparseable DRAIN effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("elec") | damagesplit[0].Equals("lightning")) {
					
					// "elec" and "lightning" are accepted as the same type and fill the same
					// fields.
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_elec_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_elec_max)) {
					}
					else {
						Debug.LogError("unparseable ELEC effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("magic")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_magic_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_magic_max)) {
					}
					else {
						Debug.LogError("unparseable MAGIC effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("poison")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_poison_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_poison_max)) {
					}
					else {
						Debug.LogError("unparseable POISON effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("undead")) {
					
					// Both parses write into undead_boost only to validate the pair. The value is
					// then replaced by Random.Range(min, max), whose integer upper bound is
					// exclusive, so "undead@5@10" gives 5 to 9. The entry also clears
					// exempt_from_undead_boosts.
					if (Int32.TryParse(damagesplit[1], out thedam_ma.undead_boost) & Int32.TryParse(damagesplit[2], out thedam_ma.undead_boost)) {
						thedam_ma.undead_boost = UnityEngine.Random.Range(Int32.Parse(damagesplit[1]), Int32.Parse(damagesplit[2]));
						thedam_ma.exempt_from_undead_boosts = false;
					}
					else {
						Debug.LogError("unparseable UNDEAD effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("crit")) {
					
					if (Int32.TryParse(damagesplit[1], out thedam_ma.crit_chance)) {
					}
					else {
						Debug.LogError("unparseable CRIT effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else if (damagesplit[0].Equals("cold")) {
					
					// The third number of a cold entry goes to cold_freeze, after the min and max.
					if (Int32.TryParse(damagesplit[1], out thedam_ma.dam_cold_min) & Int32.TryParse(damagesplit[2], out thedam_ma.dam_cold_max) & Int32.TryParse(damagesplit[3], out thedam_ma.cold_freeze)) {
					}
					else {
						Debug.LogError("unparseable COLD effect in action of actor " + actorid + ": " + action.damages[i] + " which is ally? " + is_this_ally_hitting_monster);
					}
					
				}
				else {
					Debug.LogError("unknown damage type altogether: " + action.damages[i]);
				}
				
			} // end for i cycle each damage
			
		} // end count of damages > 0
		
		return thedam_ma;
	}
	
	/// <summary>
	/// Counts combatants orthogonally adjacent to monster mid, at Manhattan distance exactly 1, so
	/// diagonals do not count. It includes alive party members not marked god_invisible and every
	/// ally in active_allies_and_their_ID; allies' invisibility is not checked.
	/// </summary>
	public int playersnexttomonster(int mid) {
		
		int count_pntm = 0;

		int x_pntm = all_monsters[mid].posx;
		int y_pntm = all_monsters[mid].posy;

		for (int pn = 0; pn < 6; pn++) {
			if (fight_playerdata[pn].status.Equals("alive") & players[pn].god_invisible == false) {
				int px_pntm = fight_playerdata[pn].posx;
				int py_pntm = fight_playerdata[pn].posy;
				
				if (Mathf.Abs(x_pntm-px_pntm)+Mathf.Abs(y_pntm-py_pntm) == 1) {
					count_pntm ++;
				}
			}
			
		}
			
		int thecount_pntm = active_allies_and_their_ID.Count; // i.e. alive allies only!
		for (int an = 0; an < thecount_pntm; an++) {
			int alid_pntm=active_allies_and_their_ID[an];
			int px_pntm = all_allies[alid_pntm].posx; 
			int py_pntm = all_allies[alid_pntm].posy;
			if (Mathf.Abs(x_pntm-px_pntm)+Mathf.Abs(y_pntm-py_pntm) == 1) {
				count_pntm ++;
			}
		}
		
		return count_pntm;
	}
	
	
	/// <summary>
	/// Same adjacency count as monstersnexttoplayer, limited to active monsters whose mc.picture_id
	/// equals picid. An invalid ally id is logged and measured from (0,0).
	/// </summary>
	public int monstersnexttoplayer_with_exact_monpicid(int pl, int picid) { // pl can range from 0 to 6+.
		
		count_mntp = 0;
		x_mntp=0;
		y_mntp=0;
		
		if (pl < 6) {
			x_mntp = fight_playerdata[pl].posx;
			y_mntp = fight_playerdata[pl].posy;
		}
		else if (all_allies.Count > (pl - 6)) {
			x_mntp = all_allies[pl - 6].posx;
			y_mntp = all_allies[pl - 6].posy;
		}
		else {
			Debug.LogError("not a valid ally id: " + (pl - 6));
		}
		
		int thecount_mntp = active_monsters_and_their_ID.Count; 
		for (int mn = 0; mn < thecount_mntp; mn++) {
			mid_mntp=active_monsters_and_their_ID[mn];
			mx_mntp = all_monsters[mid_mntp].posx; 
			my_mntp = all_monsters[mid_mntp].posy;
			if (Mathf.Abs(x_mntp-mx_mntp)+Mathf.Abs(y_mntp-my_mntp) == 1 && all_monsters[mid_mntp].mc.picture_id == picid) {
				count_mntp ++;
			}
		}
		
		return count_mntp;
	}
	
	/// <summary>
	/// Counts active monsters at Manhattan distance 1 from the combatant; an invalid ally id is
	/// logged and measured from (0,0).
	/// </summary>
	public int monstersnexttoplayer(int pl) { // pl can range from 0 to 6+.
		
		count_mntp = 0;
		x_mntp=0;
		y_mntp=0;
		
		if (pl < 6) {
			x_mntp = fight_playerdata[pl].posx;
			y_mntp = fight_playerdata[pl].posy;
		}
		else if (all_allies.Count > (pl - 6)) {
			x_mntp = all_allies[pl - 6].posx;
			y_mntp = all_allies[pl - 6].posy;
		}
		else {
			Debug.LogError("not a valid ally id: " + (pl - 6));
		}
		
		int thecount_mntp = active_monsters_and_their_ID.Count; 
		for (int mn = 0; mn < thecount_mntp; mn++) {
			mid_mntp=active_monsters_and_their_ID[mn];
			mx_mntp = all_monsters[mid_mntp].posx; 
			my_mntp = all_monsters[mid_mntp].posy;
			if (Mathf.Abs(x_mntp-mx_mntp)+Mathf.Abs(y_mntp-my_mntp) == 1) {
				count_mntp ++;
			}
		}
		
		return count_mntp;
	}
	
	
	/// <summary>
	/// Returns a 0..100 value along the path from (xa,ya) to (xb,yb); closestmonster_ID treats
	/// anything below 100 as visible. The path comes from precomputed offsets stored under the key
	/// "dx,dy" in line_of_sight_script. An unknown key logs a warning and leaves only the target
	/// tile to test, if include_target_itself is set.
	/// </summary>
	public int calc_lineofsightfactor(int xa, int ya, int xb, int yb, bool include_target_itself) {

		relx_cls = new List<int>();
		rely_cls = new List<int>();
		
		xdist_cls = xb - xa;
		ydist_cls = yb - ya;
		
		key_cls = xdist_cls + "," + ydist_cls;
		relative_dependents_cls = new List<Int2>();
		if (WorldMgr.GetComponent<line_of_sight_script>().bresenham_list_of_relevant_lineofsight_by_coord.ContainsKey(key_cls)) {
			//if found, use existing path pattern
			relative_dependents_cls = WorldMgr.GetComponent<line_of_sight_script>().bresenham_list_of_relevant_lineofsight_by_coord[key_cls];
		}
		else {
			Debug.LogWarning("found no besenham route for distance: " + key_cls);
		}
		
		for (int i=0;i<relative_dependents_cls.Count;i++) {
			relx_cls.Add(relative_dependents_cls[i].x);
			rely_cls.Add(relative_dependents_cls[i].y);
		}
		
		if (include_target_itself) {
			relx_cls.Add(xdist_cls);
			rely_cls.Add(ydist_cls);
		}
		
		lineofsight_cls = 0;

		tx_cls = -1;
		ty_cls = -1;
	
		for (int lop=0;lop<relx_cls.Count;lop++) {
			
			tx_cls = relx_cls[lop] + xa;
			ty_cls = rely_cls[lop] + ya;
			
			// Layers 0, 1 and 2 are read separately, and a tile value above -1 means that layer
			// has a tile at this cell.
			testbg_tile_cls = Tile.GetTile(new Int2(tx_cls, ty_cls),0);
			testfg_tile_cls = Tile.GetTile(new Int2(tx_cls, ty_cls),1);
			testentity_tile_cls = Tile.GetTile(new Int2(tx_cls, ty_cls),2);
			
			backvis_cls = 0;
			forevis_cls = 0;
			if (testfg_tile_cls.tile > -1) {
				forevis_cls = tile_parameters.give_tile_lookthrough(testfg_tile_cls.set, testfg_tile_cls.tile);
				// Each tile's lookthrough value v compounds as los = 100 - (100-los)*(100-v)/100
				// with integer division. Example: from 0, a foreground v of 50 gives 50, and a
				// background v of 50 then gives 100 - 50*50/100 = 75. A v of 0 changes nothing,
				// and 100 pins the result at 100.
				lineofsight_cls = 100-((100-lineofsight_cls) * (100-forevis_cls)/100);
				lineofsight_cls = Mathf.Max(0, Mathf.Min(100, lineofsight_cls));
			}
			if (testbg_tile_cls.tile > -1) {
				backvis_cls = tile_parameters.give_tile_lookthrough(testbg_tile_cls.set, testbg_tile_cls.tile);
				lineofsight_cls = 100-((100-lineofsight_cls) * (100-backvis_cls)/100);
				lineofsight_cls = Mathf.Max(0, Mathf.Min(100, lineofsight_cls));
			}
			
			// An entity-layer tile adds a flat 10 only when it lies on the target's row (same y)
			// but in a different column; the result is then clamped to 100.
			if (testentity_tile_cls.tile > -1 & ((tx_cls != xb) & (ty_cls == yb))) {
				lineofsight_cls += 10;
				lineofsight_cls = Mathf.Max(0, Mathf.Min(100, lineofsight_cls));
			}
		}
		
		return lineofsight_cls;

	}
	
	

	
	/// <summary>
	/// Finds the nearest active monster to combatant pl by Manhattan distance. It tracks the
	/// nearest overall and, when needs_lineofsight is set, the nearest whose line-of-sight value is
	/// below 100. It returns the second if it was requested and found, otherwise the first, and -1
	/// only when no monster is active.
	/// </summary>
	public int closestmonster_ID(int pl, bool needs_lineofsight) {
		
		closest_los_monID = -1;
		closest_los_distance = 99;
		
		closest_every_monID = -1;
		closest_every_distance = 99;
		
		closest_los_non_linear = false;
		closest_every_non_linear = false;
		
		x_cmid = 0;
		y_cmid = 0;
		
		if (pl < 6) {
			x_cmid = fight_playerdata[pl].posx;
			y_cmid = fight_playerdata[pl].posy;
		}
		else if (all_allies.Count > (pl - 6)) {
			x_cmid = all_allies[pl - 6].posx;
			y_cmid = all_allies[pl - 6].posy;
		}
		else {
			Debug.LogError("not a valid ally id: " + (pl - 6));
		}

		int actmontotal_cmid=active_monsters_and_their_ID.Count;
		
		for (int ao = 0; ao < actmontotal_cmid; ao++) {
			
			mc_cmid=active_monsters_and_their_ID[ao];

			xb_cmid = all_monsters[mc_cmid].posx;
			yb_cmid = all_monsters[mc_cmid].posy;
			
			// can be reached at: 1) straight line, 2) diagonal, or generic non-linear route, 3) same x OR 4) same y -- to give different priority
			calc_cmid = Mathf.Abs(x_cmid - xb_cmid)+Mathf.Abs(y_cmid - yb_cmid);

			// A tie replaces the current best only while that best shares a row or column with pl.
			// Example from (0,0): (2,0) and then (1,1), both at distance 2, end on (1,1); in the
			// reverse order (1,1) is kept.
			if (calc_cmid < closest_every_distance | (calc_cmid == closest_every_distance && closest_every_non_linear == false)) {
				closest_every_distance = calc_cmid;
				closest_every_monID = mc_cmid;
				closest_every_non_linear = ((Mathf.Abs(x_cmid - xb_cmid) == 0) | (Mathf.Abs(y_cmid - yb_cmid) == 0))? false : true;
			}
			
			// && short-circuits, so line of sight is computed only for monsters that would win on
			// distance, and the monster's own tile is left out of the test.
			if (needs_lineofsight==true && (calc_cmid < closest_los_distance | (calc_cmid == closest_los_distance && closest_los_non_linear == false)) && calc_lineofsightfactor(x_cmid, y_cmid, xb_cmid, yb_cmid, false) < 100) {
				closest_los_distance = calc_cmid;
				closest_los_monID = mc_cmid;
				closest_los_non_linear = ((Mathf.Abs(x_cmid - xb_cmid) == 0) | (Mathf.Abs(y_cmid - yb_cmid) == 0))? false : true;
			}
		}

		if (needs_lineofsight == false | closest_los_monID == -1) {
			return closest_every_monID;
		}
		else {
			return closest_los_monID;
		}
	}
	
	/// <summary>
	/// Flanking bonus by attacker count: 2 gives 20, 3 gives 50 and 4 gives 90. Zero, one, a
	/// negative count or more than four give 0.
	/// </summary>
	public int calc_flankimpact(int flankers) {
		
		flankimpact_cfi = 0;
		if (flankers > 0) {
			switch (flankers) {
			case 1: flankimpact_cfi = 0; break;
			case 2: flankimpact_cfi = 20; break;
			case 3: flankimpact_cfi = 50; break;
			case 4: flankimpact_cfi = 90; break;
			}
		}
		
		return flankimpact_cfi;
	}
	
	/// <summary>
	/// Sums (maxdeviate+1)*5 - 1 draws of -2..2 and divides by 10, truncating toward zero, so
	/// results cluster around 0. Example: maxdeviate 1 gives 9 draws summing to -18..18, so -1..1.
	/// maxdeviate 0 gives 4 draws summing to -8..8, so always 0.
	/// </summary>
	public int deviation_centred(int maxdeviate) {
		
		factor_dvc = 0;
		
		for (int i=1; i < ((maxdeviate + 1)*5); i++) {
			factor_dvc += UnityEngine.Random.Range(-2, 3);
		}
		factor_dvc /= 10;
		
		return factor_dvc;
	}
	
	/// <summary>
	/// Makes an inclusive roll from the_min to the_max, tilted by difficulty. Above 4 it takes the
	/// best of two. Above 5, with chance 49/99, it takes a third; above 6, if that happened, a
	/// fourth with chance 24/99; above 7, if that happened, a fifth with chance 14/99. Difficulty 3
	/// and 4 roll plainly. Below 3 it takes the worse of two, with chance 32/49 at difficulty 1 and
	/// 32/99 at difficulty 2.
	/// </summary>
	public int roll_result_tilted_by_difficulty(int the_min, int the_max) {
		
		theroll_tbd = UnityEngine.Random.Range(the_min, the_max+1);
		
		if (difficulty > 4) {
			//generous
			theroll_tbd = Mathf.Max(theroll_tbd, UnityEngine.Random.Range(the_min, the_max+1));
			if (difficulty > 5 & UnityEngine.Random.Range(1, 100) > 50) {
				theroll_tbd = Mathf.Max(theroll_tbd, UnityEngine.Random.Range(the_min, the_max+1));
				if (difficulty > 6 & UnityEngine.Random.Range(1, 100) > 75) {
					theroll_tbd = Mathf.Max(theroll_tbd, UnityEngine.Random.Range(the_min, the_max+1));
					if (difficulty > 7 & UnityEngine.Random.Range(1, 100) > 85) {
						theroll_tbd = Mathf.Max(theroll_tbd, UnityEngine.Random.Range(the_min, the_max+1));
					}
				}
			}
		}
		else if (difficulty < 3 && UnityEngine.Random.Range(1, 50*difficulty) < 33) {
			//stingy
			theroll_tbd = Mathf.Min(theroll_tbd, UnityEngine.Random.Range(the_min, the_max+1));
		}
		
		// Keeps the returned value inside [the_min, the_max], logging a warning whenever it has to
		// clamp.
		if (theroll_tbd > the_max) {
			Debug.LogWarning("was trying to roll between " + the_min + " and " + the_max + " and it said " + theroll_tbd +" ! Reverted to max...");
			theroll_tbd = the_max;
		}
		else if (theroll_tbd < the_min) {
			Debug.LogWarning("was trying to roll between " + the_min + " and " + the_max + " and it said " + theroll_tbd +" ! Reverted to min...");
			theroll_tbd = the_min;
		}

		return theroll_tbd;
	}
	
	/// <summary>
	/// Finds the nearest alive party member not marked god_invisible to (x,y). With include_allies,
	/// active allies replace that result only when strictly closer, so ties go to the party and
	/// then to the lower slot. Returns a party slot 0..5, an ally index plus 6, or -1 when nobody
	/// qualifies.
	/// </summary>
	int closest_player_from_coords(int x, int y, bool include_allies) {
		
		plresult_cpfc=-1;
		distance_cpfc=99;
		
		xb_cpfc=0;
		yb_cpfc=0;
		
		// first establish who are the closest potential player targets - these are done first beacuse they have the priority; we don't even look at the allies unless none is found there.
		for (int pn = 0; pn < 6; pn++) {
			
			if (fight_playerdata[pn].status.Equals("alive") & players[pn].god_invisible == false) {

				xb_cpfc = fight_playerdata[pn].posx;
				yb_cpfc = fight_playerdata[pn].posy;
				calc_cpfc = Mathf.Abs(x - xb_cpfc)+Mathf.Abs(y - yb_cpfc);

				if (calc_cpfc < distance_cpfc) {
						distance_cpfc = calc_cpfc;
						plresult_cpfc=pn;
				}
			}
		}
		
		if (include_allies) {
		
			int thealiecount_cpfc=active_allies_and_their_ID.Count;
			for (int aopl = 0; aopl < thealiecount_cpfc; aopl++) {
				
				aid_cpfc=active_allies_and_their_ID[aopl];
				
				xb_cpfc = all_allies[aid_cpfc].posx;
				yb_cpfc = all_allies[aid_cpfc].posy;
				calc_cpfc = Mathf.Abs(x - xb_cpfc)+Mathf.Abs(y - yb_cpfc);
				
				if (calc_cpfc < distance_cpfc) {
					distance_cpfc = calc_cpfc;
					plresult_cpfc = aid_cpfc + 6;
				}
			}
		}

		return plresult_cpfc;
	}

	/// <summary>
	/// Runs closest_player_from_coords from monster mid's tile.
	/// </summary>
	public int closestplayernumber(int mid, bool include_allies) {
		
		plresult_cpn=-1;

		x_cpn=all_monsters[mid].posx;
		y_cpn=all_monsters[mid].posy;
		
		plresult_cpn=closest_player_from_coords(x_cpn, y_cpn, include_allies);

		return plresult_cpn;
	}
	
	/// <summary>
	/// Returns 99 when a party member is not "alive", when monID is beyond all_monsters, or when
	/// the id is invalid (which is also logged). Whether the monster is still active is not
	/// checked.
	/// </summary>
	public int distance_pl_to_mon(int pl, int monID) { // pl can range from 0 to 6+, monID must be active in monsters
		
		result_dptm = 99;
		
		if (pl < 6) {
					
					if (fight_playerdata[pl].status.Equals("alive") & all_monsters.Count > monID) {
						result_dptm = Mathf.Abs(fight_playerdata[pl].posx - all_monsters[monID].posx) + Mathf.Abs(fight_playerdata[pl].posy - all_monsters[monID].posy);
					}
		}
		else if (all_allies.Count > (pl - 6)) {
			if (all_monsters.Count > monID) {
				result_dptm = Mathf.Abs(all_allies[pl - 6].posx - all_monsters[monID].posx) + Mathf.Abs(all_allies[pl - 6].posy - all_monsters[monID].posy);
			}
		}
		else {
			Debug.LogError("not a valid pl/ally id: " + pl);
		}
		
		return result_dptm;
	}
}
