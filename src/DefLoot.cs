/*
 * Describes one loot-table entry as filters for generating an item: item ID, item class, user
 * class, condition, prefix, suffix, alignment and a gold price range. The parameter names list
 * alternative values each filter accepts, but this class only stores them.
 */
using UnityEngine;


public class Lootclass
{
/// <summary>
/// Sets only itemID, to -2, leaving every string field null.
/// </summary>
public Lootclass() { itemID = -2;}
/// <summary>
/// chance stays 0 here; the overload with thechance sets it.
/// </summary>
public Lootclass(int itemID_or_minusone, string itemclass_or_random_or_jewelry, string userclass_mo_br_or_ANY, string condition_or_random_or_good, string pre_or_random_or_elem_damage, string suf_or_random_or_nonblank, string alignment_or_all, int minprice, int maxprice)
{
itemID = itemID_or_minusone;
itemclass = itemclass_or_random_or_jewelry;
userclass = userclass_mo_br_or_ANY;
condition = condition_or_random_or_good;
pre = pre_or_random_or_elem_damage;
suf = suf_or_random_or_nonblank;
alignment = alignment_or_all;
mingold = minprice;
maxgold = maxprice;
}

public Lootclass(int itemID_or_minusone, string itemclass_or_random_or_jewelry, string userclass_mo_br_or_ANY, string condition_or_random_or_good, string pre_or_random_or_elem_damage, string suf_or_random_or_nonblank, string alignment_or_all, int minprice, int maxprice, int thechance)
{
itemID = itemID_or_minusone;
itemclass = itemclass_or_random_or_jewelry;
userclass = userclass_mo_br_or_ANY;
condition = condition_or_random_or_good;
pre = pre_or_random_or_elem_damage;
suf = suf_or_random_or_nonblank;
alignment = alignment_or_all;
mingold = minprice;
maxgold = maxprice;
chance=thechance;
}

public int itemID;
public string itemclass;
public string userclass;
public string condition;
public string pre;
public string suf;
public string alignment;
public int mingold;
public int maxgold;
public int chance;




}
