/*
 * Builds insignia items, a kind of item whose main effect is a list of skill and spell boosts,
 * from an Insignialootclass spec. create_insignia picks the item type through insignia_itemid_for
 * and copies a bard instrument's built-in songs from base_instrument_powers. It then rolls each
 * boost wish: skill and spell wishes stack onto any existing entry through what_is_boost, while
 * "other" wishes go to add_other_boost and raise plain stats. The price and display text are
 * derived last from the finished item, so they reflect every roll. initiate_my_stuff must run
 * first, since it fetches the referencers from DM and fills the two lookup tables that every
 * creation reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class InsigniaCreator : MonoBehaviour
{
    /// <summary>
    /// Holder of the ItemReferencer, SkillReferencer, SpellReferencer, Gamedata and ItemCreator
    /// components this class fetches.
    /// </summary>
    public GameObject DM;
    ItemReferencer item_ref;
    SkillReferencer skill_ref;
    SpellReferencer spell_ref;
    Gamedata game_data;

    //the songs an instrument plays on its own, by item id
    Dictionary<int, List<Itemclass.insignia_boosts>> base_instrument_powers;
    //the small extra effects of "any_small", "any_med" and "any_big" boost wishes
    List<string> other_boost_types;

    /// <summary>
    /// Returns an unidentified, uncursed insignia. With all_boosts_at_max set, every wish exists
    /// and every skill or spell wish uses its maxboost; otherwise each wish survives with
    /// chance_to_exist percent and rolls its strength between minboost and maxboost inclusive.
    /// </summary>
    public Itemclass create_insignia(Insignialootclass the_specs, bool all_boosts_at_max)
    {
        int theitemID = insignia_itemid_for(the_specs);
        Itemtypeclass itemtype = item_ref.itemtypes[theitemID];
        // A type restricted to one playerclass names it here; "any" is passed on instead, and when
        // Gamedata has no such short name, random_skillspell_for_class gets classid -1 and draws
        // from every skill or spell.
        string shortclass = itemtype.itemclassesallowed.Count == 1 ? itemtype.itemclassesallowed[0] : "any";

        Itemclass theitem = new Itemclass();
        theitem.item_ID = theitemID;
        theitem.item_class = "insignia";
        theitem.condition = "<blank>";
        theitem.prefix = "<blank>";
        theitem.suffix = "<blank>";
        theitem.identified = "NO";
        theitem.curse = -1;
        // Concatenating onto string.Empty turns a null special_name into an empty string, which
        // the name choice below treats as having no special name.
        theitem.overwritten_name = string.Empty + the_specs.special_name;

        // base_instrument_powers_bonus is added to every built-in song, e.g. a bonus of 3 gives
        // the ukulele its two songs at 13 each.
        if (base_instrument_powers.ContainsKey(theitemID) && !the_specs.base_instrument_powers_suppressed)
        {
            foreach (Itemclass.insignia_boosts ib in base_instrument_powers[theitemID])
            {
                theitem.boosts.Add(new Itemclass.insignia_boosts(ib.boost_type, ib.boost_ID, ib.boost_impact + the_specs.base_instrument_powers_bonus));
            }
        }

        foreach (Insignialootclass.boost_wish bw in the_specs.ins_boosts)
        {
            // Unity's int Random.Range excludes the upper bound, so this yields 0..99: a
            // chance_to_exist of 40 keeps the wish 40 times in 100, 100 always keeps it and 0
            // never does.
            if (!all_boosts_at_max && Random.Range(0, 100) >= bw.chance_to_exist)
            {
                continue;
            }
            if (bw.skillorspellorother.Equals("other"))
            {
                add_other_boost(theitem, bw.othertype);
            }
            else
            {
                // The +1 makes maxboost reachable, e.g. a range of 2 to 5 rolls one of 2, 3, 4 or
                // 5.
                int strength = all_boosts_at_max ? bw.maxboost : Random.Range(bw.minboost, bw.maxboost + 1);
                string skillorspell = bw.skillorspellorother;
                int theid = bw.whichone;
                // "random" flips a coin between skill and spell and clears the id so a fresh one
                // is drawn below.
                if (skillorspell.Equals("random"))
                {
                    skillorspell = (Random.Range(0, 2) == 0) ? "skill" : "spell";
                    theid = -1;
                }
                // Any negative whichone means a random skill or spell that the insignia's class
                // can learn.
                if (theid < 0)
                {
                    theid = random_skillspell_for_class(skillorspell, shortclass);
                    if (theid < 0 && skillorspell.Equals("spell")) //a class without spells gets a skill
                    {
                        skillorspell = "skill";
                        theid = random_skillspell_for_class(skillorspell, shortclass);
                    }
                }
                // what_is_boost returns the current value for this skill or spell, or 0, so wishes
                // stack: a strength of 3 on a song the instrument already plays at 10 gives 13.
                theitem.overwrite_skillspell_bonus_with(skillorspell, theid, what_is_boost(theitem, skillorspell, theid) + strength);
            }
        }

        // Only entries in boosts count here; stat extras from add_other_boost are not in that
        // list, and only the lootvalue extra reaches the price, through the last term.
        int boostsum = 0;
        foreach (Itemclass.insignia_boosts ib in theitem.boosts)
        {
            boostsum += ib.boost_impact;
        }
        // Example: an insignia type priced 250 with two songs at 10 and no lootvalue bonus costs
        // 250 + 50 * 20 = 1250.
        theitem.price = itemtype.baseprice + 50 * boostsum + 20 * theitem.what_is_bonus_to_lootvalue();
        string thename = theitem.overwritten_name.Equals(string.Empty) ? itemtype.itemname : theitem.overwritten_name;
        theitem.fullname = capfront(thename) + "\n(insignia)";
        theitem.remake_my_fulltext(itemtype.itemname, give_fulltext_for_insignia(theitemID, theitem.overwritten_name, theitem.boosts));
        return theitem;
    }

    //a small insignia for any playerclass; once the party has met The Flame (quest 9), it comes identified
    public Itemclass give_minor_insignia(bool flame_knows_it)
    {
        Itemclass theitem = create_insignia(new Insignialootclass("any", 100,
            new Insignialootclass.boost_wish(100, "random", -1, 2, 5),
            new Insignialootclass.boost_wish(40, "any_small")), false);
        // The flag changes only identification; boosts and price are already fixed.
        if (flame_knows_it)
        {
            theitem.identified = "YES";
        }
        return theitem;
    }

    /// <summary>
    /// Builds the capitalized name with "(insignia)" and one line per skill or spell boost, such as
    /// "… skill +13"; boost types other than skill and spell add no line. A null or empty
    /// overwritten_name falls back to the item type name.
    /// </summary>
    public string give_fulltext_for_insignia(int itemID, string overwritten_name, List<Itemclass.insignia_boosts> boosts)
    {
        string thename = item_ref.itemtypes[itemID].itemname;
        if (overwritten_name != null && !overwritten_name.Equals(string.Empty))
        {
            thename = overwritten_name;
        }
        string fulltext = string.Empty + capfront(thename) + "\n(insignia)";
        foreach (Itemclass.insignia_boosts ib in boosts)
        {
            if (ib.boost_type.Equals("skill"))
            {
                fulltext += "\n" + skill_ref.skills_data[ib.boost_ID].displayname_nobreak + " skill +" + ib.boost_impact;
            }
            else if (ib.boost_type.Equals("spell"))
            {
                fulltext += "\n" + spell_ref.spells_data[ib.boost_ID].displayname_nobreak + " spell +" + ib.boost_impact;
            }
        }
        return fulltext;
    }

    int insignia_itemid_for(Insignialootclass the_specs)
    {
        // A spec id of 0 or more wins outright; otherwise a random insignia type for the requested
        // playerclass is drawn.
        if (the_specs.insigniaitemID > -1)
        {
            return the_specs.insigniaitemID;
        }
        //the playerclass may come as its name ("geomancer") or short name ("ge"); "any" picks one
        string shortclass = string.Empty + the_specs.insigniaclass;
        // A full class name is mapped to its short name through the shared index of Gamedata's two
        // lists; short names and "any" pass through unchanged.
        if (game_data.names_for_playerclasses.Contains(shortclass))
        {
            shortclass = game_data.shortnames_for_playerclasses[game_data.names_for_playerclasses.IndexOf(shortclass)];
        }
        List<int> candidates = new List<int>();
        List<int> any_class_insignia = new List<int>();
        for (int i = 0; i < item_ref.itemtypes.Count; i++)
        {
            // Only insignia types with exactly one allowed class enter either list, so the
            // trinkets that keep the full class list are never drawn by this search.
            if (item_ref.itemtypes[i].itemclass.Equals("insignia") && item_ref.itemtypes[i].itemclassesallowed.Count == 1)
            {
                any_class_insignia.Add(i);
                if (item_ref.itemtypes[i].itemclassesallowed.Contains(shortclass))
                {
                    candidates.Add(i);
                }
            }
        }
        // If the class has no insignia, or is "any", the pick falls back to every single-class
        // insignia; only a named class logs the warning.
        if (candidates.Count == 0)
        {
            if (!shortclass.Equals("any"))
            {
                Debug.LogWarning("no insignia for playerclass " + the_specs.insigniaclass + ". using any.");
            }
            candidates = any_class_insignia;
        }
        return candidates[Random.Range(0, candidates.Count)];
    }

    //a skill or spell that the playerclass can learn at all
    int random_skillspell_for_class(string skillorspell, string shortclass)
    {
        // -1 when the short name is not in Gamedata's list, which switches the class filter off
        // below.
        int classid = game_data.shortnames_for_playerclasses.IndexOf(shortclass);
        List<int> candidates = new List<int>();
        if (skillorspell.Equals("skill"))
        {
            // Index 0 is skipped in both tables, and entries whose group is "none" are never
            // offered; caps is indexed like Gamedata's short names, and a value above 0 admits the
            // entry.
            for (int i = 1; i < skill_ref.skills_data.Count; i++)
            {
                List<int> caps = skill_ref.skills_data[i].maxlevel_by_playerclass;
                if (!skill_ref.skills_data[i].skillgroup.Equals("none") && (classid < 0 || caps[classid] > 0))
                {
                    candidates.Add(i);
                }
            }
        }
        else
        {
            for (int i = 1; i < spell_ref.spells_data.Count; i++)
            {
                List<int> caps = spell_ref.spells_data[i].maxlevel_by_playerclass;
                if (!spell_ref.spells_data[i].spellgroup.Equals("none") && (classid < 0 || caps[classid] > 0))
                {
                    candidates.Add(i);
                }
            }
        }
        // -1 lets create_insignia retry a spell request as a skill.
        if (candidates.Count == 0)
        {
            return -1;
        }
        return candidates[Random.Range(0, candidates.Count)];
    }

    int what_is_boost(Itemclass theitem, string skillorspell, int theid)
    {
        foreach (Itemclass.insignia_boosts ib in theitem.boosts)
        {
            if (ib.boost_type.Equals(skillorspell) && ib.boost_ID == theid)
            {
                return ib.boost_impact;
            }
        }
        return 0;
    }

    /// <summary>
    /// any_med doubles and any_big quadruples each increment; unknown types log a warning and act
    /// as any_small.
    /// </summary>
    void add_other_boost(Itemclass theitem, string othertype)
    {
        int factor = 1;
        if (othertype.Equals("any_med"))
        {
            factor = 2;
        }
        else if (othertype.Equals("any_big"))
        {
            factor = 4;
        }
        else if (!othertype.Equals("any_small"))
        {
            Debug.LogWarning("unknown insignia boost type: " + othertype + ". using any_small.");
        }
        // Each of the eight entries of other_boost_types is equally likely. Example: any_big on
        // "hp" adds 5 * 4 = 20, on "speed" 2 * 4 = 8.
        switch (other_boost_types[Random.Range(0, other_boost_types.Count)])
        {
            case "str": theitem.str_plus += factor; break;
            case "dex": theitem.dex_plus += factor; break;
            case "speed": theitem.speed_plus += 2 * factor; break;
            case "hp": theitem.hp_boost += 5 * factor; break;
            case "sp": theitem.sp_boost += 5 * factor; break;
            case "evade": theitem.evade_plus += 3 * factor; break;
            case "resist": theitem.res_magic += 5 * factor; break;
            // lootvalue has no plain field here, so the current bonus is read back and rewritten
            // with 3 * factor more.
            case "lootvalue": theitem.overwrite_lootvalue_bonus_with(theitem.what_is_bonus_to_lootvalue() + 3 * factor); break;
        }
    }

    string capfront(string before)
    {
        return DM.GetComponent<ItemCreator>().capfront(before);
    }

    /// <summary>
    /// The keys are the item ids of the bard instruments in ItemReferencer.data, ukulele 360
    /// through bagpipes 381, so those ids must stay in place; the numbers passed to
    /// create_boostlist are skill ids.
    /// </summary>
    void initiate_instrument_powers()
    {
        base_instrument_powers = new Dictionary<int, List<Itemclass.insignia_boosts>>();
        base_instrument_powers[360] = create_boostlist(84, 91); //ukulele: prayer, healing
        base_instrument_powers[367] = create_boostlist(85, 97); //flute: sleep, hypnosis
        base_instrument_powers[368] = create_boostlist(83, 87); //drum: valor, thunderclap
        base_instrument_powers[369] = create_boostlist(83, 95); //trumpet: valor, shield
        base_instrument_powers[380] = create_boostlist(86, 94); //harp: snakes, fortune
        base_instrument_powers[381] = create_boostlist(82, 93); //bagpipes: cascade, disruption
        other_boost_types = new List<string>() { "str", "dex", "speed", "hp", "sp", "evade", "resist", "lootvalue" };
    }

    List<Itemclass.insignia_boosts> create_boostlist(params int[] songs)
    {
        List<Itemclass.insignia_boosts> boostlist = new List<Itemclass.insignia_boosts>();
        foreach (int song in songs)
        {
            // Each song starts at impact 10, before create_insignia adds
            // base_instrument_powers_bonus.
            boostlist.Add(new Itemclass.insignia_boosts("skill", song, 10));
        }
        return boostlist;
    }

    /// <summary>
    /// Must run before any create or fulltext call; the references and both tables stay null until
    /// then.
    /// </summary>
    public void initiate_my_stuff()
    {
        item_ref = DM.GetComponent<ItemReferencer>();
        skill_ref = DM.GetComponent<SkillReferencer>();
        spell_ref = DM.GetComponent<SpellReferencer>();
        game_data = DM.GetComponent<Gamedata>();
        initiate_instrument_powers();
    }
}
