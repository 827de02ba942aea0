/*
 * Holds one concrete item's rolled stats and turns them into tooltip text. Int fields carry
 * requirements, damage ranges, resistances and other modifiers, while boosts and other_effects
 * hold insignia skill and spell bonuses and string-encoded effects such as loot value. The
 * overwrite_ methods replace matching entries, what_is_bonus_to_lootvalue parses them back, and
 * remake_my_fulltext reads all of this to rebuild fulltext and unid_fulltext. remake_my_fulltext
 * must be called again after stats or effects change, or the texts will be stale.
 */
using System.Collections.Generic;
using UnityEngine;




public class Itemclass
{
/// <summary>
/// Initializes the lists and some text fields but leaves prefix, suffix and condition null;
/// remake_my_fulltext calls Equals on them, so they must be set first.
/// </summary>
public Itemclass() 
{ 
boosts = new List<insignia_boosts>();
runes = new List<string>();
item_class = string.Empty;
overwritten_name = string.Empty;
other_effects = new List<string>();
}


public int item_ID;
public string item_class;
public string condition;
public string prefix;
public string suffix;
public string fullname;
public int price;
public string overwritten_name = string.Empty;
public string identified;
public string unid_fulltext;
public int curse;
public string fulltext;

public int str_req;
public int dex_req;
public int str_plus;
public int dex_plus;
public int speed_plus;
public int speed_malus;
public int hp_boost;
public int hp_regboost;
public int sp_boost;
public int sp_regboost;
public int res_elec;
public int res_fire;
public int res_cold;
public int res_magic;
public int res_poison;
public int res_drain;
public int res_stone;
public int res_crit;
public int res_sleep;
public int res_paral;
/// <summary>
/// remake_my_fulltext appends one '+' per point of this value after the item's header.
/// </summary>
public int res_dontuse1;
public int res_dontuse2;

public int AC_slice;
public int AC_pierce;
public int AC_bludg;
public int evade_plus;
public int dam_slice_min;
public int dam_slice_max;
public int dam_pierce_min;
public int dam_pierce_max;
public int dam_bludg_min;
public int dam_bludg_max;
public int dam_fire_min;
public int dam_fire_max;
public int dam_cold_min;
public int dam_cold_max;
public int dam_cold_slow;
public int dam_elec_min;
public int dam_elec_max;
public int dam_magic_min;
public int dam_magic_max;
public int dam_poison_min;
public int dam_poison_max;
public int dam_drain_min;
public int dam_drain_max;
public int cut_chance;
public int stun_chance;
public int stone_chance;
public int crit_chance;
public int lifesteal_perc;
public int undead_boost;
public int basespeed;
public int range;
public int hit_boost;
public int hp_perkill;
public int sp_perkill;
public int speed_perkill;

public List<insignia_boosts> boosts;
public class insignia_boosts
{
public insignia_boosts(string skillorspell, int skillspellid, int strength)
{
boost_type=skillorspell;
boost_ID=skillspellid;
boost_impact=strength;
}
public string boost_type;
public int boost_ID;
public int boost_impact;
}

public List<string> runes;

public List<string> other_effects;
/// <summary>
/// Removes every boost with the same type and ID, then appends one entry with the new value, so
/// that pair ends up listed exactly once. The p-- after RemoveAt re-checks the element that shifted
/// into slot p. Example: [(skill,3,2),(spell,3,1),(skill,3,5)] with ("skill",3,4) gives
/// [(spell,3,1),(skill,3,4)].
/// </summary>
public void overwrite_skillspell_bonus_with(string skillorspell, int skillspellid, int newvalue)//to use with insignias
{
for (int p=0;p<boosts.Count;p++)
	{
	insignia_boosts ib = boosts[p];
	if (ib.boost_type.Equals(skillorspell)&ib.boost_ID == skillspellid) {boosts.RemoveAt(p); p--;}
	}
boosts.Add(new insignia_boosts(skillorspell, skillspellid, newvalue));
}

/// <summary>
/// Uses the same replace-then-append pattern: every string containing "lootvalue" is dropped, and
/// one entry is added, e.g. 12 gives "lootvalue+12".
/// </summary>
public void overwrite_lootvalue_bonus_with(int newvalue)//to use with insignias
{
for (int p=0;p<other_effects.Count;p++)
	{
	string s = other_effects[p];
	if (s.Contains("lootvalue")) {other_effects.RemoveAt(p); p--;}
	}
other_effects.Add("lootvalue+"+newvalue);
}
/// <summary>
/// Sums every other_effects entry containing "lootvalue" by reading the number after a single '+'.
/// "lootvalue+10" and "lootvalue+5" give 15, and "lootvalue+-5" splits into two parts and parses as
/// -5. Entries with no '+', more than one '+', or an unparsable number add nothing and only log a
/// warning.
/// </summary>
public int what_is_bonus_to_lootvalue()
{
int gain = 0;
foreach (string s in other_effects)
	{
	if (s.Contains("lootvalue"))
		{
		string[] a = s.Split(new char[]{'+'});
		if (a.Length==2)
			{
			int x=0;
			if (int.TryParse(a[1],out x))
				{
				gain+=x;
				}
			else{Debug.LogWarning("loot effect but effect digit not readable: "+s);}
			}
		else{Debug.LogWarning("loot effect but not readable: "+s);}
		}
	}
return gain;
}
public bool can_I_be_a_secondary_weapon()
{
if (item_class !=null)
{
// Exact, case-sensitive match against the three class strings; a null item_class returns false.
if (item_class.Equals("1h blade")|item_class.Equals("1h blunt")|item_class.Equals("ranged")) {return true;} else {return false;}
}
else {return false;}
}

/// <summary>
/// Capitalizes the first letter of each space-separated word except "of" and "the", which stay as
/// given even at the start. Example: "sword of the night" becomes "Sword of the Night".
/// </summary>
public string capfront(string before)
{
string outp = string.Empty;
string[] ch = before.Split(new char[]{' '});
bool first=true;
foreach (string s in ch)
	{
	string ss = string.Empty+s;
	if (!(s.Equals("of")|s.Equals("the")))
		{
		// Reads ss[0], so an empty word, such as one produced by leading, trailing or doubled
		// spaces, throws here.
		string n = string.Empty+ss[0];
		n=n.ToUpper();
		ss = n+ss.Substring(1,ss.Length-1);
		}
	if (!first) {outp+=" ";}
	outp+=ss;
	first=false;
	}
return outp;
}

/// <summary>
/// Builds two tooltip texts. In unid_part, each prefix, condition and suffix that isn't
/// "&lt;blank&gt;" shows as "??"; in fu_part, those parts are capitalized. Both use prefix,
/// condition, name, suffix order, with item_class on its own line. Example: prefix "sharp",
/// condition "&lt;blank&gt;", suffix "of fire", name "Sword" and class "1h blade" give "?? Sword
/// ??\n(1h blade)" and "Sharp Sword of Fire\n(1h blade)".
/// </summary>
public void remake_my_fulltext(string basic_itemname, string insigniatext)
{
string dashes = string.Empty;
// res_dontuse2 = 3 yields " +++", which is appended after the class line in both texts.
if (res_dontuse2>0)
	{
	dashes = " ";
	for (int p=0;p<res_dontuse2;p++)
		{
		dashes+="+";
		}
	}
string preis=string.Empty, suffis=string.Empty, condis=string.Empty;
string premark = capfront(prefix)+" ";
string sufmark = " "+capfront(suffix);
string condmark = capfront(condition)+" ";

if (!prefix.Equals("<blank>"))
	{
	preis="?? ";
	}
else
	{
	premark=string.Empty;
	}
	
if (!suffix.Equals("<blank>"))
	{
	suffis=" ??";
	}
else
	{
	sufmark=string.Empty;
	}
	
if (!condition.Equals("<blank>"))
	{
	condis="?? ";
	}
else
	{
	condmark=string.Empty;
	}
string unid_part = string.Empty + preis + condis + basic_itemname + suffis + "\n(" + item_class + ")" + dashes;
string fu_part = string.Empty + premark + condmark + basic_itemname + sufmark + "\n(" + item_class + ")" + dashes;
// A non-empty overwritten_name replaces the whole identified header, including the class line, but
// keeps the plus marks; the unidentified text still shows the normal name.
if (!overwritten_name.Equals(string.Empty))
	{
	fu_part = string.Empty + overwritten_name + dashes;
	}
// Insignias use the caller's insigniatext as the whole identified header, which drops the plus
// marks and any overwritten_name.
if (item_class.Equals("insignia")) {fu_part = string.Empty+insigniatext;}


string addstring = string.Empty;
bool str_dex_added = false;
int linecounter = 1;
// The requirement line, shown when either requirement exceeds 1, is the only stat also added to
// the unidentified text. str_dex_added records it for the padding below.
if (str_req>1|dex_req>1) {addstring = "\nStr/Dex req'd: "+str_req+" / "+dex_req; fu_part += addstring; unid_part+=addstring; str_dex_added=true;  linecounter++;}
if (basespeed>0) {addstring = "\nBase attack time: "+basespeed; linecounter++; fu_part +=addstring;}
if (range>1) {addstring = "\nAttack range: "+range; linecounter++; fu_part +=addstring;}
if (hit_boost>0) {addstring = "\nBoosts accuracy by "+hit_boost; linecounter++; fu_part +=addstring;}
if (dam_slice_max>0) {addstring = "\nSlicing damage "+dam_slice_min+"-"+dam_slice_max; linecounter++; fu_part +=addstring;}
if (dam_bludg_max>0) {addstring = "\nForce damage "+dam_bludg_min+"-"+dam_bludg_max; linecounter++; fu_part +=addstring;}
if (dam_pierce_max>0) {addstring = "\nPiercing damage "+dam_pierce_min+"-"+dam_pierce_max; linecounter++; fu_part +=addstring;}
if (undead_boost>0) {addstring = "\nDamage vs. undead: +"+undead_boost+"%"; linecounter++; fu_part +=addstring;}
if (dam_cold_max>0) {addstring = "\nCold damage "+dam_cold_min+"-"+dam_cold_max+", slows by "+dam_cold_slow; linecounter++; fu_part +=addstring;}
if (dam_elec_max>0) {addstring = "\nLightning damage "+dam_elec_min+"-"+dam_elec_max; linecounter++; fu_part +=addstring;}
if (dam_fire_max>0) {addstring = "\nFire damage "+dam_fire_min+"-"+dam_fire_max; linecounter++; fu_part +=addstring;}
if (dam_magic_max>0) {addstring = "\nMagic damage "+dam_magic_min+"-"+dam_magic_max; linecounter++; fu_part +=addstring;}
if (dam_poison_max>0) {addstring = "\nPoison damage "+dam_poison_min+"-"+dam_poison_max+", poisons"; linecounter++; fu_part +=addstring;}
if (dam_drain_max>0) {addstring = "\nDrain damage "+dam_drain_min+"-"+dam_drain_max; linecounter++; fu_part +=addstring;}
if (cut_chance>0) {addstring = "\nChance to c/bleed: "+cut_chance+"%"; linecounter++; fu_part +=addstring;}
if (stun_chance>0) {addstring = "\nChance to stun: "+stun_chance+"%"; linecounter++; fu_part +=addstring;}
if (stone_chance>0) {addstring = "\nChance to petrify: "+stone_chance+"%"; linecounter++; fu_part +=addstring;}
if (crit_chance>0) {addstring = "\nChance to crit/hit: +"+crit_chance+"%"; linecounter++; fu_part +=addstring;}
if (lifesteal_perc>0) {addstring = "\nSteals life: "+lifesteal_perc+"% of damage"; linecounter++; fu_part +=addstring;}
if (hp_perkill>0) {addstring = "\nRecover "+hp_perkill+"% of health per kill"; linecounter++; fu_part +=addstring;}
if (sp_perkill>0) {addstring = "\nRecover "+sp_perkill+"% of mana per kill"; linecounter++; fu_part +=addstring;}
if (speed_perkill>0) {addstring = "\nSpeed +"+speed_perkill+" per kill"; linecounter++; fu_part +=addstring;}
if (speed_malus>0) {addstring = "\nMalus to speed: "+speed_malus; linecounter++; fu_part +=addstring;}
// For signed modifiers, a negative value is shown as a malus or reduction with the sign flipped,
// e.g. evade_plus -3 prints "Malus to evade: 3"; zero prints nothing.
if (evade_plus>0) {addstring = "\nBonus to evade: "+evade_plus; linecounter++; fu_part +=addstring;}
else if (evade_plus<0) {addstring = "\nMalus to evade: "+-evade_plus; linecounter++; fu_part +=addstring;}
// Shown when the three defense values sum above zero, listing all three in slice, pierce, force
// order even if some are zero.
if (AC_bludg+AC_pierce+AC_slice>0) {addstring = "\nDEF vs Sl/Pi/Fo: "+AC_slice+"/"+AC_pierce+"/"+AC_bludg; linecounter++; fu_part +=addstring;}
if (str_plus>0) {addstring = "\nBoosts Str by: "+str_plus; linecounter++; fu_part +=addstring;}
else if (str_plus<0) {addstring = "\nReduces Str by: "+-str_plus;  linecounter++; fu_part +=addstring;}
if (dex_plus>0) {addstring = "\nBoosts Dex by: "+dex_plus;  linecounter++; fu_part +=addstring;}
else if (dex_plus<0) {addstring = "\nReduces Dex by: "+-dex_plus;  linecounter++; fu_part +=addstring;}
if (speed_plus>0) {addstring = "\nBoosts Speed by: "+speed_plus;  linecounter++; fu_part +=addstring;}
else if (speed_plus<0) {addstring = "\nReduces Speed by: "+-speed_plus;  linecounter++; fu_part +=addstring;}
if (hp_boost>0) {addstring = "\nBoosts health by: "+hp_boost+"%";  linecounter++; fu_part +=addstring;}
else if (hp_boost<0) {addstring = "\nReduces health by: "+-hp_boost+"%";  linecounter++; fu_part +=addstring;}
if (hp_regboost>0) {addstring = "\nBoosts health regeneration.";  linecounter++; fu_part +=addstring;}
else if (hp_regboost<0) {addstring = "\nReduces health regeneration.";  linecounter++; fu_part +=addstring;}
if (sp_boost>0) {addstring = "\nBoosts mana by: "+sp_boost+"%";  linecounter++; fu_part +=addstring;}
else if (sp_boost<0) {addstring = "\nReduces mana by: "+-sp_boost+"%";  linecounter++; fu_part +=addstring;}
if (sp_regboost>0) {addstring = "\nBoosts mana regeneration.";  linecounter++; fu_part +=addstring;}
else if (sp_regboost<0) {addstring = "\nReduces mana regeneration."; linecounter++; fu_part +=addstring; }
if (res_cold>0) {addstring = "\nResist cold: "+res_cold+"%"; linecounter++; fu_part +=addstring;}
if (res_crit>0) {addstring = "\nResist critical hits: "+res_crit+"%"; linecounter++; fu_part +=addstring;}
if (res_drain>0) {addstring = "\nResist lifedrain: "+res_drain+"%"; linecounter++; fu_part +=addstring;}
if (res_elec>0) {addstring = "\nResist lightning: "+res_elec+"%"; linecounter++; fu_part +=addstring;}
if (res_fire>0) {addstring = "\nResist fire: "+res_fire+"%"; linecounter++; fu_part +=addstring;}
if (res_magic>0) {addstring = "\nResist magic: "+res_magic+"%"; linecounter++; fu_part +=addstring;}
if (res_paral>0) {addstring = "\nResist paralysis: "+res_paral+"%"; linecounter++; fu_part +=addstring;}
if (res_poison>0) {addstring = "\nResist poison: "+res_poison+"%"; linecounter++; fu_part +=addstring;}
if (res_sleep>0) {addstring = "\nResist sleep: "+res_sleep+"%"; linecounter++; fu_part +=addstring;}
if (res_stone>0) {addstring = "\nResist stoning: "+res_stone+"%"; linecounter++; fu_part +=addstring;}
// Loot value comes from the parsed other_effects strings and is shown only when the total is
// positive.
int what_does_it_add_to_loot_value = what_is_bonus_to_lootvalue();
if (what_does_it_add_to_loot_value>0) {addstring = "\nLoot Value: +"+what_does_it_add_to_loot_value+"%"; linecounter++; fu_part +=addstring;}
// Pads the identified text toward a fixed height. While the count is below 6, it wraps the text in
// a newline on each side, adding 2, at most twice, then appends newlines until the count reaches
// 7. Example: a count of 2 becomes 4, then 6, then 7 with one trailing newline; a count of 7 or
// more gets no padding.
if (linecounter<6) {linecounter++; linecounter++; fu_part = "\n"+fu_part+"\n";}
if (linecounter<6) {linecounter++; linecounter++; fu_part = "\n"+fu_part+"\n";}
while (linecounter<7) {linecounter++; fu_part+="\n";}
// The unidentified text always gets two leading and three trailing newlines, plus one more leading
// newline when it has no requirement line.
unid_part = "\n\n"+unid_part+"\n\n\n"; if (!str_dex_added) {unid_part = "\n"+unid_part;}//the text in unidentified is 4 lines max, so it's never an issue

fulltext = string.Empty+fu_part;
unid_fulltext = string.Empty+unid_part;
}

}
