/*
 * Rolls random loot items and builds their stats. conduct_one_roll_for_item picks an item type,
 * then a condition, a prefix and a suffix by weighted random draws inside a gold budget, and
 * restarts the whole roll by recursion when a step fails. It stores the four chosen indexes in an
 * ItemFootprint. create_item then turns a footprint into an Itemclass through the type's special
 * boosts and one switch case each for the condition, prefix and suffix index. initiate_my_stuff
 * builds the tables, weight lists and name lists that all of this reads, so it must run first.
 * Rolled results pass between methods through instance fields rather than return values.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Each roll overwrites the same instance fields: the_rolled_itemfootprint, the_created_item and
/// the scratch fields declared before conduct_one_roll_for_item. A result must therefore be taken
/// from a give_ method's return value before the next roll starts.
/// </summary>
public class ItemCreator : MonoBehaviour
{
    /// <summary>
    /// Read once, in initiate_my_stuff, to fetch the ItemReferencer component that supplies item
    /// types and their rarity weights.
    /// </summary>
    public GameObject DM;
    /// <summary>
    /// Source of the item types (itemtypes, indexed by item ID) and of the per-band item weights
    /// and their totals. It stays null until initiate_my_stuff runs, so any roll, name or price
    /// call before that throws.
    /// </summary>
    ItemReferencer item_ref;

    /// <summary>
    /// Retry budget for one roll. roll_an_item sets it to 1. Each search section that runs out of
    /// passes adds 5, and a price below specs.mingold adds 1. Once it reaches 30, a failed section
    /// yields the fallback item and a low price is accepted.
    /// </summary>
    int roll_item_counter;
    /// <summary>
    /// Maps a requested class name to the item classes it allows. The "random" entry lists every
    /// item class, and the item search also uses it to tell a single class name from a group name.
    /// </summary>
    public Dictionary<string, List<string>> itemclass_lists;
    /// <summary>
    /// Maps condition group names to allowed condition names. "random" holds every condition in
    /// cond_data order; the other groups are written out by hand in initiate_itemclasslists.
    /// </summary>
    Dictionary<string, List<string>> itemcond_lists;
    /// <summary>
    /// Maps prefix group names to prefix names. "random" holds all prefixes, "nonblank" all but
    /// index 0, and "elemental damage" is a hand-made group.
    /// </summary>
    Dictionary<string, List<string>> itempre_lists;
    /// <summary>
    /// Maps suffix group names to suffix names. "random" and "nonblank" are filled from
    /// suffix_data; "mana", "holy" and "holy or blank" are hand-made.
    /// </summary>
    Dictionary<string, List<string>> itemsuf_lists;

    /// <summary>
    /// Footprint of the last successful roll. It is built near the end of
    /// conduct_one_roll_for_item, and new_dummy_dagger also builds one.
    /// </summary>
    ItemFootprint the_rolled_itemfootprint;
    /// <summary>
    /// Result of the last roll, which give_item and give_identified_item read right after
    /// roll_an_item returns. Recursive retries write it too, and only the call that finishes
    /// without retrying sets its final value.
    /// </summary>
    Itemclass the_created_item;
    /// <summary>
    /// Sums of the suffix weights for the low, mid and high gold bands, filled by
    /// initiate_pre_suf_cond. Each sum is the exclusive upper bound passed to Random.Range when a
    /// suffix is drawn in that band.
    /// </summary>
    int statictotalitemsuffixraritylow = 0;
    int statictotalitemsuffixraritymid = 0;
    int statictotalitemsuffixrarityhigh = 0;

    /// <summary>
    /// Suffix table in index order. The index stored in a footprint selects both this row (name,
    /// price, mana cost, alignment) and the matching case of the suffix switch in create_item. Rows
    /// cannot be reordered without renumbering those cases.
    /// </summary>
    public List<Itemcharacter> suffix_data;
    /// <summary>
    /// Per-suffix weights for the low band, parallel by index to suffix_data; the mid and high
    /// lists below use the same layout. They are rebuilt by initiate_pre_suf_cond and hidden from
    /// the inspector because they are derived.
    /// </summary>
    [HideInInspector]
    public List<int> suf_rarities_low;
    [HideInInspector]
    public List<int> suf_rarities_mid;
    [HideInInspector]
    public List<int> suf_rarities_high;

    /// <summary>
    /// Suffix names by index. The list is static so the nested ItemFootprint constructor can reach
    /// it, and it is shared by every ItemCreator. Each initiate_pre_suf_cond call replaces it, and
    /// it is null before the first call.
    /// </summary>
    [HideInInspector]
    public static List<string> suffix_easy_access_namelist;

    /// <summary>
    /// Sums of the prefix weights per gold band. They serve as draw bounds in the prefix section of
    /// conduct_one_roll_for_item.
    /// </summary>
    int statictotalitemprefixraritylow = 0;
    int statictotalitemprefixraritymid = 0;
    int statictotalitemprefixrarityhigh = 0;

    /// <summary>
    /// Prefix table in index order (the //N markers in initiate_pre_suf_cond give the indexes).
    /// Each index matches one case of the prefix switch in create_item.
    /// </summary>
    public List<Itemcharacter> prefix_data;
    /// <summary>
    /// Prefix weights per band, parallel to prefix_data and derived from its rar_low, rar_mid and
    /// rar_high fields.
    /// </summary>
    [HideInInspector]
    public List<int> pre_rarities_low;
    [HideInInspector]
    public List<int> pre_rarities_mid;
    [HideInInspector]
    public List<int> pre_rarities_high;
    
    /// <summary>
    /// Prefix names by index, static for the same reason as the suffix list. Footprint
    /// constructors, the index_of_ helpers and the search sections look names up here.
    /// </summary>
    [HideInInspector]
    public static List<string> prefix_easy_access_namelist;

    /// <summary>
    /// Sums of the condition weights per gold band, used as draw bounds in the condition section.
    /// </summary>
    int statictotalitemcondraritylow = 0;
    int statictotalitemcondraritymid = 0;
    int statictotalitemcondrarityhigh = 0;
    /// <summary>
    /// Condition table with 22 rows, from index 0 "&lt;blank&gt;" to 21 "obsidian". create_item's
    /// condition switch handles indexes 0 to 21 in the same order.
    /// </summary>
    public List<Itemcharacter> cond_data;
    /// <summary>
    /// Condition weights per band, parallel to cond_data.
    /// </summary>
    [HideInInspector]
    public List<int> cond_rarities_low;
    [HideInInspector]
    public List<int> cond_rarities_mid;
    [HideInInspector]
    public List<int> cond_rarities_high;
    
    /// <summary>
    /// Condition names by index, shared and static like the prefix and suffix lists.
    /// </summary>
    [HideInInspector]
    public static List<string> cond_easy_access_namelist;

    /// <summary>
    /// Compact description of one item: the item type ID plus indexes into cond_data, prefix_data
    /// and suffix_data. It also carries the derived names, price, identification flag and curse
    /// value, which create_item copies onto the Itemclass.
    /// </summary>
    public class ItemFootprint
    {
        public int itemID = 0;
        /// <summary>
        /// No initializer here; every constructor sets this field itself.
        /// </summary>
        public int cond;
        public int pre = 0;
        public int suf = 0;

        /// <summary>
        /// fullname comes from name_item. fullunidname comes from name_uniditem and shows "??" for
        /// each affix present.
        /// </summary>
        public string fullname;
        public string fullunidname;

        public string itemclass;
        /// <summary>
        /// Filled from value_item by the roll paths in this class.
        /// </summary>
        public int price = 0;
        /// <summary>
        /// The code here sets "NO" when rolling and "YES" in give_identified_item.
        /// </summary>
        public string identified;
        /// <summary>
        /// Both roll paths here set -1.
        /// </summary>
        public int curse;

        /// <summary>
        /// Default footprint: item type 0, condition index 2 ("bent"), blank prefix and suffix.
        /// new_dummy_dagger builds its fallback item from it.
        /// </summary>
        public ItemFootprint()
        {
            itemID = 0;
            cond = 2;
            pre = 0;
            suf = 0;
        }

        /// <summary>
        /// Builds a footprint from names by looking each one up in the static name lists. An
        /// unknown name logs a warning and falls back to index 0, the blank row.
        /// initiate_pre_suf_cond must have run, or the lists are null.
        /// </summary>
        public ItemFootprint(int theid, string thecond, string thepre, string thesuf)
        {
            itemID = theid;
            // Contains followed by IndexOf scans the list twice. With duplicate names, IndexOf
            // returns the first match.
            if (cond_easy_access_namelist.Contains(thecond))
            {
                cond = cond_easy_access_namelist.IndexOf(thecond);
            }
            else
            {
                Debug.LogWarning("trying to request invalid COND for itemfootprint (using blank instead): " + cond);
                cond = 0;
            }

            if (prefix_easy_access_namelist.Contains(thepre))
            {
                pre = prefix_easy_access_namelist.IndexOf(thepre);
            }
            else
            {
                Debug.LogWarning("trying to request invalid PREFIX for itemfootprint (using blank instead): " + pre);
                pre = 0;
            }

            if (suffix_easy_access_namelist.Contains(thesuf))
            {
                suf = suffix_easy_access_namelist.IndexOf(thesuf);
            }
            else
            {
                Debug.LogWarning("trying to request invalid SUFFIX for itemfootprint (using blank instead): " + suf);
                suf = 0;
            }
        }

        /// <summary>
        /// Stores the indexes as given, with no range check. An index outside a table only shows up
        /// later, when create_item, name_item or value_item index into that table.
        /// </summary>
        public ItemFootprint(int theid, int thecond, int thepre, int thesuf)
        {
            itemID = theid;
            cond = thecond;
            pre = thepre;
            suf = thesuf;
        }
    }




    /// <summary>
    /// One row of the condition, prefix or suffix table. manacost is what a prefix or suffix
    /// demands from the item's mana, while manaplus and manaboost are the flat and percent change a
    /// condition makes to that mana. priceplus and priceboost feed the price formulas. rar_low,
    /// rar_mid and rar_high are draw weights for the three gold bands. An alignment of "good" or
    /// "evil" clashes with the opposite one.
    /// </summary>
    public class Itemcharacter
    {
        public string char_name;
        public int manacost = 0;
        public int manaplus = 0;
        public int manaboost = 0;
        public int priceplus = 0;
        public int priceboost = 0;
        public string alignment;
        public int rar_low = 0;
        public int rar_mid = 0;
        public int rar_high = 0;

        /// <summary>
        /// The arguments do not follow field order: the three rarity weights come before alignment,
        /// which comes last.
        /// </summary>
        public Itemcharacter(
            string chname, int mcost, int mplus, int mboost,
            int prplus, int prboost,
            int rlow, int rmid, int rhigh, string align)
        {
            char_name = chname; manacost = mcost;
            manaplus = mplus; manaboost = mboost;
            priceplus = prplus; priceboost = prboost;
            alignment = align;
            rar_low = rlow; rar_mid = rmid; rar_high = rhigh;
        }

        /// <summary>
        /// Leaves every int at 0 and the two strings null.
        /// </summary>
        public Itemcharacter()
        {
            return;
        }
    }

    /// <summary>
    /// Returns the condition index for a name, or -1 when the name is unknown. This differs from
    /// the ItemFootprint string constructor, which falls back to 0.
    /// </summary>
    public int index_of_cond(string cond)
    {
        if (cond_easy_access_namelist.Contains(cond))
        {
            return cond_easy_access_namelist.IndexOf(cond);
        }
        return -1;
    }

    /// <summary>
    /// Prefix index for a name, or -1 when absent.
    /// </summary>
    public int index_of_pre(string pre)
    {
        if (prefix_easy_access_namelist.Contains(pre))
        {
            return prefix_easy_access_namelist.IndexOf(pre);
        }
        return -1;
    }

    /// <summary>
    /// Suffix index for a name, or -1 when absent.
    /// </summary>
    public int index_of_suf(string suf)
    {
        if (suffix_easy_access_namelist.Contains(suf))
        {
            return suffix_easy_access_namelist.IndexOf(suf);
        }
        return -1;
    }

    /// <summary>
    /// Rolls with difficulty 1 and no achievement bonus, so the gold budget stays at specs.maxgold,
    /// then marks the result identified. create_item and new_dummy_dagger both make a new
    /// Itemclass, so the returned object is not changed by later rolls.
    /// </summary>
    public Itemclass give_identified_item(Lootclass the_specs)
    {
        roll_an_item(the_specs, 1, 0);
        the_created_item.identified = "YES";
        return the_created_item;
    }

    /// <summary>
    /// Rolls with the caller's difficulty and achievement bonus. A difficulty above 5 and a
    /// positive bonus both raise the gold budget inside conduct_one_roll_for_item. The item stays
    /// unidentified, as rolled.
    /// </summary>
    public Itemclass give_item(Lootclass the_specs, int difficulty_if_relevant_else_ONE, int loot_gold_bonus_from_achievements)
    {
        roll_an_item(the_specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
        // create_item already made this same call with the item type's name; it runs again here on
        // the finished item.
        the_created_item.remake_my_fulltext(item_ref.itemtypes[the_created_item.item_ID].itemname, string.Empty);
        return the_created_item;
    }

    /// <summary>
    /// Turns a footprint into an Itemclass. Base values come from the item type, its special boosts
    /// are rolled next, and then the condition, prefix and suffix switches adjust them in that
    /// order. Later steps therefore scale or test values set by earlier ones. Every random part is
    /// rolled afresh, so two calls with the same footprint can give different stats; only names,
    /// price, curse and identification come from the footprint.
    /// </summary>
    public Itemclass create_item(ItemFootprint footprint)
    {
        int theitemID = footprint.itemID;
        int thecondID = footprint.cond;
        int theprefixID = footprint.pre;
        int thesuffixID = footprint.suf;
        // No range check is made, so an itemID outside item_ref.itemtypes throws here.
        var itemdata = item_ref.itemtypes[theitemID];

        // Working copies of every stat. All start at 0, and only the ones read from the item type
        // a few lines down start anywhere else.
        int temp_str_req = 0;
        int temp_dex_req = 0;
        int temp_st_plus = 0;
        int temp_dx_plus = 0;
        int temp_sp_plus = 0;
        int temp_sp_malus = 0;

        // Twelve resistances. temp_res_disease is stored as res_poison at the end, and the two
        // dontuse values are never changed, so they are copied as 0.
        int temp_res_elec = 0;
        int temp_res_fire = 0;
        int temp_res_cold = 0;
        int temp_res_magic = 0;
        int temp_res_disease = 0;
        int temp_res_drain = 0;
        int temp_res_stone = 0;
        int temp_res_crit = 0;
        int temp_res_sleep = 0;
        int temp_res_paral = 0;
        int temp_res_dontuse1 = 0;
        int temp_res_dontuse2 = 0;

        // _ac, _pr and _bl are slice, pierce and bludgeon damage, as the final copy into
        // dam_slice_*, dam_pierce_* and dam_bludg_* shows.
        int temp_mindam_ac = 0;
        int temp_maxdam_ac = 0;
        int temp_mindam_pr = 0;
        int temp_maxdam_pr = 0;
        int temp_mindam_bl = 0;
        int temp_maxdam_bl = 0;
        int temp_fire_mindam = 0;
        int temp_fire_maxdam = 0;
        int temp_cold_mindam = 0;
        int temp_cold_maxdam = 0;
        int temp_cold_slow = 0;
        int temp_elec_mindam = 0;
        int temp_elec_maxdam = 0;
        int temp_magic_mindam = 0;
        int temp_magic_maxdam = 0;
        int temp_poison_mindam = 0;
        int temp_poison_maxdam = 0;
        int temp_cut_chance = 0;
        int temp_stun_chance = 0;
        int temp_stone_chance = 0;
        int temp_crit_chance = 0;
        int temp_lifesteal_perc = 0;
        int temp_undead_boost = 0;
        int temp_basespeed = 0;
        int temp_range = 0;
        int temp_hitboost = 0;
        int temp_killhp = 0;
        int temp_killsp = 0;
        int temp_killspeed = 0;
        int temp_ACslice = 0;
        int temp_ACpierce = 0;
        int temp_ACbludg = 0;
        int temp_evade = 0;
        int temp_dmg_drainmin = 0;
        int temp_dmg_drainmax = 0;
        int temp_hp_boost = 0;
        int temp_hp_regboost = 0;
        int temp_sp_boost = 0;
        int temp_sp_regboost = 0;
        // Class tests below use the item type's class, while the Itemclass later takes item_class
        // from the footprint. new_dummy_dagger's footprint sets "1h blade" whatever type 0's class
        // is.
        string temp_itemclass = itemdata.itemclass;

        // bonus_14 is scratch space reused by many cases of all three switches, as a percent or as
        // a flat amount. Every case that reads it assigns it first, so no value carries over
        // between switches.
        int lootvalue_plus = 0;
        int bonus_14 = 0;

        // Only these base stats come from the item type. Every other stat starts at 0 and is built
        // from boosts, condition and affixes alone.
        temp_str_req = itemdata.strreq; temp_dex_req = itemdata.dexreq;
        temp_range = itemdata.attackrange; temp_basespeed = itemdata.attackspeed;
        temp_cut_chance = itemdata.cutchance; temp_stun_chance = itemdata.stunchance;
        temp_mindam_ac = itemdata.mindamslice; temp_maxdam_ac = itemdata.maxdamslice;
        temp_mindam_pr = itemdata.mindampierce; temp_maxdam_pr = itemdata.maxdampierce;
        temp_mindam_bl = itemdata.mindambludg; temp_maxdam_bl = itemdata.maxdambludg;
        temp_ACslice = itemdata.ACslice; temp_ACpierce = itemdata.ACpierce; temp_ACbludg = itemdata.ACbludg;
        temp_sp_malus = itemdata.speedmalus; temp_evade = itemdata.evadeplus;

        // Each special boost is a string "key@min@max"; hpregen and spregen take one number, and
        // damcold takes a third value for slow. Range keys roll an integer from min to max
        // inclusive, which is why the upper bound gets +1, since Random.Range with ints excludes
        // it. Elemental damage keys add min and max as given, without a roll. A bad number logs an
        // error and skips the entry, and an unknown key logs a warning.
        foreach (string ss in itemdata.special_boosts)
        {
            // The parts are indexed directly, so an entry needs as many '@' parts as its key
            // reads. Too few parts throws instead of logging.
            var speciality = ss.Split('@');

            if (speciality[0].Equals("str"))
            {
                // The single & runs both TryParse calls even when the first one fails.
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable STR special boost in itemtype: " + ss); continue;
                }
                // "str@1@3" rolls 1, 2 or 3 and adds it to strength.
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_st_plus += bonus;
            }
            else if (speciality[0].Equals("dex"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable DEX special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_dx_plus += bonus;
            }
            else if (speciality[0].Equals("critchance"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable critchance special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_crit_chance += bonus;
            }
            else if (speciality[0].Equals("speed"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable SPEED special boost in itemtype: " + ss); continue;
                }
                // Only a warning: a negative speed range is still applied, and it goes into the
                // speed malus below.
                if (spec_max < 0)
                {
                    Debug.LogWarning("special boost for speed is negative, but this will get cancelled out by STR > str_req...");
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                // A negative roll is stored as a positive malus. "speed@-3@-1" rolling -2 adds 2
                // to temp_sp_malus and nothing to temp_sp_plus.
                if (bonus < 0)
                {
                    temp_sp_malus -= bonus;
                }
                else
                {
                    temp_sp_plus += bonus;
                }
            }
            else if (speciality[0].Equals("speedperkill"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable SPEED PER KILL special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_killspeed += bonus;
            }
            else if (speciality[0].Equals("hp"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable HP special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_hp_boost += bonus;
            }
            else if (speciality[0].Equals("hpregen"))
            {
                // One fixed number and no roll: "hpregen@2" adds exactly 2.
                if (!(int.TryParse(speciality[1], out int spec)))
                {
                    Debug.LogError("unparseable HP REGEN special boost in itemtype: " + ss); continue;
                }
                temp_hp_regboost += spec;
            }
            else if (speciality[0].Equals("sp"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable SP special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_sp_boost += bonus;
            }
            else if (speciality[0].Equals("spregen"))
            {
                if (!(int.TryParse(speciality[1], out int spec)))
                {
                    Debug.LogError("unparseable SP REGEN special boost in itemtype: " + ss); continue;
                }
                temp_sp_regboost += spec;
            }
            else if (speciality[0].Equals("lifesteal"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable lifesteal special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_lifesteal_perc += bonus;
            }
            else if (speciality[0].Equals("undead"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable undead special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_undead_boost += bonus;
            }
            else if (speciality[0].Equals("accuracy"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable accuracy special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_hitboost += bonus;
            }
            else if (speciality[0].Equals("evade"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable evade special boost in itemtype: " + ss); continue;
                }
                // A negative evade roll is added as it stands, unlike speed, which moves negative
                // rolls into a malus.
                if (spec_max < 0)
                {
                    Debug.LogWarning("special boost for evade is negative, but this will get cancelled out by STR > str_req...");
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_evade += bonus;
            }
            else if (speciality[0].Equals("dammagic"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable magic dam special boost in itemtype: " + ss); continue;
                }
                // Damage boosts are not rolled: "dammagic@2@8" adds 2 to the minimum and 8 to the
                // maximum magic damage.
                temp_magic_mindam += spec_min;
                temp_magic_maxdam += spec_max;
            }
            else if (speciality[0].Equals("damfire"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable fire dam special boost in itemtype: " + ss); continue;
                }
                temp_fire_mindam += spec_min;
                temp_fire_maxdam += spec_max;
            }
            else if (speciality[0].Equals("damcold"))
            {
                // Needs four parts, "damcold@min@max@slow"; the slow amount is added alongside the
                // damage.
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max) & int.TryParse(speciality[3], out int spec_slow)))
                {
                    Debug.LogError("unparseable cold dam special boost in itemtype: " + ss); continue;
                }
                temp_cold_mindam += spec_min;
                temp_cold_maxdam += spec_max;
                temp_cold_slow += spec_slow;
            }
            else if (speciality[0].Equals("damelec"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable elec dam special boost in itemtype: " + ss); continue;
                }
                temp_elec_mindam += spec_min;
                temp_elec_maxdam += spec_max;
            }
            else if (speciality[0].Equals("dampoison"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable poison dam special boost in itemtype: " + ss); continue;
                }
                temp_poison_mindam += spec_min;
                temp_poison_maxdam += spec_max;
            }
            else if (speciality[0].Equals("damdrain"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable l/drain dam special boost in itemtype: " + ss); continue;
                }
                temp_dmg_drainmin += spec_min;
                temp_dmg_drainmax += spec_max;
            }
            else if (speciality[0].Equals("respoison"))
            {
                // Poison resistance is gathered in temp_res_disease, which ends up in res_poison.
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res poison special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_disease += bonus;
            }
            else if (speciality[0].Equals("rescold"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res cold special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_cold += bonus;
            }
            else if (speciality[0].Equals("respara"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res para special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_paral += bonus;
            }
            else if (speciality[0].Equals("reselec"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res elec special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_elec += bonus;
            }
            else if (speciality[0].Equals("resfire"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res fire special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_fire += bonus;
            }
            else if (speciality[0].Equals("rescrit"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res crit special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_crit += bonus;
            }
            else if (speciality[0].Equals("resmagic"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res magic special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_magic += bonus;
            }
            else if (speciality[0].Equals("resevil"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable res evil special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                temp_res_drain += bonus;
            }
            else if (speciality[0].Equals("lootvalue"))
            {
                if (!(int.TryParse(speciality[1], out int spec_min) & int.TryParse(speciality[2], out int spec_max)))
                {
                    Debug.LogError("unparseable lootvalue special boost in itemtype: " + ss); continue;
                }
                int bonus = UnityEngine.Random.Range(spec_min, spec_max + 1);
                lootvalue_plus += bonus;
            }
            else
            {
                Debug.LogWarning("unknown itemtype specialboost: " + ss);
            }
        }

        // Cases follow cond_data order: 0 blank, 1 damaged, 2 bent, 3 inferior, 4 iron, 5 steel, 6
        // mithril, 7 adamantine, 8 diamond, 9 masterwork, 10 expert, 11 perfect, 12 supreme, 13
        // ancient, 14 hellforged, 15 divine, 16 ashwood, 17 oakwood, 18 ornate, 19 jeweled, 20
        // precious, 21 obsidian. Hit changes need an attack speed above 0, and flat AC additions
        // need 0 or less. Percent scaling truncates: 7*20/100 gives 1. An index with no case
        // changes nothing.
        switch (thecondID)
        {
            case 0:
                //<blank>
                break;
            case 1:
                // The hit change is -35 plus a roll of 0 to 9, so -35 to -26. Slice minimum damage
                // is left unscaled, while pierce and bludgeon minimums drop to 20 percent.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost - 35 + UnityEngine.Random.Range(0, 10); }
                temp_mindam_pr = (temp_mindam_pr) * 20 / 100; temp_mindam_bl = (temp_mindam_bl) * 20 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 50 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 50 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 50 / 100;
                if (temp_itemclass.Equals("ranged"))
                {
                    // Range drops by 5 but not below 1, so range 4 becomes 1.
                    temp_range = temp_range - 5;
                    if (temp_range < 1) { temp_range = 1; }
                }
                // AC keeps about a third of slice and bludgeon and half of pierce: 10 slice
                // becomes 3, and 10 pierce becomes 5.
                temp_ACslice = (temp_ACslice) * 34 / 100; temp_ACpierce = (temp_ACpierce) * 50 / 100; temp_ACbludg = (temp_ACbludg) * 34 / 100;
                break;
            case 2:
                // The hit change is -26 to -19, minimums drop to 40 percent and maximums to 65
                // percent, and ranged items lose 4 range.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost - 26 + UnityEngine.Random.Range(0, 8); }
                temp_mindam_ac = (temp_mindam_ac) * 40 / 100; temp_mindam_pr = (temp_mindam_pr) * 40 / 100; temp_mindam_bl = (temp_mindam_bl) * 40 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 65 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 65 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 65 / 100;
                if (temp_itemclass.Equals("ranged"))
                {
                    temp_range = temp_range - 4;
                    if (temp_range < 1) { temp_range = 1; }
                }
                temp_ACslice = (temp_ACslice) * 67 / 100; temp_ACpierce = (temp_ACpierce) * 67 / 100; temp_ACbludg = (temp_ACbludg) * 67 / 100;
                break;
            case 3:
                // The hit change is -13 to -7, minimums drop to 50 percent and maximums to 80
                // percent, and ranged items lose 2 range.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost - 13 + UnityEngine.Random.Range(0, 7); }
                temp_mindam_ac = (temp_mindam_ac) * 50 / 100; temp_mindam_pr = (temp_mindam_pr) * 50 / 100; temp_mindam_bl = (temp_mindam_bl) * 50 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 80 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 80 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 80 / 100;
                if (temp_itemclass.Equals("ranged"))
                {
                    temp_range = temp_range - 2;
                    if (temp_range < 1) { temp_range = 1; }
                }
                temp_ACslice = (temp_ACslice) * 67 / 100; temp_ACpierce = (temp_ACpierce) * 80 / 100; temp_ACbludg = (temp_ACbludg) * 80 / 100;
                break;
            case 4:
                // bonus_4 is 3 flat maximum-damage points, shared among slice, pierce and bludgeon
                // by each type's share of the total. Truncation and the running total often leave
                // fewer than 3 points added.
                int bonus_4 = 3;
                temp_mindam_ac = (temp_mindam_ac) * 110 / 100; temp_mindam_pr = (temp_mindam_pr) * 110 / 100; temp_mindam_bl = (temp_mindam_bl) * 110 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 115 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 115 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 115 / 100;
                // Skipped when there is no physical maximum damage, which also keeps the divisions
                // below from dividing by zero.
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    // Example with slice 10, pierce 0, bludgeon 10 and a bonus of 3: slice becomes
                    // 10 + 30/20 = 11, and pierce stays 0. Bludgeon becomes 10 + 30/21 = 11,
                    // because the denominator already includes the new slice value. Two of the 3
                    // points land.
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_4 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_4 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_4 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                temp_ACslice = (temp_ACslice) * 110 / 100; temp_ACpierce = (temp_ACpierce) * 110 / 100; temp_ACbludg = (temp_ACbludg) * 105 / 100;
                // Flat AC goes only to AC types already above 0, and only on items with no attack
                // speed. An item with 0 pierce AC keeps 0 pierce.
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 1; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 1; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 1; }
                }
                break;
            case 5:
                // A larger shared bonus of 6 points. With slice 10, pierce 0 and bludgeon 10, the
                // share step gives 13 and 12, so 5 of the 6 points land.
                int bonus_5 = 6;
                temp_mindam_ac = (temp_mindam_ac) * 120 / 100; temp_mindam_pr = (temp_mindam_pr) * 120 / 100; temp_mindam_bl = (temp_mindam_bl) * 120 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 120 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 120 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 120 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_5 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_5 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_5 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                temp_ACslice = (temp_ACslice) * 115 / 100; temp_ACpierce = (temp_ACpierce) * 115 / 100; temp_ACbludg = (temp_ACbludg) * 110 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 2; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 2; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 2; }
                }
                break;
            case 6:
                // Hit bonus of 13 to 21 on items with attack speed, a shared bonus of 10, and
                // damage raised to 130 percent minimum and 125 percent maximum.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 13 + UnityEngine.Random.Range(0, 9); }
                int bonus_6 = 10;
                temp_mindam_ac = (temp_mindam_ac) * 130 / 100; temp_mindam_pr = (temp_mindam_pr) * 130 / 100; temp_mindam_bl = (temp_mindam_bl) * 130 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 125 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 125 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 125 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_6 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_6 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_6 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                temp_ACslice = (temp_ACslice) * 120 / 100; temp_ACpierce = (temp_ACpierce) * 120 / 100; temp_ACbludg = (temp_ACbludg) * 115 / 100;
                if (temp_basespeed < 1)
                {
                    // The strength requirement drops by 3 but stays at least 1, so a requirement
                    // of 0 becomes 1. This only happens on items without attack speed.
                    temp_str_req = Mathf.Max(1, temp_str_req - 3);
                    if (temp_ACslice > 0) { temp_ACslice += 7; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 8; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 4; }
                }
                break;
            case 7:
                // Hit bonus of 22 to 30, a shared bonus of 12 or 13, and all damage at 135
                // percent.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 22 + UnityEngine.Random.Range(0, 9); }
                int bonus_7 = 12 + UnityEngine.Random.Range(0, 2);
                temp_mindam_ac = (temp_mindam_ac) * 135 / 100; temp_mindam_pr = (temp_mindam_pr) * 135 / 100; temp_mindam_bl = (temp_mindam_bl) * 135 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 135 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 135 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 135 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_7 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_7 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_7 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                temp_ACslice = (temp_ACslice) * 130 / 100; temp_ACpierce = (temp_ACpierce) * 130 / 100; temp_ACbludg = (temp_ACbludg) * 120 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 4; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 4; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 3; }
                }
                break;
            case 8:
                // Hit bonus of 30 to 45 and a shared bonus of 25 to 28. Minimums double while
                // maximums rise to 150 percent, so minimum 8 and maximum 10 become 16 and 15
                // before the shared bonus is added.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 30 + UnityEngine.Random.Range(0, 16); }
                int bonus_8 = 25 + UnityEngine.Random.Range(0, 4);
                temp_mindam_ac = (temp_mindam_ac) * 200 / 100; temp_mindam_pr = (temp_mindam_pr) * 200 / 100; temp_mindam_bl = (temp_mindam_bl) * 200 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 150 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 150 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 150 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_8 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_8 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_8 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                // Ranged items gain 0 or 1 range.
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 150 / 100; temp_ACpierce = (temp_ACpierce) * 150 / 100; temp_ACbludg = (temp_ACbludg) * 130 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 8; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 8; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 8; }
                }
                break;
            case 9:
                // Hit bonus of 17 to 22, a shared bonus of 3, and 1 or 2 more range on ranged
                // items.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 17 + UnityEngine.Random.Range(0, 6); }
                int bonus_9 = 3;
                temp_mindam_ac = (temp_mindam_ac) * 140 / 100; temp_mindam_pr = (temp_mindam_pr) * 140 / 100; temp_mindam_bl = (temp_mindam_bl) * 140 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 125 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 125 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 125 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_9 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_9 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_9 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 1 + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 120 / 100; temp_ACpierce = (temp_ACpierce) * 120 / 100; temp_ACbludg = (temp_ACbludg) * 115 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 2; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 2; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 2; }
                }
                break;
            case 10:
                // Hit bonus of 20 to 29, a shared bonus of 8 to 10, and 2 or 3 more range on
                // ranged items.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 20 + UnityEngine.Random.Range(0, 10); }
                int bonus_10 = 8 + UnityEngine.Random.Range(0, 3);
                temp_mindam_ac = (temp_mindam_ac) * 145 / 100; temp_mindam_pr = (temp_mindam_pr) * 145 / 100; temp_mindam_bl = (temp_mindam_bl) * 145 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 140 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 140 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 140 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_10 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_10 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_10 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 2 + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 130 / 100; temp_ACpierce = (temp_ACpierce) * 130 / 100; temp_ACbludg = (temp_ACbludg) * 125 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 3; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 3; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 3; }
                }
                break;
            case 11:
                // Hit bonus of 29 to 38, a shared bonus of 13 to 16, all damage at 150 percent,
                // and a fixed 3 more range.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 29 + UnityEngine.Random.Range(0, 10); }
                int bonus_11 = 13 + UnityEngine.Random.Range(0, 4);
                temp_mindam_ac = (temp_mindam_ac) * 150 / 100; temp_mindam_pr = (temp_mindam_pr) * 150 / 100; temp_mindam_bl = (temp_mindam_bl) * 150 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 150 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 150 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 150 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_11 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_11 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_11 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 3; }
                temp_ACslice = (temp_ACslice) * 140 / 100; temp_ACpierce = (temp_ACpierce) * 140 / 100; temp_ACbludg = (temp_ACbludg) * 130 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 5; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 5; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 5; }
                }
                break;
            case 12:
                // Hit bonus of 35 to 54, a shared bonus of 27 to 29, minimums at 175 and maximums
                // at 155 percent, and 3 or 4 more range.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 35 + UnityEngine.Random.Range(0, 20); }
                int bonus_12 = 27 + UnityEngine.Random.Range(0, 3);
                temp_mindam_ac = (temp_mindam_ac) * 175 / 100; temp_mindam_pr = (temp_mindam_pr) * 175 / 100; temp_mindam_bl = (temp_mindam_bl) * 175 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 155 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 155 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 155 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_12 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_12 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_12 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 3 + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 150 / 100; temp_ACpierce = (temp_ACpierce) * 150 / 100; temp_ACbludg = (temp_ACbludg) * 140 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 8; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 8; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 8; }
                }
                break;
            case 13:
                // Hit bonus of 10 to 28, a shared bonus of 32 to 35, minimums at 180 and maximums
                // at 160 percent, and 12 flat AC per existing AC type on items without attack
                // speed.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 10 + UnityEngine.Random.Range(0, 19); }
                int bonus_13 = 32 + UnityEngine.Random.Range(0, 4);
                temp_mindam_ac = (temp_mindam_ac) * 180 / 100; temp_mindam_pr = (temp_mindam_pr) * 180 / 100; temp_mindam_bl = (temp_mindam_bl) * 180 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 160 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 160 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 160 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_13 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_13 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_13 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 2 + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 160 / 100; temp_ACpierce = (temp_ACpierce) * 160 / 100; temp_ACbludg = (temp_ACbludg) * 145 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 12; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 12; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 12; }
                }
                break;
            case 14:
                // Here bonus_14 is the shared flat bonus, 66 to 70 points, and the hit bonus is 45
                // to 63.
                if (temp_basespeed > 0) { temp_hitboost = temp_hitboost + 45 + UnityEngine.Random.Range(0, 19); }
                bonus_14 = 66 + UnityEngine.Random.Range(0, 5);
                temp_mindam_ac = (temp_mindam_ac) * 220 / 100; temp_mindam_pr = (temp_mindam_pr) * 220 / 100; temp_mindam_bl = (temp_mindam_bl) * 220 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 166 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 166 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 166 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_14 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_14 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_14 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                // Only requirements above 9 rise: strength 10 becomes 12, while 9 stays 9.
                if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100; }
                if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 115 / 100; }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 1 + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 170 / 100; temp_ACpierce = (temp_ACpierce) * 170 / 100; temp_ACbludg = (temp_ACbludg) * 165 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 12; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 12; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 12; }
                }
                break;
            case 15:
                // Undead boost applies to every item: 75 to 124 with attack speed, 20 to 29
                // otherwise. The hit bonus of 70 to 90 needs attack speed.
                if (temp_basespeed > 0)
                {
                    temp_undead_boost = temp_undead_boost + 75 + UnityEngine.Random.Range(0, 50);
                    temp_hitboost = temp_hitboost + 70 + UnityEngine.Random.Range(0, 21);
                }
                else { temp_undead_boost = temp_undead_boost + 20 + UnityEngine.Random.Range(0, 10); }
                int bonus_15 = 48 + UnityEngine.Random.Range(0, 15);
                temp_mindam_ac = (temp_mindam_ac) * 200 / 100; temp_mindam_pr = (temp_mindam_pr) * 200 / 100; temp_mindam_bl = (temp_mindam_bl) * 200 / 100;
                temp_maxdam_ac = (temp_maxdam_ac) * 155 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 155 / 100;
                temp_maxdam_bl = (temp_maxdam_bl) * 155 / 100;
                if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                {
                    temp_maxdam_ac = temp_maxdam_ac + (bonus_15 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_pr = temp_maxdam_pr + (bonus_15 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    temp_maxdam_bl = temp_maxdam_bl + (bonus_15 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                }
                if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 115 / 100; }
                if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                if (temp_itemclass.Equals("ranged")) { temp_range = temp_range + 3 + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2); }
                temp_ACslice = (temp_ACslice) * 175 / 100; temp_ACpierce = (temp_ACpierce) * 175 / 100; temp_ACbludg = (temp_ACbludg) * 150 / 100;
                if (temp_basespeed < 1)
                {
                    if (temp_ACslice > 0) { temp_ACslice += 12; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 12; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 12; }
                }
                break;
            case 16:
                // The hit bonus of 16 to 23 applies with no attack-speed test, and only pierce
                // damage is scaled.
                temp_hitboost = temp_hitboost + 16 + UnityEngine.Random.Range(0, 8);
                temp_mindam_pr = (temp_mindam_pr) * 150 / 100;
                temp_maxdam_pr = (temp_maxdam_pr) * 115 / 100;
                // Ranged items gain 2 range and 1 strength requirement.
                if (temp_itemclass.Equals("ranged")) { temp_range += 2; temp_str_req++; }
                break;
            case 17:
                temp_hitboost = temp_hitboost + 30 + UnityEngine.Random.Range(0, 19);
                temp_mindam_pr = (temp_mindam_pr) * 175 / 100;
                temp_maxdam_pr = (temp_maxdam_pr) * 125 / 100;
                if (temp_itemclass.Equals("ranged")) { temp_range += 3; temp_str_req += 2; }
                break;
            // Cases 18 to 20 (ornate, jeweled, precious) change no stat. They differ from blank
            // only through the price and mana values in cond_data.
            case 18:
                break;
            case 19:
                break;
            case 20:
                break;
            case 21:
                // With attack speed, slice gets flat additions on top of 210 percent, so even an
                // item with 0 slice ends up with 20 minimum and 40 + 33 = 73 maximum. Cut chance
                // rises by 25 to 40. Without attack speed, only AC and undead boost change.
                if (temp_basespeed > 0)
                {
                    temp_undead_boost = temp_undead_boost + 40 + UnityEngine.Random.Range(0, 30);
                    temp_hitboost = temp_hitboost + 8 + UnityEngine.Random.Range(0, 19);
                    bonus_14 = 33;
                    temp_mindam_ac = 20 + (temp_mindam_ac) * 210 / 100; temp_mindam_pr = (temp_mindam_pr) * 120 / 100; temp_mindam_bl = (temp_mindam_bl) * 120 / 100;
                    temp_maxdam_ac = 40 + (temp_maxdam_ac) * 210 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 160 / 100;
                    // Multiplying by 100/100 leaves bludgeon maximum unchanged.
                    temp_maxdam_bl = (temp_maxdam_bl) * 100 / 100;
                    if (temp_maxdam_ac > 0) { temp_maxdam_ac = temp_maxdam_ac + bonus_14; }
                    temp_cut_chance = temp_cut_chance + 25 + UnityEngine.Random.Range(0, 16);
                }
                else
                {
                    temp_undead_boost = temp_undead_boost + 40 + UnityEngine.Random.Range(0, 30);
                    temp_ACslice = (temp_ACslice) * 140 / 100; temp_ACpierce = (temp_ACpierce) * 130 / 100; temp_ACbludg = (temp_ACbludg) * 110 / 100;
                    if (temp_ACslice > 0) { temp_ACslice += 6; }
                    if (temp_ACpierce > 0) { temp_ACpierce += 5; }
                    if (temp_ACbludg > 0) { temp_ACbludg += 2; }
                }
                break;
        }

        //// PREFIXES
        switch (theprefixID)
        {
            // Cases follow prefix_data order. Most test whether the item deals physical damage
            // after the condition step, meaning a nonzero sum of slice, pierce and bludgeon
            // maximum. Damaging items gain elemental damage, and the rest gain the matching
            // resistance. Groups: 1-8 electric, 9-17 fire, 18-26 cold with slow, 27-36 magic,
            // 37-44 poison, 45-49 hit, 50-59 physical damage, 60-65 AC, 66-69 two random elements.
            case 0:
                //<blank>
                break;
            case 1:
                // A damaging item gains 1 minimum and 8 to 11 maximum electric damage. Any other
                // item gains 8 to 12 electric resistance.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam++; temp_elec_maxdam = temp_elec_maxdam + 8 + UnityEngine.Random.Range(0, 4); }
                else { temp_res_elec = temp_res_elec + 8 + UnityEngine.Random.Range(0, 5); }
                break;
            case 2:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 2; temp_elec_maxdam = temp_elec_maxdam + 17 + UnityEngine.Random.Range(0, 6); }
                else { temp_res_elec = temp_res_elec + 13 + UnityEngine.Random.Range(0, 8); }
                break;
            case 3:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 3; temp_elec_maxdam = temp_elec_maxdam + 31 + UnityEngine.Random.Range(0, 8); }
                else { temp_res_elec = temp_res_elec + 21 + UnityEngine.Random.Range(0, 10); }
                break;
            case 4:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 5; temp_elec_maxdam = temp_elec_maxdam + 45 + UnityEngine.Random.Range(0, 10); }
                else { temp_res_elec = temp_res_elec + 31 + UnityEngine.Random.Range(0, 10); }
                break;
            case 5:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 7; temp_elec_maxdam = temp_elec_maxdam + 67 + UnityEngine.Random.Range(0, 16); }
                else { temp_res_elec = temp_res_elec + 41 + UnityEngine.Random.Range(0, 10); }
                break;
            case 6:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 10; temp_elec_maxdam = temp_elec_maxdam + 91 + UnityEngine.Random.Range(0, 18); }
                else { temp_res_elec = temp_res_elec + 51 + UnityEngine.Random.Range(0, 10); }
                break;
            case 7:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 20; temp_elec_maxdam = temp_elec_maxdam + 135 + UnityEngine.Random.Range(0, 30); }
                else { temp_res_elec = temp_res_elec + 61 + UnityEngine.Random.Range(0, 10); }
                break;
            case 8:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_elec_mindam = temp_elec_mindam + 25; temp_elec_maxdam = temp_elec_maxdam + 220 + UnityEngine.Random.Range(0, 50); }
                else { temp_res_elec = temp_res_elec + 71 + UnityEngine.Random.Range(0, 15); }
                break;
            // Fire prefixes start here and run to case 17. Their minimum damage grows faster than
            // electric's, from 2 at this level to 100 at the top.
            case 9:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 2; temp_fire_maxdam = temp_fire_maxdam + 8 + UnityEngine.Random.Range(0, 4); }
                else { temp_res_fire = temp_res_fire + 8 + UnityEngine.Random.Range(0, 5); }
                break;
            case 10:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 5; temp_fire_maxdam = temp_fire_maxdam + 18 + UnityEngine.Random.Range(0, 4); }
                else { temp_res_fire = temp_res_fire + 13 + UnityEngine.Random.Range(0, 13); }
                break;
            case 11:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 10; temp_fire_maxdam = temp_fire_maxdam + 31 + UnityEngine.Random.Range(0, 7); }
                else { temp_res_fire = temp_res_fire + 26 + UnityEngine.Random.Range(0, 10); }
                break;
            case 12:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 20; temp_fire_maxdam = temp_fire_maxdam + 42 + UnityEngine.Random.Range(0, 15); }
                else { temp_res_fire = temp_res_fire + 36 + UnityEngine.Random.Range(0, 10); }
                break;
            case 13:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 30; temp_fire_maxdam = temp_fire_maxdam + 65 + UnityEngine.Random.Range(0, 18); }
                else { temp_res_fire = temp_res_fire + 46 + UnityEngine.Random.Range(0, 10); }
                break;
            case 14:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 40; temp_fire_maxdam = temp_fire_maxdam + 82 + UnityEngine.Random.Range(0, 35); }
                else { temp_res_fire = temp_res_fire + 56 + UnityEngine.Random.Range(0, 10); }
                break;
            case 15:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 55; temp_fire_maxdam = temp_fire_maxdam + 132 + UnityEngine.Random.Range(0, 51); }
                else { temp_res_fire = temp_res_fire + 66 + UnityEngine.Random.Range(0, 10); }
                break;
            case 16:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 75; temp_fire_maxdam = temp_fire_maxdam + 205 + UnityEngine.Random.Range(0, 81); }
                else { temp_res_fire = temp_res_fire + 76 + UnityEngine.Random.Range(0, 8); }
                break;
            case 17:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_fire_mindam = temp_fire_mindam + 100; temp_fire_maxdam = temp_fire_maxdam + 310 + UnityEngine.Random.Range(0, 89); }
                else { temp_res_fire = temp_res_fire + 84 + UnityEngine.Random.Range(0, 7); }
                break;
            case 18:
                // Cold prefixes also add slow on damaging items, 6 at this first level; the
                // resistance branch adds no slow.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 1; temp_cold_maxdam = temp_cold_maxdam + 5 + UnityEngine.Random.Range(0, 3); temp_cold_slow = temp_cold_slow + 6; }
                else { temp_res_cold = temp_res_cold + 8 + UnityEngine.Random.Range(0, 5); }
                break;
            case 19:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 2; temp_cold_maxdam = temp_cold_maxdam + 10 + UnityEngine.Random.Range(0, 8); temp_cold_slow = temp_cold_slow + 8; }
                else { temp_res_cold = temp_res_cold + 13 + UnityEngine.Random.Range(0, 9); }
                break;
            case 20:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 3; temp_cold_maxdam = temp_cold_maxdam + 18 + UnityEngine.Random.Range(0, 6); temp_cold_slow = temp_cold_slow + 10; }
                else { temp_res_cold = temp_res_cold + 22 + UnityEngine.Random.Range(0, 9); }
                break;
            case 21:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 5; temp_cold_maxdam = temp_cold_maxdam + 29 + UnityEngine.Random.Range(0, 12); temp_cold_slow = temp_cold_slow + 12; }
                else { temp_res_cold = temp_res_cold + 31 + UnityEngine.Random.Range(0, 10); }
                break;
            case 22:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 8; temp_cold_maxdam = temp_cold_maxdam + 41 + UnityEngine.Random.Range(0, 19); temp_cold_slow = temp_cold_slow + 14; }
                else { temp_res_cold = temp_res_cold + 41 + UnityEngine.Random.Range(0, 10); }
                break;
            case 23:
                // From this level on, slow gains a random extra: 16 or 17 here.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 15; temp_cold_maxdam = temp_cold_maxdam + 61 + UnityEngine.Random.Range(0, 19); temp_cold_slow = temp_cold_slow + 16 + UnityEngine.Random.Range(0, 2); }
                else { temp_res_cold = temp_res_cold + 51 + UnityEngine.Random.Range(0, 10); }
                break;
            case 24:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 20; temp_cold_maxdam = temp_cold_maxdam + 81 + UnityEngine.Random.Range(0, 19); temp_cold_slow = temp_cold_slow + 18 + UnityEngine.Random.Range(0, 2); }
                else { temp_res_cold = temp_res_cold + 61 + UnityEngine.Random.Range(0, 10); }
                break;
            case 25:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 25; temp_cold_maxdam = temp_cold_maxdam + 105 + UnityEngine.Random.Range(0, 28); temp_cold_slow = temp_cold_slow + 20 + UnityEngine.Random.Range(0, 2); }
                else { temp_res_cold = temp_res_cold + 71 + UnityEngine.Random.Range(0, 10); }
                break;
            case 26:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_cold_mindam = temp_cold_mindam + 35; temp_cold_maxdam = temp_cold_maxdam + 140 + UnityEngine.Random.Range(0, 35); temp_cold_slow = temp_cold_slow + 22 + UnityEngine.Random.Range(0, 4); }
                else { temp_res_cold = temp_res_cold + 81 + UnityEngine.Random.Range(0, 10); }
                break;
            // Magic prefixes run from here to case 36. The resistance branch ranges from 7 to 11
            // here up to 87 to 93 at case 36.
            case 27:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam++; temp_magic_maxdam = temp_magic_maxdam + 10 + UnityEngine.Random.Range(0, 7); }
                else { temp_res_magic = temp_res_magic + 7 + UnityEngine.Random.Range(0, 5); }
                break;
            case 28:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 2; temp_magic_maxdam = temp_magic_maxdam + 18 + UnityEngine.Random.Range(0, 9); }
                else { temp_res_magic = temp_res_magic + 12 + UnityEngine.Random.Range(0, 8); }
                break;
            case 29:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 3; temp_magic_maxdam = temp_magic_maxdam + 32 + UnityEngine.Random.Range(0, 17); }
                else { temp_res_magic = temp_res_magic + 20 + UnityEngine.Random.Range(0, 10); }
                break;
            case 30:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 5; temp_magic_maxdam = temp_magic_maxdam + 50 + UnityEngine.Random.Range(0, 10); }
                else { temp_res_magic = temp_res_magic + 30 + UnityEngine.Random.Range(0, 9); }
                break;
            case 31:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 8; temp_magic_maxdam = temp_magic_maxdam + 61 + UnityEngine.Random.Range(0, 19); }
                else { temp_res_magic = temp_res_magic + 39 + UnityEngine.Random.Range(0, 11); }
                break;
            case 32:
                // The widest spread of the magic group: maximum magic damage rises by 88 to 212.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 12; temp_magic_maxdam = temp_magic_maxdam + 88 + UnityEngine.Random.Range(0, 125); }
                else { temp_res_magic = temp_res_magic + 50 + UnityEngine.Random.Range(0, 10); }
                break;
            case 33:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 15; temp_magic_maxdam = temp_magic_maxdam + 130 + UnityEngine.Random.Range(0, 56); }
                else { temp_res_magic = temp_res_magic + 60 + UnityEngine.Random.Range(0, 10); }
                break;
            case 34:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 25; temp_magic_maxdam = temp_magic_maxdam + 200 + UnityEngine.Random.Range(0, 75); }
                else { temp_res_magic = temp_res_magic + 70 + UnityEngine.Random.Range(0, 10); }
                break;
            case 35:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 40; temp_magic_maxdam = temp_magic_maxdam + 300 + UnityEngine.Random.Range(0, 96); }
                else { temp_res_magic = temp_res_magic + 80 + UnityEngine.Random.Range(0, 7); }
                break;
            case 36:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_magic_mindam = temp_magic_mindam + 55; temp_magic_maxdam = temp_magic_maxdam + 415 + UnityEngine.Random.Range(0, 161); }
                else { temp_res_magic = temp_res_magic + 87 + UnityEngine.Random.Range(0, 7); }
                break;
            case 37:
                // Poison prefixes: the resistance branch raises temp_res_disease, which is stored
                // as res_poison.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 2; temp_poison_maxdam = temp_poison_maxdam + 3 + UnityEngine.Random.Range(0, 3); }
                else { temp_res_disease = temp_res_disease + 7 + UnityEngine.Random.Range(0, 3); }
                break;
            case 38:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 4; temp_poison_maxdam = temp_poison_maxdam + 5 + UnityEngine.Random.Range(0, 3); }
                else { temp_res_disease = temp_res_disease + 10 + UnityEngine.Random.Range(0, 5); }
                break;
            case 39:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 5; temp_poison_maxdam = temp_poison_maxdam + 8 + UnityEngine.Random.Range(0, 5); }
                else { temp_res_disease = temp_res_disease + 15 + UnityEngine.Random.Range(0, 4); }
                break;
            case 40:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 11; temp_poison_maxdam = temp_poison_maxdam + 13 + UnityEngine.Random.Range(0, 6); }
                else { temp_res_disease = temp_res_disease + 20 + UnityEngine.Random.Range(0, 6); }
                break;
            case 41:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 17; temp_poison_maxdam = temp_poison_maxdam + 20 + UnityEngine.Random.Range(0, 10); }
                else { temp_res_disease = temp_res_disease + 27 + UnityEngine.Random.Range(0, 6); }
                break;
            case 42:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 26; temp_poison_maxdam = temp_poison_maxdam + 32 + UnityEngine.Random.Range(0, 17); }
                else { temp_res_disease = temp_res_disease + 33 + UnityEngine.Random.Range(0, 7); }
                break;
            case 43:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 41; temp_poison_maxdam = temp_poison_maxdam + 50 + UnityEngine.Random.Range(0, 20); }
                else { temp_res_disease = temp_res_disease + 40 + UnityEngine.Random.Range(0, 7); }
                break;
            case 44:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_poison_mindam = temp_poison_mindam + 61; temp_poison_maxdam = temp_poison_maxdam + 70 + UnityEngine.Random.Range(0, 20); }
                else { temp_res_disease = temp_res_disease + 50 + UnityEngine.Random.Range(0, 6); }
                break;
            case 45:
                // Accuracy prefixes have no else branch, so on a nondamaging item they add nothing
                // beyond their price.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_hitboost = temp_hitboost + 12 + UnityEngine.Random.Range(0, 15); }
                break;
            case 46:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_hitboost = temp_hitboost + 30 + UnityEngine.Random.Range(0, 20); }
                break;
            case 47:
                // Also adds 10 to 17 undead boost, only on damaging items.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_hitboost = temp_hitboost + 40 + UnityEngine.Random.Range(0, 15); temp_undead_boost = temp_undead_boost + 10 + UnityEngine.Random.Range(0, 8); }
                break;
            case 48:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_hitboost = temp_hitboost + 70 + UnityEngine.Random.Range(0, 20); }
                break;
            case 49:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) { temp_hitboost = temp_hitboost + 90 + UnityEngine.Random.Range(0, 20); }
                break;
            case 50:
                // Here bonus_14 is a percent: 104 to 109 percent scales every physical damage
                // value. bonus_14_2 flat maximum points are then shared by type as in the
                // condition cases. Strength and dexterity requirements above 9 rise by 8 percent.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    bonus_14 = 104 + UnityEngine.Random.Range(0, 6);
                    int bonus_14_2 = 4;
                    // Example: 10 to 20 slice damage at 105 percent becomes 10 to 21, since
                    // 10*105/100 truncates to 10.
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 108 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                }
                break;
            case 51:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // Scales damage by 110 to 116 percent and shares 8 points; the requirements
                    // again rise 8 percent when above 9.
                    bonus_14 = 110 + UnityEngine.Random.Range(0, 7);
                    int bonus_14_2 = 8;
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 108 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                }
                break;
            case 52:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // From here the shared points are rolled too, 11 to 13, and the strength
                    // requirement rise grows to 10 percent.
                    bonus_14 = 117 + UnityEngine.Random.Range(0, 8);
                    int bonus_14_2 = 11 + UnityEngine.Random.Range(0, 3);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 110 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                }
                break;
            case 53:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // Damage scales by 125 to 136 percent and shares 19 to 22 points. Strength
                    // requirement 20 becomes 22.
                    bonus_14 = 125 + UnityEngine.Random.Range(0, 12);
                    int bonus_14_2 = 19 + UnityEngine.Random.Range(0, 4);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 112 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                }
                break;
            case 54:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // Damage scales by 138 to 151 percent and shares 27 to 32 points. Strength
                    // requirements above 9 rise by 15 percent.
                    bonus_14 = 138 + UnityEngine.Random.Range(0, 14);
                    int bonus_14_2 = 27 + UnityEngine.Random.Range(0, 6);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 115 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 108 / 100; }
                }
                break;
            case 55:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // From this case to 59 the prefix rows are marked "evil", so the search
                    // rejects them for good specs or good item types.
                    bonus_14 = 155 + UnityEngine.Random.Range(0, 17);
                    int bonus_14_2 = 45 + UnityEngine.Random.Range(0, 6);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 117 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 110 / 100; }
                }
                break;
            case 56:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    bonus_14 = 182 + UnityEngine.Random.Range(0, 21);
                    int bonus_14_2 = 60 + UnityEngine.Random.Range(0, 7);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 120 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 112 / 100; }
                }
                break;
            case 57:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    bonus_14 = 210 + UnityEngine.Random.Range(0, 21);
                    int bonus_14_2 = 85 + UnityEngine.Random.Range(0, 7);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 122 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 112 / 100; }
                }
                break;
            case 58:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    bonus_14 = 240 + UnityEngine.Random.Range(0, 46);
                    int bonus_14_2 = 111 + UnityEngine.Random.Range(0, 7);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 115 / 100; }
                }
                break;
            case 59:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    bonus_14 = 300 + UnityEngine.Random.Range(0, 41);
                    int bonus_14_2 = 145 + UnityEngine.Random.Range(0, 10);
                    temp_mindam_ac = (temp_mindam_ac) * bonus_14 / 100; temp_mindam_pr = (temp_mindam_pr) * bonus_14 / 100; temp_mindam_bl = (temp_mindam_bl) * bonus_14 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * bonus_14 / 100; temp_maxdam_pr = (temp_maxdam_pr) * bonus_14 / 100; temp_maxdam_bl = (temp_maxdam_bl) * bonus_14 / 100;
                    // The top physical prefix also adds 2 or 3 crit chance, before the shared
                    // maximum points.
                    temp_crit_chance += 2 + UnityEngine.Random.Range(0, 2);
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14_2 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14_2 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14_2 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 130 / 100; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 115 / 100; }
                }
                break;
            case 60:
                // No damage test here: every item gains the percent AC scale plus a flat 3 on each
                // AC type. An item with 0 AC ends up with 3 of each.
                bonus_14 = 105 + UnityEngine.Random.Range(0, 10);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 3; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 3; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 3;
                // Crit resistance is added straight here, unlike the 100-minus form in case 62.
                temp_res_crit = temp_res_crit + 7 + UnityEngine.Random.Range(0, 6);
                break;
            case 61:
                bonus_14 = 115 + UnityEngine.Random.Range(0, 10);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 5; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 5; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 5;
                temp_res_crit = temp_res_crit + 13 + UnityEngine.Random.Range(0, 6);
                break;
            case 62:
                bonus_14 = 125 + UnityEngine.Random.Range(0, 10);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 8; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 8; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 8;
                int bonus_crit = 20 + UnityEngine.Random.Range(0, 10);
                // Combines resistances as chances to fail: the unresisted part, 100 - res, is
                // scaled by 100 - bonus. Example: 20 resistance and a 25 bonus give 100 -
                // 80*75/100 = 40. With both res and bonus at most 100, the result stays at most
                // 100.
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - bonus_crit) / 100;
                break;
            case 63:
                bonus_14 = 135 + UnityEngine.Random.Range(0, 10);
                // Each AC type draws its own 0 to 3 extra, so the three types can end up with
                // different flat gains.
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 10 + UnityEngine.Random.Range(0, 4); temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 10 + UnityEngine.Random.Range(0, 4); temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 10 + UnityEngine.Random.Range(0, 4);
                temp_res_crit = temp_res_crit + 27 + UnityEngine.Random.Range(0, 6);
                break;
            case 64:
                bonus_14 = 145 + UnityEngine.Random.Range(0, 20);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4); temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4); temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4);
                temp_res_crit = temp_res_crit + 34 + UnityEngine.Random.Range(0, 6);
                break;
            case 65:
                bonus_14 = 165 + UnityEngine.Random.Range(0, 36);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 7); temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 7); temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 7);
                temp_res_crit = temp_res_crit + 41 + UnityEngine.Random.Range(0, 16);
                break;
            case 66:
                //bonuses: 1 electric, 2 fire, 3 cold, 4 magic, 5 poison.
                int bonus_triple1 = UnityEngine.Random.Range(1, 6);
                // Random.Range(1, 6) returns 1 to 5 for each pick.
                int bonus_triple2 = UnityEngine.Random.Range(1, 6);
                // Because the draw is already 1 to 5, these clamps leave the values unchanged.
                bonus_triple1 = Mathf.Max(1, bonus_triple1);
                bonus_triple2 = Mathf.Max(1, bonus_triple2);
                bonus_triple1 = Mathf.Min(5, bonus_triple1); //bonus count starts at 1! not 0!
                bonus_triple2 = Mathf.Min(5, bonus_triple2); //the bonuses count from 1-5
                // A repeated element is replaced, so the two picks always differ. A double magic
                // becomes magic plus fire; any other double becomes that element plus magic. Over
                // the 25 equally likely pairs, magic appears in 13, fire in 10 and each other
                // element in 9.
                if (bonus_triple1 == bonus_triple2)
                {
                    if (bonus_triple1 == 4)
                    {
                        bonus_triple2 = 2; //no double magic bonuses!! : this prevents the lockdown on actually taking damage from magic+poison dams.
                    }
                    else
                    {
                        bonus_triple2 = 4;
                    }
                }
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) //if it does damage: add damage instead of RES values.
                {
                    // Damaging items also need 2 more dexterity.
                    temp_dex_req = temp_dex_req + 2;
                    // | is a non-short-circuit OR on bools, so an element named by either pick is
                    // added once.
                    if (bonus_triple1 == 1 | bonus_triple2 == 1) { temp_elec_mindam = temp_elec_mindam + 2; temp_elec_maxdam = temp_elec_maxdam + 14 + UnityEngine.Random.Range(0, 7); }
                    if (bonus_triple1 == 2 | bonus_triple2 == 2) { temp_fire_mindam = temp_fire_mindam + 4; temp_fire_maxdam = temp_fire_maxdam + 14 + UnityEngine.Random.Range(0, 7); }
                    // The cold branch adds 1 slow along with cold damage.
                    if (bonus_triple1 == 3 | bonus_triple2 == 3) { temp_cold_mindam = temp_cold_mindam + 2; temp_cold_maxdam = temp_cold_maxdam + 7 + UnityEngine.Random.Range(0, 5); temp_cold_slow = temp_cold_slow + 1; }
                    if (bonus_triple1 == 4 | bonus_triple2 == 4) { temp_magic_mindam = temp_magic_mindam + 2; temp_magic_maxdam = temp_magic_maxdam + 18 + UnityEngine.Random.Range(0, 10); }
                    if (bonus_triple1 == 5 | bonus_triple2 == 5) { temp_poison_mindam = temp_poison_mindam + 2; temp_poison_maxdam = temp_poison_maxdam + 4 + UnityEngine.Random.Range(0, 4); }
                }
                else //if not dealing damage: regular RES bonuses.
                {
                    if (bonus_triple1 == 1 | bonus_triple2 == 1) { temp_res_elec = temp_res_elec + 7 + UnityEngine.Random.Range(0, 6); }
                    if (bonus_triple1 == 2 | bonus_triple2 == 2) { temp_res_fire = temp_res_fire + 7 + UnityEngine.Random.Range(0, 6); }
                    if (bonus_triple1 == 3 | bonus_triple2 == 3) { temp_res_cold = temp_res_cold + 7 + UnityEngine.Random.Range(0, 6); }
                    if (bonus_triple1 == 4 | bonus_triple2 == 4) { temp_res_magic = temp_res_magic + 7 + UnityEngine.Random.Range(0, 6); }
                    if (bonus_triple1 == 5 | bonus_triple2 == 5) { temp_res_disease = temp_res_disease + 7 + UnityEngine.Random.Range(0, 6); }
                }
                break;
            case 67:
                //bonuses: 1 electric, 2 fire, 3 cold, 4 magic, 5 poison.
                int bonus_triple3 = UnityEngine.Random.Range(1, 6);
                int bonus_triple4 = UnityEngine.Random.Range(1, 6);
                bonus_triple3 = Mathf.Max(1, bonus_triple3);
                bonus_triple4 = Mathf.Max(1, bonus_triple4);
                bonus_triple3 = Mathf.Min(5, bonus_triple3); //bonus count starts at 1! not 0!
                bonus_triple4 = Mathf.Min(5, bonus_triple4); //the bonuses count from 1-5
                // The same distinct-pair rule as case 66, with larger amounts.
                if (bonus_triple3 == bonus_triple4)
                {
                    if (bonus_triple3 == 4)
                    {
                        bonus_triple4 = 2; //no double magic bonuses!! : this prevents the lockdown on actually taking damage from magic+poison dams.
                    }
                    else
                    {
                        bonus_triple4 = 4;
                    }
                }
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) //if it does damage: add damage instead of RES values.
                {
                    // Damaging items need 3 more dexterity at this level.
                    temp_dex_req = temp_dex_req + 3;
                    if (bonus_triple3 == 1 | bonus_triple4 == 1) { temp_elec_mindam = temp_elec_mindam + 4; temp_elec_maxdam = temp_elec_maxdam + 25 + UnityEngine.Random.Range(0, 13); }
                    if (bonus_triple3 == 2 | bonus_triple4 == 2) { temp_fire_mindam = temp_fire_mindam + 7; temp_fire_maxdam = temp_fire_maxdam + 25 + UnityEngine.Random.Range(0, 13); }
                    if (bonus_triple3 == 3 | bonus_triple4 == 3) { temp_cold_mindam = temp_cold_mindam + 4; temp_cold_maxdam = temp_cold_maxdam + 13 + UnityEngine.Random.Range(0, 8); temp_cold_slow = temp_cold_slow + 2; }
                    if (bonus_triple3 == 4 | bonus_triple4 == 4) { temp_magic_mindam = temp_magic_mindam + 4; temp_magic_maxdam = temp_magic_maxdam + 32 + UnityEngine.Random.Range(0, 16); }
                    if (bonus_triple3 == 5 | bonus_triple4 == 5) { temp_poison_mindam = temp_poison_mindam + 4; temp_poison_maxdam = temp_poison_maxdam + 7 + UnityEngine.Random.Range(0, 6); }
                }
                else //if not dealing damage: regular RES bonuses.
                {
                    if (bonus_triple3 == 1 | bonus_triple4 == 1) { temp_res_elec = temp_res_elec + 13 + UnityEngine.Random.Range(0, 9); }
                    if (bonus_triple3 == 2 | bonus_triple4 == 2) { temp_res_fire = temp_res_fire + 13 + UnityEngine.Random.Range(0, 9); }
                    if (bonus_triple3 == 3 | bonus_triple4 == 3) { temp_res_cold = temp_res_cold + 13 + UnityEngine.Random.Range(0, 9); }
                    if (bonus_triple3 == 4 | bonus_triple4 == 4) { temp_res_magic = temp_res_magic + 13 + UnityEngine.Random.Range(0, 9); }
                    if (bonus_triple3 == 5 | bonus_triple4 == 5) { temp_res_disease = temp_res_disease + 13 + UnityEngine.Random.Range(0, 9); }
                }
                break;
            case 68:
                //bonuses: 1 electric, 2 fire, 3 cold, 4 magic, 5 poison.
                int bonus_triple5 = UnityEngine.Random.Range(1, 6);
                int bonus_triple6 = UnityEngine.Random.Range(1, 6);
                bonus_triple5 = Mathf.Max(1, bonus_triple5);
                bonus_triple6 = Mathf.Max(1, bonus_triple6);
                bonus_triple5 = Mathf.Min(5, bonus_triple5); //bonus count starts at 1! not 0!
                bonus_triple6 = Mathf.Min(5, bonus_triple6); //the bonuses count from 1-5
                if (bonus_triple5 == bonus_triple6)
                {
                    if (bonus_triple5 == 4)
                    {
                        bonus_triple6 = 2; //no double magic bonuses!! : this prevents the lockdown on actually taking damage from magic+poison dams.
                    }
                    else
                    {
                        bonus_triple6 = 4;
                    }
                }
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) //if it does damage: add damage instead of RES values.
                {
                    // Damaging items need 5 more dexterity at this level.
                    temp_dex_req = temp_dex_req + 5;
                    if (bonus_triple5 == 1 | bonus_triple6 == 1) { temp_elec_mindam = temp_elec_mindam + 7; temp_elec_maxdam = temp_elec_maxdam + 42 + UnityEngine.Random.Range(0, 18); }
                    if (bonus_triple5 == 2 | bonus_triple6 == 2) { temp_fire_mindam = temp_fire_mindam + 12; temp_fire_maxdam = temp_fire_maxdam + 39 + UnityEngine.Random.Range(0, 19); }
                    if (bonus_triple5 == 3 | bonus_triple6 == 3) { temp_cold_mindam = temp_cold_mindam + 7; temp_cold_maxdam = temp_cold_maxdam + 20 + UnityEngine.Random.Range(0, 12); temp_cold_slow = temp_cold_slow + 4; }
                    if (bonus_triple5 == 4 | bonus_triple6 == 4) { temp_magic_mindam = temp_magic_mindam + 7; temp_magic_maxdam = temp_magic_maxdam + 52 + UnityEngine.Random.Range(0, 25); }
                    if (bonus_triple5 == 5 | bonus_triple6 == 5) { temp_poison_mindam = temp_poison_mindam + 7; temp_poison_maxdam = temp_poison_maxdam + 11 + UnityEngine.Random.Range(0, 9); }
                }
                else //if not dealing damage: regular RES bonuses.
                {
                    if (bonus_triple5 == 1 | bonus_triple6 == 1) { temp_res_elec = temp_res_elec + 22 + UnityEngine.Random.Range(0, 11); }
                    if (bonus_triple5 == 2 | bonus_triple6 == 2) { temp_res_fire = temp_res_fire + 22 + UnityEngine.Random.Range(0, 11); }
                    if (bonus_triple5 == 3 | bonus_triple6 == 3) { temp_res_cold = temp_res_cold + 22 + UnityEngine.Random.Range(0, 11); }
                    if (bonus_triple5 == 4 | bonus_triple6 == 4) { temp_res_magic = temp_res_magic + 22 + UnityEngine.Random.Range(0, 11); }
                    if (bonus_triple5 == 5 | bonus_triple6 == 5) { temp_res_disease = temp_res_disease + 22 + UnityEngine.Random.Range(0, 11); }
                }
                break;
            case 69:
                //bonuses: 1 electric, 2 fire, 3 cold, 4 magic, 5 poison.
                int bonus_triple7 = UnityEngine.Random.Range(1, 6);
                int bonus_triple8 = UnityEngine.Random.Range(1, 6);
                bonus_triple7 = Mathf.Max(1, bonus_triple7);
                bonus_triple8 = Mathf.Max(1, bonus_triple8);
                bonus_triple7 = Mathf.Min(5, bonus_triple7); //bonus count starts at 1! not 0!
                bonus_triple8 = Mathf.Min(5, bonus_triple8); //the bonuses count from 1-5
                if (bonus_triple7 == bonus_triple8)
                {
                    if (bonus_triple7 == 4)
                    {
                        bonus_triple8 = 2; //no double magic bonuses!! : this prevents the lockdown on actually taking damage from magic+poison dams.
                    }
                    else
                    {
                        bonus_triple8 = 4;
                    }
                }
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0) //if it does damage: add damage instead of RES values.
                {
                    // The top level raises dexterity need by 7; resistances gain 33 to 49 per
                    // chosen element.
                    temp_dex_req = temp_dex_req + 7;
                    if (bonus_triple7 == 1 | bonus_triple8 == 1) { temp_elec_mindam = temp_elec_mindam + 15; temp_elec_maxdam = temp_elec_maxdam + 65 + UnityEngine.Random.Range(0, 25); }
                    if (bonus_triple7 == 2 | bonus_triple8 == 2) { temp_fire_mindam = temp_fire_mindam + 20; temp_fire_maxdam = temp_fire_maxdam + 65 + UnityEngine.Random.Range(0, 31); }
                    if (bonus_triple7 == 3 | bonus_triple8 == 3) { temp_cold_mindam = temp_cold_mindam + 13; temp_cold_maxdam = temp_cold_maxdam + 39 + UnityEngine.Random.Range(0, 25); temp_cold_slow = temp_cold_slow + 7; }
                    if (bonus_triple7 == 4 | bonus_triple8 == 4) { temp_magic_mindam = temp_magic_mindam + 12; temp_magic_maxdam = temp_magic_maxdam + 85 + UnityEngine.Random.Range(0, 46); }
                    if (bonus_triple7 == 5 | bonus_triple8 == 5) { temp_poison_mindam = temp_poison_mindam + 11; temp_poison_maxdam = temp_poison_maxdam + 18 + UnityEngine.Random.Range(0, 11); }
                }
                else //if not dealing damage: regular RES bonuses.
                {
                    if (bonus_triple7 == 1 | bonus_triple8 == 1) { temp_res_elec = temp_res_elec + 33 + UnityEngine.Random.Range(0, 17); }
                    if (bonus_triple7 == 2 | bonus_triple8 == 2) { temp_res_fire = temp_res_fire + 33 + UnityEngine.Random.Range(0, 17); }
                    if (bonus_triple7 == 3 | bonus_triple8 == 3) { temp_res_cold = temp_res_cold + 33 + UnityEngine.Random.Range(0, 17); }
                    if (bonus_triple7 == 4 | bonus_triple8 == 4) { temp_res_magic = temp_res_magic + 33 + UnityEngine.Random.Range(0, 17); }
                    if (bonus_triple7 == 5 | bonus_triple8 == 5) { temp_res_disease = temp_res_disease + 33 + UnityEngine.Random.Range(0, 17); }
                }
                break;
        }

        /////// SUFFIXES
        switch (thesuffixID)
        {
            // Cases follow suffix_data order: 1-6 speed, 7-10 cut, 11-14 stun, 15-16 stone, 17-20
            // lifesteal, 21-23 per-kill rewards, 24-28 strength, 29-35 dexterity, 36-44 undead
            // boost, 45-49 crit, 50-56 spell points, 57-60 hit points, 61-66 AC, 67-71
            // resistances, 72-77 mixed effects. Damage tests here see damage already changed by
            // condition and prefix.
            case 0:
                //<blank>
                break;
            //sped
            case 1:
                // Speed suffixes raise temp_sp_plus on every item, with no damage test.
                temp_sp_plus = temp_sp_plus + 2 + UnityEngine.Random.Range(0, 2);
                break;
            case 2:
                temp_sp_plus = temp_sp_plus + 4 + UnityEngine.Random.Range(0, 2);
                break;
            case 3:
                temp_sp_plus = temp_sp_plus + 6 + UnityEngine.Random.Range(0, 3);
                break;
            case 4:
                temp_sp_plus = temp_sp_plus + 9 + UnityEngine.Random.Range(0, 3);
                break;
            case 5:
                temp_sp_plus = temp_sp_plus + 12 + UnityEngine.Random.Range(0, 4);
                break;
            case 6:
                // Besides 22 to 28 speed, paralysis and sleep resistance each get 30 to 50 and
                // crit resistance 15 to 25, all in the 100-minus form. Every Random.Range call
                // rolls on its own.
                temp_sp_plus = temp_sp_plus + 16 + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4); temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (30 + UnityEngine.Random.Range(0, 21))) / 100; temp_res_sleep = 100 - (100 - temp_res_sleep) * (100 - (30 + UnityEngine.Random.Range(0, 21))) / 100; temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            //crit
            case 7:
                // Cut suffixes add cut chance with no damage test, so nondamaging items also carry
                // the value.
                temp_cut_chance = temp_cut_chance + 6 + UnityEngine.Random.Range(0, 5);
                break;
            case 8:
                temp_cut_chance = temp_cut_chance + 11 + UnityEngine.Random.Range(0, 6);
                break;
            case 9:
                temp_cut_chance = temp_cut_chance + 16 + UnityEngine.Random.Range(0, 7);
                break;
            case 10:
                temp_cut_chance = temp_cut_chance + 25 + UnityEngine.Random.Range(0, 16);
                break;
            case 11:

                // Stun suffixes work the same way for stun chance.
                temp_stun_chance = temp_stun_chance + 2 + UnityEngine.Random.Range(0, 4);
                break;
            case 12:

                temp_stun_chance = temp_stun_chance + 6 + UnityEngine.Random.Range(0, 5);
                break;
            case 13:

                temp_stun_chance = temp_stun_chance + 11 + UnityEngine.Random.Range(0, 5);
                break;
            case 14:

                // The top stun suffix also adds 10 minimum and 45 to 65 maximum electric damage,
                // even on items without physical damage.
                temp_stun_chance = temp_stun_chance + 18 + UnityEngine.Random.Range(0, 8); temp_elec_mindam = temp_elec_mindam + 10; temp_elec_maxdam = temp_elec_maxdam + 45 + UnityEngine.Random.Range(0, 21);
                break;
            case 15:

                // Stone chance on damaging items, stone resistance otherwise. This case and 16
                // have weight 0 in every band, so a roll reaches them only when specs.suf names
                // them directly.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                { temp_stone_chance = temp_stone_chance + 3 + UnityEngine.Random.Range(0, 3); }
                else
                { temp_res_stone = 100 - (100 - temp_res_stone) * (100 - (37 + UnityEngine.Random.Range(0, 9))) / 100; }
                break;
            case 16:

                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                { temp_stone_chance = temp_stone_chance + 12 + UnityEngine.Random.Range(0, 4); temp_poison_mindam = temp_poison_mindam + 15; temp_poison_maxdam = temp_poison_maxdam + 25 + UnityEngine.Random.Range(0, 10); }
                else
                { temp_res_stone = 100 - (100 - temp_res_stone) * (100 - (72 + UnityEngine.Random.Range(0, 19))) / 100; }
                break;
            case 17: // lifesteal/vampire
                // Lifesteal suffixes change nothing on ranged items, but they still add their
                // price.
                if (!temp_itemclass.Equals("ranged"))
                {
                    if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                    { temp_lifesteal_perc = temp_lifesteal_perc + 4 + UnityEngine.Random.Range(0, 3); }
                    else
                    { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (18 + UnityEngine.Random.Range(0, 8))) / 100; temp_hp_boost = temp_hp_boost + 4 + UnityEngine.Random.Range(0, 4); }
                }
                break;
            case 18: // lifesteal/vampire
                if (!temp_itemclass.Equals("ranged"))
                {
                    if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                    { temp_lifesteal_perc = temp_lifesteal_perc + 7 + UnityEngine.Random.Range(0, 4); }
                    else
                    { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (26 + UnityEngine.Random.Range(0, 16))) / 100; temp_hp_boost = temp_hp_boost + 8 + UnityEngine.Random.Range(0, 6); }
                }
                break;
            case 19: // lifesteal/vampire
                if (!temp_itemclass.Equals("ranged"))
                {
                    if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                    { temp_lifesteal_perc = temp_lifesteal_perc + 11 + UnityEngine.Random.Range(0, 4); }
                    else
                    { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (41 + UnityEngine.Random.Range(0, 20))) / 100; temp_hp_boost = temp_hp_boost + 14 + UnityEngine.Random.Range(0, 6); }
                }
                break;
            case 20: // lifesteal/vampire
                if (!temp_itemclass.Equals("ranged"))
                {
                    if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                    { temp_lifesteal_perc = temp_lifesteal_perc + 15 + UnityEngine.Random.Range(0, 8); }
                    else
                    { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (61 + UnityEngine.Random.Range(0, 20))) / 100; temp_hp_boost = temp_hp_boost + 20 + UnityEngine.Random.Range(0, 6); temp_killhp = temp_killhp + 1; }
                }
                break;
            case 21:
                // Damaging items gain 1 hit point and 1 spell point per kill. Other items gain
                // drain and fire resistance instead.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                { temp_killhp = temp_killhp + 1; temp_killsp = temp_killsp + 1; }
                else
                { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (25 + UnityEngine.Random.Range(0, 11))) / 100; temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (25 + UnityEngine.Random.Range(0, 11))) / 100; }
                break;
            case 22:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                { temp_killhp = temp_killhp + 2; temp_killsp = temp_killsp + 2; }
                else
                { temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (36 + UnityEngine.Random.Range(0, 16))) / 100; temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (36 + UnityEngine.Random.Range(0, 16))) / 100; temp_killsp = temp_killsp + 1; }
                break;
            case 23:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                { temp_killhp = temp_killhp + 4; temp_killsp = temp_killsp + 4; temp_killspeed = temp_killspeed + 1; }
                else
                { temp_killhp = temp_killhp + 2; temp_killsp = temp_killsp + 2; temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (55 + UnityEngine.Random.Range(0, 21))) / 100; temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (25 + UnityEngine.Random.Range(0, 11))) / 100; temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (55 + UnityEngine.Random.Range(0, 11))) / 100; }
                break;
            case 24:
                // Strength suffixes 24 to 26 add a fixed 1, 2 or 3; only 27 and 28 roll.
                temp_st_plus = temp_st_plus + 1;
                break;
            case 25:
                temp_st_plus = temp_st_plus + 2;
                break;
            case 26:
                temp_st_plus = temp_st_plus + 3;
                break;
            case 27:
                temp_st_plus = temp_st_plus + 4 + UnityEngine.Random.Range(0, 2);
                break;
            case 28:
                // The top strength suffix also adds 14 to 22 hit points.
                temp_st_plus = temp_st_plus + 6 + UnityEngine.Random.Range(0, 3); temp_hp_boost = temp_hp_boost + 14 + UnityEngine.Random.Range(0, 9);
                break;
            case 29:
                temp_dx_plus = temp_dx_plus + 1;
                break;
            case 30:
                temp_dx_plus = temp_dx_plus + 2;
                break;
            case 31:
                temp_dx_plus = temp_dx_plus + 3;
                break;
            case 32:
                // Random.Range(0, 13) / 10 is integer division: rolls 10 to 12 give 1, so the
                // extra point comes 3 times in 13.
                temp_dx_plus = temp_dx_plus + 4 + UnityEngine.Random.Range(0, 13) / 10;
                break;
            case 33:
                // Random.Range(0, 14) / 10 gives 1 for rolls 10 to 13, 4 times in 14.
                temp_dx_plus = temp_dx_plus + 5 + UnityEngine.Random.Range(0, 14) / 10;
                break;
            case 34:
                temp_dx_plus = temp_dx_plus + 6 + UnityEngine.Random.Range(0, 14) / 10;
                break;
            case 35:
                // The top dexterity suffix also adds 3 or 4 speed and 15 to 25 crit resistance in
                // the 100-minus form.
                temp_dx_plus = temp_dx_plus + 8 + UnityEngine.Random.Range(0, 2); temp_sp_plus = temp_sp_plus + 3 + UnityEngine.Random.Range(0, 2); temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            case 36:
                // Undead boost rises with each level, from 15 to 25 here up to 500 to 750 at case
                // 44.
                temp_undead_boost = temp_undead_boost + 15 + UnityEngine.Random.Range(0, 11);
                break;
            case 37:
                temp_undead_boost = temp_undead_boost + 30 + UnityEngine.Random.Range(0, 21);
                break;
            case 38:
                temp_undead_boost = temp_undead_boost + 55 + UnityEngine.Random.Range(0, 21);
                break;
            case 39:
                temp_undead_boost = temp_undead_boost + 80 + UnityEngine.Random.Range(0, 41);
                break;
            case 40:
                temp_undead_boost = temp_undead_boost + 125 + UnityEngine.Random.Range(0, 51);
                break;
            case 41:
                temp_undead_boost = temp_undead_boost + 180 + UnityEngine.Random.Range(0, 71);
                break;
            case 42:
                temp_undead_boost = temp_undead_boost + 260 + UnityEngine.Random.Range(0, 91);
                break;
            case 43:
                temp_undead_boost = temp_undead_boost + 370 + UnityEngine.Random.Range(0, 81);
                break;
            case 44:
                // The top undead suffix also adds drain, disease, magic and crit resistance, each
                // rolled separately in the 100-minus form.
                temp_undead_boost = temp_undead_boost + 500 + UnityEngine.Random.Range(0, 251); temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100; temp_res_disease = 100 - (100 - temp_res_disease) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100; temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100; temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (35 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            case 45:
                // Crit suffixes add crit chance on every item; case 49 also adds lifesteal and
                // crit resistance.
                temp_crit_chance = temp_crit_chance + 2 + UnityEngine.Random.Range(0, 2);
                break;
            case 46:
                temp_crit_chance = temp_crit_chance + 4 + UnityEngine.Random.Range(0, 2);
                break;
            case 47:
                temp_crit_chance = temp_crit_chance + 6 + UnityEngine.Random.Range(0, 2);
                break;
            case 48:
                temp_crit_chance = temp_crit_chance + 8 + UnityEngine.Random.Range(0, 3);
                break;
            case 49:
                temp_crit_chance = temp_crit_chance + 11 + UnityEngine.Random.Range(0, 6); temp_lifesteal_perc = temp_lifesteal_perc + 3 + UnityEngine.Random.Range(0, 4); temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (35 + UnityEngine.Random.Range(0, 21))) / 100;
                break;
            case 50:
                // Spell point suffixes add spell points and spell regeneration together; case 56
                // also adds magic resistance.
                temp_sp_boost = temp_sp_boost + 4 + UnityEngine.Random.Range(0, 3);
                temp_sp_regboost++;
                break;
            case 51:
                temp_sp_boost = temp_sp_boost + 8 + UnityEngine.Random.Range(0, 7);
                temp_sp_regboost = temp_sp_regboost + 2;       //sp
                break;
            case 52:
                temp_sp_boost = temp_sp_boost + 15 + UnityEngine.Random.Range(0, 10);
                temp_sp_regboost = temp_sp_regboost + 3;       //sp
                break;
            case 53:
                temp_sp_boost = temp_sp_boost + 25 + UnityEngine.Random.Range(0, 10);
                temp_sp_regboost = temp_sp_regboost + 4 + UnityEngine.Random.Range(0, 2);       //sp
                break;
            case 54:
                temp_sp_boost = temp_sp_boost + 35 + UnityEngine.Random.Range(0, 10);
                temp_sp_regboost = temp_sp_regboost + 6 + UnityEngine.Random.Range(0, 3);       //sp
                break;
            case 55:
                temp_sp_boost = temp_sp_boost + 45 + UnityEngine.Random.Range(0, 16);
                temp_sp_regboost = temp_sp_regboost + 9 + UnityEngine.Random.Range(0, 4);       //sp
                break;
            case 56:
                temp_sp_boost = temp_sp_boost + 65 + UnityEngine.Random.Range(0, 31);
                temp_sp_regboost = temp_sp_regboost + 14 + UnityEngine.Random.Range(0, 7); temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (20 + UnityEngine.Random.Range(0, 16))) / 100;
                break;
            case 57:
                // Hit point suffixes add hit points and regeneration; case 60 adds strength, stone
                // and crit resistance as well.
                temp_hp_boost = temp_hp_boost + 8 + UnityEngine.Random.Range(0, 5);
                temp_hp_regboost = temp_hp_regboost + 2 + UnityEngine.Random.Range(0, 2);   //hp
                break;
            case 58:
                temp_hp_boost = temp_hp_boost + 14 + UnityEngine.Random.Range(0, 7);
                temp_hp_regboost = temp_hp_regboost + 4 + UnityEngine.Random.Range(0, 3);   //hp
                break;
            case 59:
                temp_hp_boost = temp_hp_boost + 22 + UnityEngine.Random.Range(0, 11);
                temp_hp_regboost = temp_hp_regboost + 8 + UnityEngine.Random.Range(0, 4);   //hp
                break;
            case 60:
                temp_hp_boost = temp_hp_boost + 40 + UnityEngine.Random.Range(0, 31);
                temp_hp_regboost = temp_hp_regboost + 14 + UnityEngine.Random.Range(0, 7);   //hp
                temp_st_plus = temp_st_plus + 3 + UnityEngine.Random.Range(0, 3);
                temp_res_stone = 100 - (100 - temp_res_stone) * (100 - (52 + UnityEngine.Random.Range(0, 19))) / 100;
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (35 + UnityEngine.Random.Range(0, 21))) / 100;
                break;
            case 61:
                // The same AC pattern as prefixes 60 to 65, applied to every item, followed by
                // crit resistance in the 100-minus form. Example: 20 slice AC at 108 percent
                // becomes 21 + 3 = 24.
                bonus_14 = 106 + UnityEngine.Random.Range(0, 6);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 3; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 3; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 3;
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (10 + UnityEngine.Random.Range(0, 10))) / 100;
                break;
            case 62:
                bonus_14 = 113 + UnityEngine.Random.Range(0, 6);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 6; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 6; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 6;
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (20 + UnityEngine.Random.Range(0, 10))) / 100;
                break;
            case 63:
                bonus_14 = 120 + UnityEngine.Random.Range(0, 6);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 9; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 9; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 9;
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (30 + UnityEngine.Random.Range(0, 15))) / 100;
                break;
            case 64:
                bonus_14 = 126 + UnityEngine.Random.Range(0, 9);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 13; temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 13; temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 13;
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (45 + UnityEngine.Random.Range(0, 15))) / 100;
                break;
            case 65:
                bonus_14 = 136 + UnityEngine.Random.Range(0, 11);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4); temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4); temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 16 + UnityEngine.Random.Range(0, 4);
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (60 + UnityEngine.Random.Range(0, 10))) / 100;
                break;
            case 66:
                bonus_14 = 150 + UnityEngine.Random.Range(0, 16);
                temp_ACslice = (temp_ACslice) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 9); temp_ACpierce = (temp_ACpierce) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 9); temp_ACbludg = (temp_ACbludg) * bonus_14 / 100 + 21 + UnityEngine.Random.Range(0, 9);
                temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (70 + UnityEngine.Random.Range(0, 15))) / 100;
                temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (25 + UnityEngine.Random.Range(0, 16))) / 100;
                temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (15 + UnityEngine.Random.Range(0, 16))) / 100;
                break;
            case 67:
                // Five resistances rise together, each with its own roll in the 100-minus form.
                // With 0 starting resistance, cold gains 10 to 17.
                temp_res_cold = 100 - (100 - temp_res_cold) * (100 - (10 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_elec = 100 - (100 - temp_res_elec) * (100 - (7 + UnityEngine.Random.Range(0, 7))) / 100;
                temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (10 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100;
                temp_res_disease = 100 - (100 - temp_res_disease) * (100 - (15 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            case 68:
                temp_res_cold = 100 - (100 - temp_res_cold) * (100 - (20 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_elec = 100 - (100 - temp_res_elec) * (100 - (15 + UnityEngine.Random.Range(0, 7))) / 100;
                temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (20 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (30 + UnityEngine.Random.Range(0, 11))) / 100;
                temp_res_disease = 100 - (100 - temp_res_disease) * (100 - (30 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            case 69:
                temp_res_cold = 100 - (100 - temp_res_cold) * (100 - (30 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_elec = 100 - (100 - temp_res_elec) * (100 - (23 + UnityEngine.Random.Range(0, 7))) / 100;
                temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (30 + UnityEngine.Random.Range(0, 8))) / 100;
                temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (42 + UnityEngine.Random.Range(0, 11))) / 100;
                temp_res_disease = 100 - (100 - temp_res_disease) * (100 - (42 + UnityEngine.Random.Range(0, 11))) / 100;
                break;
            case 70: // these might cause alarm, because the sleep+stone+paral ratings that show are at a lower level than the suffix indicates. but in the switch, we're telling it we're left with LESS per cycle.
                // Each of the three lines draws its own 20 to 29, so sleep, paralysis and stone
                // usually differ.
                temp_res_sleep = 100 - (100 - temp_res_sleep) * (100 - (20 + UnityEngine.Random.Range(0, 10))) / 100;
                temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (20 + UnityEngine.Random.Range(0, 10))) / 100;
                temp_res_stone = 100 - (100 - temp_res_stone) * (100 - (20 + UnityEngine.Random.Range(0, 10))) / 100;
                break;
            case 71: // these might cause alarm, because the sleep+stone+paral ratings that show are at a lower level than the suffix indicates. but in the switch, we're telling it we're left with LESS per cycle.
                temp_res_sleep = 100 - (100 - temp_res_sleep) * (100 - (33 + UnityEngine.Random.Range(0, 18))) / 100;
                temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (33 + UnityEngine.Random.Range(0, 18))) / 100;
                temp_res_stone = 100 - (100 - temp_res_stone) * (100 - (33 + UnityEngine.Random.Range(0, 18))) / 100;
                break;
            case 72:
                // Damaging items get 150 percent damage and a shared bonus of 28 to 32 points.
                // They also get 120 percent range if ranged, strength, undead boost and higher
                // requirements. Other items get 150 percent AC and several resistances. Both
                // branches raise requirements the same way.
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    temp_hitboost = temp_hitboost + 35 + UnityEngine.Random.Range(0, 36);
                    bonus_14 = 28 + UnityEngine.Random.Range(0, 5);
                    temp_mindam_ac = (temp_mindam_ac) * 150 / 100; temp_mindam_pr = (temp_mindam_pr) * 150 / 100; temp_mindam_bl = (temp_mindam_bl) * 150 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * 150 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 150 / 100; temp_maxdam_bl = (temp_maxdam_bl) * 150 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    // Range scales by percent here, so range 5 becomes 6, and any range below 5
                    // does not change.
                    if (temp_itemclass.Equals("ranged")) { temp_range = temp_range * 120 / 100; }
                    temp_st_plus = temp_st_plus + 2 + UnityEngine.Random.Range(0, 3);
                    temp_undead_boost = temp_undead_boost + 65 + UnityEngine.Random.Range(0, 31);
                    // Example: a strength requirement of 20 becomes 20*125/100 + 2 = 27.
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100 + 2; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 115 / 100 + 1; }
                }
                else
                {
                    temp_ACslice = (temp_ACslice) * 150 / 100; temp_ACpierce = (temp_ACpierce) * 150 / 100; temp_ACbludg = (temp_ACbludg) * 150 / 100;
                    temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (35 + UnityEngine.Random.Range(0, 16))) / 100;
                    temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (20 + UnityEngine.Random.Range(0, 11))) / 100;
                    temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (30 + UnityEngine.Random.Range(0, 15))) / 100;
                    temp_undead_boost = temp_undead_boost + 20 + UnityEngine.Random.Range(0, 11);
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100 + 2; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 115 / 100 + 1; }
                }
                break;
            case 73:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    temp_hitboost = temp_hitboost + 25 + UnityEngine.Random.Range(0, 21);
                    bonus_14 = 38 + UnityEngine.Random.Range(0, 4);
                    temp_mindam_ac = (temp_mindam_ac) * 140 / 100; temp_mindam_pr = (temp_mindam_pr) * 140 / 100; temp_mindam_bl = (temp_mindam_bl) * 140 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * 140 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 140 / 100; temp_maxdam_bl = (temp_maxdam_bl) * 140 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    if (temp_itemclass.Equals("ranged")) { temp_range = temp_range * 120 / 100; }
                    temp_crit_chance = temp_crit_chance + 4 + UnityEngine.Random.Range(0, 4);
                    temp_lifesteal_perc = temp_lifesteal_perc + 3 + UnityEngine.Random.Range(0, 3);
                }
                else
                {
                    temp_ACslice = (temp_ACslice) * 130 / 100; temp_ACpierce = (temp_ACpierce) * 130 / 100; temp_ACbludg = (temp_ACbludg) * 130 / 100;
                    temp_hp_boost = temp_hp_boost + 18 + UnityEngine.Random.Range(0, 8);
                    temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (40 + UnityEngine.Random.Range(0, 21))) / 100;
                }
                break;
            case 74:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    // Takes the larger of +7 and +25 percent: requirement 20 becomes max(27, 25) =
                    // 27, and 40 becomes max(47, 50) = 50. There is no above-9 test here, so a
                    // requirement of 0 becomes 7.
                    temp_str_req = Mathf.Max(temp_str_req + 7, (int)(temp_str_req * 1.25f));
                    temp_dex_req = Mathf.Max(temp_dex_req + 2, (int)(temp_dex_req * 1.15f));
                    temp_hitboost = temp_hitboost + 15 + UnityEngine.Random.Range(0, 21);
                    if (temp_itemclass.Equals("ranged")) { temp_range = temp_range * 130 / 100; }
                    temp_elec_mindam = temp_elec_mindam + 15; temp_elec_maxdam = temp_elec_maxdam + 45 + UnityEngine.Random.Range(0, 15);
                    temp_fire_mindam = temp_fire_mindam + 20; temp_fire_maxdam = temp_fire_maxdam + 25 + UnityEngine.Random.Range(0, 31);
                    temp_cold_mindam = temp_cold_mindam + 13; temp_cold_maxdam = temp_cold_maxdam + 29 + UnityEngine.Random.Range(0, 16); temp_cold_slow = temp_cold_slow + 5;
                    // Bludgeon maximum gains a flat 20 even when it was 0, while bludgeon minimum
                    // is untouched.
                    temp_maxdam_bl = 20 + temp_maxdam_bl * 125 / 100;
                }
                else
                {
                    temp_ACslice = (temp_ACslice) * 120 / 100; temp_ACpierce = (temp_ACpierce) * 120 / 100; temp_ACbludg = (temp_ACbludg) * 120 / 100;
                    temp_res_cold = 100 - (100 - temp_res_cold) * (100 - (35 + UnityEngine.Random.Range(0, 21))) / 100;
                    temp_res_elec = 100 - (100 - temp_res_elec) * (100 - (25 + UnityEngine.Random.Range(0, 16))) / 100;
                    temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (35 + UnityEngine.Random.Range(0, 21))) / 100;
                    temp_dx_plus = temp_dx_plus + 4 + UnityEngine.Random.Range(0, 3);
                    temp_sp_plus = temp_sp_plus + 3 + UnityEngine.Random.Range(0, 3);
                }
                break;
            case 75:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    temp_hitboost = temp_hitboost + 25 + UnityEngine.Random.Range(0, 21);
                    if (temp_itemclass.Equals("ranged")) { temp_range = temp_range * 115 / 100; }
                    // Adds 55 minimum and 105 to 179 maximum magic damage plus 2 or 3 spell points
                    // per kill, with no scaling of physical damage.
                    temp_magic_mindam = temp_magic_mindam + 55; temp_magic_maxdam = temp_magic_maxdam + 105 + UnityEngine.Random.Range(0, 75);
                    temp_killsp = temp_killsp + 2 + UnityEngine.Random.Range(0, 2);
                }
                else
                {
                    temp_ACslice = (temp_ACslice) * 140 / 100; temp_ACpierce = (temp_ACpierce) * 140 / 100; temp_ACbludg = (temp_ACbludg) * 140 / 100;
                    temp_res_magic = 100 - (100 - temp_res_magic) * (100 - (50 + UnityEngine.Random.Range(0, 21))) / 100;
                    temp_killsp = temp_killsp + 1;
                    temp_sp_boost = temp_sp_boost + 40 + UnityEngine.Random.Range(0, 21); temp_sp_regboost = temp_sp_regboost + 12 + UnityEngine.Random.Range(0, 11);
                }
                break;
            case 76:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    temp_hitboost = temp_hitboost + 15 + UnityEngine.Random.Range(0, 26);
                    bonus_14 = 15 + UnityEngine.Random.Range(0, 3);
                    // Each type has its own percent: slice 125, pierce 130 and bludgeon 110 on
                    // minimums; 130, 130 and 110 on maximums.
                    temp_mindam_ac = (temp_mindam_ac) * 125 / 100; temp_mindam_pr = (temp_mindam_pr) * 130 / 100; temp_mindam_bl = (temp_mindam_bl) * 110 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * 130 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 130 / 100; temp_maxdam_bl = (temp_maxdam_bl) * 110 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    temp_elec_mindam = temp_elec_mindam + 15; temp_elec_maxdam = temp_elec_maxdam + 25 + UnityEngine.Random.Range(0, 15);
                    if (temp_itemclass.Equals("ranged")) { temp_range = temp_range * 120 / 100; }
                    temp_st_plus = temp_st_plus + 1 + UnityEngine.Random.Range(0, 2);
                    temp_undead_boost = temp_undead_boost + 155 + UnityEngine.Random.Range(0, 51);
                    // Only dexterity rises, and only above 9: 10 becomes 13 + 2 = 15.
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 135 / 100 + 2; }
                }
                else
                {
                    temp_ACslice = (temp_ACslice) * 150 / 100; temp_ACpierce = (temp_ACpierce) * 150 / 100; temp_ACbludg = (temp_ACbludg) * 150 / 100;
                    temp_res_drain = 100 - (100 - temp_res_drain) * (100 - (55 + UnityEngine.Random.Range(0, 16))) / 100;
                    temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (50 + UnityEngine.Random.Range(0, 11))) / 100;
                    temp_res_crit = 100 - (100 - temp_res_crit) * (100 - (10 + UnityEngine.Random.Range(0, 10))) / 100;
                    temp_undead_boost = temp_undead_boost + 50 + UnityEngine.Random.Range(0, 21);
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 135 / 100 + 2; }
                }
                break;
            case 77:
                if (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl > 0)
                {
                    temp_hitboost = temp_hitboost + 15 + UnityEngine.Random.Range(0, 11);
                    bonus_14 = 20 + UnityEngine.Random.Range(0, 5);
                    temp_mindam_ac = (temp_mindam_ac) * 120 / 100; temp_mindam_pr = (temp_mindam_pr) * 120 / 100; temp_mindam_bl = (temp_mindam_bl) * 110 / 100;
                    temp_maxdam_ac = (temp_maxdam_ac) * 120 / 100; temp_maxdam_pr = (temp_maxdam_pr) * 120 / 100; temp_maxdam_bl = (temp_maxdam_bl) * 110 / 100;
                    if ((temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl) > 0)
                    {
                        temp_maxdam_ac = temp_maxdam_ac + (bonus_14 * temp_maxdam_ac / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_pr = temp_maxdam_pr + (bonus_14 * temp_maxdam_pr / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                        temp_maxdam_bl = temp_maxdam_bl + (bonus_14 * temp_maxdam_bl / (temp_maxdam_ac + temp_maxdam_pr + temp_maxdam_bl));
                    }
                    temp_fire_mindam = temp_fire_mindam + 50; temp_fire_maxdam = temp_fire_maxdam + 105 + UnityEngine.Random.Range(0, 31);
                    temp_poison_mindam = temp_poison_mindam + 5; temp_poison_maxdam = temp_poison_maxdam + 12 + UnityEngine.Random.Range(0, 6);
                    temp_crit_chance = temp_crit_chance + 2 + UnityEngine.Random.Range(0, 4);
                    temp_st_plus = temp_st_plus + 1 + UnityEngine.Random.Range(0, 2);
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100 + 1; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 125 / 100 + 1; }
                }
                else
                {
                    // A flat 10 goes onto every AC type, including types that were 0.
                    temp_ACslice = 10 + (temp_ACslice) * 130 / 100; temp_ACpierce = 10 + (temp_ACpierce) * 130 / 100; temp_ACbludg = 10 + (temp_ACbludg) * 130 / 100;
                    temp_hp_boost = temp_hp_boost + 18 + UnityEngine.Random.Range(0, 8);
                    temp_res_fire = 100 - (100 - temp_res_fire) * (100 - (50 + UnityEngine.Random.Range(0, 21))) / 100;
                    temp_res_paral = 100 - (100 - temp_res_paral) * (100 - (30 + UnityEngine.Random.Range(0, 11))) / 100;
                    temp_st_plus = temp_st_plus + 3 + UnityEngine.Random.Range(0, 2);
                    if (temp_str_req > 9) { temp_str_req = (temp_str_req) * 125 / 100 + 1; }
                    if (temp_dex_req > 9) { temp_dex_req = (temp_dex_req) * 125 / 100 + 1; }
                }
                break;
        }
        // Only ranged items keep a range above 1. Every other item is capped at 1, whatever
        // condition or suffix added.
        if (!temp_itemclass.Equals("ranged") && temp_range > 1)
        {
            temp_range = 1;
        }
        // Names come from the footprint and the tables; every stat comes from the working copies
        // above.
        Itemclass theitem = new Itemclass();
        theitem.item_ID = footprint.itemID;
        // Concatenating with string.Empty yields "" instead of null when the footprint's itemclass
        // is null.
        theitem.item_class = footprint.itemclass + string.Empty;
        // The footprint indexes select the table rows, so an index outside any table throws here.
        theitem.condition = cond_data[footprint.cond].char_name;
        theitem.prefix = prefix_data[footprint.pre].char_name;
        theitem.suffix = suffix_data[footprint.suf].char_name;
        theitem.fullname = footprint.fullname + string.Empty;
        theitem.price = footprint.price;
        theitem.curse = footprint.curse;
        theitem.identified = footprint.identified;
        theitem.remake_my_fulltext(item_ref.itemtypes[theitem.item_ID].itemname, string.Empty);

        // Any nonzero loot value, positive or negative, is recorded as text. A negative one reads
        // like "lootvalue+-3".
        if (lootvalue_plus > 0 | lootvalue_plus < 0)
        {
            theitem.other_effects.Add("lootvalue+" + lootvalue_plus);
        }

        theitem.str_req = temp_str_req;
        theitem.dex_req = temp_dex_req;

        theitem.str_plus = temp_st_plus;
        theitem.dex_plus = temp_dx_plus;
        theitem.speed_plus = temp_sp_plus;
        theitem.speed_malus = temp_sp_malus;
        theitem.hp_boost = temp_hp_boost;
        theitem.hp_regboost = temp_hp_regboost;
        theitem.sp_boost = temp_sp_boost;
        theitem.sp_regboost = temp_sp_regboost;

        theitem.res_elec = temp_res_elec;
        theitem.res_fire = temp_res_fire;
        theitem.res_cold = temp_res_cold;
        theitem.res_magic = temp_res_magic;
        // The disease working value is the one stored as poison resistance.
        theitem.res_poison = temp_res_disease;
        theitem.res_drain = temp_res_drain;
        theitem.res_stone = temp_res_stone;
        theitem.res_crit = temp_res_crit;
        theitem.res_sleep = temp_res_sleep;
        theitem.res_paral = temp_res_paral;
        theitem.res_dontuse1 = temp_res_dontuse1;
        theitem.res_dontuse2 = temp_res_dontuse2;


        theitem.dam_slice_min = temp_mindam_ac;
        theitem.dam_slice_max = temp_maxdam_ac;
        theitem.dam_pierce_min = temp_mindam_pr;
        theitem.dam_pierce_max = temp_maxdam_pr;
        theitem.dam_bludg_min = temp_mindam_bl;
        theitem.dam_bludg_max = temp_maxdam_bl;
        theitem.dam_fire_min = temp_fire_mindam;
        theitem.dam_fire_max = temp_fire_maxdam;
        theitem.dam_cold_min = temp_cold_mindam;
        theitem.dam_cold_max = temp_cold_maxdam;
        theitem.dam_cold_slow = temp_cold_slow;
        theitem.dam_elec_min = temp_elec_mindam;
        theitem.dam_elec_max = temp_elec_maxdam;
        theitem.dam_magic_min = temp_magic_mindam;
        theitem.dam_magic_max = temp_magic_maxdam;
        theitem.dam_poison_min = temp_poison_mindam;
        theitem.dam_poison_max = temp_poison_maxdam;
        theitem.cut_chance = temp_cut_chance;
        theitem.stun_chance = temp_stun_chance;
        theitem.stone_chance = temp_stone_chance;
        theitem.crit_chance = temp_crit_chance;
        theitem.lifesteal_perc = temp_lifesteal_perc;
        theitem.undead_boost = temp_undead_boost;
        theitem.basespeed = temp_basespeed;
        theitem.range = temp_range;
        theitem.hit_boost = temp_hitboost;
        theitem.hp_perkill = temp_killhp;
        theitem.sp_perkill = temp_killsp;
        theitem.speed_perkill = temp_killspeed;
        theitem.AC_slice = temp_ACslice;
        theitem.AC_pierce = temp_ACpierce;
        theitem.AC_bludg = temp_ACbludg;
        theitem.evade_plus = temp_evade;

        theitem.dam_drain_min = temp_dmg_drainmin;
        theitem.dam_drain_max = temp_dmg_drainmax;

        // Each new item starts with an empty boost list.
        theitem.boosts = new List<Itemclass.insignia_boosts>();
        return theitem;
    }

    /// <summary>
    /// Resets the retry budget to 1 and runs the roll. conduct_one_roll_for_item may call itself to
    /// retry, and the call that finishes without retrying leaves its item in the_created_item.
    /// </summary>
    void roll_an_item(Lootclass specs, int difficulty_if_relevant_else_ONE, int loot_gold_bonus_from_achievements)
    {
        roll_item_counter = 1;
        conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
    }

    /// <summary>
    /// Fallback item used when retries run out: the default footprint with its class forced to "1h
    /// blade", then named, priced, unidentified and given curse -1. It also overwrites
    /// the_rolled_itemfootprint.
    /// </summary>
    public Itemclass new_dummy_dagger()
    {
        the_rolled_itemfootprint = new ItemFootprint();
        the_rolled_itemfootprint.itemclass = "1h blade";
        the_rolled_itemfootprint.fullname = name_item(the_rolled_itemfootprint);
        the_rolled_itemfootprint.fullunidname = name_uniditem(the_rolled_itemfootprint);
        the_rolled_itemfootprint.price = value_item(the_rolled_itemfootprint);
        the_rolled_itemfootprint.identified = "NO";
        the_rolled_itemfootprint.curse = -1;
        return create_item(the_rolled_itemfootprint);
    }

    /// <summary>
    /// Scratch state for conduct_one_roll_for_item. It is reset at the start of each call and
    /// reused by every recursive retry. Being fields, these values still show the last attempt
    /// after a roll.
    /// </summary>
    int themaxgold;
    bool itemfound;
    int counter;
    int rartotal;
    int chosenrarity;
    int indexofitem;
    int indexofcond;
    int indexofprefix;
    int indexofsuffix;
    /// <summary>
    /// Points at one of the weight lists rather than a copy; nothing here writes through it.
    /// </summary>
    List<int> rarities = new List<int>();
    string classofitem = string.Empty;
    /// <summary>
    /// Points into a group list from one of the dictionaries; it is only read, never changed.
    /// </summary>
    List<string> allowedclasses = new List<string>();

    /// <summary>
    /// Works in four sections: item type, condition, prefix, suffix. Each section loops up to 300
    /// times, taking a weighted random draw or the name given in specs, and rejects it on price,
    /// alignment, class, mana or forbid lists. A section that runs out restarts the whole roll with
    /// the counter raised by 5; at 30 or more the fallback item is made instead. A final price
    /// under specs.mingold restarts with the counter raised by 1.
    /// </summary>
    void conduct_one_roll_for_item(Lootclass specs, int difficulty_if_relevant_else_ONE, int loot_gold_bonus_from_achievements)
    {
        // Starting at 1 and adding 5 for each failed section, the counter goes 1, 6, 11, 16, 21,
        // 26, 31. If every attempt fails a section, seven attempts run before the fallback item is
        // made.
        int max_rolling_loops = 30;
        // The suffix section keeps its own limit of 300 in counter_max.
        int max_loops_in_each_section = 300;

        itemfound = false;
        counter = 0;
        rarities = new List<int>();
        rartotal = 0;
        chosenrarity = 0;
        classofitem = string.Empty;
        allowedclasses = new List<string>();
        indexofitem = 0;
        indexofcond = 0;
        indexofprefix = 0;
        indexofsuffix = 0;
        // Starts from specs.maxgold on every attempt, so retries do not pile up the increases
        // below.
        themaxgold = specs.maxgold;

        if (loot_gold_bonus_from_achievements > 0)
        {
            // A percent bonus: maxgold 1000 with a bonus of 20 becomes 1200.
            themaxgold = themaxgold * (100 + loot_gold_bonus_from_achievements) / 100;
        }

        if (difficulty_if_relevant_else_ONE > 5)
        {
            // Each difficulty level above 5 adds 15 percent: 1200 at difficulty 7 becomes
            // 1200*130/100 = 1560. Difficulty 5 or less changes nothing.
            themaxgold = themaxgold * (100 + 15 * (difficulty_if_relevant_else_ONE - 5)) / 100;
        }
        string temp_string = string.Empty;
        List<string> temp_stringlist = new List<string>();

        Itemtypeclass theitem;
        Itemtypeclass newitem;

        // A fixed item ID skips the item search with its class, alignment and forbid checks.
        // counter stays 0, so the failure check after the search cannot fire.
        if (specs.itemID > -1)
        {
            indexofitem = specs.itemID;
            theitem = item_ref.itemtypes[indexofitem];
            if(themaxgold < theitem.baseprice)
            {
                Debug.LogError("tried to create an item with id " + indexofitem + " but its baseprice of " + theitem.baseprice + " is already > maxgold of " + themaxgold + ". resetting maxgold to 2xbase");
                // Twice the base price leaves the later price checks room to pass.
                themaxgold = 2 * theitem.baseprice;
            }
        }
        else
        {
            // Item search: each pass draws a type, then tests it in this order: base price over
            // budget, good against evil alignment either way, user class not allowed, item class
            // not matching specs, and finally forbidden named affixes.
            while (counter < max_loops_in_each_section & !itemfound)
            {
                // Gold bands: up to 2000 uses the low weights, 2001 to 50000 the mid weights, and
                // above 50000 the high weights. The same bands choose the condition, prefix and
                // suffix weights later.
                if (themaxgold < 50001)
                {
                    if (themaxgold < 2001)
                    {
                        rarities = item_ref.rarities_low;
                        rartotal = item_ref.cum_rarity_low;
                    }
                    else
                    {
                        rarities = item_ref.rarities_mid;
                        rartotal = item_ref.cum_rarity_med;
                    }
                }
                else
                {
                    rarities = item_ref.rarities_high;
                    rartotal = item_ref.cum_rarity_high;
                }

                // Weighted draw: pick 0 to rartotal-1, then walk the list subtracting weights
                // until one is not below the remainder. With weights 3 and 2, draws 0 to 3 pick
                // index 0 and draw 4 picks index 1. After any subtraction the remainder is at
                // least 1, so a weight of 0 past index 0 is never picked.
                chosenrarity = UnityEngine.Random.Range(0, rartotal);
                indexofitem = 0;
                while (rarities[indexofitem] < chosenrarity)
                {
                    chosenrarity = chosenrarity - rarities[indexofitem];
                    indexofitem++;
                    // Walking past the end logs an error and restarts the draw from index 0.
                    if (indexofitem > item_ref.itemtypes.Count - 1) { Debug.LogError("problem: trying to find rarity match, but it left the item range. amount over: " + chosenrarity); chosenrarity = UnityEngine.Random.Range(0, rartotal); indexofitem = 0; }
                }
                itemfound = true;
                // itemfound starts true here, and each failed check below clears it.
                newitem = item_ref.itemtypes[indexofitem];
                //// CHECK PRICE TAG OF ITEM RATHER THAN CLASS...
                if (themaxgold < newitem.baseprice)
                {
                    itemfound = false;
                }
                else if (((newitem.alignment.Equals("good")) & (specs.alignment.Equals("evil"))) | ((newitem.alignment.Equals("evil")) & (specs.alignment.Equals("good"))))
                {
                    itemfound = false; //desired divergent alignment...
                }
                else if (!(specs.userclass.Equals("any") | newitem.itemclassesallowed.Contains(specs.userclass))) // the item requires a class not allowed for the user.
                {
                    itemfound = false;
                }
                else
                {
                    classofitem = string.Empty + newitem.itemclass;

                    // This writes to the caller's specs: "any" becomes "random" and stays that way
                    // for later retries and later uses of the same Lootclass.
                    if (specs.itemclass.Equals("any")) { specs.itemclass = "random"; Debug.LogWarning("using 'any' instead of 'random' in itemlootspecs"); }
                    // A name found in the "random" list is a single class and must match exactly.
                    // Any other name is looked up as a group, and an unknown group falls back to
                    // "random" with a warning.
                    if (itemclass_lists["random"].Contains(specs.itemclass))
                    {
                        if (classofitem.Equals(specs.itemclass))
                        {
                            //good.
                        }
                        else
                        {
                            itemfound = false; //invalid type...
                        }
                    }
                    else
                    {

                        if (itemclass_lists.ContainsKey(specs.itemclass))
                        {
                            allowedclasses = itemclass_lists[specs.itemclass];
                        }
                        else
                        {
                            allowedclasses = itemclass_lists["random"];
                            Debug.LogWarning("itemclass type not valid: " + specs.itemclass);
                        }

                        if (allowedclasses.Contains(classofitem))
                        {
                            //then we're ok to keep this item. its class is allowed as per the specs.
                        }
                        else
                        {
                            itemfound = false; //invalid type...
                        }
                    }
                }

                // Counts every pass, whether it passed or failed, so the count after the loop
                // tells how many passes were used.
                counter++;
                if (itemfound)
                {
                    // When specs names one condition, prefix or suffix that this type forbids, the
                    // type is rejected now. The later section would force that name and then
                    // reject it on the forbid list in every pass.
                    if (cond_easy_access_namelist.Contains(specs.condition) && newitem.forbidcond.Contains(specs.condition)) { itemfound = false; ; } //invalid forbidden cond, as per itemclass/type
                    if (prefix_easy_access_namelist.Contains(specs.pre) && newitem.forbidpre.Contains(specs.pre)) { itemfound = false; ; } //invalid forbidden pre, as per itemclass/type
                    if (suffix_easy_access_namelist.Contains(specs.suf) && newitem.forbidsuf.Contains(specs.suf)) { itemfound = false; ; } //invalid forbidden suf, as per itemclass/type
                }
            }
        }

        //done looking for the item
        if (counter > (max_loops_in_each_section - 1))
        {
            // counter is 300 both when every pass failed and when the 300th pass succeeded, and
            // both cases take this path.
            Debug.LogWarning("roll round " + counter + ". could not find a suitable item in "+ max_loops_in_each_section +" attempts, trtype: " + specs.itemclass + ", alignment: " + specs.alignment + ", maxprice: " + themaxgold + " minprice " + specs.mingold);
            if (roll_item_counter < max_rolling_loops)
            {
                roll_item_counter += 5;
                // Retries by recursion and returns at once, so this call does not go on with state
                // the inner call has already reset.
                conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
                return;
            }
            else
            {
                // Retry budget spent: the fallback item becomes the result.
                the_created_item = new_dummy_dagger();
                return;
            }
        }
        // From here on the chosen type's price, mana and forbid lists bound the affix search.
        Itemtypeclass itemtype = item_ref.itemtypes[indexofitem];


        // FINDING ITEM CONDITION -------------------------------------------------------------   ============
        counter = 0;
        // The condition search reuses counter and itemfound after resetting them, since the item
        // search left them set.
        itemfound = false;
        int bonus = 1; // how much more to multiply base price by
        int priceplus = 1; // how much to add to the price, before multiplying
        while (counter < max_loops_in_each_section & !itemfound)
        {
            // A condition named in specs is taken directly on every pass, but it still goes
            // through the price and forbid checks. If it costs more than the budget, every pass
            // fails and the whole roll restarts.
            if (cond_easy_access_namelist.Contains(specs.condition))
            {
                indexofcond = cond_easy_access_namelist.IndexOf(specs.condition);
                itemfound = true;
            }
            else
            {
                if (themaxgold < 50001)
                {
                    if (themaxgold < 2001)
                    {
                        rarities = cond_rarities_low;
                        rartotal = statictotalitemcondraritylow;
                    }
                    else
                    {
                        rarities = cond_rarities_mid;
                        rartotal = statictotalitemcondraritymid;
                    }
                }
                else
                {
                    rarities = cond_rarities_high;
                    rartotal = statictotalitemcondrarityhigh;
                }

                // The same weighted draw as the item search, over this band's condition weights.
                // With low weights 3400 for blank and 200 for damaged, a draw of 3500 passes blank
                // (3400 < 3500), leaves 100 and stops at damaged.
                chosenrarity = UnityEngine.Random.Range(0, rartotal);
                indexofcond = 0;
                while (rarities[indexofcond] < chosenrarity)
                {
                    chosenrarity = chosenrarity - rarities[indexofcond];
                    indexofcond++;
                    if (indexofcond > cond_data.Count - 1) { Debug.LogError("problem: trying to find condition rarity match, but it left the item range. amount over: " + chosenrarity); }
                }
                itemfound = true;
                temp_string = cond_data[indexofcond].char_name;
                if (cond_easy_access_namelist.Contains(specs.condition))
                {
                    if (temp_string.Equals(specs.condition))
                    {
                        //this is the one we want...
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
                else
                {
                    // The requested condition is treated as a group from itemcond_lists, such as
                    // "good" or "very good". An unknown name falls back to every condition, with a
                    // warning.
                    if (itemcond_lists.ContainsKey(specs.condition))
                    {
                        allowedclasses = itemcond_lists[specs.condition];
                    }
                    else
                    {
                        allowedclasses = itemcond_lists["random"];
                        Debug.LogWarning("cond type not valid: " + specs.condition);
                    }


                    if (allowedclasses.Contains(temp_string))
                    {
                        //then we're ok to keep this item. its class is allowed as per the specs.
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
            }

            // These are taken even from a rejected row. Only the last pass, which is the accepted
            // one, hands its values on to the prefix and suffix prices.
            priceplus = cond_data[indexofcond].priceplus;
            bonus = cond_data[indexofcond].priceboost;
            // Amulets and rings take a sixth of the condition percent and a quarter of its flat
            // price, so steel's 45 and 150 become 7 and 37.
            if (itemtype.itemclass.Equals("amulet") | itemtype.itemclass.Equals("ring"))
            {
                bonus = bonus / 6; priceplus = priceplus / 4;
            }
            // Example: base price 100 with steel (150 flat, 45 percent) gives (100 + 150) * 145 /
            // 100 = 362.
            int tempvalue = (itemtype.baseprice + priceplus) * (100 + bonus) / 100;

            if (itemtype.baseprice + priceplus > 100000)
            {
                tempvalue = (itemtype.baseprice + priceplus) / 100 * (100 + bonus); //prevent overflow on high-value items    
            }

            if (!itemfound | themaxgold < tempvalue)
            {
                itemfound = false;
            }
            else
            {
                // The type's maxprice caps how far a condition can raise the price.
                if (itemtype.maxprice < tempvalue)
                {
                    itemfound = false;
                }
                else
                {
                    // Per-type exclusions: a condition on the type's forbid list is rejected even
                    // when price allows it.
                    temp_stringlist = itemtype.forbidcond;
                    temp_string = cond_data[indexofcond].char_name;       // item-specific exceptions: we don't want some cond+itemtype combos.
                    if (temp_stringlist.Contains(temp_string))
                    {
                        itemfound = false;
                    }
                }
            }
            counter++;
        }

        //done looking for cond
        if (counter > (max_loops_in_each_section - 1))
        {
            Debug.LogWarning("roll round " + counter + ". could not find a suitable condition in "+ max_loops_in_each_section +" attempts, trtype: " + specs.itemclass + ", alignment: " + specs.alignment + ", maxprice: " + themaxgold + " minprice " + specs.mingold);
            if (roll_item_counter < max_rolling_loops)
            {
                roll_item_counter += 5;
                conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
                return;
            }
            else
            {
                the_created_item = new_dummy_dagger();
                return;
            }
        }
        ///// PREFIXES -------------------------------------------------------

        counter = 0;
        itemfound = false;
        string temp_stringpre;
        while (counter < max_loops_in_each_section & !itemfound)
        {
            // A prefix named in specs is taken on every pass, with the same price, mana, forbid
            // and alignment checks as a drawn one.
            if (prefix_easy_access_namelist.Contains(specs.pre))
            {
                indexofprefix = prefix_easy_access_namelist.IndexOf(specs.pre);
                itemfound = true;
            }
            else
            {
                if (themaxgold < 50001)
                {
                    if (themaxgold < 2001)
                    {
                        rarities = pre_rarities_low;
                        rartotal = statictotalitemprefixraritylow;
                    }
                    else
                    {
                        rarities = pre_rarities_mid;
                        rartotal = statictotalitemprefixraritymid;
                    }
                }
                else
                {
                    rarities = pre_rarities_high;
                    rartotal = statictotalitemprefixrarityhigh;
                }

                // The same weighted draw over this band's prefix weights. Blank's large weight
                // makes most draws land on index 0.
                chosenrarity = UnityEngine.Random.Range(0, rartotal);
                indexofprefix = 0;
                while (rarities[indexofprefix] < chosenrarity)
                {
                    chosenrarity = chosenrarity - rarities[indexofprefix];
                    indexofprefix++;
                    if (indexofprefix > prefix_data.Count - 1) { Debug.LogError("problem: trying to find prefix rarity match, but it left the item range. amount over: " + chosenrarity); }
                }
                itemfound = true;
                // Read from the name list, which holds the same names as prefix_data in the same
                // order.
                temp_stringpre = prefix_easy_access_namelist[indexofprefix];
                if (prefix_easy_access_namelist.Contains(specs.pre))
                {
                    if (temp_stringpre.Equals(specs.pre))
                    {
                        //this is the one we want...
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
                else
                {
                    // The requested prefix is looked up as a group in itempre_lists, such as
                    // "nonblank" or "elemental damage". An unknown name falls back to all
                    // prefixes.
                    if (itempre_lists.ContainsKey(specs.pre))
                    {
                        allowedclasses = itempre_lists[specs.pre];
                    }
                    else
                    {
                        allowedclasses = itempre_lists["random"];
                        Debug.LogWarning("pre type not valid: " + specs.pre);
                    }

                    if (allowedclasses.Contains(temp_stringpre))
                    {
                        //then we're ok to keep this item. its class is allowed as per the specs.
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
            }

            // Flat parts come first, then the condition percent, then the prefix percent,
            // truncating after each step. Example: base 100, steel and "buzzing" (350 flat, 50
            // percent) give (100 + 150 + 350) * 145 / 100 = 870, then 870 * 150 / 100 = 1305.
            int temp_cost = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus) * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost) / 100;
            // A result below 1, from a large negative percent or from int overflow, is worked out
            // again with the division by 100 done first.
            if (temp_cost < 1)
            {
                temp_cost = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus) / 100 * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost);
            }

            // Checks in order: over budget, over the type's maxprice, prefix mana cost above the
            // item's mana, forbidden prefix, clashing alignment.
            if (!itemfound | themaxgold < temp_cost)
            {
                itemfound = false;
            }
            else if (itemtype.maxprice < temp_cost)
            {
                itemfound = false;
            }
            else if ((Mathf.Max(0, (itemtype.maxmana + cond_data[indexofcond].manaplus) * (100 + cond_data[indexofcond].manaboost) / 100)) < prefix_data[indexofprefix].manacost) // not enough mana for the prefix
            {
                // Item mana is maxmana plus the condition's manaplus, scaled by its manaboost and
                // floored at 0. Example: maxmana 20 with steel (-20 percent) gives 16, enough for
                // "sparking" (cost 12) but not "flashing" (20). A damaged item with maxmana under
                // 50 has 0.
                itemfound = false;
            }
            else
            {
                temp_stringlist = itemtype.forbidpre;
                // A prefix clashes when it is good where specs or the item type is evil, or the
                // reverse; "all" never clashes.
                temp_stringpre = prefix_data[indexofprefix].char_name;       // item-specific exceptions: we don't want some pre+itemtype combos.
                if (temp_stringlist.Contains(temp_stringpre))
                {
                    itemfound = false;
                }
                else if (((prefix_data[indexofprefix].alignment.Equals("good")) & (specs.alignment.Equals("evil"))) | ((prefix_data[indexofprefix].alignment.Equals("evil")) & (specs.alignment.Equals("good"))) | ((prefix_data[indexofprefix].alignment.Equals("good")) & (itemtype.alignment.Equals("evil"))) | ((prefix_data[indexofprefix].alignment.Equals("evil")) & (itemtype.alignment.Equals("good")))) { itemfound = false; }// wrong alignment
            }
            counter++;
        }

        //done looking for pre
        if (counter > (max_loops_in_each_section - 1))
        {
            Debug.LogWarning("roll round " + counter + ". could not find a suitable prefix in "+ max_loops_in_each_section +" attempts, trtype: " + specs.itemclass + ", alignment: " + specs.alignment + ", maxprice: " + themaxgold + " minprice " + specs.mingold);
            if (roll_item_counter < max_rolling_loops)
            {
                roll_item_counter += 5;
                conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
                return;
            }
            else
            {
                the_created_item = new_dummy_dagger();
                return;
            }
        }
        /// SUFFIXES

        counter = 0;
        itemfound = false;
        // A separate limit for this section; the failure check after the loop compares against it
        // with ==.
        int counter_max = 300;
        string temp_stringsuf;
        while (counter < counter_max & !itemfound)
        {
            if (suffix_easy_access_namelist.Contains(specs.suf))
            {
                indexofsuffix = suffix_easy_access_namelist.IndexOf(specs.suf);
                itemfound = true;
            }
            else
            {
                if (themaxgold < 50001)
                {
                    if (themaxgold < 2001)
                    {
                        rarities = suf_rarities_low;
                        rartotal = statictotalitemsuffixraritylow;
                    }
                    else
                    {
                        rarities = suf_rarities_mid;
                        rartotal = statictotalitemsuffixraritymid;
                    }
                }
                else
                {
                    rarities = suf_rarities_high;
                    rartotal = statictotalitemsuffixrarityhigh;
                }

                // The same weighted draw over suffix weights. suffix_data's blank row holds 14000
                // of the low band's weight.
                chosenrarity = UnityEngine.Random.Range(0, rartotal);
                indexofsuffix = 0;
                while (rarities[indexofsuffix] < chosenrarity)
                {
                    chosenrarity = chosenrarity - rarities[indexofsuffix];
                    indexofsuffix++;
                    if (indexofsuffix > suffix_data.Count - 1) { Debug.Log("problem: trying to find suffix rarity match, but it left the item range. amount over: " + chosenrarity); }
                }
                itemfound = true;
                temp_stringsuf = suffix_data[indexofsuffix].char_name;
                if (suffix_easy_access_namelist.Contains(specs.suf))
                {
                    if (temp_stringsuf.Equals(specs.suf))
                    {
                        //this is the one we want...
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
                else
                {
                    // Suffix groups such as "mana", "holy", "holy or blank" and "nonblank"
                    // restrict the draw. An unknown name falls back to all suffixes.
                    if (itemsuf_lists.ContainsKey(specs.suf))
                    {
                        allowedclasses = itemsuf_lists[specs.suf];
                    }
                    else
                    {
                        allowedclasses = itemsuf_lists["random"];
                        Debug.LogWarning("suf type not valid: " + specs.suf);
                    }

                    if (allowedclasses.Contains(temp_stringsuf))
                    {
                        //then we're ok to keep this item. its class is allowed as per the specs.
                    }
                    else
                    {
                        itemfound = false; //invalid type...
                    }
                }
            }

            // The full price, in the same order as the prefix price, with the suffix flat added
            // first and the suffix percent applied last.
            int priceall = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus + suffix_data[indexofsuffix].priceplus) * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost) / 100 * (100 + suffix_data[indexofsuffix].priceboost) / 100;
            if (priceall < 1)
            {
                priceall = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus + suffix_data[indexofsuffix].priceplus) / 100 * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost) / 100 * (100 + suffix_data[indexofsuffix].priceboost);
            }

            if (!itemfound | themaxgold < priceall)
            {
                itemfound = false;
            }
            else if (itemtype.maxprice < priceall)
            {
                itemfound = false;
            }
            else if ((Mathf.Max(0, (itemtype.maxmana + cond_data[indexofcond].manaplus) * (100 + cond_data[indexofcond].manaboost) / 100)) < (prefix_data[indexofprefix].manacost + suffix_data[indexofsuffix].manacost)) // not enough mana for prefix and suffix
            {
                itemfound = false;
            }
            else
            {
                // A minimum-mana rule that loosens with the passes: reject when minmana *
                // cast_chance is more than 100 times the combined prefix and suffix mana cost.
                // cast_chance is 100 up to pass 60, then falls 1 per pass to 0 at pass 160.
                // Example: minmana 10 with blank affixes fails the first 160 passes. With costs
                // totalling 7 it passes once cast_chance is 70 or less.
                int cast_chance = Mathf.Max(0, 100 - Mathf.Max(0, counter - 60));
                if (itemtype.minmana * (cast_chance) > (100 * (prefix_data[indexofprefix].manacost + suffix_data[indexofsuffix].manacost))) { itemfound = false; }
                else
                {
                    temp_stringlist = itemtype.forbidsuf;
                    temp_stringsuf = suffix_data[indexofsuffix].char_name;       // item-specific exceptions: we don't want some suf+itemtype combos.
                    if (temp_stringlist.Contains(temp_stringsuf))
                    {
                        itemfound = false;
                    }
                    else if (((suffix_data[indexofsuffix].alignment.Equals("good")) & (specs.alignment.Equals("evil"))) | ((suffix_data[indexofsuffix].alignment.Equals("evil")) & (specs.alignment.Equals("good"))) | ((suffix_data[indexofsuffix].alignment.Equals("good")) & (itemtype.alignment.Equals("evil"))) | ((suffix_data[indexofsuffix].alignment.Equals("evil")) & (itemtype.alignment.Equals("good"))))

                    {
                        // Suffix alignment clashes against both specs and item type, as for
                        // prefixes.
                        itemfound = false;
                    }
                }
            }
            counter++;
        }

        //done looking for suf
        if (counter == counter_max)
        {
            // Reached only when all 300 suffix passes were used; the retry and fallback follow the
            // same rule as the other sections.
            Debug.LogWarning("roll round " + counter + ". could not find a suitable suffix in "+ max_loops_in_each_section +" attempts, trtype: " + specs.itemclass + ", alignment: " + specs.alignment + ", maxprice: " + themaxgold + " minprice " + specs.mingold);
            if (roll_item_counter < max_rolling_loops)
            {
                roll_item_counter += 5;
                conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
                return;
            }
            else
            {
                the_created_item = new_dummy_dagger();
                return;
            }
        }

        // Stays true unless the price falls short of specs.mingold while retries remain.
        bool identified_enough = true;

        // Recomputed from the accepted indexes with the same formula as the suffix loop's last
        // priceall.
        int actual_sell_value = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus + suffix_data[indexofsuffix].priceplus) * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost) / 100 * (100 + suffix_data[indexofsuffix].priceboost) / 100;
        if (actual_sell_value < 1)
        {
            actual_sell_value = (itemtype.baseprice + priceplus + prefix_data[indexofprefix].priceplus + suffix_data[indexofsuffix].priceplus) / 100 * (100 + bonus) / 100 * (100 + prefix_data[indexofprefix].priceboost) / 100 * (100 + suffix_data[indexofsuffix].priceboost);
        }
        // A shortfall restarts with the counter raised by only 1, so up to 29 such restarts can
        // follow from a fresh counter. Once the counter reaches 30, a cheap item is kept.
        if (specs.mingold > actual_sell_value)
        {
            if (roll_item_counter < max_rolling_loops)
            {
                identified_enough = false;
            }
        }

        if (identified_enough)
        {

            // Indexes go through the int constructor, which stores them without checks.
            the_rolled_itemfootprint = new ItemFootprint(indexofitem, indexofcond, indexofprefix, indexofsuffix);
            the_rolled_itemfootprint.itemclass = itemtype.itemclass + string.Empty;
            the_rolled_itemfootprint.fullname = name_item(the_rolled_itemfootprint);
            the_rolled_itemfootprint.fullunidname = name_uniditem(the_rolled_itemfootprint);
            // The stored price comes from value_item, whose amulet and ring test and overflow
            // fallback are its own, so it can differ from the priceall checked above.
            the_rolled_itemfootprint.price = value_item(the_rolled_itemfootprint);
            the_rolled_itemfootprint.identified = "NO";
            the_rolled_itemfootprint.curse = -1;
            // create_item rolls the stats and copies these names, price, curse and flag onto the
            // new item.
            the_created_item = create_item(the_rolled_itemfootprint);
        }
        else
        {
            roll_item_counter++;
            conduct_one_roll_for_item(specs, difficulty_if_relevant_else_ONE, loot_gold_bonus_from_achievements);
            return;
        }
    }
    /// <summary>
    /// Capitalizes the first letter of each space-separated word except "of" and "the", leaving
    /// other letters as they are. "of the HEAVENS" stays unchanged, and "of quickness" becomes "of
    /// Quickness". Each word must be nonempty, since postfix[0] is read without a check; an empty
    /// string or a double space throws.
    /// </summary>
    public string capfront(string before)
    {
        string after = string.Empty;
        string[] words_before = before.Split(' ');
        bool firstword = true; ;
        foreach (string w in words_before)
        {
            string postfix = string.Empty + w;
            if(!(w.Equals("of") | w.Equals("the")))
            {
                string firstchar = string.Empty + postfix[0];
                firstchar = firstchar.ToUpper();
                postfix = firstchar + postfix.Substring(1, postfix.Length - 1);
            }
            
            if (!firstword)
            {
                after = after + " ";
            }
            after = after + postfix;
            firstword = false;
        }
        return after;
    }

    /// <summary>
    /// Builds prefix, condition, item name and suffix, then a newline and the class in brackets.
    /// Index 0 in any slot, the blank row, adds nothing. Example: "buzzing", "steel", NAME and "of
    /// quickness" with class 1h blade give "Buzzing Steel NAME of Quickness" followed by "\n(1h
    /// blade)". The item name itself is not capitalized.
    /// </summary>
    public string name_item(ItemFootprint theitem)
    {
        int theitemID = theitem.itemID;
        int thecondID = theitem.cond;
        int theprefixID = theitem.pre;
        int thesuffixID = theitem.suf;


        Itemtypeclass theitemtype = item_ref.itemtypes[theitemID];
        string thefullprefix = string.Empty;
        string thefullsuffix = string.Empty;
        string thecondprefix = string.Empty;  // capitalized
        string postfix_free_name = theitemtype.itemname;
        // The trailing space belongs to the prefix, so a blank prefix leaves no leading space.
        if (theprefixID > 0) { thefullprefix = capfront(prefix_data[theprefixID].char_name) + " "; }
        if (thesuffixID > 0) { thefullsuffix = " " + capfront(suffix_data[thesuffixID].char_name); }
        if (thecondID > 0) { thecondprefix = capfront(cond_data[thecondID].char_name) + " "; }
        string classofitem = string.Empty + theitemtype.itemclass;
        string fullname = string.Empty + thefullprefix + thecondprefix + postfix_free_name + thefullsuffix + "\n(" + classofitem + ")";
        return fullname;
    }

    /// <summary>
    /// Same layout as name_item, with "??" in place of each nonblank slot, so the text shows which
    /// slots are filled but not with what.
    /// </summary>
    public string name_uniditem(ItemFootprint theitem)
    {
        int theitemID = theitem.itemID;
        int thecondID = theitem.cond;
        int theprefixID = theitem.pre;
        int thesuffixID = theitem.suf;
        Itemtypeclass theitemtype = item_ref.itemtypes[theitemID];
        string thefullprefix = string.Empty;
        string thefullsuffix = string.Empty;
        string thecondprefix = string.Empty;  // capitalized
        string postfix_free_name = theitemtype.itemname;
        if (theprefixID > 0) { thefullprefix = "?? "; }
        if (thesuffixID > 0) { thefullsuffix = " ??"; }
        if (thecondID > 0) { thecondprefix = "?? "; }
        string classofitem = theitemtype.itemclass;
        string fullname = string.Empty + thefullprefix + thecondprefix + postfix_free_name + thefullsuffix + "\n(" + classofitem + ")";
        return fullname;
    }

    /// <summary>
    /// Price is the base plus three flat additions, then the condition, prefix and suffix percents
    /// in turn, truncating at each step. Amulet and ring types, tested by item name, take a sixth
    /// of the condition percent and half its flat price. Example: base 100 with steel and blank
    /// affixes gives 250 * 145 / 100 = 362.
    /// </summary>
    int value_item(ItemFootprint theitem)
    {
        Itemtypeclass theitemtype = item_ref.itemtypes[theitem.itemID];
        // base price, plus
        // cond    priceplus, than boost
        // pre     priceplus, then boost
        // suf     priceplus, then boost
        int baseprice = theitemtype.baseprice;

        int condplus = cond_data[theitem.cond].priceplus;
        int prefixplus = prefix_data[theitem.pre].priceplus;
        int suffixplus = suffix_data[theitem.suf].priceplus;

        int condboost = cond_data[theitem.cond].priceboost;
        int prefixboost = prefix_data[theitem.pre].priceboost;
        int suffixboost = suffix_data[theitem.suf].priceboost;

        if (theitemtype.itemname.Equals("amulet") | theitemtype.itemname.Equals("ring"))
        {
            condboost = condboost / 6; condplus = condplus / 2;
        }

        int tempvalue = (baseprice + condplus + prefixplus + suffixplus) * (100 + condboost) / 100 * (100 + prefixboost) / 100 * (100 + suffixboost) / 100;
        // Above 10000 flat, or with a result under 1, the flat sum is divided by 100 first to stay
        // inside int range. Flat 20000 with +200 percent gives 200 * 300 / 100 = 600, then 600 at
        // each 0 percent, and finally 600 * 100 = 60000, the same as the direct formula.
        if ((baseprice + condplus + prefixplus + suffixplus) > 10000 | tempvalue < 1)
        {
            tempvalue = (baseprice + condplus + prefixplus + suffixplus) / 100 * (100 + condboost) / 100 * (100 + prefixboost) / 100 * (100 + suffixboost);
        }
        if (tempvalue < 1)
        {
            Debug.Log("hard to value this item without going negative (ID,cond,pre,suf): " + theitem.itemID + ", " + theitem.cond + ", " + theitem.pre + ", " + theitem.suf);
            // Last resort: each percent becomes a whole multiple, max(1, boost / 100), so boosts
            // under 200 count as 1 and 350 counts as 3.
            tempvalue = (baseprice + condplus + prefixplus + suffixplus) / 100 * (Mathf.Max(1, condboost / 100)) * (Mathf.Max(1, prefixboost / 100)) * (Mathf.Max(1, suffixboost / 100));
            // Still below 1, or above ten million, the price is set to 1.
            if (tempvalue < 1 | tempvalue > 10000000)
            {
                Debug.Log("still corrupt somehow.  value set to 1");
                tempvalue = 1;
            }
            Debug.Log("value taken now: " + tempvalue);
        }
        return tempvalue;
    }

    /// <summary>
    /// Builds the group lists that map a requested class, condition, prefix or suffix name to
    /// allowed names. It must run after initiate_pre_suf_cond, because the "random" and "nonblank"
    /// lists are copied from the three tables. Hand-written groups must spell names exactly as the
    /// tables do, or the search never accepts them.
    /// </summary>
    void initiate_itemclasslists()
    {
        itemclass_lists = new Dictionary<string, List<string>>();
        // Every item class the search can accept. A requested class found here is treated as one
        // class instead of a group.
        itemclass_lists["random"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "staff", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "unarmed", "offhand");
        itemclass_lists["swords"] = create_list("1h blade", "2h blade");
        itemclass_lists["melee weapons"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "unarmed");
        itemclass_lists["melee weapons and staff"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "staff", "unarmed");
        itemclass_lists["melee weapons and offhand"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "unarmed", "offhand");
        itemclass_lists["melee weapons and staff and offhand"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "staff", "unarmed", "offhand");
        itemclass_lists["all weapons"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "staff", "ranged", "unarmed");
        itemclass_lists["all weapons no offhand"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "staff", "ranged", "unarmed");
        itemclass_lists["all weapons and offhand"] = create_list("1h blade", "2h blade", "1h blunt", "2h blunt", "2h axe", "staff", "ranged", "unarmed", "offhand");
        itemclass_lists["all armor"] = create_list("shield", "armor", "cape", "helm", "gloves", "belt", "boots");
        itemclass_lists["armor or jewelry"] = create_list("shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring");
        itemclass_lists["jewelry"] = create_list("amulet", "ring");
        itemclass_lists["spellcaster"] = create_list("staff", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring");
        itemclass_lists["blunt weapons"] = create_list("1h blunt", "2h blunt");
        itemclass_lists["blade weapons"] = create_list("1h blade", "2h blade");

        //item condition lists:
        itemcond_lists = new Dictionary<string, List<string>>();
        // Filled from cond_data in order, so it always lists every condition, blank included.
        itemcond_lists["random"] = new List<string>();
        int itemcond_size = cond_data.Count;
        for (int c = 0; c < itemcond_size; c++)
        {
            itemcond_lists["random"].Add(cond_data[c].char_name);
        }

        // Hand-made condition groups: requesting one of these names limits the condition draw to
        // its members and redraws otherwise.
        itemcond_lists["good"] = create_list("<blank>", "iron", "steel", "mithril", "adamantine", "diamond", "masterwork", "expert", "perfect", "supreme", "ancient", "hellforged", "divine", "ashwood", "oakwood", "ornate", "jeweled", "precious", "obsidian");
        itemcond_lists["good nonblank"] = create_list("iron", "steel", "mithril", "adamantine", "diamond", "masterwork", "expert", "perfect", "supreme", "ancient", "hellforged", "divine", "ashwood", "oakwood", "ornate", "jeweled", "precious", "obsidian");
        itemcond_lists["good nonornate"] = create_list("<blank>", "iron", "steel", "mithril", "adamantine", "diamond", "masterwork", "expert", "perfect", "supreme", "ancient", "hellforged", "divine", "ashwood", "oakwood", "obsidian");
        itemcond_lists["good nonblank nonornate"] = create_list("iron", "steel", "mithril", "adamantine", "diamond", "masterwork", "expert", "perfect", "supreme", "ancient", "hellforged", "divine", "ashwood", "oakwood", "obsidian");
        itemcond_lists["very good"] = create_list("mithril", "adamantine", "diamond", "perfect", "supreme", "ancient", "hellforged", "divine", "obsidian");

        //item prefix lists:
        itempre_lists = new Dictionary<string, List<string>>();
        // "nonblank" skips index 0, so requesting it forces some prefix onto the item.
        itempre_lists["random"] = new List<string>();
        itempre_lists["nonblank"] = new List<string>();
        int itempre_size = prefix_data.Count;
        for (int p = 0; p < itempre_size; p++)
        {
            itempre_lists["random"].Add(prefix_data[p].char_name);
            if (p > 0) { itempre_lists["nonblank"].Add(prefix_data[p].char_name); }
        }
        itempre_lists["elemental damage"] = create_list("buzzing", "arching", "zapping", "sparking", "flashing", "shocking", "charged", "tesla", "smoldering", "smoking", "burning", "flaming", "fiery", "blazing", "scorching", "incinerating", "inferno", "shivering", "chilling", "freezing", "snowy", "gelid", "icy", "frosty", "glacial", "cryo", "glowing", "shining", "luminescent", "glaring", "incandescent", "beaming", "radiating", "spectral", "astral", "starborn", "waspy", "venomous", "poisonous", "corrosive", "toxic", "noxious", "hazardous", "pestilent", "odd", "conflicted", "bizarre", "chaotic");

        //item suffix lists:
        itemsuf_lists = new Dictionary<string, List<string>>();
        // Hand-made suffix groups, matching the "of ..." names in suffix_data.
        itemsuf_lists["mana"] = create_list("of scholarship", "of energy", "of magic", "of sorcery", "of wizardry", "of lore", "of the WYRM");
        itemsuf_lists["holy"] = create_list("of lustration", "of consecration", "of sanctuary", "of faith", "of holiness", "of purity", "of angels", "of archangels", "of the HEAVENS");
        itemsuf_lists["holy or blank"] = create_list("<blank>", "of lustration", "of consecration", "of sanctuary", "of faith", "of holiness", "of purity", "of angels", "of archangels", "of the HEAVENS");

        itemsuf_lists["random"] = new List<string>();
        itemsuf_lists["nonblank"] = new List<string>();
        int itemsuf_size = suffix_data.Count;
        for (int s = 0; s < itemsuf_size; s++)
        {
            itemsuf_lists["random"].Add(suffix_data[s].char_name);
            if (s > 0) { itemsuf_lists["nonblank"].Add(suffix_data[s].char_name); }
        }
    }

    /// <summary>
    /// Fills the three tables, then derives for each one a name list, three weight lists and their
    /// sums. Table order defines the indexes that footprints and the switches in create_item rely
    /// on.
    /// </summary>
    void initiate_pre_suf_cond()
    {
        cond_data = new List<Itemcharacter>();
        // Argument order is name, mana cost, mana flat, mana percent, price flat, price percent,
        // low, mid and high weights, then alignment. Condition rows use mana flat and percent to
        // change the item's mana, while prefix and suffix rows use mana cost.
        cond_data.Add(new Itemcharacter("<blank>", 0, 0, 0, 0, 0, 3400, 1300, 700, string.Empty));
        // A price percent of -85 keeps 15 percent: a flat total of 200 becomes 30.
        cond_data.Add(new Itemcharacter("damaged", 0, -50, -80, 0, -85, 200, 0, 0, string.Empty));
        cond_data.Add(new Itemcharacter("bent", 0, -35, -65, 0, -50, 300, 0, 0, string.Empty));
        cond_data.Add(new Itemcharacter("inferior", 0, -25, -50, 0, -35, 400, 0, 0, string.Empty));
        cond_data.Add(new Itemcharacter("iron", 0, 0, -40, 50, 20, 400, 400, 50, string.Empty));

        cond_data.Add(new Itemcharacter("steel", 0, 0, -20, 150, 45, 300, 300, 100, string.Empty));
        cond_data.Add(new Itemcharacter("mithril", 0, 6, 50, 300, 90, 25, 80, 150, string.Empty));
        // A weight of 0 in a band means the row is never drawn in that band: adamantine never
        // comes up at 2000 gold or less.
        cond_data.Add(new Itemcharacter("adamantine", 0, 11, 70, 500, 200, 0, 30, 60, string.Empty));
        cond_data.Add(new Itemcharacter("diamond", 0, 15, 100, 1400, 350, 0, 5, 30, string.Empty));

        cond_data.Add(new Itemcharacter("masterwork", 0, 0, 25, 150, 140, 200, 500, 200, string.Empty));
        cond_data.Add(new Itemcharacter("expert", 0, 0, 50, 600, 240, 0, 300, 150, string.Empty));
        cond_data.Add(new Itemcharacter("perfect", 0, 0, 80, 1000, 360, 0, 200, 150, string.Empty));
        cond_data.Add(new Itemcharacter("supreme", 0, 5, 125, 1500, 480, 0, 120, 150, string.Empty));
        cond_data.Add(new Itemcharacter("ancient", 0, 13, 175, 2000, 650, 0, 0, 80, string.Empty));
        cond_data.Add(new Itemcharacter("hellforged", 0, 18, 220, 3000, 1000, 0, 0, 50, string.Empty));
        cond_data.Add(new Itemcharacter("divine", 0, 20, 250, 3500, 1200, 0, 0, 30, string.Empty));
        cond_data.Add(new Itemcharacter("ashwood", 0, 10, 30, 150, 110, 400, 400, 150, string.Empty));
        cond_data.Add(new Itemcharacter("oakwood", 0, 25, 60, 240, 250, 150, 150, 250, string.Empty));
        cond_data.Add(new Itemcharacter("ornate", 0, 8, 25, 500, 300, 0, 50, 10, string.Empty));
        cond_data.Add(new Itemcharacter("jeweled", 0, 12, 40, 1500, 400, 0, 0, 30, string.Empty));
        cond_data.Add(new Itemcharacter("precious", 0, 16, 60, 2500, 500, 0, 0, 15, string.Empty));
        cond_data.Add(new Itemcharacter("obsidian", 0, 30, 100, 25000, 400, 0, 0, 10, string.Empty));


        // prefixes
        prefix_data = new List<Itemcharacter>();
        // Blank's large weights make most draws land on no prefix: in the low band it holds 75000
        // of 93495.
        prefix_data.Add(new Itemcharacter("<blank>", 0, 0, 0, 0, 0, 75000, 5600, 2400, "all"));
        prefix_data.Add(new Itemcharacter("buzzing", 2, 0, 0, 350, 50, 400, 100, 50, "all"));//1
        prefix_data.Add(new Itemcharacter("arching", 4, 0, 0, 690, 75, 200, 100, 50, "all"));//2
        prefix_data.Add(new Itemcharacter("zapping", 7, 0, 0, 1350, 130, 100, 100, 100, "all"));//3
        prefix_data.Add(new Itemcharacter("sparking", 12, 0, 0, 2550, 220, 0, 50, 75, "all"));//4
        prefix_data.Add(new Itemcharacter("flashing", 20, 0, 0, 4100, 340, 0, 25, 50, "all"));//5
        prefix_data.Add(new Itemcharacter("shocking", 35, 0, 0, 6800, 450, 0, 12, 25, "all"));//6
        prefix_data.Add(new Itemcharacter("charged", 60, 0, 0, 9900, 600, 0, 0, 12, "all"));//7
        prefix_data.Add(new Itemcharacter("tesla", 80, 0, 0, 15000, 1000, 0, 0, 5, "all"));//8

        prefix_data.Add(new Itemcharacter("smoldering", 2, 0, 0, 250, 40, 400, 100, 20, "all"));//9
        prefix_data.Add(new Itemcharacter("smoking", 4, 0, 0, 510, 60, 200, 100, 50, "all"));//10
        prefix_data.Add(new Itemcharacter("burning", 6, 0, 0, 1070, 90, 100, 100, 75, "all"));//11
        prefix_data.Add(new Itemcharacter("flaming", 10, 0, 0, 1850, 135, 0, 70, 100, "all"));//12
        prefix_data.Add(new Itemcharacter("fiery", 16, 0, 0, 2700, 200, 0, 40, 75, "all"));//13
        prefix_data.Add(new Itemcharacter("blazing", 26, 0, 0, 4000, 300, 0, 25, 50, "all"));//14
        prefix_data.Add(new Itemcharacter("scorching", 41, 0, 0, 6250, 450, 0, 12, 25, "all"));//15
        prefix_data.Add(new Itemcharacter("incinerating", 65, 0, 0, 9300, 675, 0, 0, 12, "all"));//16
        prefix_data.Add(new Itemcharacter("inferno", 85, 0, 0, 13000, 1050, 0, 0, 5, "all"));//17

        prefix_data.Add(new Itemcharacter("shivering", 3, 0, 0, 300, 55, 400, 100, 20, "all"));//18
        prefix_data.Add(new Itemcharacter("chilling", 5, 0, 0, 810, 120, 0, 50, 50, "all"));//19
        prefix_data.Add(new Itemcharacter("freezing", 8, 0, 0, 2850, 210, 0, 40, 75, "all"));//20
        prefix_data.Add(new Itemcharacter("snowy", 12, 0, 0, 5900, 360, 0, 10, 80, "all"));//21
        prefix_data.Add(new Itemcharacter("gelid", 19, 0, 0, 9400, 580, 0, 0, 55, "all"));//22
        prefix_data.Add(new Itemcharacter("icy", 30, 0, 0, 12400, 880, 0, 0, 30, "all"));//23
        prefix_data.Add(new Itemcharacter("frosty", 45, 0, 0, 18000, 1200, 0, 0, 12, "all"));//24
        prefix_data.Add(new Itemcharacter("glacial", 70, 0, 0, 29000, 1750, 0, 0, 5, "all"));//25
        prefix_data.Add(new Itemcharacter("cryo", 120, 0, 0, 50000, 2300, 0, 0, 2, "all"));//26

        prefix_data.Add(new Itemcharacter("glowing", 2, 0, 0, 230, 35, 500, 100, 20, "all"));//27
        prefix_data.Add(new Itemcharacter("shining", 4, 0, 0, 630, 50, 250, 100, 50, "all"));//28
        prefix_data.Add(new Itemcharacter("luminescent", 6, 0, 0, 1170, 75, 125, 100, 75, "all"));//29
        prefix_data.Add(new Itemcharacter("glaring", 12, 0, 0, 1950, 110, 70, 100, 100, "all"));//30
        prefix_data.Add(new Itemcharacter("incandescent", 16, 0, 0, 3400, 170, 0, 80, 75, "all"));//31
        prefix_data.Add(new Itemcharacter("beaming", 22, 0, 0, 4400, 250, 0, 40, 50, "all"));//32
        prefix_data.Add(new Itemcharacter("radiating", 34, 0, 0, 6250, 380, 0, 5, 25, "all"));//33
        prefix_data.Add(new Itemcharacter("spectral", 53, 0, 0, 8800, 560, 0, 0, 12, "all"));//34
        prefix_data.Add(new Itemcharacter("astral", 82, 0, 0, 13000, 780, 0, 0, 5, "all"));//35
        prefix_data.Add(new Itemcharacter("starborn", 105, 0, 0, 16000, 1000, 0, 0, 3, "all"));//36

        prefix_data.Add(new Itemcharacter("waspy", 2, 0, 0, 170, 20, 400, 100, 50, "all"));//37
        prefix_data.Add(new Itemcharacter("venomous", 3, 0, 0, 250, 40, 200, 100, 50, "all"));//38
        prefix_data.Add(new Itemcharacter("poisonous", 5, 0, 0, 450, 80, 100, 100, 100, "all"));//39
        prefix_data.Add(new Itemcharacter("corrosive", 9, 0, 0, 1080, 120, 0, 50, 75, "all"));//40
        prefix_data.Add(new Itemcharacter("toxic", 14, 0, 0, 1800, 210, 0, 25, 50, "all"));//41
        prefix_data.Add(new Itemcharacter("noxious", 20, 0, 0, 3800, 370, 0, 12, 25, "all"));//42
        prefix_data.Add(new Itemcharacter("hazardous", 33, 0, 0, 5300, 500, 0, 0, 12, "all"));//43
        prefix_data.Add(new Itemcharacter("pestilent", 57, 0, 0, 8200, 700, 0, 0, 5, "all"));//44

        prefix_data.Add(new Itemcharacter("balanced", 1, 0, 0, 20, 100, 2500, 500, 200, "all"));//45
        prefix_data.Add(new Itemcharacter("guided", 3, 0, 0, 200, 250, 300, 250, 100, "all"));//46
        prefix_data.Add(new Itemcharacter("blessed", 6, 0, 0, 500, 400, 0, 100, 100, "all"));//47
        prefix_data.Add(new Itemcharacter("keen", 11, 0, 0, 700, 500, 0, 50, 50, "all"));//48
        prefix_data.Add(new Itemcharacter("unerring", 19, 0, 0, 1000, 600, 0, 25, 25, "all"));//49

        prefix_data.Add(new Itemcharacter("invidious", 1, 0, 0, 60, 70, 5000, 500, 200, "all"));//50
        prefix_data.Add(new Itemcharacter("ferocious", 3, 0, 0, 120, 100, 2000, 450, 400, "all"));//51
        prefix_data.Add(new Itemcharacter("cruel", 5, 0, 0, 240, 130, 1000, 200, 400, "all"));//52
        prefix_data.Add(new Itemcharacter("vicious", 8, 0, 0, 480, 175, 500, 100, 200, "all"));//53
        prefix_data.Add(new Itemcharacter("merciless", 13, 0, 0, 960, 230, 250, 60, 100, "all"));//54
        // Prefixes 55 to 59 are "evil" and are rejected when specs or the item type is good.
        prefix_data.Add(new Itemcharacter("brutal", 21, 0, 0, 1650, 310, 0, 25, 75, "evil"));//55
        prefix_data.Add(new Itemcharacter("fiendish", 27, 0, 0, 2580, 415, 0, 15, 50, "evil"));//56
        prefix_data.Add(new Itemcharacter("horrid", 37, 0, 0, 4950, 550, 0, 7, 25, "evil"));//57
        prefix_data.Add(new Itemcharacter("diabolic", 52, 0, 0, 6500, 750, 0, 3, 10, "evil"));//58
        prefix_data.Add(new Itemcharacter("lethal", 66, 0, 0, 8500, 1000, 0, 0, 5, "evil"));//59

        prefix_data.Add(new Itemcharacter("enforced", 4, 0, 0, 150, 25, 2000, 500, 100, "all"));//60
        prefix_data.Add(new Itemcharacter("fortified", 9, 0, 0, 350, 75, 1000, 300, 200, "all"));//61
        prefix_data.Add(new Itemcharacter("bastioned", 14, 0, 0, 600, 150, 500, 200, 300, "all"));//62
        prefix_data.Add(new Itemcharacter("protected", 23, 0, 0, 1250, 300, 0, 100, 200, "all"));//63
        prefix_data.Add(new Itemcharacter("secure", 35, 0, 0, 1900, 600, 0, 50, 100, "all"));//64
        prefix_data.Add(new Itemcharacter("invulnerable", 49, 0, 0, 3700, 1200, 0, 0, 50, "all"));//65

        prefix_data.Add(new Itemcharacter("odd", 5, 0, 0, 900, 100, 0, 40, 70, "all"));//66
        prefix_data.Add(new Itemcharacter("conflicted", 12, 0, 0, 2600, 200, 0, 10, 25, "all"));//67
        prefix_data.Add(new Itemcharacter("bizarre", 27, 0, 0, 8900, 300, 0, 0, 10, "all"));//68
        prefix_data.Add(new Itemcharacter("chaotic", 50, 0, 0, 30000, 400, 0, 0, 3, "all"));//69


        //suffixes
        suffix_data = new List<Itemcharacter>();
        // The blank suffix carries 14000, 4300 and 1800 weight in the three bands.
        suffix_data.Add(new Itemcharacter("<blank>", 0, 0, 0, 0, 0, 14000, 4300, 1800, "all"));
        suffix_data.Add(new Itemcharacter("of quickness", 2, 0, 0, 900, 200, 80, 50, 25, "all"));
        suffix_data.Add(new Itemcharacter("of haste", 5, 0, 0, 2000, 300, 30, 50, 50, "all"));
        suffix_data.Add(new Itemcharacter("of velocity", 10, 0, 0, 3500, 450, 0, 50, 50, "all"));
        suffix_data.Add(new Itemcharacter("of acceleration", 21, 0, 0, 5500, 600, 0, 30, 25, "all"));
        suffix_data.Add(new Itemcharacter("of speed", 32, 0, 0, 14000, 800, 0, 20, 12, "all"));
        suffix_data.Add(new Itemcharacter("of TIME", 64, 0, 0, 25000, 1200, 0, 0, 5, "all"));
        suffix_data.Add(new Itemcharacter("of cutting", 1, 0, 0, 50, 70, 200, 100, 50, "all"));
        suffix_data.Add(new Itemcharacter("of slicing", 3, 0, 0, 150, 135, 80, 80, 80, "all"));
        suffix_data.Add(new Itemcharacter("of slitting", 9, 0, 0, 400, 320, 0, 25, 25, "all"));
        suffix_data.Add(new Itemcharacter("of sharpness", 24, 0, 0, 1150, 600, 0, 6, 6, "all"));
        suffix_data.Add(new Itemcharacter("of pummeling", 2, 0, 0, 100, 100, 200, 140, 65, "all"));
        suffix_data.Add(new Itemcharacter("of stunning", 5, 0, 0, 340, 250, 80, 80, 80, "all"));
        suffix_data.Add(new Itemcharacter("of shock", 18, 0, 0, 1300, 450, 0, 40, 40, "all"));
        suffix_data.Add(new Itemcharacter("of THOR", 50, 0, 0, 4200, 1100, 0, 0, 15, "all"));
        // Stoning and MEDUSA have weight 0 in every band and are reached only when specs.suf names
        // them.
        suffix_data.Add(new Itemcharacter("of stoning", 24, 0, 0, 5800, 500, 0, 0, 0, "evil"));
        suffix_data.Add(new Itemcharacter("of MEDUSA", 99, 0, 0, 26000, 1500, 0, 0, 0, "evil"));

        suffix_data.Add(new Itemcharacter("of blood", 14, 0, 0, 1300, 250, 0, 60, 100, "evil"));
        suffix_data.Add(new Itemcharacter("of leeches", 25, 0, 0, 4100, 650, 0, 25, 40, "evil"));
        suffix_data.Add(new Itemcharacter("of vampires", 52, 0, 0, 7700, 1100, 0, 0, 12, "evil"));
        suffix_data.Add(new Itemcharacter("of the PIT", 105, 0, 0, 18000, 1600, 0, 0, 2, "evil"));

        suffix_data.Add(new Itemcharacter("of demons", 17, 0, 0, 2900, 400, 0, 25, 80, "evil"));
        suffix_data.Add(new Itemcharacter("of archdemons", 41, 0, 0, 6000, 1200, 0, 0, 100, "evil"));
        suffix_data.Add(new Itemcharacter("of the SOULSUCKER", 106, 0, 0, 18000, 1600, 0, 0, 5, "evil"));

        suffix_data.Add(new Itemcharacter("of fortitude", 4, 0, 0, 500, 30, 500, 300, 200, "all"));
        suffix_data.Add(new Itemcharacter("of strength", 10, 0, 0, 1640, 75, 0, 200, 100, "all"));
        suffix_data.Add(new Itemcharacter("of power", 17, 0, 0, 5200, 180, 0, 30, 50, "all"));
        suffix_data.Add(new Itemcharacter("of vigor", 27, 0, 0, 11000, 360, 0, 20, 25, "all"));
        suffix_data.Add(new Itemcharacter("of GIANTS", 45, 0, 0, 23000, 680, 0, 0, 12, "all"));

        suffix_data.Add(new Itemcharacter("of adroitness", 3, 0, 0, 380, 25, 500, 300, 200, "all"));
        suffix_data.Add(new Itemcharacter("of agility", 5, 0, 0, 750, 50, 0, 200, 110, "all"));
        suffix_data.Add(new Itemcharacter("of accuracy", 8, 0, 0, 1550, 120, 0, 120, 60, "all"));
        suffix_data.Add(new Itemcharacter("of dexterity", 14, 0, 0, 3300, 250, 0, 80, 35, "all"));
        suffix_data.Add(new Itemcharacter("of legerdemain", 24, 0, 0, 7200, 500, 0, 50, 20, "all"));
        suffix_data.Add(new Itemcharacter("of perfection", 38, 0, 0, 13400, 800, 0, 20, 12, "all"));
        suffix_data.Add(new Itemcharacter("of SKILL", 60, 0, 0, 26300, 1500, 0, 0, 6, "all"));

        // Good suffixes, 36 to 44, clash with evil specs or evil item types.
        suffix_data.Add(new Itemcharacter("of lustration", 2, 0, 0, 100, 20, 600, 300, 150, "good"));
        suffix_data.Add(new Itemcharacter("of consecration", 4, 0, 0, 240, 45, 200, 200, 120, "good"));
        suffix_data.Add(new Itemcharacter("of sanctuary", 7, 0, 0, 380, 70, 60, 100, 100, "good"));
        suffix_data.Add(new Itemcharacter("of faith", 13, 0, 0, 650, 100, 0, 75, 80, "good"));
        suffix_data.Add(new Itemcharacter("of holiness", 19, 0, 0, 1500, 150, 0, 50, 60, "good"));
        suffix_data.Add(new Itemcharacter("of purity", 27, 0, 0, 2400, 240, 0, 30, 40, "good"));
        suffix_data.Add(new Itemcharacter("of angels", 37, 0, 0, 4800, 400, 0, 15, 20, "good"));
        suffix_data.Add(new Itemcharacter("of archangels", 48, 0, 0, 7200, 650, 0, 0, 10, "good"));
        suffix_data.Add(new Itemcharacter("of the HEAVENS", 80, 0, 0, 13000, 1000, 0, 0, 5, "good"));

        suffix_data.Add(new Itemcharacter("of shadow", 10, 0, 0, 500, 450, 0, 150, 100, "evil"));
        suffix_data.Add(new Itemcharacter("of the dark", 20, 0, 0, 1200, 750, 0, 50, 50, "evil"));
        suffix_data.Add(new Itemcharacter("of fatality", 33, 0, 0, 2800, 1200, 0, 15, 25, "evil"));
        suffix_data.Add(new Itemcharacter("of killing", 60, 0, 0, 4500, 1750, 0, 0, 10, "evil"));
        suffix_data.Add(new Itemcharacter("of DEATH", 100, 0, 0, 6000, 2500, 0, 0, 3, "evil"));

        suffix_data.Add(new Itemcharacter("of scholarship", 1, 0, 0, 100, 100, 250, 250, 200, "all"));
        suffix_data.Add(new Itemcharacter("of energy", 3, 0, 0, 340, 200, 60, 140, 120, "all"));
        suffix_data.Add(new Itemcharacter("of magic", 9, 0, 0, 900, 350, 0, 80, 60, "all"));
        suffix_data.Add(new Itemcharacter("of sorcery", 18, 0, 0, 1500, 550, 0, 35, 30, "all"));
        suffix_data.Add(new Itemcharacter("of wizardry", 35, 0, 0, 3800, 750, 0, 10, 15, "all"));
        suffix_data.Add(new Itemcharacter("of lore", 65, 0, 0, 7000, 1100, 0, 0, 10, "all"));
        suffix_data.Add(new Itemcharacter("of the WYRM", 120, 0, 0, 14000, 2000, 0, 0, 3, "all"));

        suffix_data.Add(new Itemcharacter("of vitality", 4, 0, 0, 250, 300, 150, 150, 150, "all"));
        suffix_data.Add(new Itemcharacter("of health", 9, 0, 0, 1500, 500, 0, 50, 70, "all"));
        suffix_data.Add(new Itemcharacter("of regeneration", 20, 0, 0, 4000, 750, 0, 10, 15, "all"));
        suffix_data.Add(new Itemcharacter("of LIFE", 44, 0, 0, 12000, 1300, 0, 0, 2, "all"));

        suffix_data.Add(new Itemcharacter("of cover", 2, 0, 0, 50, 30, 400, 200, 150, "all"));
        suffix_data.Add(new Itemcharacter("of shelter", 4, 0, 0, 120, 60, 100, 100, 100, "all"));
        suffix_data.Add(new Itemcharacter("of guarding", 8, 0, 0, 280, 120, 0, 60, 50, "all"));
        suffix_data.Add(new Itemcharacter("of absorption", 14, 0, 0, 700, 240, 0, 35, 25, "all"));
        suffix_data.Add(new Itemcharacter("of protection", 23, 0, 0, 1600, 480, 0, 15, 15, "all"));
        suffix_data.Add(new Itemcharacter("of SAFETY", 47, 0, 0, 4000, 780, 0, 0, 5, "all"));

        suffix_data.Add(new Itemcharacter("of repelling", 12, 0, 0, 2200, 200, 0, 75, 120, "all"));
        suffix_data.Add(new Itemcharacter("of resistance", 46, 0, 0, 14000, 200, 0, 35, 60, "all"));
        suffix_data.Add(new Itemcharacter("of immunity", 150, 0, 0, 99999, 200, 0, 0, 5, "all"));

        suffix_data.Add(new Itemcharacter("of alertness", 2, 0, 0, 100, 80, 250, 100, 100, "all"));
        suffix_data.Add(new Itemcharacter("of control", 7, 0, 0, 900, 220, 0, 75, 75, "all"));

        // Suffixes 72 to 77 have no low or mid weight, so they are only drawn above 50000 gold or
        // when named.
        suffix_data.Add(new Itemcharacter("of VAR", 35, 0, 0, 5600, 1000, 0, 0, 25, "good"));
        suffix_data.Add(new Itemcharacter("of the ONE", 35, 0, 0, 8000, 1000, 0, 0, 25, "evil"));
        suffix_data.Add(new Itemcharacter("of the EARTH", 35, 0, 0, 3900, 1000, 0, 0, 25, "all"));
        suffix_data.Add(new Itemcharacter("of XARAM", 35, 0, 0, 7500, 1000, 0, 0, 35, "all"));
        suffix_data.Add(new Itemcharacter("of the LIGHT", 35, 0, 0, 5600, 1000, 0, 0, 25, "good"));
        suffix_data.Add(new Itemcharacter("of ZOMOK", 35, 0, 0, 5600, 1000, 0, 0, 20, "evil"));

        statictotalitemsuffixraritylow = 0;
        statictotalitemsuffixraritymid = 0;
        statictotalitemsuffixrarityhigh = 0;
        suffix_easy_access_namelist = new List<string>();
        suf_rarities_low = new List<int>();
        suf_rarities_mid = new List<int>();
        suf_rarities_high = new List<int>();
        // Weights are summed in index order, so each total equals the sum of its weight list and
        // serves as the draw bound in conduct_one_roll_for_item.
        for (int z = suffix_data.Count, i = 0; i < z; i++)
        {
            statictotalitemsuffixraritylow += suffix_data[i].rar_low;
            statictotalitemsuffixraritymid += suffix_data[i].rar_mid;
            statictotalitemsuffixrarityhigh += suffix_data[i].rar_high;

            suf_rarities_low.Add(suffix_data[i].rar_low);
            suf_rarities_mid.Add(suffix_data[i].rar_mid);
            suf_rarities_high.Add(suffix_data[i].rar_high);
            // The name list shares index order with the table, which lets a name-to-index lookup
            // stand in for a table search.
            suffix_easy_access_namelist.Add(suffix_data[i].char_name);
        }

        statictotalitemprefixraritylow = 0;
        statictotalitemprefixraritymid = 0;
        statictotalitemprefixrarityhigh = 0;
        prefix_easy_access_namelist = new List<string>();
        pre_rarities_low = new List<int>();
        pre_rarities_mid = new List<int>();
        pre_rarities_high = new List<int>();
        for (int z = prefix_data.Count, i = 0; i < z; i++)
        {
            statictotalitemprefixraritylow += prefix_data[i].rar_low;
            statictotalitemprefixraritymid += prefix_data[i].rar_mid;
            statictotalitemprefixrarityhigh += prefix_data[i].rar_high;

            pre_rarities_low.Add(prefix_data[i].rar_low);
            pre_rarities_mid.Add(prefix_data[i].rar_mid);
            pre_rarities_high.Add(prefix_data[i].rar_high);

            prefix_easy_access_namelist.Add(prefix_data[i].char_name);
        }



        statictotalitemcondraritylow = 0;
        statictotalitemcondraritymid = 0;
        statictotalitemcondrarityhigh = 0;
        cond_easy_access_namelist = new List<string>();
        cond_rarities_low = new List<int>();
        cond_rarities_mid = new List<int>();
        cond_rarities_high = new List<int>();
        for (int z = cond_data.Count, i = 0; i < z; i++)
        {
            statictotalitemcondraritylow += cond_data[i].rar_low;
            statictotalitemcondraritymid += cond_data[i].rar_mid;
            statictotalitemcondrarityhigh += cond_data[i].rar_high;

            cond_rarities_low.Add(cond_data[i].rar_low);
            cond_rarities_mid.Add(cond_data[i].rar_mid);
            cond_rarities_high.Add(cond_data[i].rar_high);

            cond_easy_access_namelist.Add(cond_data[i].char_name);
        }
    }

    /// <summary>
    /// True when candidate equals target, or when target is a group in itemclass_lists that
    /// contains candidate. Example: ("swords", "2h blade") is true, ("2h blade", "swords") is
    /// false, and an unknown target matches only itself.
    /// </summary>
    public bool is_this_class_allowed(string target, string candidate)
    {
        bool pass = false;
        if (target.Equals(candidate))
        {
            pass = true; // if trying to match with a named class and it matches
        }
        else if (itemclass_lists.ContainsKey(target))
        {
            var rightlist = itemclass_lists[target];
            if (rightlist.Contains(candidate))
            {
                pass = true; // if trying to matcha  type with a group type and it matches
            }
        }
        return pass;
    }

    /// <summary>
    /// Must run before any roll, name, price or footprint lookup. It fetches item_ref from DM,
    /// builds the tables and name lists, and only then builds the group lists that copy from the
    /// tables.
    /// </summary>
    public void initiate_my_stuff()
    {
        item_ref = DM.GetComponent<ItemReferencer>();
        initiate_pre_suf_cond();
        initiate_itemclasslists();
    }

    /// <summary>
    /// Copies the params array into a new list, so each group owns its own list.
    /// </summary>
    List<string> create_list(params string[] stringlist)
    {
        List<string> todolist = new List<string>();
        foreach (string a in stringlist)
        {
            todolist.Add(a);
        }
        return todolist;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
