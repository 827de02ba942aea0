/*
 * Builds four non-player characters for map 94, one per method, and returns each as a freshly made
 * NPCclass. Each NPC gets a display name, a portrait id, a leader number, dialogue topics and, for
 * some, a shop, an enhancer or a trainer entry. Every method writes into the shared theNPC member
 * instead of a local, and three of them also write topics through the shared newtopic member. The
 * returned object is therefore the one left in theNPC until the next give_ call replaces it, so
 * two of these calls must not run interleaved. Dialogue is a list of tagged topics, and each topic
 * names its follow-up tags through paired flow-on lists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class NPCSecondContentAddon {

    /// <summary>
    /// Gavyan sets up a shop with very high sale prices, an identify service, a tagged dialogue
    /// chain and the only trainer entry among the four NPCs.
    /// </summary>
    public NPCclass give_map94_NPC1 ()
    {
        // A new NPCclass is assigned before any field is set, so nothing from the previous give_
        // call carries over into this NPC.
        theNPC = new NPCclass ();
        theNPC.displayname = "Gavyan";
        theNPC.appearance_if_never_spoken_to = "a short man";
        theNPC.NPCpicid = 34;
        theNPC.happinessdisplayed = 3;
        // NPC1 and NPC2 share leader 4, while NPC3 and NPC4 share leader 7.
        theNPC.following_which_leader = 4;
        theNPC.shop_specs = new NPCclass.shopstats ();
        theNPC.shop_specs.shop_active = true;
        // Copies the portrait id, so the shop uses the same picture number (34) as the NPC; NPC3's
        // enhancer sets its own picid instead.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "The Loot Locker";
        theNPC.shop_specs.description = "This man collects very rare items, and always has some for sale.  At very steep prices.";
        // Gavyan uses 70 here against 600 for Crumpit's shop, and a stock size of 61 against
        // Crumpit's 111.
        theNPC.shop_specs.time_for_one_item_to_disappear = 70;
        theNPC.shop_specs.size_of_shopstock = 61;
        // The sale level of 1935 is about 84 times the general buy level of 23 (1935 / 23 ≈ 84.1).
        // Crumpit's pair is 285 and 46, about 6.2, which matches the steep prices named in this
        // shop's description.
        theNPC.shop_specs.general_sale_pricelevel = 1935;
        theNPC.shop_specs.general_buy_pricelevel = 23;
        // The three buy levels rise from junk 15 to general 23 to premium 55; Crumpit keeps the
        // same order with 16, 46 and 70.
        theNPC.shop_specs.junk_buy_pricelevel = 15;
        theNPC.shop_specs.premium_buy_pricelevel = 55;
        // Compared with id_able_itemclasses below, this list has 'insignia' and lacks 'unarmed'
        // and 'offhand'; the other sixteen entries are shared.
        theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] {
            "1h blade",
            "2h blade",
            "1h blunt",
            "2h blunt",
            "staff",
            "2h axe",
            "ranged",
            "shield",
            "armor",
            "cape",
            "helm",
            "gloves",
            "belt",
            "boots",
            "amulet",
            "ring",
            "insignia"
        });
        // Nine condition words for this shop, whereas Crumpit leaves this list empty.
        theNPC.shop_specs.premium_conditions = create_list (new string[] {
            "obsidian",
            "perfect",
            "expert",
            "divine",
            "supreme",
            "ancient",
            "masterwork",
            "mithril",
            "adamantine"
        });
        // The empty arrays still go through create_list, in the same way Crumpit sets all three
        // premium lists.
        theNPC.shop_specs.premium_prefix = create_list (new string[] { });//these three are self explanatory we hope
        theNPC.shop_specs.premium_suffix = create_list (new string[] { });
        // Each shop message carries its own leading and trailing newlines, which set the spacing
        // around it when shown.
        theNPC.shop_specs.message_out_of_money = "\nAll aboard the NOPE train.  Come back with money.";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it!\n";
        theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYeah I may as well.\n\n";
        // Gavyan's unid, cursed and to-id levels are 20, 3 and 5; Crumpit uses 15, 3 and 4.
        theNPC.shop_specs.unid_pricelevel = 20;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = create_list (new string[] {
            "1h blade",
            "2h blade",
            "1h blunt",
            "2h blunt",
            "staff",
            "2h axe",
            "ranged",
            "shield",
            "armor",
            "cape",
            "helm",
            "gloves",
            "belt",
            "boots",
            "amulet",
            "ring",
            "unarmed",
            "offhand"
        });
        //NOTE: generally for an empty column I have put "any" cos that was the way the program was coded to allow things to
        //    be random.  (notice that there is no condition)
        theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass> ();

        // The eleven variants form tiers. Melee weapons step through first numbers of 3125, 12125
        // and 32125, with second numbers of 73300, 173300 and 723300, and the last number drops
        // from 40 to 10 at the top tier. Armor follows the same pattern with numbers offset by a
        // few units.
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons", "any", "good", "random", "random",
            "all", 3125, 73300, 40));//in order these are minpower, basevalue, buy chance
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "all armor", "any", "good", "random", "random",
            "all", 3120, 73400, 40));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons", "any", "good", "random", "random",
            "all", 12125, 173300, 40));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "all armor", "any", "good", "random", "random",
            "all", 12120, 173400, 40));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "melee weapons", "any", "good", "random", "random",
            "all", 32125, 723300, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "all armor", "any", "good", "random", "random",
            "all", 32120, 723400, 10));
        // Besides the weapon and armor rows, a 'random' category row appears at quality 'good'
        // with a last number of 50, and two more appear at 'very good' with 30.
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random",
            "all", 12120, 723400, 50));
        // The 'very good' armor row reuses the top 'good' armor numbers 32120 and 723400; the last
        // two rows raise the second number to 923400.
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "all armor", "any", "very good", "random", "random",
            "all", 32120, 723400, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "very good", "random", "random",
            "all", 12120, 723400, 30));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "all armor", "any", "very good", "random", "random",
            "all", 52120, 923400, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "very good", "random", "random",
            "all", 22120, 923400, 30));

        // Topics are added in order. Both hellonew and hello flow on to job, job flows to items,
        // and items flows to loot, so the dialogue can walk from a greeting through job and items
        // to loot.
        theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hellonew";
        newtopic.category = 0;
        newtopic.displaytext = "Greed be with you.  Welcome BACK to the IMPROVED Loot Locker.  Where nothing is negotiable.";
        newtopic.flowon_topic_tags = create_list (new string[] { "job" });
        // In every topic here, the flow-on category list has the same length as its tag list. Each
        // category also equals the category of the topic carrying that tag: job is given 0 here
        // and is declared with category 0 below.
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hello";
        newtopic.category = 0;
        newtopic.displaytext = "Here we are again.  Got money or are you just gonna drool again?";
        newtopic.flowon_topic_tags = create_list (new string[] { "job" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "I collect the finest of items, and for the right price I even part with a few of them.  I do vary them from time to time as I re-arrange my collections.";
        newtopic.flowon_topic_tags = create_list (new string[] { "items" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "items";
        newtopic.category = 0;
        newtopic.displaytext = "Any interesting loot our folks come by I will buy up, refurbish and keep in my collection.  And a selection is always offered for sale to those with deep enough pockets.  ";
        newtopic.flowon_topic_tags = create_list (new string[] { "loot" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Heryt";
        // Category 3 is given to the name tags Heryt, Kratos and Lord Aldrich in every NPC of this
        // document.
        newtopic.category = 3;
        newtopic.displaytext = "He leads the pack here.  Better not to cross him.  You do not want to be in his debt.";
        // Empty flow-on lists mark a topic that leads to no further tag; loot ends Gavyan's chain
        // the same way.
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "loot";
        newtopic.category = 0;
        // The closing line points to the TRAIN button, which pairs with the trainer entry added
        // below; no other topic in the four NPCs mentions it.
        newtopic.displaytext = "I have seen so many things, I could teach you a thing or two about how to identify what something is.  Pays off big time to know yourself.  And on the spot.\n\n<click the TRAIN button below>";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        // Both not-known texts end with a trailing space and no full stop, so each reads as the
        // start of a phrase; Gavyan uses one text for both topics and persons.
        theNPC.dontknow_topic_text = "\n\nKnow next to nothing about ";
        theNPC.dontknow_person_text = "\n\nKnow next to nothing about ";

        // Quest and trainer lists are created even when they stay empty, and every method here
        // does the same.
        theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
        // This is the only trainer entry among the four NPCs.
        theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (9, false, 99, 62));
        // Gavyan leaves this at -1, as NPC2 and NPC3 do; only NPC4 sets a guild number.
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// The unnamed guard has no shop, enhancer or trainer, and only four topics. All four are built
    /// with the four-argument topic constructor, so this method never touches newtopic.
    /// </summary>
    public NPCclass give_map94_NPC2 ()
    {
        theNPC = new NPCclass ();
        // Both fields hold the same text for this guard, unlike the named NPCs.
        theNPC.displayname = "an outlaw guard";
        theNPC.appearance_if_never_spoken_to = "an outlaw guard";
        theNPC.NPCpicid = 106;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 4;

        theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();

        // Judging by the values, the four-argument form takes the tag, a category number, a flag
        // and the text. Both greetings pass true, while job and Heryt pass false, and no flow-on
        // lists are set after these calls.
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nYou look familar somehow... anyhow, Heryt says you can roam freely so be on your way.\n\n"));

        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nKeep moving.\n\n\n\n"));

        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "Guarding.  Like 'gardening' but without the risk of catching flesh-eating disease from potting mix.\n\nAnd sometimes patrolling.  Like 'pet rolling' but without the cute animals."));

        // Heryt keeps category 3, as in Gavyan's and Crumpit's topics.
        theNPC.topics.Add (new NPCclass.topic ("Heryt", 3, false, "\nBoss around here, as you probably know.\n\n"));

        // Unlike Gavyan, the guard uses two different not-known texts, one for topics and one for
        // persons.
        theNPC.dontknow_topic_text = "\nDon't know much about ";
        theNPC.dontknow_person_text = "\nNever met ";

        // The empty lists and -1 match Gavyan's closing steps, minus the trainer entry.
        theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;

        // The object returned here is the one still held in theNPC, and a later give_ call
        // reassigns theNPC without changing this returned reference.
        return theNPC;

    }

    /// <summary>
    /// Crumpit runs a heavy-weapon shop and an enhancer for axes and blunt weapons, with topics
    /// about weapons, his forge and several people.
    /// </summary>
    public NPCclass give_map94_NPC3 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Crumpit";
        theNPC.appearance_if_never_spoken_to = "a busy berserker";
        theNPC.NPCpicid = 78;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 7;

        theNPC.shop_specs = new NPCclass.shopstats ();
        theNPC.shop_specs.shop_active = true;
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        // The embedded newline splits the shop name over two lines.
        theNPC.shop_specs.displayname = "Double\nDecker";
        theNPC.shop_specs.description = "A formidable collection of any weapon that weighs a ton and deals huge damage. And he enhances axes and blunt weapons.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 600;
        theNPC.shop_specs.size_of_shopstock = 111;
        theNPC.shop_specs.general_sale_pricelevel = 285;
        theNPC.shop_specs.general_buy_pricelevel = 46;
        theNPC.shop_specs.junk_buy_pricelevel = 16;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        // The same eight classes appear below in id_able_itemclasses, so both lists cover the same
        // item classes for this shop.
        theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] { "2h blade", "1h blunt", "2h blunt", "2h axe", "armor", "helm", "belt", "boots" });
        // Crumpit sets no premium condition, prefix or suffix, so all three premium lists are
        // empty.
        theNPC.shop_specs.premium_conditions = create_list (new string[] { });
        theNPC.shop_specs.premium_prefix = create_list (new string[] { });//these three are self explanatory we hope
        theNPC.shop_specs.premium_suffix = create_list (new string[] { });
        theNPC.shop_specs.message_out_of_money = "\nDecent money for decent weapons my friend.";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou will enjoy it!\n";
        theNPC.shop_specs.message_when_identifying = "I think I found out what it is, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nDeal !\n\n";
        theNPC.shop_specs.unid_pricelevel = 15;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 4;
        theNPC.shop_specs.id_able_itemclasses = create_list (new string[] {
            "2h blade",
            "1h blunt",
            "2h blunt",
            "2h axe",
            "armor",
            "helm",
            "belt",
            "boots"
        });
        theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass> ();

        // The twelve variants are three rows each for 2h blade, 2h axe, 2h blunt and 1h blunt.
        // Within each category the last number is largest on the middle row; for example, 2h blunt
        // goes 10, 100, 10 and 1h blunt goes 5, 45, 10.
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good", "random", "random",
            "all", 3325, 13300, 2));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good", "random", "random",
            "all", 6325, 43300, 30));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good", "random", "random",
            "all", 18325, 143300, 5));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good", "random", "random",
            "all", 3325, 13300, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good", "random", "random",
            "all", 62325, 43300, 100));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h axe", "any", "good", "random", "random",
            "all", 18325, 193300, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blunt", "any", "good", "random", "random",
            "all", 3325, 13300, 10));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blunt", "any", "good", "random", "random",
            "all", 12325, 113300, 100));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blunt", "any", "good", "random", "random",
            "all", 18325, 193300, 10));
        // 1h blunt is the only one-handed class stocked here, which matches its place in
        // notjunk_itemclasses.
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blunt", "any", "good", "random", "random",
            "all", 1325, 43300, 5));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blunt", "any", "good", "random", "random",
            "all", 12325, 113300, 45));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blunt", "any", "good", "random", "random",
            "all", 28325, 173300, 10));

        // The enhancer has its own picid of 8 rather than the portrait id 78, and it carries four
        // enhancements.
        theNPC.enhance_specs = new NPCclass.enhancerstats ();
        theNPC.enhance_specs.enhancing_active = true;
        theNPC.enhance_specs.picid = 8;
        theNPC.enhance_specs.displayname = "CRUMPIT'S ANVIL";
        theNPC.enhance_specs.description = "AXES AND HAMMERS WELCOME.";
        theNPC.enhance_specs.enhancements = new System.Collections.Generic.List<NPCclass.enhancement> ();
        // Each weapon group gets a pair of enhancements: one with a 'phys@' string and one with
        // 'physgap@'. Axes target '2h axe' and hammers target 'blunt weapons', and the number
        // after '@' rises from the phys entry to the physgap entry: 18 to 27 for axes, 20 to 29
        // for blunt weapons.
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXXELERATE", 3, "2h axe", 5, 1, -1,
            59200, 3, 0, 0, 0, 0, create_list (new string[] { "phys@18" })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("AXE TO THE MAX", 3, "2h axe", 4, 2, -1,
            47330, 2, 0, 0, 0, 0, create_list (new string[] { "physgap@27" })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BEAT IT", 3, "blunt weapons", 6, 0, -1,
            58700, 3, 0, 0, 0, 0, create_list (new string[] { "phys@20" })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BEAT IT GOOD", 3, "blunt weapons", 5, 1, -1,
            47050, 3, 0, 0, 0, 0, create_list (new string[] { "physgap@29" })));

        theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hellonew";
        newtopic.category = 0;
        newtopic.displaytext = "\nHail adventurer. Care for a decent weapon?\n\n\n";
        // The first greeting offers two follow-ups, job and craft, with one category each. The
        // later greeting offers only job, and job itself leads on to craft.
        newtopic.flowon_topic_tags = create_list (new string[] { "job", "craft" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0, 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hello";
        newtopic.category = 0;
        newtopic.displaytext = "\nHail adventurers. NOW care for a decent weapon?\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { "job" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "I have a fine collection of decent weapons here. Not your flimsy little daggers. Some good old hammers, axes and zweihaenders we are talking about here!";
        newtopic.flowon_topic_tags = create_list (new string[] { "craft" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 0 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "craft";
        newtopic.category = 0;
        newtopic.displaytext = "Well now that we have set up camp here I have a nice little forge and can do a nice job at enhancing axes and hammers.";
        // Craft ends the chain, with no further tags.
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Heryt";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nHe likes us here, we keep things 'peaceful-er'.\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Kratos";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nMore keen to talk about weapons...\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "berserkers";
        // Category 2 is used for berserkers here, and for both berserkers and eyes in Wortan's
        // topics.
        newtopic.category = 2;
        newtopic.displaytext = "\nThat's us!  You can normally tell by the horns and the DECENT WEAPONS.  Care to buy one now?\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Lord Aldrich";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nLikes swords, can't convince him to think hammers.\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Kratos' heart";
        // Kratos' heart is category 1 rather than 3, and Crumpit and Wortan give it the same text.
        newtopic.category = 1;
        newtopic.displaytext = "\n\nThose were the days...\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        // Crumpit uses one not-known text for both topics and persons, and Wortan repeats the same
        // text.
        theNPC.dontknow_topic_text = "\nNever cared about ";
        theNPC.dontknow_person_text = "\nNever cared about ";

        theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Wortan has no shop, enhancer or trainer, but he is the only one of the four with a guild
    /// number, which fits his job text about joining the berserker guild.
    /// </summary>
    public NPCclass give_map94_NPC4 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Wortan";
        theNPC.appearance_if_never_spoken_to = "a berserker";
        theNPC.NPCpicid = 12;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 7;

        theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();

        // The two greetings use the four-argument constructor, while the remaining topics are
        // built through newtopic with their fields set one by one.
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nHail adventurer. Good to see you alive and kicking.\n\n"));

        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHail adventurers.\n\n\n\n"));

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "Berserkers are not normally 'open for business' so to speak. But you have proven yourself worthy in the past so if you want someone to join our berserker guild, that is fine.";
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Heryt";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nHe respects us, we let him be.\n\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Kratos";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nThose were good times.\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        // Eyes is reached from evil forces below, which names it with category 2, the same
        // category set here.
        newtopic.topictag = "eyes";
        newtopic.category = 2;
        newtopic.displaytext = "\nWell, judging by your adventures that is what your bad guy is!\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "berserkers";
        newtopic.category = 2;
        newtopic.displaytext = "We berserkers follow an ancient tradition. We fight like ferocious beasts. We can learn to ignore STUN effects from physical blows with our berserker's will skill. ";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Lord Aldrich";
        newtopic.category = 3;
        newtopic.displaytext = "\n\nNo opinion.\n\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "evil forces";
        newtopic.category = 1;
        newtopic.displaytext = "\nThose eyes we saw are probably your chaos lord come to think of it.\n\n";
        // This is the only flow-on with a nonzero category in this document, pointing to the
        // category 2 eyes topic.
        newtopic.flowon_topic_tags = create_list (new string[] { "eyes" });
        newtopic.flowon_topic_category = create_intlist (new int[] { 2 });
        theNPC.topics.Add (newtopic);

        newtopic = new NPCclass.topic ();
        newtopic.topictag = "Kratos' heart";
        newtopic.category = 1;
        newtopic.displaytext = "\n\nThose were the days...\n\n\n";
        newtopic.flowon_topic_tags = create_list (new string[] { });
        newtopic.flowon_topic_category = create_intlist (new int[] { });
        theNPC.topics.Add (newtopic);

        theNPC.dontknow_topic_text = "\nNever cared about ";
        theNPC.dontknow_person_text = "\nNever cared about ";

        theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
        // Wortan's guild number is 12, where the other three NPCs hold -1.
        theNPC.leader_for_a_guild = 12;

        // As in the other methods, the returned object stays in theNPC until the next give_ call
        // replaces it there.
        return theNPC;
    }
}
