/*
 * Holds the table of weapon actions and chooses which action each player uses as their at-will
 * attack. initiate_my_stuff caches the item and skill components and the shared player list. It
 * then builds the action table, a name lookup that runs parallel to it, and the unarmed action and
 * proficiency lists; every other method relies on that having run. set_atwillaction_to_id and
 * reset_atwillaction_to_best both read the player's main equipment slot. An empty slot or an
 * "unarmed"-class item counts as bare hands (weapon ID -1), and both methods write the weapon ID,
 * action name and action index onto the player. The reset path gets its index from
 * max_weaponaction_for_pl, which compares the player's skill proficiency against a requirement per
 * action.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponactionsReferencer : MonoBehaviour 
{
	/// <summary>
	/// Action names available with bare hands, indexed by the at-will action ID;
	/// initiate_weaponactions_data replaces whatever the Inspector held.
	/// </summary>
	public List<string> weaponactions_for_unarmed;
	/// <summary>
	/// Proficiency needed for each entry of weaponactions_for_unarmed at the same position, so both
	/// lists must stay the same length and order.
	/// </summary>
	public List<int> weaponactions_prof_req_for_unarmed;


	public Gamedata DM;
	ItemReferencer item_ref;
	SkillReferencer skill_ref;
	/// <summary>
	/// The same list object as Gamedata.player_data, so writes through it change the players that
	/// Gamedata holds; indexed by the pl argument.
	/// </summary>
	List<Playerclass> players;

	/// <summary>
	/// Every defined action; its positions match weaponactions_quicknamelookup one for one.
	/// </summary>
	[HideInInspector]
	public List<Weaponactionclass> weaponactions_data = new List<Weaponactionclass>();
	/// <summary>
	/// Action names only, in the same order as weaponactions_data, so the index of a name here is
	/// the index of its data entry.
	/// </summary>
	[HideInInspector]
	public List<string> weaponactions_quicknamelookup = new List<string>();




	/// <summary>
	/// Linear search by exact, case-sensitive name. On a miss it logs an error and returns -1 if
	/// give_minus1_if_error is set, otherwise 0, which is PUNCH because PUNCH is added first to the
	/// table. If a name were listed twice, IndexOf would return the first.
	/// </summary>
	public int index_of_weaponaction(string waname, bool give_minus1_if_error)
	{
		if (weaponactions_quicknamelookup.Contains(waname))
		{
			return weaponactions_quicknamelookup.IndexOf(waname);
		} else {
			if (give_minus1_if_error)
			{
				Debug.LogError("invalid weaponactionname: "+waname+". using -1 return");
				return -1;
			} else {
				Debug.LogError("invalid weaponactionname: "+waname+". using PUNCH");
				return 0;
			}
		}
	}


	/// <summary>
	/// Sets the player's at-will action to position id in the list of actions their current weapon
	/// offers, or in the unarmed list. An out-of-range id only logs an error.
	/// </summary>
	public void set_atwillaction_to_id(int pl, int id)
	{
		int sp;
		bool is_unarmed = false;

		// Anything other than the exact string "filled" in the tracker counts as an empty slot and
		// falls to the unarmed branch.
		if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled"))
		{
			// An equipped item of class "unarmed" is handled like an empty hand and uses the
			// unarmed list, not the item's own actions.
			if (players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class.Equals("unarmed"))
			{
				is_unarmed = true;
			} else {
				sp = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID; // get the weapon ID
				// The weapon ID is written before id is checked. If id is rejected, the player
				// keeps the new weapon ID but the previous name and action ID.
				players[pl].platwillaction_weaponid = sp;

				if (item_ref.itemtypes[sp].weaponactions.Count > id)
				{
					players[pl].platwillaction_name = item_ref.itemtypes[sp].weaponactions[id]+string.Empty;
					players[pl].platwillaction_actionid = id;
				} else {
					Debug.LogError("invalid new weaponaction id "+id+" for item "+sp);
				}
			}
		} else {
			is_unarmed = true;
		}

		if (is_unarmed)
		{
			// -1 is the weapon ID that max_weaponaction_for_pl reads as bare hands.
			sp = -1;
			players[pl].platwillaction_weaponid = sp;

			if (weaponactions_for_unarmed.Count > id)
			{
				players[pl].platwillaction_name = weaponactions_for_unarmed[id]+string.Empty;
				players[pl].platwillaction_actionid = id;
			} else {
				Debug.LogError("invalid new weaponaction id "+id+" for unarmed");
			}
		}
	}


	/// <summary>
	/// Same slot logic as set_atwillaction_to_id, but the action index comes from
	/// max_weaponaction_for_pl, so the player gets the last action their proficiency allows.
	/// </summary>
	public void reset_atwillaction_to_best(int pl)
	{
		int sp;
		bool is_unarmed = false;

		if (players[pl].playerequipmenttracker[(int)Gamedata.Equipslots_Enum.main].Equals("filled"))
		{
			if (players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_class.Equals("unarmed"))
			{
				is_unarmed = true;
			} else {
				sp = players[pl].playerequipment[(int)Gamedata.Equipslots_Enum.main].item_ID; // get the weapon ID
				players[pl].platwillaction_weaponid = sp;

				// The returned index is used on the item's weaponactions list with no range check,
				// so each requirement list must be no longer than its matching action list.
				int new_will = max_weaponaction_for_pl(pl, sp);
				players[pl].platwillaction_name = item_ref.itemtypes[sp].weaponactions[new_will]+string.Empty;
				players[pl].platwillaction_actionid = new_will;
			}
		} else {
			is_unarmed = true;
		}

		if (is_unarmed)
		{
			sp = -1;
			players[pl].platwillaction_weaponid = sp;

			int new_will = max_weaponaction_for_pl(pl, sp);
			players[pl].platwillaction_name = weaponactions_for_unarmed[new_will]+string.Empty;
			players[pl].platwillaction_actionid = new_will;
		}
	}


	/// <summary>
	/// Returns the highest position whose requirement is at or below the player's proficiency.
	/// Example with the unarmed requirements 0,12,25,40,52,64,76 and proficiency 45: positions 0 to
	/// 3 pass and 52 fails, so the result is 3, FOCUS STRIKE in the unarmed list. An empty list or
	/// no match gives 0.
	/// </summary>
	public int max_weaponaction_for_pl(int pl, int itemID)
	{
		int lowid = 0;

		List<int> require_prof;
		string waclass;
		// itemID -1 selects the unarmed requirements and the "unarmed" skill. Any other value must
		// be a valid index into item_ref.itemtypes.
		if (itemID == -1)
		{
			require_prof = weaponactions_prof_req_for_unarmed;
			waclass = "unarmed";
		} else {
			require_prof = item_ref.itemtypes[itemID].weaponactions_prof_req;
			waclass = item_ref.itemtypes[itemID].itemclass;
		}

		// The skill is found by matching the weapon's class string against skill names; a class
		// with no matching skill yields -1, which is passed on as is.
		int skillid = skill_ref.quick_skillnamelookup.IndexOf(waclass);
		int prof = players[pl].what_is_skill_prof(skillid, true);
		int this_action;
		int pfc = require_prof.Count;
		// The loop keeps the last passing position, not the largest requirement. It matches "best"
		// only while the requirements rise along the list.
		for (this_action = 0; this_action < pfc; this_action ++)
		{
			if (require_prof[this_action] <= prof)
			{
				lowid = this_action;
			}
		}

		return lowid;
	}








	/// <summary>
	/// Rebuilds the action table from scratch each time it runs, so calling it again replaces the
	/// lists rather than appending to them. The section comments give the starting index of each
	/// group, and those indices depend on the exact order of the Add calls.
	/// </summary>
	void initiate_weaponactions_data()
	{
		weaponactions_data = new List<Weaponactionclass>();

		// identity 0, punching and kicking
		weaponactions_data.Add(new Weaponactionclass("PUNCH", "BASIC UNARMED ATTACK", "punches", 0, 0, 0, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("KICK", "DAM++  SPEED - -\nACC -", "kicks", 150, 65, -20, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("POWERPUNCH", "DAM++  SPEED -\nACC+", "powerpunches", 140, 40, 25, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("FOCUS STRIKE", "DAM++  SPEED -\nACC+++, STUN/BLEED(+)", "strikes", 160, 30, 100, 0, 8, 8, 0, false));
		weaponactions_data.Add(new Weaponactionclass("SWIFT HIT", "DAM+  SPEED++\nACC+", "swiftly hits", 90, -38, 25, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("ROUNDHOUSE", "HITS ALL ADJACENT, STUN+\nDAM+ SPEED - -  ACC -", "deals roundhouse kicks!", 80, 60, -20, 0, 10, 0, 0, true));
		weaponactions_data.Add(new Weaponactionclass("FINAL TOUCH", "DAM++++  SPEED - - -\nACC++++++  CRIT++ BLEED+", "touches", 300, 100, 500, 0, 0, 10, 15, false));

		// identity 7, fighter
		weaponactions_data.Add(new Weaponactionclass("ATTACK", "BASIC ATTACK TYPE", "attacks", 0, 0, 0, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("JAB", "ACC+  SPEED+\nCUT+", "jabs", 10, -20, 15, 0, 0, 10, 0, false));
		weaponactions_data.Add(new Weaponactionclass("SLICE", "DAM+  ACC+\nCUT+", "slices", 55, 0, 25, 0, 0, 6, 0, false));
		weaponactions_data.Add(new Weaponactionclass("PINPOINT", "DAM+++  ACC++\nCUT++ SPEED - -", "pins", 150, 50, 60, 0, 0, 13, 0, false));
		weaponactions_data.Add(new Weaponactionclass("STACCATO", "DAM++ CUT+\nSPEED+", "repeatedly hits", 120, -10, 0, 0, 0, 5, 0, false));

		// identity 12, sword
		weaponactions_data.Add(new Weaponactionclass("SWING", "DAM(+)      ACC(+)", "swings at", 35, 5, 10, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("SLASH", "DAM+  ACC(+)\nCUT+", "slashes at", 60, 10, 15, 0, 0, 5, 0, false));
		weaponactions_data.Add(new Weaponactionclass("THRUST", "DAM++  ACC+\nSPEED -   CUT+", "thrusts at", 120, 25, 35, 0, 0, 5, 0, false));
		weaponactions_data.Add(new Weaponactionclass("LUNGE", "DAM+++  ACC++\nSPEED -  CUT+  CRIT+", "lunges at", 200, 40, 60, 0, 0, 5, 5, false));

		// 16, axe
		weaponactions_data.Add(new Weaponactionclass("STRIKE", "DAM+++  ACC+++\nSPEED -", "strikes", 200, 10, 75, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("MELEE", "DAM+(+)  SPEED(+)\nACC(-)", "melees", 80, -1, -10, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("BERZERK", "DAM++  SPEED(+)\nCRIT(+)", "berzerks", 165, -15, 0, 0, 0, 0, 3, false));
		weaponactions_data.Add(new Weaponactionclass("GORE STRIKE", "DAM++++ ACC(+)\nSPEED -   CRIT+", "gorily strikes", 280, 25, 15, 0, 0, 0, 4, false));
		weaponactions_data.Add(new Weaponactionclass("OVERHEAD", "DAM+++++++  CRIT+\nSPEED - -   STUN+", "strikes down on", 600, 75, 0, 0, 8, 0, 3, false));
		weaponactions_data.Add(new Weaponactionclass("SPIN", "HITS ALL ADJACENT\nDAM+++  ACC -  SPEED - - -", "makes a spin attack!", 220, 120, -20, 0, 0, 0, 0, true));
		// 22, other axe
		weaponactions_data.Add(new Weaponactionclass("SMASH", "DAM+  STUN+\nACC(-)", "smashes", 70, 10, -20, 0, 5, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("CRUSH", "DAM+(+)  STUN+(+)\nSPEED -", "crushes", 120, 20, 0, 0, 8, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("MAUL", "DAM++  STUN++\nSPEED -", "mauls", 165, 20, 10, 0, 12, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("CHOP", "DAM+(+)  CUT++\nSPEED(+)", "chops", 100, -10, 0, 0, 0, 10, 0, false));
		weaponactions_data.Add(new Weaponactionclass("CLEAVE", "DAM+++  CUT++\nSPEED -", "cleaves", 225, 30, 0, 0, 0, 10, 0, false));
		weaponactions_data.Add(new Weaponactionclass("CROSS CHOP", "DAM++(+)  CUT+\nACC+", "cross chops", 190, 10, 35, 0, 0, 5, 0, false));

		// ranged
		weaponactions_data.Add(new Weaponactionclass("SHOOT", "BASIC RANGED ATTACK", "shoots at", 0, 0, 0, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("AIMED SHOT", "DAM+  ACC++\nSPEED - -   RANGE+", "aims and shoots at", 35, 60, 100, 10, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("STRONG SHOT", "DAM+(+)  SPEED -\nRANGE++  CUT+", "SHOOTS at", 60, 25, 0, 20, 0, 5, 0, false));
		weaponactions_data.Add(new Weaponactionclass("QUICK SHOT", "ACC -   SPEED+++\nRANGE -", "quickly shoots at", -10, -50, -20, -15, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("TRI-SHOT", "DAM++  ACC++  CUT+\nSPEED -    RANGE -", "triple shoots at", 110, 25, 40, -15, 0, 5, 0, false));
		weaponactions_data.Add(new Weaponactionclass("BULLSEYE", "DAM+++  ACC++++\nCUT+  CRIT++ SPEED - -", "shoots exactly at", 150, 60, 250, 0, 0, 10, 10, false));

		// executioner_only
		weaponactions_data.Add(new Weaponactionclass("FIERY FURY", "FIRE DAMAGE", "scorches", 0, 0, 0, 0, 0, 0, 0, false, "damfire@200@300"));
		weaponactions_data.Add(new Weaponactionclass("ICE TOUCH", "COLD DAMAGE++ FREEZE+", "freezes", 0, 0, 0, 0, 0, 0, 0, false, "damcold@100@200@15"));
		weaponactions_data.Add(new Weaponactionclass("LIGHTNING ZAP", "LIGHTNING DAMAGE", "zaps", 0, 0, 0, 0, 0, 0, 0, false, "damelec@150@330"));
		weaponactions_data.Add(new Weaponactionclass("SPECTRAL BLAST", "MAGIC DAMAGE", "blasts", 0, 0, 0, 0, 0, 0, 0, false, "dammagic@170@240"));
		weaponactions_data.Add(new Weaponactionclass("HELL FURY", "FIRE DAMAGE++", "scorches", 0, 0, 0, 0, 0, 0, 0, false, "damfire@300@440"));
		weaponactions_data.Add(new Weaponactionclass("TESLA SHOCK", "LIGHTNING DAMAGE++", "zaps", 0, 0, 0, 0, 0, 0, 0, false, "damelec@190@490"));
		weaponactions_data.Add(new Weaponactionclass("SPECTRAL SHOCK", "MAGIC DAMAGE++", "blasts", 0, 0, 0, 0, 0, 0, 0, false, "dammagic@240@380"));

		// unarmed basic
		weaponactions_data.Add(new Weaponactionclass("CLAW", "DAM++  SPEED+", "claws", 120, -4, 0, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("SCRATCH", "DAM+++  SPEED++", "scratches", 190, -10, 0, 0, 0, 0, 0, false));
		weaponactions_data.Add(new Weaponactionclass("SEVER", "DAM++++  SPEED---\nCRIT+++", "severs", 290, 90, 0, 0, 0, 0, 20, false));
		weaponactions_data.Add(new Weaponactionclass("AMBUSH", "DAM+++++  SPEED---\nCRIT++++", "ambushes", 360, 90, 0, 0, 0, 0, 30, false));
		weaponactions_data.Add(new Weaponactionclass("MANIC ATTACK", "DAM++++  SPEED++\nCRIT+++", "ambushes", 290, -10, 0, 0, 0, 0, 20, false));
	

		// fill shortcut
		weaponactions_quicknamelookup = new List<string>();
		int wac = weaponactions_data.Count;
		for (int wid = 0; wid < wac; wid ++)
		{
			weaponactions_quicknamelookup.Add(weaponactions_data[wid].actionname);
		}

		// empty-handed action lists
		weaponactions_for_unarmed = create_list("PUNCH", "KICK", "POWERPUNCH", "FOCUS STRIKE", "ROUNDHOUSE", "SWIFT HIT", "FINAL TOUCH");
		weaponactions_prof_req_for_unarmed = create_intlist(0,12,25,40,52,64,76);
	}

	/// <summary>
	/// Must run before any other public method: it fills item_ref, skill_ref and players and builds
	/// the tables, and Start does not call it.
	/// </summary>
	public void initiate_my_stuff()
	{
		item_ref = DM.GetComponent<ItemReferencer>();
		skill_ref = DM.GetComponent<SkillReferencer>();
		players = DM.GetComponent<Gamedata>().player_data;
		initiate_weaponactions_data();
	}

	/// <summary>
	/// Copies the params array into a new List in argument order.
	/// </summary>
	List<string> create_list(params string[] stringlist)
	{
		List<string> lst = new List<string>();
		foreach (string st in stringlist)
		{
			lst.Add(st);
		}

		return lst;
	}

	/// <summary>
	/// Integer counterpart of create_list, used for the requirement lists.
	/// </summary>
	List<int> create_intlist(params int[] intlist)
	{
		List<int> lst = new List<int>();
		foreach (int it in intlist)
		{
			lst.Add(it);
		}

		return lst;
	}



	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// One action's display text and modifiers. dam_plus through crit_plus are signed adjustments,
	/// all_adjacent marks actions that hit every adjacent target, and extra_effect holds an
	/// optional special-effect string.
	/// </summary>
	public class Weaponactionclass 
	{
		public string actionname;
		public string actiondescription;
		public string actionverbs;

		public int dam_plus;
		public int time_plus;
		public int acc_plus;
		public int range_plus;

		public int stun_plus;
		public int bleed_plus;
		public int crit_plus;

		public bool all_adjacent;

		public string extra_effect;


		/// <summary>
		/// Builds an action with no special effect; extra_effect is set to an empty string rather
		/// than left null.
		/// </summary>
		public Weaponactionclass(string a_name, string a_desc, string a_verbs, int dam, int time, int acc, int range, int stun, int bleed, int crit, bool hit_adjacent)
		{
			actionname = a_name;
			actiondescription = a_desc;
			actionverbs = a_verbs;

			dam_plus = dam;
			time_plus = time;
			acc_plus = acc;
			range_plus = range;

			stun_plus = stun;
			bleed_plus = bleed;
			crit_plus = crit;

			all_adjacent = hit_adjacent;

			extra_effect = string.Empty;
		}


		/// <summary>
		/// Same as the constructor above but also stores the extra effect string; a null extra
		/// becomes an empty string through the concatenation.
		/// </summary>
		public Weaponactionclass(string a_name, string a_desc, string a_verbs, int dam, int time, int acc, int range, int stun, int bleed, int crit, bool hit_adjacent, string extra)
		{
			actionname = a_name;
			actiondescription = a_desc;
			actionverbs = a_verbs;

			dam_plus = dam;
			time_plus = time;
			acc_plus = acc;
			range_plus = range;

			stun_plus = stun;
			bleed_plus = bleed;
			crit_plus = crit;

			all_adjacent = hit_adjacent;

			extra_effect = string.Empty + extra;
		}
	}


}
