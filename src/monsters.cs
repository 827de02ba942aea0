/*
 * Defines the data template for a monster kind and for each action it can take in a fight.
 * monsterclass gathers naming texts, hit and spell point ranges, combat stats, flee settings,
 * armour values, resistances, loot and spellbook tables and gold. Its constructor fills defaults
 * so an unconfigured monster still has values in every field. monsteraction describes one action's
 * distance and mana conditions, chance, time cost, recharge, damage and output lists, also with
 * constructor defaults. A monster holds its monsteraction entries in its actions list.
 */
using UnityEngine;
using System.Collections.Generic;


public class monsterclass {
	public string mon_name;
	public string mon_pluralname;
	public string sentencename;
	public string bigsentencename;
	public string thirdpersonname;
	public List<MonsterReferencer.monsterdetail> strengths_and_weaknesses;
	public int picture_id;
	public int exp_gain_constant;
	public float first_encounter_danger_multiplier;
	public bool is_it_an_undead;
	public bool does_it_bleed;
	public int resistance_to_tremorpush;
	public int hp_min;
	public int hp_max;
	public int hp_regen;
	public int hp_read_difficulty;
	public int sp_min;
	public int sp_max;
	public int sp_regen;
	public int speed;
	public int str;
	public int initial_fightstartdelay;
	public string flee_verb;
	public int flee_considered_at_hp_percent;
	public int flee_chance;
	public int flee_hpcrit;
	public int evade;
	public int AC_slice;
	public int AC_pierce;
	public int AC_bludg;
	/// <summary>
	/// Field initializers run before the constructor body, which then replaces this and the other
	/// initialized lists with new empty ones; either way, each instance ends with its own empty
	/// lists.
	/// </summary>
	public List<monsteraction> actions = new List<monsteraction>();
		
	public int loot_mincount;
	public int loot_maxcount;
	public int loot_chancebyitem;
	public List<Lootclass> loot = new List<Lootclass>();
	public List<Lootclass> fixed_loot = new List<Lootclass>();
	public int min_rdm_spellbooks;
	public int max_rdm_spellbooks;
	public int spellbooks_chancebyitem;
	public List<MapClass.spellbook_find_specs> rdm_spellbookspecs = new List<MapClass.spellbook_find_specs>();
	public List<MapClass.spellbook_find_specs> fixed_spellbookfinds = new List<MapClass.spellbook_find_specs>();
	public int chance_anygold_found;
	public int gold_min;
	public int gold_max;

	public int mon_reselec;
	public int mon_resfire;
	public int mon_rescold;
	public int mon_resmagic;
	public int mon_respoison;
	public int mon_resdrain;
	public int mon_resstone;
	public int mon_rescrit;
	public int mon_ressleep;
	public int mon_resparal;
	
	public int mon_focusonsametarget;
	public int mon_refocusonattacker;

	public bool special_arena_obstacles_needed;
	public string special_arena_obstacles_type;

	public bool is_this_reportable_kill_for_quest;
	public List<string> max_kill_result_headertexts;
	public List<string> max_kill_result_bodytexts;

	public bool forbidden_for_god_summon;

	public monsterclass() {
		forbidden_for_god_summon = false;

		// The names default to the placeholder "undefined", but mon_pluralname is never set here
		// and stays null.
		mon_name = "undefined";
		sentencename = "undefined";
		bigsentencename = "undefined";
		thirdpersonname = "undefined";
		strengths_and_weaknesses = new List<MonsterReferencer.monsterdetail>();
		picture_id = 1;
		exp_gain_constant = 1;
		first_encounter_danger_multiplier = 1f;
		is_it_an_undead = false;
		does_it_bleed = true;
		resistance_to_tremorpush = 0;
		// The default hit point range is 1 to 2, and spell points default to none at all (0 to 0
		// with 0 regeneration).
		hp_min = 1;
		hp_max = 2;
		hp_regen = 2000;
		hp_read_difficulty = 5;
		sp_min = 0;
		sp_max = 0;
		sp_regen = 0;
		speed = 100;
		str = 10;
		initial_fightstartdelay = 50;
		flee_verb = "flees";
		flee_considered_at_hp_percent = 10;
		flee_chance = 80;
		flee_hpcrit = 5;
		evade = 100;
		AC_slice = 5;
		AC_pierce = 5;
		AC_bludg = 5;
		actions = new List<monsteraction>();
		
		// With zero counts and zero chances, a default monster drops no random loot or spellbooks
		// until these fields are configured.
		loot_mincount = 0;
		loot_maxcount = 0;
		loot_chancebyitem = 0;
		loot = new List<Lootclass>();
		fixed_loot = new List<Lootclass>();
		min_rdm_spellbooks = 0;
		max_rdm_spellbooks = 0;
		spellbooks_chancebyitem = 0;
		rdm_spellbookspecs = new List<MapClass.spellbook_find_specs>();
		fixed_spellbookfinds = new List<MapClass.spellbook_find_specs>();
		// By default gold is always found (chance 100) in the range 1 to 5.
		chance_anygold_found = 100;
		gold_min = 1;
		gold_max = 5;

		mon_reselec = 0;
		mon_resfire = 0;
		mon_rescold = 0;
		mon_resmagic = 0;
		mon_respoison = 0;
		mon_resdrain = 0;
		mon_resstone = 0;
		mon_rescrit = 0;
		mon_ressleep = 0;
		mon_resparal = 0;
		
		// The targeting defaults are 60 for staying on the same target and 33 for switching to an
		// attacker.
		mon_focusonsametarget = 60;
		mon_refocusonattacker = 33;

		special_arena_obstacles_needed = false;
		// special_arena_obstacles_type starts as an empty string, not null, while
		// special_arena_obstacles_needed starts false.
		special_arena_obstacles_type = string.Empty;

		is_this_reportable_kill_for_quest = false;
		max_kill_result_headertexts = new List<string>();
		max_kill_result_bodytexts = new List<string>();
	}
}

/// <summary>
/// One action a monster may take; the string fields type and other_condition hold keywords that
/// other code interprets.
/// </summary>
public class monsteraction {
	public string type;
	public int distance_to_any_enemy_min;
	public int distance_to_any_enemy_max;
	public string other_condition;
	public int mana_required;
	public int chance_if_possible;
	public int timecost_relevant_to_basespeed;
	public string actiontext;
	public int recharge_needed;
	public int recharge_start_at_fightcommence_min;
	public int recharge_start_at_fightcommence_max;
	public string soundid;
	public int accuracy;
	public List<string> damages;
	public bool lineofsightneeded;
	public bool playerimpactshown;
	public int dam_range_max;
	public bool show_a_skull;
	public int action_limit;
	public int output_min;
	public int output_max;
	public int output_id;
	public List<string> output_type;
	public string target_condition_displaytext;
		
	/// <summary>
	/// The defaults describe an inert action: it has 0 chance, 0 accuracy and no damages, and its
	/// placeholder text marks it as undefined.
	/// </summary>
	public monsteraction() {
		type = "undefined";
		distance_to_any_enemy_min = 0;
		distance_to_any_enemy_max = 0;
		other_condition = "none";
		mana_required = 0;
		chance_if_possible = 0;
		timecost_relevant_to_basespeed = 100;
		actiontext = "An ill-defined monster does something undefined.";
		recharge_needed = 100;
		recharge_start_at_fightcommence_min = 0;
		recharge_start_at_fightcommence_max = 0;
		soundid = string.Empty;
		accuracy = 0;
		// damages and output_type start as empty lists rather than null, so callers can add
		// entries or iterate them straight away.
		damages = new List<string>();
		lineofsightneeded = false;
		playerimpactshown = false;
		dam_range_max = 0;
		show_a_skull = false;
		action_limit = 999999;
		output_min = 0;
		output_max = 0;
		output_id = 0;
		output_type = new List<string>();
		target_condition_displaytext = string.Empty;
	}
}
