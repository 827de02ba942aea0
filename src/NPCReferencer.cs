/*
 * Stores NPC records per map as a list of lists, with the map id as outer index and the NPC id as
 * inner index. It answers size and lookup queries against that table with bounds checks that log,
 * instead of throwing, for ids past the end. It also builds a guild table keyed by class id, where
 * each entry bundles join text, a quest, an insignia and lists of skill and spell gains. The NPC
 * queries only find data once NPC_data_by_map has been filled. guild_data is populated by
 * initiate_guild_data, and each run rebuilds it from scratch. The class is partial, so its other
 * members sit alongside these.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;
using System;

public partial class NPCReferencer : MonoBehaviour
{

    /// <summary>
    /// Fallback returned by give_NPC when an id pair misses the table; nothing in this file assigns
    /// it, so callers receive whatever this field holds at that moment.
    /// </summary>
    NPCclass dummy;

    /// <summary>
    /// Two-level table read as NPC_data_by_map[map][npc]; a map id is accepted by the checks below
    /// when it is below the outer Count.
    /// </summary>
    [HideInInspector]
    List<List<NPCclass>> NPC_data_by_map = new List<List<NPCclass>>();

    /// <summary>
    /// Keyed by guild class id; initiate_guild_data swaps in a new dictionary, so any reference to
    /// the old instance held elsewhere no longer sees entries added by a later rebuild.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, guildclass> guild_data = new Dictionary<int,guildclass>();

    /// <summary>
    /// The addon objects are created by field initialisers when the component is constructed, one
    /// instance per component.
    /// </summary>
    NPCContentAddon NPCcontent = new NPCContentAddon();
    NPCSecondContentAddon NPCsecondcontent = new NPCSecondContentAddon();
    NPCArenaAddon NPCarenacontent = new NPCArenaAddon();

    /// <summary>
    /// Number of map slots, one more than the highest index the table can hold; a Count of 4 covers
    /// map ids 0 to 3.
    /// </summary>
    public int max_maps()
    {
        return NPC_data_by_map.Count;
    }

    /// <summary>
    /// Returns the highest valid NPC index, not the count: a map with 5 NPCs gives 4, so loops over
    /// a map should run inclusive up to the result. An empty map gives -1. A map id at or beyond
    /// the outer Count logs an error and yields 0, the same value a map with one NPC returns.
    /// </summary>
    public int max_NPCid_in_map(int cmap)
    {
        // Count > cmap is the whole existence test, so a negative cmap also passes it and the list
        // indexer below then throws ArgumentOutOfRangeException.
        if (NPC_data_by_map.Count > cmap)
        {
            return NPC_data_by_map[cmap].Count - 1;
        }
        else
        {
            Debug.LogError("mapid "+cmap+" not initiated in terms of NPC data! count is: "+NPC_data_by_map.Count);
            return 0;
        }
    }

    /// <summary>
    /// Bounds-checked fetch. Trace with 2 maps where map 1 holds 3 NPCs: (1,2) returns the record,
    /// (1,3) logs a warning and returns dummy, (2,0) logs an error and returns dummy. Negative ids
    /// pass both Count checks and throw from the list indexer instead.
    /// </summary>
    public NPCclass give_NPC(int cmap, int npcid)
    {
        // Set only when both indices fall inside the table, so the single lookup below runs only
        // on a confirmed hit and each miss logs exactly one message.
        bool giveit = false;

        if (NPC_data_by_map.Count > cmap)
        {
            if (NPC_data_by_map[cmap].Count > npcid)
            {
                giveit = true;
            }
            else
            {
                // A missing NPC inside an existing map is logged as a warning, while a missing map
                // further down is logged as an error.
                Debug.LogWarning("NPCid " + npcid + " in mapid " + cmap + " not initiated in terms of NPC data!");
            }
        }
        else
        {
            Debug.LogError("mapid " + cmap + " not initiated in terms of NPC data!");
        }

        if (giveit)
        {
            return NPC_data_by_map[cmap][npcid];
        }
        else
        {
            return dummy;
        }
    }

    /// <summary>
    /// Fills guild_data with one guildclass per guild, each stored under a key equal to its own
    /// classid, 9 through 21 with no gaps. Any field a guild leaves unset keeps guildclass's
    /// default: geomancer and warlock never set no_quest_needed_if_chapter3, and warlock and bard
    /// never set quest_drawnmap_given.
    /// </summary>
    void initiate_guild_data()
    {
        // A new dictionary rather than Clear, so every call starts empty and drops entries from
        // any earlier run before the thirteen assignments below.
        guild_data = new Dictionary<int, guildclass>();

        guildclass warrior = new guildclass();
        // The ids passed to create_intlist fill classes_that_can_change; one id may be listed by
        // several guilds, e.g. 0 appears for warrior, knight, samurai and bard.
        warrior.classes_that_can_change = create_intlist(0,1,2);
        // classid must match the dictionary key written at the end of this block, both 9 here;
        // keep the two in step when adding or renumbering a guild.
        warrior.classid = 9;
        warrior.no_quest_needed_if_chapter3 = true;
        warrior.guildheader = "GUILD OF WARRIORS";
        warrior.guildinfotext = "As a warrior, you will retain a broad spectrum of weapon and armor options: using shields, or two-handed weapons, or even ranged weapons.  You can focus on fast and light combat, or heavy armor and defensive skill buffs.  The choice for those who like choices.";
        warrior.quest_drawnmap_given = 1;
        // Across the thirteen guilds guildquest_picid takes every value from 0 to 12 exactly once,
        // so a new guild would use 13 to keep the values distinct.
        warrior.guildquest_picid = 0;
        warrior.questname = "ice demon";
        warrior.questinfotext = "Find and defeat an ice demon in the white forest in the icy valley <see map>.";
        // Each insignia is built from the guild name, a 0 and a series of boost_wish entries;
        // every guild that sets insignia_given here ends that series with an any_small wish, and
        // bard sets none.
        warrior.insignia_given = new Insignialootclass("warrior",0,new Insignialootclass.boost_wish(100,"skill",27,7,9),new Insignialootclass.boost_wish(100,"any_small"));
        // Both gains lists are created for every guild in this method, even when they stay empty
        // as wizard's skill gains do, so readers can iterate them without a separate check per
        // guild.
        warrior.skillgains_on_join = new List<Int2>();
        warrior.skillgains_on_join.Add(new Int2(33, 5));
        warrior.spellgains_on_join = new List<Int2>();
        // Indexer assignment overwrites silently if a key repeats, whereas Dictionary.Add would
        // throw ArgumentException on a duplicate.
        guild_data[9] = warrior;

        guildclass knight = new guildclass();
        knight.classes_that_can_change = create_intlist(0);
        knight.classid = 10;
        knight.guildheader = "GUILD OF KNIGHTS";
        knight.no_quest_needed_if_chapter3 = true;
        knight.guildinfotext = "As a knight, you will most always fight with a 2-handed blade, but you can also be an expert with a shield and one-handed blade or blunt weapons. You know powerful defensive and offensive skills at proficiency levels others may never reach, or tactical skills like KNIGHTLY GRIP, OATH OF PROTECTION or RALLY.";
        knight.quest_drawnmap_given = 3;
        knight.guildquest_picid = 2;
        knight.questname = "dragon";
        knight.questinfotext = "Slay a MATURE dragon (not young, not too powerful), and make sure not to venture too far into the dragons' den. <see map to find it>.";
        knight.insignia_given = new Insignialootclass("knight", 0, new Insignialootclass.boost_wish(100, "skill", 3, 12, 14), new Insignialootclass.boost_wish(100, "any_small"));
        knight.skillgains_on_join = new List<Int2>();
        knight.skillgains_on_join.Add(new Int2(26, 3));
        knight.skillgains_on_join.Add(new Int2(48, 3));
        knight.skillgains_on_join.Add(new Int2(55, 20));
        knight.skillgains_on_join.Add(new Int2(46, 30));
        knight.spellgains_on_join = new List<Int2>();
        guild_data[10] = knight;

        guildclass samurai = new guildclass();
        samurai.classes_that_can_change = create_intlist(0,5);
        samurai.classid = 11;
        samurai.no_quest_needed_if_chapter3 = true;
        samurai.guildheader = "GUILD OF SAMURAI";
        samurai.guildinfotext = "As a samurai, you will combine the skills of war (harden up, certain 2-handed blades) with the skills of  combat tactics (shadow shift, determination, nimble, no escape). And a samurai never dishonours his master by fleeing from a battle.";
        // Samurai stores -1 here, as do berserker, marksman, assassin, exorcist and geomancer; the
        // other values set in this method are 1, 3, 4 and 2, with wizard and archmage both using
        // 2.
        samurai.quest_drawnmap_given = -1;
        samurai.guildquest_picid = 5;
        samurai.questname = "Ryld";
        samurai.questinfotext = "Put Ryld the dark knight in its place, who has betrayed Lord Aldrich and taken the river city in the south with his mercenaries. The confrontation would be dangerous, but you have to uphold the honor of your master.";
        samurai.insignia_given = new Insignialootclass("samurai", 0, new Insignialootclass.boost_wish(100, "skill", 3, 12, 14),new Insignialootclass.boost_wish(100, "skill", 13, 6, 8), new Insignialootclass.boost_wish(100, "any_small"));
        samurai.skillgains_on_join = new List<Int2>();
        samurai.skillgains_on_join.Add(new Int2(14,10));
        samurai.spellgains_on_join = new List<Int2>();
        // Samurai is the only guild in this table that sets item_given to true and the only one
        // that fills itemspecs; bard sets it false explicitly, and the rest keep the default.
        samurai.item_given = true;
        samurai.itemspecs = new Lootclass(22,"2h blade", "any", "masterwork", "<blank>", "<blank>", "all", 425, 5300, 2);
        guild_data[11] = samurai;

        guildclass berserker = new guildclass();
        berserker.classes_that_can_change = create_intlist(1);
        berserker.classid = 12;
        berserker.guildheader = "GUILD OF BERSERKERS";
        berserker.no_quest_needed_if_chapter3 = true;
        berserker.guildinfotext = "As a berserker, you will be able to reach far greater proficiency in the true forms of combat: delivering devastating blows with two-handed weapons and bashing and rage skills, while using your will to withstand your opponent's might.  The ultimate goal for any serious brawler.";
        berserker.quest_drawnmap_given = -1;
        berserker.guildquest_picid = 6;
        berserker.questname = "Kratos";
        berserker.questinfotext = "Defeat Kratos the evil spirit of the mountain.  He is tough as metal, hurls lightning and is near immune to many types of attacks.";
        berserker.insignia_given = new Insignialootclass("berserker", 0, new Insignialootclass.boost_wish(100, "skill", 19, 5, 7), new Insignialootclass.boost_wish(100, "any_small"));
        berserker.skillgains_on_join = new List<Int2>();
        berserker.skillgains_on_join.Add(new Int2(34, 10));
        berserker.spellgains_on_join = new List<Int2>();
        guild_data[12] = berserker;

        guildclass marksman = new guildclass();
        marksman.classes_that_can_change = create_intlist(2,3);
        marksman.classid = 13;
        marksman.guildheader = "GUILD OF MARKSMEN";
        marksman.no_quest_needed_if_chapter3 = true;
        marksman.guildinfotext = "As a marksman, you become so devoted to the art of ranged weapons that you surpass the skill level of any other class, launching powerful attacks with supreme precision.  A very specialised profession, but with a clear advantage in certain situations.";
        marksman.quest_drawnmap_given = -1;
        marksman.guildquest_picid = 7;
        marksman.questname = "Deluon";
        marksman.questinfotext = "Defeat Deluon the evil tree spirit, south west of the forest.";
        marksman.insignia_given = new Insignialootclass("marksman", 0, new Insignialootclass.boost_wish(100, "skill", 8, 10, 12), new Insignialootclass.boost_wish(100, "any_small"));
        marksman.skillgains_on_join = new List<Int2>();
        marksman.skillgains_on_join.Add(new Int2(8, 10));
        marksman.skillgains_on_join.Add(new Int2(50, 5));
        marksman.spellgains_on_join = new List<Int2>();
        guild_data[13] = marksman;

        guildclass assassin = new guildclass();
        assassin.classes_that_can_change = create_intlist(4);
        assassin.classid = 14;
        assassin.guildheader = "GUILD OF ASSASSINS";
        assassin.no_quest_needed_if_chapter3 = true;
        assassin.guildinfotext = "As an assassin, you progress to unique capabilities relating to deadliness and stealth: critical hits, poisoned attacks shadow shift teleportation, boosting flanking bonusses while negating the ones targetting you. Also keeping up the common thievery trades like picking locks.";
        assassin.quest_drawnmap_given = -1;
        assassin.guildquest_picid = 4;
        assassin.questname = "kill score";
        // The quest text ends in two newline characters, so anything appended to it when displayed
        // starts after a blank line.
        assassin.questinfotext = "Kill at least one each from 60 different types of opponents.\n\n";
        assassin.insignia_given = new Insignialootclass("assassin", 0, new Insignialootclass.boost_wish(100, "skill", 38, 10, 12), new Insignialootclass.boost_wish(100, "any_small"));
        assassin.skillgains_on_join = new List<Int2>();
        assassin.skillgains_on_join.Add(new Int2(38, 5));
        assassin.skillgains_on_join.Add(new Int2(14, 5));
        assassin.spellgains_on_join = new List<Int2>();
        guild_data[14] = assassin;

        guildclass priest = new guildclass();
        priest.classes_that_can_change = create_intlist(5,6);
        priest.classid = 15;
        priest.no_quest_needed_if_chapter3 = true;
        priest.guildheader = "GUILD OF PRIESTS";
        priest.guildinfotext = "As a priest, you devote yourself to be aiding those in need. You provide healing and even revive the dead, but also holy support for the fighting companions. When you become a priest you get a massive boost to divine empowerment, making healing effects MUCH stronger.";
        priest.quest_drawnmap_given = 4;
        priest.guildquest_picid = 3;
        priest.questname = "retrieve book";
        priest.questinfotext = "Retrieve the FIRE BALL spellbook from the ember orc king. His cave can be visually distinguished from the others as he tends to put up skulls at the entrance. <check map>";
        priest.insignia_given = new Insignialootclass("priest", 0, new Insignialootclass.boost_wish(100, "spell", 47, 6, 8), new Insignialootclass.boost_wish(100, "any_small"));
        priest.skillgains_on_join = new List<Int2>();
        priest.skillgains_on_join.Add(new Int2(52, 5));
        priest.skillgains_on_join.Add(new Int2(17, 3));
        priest.skillgains_on_join.Add(new Int2(37, 55));
        priest.spellgains_on_join = new List<Int2>();
        priest.spellgains_on_join.Add(new Int2(47, 5));
        priest.spellgains_on_join.Add(new Int2(48,5));
        priest.spellgains_on_join.Add(new Int2(49,5));
        guild_data[15] = priest;

        guildclass exorcist = new guildclass();
        exorcist.classes_that_can_change = create_intlist(5,6);
        exorcist.classid = 16;
        exorcist.guildheader = "GUILD OF EXORCISTS";
        exorcist.no_quest_needed_if_chapter3 = true;
        exorcist.guildinfotext = "As an exorcist, you are destined to fight the forces of evil using specialised magic, skills and also directly with weapons.";
        exorcist.quest_drawnmap_given = -1;
        exorcist.guildquest_picid = 9;
        exorcist.questname = "ghouls";
        exorcist.questinfotext = "Defeat 10 ghouls in the battlefields below the church.";
        exorcist.insignia_given = new Insignialootclass("exorcist", 0, new Insignialootclass.boost_wish(100, "skill", 18, 6, 8), new Insignialootclass.boost_wish(100, "any_small"));
        exorcist.skillgains_on_join = new List<Int2>();
        exorcist.skillgains_on_join.Add(new Int2(18, 5));
        exorcist.spellgains_on_join = new List<Int2>();
        exorcist.spellgains_on_join.Add(new Int2(21, 5));
        exorcist.spellgains_on_join.Add(new Int2(22, 5));
        guild_data[16] = exorcist;

        guildclass geomancer = new guildclass();
        // Geomancer accepts a single source id, 8, which warlock's list also contains.
        geomancer.classes_that_can_change = create_intlist(8);
        geomancer.classid = 17;
        geomancer.guildheader = "GUILD OF GEOMANCERS";
        geomancer.guildinfotext = "As a geomancer, you have access to a wide range of elemental powers, and unlike druids you can reach significant levels of magic lore to enhance your knowledge via spellbooks.";
        geomancer.quest_drawnmap_given = -1;
        geomancer.guildquest_picid = 8;
        geomancer.questname = "blessings";
        geomancer.questinfotext = "Find at least 6 stone monuments across the lands and invoke their blessing by looking at their carvings.";
        geomancer.insignia_given = new Insignialootclass("geomancer", 0, new Insignialootclass.boost_wish(100, "spell", 16, 3, 5), new Insignialootclass.boost_wish(100, "spell", 38, 3, 5), new Insignialootclass.boost_wish(100, "any_small"));
        geomancer.skillgains_on_join = new List<Int2>();
        geomancer.skillgains_on_join.Add(new Int2(21, 5));
        geomancer.spellgains_on_join = new List<Int2>();
        geomancer.spellgains_on_join.Add(new Int2(19, 3));
        geomancer.spellgains_on_join.Add(new Int2(8, 3));
        geomancer.spellgains_on_join.Add(new Int2(42, 5));
        guild_data[17] = geomancer;

        guildclass wizard = new guildclass();
        wizard.classes_that_can_change = create_intlist(7);
        wizard.classid = 18;
        wizard.no_quest_needed_if_chapter3 = true;
        wizard.guildheader = "GUILD OF WIZARDS";
        wizard.guildinfotext = "As a wizard, you will focus almost entirely on magic lore and passive as well as aggressive spells that aid you in your quest for ever greater knowledge.  A wizard can wield a potent staff, however does not really entertain any form of physical combat, nor does he try to wear significant armor.";
        wizard.quest_drawnmap_given = 2;
        wizard.guildquest_picid = 1;
        wizard.questname = "master floaters";
        wizard.questinfotext = "Find and defeat three master floaters deep in their abyss <see map>.";
        wizard.insignia_given = new Insignialootclass("wizard", 0, new Insignialootclass.boost_wish(100, "spell", 34, 7, 9), new Insignialootclass.boost_wish(100, "any_small"));
        wizard.skillgains_on_join = new List<Int2>();
        wizard.spellgains_on_join = new List<Int2>();
        wizard.spellgains_on_join.Add(new Int2(17, 4));
        wizard.spellgains_on_join.Add(new Int2(34, 3));
        wizard.spellgains_on_join.Add(new Int2(57, 3));
        guild_data[18] = wizard;

        guildclass warlock = new guildclass();
        // Warlock accepts 17 and 18, the geomancer and wizard classids defined in this method, so
        // this guild can be reached from another guild's class as well as from a base id.
        warlock.classes_that_can_change = create_intlist(7, 8, 17, 18);
        warlock.classid = 19;
        warlock.guildheader = "GUILD OF WARLOCKS";
        warlock.guildinfotext = "As a warlock, you have a combined interest in even the darkest magical arts, and some combat abilities.  A warlock can wield most single handed swords, however similar to wizards does not really entertain the idea of heavy armor.";
        warlock.guildquest_picid = 10;
        warlock.questname = "them critters";
        warlock.questinfotext = "Complete the third challenge in the sandy isles warlock arena.";
        warlock.insignia_given = new Insignialootclass("warlock", 0, new Insignialootclass.boost_wish(100, "spell", 62, 7, 9), new Insignialootclass.boost_wish(100, "any_small"));
        warlock.skillgains_on_join = new List<Int2>();
        warlock.spellgains_on_join = new List<Int2>();
        warlock.spellgains_on_join.Add(new Int2(62, 4));
        warlock.spellgains_on_join.Add(new Int2(61, 6));
        guild_data[19] = warlock;

        guildclass bard = new guildclass();
        // Bard lists every id from 0 to 8 inclusive, nine in all, the widest set in this table.
        bard.classes_that_can_change = create_intlist(0, 1, 2, 3, 4, 5, 6, 7, 8);
        bard.classid = 20;
        bard.no_quest_needed_if_chapter3 = true;
        bard.guildheader = "GUILD OF BARDS";
        bard.guildinfotext = "As a bard, others will think you are not serious enough about your adventures. They might challenge your playfulness, and lament that you are too smart for your own good. You don't follow the established careers, you know a bit of everything but nothing really well. And they are right. But then ... only a bard can learn to use the powers contained in mystical instruments.";
        bard.guildquest_picid = 12;
        bard.questname = "pesty slimes";
        bard.questinfotext = "Get rid of three pestilent slimes in the castle depths.";
        // Set false explicitly, unlike the other guilds that do not give an item and simply leave
        // the field untouched.
        bard.item_given = false;
        bard.skillgains_on_join = new List<Int2>();
        bard.skillgains_on_join.Add(new Int2(64, 24));
        bard.skillgains_on_join.Add(new Int2(74, 10));
        bard.skillgains_on_join.Add(new Int2(75, 10));
        bard.skillgains_on_join.Add(new Int2(76, 10));
        bard.skillgains_on_join.Add(new Int2(77, 10));
        bard.skillgains_on_join.Add(new Int2(78, 2));
        bard.skillgains_on_join.Add(new Int2(79, 10));
        bard.spellgains_on_join = new List<Int2>();
        guild_data[20] = bard;

        guildclass archmage = new guildclass();
        // Archmage accepts 7 and the wizard classid 18, so a character already in the wizard guild
        // can move on to this one.
        archmage.classes_that_can_change = create_intlist(7, 18);
        archmage.classid = 21;
        archmage.guildheader = "GUILD OF ARCHMAGES";
        archmage.guildinfotext = "As an archmage, you take interest in the most powerful and rare spells. The only magical areas you do not specialise in are the priest and some of the geomancer spells. An archmage avoids physical combat, and does not wear significant physical armor.";
        archmage.quest_drawnmap_given = 2;
        archmage.guildquest_picid = 11;
        archmage.questname = "prove yourself worthy";
        archmage.questinfotext = "Prove yourself worthy to the archmage guild in the fight against the chaos lord, by dealing with all power nodes.";
        archmage.insignia_given = new Insignialootclass("archmage", 0, new Insignialootclass.boost_wish(100, "spell", 52, 7, 9), new Insignialootclass.boost_wish(100, "any_small"));
        archmage.skillgains_on_join = new List<Int2>();
        archmage.spellgains_on_join = new List<Int2>();
        archmage.spellgains_on_join.Add(new Int2(52, 5));
        // Last entry; guild_data now holds thirteen guilds keyed 9 to 21, each key equal to that
        // guild's classid.
        guild_data[21] = archmage;

    }

}
