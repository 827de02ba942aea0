/*
 * Builds the item type table kept in itemtypes, where a type's id is its position in the list.
 * Ordinary equipment comes from add_itemtype_block, which spreads a block of same-class types
 * along a 0-to-1 quality scale t and derives rarities, prices, requirements, armor, damage and
 * weapon actions from it. Insignia come one at a time from add_insignia. The call order fixes
 * every id, so code that names ids, such as the instrument ids in InsigniaCreator, depends on it.
 * Last, the per-type rarities are copied into three lists and summed into three totals.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ItemReferencer : MonoBehaviour {

	/// <summary>
	/// Each new type gets its own copy of this list as its allowed classes, so it must be filled
	/// before the first new_itemtype call.
	/// </summary>
	List<string> all_playerclasses;

	void initiate_itemtype_data() {
		//short names of the playerclasses, as in Gamedata
		all_playerclasses = create_list ("fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma", "dr", "wa", "kn", "sa", "be", "mm", "as", "pr", "ex", "ge", "wi", "wl", "bd", "am");
		// Ids start at 0 and grow by one per Add, so the "from id" notes below are running sums of
		// block sizes, e.g. 21 + 19 = 40 for 1h blunt.
		itemtypes = new List<Itemtypeclass> ();

		//the item ids run in blocks by item class; within a block the items get better and pricier
		add_itemtype_block ("1h blade", repeated_name ("1h blade", 21)); //from id 0
		add_itemtype_block ("2h blade", repeated_name ("2h blade", 19)); //from id 21
		add_itemtype_block ("1h blunt", repeated_name ("1h blunt", 20)); //from id 40
		add_itemtype_block ("staff", repeated_name ("staff", 15)); //from id 60
		add_itemtype_block ("2h blunt", repeated_name ("2h blunt", 26)); //from id 75
		add_itemtype_block ("2h axe", repeated_name ("2h axe", 19)); //from id 101
		add_itemtype_block ("ranged", repeated_name ("ranged", 29)); //from id 120
		add_itemtype_block ("shield", repeated_name ("shield", 31)); //from id 149
		add_itemtype_block ("armor", repeated_name ("armor", 30)); //from id 180
		add_itemtype_block ("cape", repeated_name ("cape", 16)); //from id 210
		add_itemtype_block ("helm", repeated_name ("helm", 25)); //from id 226
		add_itemtype_block ("gloves", repeated_name ("gloves", 20)); //from id 251
		add_itemtype_block ("belt", repeated_name ("belt", 10)); //from id 271
		add_itemtype_block ("boots", repeated_name ("boots", 20)); //from id 281
		//jewelry types carry the plain names the item pricing looks for
		add_itemtype_block ("amulet", repeated_name ("amulet", 30)); //from id 301
		add_itemtype_block ("ring", repeated_name ("ring", 29)); //from id 331

		//insignia: the instruments of the bard, one insignia for each other playerclass, and some trinkets any class may carry
		add_insignia ("ukulele", "bd"); //360
		add_insignia ("fighter's insignia", "fi"); //361
		add_insignia ("barbarian's insignia", "ba"); //362
		add_insignia ("ranger's insignia", "ra"); //363
		add_insignia ("archer's insignia", "ar"); //364
		add_insignia ("rogue's insignia", "ro"); //365
		add_insignia ("monk's insignia", "mo"); //366
		add_insignia ("flute", "bd"); //367
		add_insignia ("drum", "bd"); //368
		add_insignia ("trumpet", "bd"); //369
		add_insignia ("cleric's insignia", "cl"); //370
		add_insignia ("mage's insignia", "ma"); //371
		add_insignia ("druid's insignia", "dr"); //372
		add_insignia ("warrior's insignia", "wa"); //373
		add_insignia ("knight's insignia", "kn"); //374
		add_insignia ("samurai's insignia", "sa"); //375
		add_insignia ("square crystals", "any"); //376
		add_insignia ("berserker's insignia", "be"); //377
		add_insignia ("marksman's insignia", "mm"); //378
		add_insignia ("silver carving", "any"); //379
		add_insignia ("harp", "bd"); //380
		add_insignia ("bagpipes", "bd"); //381
		add_insignia ("assassin's insignia", "as"); //382
		add_insignia ("priest's insignia", "pr"); //383
		add_insignia ("exorcist's insignia", "ex"); //384
		add_insignia ("geomancer's stones", "ge"); //385
		add_insignia ("wizard's insignia", "wi"); //386
		add_insignia ("warlock's insignia", "wl"); //387
		add_insignia ("archmage's insignia", "am"); //388
		add_insignia ("elemental crown", "any"); //389
		add_insignia ("sigil", "any"); //390
		add_insignia ("rune", "any"); //391
		add_insignia ("runestone", "any"); //392
		add_insignia ("charm", "any"); //393

		// These blocks come after the 34 insignia and start at 394 and 398; moving them earlier
		// would shift every insignia id.
		add_itemtype_block ("offhand", repeated_name ("offhand", 4)); //from id 394
		add_itemtype_block ("unarmed", repeated_name ("unarmed", 2)); //from id 398

		//rarity lists, in item id order, and their totals for the three price levels of a roll
		rarities_low = new List<int> ();
		rarities_mid = new List<int> ();
		rarities_high = new List<int> ();
		cum_rarity_low = 0;
		cum_rarity_med = 0;
		cum_rarity_high = 0;
		// Each list index matches the itemtype index, and insignia add 0 to every total.
		for (int i = 0; i < itemtypes.Count; i++) {
			rarities_low.Add (itemtypes[i].raritylow);
			rarities_mid.Add (itemtypes[i].raritymid);
			rarities_high.Add (itemtypes[i].rarityhigh);
			cum_rarity_low += itemtypes[i].raritylow;
			cum_rarity_med += itemtypes[i].raritymid;
			cum_rarity_high += itemtypes[i].rarityhigh;
		}
	}

	/// <summary>
	/// Returns the same name count times, giving a block of that many types that differ only by
	/// their position t.
	/// </summary>
	string[] repeated_name(string name, int count) {
		string[] names = new string[count];
		for (int i = 0; i < count; i++) {
			names[i] = name;
		}
		return names;
	}

	void add_itemtype_block(string itemclass, params string[] names) {
		for (int i = 0; i < names.Length; i++) {
			// In a one-type block the divisor becomes 1, so t is 0 instead of a division by zero;
			// in a 21-type block, i = 10 gives t = 0.5.
			float t = 1f * i / Mathf.Max (1, names.Length - 1); //0 for the plainest, 1 for the best of the block
			Itemtypeclass it = new_itemtype (names[i], itemclass);
			// Low odds fall as (1-t)², mid odds peak at t = 0.5 and high odds rise as t²; the +1
			// keeps each above 0. Example: t = 0 gives 101, 1, 1; t = 0.5 gives 26, 101, 26; t = 1
			// gives 1, 1, 101.
			it.set_rarities ((int)(100f * (1f - t) * (1f - t)) + 1, (int)(100f * (1f - Mathf.Abs (t - 0.5f) * 2f)) + 1, (int)(100f * t * t) + 1);
			// Price grows geometrically from 10 at t = 0 through about 282 at t = 0.5 to 8000 at t
			// = 1, whose max price is 8000 * 20 + 5000 = 165000.
			int baseprice = (int)(10f * Mathf.Pow (800f, t));
			it.set_base_and_max_price (baseprice, baseprice * 20 + 5000);
			it.set_mana (0, (int)(10f + 90f * t));
			// Integer division rounds the damage values down: a 1h blade at t = 0 has d = 3 and
			// gets 1 and 3, at t = 1 it has d = 40 and gets 24 and 48.
			int d = (int)(3f + 37f * t); //damage scale
			switch (itemclass) {
			case "1h blade":
				it.set_str_dex_req ((int)(6f + 8f * t), (int)(8f + 8f * t));
				it.set_attack_range_and_speed (1, 100);
				it.set_damages_slice_pierce_bludg (d * 6 / 10, d * 12 / 10, 0, 0, 0, 0);
				it.set_cut_and_stun_chance (5, 0);
				set_weaponactions (it, "ATTACK", "JAB", "SLICE", "STACCATO", "PINPOINT");
				break;
			case "2h blade":
				it.set_str_dex_req ((int)(10f + 10f * t), (int)(8f + 6f * t));
				it.set_attack_range_and_speed (1, 135);
				it.set_damages_slice_pierce_bludg (d * 9 / 10, d * 18 / 10, 0, 0, 0, 0);
				it.set_cut_and_stun_chance (8, 0);
				set_weaponactions (it, "ATTACK", "SWING", "SLASH", "THRUST", "LUNGE");
				break;
			case "1h blunt":
				it.set_str_dex_req ((int)(8f + 8f * t), (int)(6f + 6f * t));
				it.set_attack_range_and_speed (1, 110);
				it.set_damages_slice_pierce_bludg (0, 0, 0, 0, d * 6 / 10, d * 13 / 10);
				it.set_cut_and_stun_chance (0, 5);
				set_weaponactions (it, "ATTACK", "SMASH", "CRUSH", "MAUL");
				break;
			case "2h blunt":
				it.set_str_dex_req ((int)(12f + 10f * t), (int)(6f + 4f * t));
				it.set_attack_range_and_speed (1, 145);
				it.set_damages_slice_pierce_bludg (0, 0, 0, 0, d, d * 2);
				it.set_cut_and_stun_chance (0, 10);
				set_weaponactions (it, "ATTACK", "SMASH", "CRUSH", "MAUL", "OVERHEAD");
				break;
			case "2h axe":
				it.set_str_dex_req ((int)(11f + 10f * t), (int)(7f + 5f * t));
				it.set_attack_range_and_speed (1, 140);
				it.set_damages_slice_pierce_bludg (d, d * 2, 0, 0, 0, 0);
				it.set_cut_and_stun_chance (10, 0);
				set_weaponactions (it, "ATTACK", "CHOP", "STRIKE", "CLEAVE", "CROSS CHOP", "SPIN");
				break;
			case "staff":
				it.set_str_dex_req ((int)(6f + 6f * t), (int)(6f + 4f * t));
				it.set_attack_range_and_speed (1, 115);
				it.set_damages_slice_pierce_bludg (0, 0, 0, 0, d * 5 / 10, d);
				it.set_cut_and_stun_chance (0, 3);
				// Staves call set_mana again with a steeper curve, 40 up to 240, after the generic
				// 10 up to 100 above.
				it.set_mana (0, (int)(40f + 200f * t));
				set_weaponactions (it, "ATTACK", "MELEE", "SMASH");
				break;
			case "ranged":
				it.set_str_dex_req ((int)(6f + 8f * t), (int)(10f + 10f * t));
				// The first value grows with quality from 5 to 8.
				it.set_attack_range_and_speed (5 + (int)(3f * t), 120);
				it.set_damages_slice_pierce_bludg (0, 0, d * 6 / 10, d * 13 / 10, 0, 0);
				it.set_cut_and_stun_chance (3, 0);
				set_weaponactions (it, "SHOOT", "AIMED SHOT", "STRONG SHOT", "QUICK SHOT", "TRI-SHOT", "BULLSEYE");
				break;
			case "offhand":
				it.set_str_dex_req ((int)(6f + 4f * t), (int)(10f + 6f * t));
				it.set_attack_range_and_speed (1, 90);
				it.set_damages_slice_pierce_bludg (0, 0, d * 3 / 10, d * 7 / 10, 0, 0);
				// Offhands add evadeplus from 3 to 10 across the block.
				it.evadeplus = 3 + (int)(7f * t);
				set_weaponactions (it, "ATTACK", "JAB");
				break;
			case "unarmed":
				it.set_str_dex_req ((int)(6f + 6f * t), (int)(8f + 6f * t));
				it.set_attack_range_and_speed (1, 85);
				it.set_damages_slice_pierce_bludg (d * 4 / 10, d * 9 / 10, 0, 0, 0, 0);
				it.set_cut_and_stun_chance (5, 0);
				set_weaponactions (it, "PUNCH", "KICK", "POWERPUNCH", "FOCUS STRIKE");
				break;
			case "shield":
				it.set_str_dex_req ((int)(6f + 12f * t), 0);
				// Shields, armor and worn pieces give one value for all three damage types; shield
				// speedmalus is 1 at t = 0.5 and reaches 3 only at t = 1.
				int sac = 2 + (int)(18f * t);
				it.set_AC_slice_pierce_bludgeon (sac, sac, sac);
				it.speedmalus = (int)(3f * t);
				break;
			case "armor":
				it.set_str_dex_req ((int)(4f + 14f * t), 0);
				int aac = 3 + (int)(40f * t);
				it.set_AC_slice_pierce_bludgeon (aac, aac, aac);
				it.speedmalus = (int)(8f * t);
				break;
			case "cape":
				int cac = 1 + (int)(6f * t);
				it.set_AC_slice_pierce_bludgeon (cac, cac, cac);
				it.set_mana (0, (int)(20f + 120f * t));
				break;
			case "helm":
				it.set_str_dex_req ((int)(4f + 8f * t), 0);
				int hac = 1 + (int)(12f * t);
				it.set_AC_slice_pierce_bludgeon (hac, hac, hac);
				break;
			case "gloves":
				int gac = 1 + (int)(8f * t);
				it.set_AC_slice_pierce_bludgeon (gac, gac, gac);
				break;
			case "belt":
				int bac = 1 + (int)(5f * t);
				it.set_AC_slice_pierce_bludgeon (bac, bac, bac);
				break;
			case "boots":
				int boac = 1 + (int)(8f * t);
				it.set_AC_slice_pierce_bludgeon (boac, boac, boac);
				break;
			case "amulet":
			case "ring":
				// Jewelry gets a flatter price curve, 100 at t = 0 to 6000 at t = 1, and calls
				// set_base_and_max_price and set_mana again with it.
				baseprice = (int)(100f * Mathf.Pow (60f, t));
				it.set_base_and_max_price (baseprice, baseprice * 20 + 5000);
				it.set_mana (0, (int)(20f + 200f * t));
				break;
			}
			itemtypes.Add (it);
		}
	}

	//insignia never come from a random item roll, the InsigniaCreator makes them
	void add_insignia(string name, string playerclass) {
		// Every insignia type is priced 250 with a max of 100000, and its zero rarities add
		// nothing to the three totals.
		Itemtypeclass it = new_itemtype (name, "insignia");
		// "any" keeps the full class list from new_itemtype instead of a one-class list.
		if (!playerclass.Equals ("any")) {
			it.itemclassesallowed = create_list (playerclass);
		}
		it.set_base_and_max_price (250, 100000);
		it.set_rarities (0, 0, 0);
		itemtypes.Add (it);
	}

	/// <summary>
	/// Sets neutral defaults, empty forbid and action lists and a copy of all_playerclasses, so a
	/// block branch only sets what differs.
	/// </summary>
	Itemtypeclass new_itemtype(string name, string itemclass) {
		Itemtypeclass it = new Itemtypeclass (true);
		it.itemname = name;
		it.itemclass = itemclass;
		it.alignment = "all";
		it.forbidcond = new List<string> ();
		it.forbidpre = new List<string> ();
		it.forbidsuf = new List<string> ();
		it.itemclassesallowed = new List<string> (all_playerclasses);
		it.weaponactions = new List<string> ();
		it.weaponactions_prof_req = new List<int> ();
		it.set_mana (0, 0);
		it.set_str_dex_req (0, 0);
		it.set_attack_range_and_speed (1, 0);
		return it;
	}

	//the actions a weapon offers, unlocked at rising proficiency of its weapon skill
	void set_weaponactions(Itemtypeclass it, params string[] actions) {
		// The i-th action unlocks at profs[i], so a weapon can list at most six actions; 2h axe
		// and ranged use all six, the last at 80.
		int[] profs = new int[] { 0, 10, 25, 45, 65, 80 };
		for (int i = 0; i < actions.Length; i++) {
			it.weaponactions.Add (actions[i]);
			it.weaponactions_prof_req.Add (profs[i]);
		}
	}
}
