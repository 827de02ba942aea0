/*
 * Describes the possible insignia outcomes of a loot roll. Each Insignialootclass holds an item
 * ID, a player class string, a chance, optional naming and instrument-power settings, and a list
 * of boost_wish entries that carry their own chances. The constructors differ only in which of
 * these they take, and any field a constructor doesn't set keeps its default of false, 0 or null.
 * No rolling happens here; the chance values are only stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class Insignialootclass
{
/// <summary>
/// Leaves ins_boosts and insigniaclass null, so code that reads them on a default-built instance
/// has to handle null.
/// </summary>
public Insignialootclass() { insigniaitemID=-2; special_name=string.Empty;}
public Insignialootclass(int ins_itemid, string playerclass, int chancetoexist, params boost_wish[] boosts)
{
	special_name=string.Empty;
	insigniaitemID = ins_itemid;
	insigniaclass = playerclass;
	chance=chancetoexist;
	ins_boosts = new List<boost_wish>();
	// Copies the params array into a fresh list, so adding or removing boosts later doesn't touch
	// the caller's array.
	foreach (boost_wish bw in boosts) {ins_boosts.Add(bw);}
	base_instrument_powers_suppressed=false;
	base_instrument_powers_bonus=0;
}
/// <summary>
/// Uses the same -2 item ID as the parameterless constructor.
/// </summary>
public Insignialootclass(string playerclass, int chancetoexist, params boost_wish[] boosts)
{
	special_name=string.Empty;
	insigniaitemID = -2;
	insigniaclass = playerclass;
	chance=chancetoexist;
	ins_boosts = new List<boost_wish>();
	foreach (boost_wish bw in boosts) {ins_boosts.Add(bw);}
	base_instrument_powers_suppressed=false;
}
public Insignialootclass(bool suppress_base_instrument_powers, string specialname, int ins_itemid, string playerclass, int chancetoexist, params boost_wish[] boosts)
{
	special_name=specialname;
	insigniaitemID = ins_itemid;
	insigniaclass = playerclass;
	chance=chancetoexist;
	ins_boosts = new List<boost_wish>();
	foreach (boost_wish bw in boosts) {ins_boosts.Add(bw);}
	base_instrument_powers_suppressed=suppress_base_instrument_powers;
}
public Insignialootclass(int bonus_to_all_instrument_powers, int ins_itemid, string playerclass, int chancetoexist, params boost_wish[] boosts)
{
	special_name=string.Empty;
	insigniaitemID = ins_itemid;
	insigniaclass = playerclass;
	chance=chancetoexist;
	ins_boosts = new List<boost_wish>();
	foreach (boost_wish bw in boosts) {ins_boosts.Add(bw);}
	base_instrument_powers_bonus=bonus_to_all_instrument_powers;
}

public int insigniaitemID;
public string insigniaclass;//the itemclass of the insignia option
public List<boost_wish> ins_boosts;
public bool base_instrument_powers_suppressed;
public string special_name;
public int chance;
public int base_instrument_powers_bonus;

public class boost_wish
{
public boost_wish(int chance, string skill_or_spell, int skillspellid, int min, int max)
{
chance_to_exist=chance;
skillorspellorother=skill_or_spell;
whichone=skillspellid;
minboost=min;
maxboost=max;
othertype="N/A this is spell or skill";
}
/// <summary>
/// Builds an "other" boost: whichone, minboost and maxboost are set to -1, and the kind is kept in
/// othertype instead of a skill or spell ID.
/// </summary>
public boost_wish(int chance, string type_of_OTHER_boost)
{
chance_to_exist=chance;
skillorspellorother="other";
whichone=-1;
minboost=-1;
maxboost=-1;
// Concatenating with string.Empty turns a null argument into an empty string.
othertype=string.Empty+type_of_OTHER_boost;
}
public int chance_to_exist;
public string skillorspellorother;
public int whichone;
public int minboost;
public int maxboost;
public string othertype;
}




}
