using System.Collections.Generic;
using UnityEngine;
using System;
using SpriteTile;

[System.Serializable]
public class Playerclass
{
	// god mode things
	public bool god_invisible;





	#region stuff
    public string playername;
    public int pllevel;
	public int plclasslevel;
	public int pllevelups;
	public int plleveluppoints;
	public int plexp;
	public int plexpfornextlevel;
	public int plclass;
	public int plpic_index;
	public bool is_male;
	
	// special stuff
	public List<string> playerfeats;
	public List<int> guildgifts; //[0] is Eastwood medal, [1] is Cassia medal, 


	/// <summary>
	/// Indexed by Gamedata.Equipslots_Enum in step with playerequipmenttracker. An entry only
	/// counts when its tracker string is "filled".
	/// </summary>
	public List<Itemclass> playerequipment;
	public List<string> playerequipmenttracker; // may contain "free" for not filled slots, "blocked" for slots not available to use, and "filled" for occupied slots.
	// the equipment list is sorted like this:
	// 0 = head
	// 1 = upperlegs
	// 2 = body
	// 3 = hands
	// 4 = back
	// 5 = righthand
	// 6 = miscellaneous
	// 7 = lefthand
	// 8 = lowerlegs
	// 9 = neck
	// 10 = feet
	// 11 = ring
	// 12 = ammunition?
	public int plweaponhands;

	public string plautomaticinterrupt;
	public string plsavedautomaticinterrupt; // to restore settings when 
	public string plautomatic_main_tactic;
	public string plsavedautomatic_main_tactic;
	public int plautomatic_magic_cap;
	public int plsavedautomatic_magic_cap;
	public bool plautomatic_use_cooldowns;
	public bool plsavedautomatic_use_cooldowns;
	public bool plautomatic_use_sprint;
	public bool plsavedautomatic_use_sprint;
	public bool plautomatic_heal;
	public bool plsavedautomatic_heal;
	public bool plautomatic_QArestriction;
	public bool plautoactivated;
	
	// positioning in fights
	public int fightstartposition_relative_x;
	public int fightstartposition_relative_y;

	//character vitals		
	public int plhp;
	public int plbasehpmax;
	public int plhpmax; // calculs: actual max after temporary changes
	public int plsp;
	public int plbasespmax;
	public int plspmax; // calculs: actual max after temporary changes
	public int plhpsmallcount;
	public int plspsmallcount;

	// regeneration
	public int plhpregen; // durch soviele teile des vitals pro runde regeneriert der Player, zB bei 5 regeneriert man 1/5 des maximums als aktuelle HP/SP
	public int plbasehpregen; // NEU: ab v121 praktisch umgekehrte Bedeutung, je hoeher desto schlechter, je fiktiver die Zahl, je schlechter die Regeneration. Nicht mehr cap (10 regeneriert bei stândiger Gegnerreihe nicht mehr als halbe HP pro Runde, und bekommt jetzt ziemlichen HP-Abzug)
	public int plspregen;
	public int plbasespregen; // veraendert wird stdmaessig nie mehr einzeln, sondern immer beide
	
	// tohit things
	public int plbasespeed;
	public int plrealspeed;
	public int plbaseevade;
	public int plrealevade;
	public int plattackspeed;
	public int plattackrange; // range of the currently wielded melee weapon. zB. whip range would be 3.
	public int plbasetohit;
	public int plrealtohit; // calcs 	

	// level data
	public int plhpperkill; // gain this hp for each kill you commit
	public int plspperkill; // ... sp
	public int plspeedperkill; // ... speed (lose it for each round you don't commit a kill)
	
	// stats stuff
	public int plbaseSTR; // volle Zahl ist das, was man durch allgemeine Aufwertungen kriegt, bloss hinzusetzbarer Bonus wie Crushing Blow existiert davon getrennt. Easy.
	public int plrealSTR;
	public int plbaseDEX;
	public int plrealDEX;

	//resname studd
	public int plbasereselec;
	public int plbaseresfire;
	public int plbaserescold;
	public int plbaseresmagic;
	public int plbaserespoison;
	public int plbaseresdrain;
	public int plbaseresstone;
	public int plbaserescrit;
	public int plbaseressleep;
	public int plbaseresparal;
	public int plrealreselec;
	public int plrealresfire;
	public int plrealrescold;
	public int plrealresmagic;
	public int plrealrespoison;
	public int plrealresdrain;
	public int plrealresstone;
	public int plrealrescrit;
	public int plrealressleep;
	public int plrealresparal;
	
	// chance of debuffs and critical hit
	public int plchancecut;
	public int plchancestun;
	public int plchancecritbase;
	public int plchancecritreal;
	public int plchancestone;

	
	// adamin AA
	public int pldam_slice_min;
	public int pldam_slice_max;
	public int pldam_pierce_min;
	public int pldam_pierce_max;
	public int pldam_bludg_min;
	public int pldam_bludg_max;
	public int pldam_fire_min;
	public int pldam_fire_max;
	public int pldam_cold_min;
	public int pldam_cold_max;
	public int pldam_cold_slow;
	public int pldam_elec_min;
	public int pldam_elec_max;
	public int pldam_magic_min;
	public int pldam_magic_max;
	public int pldam_poison_min;
	public int pldam_poison_max;
	public int pldam_drain_min;
	public int pldam_drain_max;
	public int pllifesteal;
	public int plbaseundead_boost;
	public int plrealundead_boost;
	public int plbaseAC_slice; // e.g. thick hide
	public int plbaseAC_pierce;
	public int plbaseAC_bludg;
	public int plAC_slice; // generic condition
	public int plAC_pierce;
	public int plAC_bludg;

	public string platwillaction_name; // to restore temporary changes at the end of combat
	public int platwillaction_weaponid;
	public int platwillaction_actionid;	

	public List<quickaction> plquickactions; // may contain quickactions. -1 for spellnumber indicates that the quickaction isn't filled.

	public List<int> plskilllevels;
	public List<int> plskillincrementallearnings; // percentage progress made towards the next level. if 101 and above are reached, the skill advances to the next level.
	public List<int> plskillcooldailytracker; // for daily limits
	public List<int> plspelllevels;
	public List<int> plspellincrementallearnings; // percentage progress made towards the next level. if 101 and above are reached, the spell advances to the next level.
	
	// facts
	public int facts_damage_dealt;
	public int facts_damage_taken;
	public int facts_deaths;
	public int facts_mobkills;



	/// <summary>
	/// Equals 97, so loops running up to and including it cover 98 ids.
	/// </summary>
	private int maxnumofskillsandspells = 98-1; // -1 because arrays begin with a zero, duh
	#endregion
	
	
	
	// master Mindcrafter (CHARACTER PROGRESSION)
	public void sanitise_autotactics()
	{
		// Converts a bare "magicattack" tactic into "magicattack#<spell id>", choosing among
		// spells 11, 12 and 15 by proficiency including insignia. 11 wins every tie it is part of;
		// 12 must strictly beat 15; otherwise 15 wins. Example: 5, 5, 5 picks 11; 3, 7, 7 picks
		// 15.
		if (this.plautomatic_main_tactic.Equals("magicattack"))
		{
			Debug.LogWarning("have to sanitise old autotactic: " + this.plautomatic_main_tactic);
			int magicmissileprof = this.what_is_spell_prof(11, true);
			int lightningstrikeprof = this.what_is_spell_prof(12, true);
			int hotspotprof = this.what_is_spell_prof(15, true);
			int winningspell = 15;
			if(magicmissileprof >= lightningstrikeprof) {
				if(magicmissileprof>=hotspotprof)	{
					winningspell = 11;
				} else {
					winningspell = 15;
				}
			} else {
				if(lightningstrikeprof > hotspotprof)	{
					winningspell = 12;
				} else {
					winningspell = 15;
				}
			}
			this.plautomatic_main_tactic = "magicattack#" + winningspell;
			Debug.Log ("changed to " + this.plautomatic_main_tactic);
		}
		// The saved tactic is converted on its own check, so restoring it later does not bring
		// back the bare value.
		if (this.plsavedautomatic_main_tactic.Equals("magicattack"))
		{
			Debug.LogWarning("have to sanitise old saved autotactic: " + this.plsavedautomatic_main_tactic);
			int magicmissileprof = this.what_is_spell_prof(11, true);
			int lightningstrikeprof = this.what_is_spell_prof(12, true);
			int hotspotprof = this.what_is_spell_prof(15, true);
			int winningspell = 15;
			if(magicmissileprof >= lightningstrikeprof) {
				if(magicmissileprof>=hotspotprof)	{
					winningspell = 11;
				} else {
					winningspell = 15;
				}
			} else {
				if(lightningstrikeprof > hotspotprof)	{
					winningspell = 12;
				} else {
					winningspell = 15;
				}
			}
			this.plsavedautomatic_main_tactic = "magicattack#" + winningspell;	
			Debug.Log ("changed to " + this.plsavedautomatic_main_tactic);
	}
	}
	/// <summary>
	/// Only a "ranged" item in the main slot counts, and the listed item IDs are excluded. An empty
	/// main slot gives false.
	/// </summary>
	public bool do_I_carry_a_real_bow() // "real" inasmuch as a crossbow doesn't count, according to Deltarune's rules
	{
		if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")) {
			if(this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class.Equals("ranged")) {
				if(this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==130|this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==131|this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==132|this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==133|this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==137|this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID==143) { // most types of crossbows - AKA everything that doesn't have the ability to fire shooting arrows
					return false;
				} else {
					return true;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	public bool do_I_carry_ranged_weapon()
	{
		if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")) {
			if(this.playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class.Equals("ranged")) {
				return true;
				
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	public bool do_I_have_weaponswap_skill() {
		if(what_is_skill_prof(36,true)>0) {
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Returns "yes" or a "no, ..." reason. Checks run in the order unarmed, empty off hand,
	/// missing skill, shield or offhand item, so only the first failing reason is reported.
	/// </summary>
	public string can_I_execute_weapon_swap() {
		string toreturn="yes";
		if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled")) {
			if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off].Equals("filled")) {
				if(this.do_I_have_weaponswap_skill()) {
					if(this.playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("shield")) {
						toreturn = "no, shield";
					} else if(this.playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("offhand")) {
						toreturn = "no, offhand";
					}
				} else {
					toreturn = "no, because you don't have the skill";
				}				
			} else {
				toreturn = "no, no second equipped";
			}
		} else {
			toreturn = "no, unarmed";
		}
		return toreturn;
	}
	public bool can_I_shield_bash(bool in_fight, bool need_to_check_skilltracker)
	{
		// Because & does not short-circuit, what_is_skill_prof(26) runs even with an empty off
		// hand. It pads the skill lists to include id 26 before the tracker is indexed below.
		// Outside a fight a shield and skill 26 are enough. In a fight the daily tracker for 26
		// must also be below 1, unless need_to_check_skilltracker is false.
		if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.off].Equals("filled")&this.what_is_skill_prof(26, true)>0) {
			if(in_fight==false && this.playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("shield")) { // not in combat
				return true;
			} else if((need_to_check_skilltracker==false|this.plskillcooldailytracker[26]<1)&this.playerequipment[(int)Gamedata.Equipslots_Enum.off].item_class.Equals("shield")) { // in combat, but haven't used shieldbash yet
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	
	public void record_a_monsterkill() { this.facts_mobkills++; }
	public bool can_this_player_overcome_manarecoveryblock() // like the ring of the alaloth
	{
		bool toreturn=false;
		if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled")) {
			if(this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].item_ID==389) {
				toreturn=true;
			}
		}
		return toreturn;
	}
	public void lose_exp(int xploss)
	{
		if(xploss>0){
			// With a positive xploss both comparisons hold unless int arithmetic wraps. So this
			// only skips a loss that would overflow either counter.
			if(this.plexp-xploss<this.plexp&this.plexpfornextlevel+xploss>this.plexpfornextlevel) // remaining total current experience must go down, but surplus experience for next level must go up
			{
				this.plexp -= xploss;
				this.plexpfornextlevel += xploss;
			}
		} else {
			Debug.LogWarning("xploss not communicated as a positive figure: " + xploss);
		}
	}
	
	
	public int what_would_xp_cap_be_for_two_levels(int difficulty) // used when gaining exp in combat, because leveling up many times in a row causes many menu jumps which can be annoying
	{
		return this.plexpfornextlevel+what_exp_needed_for_next_level(this.pllevelups, difficulty);
	}
	
	/// <summary>
	/// Adds exp and counts pending level-ups. Only pllevelups changes; pllevel stays as it is.
	/// Returns (levels gained, exp actually applied). A gain of zero is accepted; a negative gain
	/// is logged and ignored.
	/// </summary>
	public Int2 gain_exp(int expgain, int difficulty, bool cap_to_two_levelgains)
	{		
		int no_times_levelled=0;
		if(expgain>-1) {
			if(cap_to_two_levelgains)
			{
				Debug.Log("exp gain suggested as "+expgain);
				// The cap is the exp still missing plus the full cost of the following level.
				// Example: 30 missing and 120 for the next level gives 150, so one call yields at
				// most two level-ups.
				expgain = Mathf.Min(expgain, what_would_xp_cap_be_for_two_levels(difficulty));
				Debug.Log("exp gain changed to "+expgain);
			}
			this.plexp += expgain;
			this.plexpfornextlevel -= expgain;
			
			// Each pending level is priced with the level-up count before it, so every further
			// pending level costs more. The loop ends because each added cost is at least 100.
			while(this.plexpfornextlevel<1) // just to never forget any levelup even if everything crashed
			{
				no_times_levelled++;
				this.pllevelups++;
				int newlevel = this.what_exp_needed_for_next_level(this.pllevelups-1, difficulty);
				this.plexpfornextlevel += newlevel;
			}
		}else {
			Debug.LogWarning("ignoring negative exp gain of " + expgain);
		}
		return new Int2(no_times_levelled, expgain);
	}
	
	
	
	
	
	/// <summary>
	/// Base HP per level-up by class, 22 entries. Each matching feat multiplies in turn with
	/// truncation, so feats stack and their order affects rounding. Example: class 0 with DWARVISH
	/// ANCESTRY and PHYSIQUE gives 28 → 33 → 38. Only the upper bound of plclass is checked;
	/// classes past the table get 15.
	/// </summary>
	public int what_hp_gained_on_levelup()
	{
		List<int> available_hp =create_intlist(28,34,21,15,17,15,8,7,12,31,29,25,38,18,19,9,11,12,7,13,18,6);
		if(plclass<available_hp.Count)
		{
			int toreturn = available_hp[plclass];
			if(playerfeats.Contains("ELVEN ANCESTRY")){toreturn = (int)(toreturn*0.88f);}
			if(playerfeats.Contains("DWARVISH ANCESTRY")){toreturn = (int)(toreturn*1.2f);}
			if(playerfeats.Contains("ORCISH ANCESTRY")){toreturn = (int)(toreturn*1.22f);}
			if(playerfeats.Contains("PHYSIQUE")){toreturn = (int)(toreturn*1.17f);}
			if(playerfeats.Contains("TROLL ANCESTRY")){toreturn = (int)(toreturn*1.37f);}
			if(playerfeats.Contains("HALFLING ANCESTRY")){toreturn = (int)(toreturn*0.83f);}
			if(playerfeats.Contains("GNOME ANCESTRY")){toreturn = (int)(toreturn*0.69f);}
			if(playerfeats.Contains("DRAGON BLOOD")){toreturn = (int)(toreturn*1.27f);}
			if(playerfeats.Contains("JUGGERNAUGHT")){toreturn = (int)(toreturn*1.37f);}
			if(playerfeats.Contains("DISPLACED")){toreturn = (int)(toreturn*0.69f);}
			if(playerfeats.Contains("APOTHECARY")){toreturn = (int)(toreturn*0.85f);}
			if(playerfeats.Contains("OBSESSED DWARF")){toreturn = (int)(toreturn*1.15f);}
			if(playerfeats.Contains("SYMBIANT")){toreturn = (int)(toreturn*0.88f);}
			if(playerfeats.Contains("FOUL ONE")){toreturn = (int)(toreturn*0.88f);}
			
			return toreturn;
		} else {
			Debug.LogWarning("playerclass "+plclass+" has no set hpgain on levelup");
			return 15;
		}
	}
	
	/// <summary>
	/// The Max floors apply even to classes with 0 base SP, so ELVEN ANCESTRY gives class 0 at
	/// least 3. ANTINODE zeroes the value, but floors from feats checked after it (CARRIE, DARK
	/// LORD, AEDUI SENATOR) lift it again.
	/// </summary>
	public int what_sp_gained_on_levelup()
	{
		List<int> available_sp =create_intlist(0,0,2,0,1,9,22,26,19,0,0,5,0,1,6,29,23,30,35,28,7,42); // 9 renegade curious, 10 humble treeman, 13 ethereal celestine, 14 displaced goblin, 16 hulking treeman, 17 Graystone imbalance, 18 Vector, 19 special unit, 20 the Guardian, 21 the Scythe, 22 Red-Hot Parasite, 23 Lesser Kesmai, 24 Greater Kesmai.
		if(plclass<available_sp.Count)
		{
			int toreturn = available_sp[plclass];
			if(playerfeats.Contains("ELVEN ANCESTRY")){toreturn = Mathf.Max(3, (int)(toreturn*1.15f));}
			if(playerfeats.Contains("DWARVISH ANCESTRY")){toreturn = (int)(toreturn*0.75f);}
			if(playerfeats.Contains("ORCISH ANCESTRY")){toreturn = (int)(toreturn*0.3f);}
			if(playerfeats.Contains("INTELLECT")){toreturn = Mathf.Max(4,(int)(toreturn*1.25f));}
			if(playerfeats.Contains("ANTINODE")){toreturn = (int)(toreturn*0f);}
			if(playerfeats.Contains("TROLL ANCESTRY")){toreturn = (int)(toreturn*0.25f);}
			if(playerfeats.Contains("CARRIE")){toreturn = Mathf.Max(3,(int)(toreturn*1.1f));}
			if(playerfeats.Contains("DARK LORD")){toreturn = Mathf.Max(2,(int)(toreturn*1.05f));}
			if(playerfeats.Contains("AEDUI SENATOR")){toreturn = Mathf.Max(3,(int)(toreturn*1.1f));}
			if(playerfeats.Contains("SYMBIANT")){toreturn = (int)(toreturn*0.8f);}
			return toreturn;
		} else {
			Debug.LogWarning("playerclass "+plclass+" has no set spgain on levelup");
			return 15;
		}
	}
	
	public int what_tp_gained_on_levelup()
	{
		List<int> available_tp =create_intlist(2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,3,3,1,3);
		if(plclass<available_tp.Count){
			return available_tp[plclass];
		}else {
			Debug.LogWarning("playerclass "+plclass+" has no set tpgain on levelup");
			return 3;
		}
	}
	
	// master Mindcrafter
	public string what_extra_gained_on_levelup(bool random_for_penalty)
	{
		// warning: Deltarune's 90+ character list is too limited for rollerQ and isn't necessary. this lists onlyreward-worthy intervals
		List<List<string>> available_extras = new List<List<string>>();
		// One reward list per class, 22 lists in all. An entry repeated within a list comes up
		// more often in both modes.
		available_extras.Add(create_list("str","hp","acc +3","dex","armor +5","tp +2","evade +2")); // 0 is crushing/hulking, 
		available_extras.Add(create_list("str","hp","armor +8",    "str","resist elem +3","str","hp"));
		available_extras.Add(create_list("dex","acc +3","tp +2","resist elem +3","str","hp"));
		available_extras.Add(create_list("dex","acc +4",      "str","dex","acc +4","speed +2","crit +2"));
		available_extras.Add(create_list("evade +4","crit +1","speed +3","tp +2","dex","crit +1"));
		available_extras.Add(create_list("dex", "evade +3", "vs undead +05","tp +2","speed +4"));
		available_extras.Add(create_list("vs undead +10","sp","tp +2")); // 6 is Cassie
		available_extras.Add(create_list("tp +2","sp")); // 7 is samurai
		available_extras.Add(create_list("tp +2", "sp", "resist elem +4", "tp +2", "sp", "tp +1", "sp")); // 8 is mindcrafter
		available_extras.Add(create_list("str","hp","acc +3","dex","armor +5","tp +3","evade +2"));// 9 is renegade Curious
		available_extras.Add(create_list("tp +2","hp","armor +5","str")); // curiosity deliverer is unreal, 10
		available_extras.Add(create_list("hp","evade +3","speed +3","tp +2","dex"));
		available_extras.Add(create_list("str","hp","armor +8",     "str","resist elem +3","str","hp"));
		available_extras.Add(create_list("dex","acc +6", "str","dex","acc +6","speed +2"));
		available_extras.Add(create_list("evade +5","crit +2","speed +4","tp +2","crit +1",  "dex","evade +5","crit +2","speed +3","tp +2","crit +1", "hp"));

		available_extras.Add(create_list("vs undead +10","sp", "tp +2", "sp"));
		available_extras.Add(create_list("vs undead +20","sp", "tp +3", "hp"));
		available_extras.Add(create_list("sp", "tp +3"));
		available_extras.Add(create_list("sp", "tp +4"));
		available_extras.Add(create_list("sp", "tp +4", "hp", "sp", "tp +4"));

		available_extras.Add(create_list("hp", "speed +2", "str", "dex", "tp +2", "evade +3", "sp"));
		available_extras.Add(create_list("sp", "tp +5"));

		// anything outside the maximum NPC classes has tp only
		
		if(plclass<available_extras.Count)
		{
			if(random_for_penalty) {
			// int Random.Range excludes its upper bound, so every entry of the list can be picked.
			return available_extras[plclass][UnityEngine.Random.Range(0,available_extras[plclass].Count)];
			} else { // cycle through the possibilities
				List<string> tmp_listy=available_extras[plclass];
				int levelno = plclasslevel;
				// Same as plclasslevel modulo the list length: class level 9 on a 7-entry list
				// gives index 2. plclasslevel must not be negative.
				while (levelno>=tmp_listy.Count)
				{
					levelno-=tmp_listy.Count;
				}
				return tmp_listy[levelno];
			}
		}else {
			Debug.LogWarning("playerclass "+plclass+" has no set extragain on levelup");
			return "tp";
		}
	}
	
	/// <summary>
	/// Exp cost of the next level. current_level plus already_raised (pending level-ups) gives the
	/// effective level n. Up to n = 10 the cost compounds by the class percentage each level;
	/// beyond that it grows by min(25, n/2) per level. Example: class 0 at n = 1 has a base cost of
	/// 110 + 10 = 120%, so 100 becomes 120.
	/// </summary>
	public int manual_calc_exp_needed(int current_class, int current_level, int already_raised, int difficulty)
	{
		int toreturn=100; // first level (level 0 to 1 basically has 100 exp needed (max 34.226 xp per kill!)
		// One percentage per class, 22 entries. current_class must lie in 0 to 21 because it is
		// indexed without a check.
		List<int> available_classes = new List<int>{110,110,111,110,111, 111,112,113,112,111, 114,114,112,113,114, 114,114,114,114,114, 114,114};
		int baselevelup_cost = Mathf.Max(104, available_classes[current_class] + Mathf.Max(-17,10-Mathf.Min(5 , (int)(0.5f*(current_level+already_raised))) ) ); // rerollers gain exp a bit easier
		int total_malus = 0;
		
		for(int i=1;i<current_level+already_raised+1;i++)
		{
			if(i<11){
				toreturn = total_malus + (toreturn*baselevelup_cost/100);
			}else {
				toreturn = total_malus + toreturn + Mathf.Min(25,(current_level+already_raised)/2);
			}
			if(i>59&i<81)
			{
				// For levels 60 to 80 this adds 2 each time, and the running total is added again
				// on every later step, so it compounds. After level 80 every step carries 42
				// extra.
				total_malus+=Mathf.Max(1, (140-i)/30); // this is devious, because lategame levels are often weapons dominated instead of class dominated, so the ever-increasing totalmalus doesn't even matter whatsoever later on! It's just annoying as hell in the meantime, but harmless in the end...
			}
		}
		
		// Above difficulty 4 the cost rises 10% per step, so difficulty 6 gives 120%. The FOUL ONE
		// feat then doubles the result.
		if(difficulty>4)
		{
			toreturn = toreturn*(100+10*(difficulty-4))/100;
		}
		if(playerfeats.Contains("FOUL ONE")) {
			toreturn = (int)(2f*toreturn);
		}
		
		return toreturn;
	}
	
	public int what_exp_needed_for_next_level(int already_raised, int difficulty)
	{
		return manual_calc_exp_needed(this.plclass , this.pllevel, already_raised , difficulty);
	}

	
	
	/// <summary>
	/// HP is clamped at 0, while the damage fact counts the full amount, overkill included. Returns
	/// true when HP ends at 0.
	/// </summary>
	public bool take_damage(int damage)
	{
		bool player_died = false;
		facts_damage_taken+=damage;
		this.plhp = Mathf.Max(0, this.plhp - damage);
		
		if(this.plhp<1)
		{
			player_died=true;
		}
		
		return player_died;
	}
	
	public void record_damage_dealt(int damage)
	{
		facts_damage_dealt += damage;
	}
	
	
	
	public void increase_spelllevel(int spellid, int byhowmuch)
	{
		raise_spelllevel_safely_by(spellid, byhowmuch);
	}
	public void increase_skilllevel(int skillid, int byhowmuch)
	{
		raise_skilllevel_by(skillid, byhowmuch);
	}
	/// <summary>
	/// Unlike the raise methods, the tracker accessors never grow the list. An unknown id logs an
	/// error, and a read of it yields 0.
	/// </summary>
	public void add_to_tracker(int skillid, int addon)
	{
		if(this.plskillcooldailytracker.Count>skillid)
		{
			this.plskillcooldailytracker[skillid] = this.plskillcooldailytracker[skillid] + addon;
		} else {
			Debug.LogError("unsupported skillid to add to tracker: " + skillid);
		}
	}
	public int what_is_tracker(int skillid)
	{
		if(this.plskillcooldailytracker.Count>skillid)
		{
			return this.plskillcooldailytracker[skillid];
		} else {
			Debug.LogError("unsupported skillid to ask for tracker: " + skillid);
		}
		return 0;
	}
	public int what_is_effective_bardpower_prof_before_drunkness(int skillid)
	{
		int toreturn = 0;
		if(this.what_is_skill_prof(skillid, true)>0) { // there is a bard power
			// Integer mean of the bard skill and skill 64, so 7 and 4 give 5. Map reading alone
			// gives nothing, because the bard skill must be above 0.
			toreturn = (this.what_is_skill_prof(skillid, true)+this.what_is_skill_prof(64, true))/2; // 64 is map reading, which is why existing maps count towards multipliers of bard powers!
		}
		return toreturn;
	}
	/// <summary>
	/// An id past the end pads both spell lists with zeros and returns 0 with no insignia bonus, so
	/// later indexing by that id works. When include_insignia is true, every "spell" boost of the
	/// equipped insignia matching spellid is added, and several matching entries stack.
	/// </summary>
	public int what_is_spell_prof(int spellid, bool include_insignia)
	{
		bool merge_insignia = true;
		int toreturn=0;
		if(this.plspelllevels.Count>spellid)
		{
			toreturn = this.plspelllevels[spellid];
			if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled")&include_insignia==merge_insignia)
			{
				List<Itemclass.insignia_boosts> itsboosts = this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts;
				for(int j=0; j<itsboosts.Count;j++)
				{
					if(itsboosts[j].boost_type.Equals("spell") && itsboosts[j].boost_ID==spellid) // there IS a boost concerning the very skill
					{
						toreturn+=itsboosts[j].boost_impact;
					}
				}
			}
		} else {
			toreturn = 0;
			while(this.plspelllevels.Count<=spellid)
			{
				this.plspelllevels.Add(0);
			}
			while(this.plspellincrementallearnings.Count<=spellid)
			{
				this.plspellincrementallearnings.Add(0);
			}
		}
		return toreturn;
	}
	
	/// <summary>
	/// Grows both spell lists before writing, so record_spelluse can index them afterwards.
	/// </summary>
	public void raise_spelllevel_safely_by(int spellid, int spellgain)
	{
		while(this.plspelllevels.Count<=spellid)
		{
			this.plspelllevels.Add(0);
		}
		while(this.plspellincrementallearnings.Count<=spellid)
		{
			this.plspellincrementallearnings.Add(0);
		}
		this.plspelllevels[spellid] = this.plspelllevels[spellid] + spellgain;
	}
	private void raise_spelllevel_safely_to(int spellid, int newlevel)
	{
		while(this.plspelllevels.Count<=spellid)
		{
			this.plspelllevels.Add(0);
		}
		while(this.plspellincrementallearnings.Count<=spellid)
		{
			this.plspellincrementallearnings.Add(0);
		}
		this.plspelllevels[spellid] = newlevel;
	}
	
	/// <summary>
	/// Grows all three skill lists together, so any of them can later be indexed by skillid.
	/// </summary>
	public void raise_skilllevel_by(int skillid, int skillgain)
	{
		while(this.plskilllevels.Count<=skillid)
		{
			this.plskilllevels.Add(0);
		}
		while(this.plskillcooldailytracker.Count<=skillid)
		{
			this.plskillcooldailytracker.Add(0);
		}
		while(this.plskillincrementallearnings.Count<=skillid)
		{
			this.plskillincrementallearnings.Add(0);
		}
		this.plskilllevels[skillid] = this.plskilllevels[skillid] + skillgain;
	}

	private void raise_skilllevel_to(int skillid, int newlevel)
	{
		while(this.plskilllevels.Count<=skillid)
		{
			this.plskilllevels.Add(0);
		}
		while(this.plskillcooldailytracker.Count<=skillid)
		{
			this.plskillcooldailytracker.Add(0);
		}
		while(this.plskillincrementallearnings.Count<=skillid)
		{
			this.plskillincrementallearnings.Add(0);
		}
		this.plskilllevels[skillid] = newlevel;
	}
	
	/// <summary>
	/// Use count needed for a spell's next level. The base is multiplied once at level 1 and again
	/// at every tenth level after that (loop indices 0, 10, 20 ...). The factor is 120% up to
	/// difficulty 4, 124% at 5, 130% at 6, 134% at 7 and 139% from 8 on. Example at difficulty 4
	/// with base 300: level 0 needs 300, levels 1 to 10 need 360, levels 11 to 20 need 432.
	/// </summary>
	private int tell_me_spelluse_threshold(int spellid, int spellrepeatstoadvance, int difficulty, int classmax)
	{
		int threshold = spellrepeatstoadvance;
		int currentlevel = this.plspelllevels[spellid];
		int repetitive_level_multiplicator = 120;
		if(difficulty>4)
		{
			repetitive_level_multiplicator=repetitive_level_multiplicator+4;
			if(difficulty>5)
			{
				repetitive_level_multiplicator=repetitive_level_multiplicator+6;
				if(difficulty>6)
				{
					repetitive_level_multiplicator=repetitive_level_multiplicator+4;
					if(difficulty>7)
					{
						repetitive_level_multiplicator=repetitive_level_multiplicator+5;
					}
				}
			}
		}
		
		for(int i=0;i<currentlevel;i++)
		{
			// The second term forces at least +1 per step, so a small base still grows: 3 at 120%
			// would stay 3 after integer division but becomes 4.
			if(i%10==0) { threshold = Mathf.Max((threshold*repetitive_level_multiplicator), (threshold*100+100) )/100;} // demanding a minimum increase of 1% to prevent dilation
		}
		return threshold;
	}
	/// <summary>
	/// The learning list holds raw use counts; this turns them into a percentage of the current
	/// threshold. Returns -1 for a spell with neither a level nor any uses, and at least 1 once any
	/// use is recorded. Example: 45 uses against 360 gives 12; 2 uses gives 0, shown as 1.
	/// </summary>
	public int how_advanced_is_spell(int spellid, int spellrepeatstoadvance, int difficulty, int classmax)
	{
		int currentlevel = this.plspelllevels[spellid];
		int currentincrements = this.plspellincrementallearnings[spellid];
		if(currentlevel>0 | currentincrements>0) // fertig gelernt ist was - und dementsprechend einen Fortschritt wert
		{
			int pseudolevelswitch = tell_me_spelluse_threshold(spellid, spellrepeatstoadvance, difficulty, classmax);
			int progress = (currentincrements*100)/Mathf.Max(1, pseudolevelswitch);
			if(progress<1 & currentincrements>0)
			{
				progress=1; // smallest thing possible
			}
			return progress;
		}
		return -1;
	}
	/// <summary>
	/// Records one cast. Returns true when the spell reached its threshold but does not raise the
	/// level; the caller must do that. Every cast also trains skill 29 with a threshold of 300 + 5
	/// × pllevel and a cap of 50. spellid must already exist in both spell lists, which are indexed
	/// here without growing.
	/// </summary>
	public bool record_spelluse(int spellid, int spellrepeatstoadvance, int difficulty, int classmax, int howmanyspellbooks)
	{
		record_skilluse_and_the_gain(29, 300+this.pllevel*5, difficulty ,50); // 29 is magic ability
		bool spelllevelgain = false;
		int incrementallearning = this.plspellincrementallearnings[spellid];
		int currentspelllevel = this.plspelllevels[spellid];
		incrementallearning++;
		// The non-short-circuit & always evaluates all three terms, so both random rolls happen on
		// every cast. The bonus use needs a roll below the spellbook count, a roll below skill
		// 29's proficiency, and the spell no more than 10 levels above classmax. A cast therefore
		// adds at most 2 uses.
		if(UnityEngine.Random.Range(0,14+difficulty*2)<howmanyspellbooks & UnityEngine.Random.Range(0,50)<this.what_is_skill_prof(29,true) & classmax>=currentspelllevel-10)
		{
			incrementallearning++; // added possible skill-based bonus on spells
		}
		
		int pseudolevelswitch = tell_me_spelluse_threshold(spellid, spellrepeatstoadvance, difficulty, classmax);
		// obere Classgrenze still kriegen also
		if(currentspelllevel<classmax)
		{
			// Level darf steigen
			if(incrementallearning>=pseudolevelswitch) // real levelgain
			{
				spelllevelgain=true;
				incrementallearning=0;
			}
			this.plspellincrementallearnings[spellid] = incrementallearning;
		} else {
			// Level darf nicht mehr steigen hier. Gibt Chance, Progess zu stehlen!
			if(incrementallearning>=pseudolevelswitch) // real levelgain, though it can not happen
			{
				spelllevelgain=true;
				incrementallearning=0;
			} else {
				// check for some progress loss
				bool loss_of_learnings = false;
				// At exactly classmax the distance is 0, so no loss roll happens. Each level
				// beyond the cap adds one 8% roll, but any number of hits removes only one use: 3
				// levels over gives about 22% (1 − 0.92³). The use was added first, so stored
				// progress never drops within one call.
				for(int i=0;i<Mathf.Abs(currentspelllevel-classmax);i++) // anden Klassencap entfernt gewesen zu sein, tuts
				{
					if(UnityEngine.Random.Range(0,100)<8) { loss_of_learnings=true;}
				}
				if(loss_of_learnings) { incrementallearning--; }	
				
			}
			this.plspellincrementallearnings[spellid] = incrementallearning;
		}
		
		return spelllevelgain;
	}
	
	/// <summary>
	/// Same threshold rule as for spells, read from the skill level list. skillid must already
	/// exist in that list.
	/// </summary>
	private int tell_me_skilluse_threshold(int skillid, int skillrepeatstoadvance, int difficulty, int classmax) // master Mindcrafter (CHARACTER PROGRESSION)
	{
		int threshold = skillrepeatstoadvance;
		int currentlevel = this.plskilllevels[skillid];
		int repetitive_level_multiplicator = 120;
		if(difficulty>4)
		{
			repetitive_level_multiplicator=repetitive_level_multiplicator+4;
			if(difficulty>5)
			{
				repetitive_level_multiplicator=repetitive_level_multiplicator+6;
				if(difficulty>6)
				{
					repetitive_level_multiplicator=repetitive_level_multiplicator+4;
					if(difficulty>7)
					{
						repetitive_level_multiplicator=repetitive_level_multiplicator+5;
					}
				}
			}
		}

		for(int i=0;i<currentlevel;i++)
		{
			if(i%10==0) { threshold = Mathf.Max((threshold*repetitive_level_multiplicator), (threshold*100+100) )/100;} // demanding a minimum increase of 1% to prevent dilation
		}
		return threshold;
	}

	public int how_advanced_is_skill(int skillid, int skillrepeatstoadvance, int difficulty, int classmax)
	{
		int currentlevel = this.plskilllevels[skillid];
		int currentincrements = this.plskillincrementallearnings[skillid];
		if(currentlevel>0 | currentincrements>0) // fertig gelernt ist was - und dementsprechend einen Fortschritt wert
		{
			int pseudolevelswitch = tell_me_skilluse_threshold(skillid, skillrepeatstoadvance, difficulty, classmax);
			int progress = (currentincrements*100)/Mathf.Max(1, pseudolevelswitch);
			if(progress<1 & currentincrements>0)
			{
				progress=1; // smallest thing possible
			}
			return progress;
		}
		return -1;
	}
	// master Mindcrafter (CHARACTER PROGRESSION)
	private void record_skilluse_and_the_gain(int skillid, int skillrepeatstoadvance, int difficulty, int classmax)
	{
		bool skillgain = record_skilluse_without_the_gain(skillid, skillrepeatstoadvance, difficulty, classmax);
		if(skillgain) {
			this.increase_skilllevel(skillid, 1);
		}
	}
	// master Mindcrafter (CHARACTER PROGRESSION)
	public bool record_skilluse_without_the_gain(int skillid, int skillrepeatstoadvance, int difficulty, int classmax)
	{
		bool skilllevelgain = false;
		int incrementallearning = this.plskillincrementallearnings[skillid];
		int currentskilllevel = this.plskilllevels[skillid];
		incrementallearning++;
		
		int pseudolevelswitch = tell_me_skilluse_threshold(skillid, skillrepeatstoadvance, difficulty, classmax);
		// obere Classgrenze still kriegen also
		if(currentskilllevel<classmax)
		{
			// Level darf steigen
			if(incrementallearning>=pseudolevelswitch) // real levelgain
			{
				skilllevelgain=true;
				incrementallearning=0;
			}
			this.plskillincrementallearnings[skillid] = incrementallearning;
		} else {
			// Level darf nicht mehr steigen hier. Gibt Chance, Progess zu stehlen!
			if(incrementallearning>=pseudolevelswitch) // real levelgain, though it can not happen
			{
				skilllevelgain=true;
				incrementallearning=0;
			} else{
				// check for some progress loss
				bool loss_of_learnings = false;
				for(int i=0;i<Mathf.Abs(currentskilllevel-classmax);i++) // anden Klassencap entfernt gewesen zu sein, tuts
				{
					if(UnityEngine.Random.Range(0,100)<8) { loss_of_learnings=true;}
				}
				if(loss_of_learnings) { incrementallearning--; }			
			}
			this.plskillincrementallearnings[skillid] = incrementallearning;
		}
		
		return skilllevelgain;
	}
	
	/// <summary>
	/// An unknown id pads all three skill lists together and returns 0. The insignia slot is read
	/// only when the tracker has more than 6 entries.
	/// </summary>
	public int what_is_skill_prof(int skillid, bool include_insignia)
	{
		bool merge_insignia = true;
		int toreturn=0;
		if(this.plskilllevels.Count>skillid)
		{
			toreturn = this.plskilllevels[skillid];
			if(playerequipmenttracker.Count>6) {
				if(this.playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia].Equals("filled")&include_insignia==merge_insignia)
				{
					List<Itemclass.insignia_boosts> itsboosts = this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts;
					// A filled insignia slot with a null boosts list gets an empty list. The error
					// is therefore logged once per item, and the lookup returns the bare level.
					if(this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts==null) {
						this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts = new List<Itemclass.insignia_boosts>();
						itsboosts = this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts;
						Debug.LogError("falsely thinking there is an insigniaitem in slot 6 of player " + playername + " because it says: " + playerequipmenttracker[(int)Gamedata.Equipslots_Enum.insignia]);
					}
					if(this.playerequipment[(int)Gamedata.Equipslots_Enum.insignia].boosts!=null) {
						for(int j=0; j<itsboosts.Count;j++)
						{
							if(itsboosts[j].boost_type.Equals("skill") && itsboosts[j].boost_ID==skillid) // there IS a boost concerning the very skill
							{
								toreturn+=itsboosts[j].boost_impact;
							}
						}
					}
					
				}
			} else {
				Debug.LogWarning("corrupt playerequipmenttracker, count not 12 but " + playerequipmenttracker.Count);
			}
			
		} else {
			toreturn = 0;
			while(this.plskilllevels.Count<=skillid)
			{
				this.plskilllevels.Add(0);
				this.plskillincrementallearnings.Add(0);
				this.plskillcooldailytracker.Add(0);
			}
		}
		return toreturn;
	}
	
	public void initiate_playerstuff()
	{
		this.god_invisible = false;
		this.playername="dummy";
		this.pllevel=1;
		this.plclasslevel=1;
		this.pllevelups=0;
		this.plleveluppoints=40;
		this.plexp=0;
		this.plexpfornextlevel=100;
		
		// int Random.Range excludes 21, so only classes 0 to 20 are rolled although the tables
		// hold 22.
		this.plclass=UnityEngine.Random.Range(0, 21); // rng Class!
		this.playerfeats = new List<string>();
		this.guildgifts = new List<int>();
		this.playerequipment = new List<Itemclass>();
		this.playerequipmenttracker = new List<string>();
		// The equipment list and its tracker are kept parallel at 12 entries each. Empty slots
		// still hold an Itemclass, and only the tracker decides whether it counts.
		for(int i=0;i<12;i++)
		{
			this.playerequipmenttracker.Add("free");
			this.playerequipment.Add(new Itemclass());
		}
		this.plweaponhands = 1;
		this.plautomatic_main_tactic ="attack";
		this.plsavedautomatic_main_tactic = "attack";
		this.plautomatic_magic_cap = 30;
		this.plsavedautomatic_magic_cap=30;
		this.plautomatic_use_cooldowns=true;
		this.plsavedautomatic_use_cooldowns=true;
		this.plautomatic_use_sprint=true;
		this.plsavedautomatic_use_sprint=true;
		this.plautomatic_heal=true;
		this.plsavedautomatic_heal=true;
		this.plautomaticinterrupt = "own HP < 50%";
		this.plsavedautomaticinterrupt = "own HP < 50%";
		this.plautoactivated=true; // muss für den Start an sein
		this.plautomatic_QArestriction=false;
		
		this.plhp=122+UnityEngine.Random.Range(0,20);
		// Dividing by a 70 to 100 percent roll keeps the max at or above the current HP: 130 HP
		// with a roll of 80 gives 162.
		this.plbasehpmax=this.plhp*100/UnityEngine.Random.Range(70 , 101);
		this.plhpmax = this.plbasehpmax;// HP berechnen
		this.plsp=20+UnityEngine.Random.Range(0,10);
		this.plbasespmax=this.plsp*100/UnityEngine.Random.Range(70 , 101);
		this.plspmax = this.plbasespmax;
		this.plhpsmallcount=0;
		this.plspsmallcount=0;
		
		this.plhpregen=2600;
		this.plbasehpregen=2600;
		this.plspregen=1000;
		this.plbasespregen=1000;
		this.plbasespeed=90+UnityEngine.Random.Range(0,20);
		this.plrealspeed=this.plbasespeed;
		this.plbaseevade=90+UnityEngine.Random.Range(0,20);
		this.plrealevade=this.plbaseevade;
		this.plattackspeed=100;
		this.plattackrange=1;
		this.plbasetohit=90+UnityEngine.Random.Range(0,20);
		this.plrealtohit=this.plbasetohit;
		this.plhpperkill=0;
		this.plspperkill=0;
		this.plspeedperkill=0;
		
		
		this.plbaseSTR=8+UnityEngine.Random.Range(0,4)+UnityEngine.Random.Range(0,4);
		this.plrealSTR=this.plbaseSTR;
		this.plbaseDEX=8+UnityEngine.Random.Range(0,4)+UnityEngine.Random.Range(0,4);
		this.plrealDEX=this.plbaseDEX;
		this.plbasereselec=2+UnityEngine.Random.Range(0,20);
		this.plbaseresfire=2+UnityEngine.Random.Range(0,20);
		this.plbaserescold=2+UnityEngine.Random.Range(0,20);
		this.plbaseresmagic=2+UnityEngine.Random.Range(0,20);
		this.plbaserespoison=2+UnityEngine.Random.Range(0,20);
		this.plbaseresdrain=2+UnityEngine.Random.Range(0,20);
		this.plbaseresstone=2+UnityEngine.Random.Range(0,20);
		this.plbaserescrit=2+UnityEngine.Random.Range(0,20);
		this.plbaseressleep=2+UnityEngine.Random.Range(0,20);
		this.plbaseresparal=2+UnityEngine.Random.Range(0,20);
		this.plrealreselec=this.plbasereselec;
		this.plrealresfire=this.plbaseresfire;
		this.plrealrescold=this.plbaserescold;
		this.plrealresmagic=this.plbaseresmagic;
		this.plrealrespoison=this.plbaserespoison;
		this.plrealresdrain=this.plbaseresdrain;
		this.plrealresstone=this.plbaseresstone;
		this.plrealrescrit=this.plbaserescrit;
		this.plrealressleep=this.plbaseressleep;
		this.plrealresparal=this.plbaseresparal;
		
		this.plchancecut=0;
		this.plchancestun=5;
		this.plchancecritbase=1;
		this.plchancecritreal=1;
		this.plchancestone=0;
		
		this.pldam_slice_min=5+UnityEngine.Random.Range(0,5);
		this.pldam_slice_max=13+UnityEngine.Random.Range(0,13);
		this.pldam_pierce_min=0;
		this.pldam_pierce_max=0;
		this.pldam_bludg_min=1+UnityEngine.Random.Range(0,2);
		this.pldam_bludg_max=5+UnityEngine.Random.Range(0,7);
		this.pldam_fire_min=0;
		this.pldam_fire_max=0;
		this.pldam_cold_min=0;
		this.pldam_cold_max=0;
		this.pldam_cold_slow=0;
		this.pldam_elec_min=0;
		this.pldam_elec_max=0;
		this.pldam_magic_min=0;
		this.pldam_magic_max=0;
		this.pldam_poison_min=0;
		this.pldam_poison_max=0;
		this.pldam_drain_min=0;
		this.pldam_drain_max=0;
		this.pllifesteal=0;
		this.plbaseundead_boost=0;
		
		this.plrealundead_boost=this.plbaseundead_boost;
		this.plbaseAC_slice=0;
		
		this.plbaseAC_pierce=0;
		this.plbaseAC_bludg=0;
		this.plAC_slice=0;
		this.plAC_pierce=0;
		this.plAC_bludg=0;
		this.platwillaction_name="punch";
		this.platwillaction_weaponid=-1;
		this.platwillaction_actionid=0;
		
		this.set_empty_quickactions();
		
		this.plskilllevels = new List<int>();
		this.plskillincrementallearnings = new List<int>();
		this.plskillcooldailytracker = new List<int>();
		
		this.plspelllevels = new List<int>();
		this.plspellincrementallearnings = new List<int>();
		// maxnumofskillsandspells + 1 gives 98 entries, ids 0 to 97. Each one starts at a random
		// level from 1 to 34.
		for(int i=0;i<maxnumofskillsandspells+1;i++)
		{
			this.plskilllevels.Add(UnityEngine.Random.Range(1,35));
			this.plspelllevels.Add(UnityEngine.Random.Range(1,35));
			this.plskillincrementallearnings.Add(0);
			this.plspellincrementallearnings.Add(0);
			this.plskillcooldailytracker.Add(0);
		}
		
		// facts abspeichern
		this.facts_deaths = 0;
		this.facts_mobkills = 0;
		this.facts_damage_taken = 0;
		this.facts_damage_dealt = 0;
	}
	
	// master Mindcrafter (CHANGE PROTECTION)
	public void check_skill_completeness()
	{
		
		// Pads each list to 98 entries. Existing values, and lists that are already longer, are
		// left as they are.
		for(int i=0;i<maxnumofskillsandspells+1;i++)
		{
			if(this.plskilllevels.Count<=i)
			{
				this.plskilllevels.Add(0);
			}
			if(this.plspelllevels.Count<=i)
			{
				this.plspelllevels.Add(0);
			}
			if(this.plskillincrementallearnings.Count<=i)
			{
				this.plskillincrementallearnings.Add(0);
			}
			if(this.plspellincrementallearnings.Count<=i)
			{
				this.plspellincrementallearnings.Add(0);
			}
			if(this.plskillcooldailytracker.Count<=i)
			{
				this.plskillcooldailytracker.Add(0);
			}
		}
		
	}
	/// <summary>
	/// Replaces all quickactions with 9 fresh slots, each its own object, marked empty by -1.
	/// </summary>
	public void set_empty_quickactions()
	{
		this.plquickactions = new List<quickaction>();
		for(int i=0;i<9;i++)
		{
			quickaction exampleaction = new quickaction(); // this is still an UNSAVED CLASS right away
			exampleaction.actionname="--free--";
			exampleaction.actiontype="--free--";
			exampleaction.skillspellnumber=-1;
			exampleaction.skillspelllevel=-1;
			this.plquickactions.Add(exampleaction); // this ATTACHES the class behind the scenes, so exampleaction is still saved as a class and can be reused.
		}
	}
	
	private List<int> create_intlist(params int[] intlist)
	{
		List<int> returnlist = new List<int>();
		foreach(int alpha in intlist)
		{
			returnlist.Add(alpha);
		}
		return returnlist;
	}
	
	private List<string> create_list(params string[] stringlist)
	{
		List<string> returnlist = new List<string>();
		foreach(string alpha in stringlist)
		{
			returnlist.Add(alpha);
		}
		return returnlist;
	}
	
}
