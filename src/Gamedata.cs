/*
 * Holds the party, its six character slots and a few shared temporary values, and recomputes each
 * character's derived combat stats from base attributes, feats, skills, equipment, difficulty and
 * chapter 3 death penalties. initiate_my_stuff has to run first, after DM and SceneMgr are
 * assigned from outside, because it builds the party, the player list and the item lookup that
 * calculate_playerstats reads. calculate_playerstats works through one character in a fixed order:
 * attributes, weapon damage, base stats, penalties, resistances and evasion, chapter 3
 * compression, per-item bonuses, dex-based increases, clamps and finally attack speed and range.
 * Intermediate values live in private fields of this object, and the results are written back into
 * that character's Playerclass entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour whose engine callbacks are empty, so all setup depends on an outside call to
/// initiate_my_stuff.
/// </summary>
public class Gamedata : MonoBehaviour {

    //the 12 equipment slots, in the order of playerequipment
    public enum Equipslots_Enum { neck, head, cape, main, chest, off, insignia, belt, hands, ring1, feet, ring2 }

    //fields in a gamedata object

    //the party (no party possible if currently no player in the party is alive
    public Partyclass party_data;

    //six playerclasses which can be in the party. only filled with actual content if there is some ingame player
    public List<Playerclass> player_data; 
	
    /// <summary>
    /// Set in initiate_my_stuff from DM and null before that; calculate_playerstats reads item
    /// types through it to check for malus-removing special boosts.
    /// </summary>
    private ItemReferencer item_ref;  //to look up item properties
	
	//to be set from outside, at startup
	public GameObject DM;
	/// <summary>
	/// Only its PopupManager is used, and it is handed to the party in initiate_my_stuff.
	/// </summary>
	public GameObject SceneMgr; 
	
	
    //these lists are used in the initializations above for initializing playerclasses in the playerclass lists. like stats. to keep these assignment by class changeable in one central place.
    [HideInInspector] public List<string> shortnames_for_playerclasses;
    /// <summary>
    /// Filled by initiate_classnames and parallel by index to shortnames_for_playerclasses and
    /// expuplift_for_playerclasses.
    /// </summary>
    [HideInInspector] public List<string> names_for_playerclasses;   
	
    /// <summary>
    /// Filled by initiate_classexprates with one entry per class, at the same index as the class
    /// name.
    /// </summary>
    [HideInInspector] public List<int> expuplift_for_playerclasses;

//ugly for now: some temporary information when opening a treasure chest or door
    public string chestordoor_type;
    /// <summary>
    /// Both positions are -1 while no chest or door position is stored.
    /// </summary>
    public int chestordoor_posx;
    public int chestordoor_posy;

    /// <summary>
    /// Starts at -1 in initiate_my_stuff, before any caster has been noted.
    /// </summary>
    public int lastpltocastunlock; //ugly: noting previous chars casting if calling multiple successively



//calculate a characters listed stats from attributes and equipment
    private Itemclass theitem;
    /// <summary>
    /// These are scratch fields for calculate_playerstats. Each call sets them anew, and afterwards
    /// they keep the values of the last character computed.
    /// </summary>
    private Playerclass thepl;
    private int itemfactor;
    private int calcstr, calcdex, calclifesteal;
    private int calccut, calcstun, calcstone;
    private int calcslicemin, calcslicemax, calcpiercemin, calcpiercemax, calcbludgmin, calcbludgmax;
    private int calcundead;
    private int unarmed_skill;
    /// <summary>
    /// Set twice per call: 0.05 per difficulty level for unarmed damage, then 0.2 per level for
    /// weapon strength scaling.
    /// </summary>
    private float diff_factor;
    /// <summary>
    /// Holds the main weapon's strength requirement. The offhand scaling reuses this value instead
    /// of the offhand's own requirement.
    /// </summary>
    private int strreq;
    private int calccrit, calcspeed, calcevade, calchp, calcsp, calchpreg, calcspreg, calcreselec, calcresfire, calcrescold, calcresmagic, calcrespoison, calcresdrain, calcresstone, calcrescrit, calcressleep, calcresparal, calctohit, calchpperkill, calcspperkill, calcspeedperkill;
    private int calcacslice, calcacpierce, calcacbludg;
    /// <summary>
    /// Running percent totals of item hp and sp boosts, applied to the maxima after the item loop.
    /// </summary>
    private int calc_hpesc, calc_spesc;
	private int endskillfactor, dodgeskillfactor;
    /// <summary>
    /// Percent by which strength or dexterity exceeds the current item's requirement, clamped to
    /// 0..100. It shrinks that item's speed and evasion maluses.
    /// </summary>
    private int overcome_penalties_factor_str, overcome_penalties_factor_dex;
	private int str_req_here, dex_req_here;
	private int calcrange;
	
	
/// <summary>
/// Compresses a resistance above 60 through three bands instead of cutting it off. Points 61 to 75
/// count half, 76 to 90 a third, 91 to 150 a quarter and anything beyond 150 nothing, each band
/// rounded down on its own. Example: 80 gives 60 + 15/2 + 5/3 = 60 + 7 + 1 = 68. The largest
/// possible result is 60 + 7 + 5 + 15 = 87. Values of 60 or less, negatives included, pass through
/// unchanged.
/// </summary>
private int capped_resistance(int startvalue) {
    if (startvalue <= 60) { return startvalue;}
	else {
		int outcomevalue = 60;
		int calcfactor = 0;
		// The three ifs are independent rather than else-if, so a high value collects every band
		// below it, and their order does not change the sum.
		if (startvalue > 90) {
			calcfactor = Mathf.Min(60, startvalue - 90);
			outcomevalue = outcomevalue + calcfactor / 4;	}
		if (startvalue > 75) {
			calcfactor = Mathf.Min(15, startvalue - 75);
			outcomevalue = outcomevalue + calcfactor / 3;		}
		if (startvalue > 60) {
			calcfactor = Mathf.Min(15, startvalue - 60);
			outcomevalue = outcomevalue + calcfactor / 2;		}	
		return outcomevalue;
	}
}




	
	
/// <summary>
/// Only logs a warning when a character's skill lists or spell lists differ in length. It repairs
/// nothing, and the stat calculation goes on either way.
/// </summary>
private void safety_check_skillspelldata(int pl) {
	
	// Both comparisons are against plskilllevels, so a mismatch among any of the three skill lists
	// triggers the warning.
	if ( (player_data[pl].plskilllevels.Count != player_data[pl].plskillcooldailytracker.Count) | (player_data[pl].plskilllevels.Count != player_data[pl].plskillincrementallearnings.Count)  ) {
        Debug.LogWarning("skill data for player " + pl + " not aligned. skilllevels :" + player_data[pl].plskilllevels.Count + ". trackers: " + player_data[pl].plskillcooldailytracker.Count + ". learnings: " + player_data[pl].plskillincrementallearnings.Count);
    } 
	
	if (  player_data[pl].plspelllevels.Count != player_data[pl].plspellincrementallearnings.Count  ) {
        Debug.LogWarning("spell data for player " + pl + " not aligned. spelllevels :" + player_data[pl].plspelllevels.Count + ". learnings: " + player_data[pl].plspellincrementallearnings.Count);
    } 
	

	
	
	}	
	
    /// <summary>
    /// Recomputes every derived stat of character pl from scratch and stores it on player_data[pl].
    /// pl must be a valid index, 0 to 5 after initiate_my_stuff. The chapter 3 flag switches on the
    /// death penalties, the evasion and speed compression and the resistance bands. The method
    /// writes to thepl's elemental damage and lifesteal and then adds to them again. Repeated calls
    /// give the same result only because those fields are reset before anything is accumulated.
    /// </summary>
    public void calculate_playerstats(int pl, bool is_this_chapter3) {

        // Runs first so that mismatched skill or spell lists are reported before any stats are
        // derived; it never aborts the calculation.
        safety_check_skillspelldata(pl);
        // All later steps read and write through thepl, which still points at this character after
        // the call returns.
        thepl = player_data[pl];  //to calulate attributes etc. for a certain character

	
	
//if the char had experienced penalized deaths in ch 3, his stats - after old rules from chapter 1 and 2 - must be reduced
		List<string> deathpenalties = party_data.provide_deathpenalties_for_player(pl); 
		
		// Both an empty main slot and a main item of class unarmed count as bare hands.
		// both_slots_are_bareweapons is true only in the second case, so such an item still gets
		// its own damage added in the weapon block below, on top of the unarmed skill and feat
		// bonuses.
		bool weapon_is_bare_hands = true;
		bool both_slots_are_bareweapons;
		if ( thepl.playerequipmenttracker[(int)Equipslots_Enum.main].Equals("filled") ) {
			if ( thepl.playerequipment[(int)Equipslots_Enum.main].item_class.Equals("unarmed") ) {
				weapon_is_bare_hands = true;
				both_slots_are_bareweapons = true;
			} else
			{
				weapon_is_bare_hands = false;
				both_slots_are_bareweapons = false;
			}
		} else {
				weapon_is_bare_hands = true;
				both_slots_are_bareweapons = false;			
		}


	
        itemfactor = 0;
        // Integer difficulty level. It feeds the diff_factor values, the endurance factor and the
        // attribute caps of the resistances below.
        int diffy = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        calcstr = thepl.plbaseSTR;
        calcdex = thepl.plbaseDEX;
        calclifesteal = 0;
        calchpperkill = 0;
        calcspperkill = 0;
        calcspeedperkill = 0;
		// Because of the else-if, SOUL HARVESTER takes precedence: a character with both feats
		// gets only its values and not the extra 3 lifesteal.
		if ( thepl.playerfeats.Contains("SOUL HARVESTER") ) { calclifesteal = 10; calchpperkill = 5;  calcspperkill = 5;  calcspeedperkill = 2; }
		else if ( thepl.playerfeats.Contains("ZOMOK APPRENTICE") ) { calclifesteal = 3; }

		
//take care of pentalties from ch3
		if (is_this_chapter3) {
			// Each matching entry removes one point, so two strength entries cost two points.
			// After every step the Max puts the value at 8 or above.
			foreach (string str in deathpenalties) {
				if (str.Equals("strength")) { calcstr = Mathf.Max(8, calcstr - 1); }
				else if (str.Equals("dexterity")) { calcdex = Mathf.Max(8, calcdex - 1); }
			}
		}
		
		
				
//additive stats
        for (int slotnr = 0; slotnr < 12; slotnr++) {
            // Only filled slots are read. The tracker string, not a null check, decides whether
            // playerequipment holds a usable item.
            if (thepl.playerequipmenttracker[slotnr].Equals("filled")) {
                theitem = thepl.playerequipment[slotnr];
				// Every slot except the offhand counts. The offhand slot counts only for a shield,
				// or for an offhand-class item while a real weapon is in the main slot.
				if (!(slotnr == (int)Equipslots_Enum.off) | theitem.item_class.Equals("shield") | (theitem.item_class.Equals("offhand") & !weapon_is_bare_hands)) {
					if (theitem.str_plus != 0) {
						calcstr = calcstr + theitem.str_plus;
					}
					if (theitem.dex_plus != 0) {
						calcdex = calcdex + theitem.dex_plus;
					}
					if (theitem.lifesteal_perc != 0) {
						calclifesteal = calclifesteal + theitem.lifesteal_perc;
					}				
				}

            }
        }
        // Items can push attributes down, even below zero. The floor of 2 is applied after all
        // items, so the later formulas never get a negative strength or dexterity.
        if (calcdex < 2) { calcdex = 2; }
        if (calcstr < 2) { calcstr = 2; }
        thepl.plrealSTR = calcstr;
        thepl.plrealDEX = calcdex;
		thepl.pllifesteal = calclifesteal;


        calccut = 0;
        calcstun = 0;
        calcstone = 0;
        calcslicemin = 0;
        calcslicemax = 0;
        calcpiercemin = 0;
        calcpiercemax = 0;
        calcbludgmin = 0;
        calcbludgmax = 0;
        // Undead boost starts from the base value here, collects item bonuses in the item loop and
        // is written back only at the end.
        calcundead = thepl.plbaseundead_boost;
		
{ //block to limit scope of these variables defined here
		// Skill 61 proficiency is read once here. It is applied as a percentage damage bonus after
		// the weapon and offhand damage are summed.
		int weapmaster_bonus= thepl.what_is_skill_prof(61, true); //weaponmaster
		// True only for an offhand-class item in the offhand slot. Shields do not count, so they
		// never add damage.
		bool has_weapon_offhand; if ( thepl.playerequipmenttracker[(int)Equipslots_Enum.off].Equals("filled") &&  thepl.playerequipment[(int)Equipslots_Enum.off].item_class.Equals("offhand")) {has_weapon_offhand = true;} else {has_weapon_offhand = false;}

		// The following code adds to these fields on thepl, so they must be zeroed first. Without
		// this, each recalculation would add the weapon's elemental damage again.
		thepl.pldam_fire_min = 0;
		thepl.pldam_fire_max = 0;
		thepl.pldam_cold_min = 0;
		thepl.pldam_cold_max = 0;
		thepl.pldam_cold_slow = 0;
		thepl.pldam_elec_min = 0;
		thepl.pldam_elec_max = 0;
		thepl.pldam_magic_min = 0;
		thepl.pldam_magic_max = 0;
		thepl.pldam_poison_min = 0;
		thepl.pldam_poison_max = 0;
		thepl.pldam_drain_min = 0;
		thepl.pldam_drain_max = 0;

					
        //unarmed
        if (weapon_is_bare_hands)           {
            // Skill 1 drives unarmed damage. With skill 0, minimum and maximum both stay 0, and
            // only the strength bonus below can raise the maximum.
            unarmed_skill = thepl.what_is_skill_prof(1, true);  //unarmed skillnumber 1
			diff_factor = diffy * 0.05f;
            if (unarmed_skill > 0)            {
                // Example at difficulty 0 with skill 10: minimum is 1 + (int)6.5 = 7 and maximum
                // is 20 + 12 = 32. Each difficulty level lowers both per-skill multipliers by
                // 0.05.
                calcbludgmin = 1 + (int)(unarmed_skill * (0.65f - diff_factor));
                calcbludgmax = 20 + (int)(unarmed_skill * (1.20f - diff_factor)); //unarmed bonus: for dmg, according to skill. if no skill, it's zero
            }
            if (calcstr > 12)            {
                // Each strength point beyond 12 adds 3 percent to the maximum, plus a flat part of
                // about 2 points. Because diff_factor is multiplied by -0.155 and then subtracted,
                // the flat part grows slightly with difficulty. Continuing the example with
                // strength 16: 32 * 112 / 100 = 35, plus (int)(4 * 2) = 8, gives 43.
                calcbludgmax = (calcbludgmax * (100 + (calcstr - 12) * 3) / 100) + (int)((calcstr - 12) * (2 - diff_factor * -0.155f));  //unarmed bonus: for dmg, according to strength, beyond 12
            }
			
            // Stun is 2 plus (strength/3 - 4) clamped to 0..18. Strength 12 gives 2, strength 16
            // gives 3, and the top value of 20 needs strength 66.
            calcstun = 2 + Mathf.Min(18, Mathf.Max(0, (calcstr / 3 - 4) )); //unarmed bonus: for stun, according to strength
			
			// Feat bonuses grow 5 percent per character level, with integer division. Example at
			// level 10: electric damage of 6 * 150 / 100 = 9 to 28 * 150 / 100 = 42.
			if ( thepl.playerfeats.Contains("DYNAMO") | thepl.playerfeats.Contains("dynamo") ) { thepl.pldam_elec_min = 6 * (100+5*thepl.pllevel)/100; thepl.pldam_elec_max = 28 * (100+5*thepl.pllevel)/100;  } //dynamo unarmed bonus
			if ( thepl.playerfeats.Contains("FROST HANDS") | thepl.playerfeats.Contains("frost hands") ) { thepl.pldam_cold_min = 10 * (100+5*thepl.pllevel)/100; thepl.pldam_cold_max = 21 * (100+5*thepl.pllevel)/100; thepl.pldam_cold_slow = Mathf.Min(10, 5 * (100+3*thepl.pllevel)/100);  } //frost hands unarmed bonus
			if ( thepl.playerfeats.Contains("BLOOD LUST") | thepl.playerfeats.Contains("blood lust") ) { thepl.pldam_drain_min = 9 * (100+5*thepl.pllevel)/100; thepl.pldam_drain_max = 26 * (100+6*thepl.pllevel)/100; thepl.pllifesteal = thepl.pllifesteal + 7;  } //blood lust unarmed bonus
			if ( thepl.playerfeats.Contains("APOTHECARY") | thepl.playerfeats.Contains("apothecary") ) { thepl.pldam_poison_min = 3 * (100+3*thepl.pllevel)/100; thepl.pldam_poison_max = 11 * (100+4*thepl.pllevel)/100;  } //apothecary unarmed bonus
			// These lines assign the drain range rather than add to it. So FOUL ONE replaces a
			// range set by BLOOD LUST just before, while the 7 lifesteal from BLOOD LUST stays.
			if ( thepl.playerfeats.Contains("FOUL ONE") | thepl.playerfeats.Contains("foul one") ) { thepl.pldam_drain_min = 4 * (100+2*thepl.pllevel)/100; thepl.pldam_drain_max = 13 * (100+3*thepl.pllevel)/100;  } //foul_one unarmed bonus			
        }

        // Runs for a real weapon and also for an unarmed-class item in main, and is skipped for an
        // empty main slot. From here on, strreq holds the main item's requirement for the offhand
        // scaling too.
        if ((!weapon_is_bare_hands) || (both_slots_are_bareweapons == true))      {
            theitem = thepl.playerequipment[(int)Equipslots_Enum.main];
            calccut = calccut + theitem.cut_chance;
            calcstun = calcstun + theitem.stun_chance;
            strreq = theitem.str_req;
            // The strength stun bonus needs some stun already, from the weapon or the unarmed
            // base, and is never given to ranged weapons. It is 2 per point beyond the
            // requirement, at most 15: strength 14 against requirement 10 adds 8.
            if ((calcstr > strreq) & (calcstun > 0) & (!theitem.item_class.Equals("ranged")))            {
                calcstun = calcstun + Mathf.Min(15, ((calcstr - strreq) * 2));  //stun factor for generic melee weapons, beyond str_req. not for ranged weapons.
            }
            calcstone = calcstone + theitem.stone_chance;

            calcslicemin = calcslicemin + theitem.dam_slice_min;
            calcslicemax = calcslicemax + theitem.dam_slice_max;
            calcpiercemin = calcpiercemin + theitem.dam_pierce_min;
            calcpiercemax = calcpiercemax + theitem.dam_pierce_max;
            calcbludgmin = calcbludgmin + theitem.dam_bludg_min;
            calcbludgmax = calcbludgmax + theitem.dam_bludg_max;
			
			diff_factor = diffy * 0.20f;

			
			
			
			// Only maximum damage scales with strength. The scaling counts the points beyond the
			// requirement, capped at the requirement itself, so a weapon with requirement 0 never
			// scales. Example at difficulty 0: slice maximum 20, requirement 10 and strength 14
			// give 20 * (100 + 4 * 4) / 100 = 23. Pierce grows 2 and bludgeon 6 percent per point,
			// each lowered by 0.2 per difficulty level.
			if (calcstr > strreq) {
			//str skalierung der dmg erst thmw chapter2. but implementation stays without flair of specific ch. for now.
			//slice
            if (theitem.dam_slice_max > 1) {
                calcslicemax = (int)((calcslicemax * (100 + (float)(Mathf.Min(strreq, (calcstr - strreq)) * (4 - diff_factor))))/100);
				}
			//pierce
            if (theitem.dam_pierce_max > 1) {
                calcpiercemax = (int)((calcpiercemax * (100 + (float)(Mathf.Min(strreq, (calcstr - strreq))* (2 - diff_factor))))/100);
				}
			//bludg
			if (theitem.dam_bludg_max > 1) {	
                calcbludgmax = (int)((calcbludgmax * (100 + (float)(Mathf.Min(strreq, (calcstr - strreq))* (6 - diff_factor))))/100);
                }
			}
			
			
            // The item's elemental ranges are added onto whatever the unarmed feat block wrote.
            // That earlier value is nonzero only for an unarmed-class item.
            thepl.pldam_fire_min = theitem.dam_fire_min + thepl.pldam_fire_min;
            thepl.pldam_fire_max = theitem.dam_fire_max + thepl.pldam_fire_max;
            thepl.pldam_cold_min = theitem.dam_cold_min + thepl.pldam_cold_min;
            thepl.pldam_cold_max = theitem.dam_cold_max + thepl.pldam_cold_max;		
			thepl.pldam_cold_slow = theitem.dam_cold_slow + thepl.pldam_cold_slow;					
            thepl.pldam_elec_min = theitem.dam_elec_min + thepl.pldam_elec_min;
            thepl.pldam_elec_max = theitem.dam_elec_max + thepl.pldam_elec_max;
            thepl.pldam_magic_min = theitem.dam_magic_min + thepl.pldam_magic_min;
            thepl.pldam_magic_max = theitem.dam_magic_max + thepl.pldam_magic_max;
            thepl.pldam_poison_min = theitem.dam_poison_min + thepl.pldam_poison_min;
            thepl.pldam_poison_max = theitem.dam_poison_max + thepl.pldam_poison_max;
            thepl.pldam_drain_min = theitem.dam_drain_min + thepl.pldam_drain_min;
            thepl.pldam_drain_max = theitem.dam_drain_max + thepl.pldam_drain_max;

			
			
			// For a ranged or real melee weapon, the electric range is rebuilt as the weapon's own
			// value plus the feat bonus, which equals the sum just computed plus the bonus. For an
			// unarmed-class item neither branch runs, so its unarmed feat bonus and item values
			// stay.
			if ( thepl.playerfeats.Contains("DYNAMO") | thepl.playerfeats.Contains("dynamo") ) {
				if (theitem.item_class.Equals("ranged")) { thepl.pldam_elec_min = theitem.dam_elec_min + 2 * (100+5*thepl.pllevel)/100; thepl.pldam_elec_max = theitem.dam_elec_max + 7 * (100+5*thepl.pllevel)/100;  } //dynamo bow bonus
				else if (!weapon_is_bare_hands) { thepl.pldam_elec_min = theitem.dam_elec_min + 6 * (100+5*thepl.pllevel)/100; thepl.pldam_elec_max = theitem.dam_elec_max + 14 * (100+5*thepl.pllevel)/100;  } //dynamo weapon bonus
			}
			
			// Unlike DYNAMO and APOTHECARY, BLOOD LUST and FOUL ONE add to the accumulated drain
			// range, so a weapon user with both feats gets both weapon bonuses.
			if ( thepl.playerfeats.Contains("BLOOD LUST") | thepl.playerfeats.Contains("blood lust") ) {
				if (theitem.item_class.Equals("ranged")) { thepl.pldam_drain_min = thepl.pldam_drain_min + 7 * (100+5*thepl.pllevel)/100; thepl.pldam_drain_max = thepl.pldam_drain_max + 18 * (100+5*thepl.pllevel)/100;  thepl.pllifesteal = thepl.pllifesteal + 3; } //blood lust bow bonus
				else if (!weapon_is_bare_hands) { thepl.pldam_drain_min = thepl.pldam_drain_min + 8 * (100+5*thepl.pllevel)/100; thepl.pldam_drain_max = thepl.pldam_drain_max + 24 * (100+5*thepl.pllevel)/100;  thepl.pllifesteal = thepl.pllifesteal + 5; } //blood lust weapon bonus
			}
			
			if ( thepl.playerfeats.Contains("FOUL ONE") | thepl.playerfeats.Contains("foul one") ) {
				if (theitem.item_class.Equals("ranged")) { thepl.pldam_drain_min = thepl.pldam_drain_min + 4 * (100+2*thepl.pllevel)/100; thepl.pldam_drain_max = thepl.pldam_drain_max + 9 * (100+3*thepl.pllevel)/100;  } //foul_one bow bonus
				else if (!weapon_is_bare_hands) { thepl.pldam_drain_min = thepl.pldam_drain_min + 4 * (100+2*thepl.pllevel)/100; thepl.pldam_drain_max = thepl.pldam_drain_max + 12 * (100+3*thepl.pllevel)/100;  } //foul_one weapon bonus
			}
			// Rebuilds poison from the weapon value plus the bonus, the same way as DYNAMO.
			// Example for a melee weapon at level 10: minimum + 3 * 130 / 100 = +3, and maximum +
			// 7 * 140 / 100 = +9.
			if ( thepl.playerfeats.Contains("APOTHECARY") | thepl.playerfeats.Contains("apothecary") ) {
				if (theitem.item_class.Equals("ranged")) { thepl.pldam_poison_min = theitem.dam_poison_min + 2 * (100+3*thepl.pllevel)/100; thepl.pldam_poison_max = theitem.dam_poison_max + 6 * (100+3*thepl.pllevel)/100;  } //apothecary bow bonus
				else if (!weapon_is_bare_hands) { thepl.pldam_poison_min = theitem.dam_poison_min + 3 * (100+3*thepl.pllevel)/100; thepl.pldam_poison_max = theitem.dam_poison_max + 7 * (100+4*thepl.pllevel)/100;  } //apothecary weapon bonus
			}
						
			  
			
			
			
			
			
			
			
	//offhand
            if ((has_weapon_offhand == true) && (thepl.playerequipmenttracker[(int)Equipslots_Enum.main].Equals("filled")) && (!weapon_is_bare_hands))        {
                // Reached only with an offhand-class item and a real main weapon. It adds stone
                // chance and damage, but no cut or stun.
                theitem = thepl.playerequipment[(int)Equipslots_Enum.off];
                calcstone = calcstone + theitem.stone_chance;
                calcslicemin = calcslicemin + theitem.dam_slice_min;
                calcslicemax = calcslicemax + theitem.dam_slice_max;
                calcpiercemin = calcpiercemin + theitem.dam_pierce_min;
                calcpiercemax = calcpiercemax + theitem.dam_pierce_max;
                calcbludgmin = calcbludgmin + theitem.dam_bludg_min;
                calcbludgmax = calcbludgmax + theitem.dam_bludg_max;
				
				diff_factor = diffy * 0.2f;
				if (calcstr > strreq) {
				//str skalierung der dmg erst thmw chapter2. but implementation stays without flair of specific ch. for now.
				//slice
				if (theitem.dam_slice_max > 1) {
					// Unlike the main weapon, the offhand's maximum is not multiplied. Instead, a
					// strength bonus computed from it is added, using the main weapon's
					// requirement held in strreq. Example: offhand slice maximum 10, requirement
					// 10, strength 14 and difficulty 0 add (int)(10 * 16 / 100) = 1.
					calcslicemax = calcslicemax + (int)((theitem.dam_slice_max * (float)(Mathf.Min(strreq, (calcstr - strreq)) * (4 - diff_factor)))/100);
					}
				//pierce
				if (theitem.dam_pierce_max > 1) {
					calcpiercemax = calcpiercemax + (int)((theitem.dam_pierce_max * (float)(Mathf.Min(strreq, (calcstr - strreq)) * (2 - diff_factor)))/100);
					}
				//bludg
				if (theitem.dam_bludg_max > 1) {	
					calcbludgmax = calcbludgmax + (int)((theitem.dam_bludg_max * (float)(Mathf.Min(strreq, (calcstr - strreq)) * (6 - diff_factor)))/100);
					}
				}

                thepl.pldam_fire_min = theitem.dam_fire_min + thepl.pldam_fire_min;
                thepl.pldam_fire_max = theitem.dam_fire_max + thepl.pldam_fire_max;
                thepl.pldam_cold_min = theitem.dam_cold_min + thepl.pldam_cold_min;
                thepl.pldam_cold_max = theitem.dam_cold_max + thepl.pldam_cold_max;
				thepl.pldam_cold_slow = theitem.dam_cold_slow + thepl.pldam_cold_slow;
                thepl.pldam_elec_min = theitem.dam_elec_min + thepl.pldam_elec_min;
                thepl.pldam_elec_max = theitem.dam_elec_max + thepl.pldam_elec_max;
                thepl.pldam_magic_min = theitem.dam_magic_min + thepl.pldam_magic_min;
                thepl.pldam_magic_max = theitem.dam_magic_max + thepl.pldam_magic_max;
                thepl.pldam_poison_min = theitem.dam_poison_min + thepl.pldam_poison_min;
                thepl.pldam_poison_max = theitem.dam_poison_max + thepl.pldam_poison_max;
                thepl.pldam_drain_min = theitem.dam_drain_min + thepl.pldam_drain_min;
                thepl.pldam_drain_max = theitem.dam_drain_max + thepl.pldam_drain_max;
            }
        }
		
        // Negative item chances can pull these below zero. The floor is applied once, after all
        // weapon contributions and before the values are stored.
        if (calcstun < 0)        {
            calcstun = 0;
        }
        if (calccut < 0)        {
            calccut = 0;
        }
        if (calcstone < 0)        {
            calcstone = 0;
        }
        thepl.plchancecut = calccut;
        thepl.plchancestun = calcstun;
        thepl.plchancestone = calcstone;


		
		//skill modification of weapon dmg
		if ((weapmaster_bonus > 0) && (thepl.playerequipmenttracker[(int)Equipslots_Enum.main].Equals("filled"))) {
			theitem = thepl.playerequipment[(int)Equipslots_Enum.main];
			if (!theitem.item_class.Equals("ranged")) {
				// Weapon master raises all six physical damage values by three quarters of the
				// skill value, in percent. It applies to any non-ranged main item, unarmed-class
				// items included, but not to an empty main slot. Example: skill 20 gives 15
				// percent, turning 20 into 23.
				int calcfactor = weapmaster_bonus*3/4;
				calcslicemin = calcslicemin * (100+calcfactor) / 100;
				calcslicemax = calcslicemax * (100+calcfactor) / 100;
				calcpiercemin = calcpiercemin * (100+calcfactor) / 100;
				calcpiercemax = calcpiercemax * (100+calcfactor) / 100;
				calcbludgmin = calcbludgmin * (100+calcfactor) / 100;
				calcbludgmax = calcbludgmax * (100+calcfactor) / 100;
			}
		}

}
		
		
        // Physical damage is final here. None of the chapter 3, resistance or item steps below
        // changes these values.
        thepl.pldam_slice_min = calcslicemin;
        thepl.pldam_slice_max = calcslicemax;
        thepl.pldam_pierce_min = calcpiercemin;
        thepl.pldam_pierce_max = calcpiercemax;
        thepl.pldam_bludg_min = calcbludgmin;
        thepl.pldam_bludg_max = calcbludgmax;

		
		
        // Crit starts from the base chance plus dex/2.5 minus 3; dex 15 adds 6 - 3 = 3 points. A
        // negative result is floored at 0 only after the item bonuses are added.
        calccrit = (int)(thepl.plchancecritbase + (float)(calcdex / 2.5f) - 3);
        // Every later step builds on these base values, so nothing from a previous call carries
        // over into the shared fields.
        calcspeed = thepl.plbasespeed;
        calcevade = thepl.plbaseevade;
        calchp = thepl.plbasehpmax;
        calcsp = thepl.plbasespmax;
        calchpreg = thepl.plbasehpregen;
        calcspreg = thepl.plbasespregen;
        calcreselec = thepl.plbasereselec;
        calcresfire = thepl.plbaseresfire;
        calcrescold = thepl.plbaserescold;
        calcresmagic = thepl.plbaseresmagic;
        calcrespoison = thepl.plbaserespoison;
        calcresdrain = thepl.plbaseresdrain;
        calcresstone = thepl.plbaseresstone;
        calcrescrit = thepl.plbaserescrit;
        calcressleep = thepl.plbaseressleep;
        calcresparal = thepl.plbaseresparal;
        calctohit = thepl.plbasetohit;
        calcacslice = thepl.plbaseAC_slice;
        calcacpierce = thepl.plbaseAC_pierce;
        calcacbludg = thepl.plbaseAC_bludg;
        calc_hpesc = 0;
        calc_spesc = 0;
		
				
//from penalities of ch3 from chapter 2. apply after most of the stats are calculated so that percentages come out right
		if (is_this_chapter3) {
			foreach (string str in deathpenalties) {
				// A health or mana penalty removes the larger of 5 points or 1 percent, never
				// going below 2: 300 becomes 295 and 1000 becomes 990. Repeated entries stack. The
				// other penalties subtract fixed amounts with their own floors, and the resistance
				// penalty touches only cold, fire, poison and electric.
				if (str.Equals("health")) { calchp = Mathf.Max(2, Mathf.Min(calchp - 5, Mathf.Max( (99*calchp/100), ((calchp/100)*99)) )); }
				else if (str.Equals("mana")) { calcsp = Mathf.Max(2, Mathf.Min(calcsp - 5, Mathf.Max( (99*calcsp/100), ((calcsp/100)*99)) )); }
				else if (str.Equals("speed")) { calcspeed = Mathf.Max(20, calcspeed - 2); }
				else if (str.Equals("accuracy")) { calctohit = Mathf.Max(20, calctohit - 3); }
				else if (str.Equals("crit hit chance")) { calccrit = Mathf.Max(1, calccrit - 1); }
				else if (str.Equals("armor class")) { calcacslice = Mathf.Max(0, calcacslice - 4); calcacpierce = Mathf.Max(0, calcacpierce - 4); calcacbludg = Mathf.Max(0, calcacbludg - 4);  }
				else if (str.Equals("resistance")) { calcrescold = Mathf.Max(0, calcrescold - 3);  calcresfire = Mathf.Max(0, calcresfire - 3);  calcrespoison = Mathf.Max(0, calcrespoison - 3);  calcreselec = Mathf.Max(0, calcreselec - 3);     }
			}
		}
		
		
		
//now: percentage stats
		endskillfactor = (int)( (0.56f - diffy*0.02f) * thepl.what_is_skill_prof(15, true) );
		// Endurance (skill 15) adds 0.56 per point to most resistances, 0.02 less for each
		// difficulty level. Dodge (skill 39) adds its full value to evasion further down.
		dodgeskillfactor = (int)( 1f * thepl.what_is_skill_prof(39, true) );
        // Each resistance also gets an attribute part of (attribute - 8) times a factor. That part
        // is capped at 38 minus difficulty but has no floor, so attributes below 8 subtract.
        // Example: dex 40 would give 32 * 1.3 = 41.6 fire, capped at 36 on difficulty 2. Magic,
        // drain, stone, crit, sleep and paralysis get no endurance part.
        calcreselec = (int)(calcreselec + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 0.7f)) + endskillfactor); //skill 15 endurance
        calcresfire = (int)(calcresfire + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 1.3f)) + endskillfactor); //skill 15 endurance
        calcrescold = (int)(calcrescold + Mathf.Min((float)(38-diffy), ((float)(calcstr - 8) * 1.3f)) + endskillfactor); //skill 15 endurance
        calcresmagic = (int)(calcresmagic + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 1.3f))); 
        calcrespoison = (int)(calcrespoison + Mathf.Min((float)(38-diffy), ((float)(calcstr - 8) * 1.5f))  + endskillfactor); //skill 15 endurance
        calcresdrain = (int)(calcresdrain + Mathf.Min((float)(38-diffy), ((float)(calcstr - 8) * 1.0f))); 
        calcresstone = (int)(calcresstone + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 1.5f))); 
        calcrescrit = (int)(calcrescrit + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 2f)));    //rescrit was not changed with endurance. but why not.
        calcressleep = (int)(calcressleep + Mathf.Min((float)(38-diffy), ((float)(calcstr - 8) * 1.0f))); 
        calcresparal = (int)(calcresparal + Mathf.Min((float)(38-diffy), ((float)(calcdex - 8) * 1.66f))); 
        
		//feats modifying resistances after the main bonus
		if ( thepl.playerfeats.Contains("FROST HANDS") | thepl.playerfeats.Contains("frost hands") ) { calcresfire = (int)( endskillfactor * 0.75f); }  //frost hands last res percentage boost override!
        // These feats overwrite the resistance built so far, throwing away the base, attribute and
        // endurance parts. Item resistances applied later still raise the value from this new
        // starting point. FROST HANDS, just above, keeps three quarters of the endurance part as
        // its fire value.
        if ( (thepl.playerfeats.Contains("DRAGON BLOOD") | thepl.playerfeats.Contains("dragon blood") | thepl.playerfeats.Contains("ZOMOK APPRENTICE"))) { calcrescold = 0; } //dragon blood last res percentage boost override!
        if ( (thepl.playerfeats.Contains("DYNAMO") | thepl.playerfeats.Contains("dynamo"))) { calcresmagic = 0; } //dynamo last res percentage boost override!
        // NODEMASTER halves poison resistance, including the attribute and endurance parts.
        if ( (thepl.playerfeats.Contains("NODEMASTER") | thepl.playerfeats.Contains("nodemaster"))) { calcrespoison = calcrespoison / 2; } //nodemaster last res percentage boost override!
        if ( (thepl.playerfeats.Contains("DISPLACED") | thepl.playerfeats.Contains("displaced"))) { calcresfire = 0; calcresmagic = 0; calcrescold = 0; calcreselec = 0; } //displaced last res percentage boost override!  
        if ( (thepl.playerfeats.Contains("DARK LORD") | thepl.playerfeats.Contains("dark lord"))) { calcresdrain = 0; } //dark lord last res percentage boost override!		
		
//dodge
        calcevade = calcevade + dodgeskillfactor;
		// Evasion penalties are applied after the dodge skill: 3 points each, with a floor of 10.
		if (is_this_chapter3) {
			foreach (string str in deathpenalties) {
				if (str.Equals("evasion")) { calcevade = Mathf.Max(10, calcevade - 3); }
			}
		}
        // Sets the evasion built so far to 0. Item evasion, the dex part and the final floor of 20
        // still apply afterwards.
        if ( (thepl.playerfeats.Contains("JUGGERNAUGHT") | thepl.playerfeats.Contains("juggernaught"))) { calcevade = 0; } //juggernaught last evade percentage boost override!


//a global is_this_chapter3 factor. no scaling factors before ch3 were implemented
	
		if (is_this_chapter3) {
//chapter3 scaling stuff
//desired behaviour: 100 additional evasion beyond 350: counts only half. additional 50 evasion then counts also just once. additional 50 evasion counts again 2/3. etc
			if (calcevade > 350) {
				// Evasion beyond 350 is compressed in 50-point bands: the first band counts 2/3,
				// the next 1/2, then 1/3 and so on down to 1/7, and everything beyond 700 counts
				// 1/8. Each band is rounded down separately. Example: 450 gives 350 + 33 + 25 =
				// 408.
				int points_done = 350; int finalfactor =0;
				if (calcevade > 700) { finalfactor = calcevade - 700; points_done = points_done + (finalfactor/8); } //50% evade. should normally be unreachable
				if (calcevade > 650) { finalfactor = Mathf.Min(50, calcevade - 650); points_done = points_done + (finalfactor/7);} 
				if (calcevade > 600) { finalfactor = Mathf.Min(50, calcevade - 600); points_done = points_done + (finalfactor/6);}
				if (calcevade > 550) { finalfactor = Mathf.Min(50, calcevade - 550); points_done = points_done + (finalfactor/5);}
				if (calcevade > 500) { finalfactor = Mathf.Min(50, calcevade - 500); points_done = points_done + (finalfactor/4);}
				if (calcevade > 450) { finalfactor = Mathf.Min(50, calcevade - 450); points_done = points_done + (finalfactor/3);}
				if (calcevade > 400) { finalfactor = Mathf.Min(50, calcevade - 400); points_done = points_done + (finalfactor/2);}
				if (calcevade > 350) { finalfactor = Mathf.Min(50, calcevade - 350); points_done = points_done + (finalfactor*2/3);}
				// Item evasion and the dex part are added later, so they are not compressed.
				calcevade = points_done;
			}
			//same for speed
//desired behaviour: 100 additional speed beyond 125: counts only half. additional 300 speed then counts also just 1/10. additional 100 speed counts again 1/8. etc
//original max: 1480
			if (calcspeed > 125) {
				// Speed beyond 125 is compressed the same way with wider bands. 125 to 200 counts
				// 2/3, the 50-point bands from 200 to 500 count 1/2 down to 1/7, 500 to 700 counts
				// 1/8, 700 to 1000 counts 1/10, and anything beyond counts 1/15. Example: 250
				// gives 125 + 50 + 25 = 200.
				int points_done = 125; int finalfactor =0;
				if (calcspeed > 1000) { finalfactor = calcspeed - 1000; points_done = points_done + (finalfactor/15); } //6.66% they should actually never reach.
				if (calcspeed > 700) { finalfactor = Mathf.Min(300, calcspeed - 700); points_done = points_done + (finalfactor/10);} //10% although it's ultra high to have so much bonus only from boots
				if (calcspeed > 500) { finalfactor = Mathf.Min(200, calcspeed - 500); points_done = points_done + (finalfactor/8);}
				if (calcspeed > 450) { finalfactor = Mathf.Min(50, calcspeed - 450); points_done = points_done + (finalfactor/7);}
				if (calcspeed > 400) { finalfactor = Mathf.Min(50, calcspeed - 400); points_done = points_done + (finalfactor/6);}
				if (calcspeed > 350) { finalfactor = Mathf.Min(50, calcspeed - 350); points_done = points_done + (finalfactor/5);}
				if (calcspeed > 300) { finalfactor = Mathf.Min(50, calcspeed - 300); points_done = points_done + (finalfactor/4);}
				if (calcspeed > 250) { finalfactor = Mathf.Min(50, calcspeed - 250); points_done = points_done + (finalfactor/3);}
				if (calcspeed > 200) { finalfactor = Mathf.Min(50, calcspeed - 200); points_done = points_done + (finalfactor/2);}
				if (calcspeed > 125) { finalfactor = Mathf.Min(75, calcspeed - 125); points_done = points_done + (finalfactor*2/3);}
				// Item speed, the strength maluses and the dex part come after this, so they are
				// not compressed.
				calcspeed = points_done;
			}
			

			//resistances
			
			calcresfire = capped_resistance(calcresfire);
			// The resistance bands apply here, before item resistances, so items can still lift a
			// value above 87. Only the final store clamps to 100, or 99 for crit.
			calcreselec = capped_resistance(calcreselec);
			calcrescold = capped_resistance(calcrescold);
			calcresmagic = capped_resistance(calcresmagic);
			calcrespoison = capped_resistance(calcrespoison);
			calcresdrain = capped_resistance(calcresdrain);
			calcresstone = capped_resistance(calcresstone);
			calcrescrit = capped_resistance(calcrescrit);
			calcressleep = capped_resistance(calcressleep);
			calcresparal = capped_resistance(calcresparal);
			
		}
		
		
       //from here: item-related stats (and in the item boosting, they may lower already calculated primary_attributes, as nailed reqs for now. but down below the value is protected from going deeply below 20. also one has to recalculate dependent stats after. eg. when artificially lowering strength. so take care if hacking this)_ 

        for (int i = 0; i < 12; i++) {
            // An empty slot adds nothing, except that an empty main slot takes the else branch
            // below for unarmed accuracy.
            if (thepl.playerequipmenttracker[i].Equals("filled")) {
                theitem = thepl.playerequipment[i];
				str_req_here = theitem.str_req;
				dex_req_here = theitem.dex_req;
				
             
				//speed malus of iron equipment. thresholds: req 7-8 -> slowdown of 3, then 4 under req is another 3, then 5 under req to 3,... -> malus max -15
				if (calcstr < str_req_here) {
					// This strength-requirement penalty applies to every filled slot, offhand
					// included. For a deficit d it costs 3d plus the positive terms among (d-1),
					// (d-2), (d-3) and (d-4): d = 1 costs 3, d = 2 costs 7, d = 3 costs 12 and d =
					// 5 costs 25. Speed is floored at 20 after each item, and each heavy item
					// takes its own penalty.
					calcspeed = Mathf.Max(20, calcspeed -3*(str_req_here - calcstr) -Mathf.Max(0, str_req_here - calcstr -1) -Mathf.Max(0, str_req_here - calcstr -2) -Mathf.Max(0, str_req_here - calcstr -3) -Mathf.Max(0, str_req_here - calcstr -4));
				}
				
				
                // Armor elemental damage comes only from neck, head, chest, hands, ring2 and feet.
                // Only electric, magic, poison and fire with a positive maximum are added; cold
                // and drain are not added from these slots.
                if ((i == (int)Equipslots_Enum.neck) | (i == (int)Equipslots_Enum.head) | (i == (int)Equipslots_Enum.chest) | (i == (int)Equipslots_Enum.hands) | (i == (int)Equipslots_Enum.ring2) | (i == (int)Equipslots_Enum.feet)) //elemental dmg should work from weapon or from armor. but not from shield, helm, or bracers: that is restricted to weapons.
                {
					if (theitem.dam_elec_max > 0) {
						thepl.pldam_elec_min = theitem.dam_elec_min + thepl.pldam_elec_min;
						thepl.pldam_elec_max = theitem.dam_elec_max + thepl.pldam_elec_max;
					}					
					if (theitem.dam_magic_max > 0) {
						thepl.pldam_magic_min = theitem.dam_magic_min + thepl.pldam_magic_min;
						thepl.pldam_magic_max = theitem.dam_magic_max + thepl.pldam_magic_max;
					}					
					if (theitem.dam_poison_max > 0) {
						thepl.pldam_poison_min = theitem.dam_poison_min + thepl.pldam_poison_min;
						thepl.pldam_poison_max = theitem.dam_poison_max + thepl.pldam_poison_max;
					}					
					if (theitem.dam_fire_max > 0) {
						thepl.pldam_fire_min = theitem.dam_fire_min + thepl.pldam_fire_min;
						thepl.pldam_fire_max = theitem.dam_fire_max + thepl.pldam_fire_max;
					}
				}
				
				// Unlike the attribute pass, an offhand-class item gives these bonuses even with
				// bare hands. Shields count as well, and every non-offhand slot always counts.
				if ( !(i == (int)Equipslots_Enum.off) | (theitem.item_class.Equals("shield")) |
				(theitem.item_class.Equals("offhand"))
				) {
                itemfactor = theitem.speed_plus;
                if (itemfactor != 0)                {
                    calcspeed = calcspeed + itemfactor;
                }
                // hp_boost and sp_boost are summed as percentages and applied to max hp and sp
                // after the loop.
                itemfactor = theitem.hp_boost;
                if (itemfactor != 0)                {
                    calc_hpesc = calc_hpesc + itemfactor;
                }
                itemfactor = theitem.sp_boost;
                if (itemfactor != 0)                {
                    calc_spesc = calc_spesc + itemfactor;
                }
                itemfactor = theitem.hp_regboost;
                if (itemfactor != 0)                {
                    // Regeneration boosts are multiplied by 100 before adding, the same scale as
                    // the floors of 100 and 200 used later.
                    calchpreg = calchpreg + (100 * itemfactor);
                }
                itemfactor = theitem.sp_regboost;
                if (itemfactor != 0)                {
                    calcspreg = calcspreg + (100 * itemfactor);
                }
                itemfactor = theitem.res_elec;
                if (itemfactor != 0)                {
                    // Item resistances combine multiplicatively on the remaining share. Example:
                    // 40 with a 50 item gives 100 - 60 * 50 / 100 = 70, and two 50 items from 0
                    // give 50 and then 75. Negative item values lower the resistance.
                    calcreselec = 100 - ((100 - calcreselec) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_fire;
                if (itemfactor != 0)                {
                    calcresfire = 100 - ((100 - calcresfire) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_cold;
                if (itemfactor != 0)                {
                    calcrescold = 100 - ((100 - calcrescold) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_magic;
                if (itemfactor != 0)                {
                    calcresmagic = 100 - ((100 - calcresmagic) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_poison;
                if (itemfactor != 0)                {
                    calcrespoison = 100 - ((100 - calcrespoison) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_drain;
                if (itemfactor != 0)                {
                    calcresdrain = 100 - ((100 - calcresdrain) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_stone;
                if (itemfactor != 0)                {
                    calcresstone = 100 - ((100 - calcresstone) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_crit;
                if (itemfactor != 0)                {
                    calcrescrit = 100 - ((100 - calcrescrit) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_sleep;
                if (itemfactor != 0)                {
                    calcressleep = 100 - ((100 - calcressleep) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.res_paral;
                if (itemfactor != 0)                {
                    calcresparal = 100 - ((100 - calcresparal) * (100 - itemfactor) / 100);
                }
                itemfactor = theitem.crit_chance;
                if (itemfactor != 0)                {
                    calccrit = calccrit + itemfactor;
                }
                itemfactor = theitem.hit_boost;
                if (itemfactor != 0)                {
                    calctohit = calctohit + itemfactor;
                }
                itemfactor = theitem.undead_boost;
                if (itemfactor != 0)                {
                    calcundead = calcundead + itemfactor;
                }
				
				
				//boosts hitchance for weapons -> their weapon skill
                if (i == (int)Equipslots_Enum.main)
				{
					if (!weapon_is_bare_hands) {
						// The main item's class string is looked up as a skill name, and that
						// skill's proficiency is added to accuracy.
						int weaponskill_numb = DM.GetComponent<SkillReferencer>().quick_skillnamelookup.IndexOf(theitem.item_class);   //for now, the item class is equal to the skillname
						calctohit = calctohit + thepl.what_is_skill_prof(weaponskill_numb, true);
					}
					else {  //unarmed effect
						// An unarmed-class item in main gets 1.5 times the unarmed skill, the same
						// as an empty main slot in the else branch below.
						calctohit = calctohit + (int)(1.5f * thepl.what_is_skill_prof(1, true));
					}
                    if (calcdex < dex_req_here) {
						// Each missing dexterity point costs 15 accuracy, plus 5 more for each
						// point beyond the first, second, third and fourth: d = 1 costs 15, d = 2
						// costs 35 and d = 3 costs 60. The Max keeps at least a third of the
						// accuracy from before the penalty.
						calctohit =  Mathf.Max(calctohit/3, calctohit - 15*(dex_req_here-calcdex)  -5*Mathf.Max(0, dex_req_here-calcdex-1)  -5*Mathf.Max(0, dex_req_here-calcdex-2) - 5*Mathf.Max(0, dex_req_here-calcdex-3) - 5*Mathf.Max(0, dex_req_here-calcdex-4));
					}
                }
			
			 
                // Per-kill gains start from the feat values set at the top and sum over all
                // counted items.
                itemfactor = theitem.hp_perkill;
                if (itemfactor != 0)                {
                    calchpperkill = calchpperkill + itemfactor;
                }
                itemfactor = theitem.sp_perkill;
                if (itemfactor != 0)                {
                    calcspperkill = calcspperkill + itemfactor;
                }
                itemfactor = theitem.speed_perkill;
                if (itemfactor != 0)                {
                    calcspeedperkill = calcspeedperkill + itemfactor;
                }

                itemfactor = theitem.AC_slice;
                if (itemfactor != 0)                {
                    calcacslice = calcacslice + itemfactor;
                }
                itemfactor = theitem.AC_pierce;
                if (itemfactor != 0)                {
                    calcacpierce = calcacpierce + itemfactor;
                }
                itemfactor = theitem.AC_bludg;
                if (itemfactor != 0)                {
                    calcacbludg = calcacbludg + itemfactor;
                }
				
				
				//malus on equipment due to low attributes not yet deactivated by researched prestige class feat "overcome prejudice"
				overcome_penalties_factor_str = 0;
				overcome_penalties_factor_dex = 0;
				
				// Requirements of 0 or 1 leave the factor at 0. Example: strength 15 against
				// requirement 10 gives 1500 / 10 - 100 = 50, which halves the speed malus;
				// strength 20 or more removes it completely.
				if (str_req_here > 1) {
					overcome_penalties_factor_str = Mathf.Min(100, Mathf.Max(0, (calcstr*100 / str_req_here) - 100));
				}
				if (dex_req_here > 1) {
					overcome_penalties_factor_dex = Mathf.Min(100, Mathf.Max(0, (calcdex*100 / dex_req_here) - 100));
				}
				
				
                itemfactor = theitem.evade_plus; 
                if (itemfactor > 0) {
                    calcevade = calcevade + itemfactor;
                }
				else if (itemfactor < 0) {
					bool malus_remove;  malus_remove =false;
					// The evasion malus is skipped entirely when the item's type, looked up by
					// item_ID in item_ref, has any special boost containing evade@-. Otherwise
					// dexterity reduces it: -20 with factor 50 gives -20 * 50 / 100 = -10.
					for (int effi = 0; effi < item_ref.itemtypes[theitem.item_ID].special_boosts.Count; effi++) {
						if (item_ref.itemtypes[theitem.item_ID].special_boosts[effi].Contains("evade@-")) { //string addition extra in case it comes with a statement
							malus_remove = true;
							}
					}
					if (!malus_remove) { calcevade = calcevade + itemfactor*(100-overcome_penalties_factor_dex)/100; }
				}
				
                itemfactor = theitem.speed_malus;  
                if (itemfactor > 0) {
					bool malus_remove; malus_remove =false;
					for (int effi = 0; effi < item_ref.itemtypes[theitem.item_ID].special_boosts.Count; effi++) {
						if (item_ref.itemtypes[theitem.item_ID].special_boosts[effi].Contains("speed@-")) { //string addition extra in case it comes with a statement
							malus_remove = true;
							}
					}
					// The speed malus works the same way, using strength and the speed@- marker: a
					// malus of 10 with factor 50 slows by 5.
					if (!malus_remove) { calcspeed = calcspeed - itemfactor* (100 - overcome_penalties_factor_str)/100; }
                }
				else if (itemfactor < 0) {
                    // A negative speed_malus is subtracted, so it raises speed by its size,
                    // without any requirement factor.
                    calcspeed = calcspeed - itemfactor; //here due to positive effect(s), a malus becomes a speedup. yet it is not done with the helmet, etc ...
				}
                }
            }

				else if (i == (int)Equipslots_Enum.main) {   //unarmed boosts hitchance by 1.5* unarmed skill
					// An empty main slot reaches this branch and gets 1.5 times the unarmed skill
					// as accuracy, the same as an unarmed-class item.
					calctohit = calctohit + (int)(1.5f * thepl.what_is_skill_prof(1, true));
				}
				
				
				

        }


		//overall resist changes due to some feats
			if ( thepl.playerfeats.Contains("BOOKWORM") | thepl.playerfeats.Contains("bookworm") ) { calcrescrit = Mathf.Max(0, Mathf.Min(  calcrescrit*75/100 , calcrescrit - 10));  } 
			// BOOKWORM and APOTHECARY cut the resistance by the larger of 25 percent or 10 points,
			// with a floor of 0: 60 becomes 45 and 30 becomes 20.
			if ( thepl.playerfeats.Contains("APOTHECARY") | thepl.playerfeats.Contains("apothecary") ) { calcresfire = Mathf.Max(0, Mathf.Min(  calcresfire*75/100 , calcresfire - 10));  } 
			// These run after the item loop, so they also scale the regeneration and resistances
			// that came from items.
			if ( thepl.playerfeats.Contains("AEDUI SENATOR") ) { calcspreg = calcspreg/5;  } 
			if ( thepl.playerfeats.Contains("SYMBIANT") ) { calcrescrit = calcrescrit/2;  calcresparal = calcresparal/2;  calcrespoison = calcrespoison/2;  } 
			
		//percentage-boost due to health and mana increases from additive gear
        calchp = calchp * (100 + calc_hpesc) / 100;
        calcsp = calcsp * (100 + calc_spesc) / 100;
        if (calccrit < 0)        {
            calccrit = 0;
        }
        // Crit is stored here, so the dex increases below do not affect it.
        thepl.plchancecritreal = calccrit;

		//post-additive increases for skills
        calcacslice = (int)(calcacslice + ((calcdex - 8) * 0.67f));
        calcacpierce = (int)(calcacpierce + ((calcdex - 8) * 0.34f));
        calcacbludg = (int)(calcacbludg + ((calcdex - 8) * 1.0f));
        calcspeed = (int)(calcspeed + ((calcdex - 10) * 0.4f));
        calcevade = (int)(calcevade + ((calcdex - 10) * 2.0f));
        calctohit = (int)(calctohit + ((calcdex - 9) * 2.2f));
		
		//minimum values
        if (calcspeed < 5)        {
            // The floor of 5 keeps calcspeed positive for the attack speed division below. The
            // stored speed is floored again at 20.
            calcspeed = 5;
        }
        if (calcevade < 5)        {
            // These intermediate floors are superseded where the store step is stricter: it uses
            // 20 for speed, evasion and accuracy and 200 for both regeneration values.
            calcevade = 5;
        }
        if (calchp < 2)        {
            calchp = 2;
        }
        if (calcsp < 0)        {
            calcsp = 0;
        }
        if (calchpreg < 100)        {
            calchpreg = 100;
        }
        if (calcspreg < 0)        {
            calcspreg = 0;
        }
        if (calctohit < 5)        {
            calctohit = 5;
        }

        thepl.plrealspeed = Mathf.Max(20, calcspeed);
        thepl.plrealevade = Mathf.Max(20, calcevade);
        thepl.plhpmax = Mathf.Max(1, calchp);
        thepl.plspmax = Mathf.Max(0, calcsp);
        thepl.plhpregen = Mathf.Max(200, calchpreg);
        thepl.plspregen = Mathf.Max(200, calcspreg);
        thepl.plrealreselec = Mathf.Max(0, Mathf.Min(100, calcreselec));
        thepl.plrealresfire = Mathf.Max(0, Mathf.Min(100, calcresfire));
        thepl.plrealrescold = Mathf.Max(0, Mathf.Min(100, calcrescold));
        thepl.plrealresmagic = Mathf.Max(0, Mathf.Min(100, calcresmagic));
        thepl.plrealrespoison = Mathf.Max(0, Mathf.Min(100, calcrespoison));
        thepl.plrealresdrain = Mathf.Max(0, Mathf.Min(100, calcresdrain));
        thepl.plrealresstone = Mathf.Max(0, Mathf.Min(100, calcresstone));
        // Crit resistance stops at 99, while the other resistances may reach 100.
        thepl.plrealrescrit = Mathf.Max(0, Mathf.Min(99, calcrescrit));
        thepl.plrealressleep = Mathf.Max(0, Mathf.Min(100, calcressleep));
        thepl.plrealresparal = Mathf.Max(0, Mathf.Min(100, calcresparal));
        thepl.plrealtohit = Mathf.Max(20, calctohit);
        thepl.plhpperkill = calchpperkill;
        thepl.plspperkill = calcspperkill;
        thepl.plspeedperkill = calcspeedperkill;
        thepl.plAC_slice = Mathf.Max(0, calcacslice);
        thepl.plAC_pierce = Mathf.Max(0, calcacpierce);
        thepl.plAC_bludg = Mathf.Max(0, calcacbludg);
        // Stored without a clamp; the feat check just below may then override it with 0.
        thepl.plrealundead_boost = calcundead;
		
//some feats take undead boost away
		if ( thepl.playerfeats.Contains("BLOOD LUST") | thepl.playerfeats.Contains("blood lust") | thepl.playerfeats.Contains("FOUL ONE") | thepl.playerfeats.Contains("foul one") ) { thepl.plrealundead_boost = 0;} //blood lust unarmed bonus (as well as foul one) removes undead effects		
		
		
//prevent more current hp/sp than max
        if (thepl.plhp > calchp)        {
            // Current hp and sp are clipped to the new maxima, for example after gear is removed.
            // They are not raised when a maximum grows.
            thepl.plhp = calchp;
        }
        if (thepl.plsp > calcsp)        {
            thepl.plsp = calcsp;
        }
		
//most complex stats: depending on percentage-boosted speed
        int calculation;
        {
            if (weapon_is_bare_hands)            {
                // Bare hands give an interval of 10000 / speed, so speed 100 gives 100. Unlike the
                // weapon case, this value is not floored at 20.
                calculation = (10000 / calcspeed);
                thepl.plattackspeed = calculation;
            }
            else                {
                theitem = thepl.playerequipment[(int)Equipslots_Enum.main];
                calculation = theitem.basespeed;
                // A weapon uses its base speed plus the base speed of an offhand-class item. The
                // sum is scaled by 100 / speed and floored at 20: 120 + 40 at speed 125 gives 160
                // * 100 / 125 = 128.
                if ((thepl.playerequipmenttracker[(int)Equipslots_Enum.off].Equals("filled")) && (thepl.playerequipment[(int)Equipslots_Enum.off].item_class.Equals("offhand")))                {
                    calculation = calculation + thepl.playerequipment[(int)Equipslots_Enum.off].basespeed;
                }
                // This uses calcspeed after its floor of 5, not the stored speed floored at 20, so
                // a speed between 5 and 20 gives a longer interval than the stored speed suggests.
                calculation = (calculation * 100 / calcspeed);
                thepl.plattackspeed = Mathf.Max(20, calculation);
            }

            calcrange = 1;
            if (weapon_is_bare_hands)
            { }
            else            {
                theitem = thepl.playerequipment[(int)Equipslots_Enum.main];
                // Range comes from the main weapon with a floor of 1. Bare hands, including an
                // unarmed-class item, always get range 1.
                calcrange = theitem.range;
                if (calcrange < 1)                {
                    calcrange = 1;
                }
            }
            thepl.plattackrange = calcrange;
        }
    }

	
	
	
	
    /// <summary>
    /// Fills the name and short name lists with the same 22 classes in the same order, so an index
    /// means the same class in both and in expuplift_for_playerclasses. A new class has to be added
    /// at the same position in all three lists.
    /// </summary>
    void initiate_classnames() {

        shortnames_for_playerclasses = new List<string>();
        names_for_playerclasses = new List<string>();
        //3 standard lines
        names_for_playerclasses.Add("fighter");
        names_for_playerclasses.Add("barbarian");
        names_for_playerclasses.Add("ranger");
        names_for_playerclasses.Add("archer");
        names_for_playerclasses.Add("rogue");
        names_for_playerclasses.Add("monk");
        names_for_playerclasses.Add("cleric");
        names_for_playerclasses.Add("mage");
        names_for_playerclasses.Add("druid");
        //hybridisations
        names_for_playerclasses.Add("warrior");
        names_for_playerclasses.Add("knight");
        names_for_playerclasses.Add("samurai");
        names_for_playerclasses.Add("berserker");
        names_for_playerclasses.Add("marksman");
        names_for_playerclasses.Add("assassin");
        names_for_playerclasses.Add("priest");
        names_for_playerclasses.Add("exorcist");
        names_for_playerclasses.Add("geomancer");
        names_for_playerclasses.Add("wizard");
        names_for_playerclasses.Add("warlock");
		
//prestige classes
        names_for_playerclasses.Add("bard");
        names_for_playerclasses.Add("archmage");




        // The short names follow the order of the full names above, group by group.
        shortnames_for_playerclasses.Add("fi");
        shortnames_for_playerclasses.Add("ba");
        shortnames_for_playerclasses.Add("ra");
        shortnames_for_playerclasses.Add("ar");
        shortnames_for_playerclasses.Add("ro");
        shortnames_for_playerclasses.Add("mo");
        shortnames_for_playerclasses.Add("cl");
        shortnames_for_playerclasses.Add("ma");
        shortnames_for_playerclasses.Add("dr");

        shortnames_for_playerclasses.Add("wa");
        shortnames_for_playerclasses.Add("kn");
        shortnames_for_playerclasses.Add("sa");
        shortnames_for_playerclasses.Add("be");
        shortnames_for_playerclasses.Add("mm");
        shortnames_for_playerclasses.Add("as");
        shortnames_for_playerclasses.Add("pr");
        shortnames_for_playerclasses.Add("ex");
        shortnames_for_playerclasses.Add("ge");
        shortnames_for_playerclasses.Add("wi");
        shortnames_for_playerclasses.Add("wl");

        shortnames_for_playerclasses.Add("bd");
        shortnames_for_playerclasses.Add("am");

    }



    /// <summary>
    /// One integer per class in the order of names_for_playerclasses, 22 entries in all.
    /// </summary>
    void initiate_classexprates() {

        expuplift_for_playerclasses = new List<int>();
        expuplift_for_playerclasses.Add(115);
        expuplift_for_playerclasses.Add(114);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(115);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(117);
        expuplift_for_playerclasses.Add(118);
        expuplift_for_playerclasses.Add(117);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(118);
        expuplift_for_playerclasses.Add(118);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(117);
        expuplift_for_playerclasses.Add(118);
        expuplift_for_playerclasses.Add(119);
        expuplift_for_playerclasses.Add(119);
        expuplift_for_playerclasses.Add(118);
        expuplift_for_playerclasses.Add(120);
        expuplift_for_playerclasses.Add(120);
        expuplift_for_playerclasses.Add(116);
        expuplift_for_playerclasses.Add(122);

    }



    /// <summary>
    /// Must run once before any stat calculation, after DM and SceneMgr are assigned, because it
    /// fetches components from both. A second call replaces the party and player list with new
    /// ones.
    /// </summary>
    public void initiate_my_stuff() {
        initiate_classnames();
        initiate_classexprates();


        // calculate_playerstats needs item_ref for the special-boost lookup on item maluses.
        item_ref = DM.GetComponent<ItemReferencer>();

        party_data = new Partyclass();
        player_data = new List<Playerclass>();
        party_data.DM = this.DM;
        // The party holds a reference to this same list, so the six players added below are also
        // visible through party_data.players.
        party_data.players = player_data;
        party_data.skill_ref = DM.GetComponent<SkillReferencer>();    //to initiate content
        party_data.spell_ref = DM.GetComponent<SpellReferencer>();    //to initiate content
        party_data.map_ref = DM.GetComponent<MapData>();    //to read out active map information
		party_data.Popup_Mgr = SceneMgr.GetComponent<PopupManager>();   //to mask events with popups
        party_data.quest_ref = DM.GetComponent<QuestReferencer>();    //to pull quests 
        party_data.set_party_defaults();


        // Six entries are always created and initialized, so indexes 0 to 5 are valid for
        // calculate_playerstats even before any character joins.
        for (int i = 0; i < 6; i++)        {
            Playerclass toadd = new Playerclass();
            toadd.initiate_playerstuff();
            player_data.Add(toadd);    //will be empty until some character is actually added to the party
        }

		// Called only after the six entries are in the shared list.
		party_data.resetalldailyskills();

        lastpltocastunlock = -1;


//ugly for now: some temporary information when opening a treasure chest or door
        chestordoor_type = "neither";
        // The type starts as neither and both positions start at -1, until a chest or door is
        // opened.
        chestordoor_posx = -1;
        chestordoor_posy = -1;
    }

	
	
	
    /// <summary>
    /// Start and Update are empty, so the component does no setup on its own; initialization
    /// happens only through initiate_my_stuff.
    /// </summary>
    void Start() {

    }
    void Update() {




    }
	
}
