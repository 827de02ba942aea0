/*
 * Stores one item type's template data: rarity tiers, mana and price ranges, requirements, weapon
 * damage and defense values, and lists of forbidden conditions, prefixes and suffixes. Each set_
 * method assigns a group of related fields in one call.
 */
using System.Collections.Generic;
using UnityEngine;


public class Itemtypeclass
{
public bool valid_itemtype;
public string itemname;
public string itemclass;
public int minmana;
public int maxmana;
public int baseprice;
public int maxprice;
public string alignment;
public List<string> forbidcond;
public List<string> forbidpre;
public List<string> forbidsuf;
public int raritylow;
public int raritymid;
public int rarityhigh;
public List<string> itemclassesallowed;

public int strreq;
public int dexreq;
public int attackrange;
public int attackspeed;
public int cutchance;
public int stunchance;
public int mindamslice;
public int maxdamslice;
public int mindampierce;
public int maxdampierce;
public int mindambludg;
public int maxdambludg;
public int ACslice;
public int ACpierce;
public int ACbludg;
public int speedmalus;
public int evadeplus;
public List<string> special_boosts;
public List<string> weaponactions;
public List<int> weaponactions_prof_req;


/// <summary>
/// Sets only the validity flag, zeroed rarities, an "N/A" itemclass and an empty special_boosts
/// list. The forbid lists, itemclassesallowed, weaponactions and weaponactions_prof_req stay null
/// until assigned.
/// </summary>
public Itemtypeclass(bool entries_following)
{
valid_itemtype=entries_following;
raritylow=0;
raritymid=0;
rarityhigh=0;
itemclass="N/A";
special_boosts = new List<string>();
}
public void set_rarities(int low, int mid, int high)
{
raritylow=low; raritymid=mid; rarityhigh=high;
}
public void set_mana(int min, int max)
{
minmana=min;maxmana=max;
}
public void set_base_and_max_price(int basepr,int maxpr)
{
baseprice=basepr; maxprice=maxpr;
}
public void set_str_dex_req(int str, int dex)
{
strreq=str;
dexreq=dex;
}
public void set_cut_and_stun_chance(int cut, int stun)
{
cutchance=cut;
stunchance=stun;
}
public void set_attack_range_and_speed(int range, int speed)
{
attackrange=range;
attackspeed=speed;
}
/// <summary>
/// Arguments come as min/max pairs in slice, pierce, bludgeon order.
/// </summary>
public void set_damages_slice_pierce_bludg(int s_min, int s_max, int p_min, int p_max, int b_min, int b_max)
{
mindamslice=s_min;
maxdamslice=s_max;
mindampierce=p_min;
maxdampierce=p_max;
mindambludg=b_min;
maxdambludg=b_max;
}
public void set_AC_slice_pierce_bludgeon(int sl, int pi, int bl)
{
ACslice=sl;
ACpierce=pi;
ACbludg=bl;
}



}
