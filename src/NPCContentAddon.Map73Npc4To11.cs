/*
 * Builds eight non-player characters, one method each, as part of the NPCContentAddon partial
 * class. Each builds dialogue topics and quest impacts; some also build a shop, enhancements or
 * trainer entries. Every method follows the same path: it replaces the class-level theNPC with a
 * new NPCclass, sets identity fields, adds topics, adds quest impacts keyed by topic tag, creates
 * the trainer list and returns that same object. newtopic and oneimpact are also class-level
 * working slots. Each is reassigned, filled and added to a list before being replaced, so after a
 * builder runs they point at its last entry. Because every builder writes the same members, a
 * caller should keep each returned reference rather than read theNPC after calling another
 * builder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class NPCContentAddon
{
    /// <summary>
    /// Returns a monk with two greeting topics, hellonew and hello, with their own texts and
    /// follow-ons. Healing and resurrection are tied to his "healing" topic, he has two trainer
    /// entries, and he offers "ally" only through quest-173 impacts on his greetings.
    /// </summary>
    public NPCclass give_map73_NPC4 ()
    {
        // Overwriting the shared theNPC starts a fresh record; every later assignment in this
        // method goes to this object, which is the one returned at the end.
        theNPC = new NPCclass ();
        theNPC.displayname = "Derash";
        theNPC.appearance_if_never_spoken_to = "a monk";
        theNPC.NPCpicid = 88;
        theNPC.happinessdisplayed = 3;
        // 0 here and in give_map73_NPC11; the other six builders in this file use 2.
        theNPC.following_which_leader = 0;
        // Each builder creates its own new topic list. The tag strings are repeated in follow-on
        // lists and in the quest impacts below, so renaming a tag means changing every place that
        // names it to keep them matching.
        theNPC.topics = new List<NPCclass.topic> ();
        // Built field by field rather than through a constructor so that several follow-ons can be
        // set as two lists. The lists are parallel by position, so here "job" pairs with 0, "VAR"
        // with 3 and "tomb" with 0. Every pair of lists in this file has equal lengths.
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hellonew";
        newtopic.category = 0;
        newtopic.displaytext = "\nVAR be with you, and welcome back to our humble abode.\n\n\n";
        newtopic.flowon_topic_tags = create_list (new String[]{ "job", "VAR", "tomb" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 0, 3, 0 });
        theNPC.topics.Add (newtopic);
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "hello";
        newtopic.category = 0;
        newtopic.displaytext = "\nVAR be with you my friends. He is deerly needed in these challenging times.\n\n\n";
        newtopic.flowon_topic_tags = create_list (new String[]{ "job", "VAR" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 0, 3 });
        theNPC.topics.Add (newtopic);
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "I am a humble monk serving VAR, providing healing to those in need.";
        newtopic.flowon_topic_tags = create_list (new String[]{ "monk", "VAR", "healing" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 0, 3, 0 });
        theNPC.topics.Add (newtopic);
        // The four-argument constructor is the short form for a topic with no follow-ons: tag,
        // category, a flag, and the text. The flag is false for every non-greeting topic in this
        // file. The actual healing comes from the "healing" quest impact further down, not from
        // this text.
        theNPC.topics.Add (new NPCclass.topic ("healing", 0, false, "Blessed be you all.\n\n<you are healed>\n\n"));
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "tomb";
        newtopic.category = 0;
        newtopic.displaytext = "A very old site actually, just repositioned over the years. The door is a masterpiece of craftsmanship, and can not be opened.";
        // Both follow-on lists are set empty, so "tomb" leads nowhere further; the two lists still
        // have equal lengths.
        newtopic.flowon_topic_tags = create_list (new String[]{ });
        newtopic.flowon_topic_category = create_intlist (new int[]{ });
        theNPC.topics.Add (newtopic);
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "monk";
        newtopic.category = 0;
        newtopic.displaytext = "Indeed. I offer my services for training as well, as you may be aware monks have many talents including fighting for VAR.\n\n<click TRAIN below>";
        newtopic.flowon_topic_tags = create_list (new String[]{ "fighting" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 0 });
        theNPC.topics.Add (newtopic);
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "fighting";
        newtopic.category = 0;
        newtopic.displaytext = "I have once been taught by a true devotee how to strike the undead.  I am not really an exorcist in the sense of the word but I can show you the bare basics.\n\n<click TRAIN below>";
        newtopic.flowon_topic_tags = create_list (new String[]{ "undead", "strike" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 1, 0 });
        theNPC.topics.Add (newtopic);
        // VAR is added with category 3, matching the 3 that hellonew, hello and job put beside
        // "VAR". In this method a follow-on's category always agrees with its target topic, e.g.
        // "undead" is category 1 both in the "fighting" follow-ons and in its own topic.
        theNPC.topics.Add (new NPCclass.topic ("VAR", 3, false, "VAR is the one true god.  He stands for valour and righteousness.\n\n"));
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "undead";
        newtopic.category = 1;
        newtopic.displaytext = "This island has many odd places, some clearly hold unnatural evil within.  The strongest one is in the desert to the far northwest, best stay away from that place. The lich inside was defeated and the tower demolished, but a new evil seems to be there.";
        newtopic.flowon_topic_tags = create_list (new String[]{ "strike" });
        newtopic.flowon_topic_category = create_intlist (new int[]{ 0 });
        theNPC.topics.Add (newtopic);
        theNPC.topics.Add (new NPCclass.topic ("strike", 0, false, "You can magically enhance your ability to hurt the undead, it is called HOLY SMITE, a spell every monk and cleric should know. Hope you find the spellbook useful that I gave you."));
        theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "Alas, my place is here. But Artelas may be what you are looking for. He is a good fighter. What he lacks in age and experience he makes up with ... well, you need to ask him yourself. He is the son of the carpenter."));
        theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "Have only been up north to his hut once.  He seems to have recluded himself from what must have been a very adventurous life."));
        theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\nFar away, but I heard he is a great ruler.\n\n"));

        // Fallback lines for tags this NPC has no topic for; both end with a trailing space and no
        // punctuation.
        theNPC.dontknow_topic_text = "\nI am not familiar with ";
        theNPC.dontknow_person_text = "\nI am not aware of anything interesting to do with ";
        // Each quest impact names a topic tag in its constructor and carries effects and
        // conditions; several impacts may share one tag, as the two greetings below show.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        // Ties healing, resurrection and a resurrection XP penalty value of 20 to the "healing"
        // tag. No quest requirement lists are set, so nothing in this entry limits when it
        // applies.
        oneimpact = new NPCclass.quest_impact ("healing", false);
        oneimpact.heals_hp = true;
        oneimpact.resurrects_dead = true;
        oneimpact.resurrect_penalty_xp_perc = 20;
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // While quest 173 is open, the greeting proposes "ally" as an extra category-0 topic. No
        // topic's follow-on list here names "ally", so this entry and the matching "hello" one
        // below are the routes to it. Both greeting tags get the same entry so that either
        // greeting brings it up.
        oneimpact = new NPCclass.quest_impact ("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        oneimpact = new NPCclass.quest_impact ("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // Trainer entries are four positional values each. This is the only builder among the
        // eight that adds any; the others leave the list empty.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (24, false, 64, 9));
        theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (18, false, 15, 35));
        // -1 is set by all eight builders in this file.
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a farmer with dialogue only: no shop, enhancements, quest impacts or trainer
    /// entries, though those last two lists are still created empty.
    /// </summary>
    public NPCclass give_map73_NPC5 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Paryo";
        theNPC.appearance_if_never_spoken_to = "a farmer";
        theNPC.NPCpicid = 54;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 2;
        theNPC.topics = new List<NPCclass.topic> ();
        // The third argument is true for hellonew and hello in this and every later builder, and
        // false for all their other topics.
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nPleased to meet you. I am Paryo.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nNice to see you again.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI provide livestock to this little town.\n\n"));
        // topics[Count - 1] is the topic just added, "job", so its follow-ons become "livestock"
        // and "town", both category 0. This call must stay directly after the Add it belongs to,
        // or it attaches to whatever topic was added last.
        theNPC.topics [theNPC.topics.Count - 1].add_two_followons ("livestock", 0, "town", 0);
        theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\nHe loves a good steak, pays well for quality. But stay away from his bulldog, by which I mean the rogue he employs.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("livestock", 0, false, "\nI got all the meat you can eat... and apples, too.  Got some really nice trees behind the cows.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("town", 0, false, "An interesting variety of people you will find here. We all got reasons to prefer this group of neighbours over a life in the big smoke..."));
        // No follow-on list in this method names "deed", "Zalaan" or "evil forces".
        theNPC.topics.Add (new NPCclass.topic ("deed", 1, false, "Yeah the orcs can be a problem 'in deed'...\n\n<he starts to laugh at his own joke>"));
        theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "Master of veggies, he grows some serious stuff! If you are after the plant variety of the food pyramid, he is your man."));
        theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "If you have a problem of THAT sort I would say go see the monk. Once he came down with a fever and spoke in riddles about lots of odd stuff."));
        // Same last-added pattern: "evil forces" leads to "monk", and "monk" leads to "Teente" at
        // category 3, matching the category Teente was added with.
        theNPC.topics [theNPC.topics.Count - 1].add_followon ("monk", 0);
        theNPC.topics.Add (new NPCclass.topic ("monk", 0, false, "Mentioned something along the lines of evil forces that came hundreds of years ago and that the crypt in the north east is somehow a remnant of that.  Went there once, spooky. And locked with a serious lock. Not even Teente's bulldog can open that one."));
        theNPC.topics [theNPC.topics.Count - 1].add_followon ("Teente", 3);
        theNPC.dontknow_topic_text = "\nNever thought about ";
        theNPC.dontknow_person_text = "\nNever thought about ";
        // Created empty rather than left unset; every builder in this file creates both of these
        // lists.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a smith who runs both a shop and enhancements. Its "job" topic points on to "The
    /// Flame", the display name used by give_map73_NPC10.
    /// </summary>
    public NPCclass give_map73_NPC6 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Artek";
        theNPC.appearance_if_never_spoken_to = "a smith";
        theNPC.NPCpicid = 34;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 2;
        // Shop settings live in their own shopstats object; this is the only builder among the
        // eight that creates one.
        theNPC.shop_specs = new NPCclass.shopstats ();
        theNPC.shop_specs.shop_active = true;
        // Copies the portrait id set above, so the shop uses 34. Moving this line above the
        // NPCpicid assignment would copy whatever value a new NPCclass starts with instead.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "The Big Stash";
        theNPC.shop_specs.description = "The Big Stash sells many intricate items, but prices are steep. Artek also does enhancements.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 66;
        theNPC.shop_specs.size_of_shopstock = 89;
        theNPC.shop_specs.general_sale_pricelevel = 260;
        theNPC.shop_specs.general_buy_pricelevel = 40;
        theNPC.shop_specs.junk_buy_pricelevel = 16;
        theNPC.shop_specs.premium_buy_pricelevel = 60;
        theNPC.shop_specs.notjunk_itemclasses = create_list (new String[] {
            "ring",
            "amulet"
        });
        // The three premium lists are set to empty lists rather than left unset, so this shop has
        // no premium conditions, prefixes or suffixes.
        theNPC.shop_specs.premium_conditions = create_list (new String[] { });
        theNPC.shop_specs.premium_prefix = create_list (new String[] { });
        theNPC.shop_specs.premium_suffix = create_list (new String[] { });
        theNPC.shop_specs.message_out_of_money = "\nNice try.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nThanks.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nDeal.\n\n";
        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 3;
        // Eighteen class names, including ring and amulet, which are also the two entries in
        // notjunk_itemclasses.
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
        // Four stock variants. The first has "random" as its fourth argument where the other three
        // have "good". The pair of large numbers rises with each entry, from 470 and 3400 up to
        // 15550 and 84900. The last argument falls from 100 to 100, 30 and then 10.
        theNPC.shop_specs.itemvariants = new List<Lootclass> ();
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "random", "random", "random",
            "all", 470, 3400, 100));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random",
            "all", 1350, 7900, 100));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random",
            "all", 3450, 24900, 30));
        theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "random", "any", "good", "random", "random",
            "all", 15550, 84900, 10));
        // Enhancements are set up apart from the shop, with their own picid of 3 rather than the
        // portrait id.
        theNPC.enhance_specs = new NPCclass.enhancerstats ();
        theNPC.enhance_specs.enhancing_active = true;
        theNPC.enhance_specs.picid = 3;
        theNPC.enhance_specs.displayname = "ARTEK'S ANVIL";
        theNPC.enhance_specs.description = "THAT WILL BUFF OUT WITH A GOOD HAMMERING!";
        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
        // Each enhancement takes a name, a number, a target description, nine numbers and a list
        // of effect strings. Here every effect list holds one "@"-separated string. The two club
        // entries differ in the first two of the nine numbers (1, 1 against 0, 2), in the fourth
        // (3300 against 5750) and in their effect string.
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BOOST MY CLUB", 2, "melee weapons and staff and offhand",
            1, 1, -1, 3300, 0, 0, 0, 0, 0,
            create_list (new String[] {
                "phys@11"
            })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("PIMP MY CLUB", 2, "melee weapons and staff and offhand",
            0, 2, -1, 5750, 0, 0, 0, 0, 0,
            create_list (new String[] {
                "physgap@16"
            })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BOOST MY ARMOR", 3, "all armor",
            1, 0, -1, 3700, 0, 0, 0, 0, 0,
            create_list (new String[] {
                "AC@7@2"
            })));
        // Compared with the first armor entry, this one changes the second argument from 3 to 2,
        // the first of the nine numbers from 1 to 3 and the fourth from 3700 to 9000.
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BOOOOOST MY ARMOR", 2, "all armor",
            3, 0, -1, 9000, 0, 0, 0, 0, 0,
            create_list (new String[] {
                "AC@15@4"
            })));
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nGreetings.\n\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHello again.\n\n\n\n"));
        // The six-argument constructor adds a single follow-on, here "The Flame" at category 3,
        // matching the category of the topic added on the next line.
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "What does it look like to you, a flower shop? I sell weapons, armor and whatever else is of value. Some I make myself, some I buy cheaply off people that walk in thinking this is a flower shop.", "The Flame", 3));
        theNPC.topics.Add (new NPCclass.topic ("The Flame", 3, false, "Had a chat once with the hermit and there was this fire elemental with him.  Instantly connected talking about my forge and coal and fire and stuff. We have a great rapport, the shop now offers some cool fire enhancements!"));
        theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "He values my craftsmanship.\n\nI value him not coming into my shop too often.\n\n"));
        theNPC.dontknow_topic_text = "\nWhy would I care about ";
        theNPC.dontknow_person_text = "\nWhy would I care about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a cranky carpenter with dialogue and the same quest-173 "ally" greeting impacts as
    /// the monk. The monk's "ally" text refers the player to the carpenter's son.
    /// </summary>
    public NPCclass give_map73_NPC7 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Ortis";
        theNPC.appearance_if_never_spoken_to = "a cranky carpenter";
        theNPC.NPCpicid = 57;
        theNPC.happinessdisplayed = 0;
        theNPC.following_which_leader = 2;
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWhat 'ya want?\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWhat?\n\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am a carpenter, believe it or not, I am not actually collecting all these pieces of wooden furniture for fun. I am also the hangman. Did not think I would like that job but first appointment was the guy that stole my axe!", "wood", 0));
        theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\nHe runs the show here, and offers protection for everyone. Very glad we have him, else we would have to abandon this outpost.\n"));
        theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "\nI have a job, and a sense of self preservation. I am not going into no fight!\n\n"));
        // Built field by field with no follow-on lists assigned, so they keep whatever the
        // parameterless NPCclass.topic constructor gives them.
        newtopic = new NPCclass.topic ();
        newtopic.topictag = "wood";
        newtopic.category = 3;
        newtopic.displaytext = "Getting wood on this island is plain crazy. You either risk being mauled by mutant creatures, or if you cut down trees too far north that crazy hermit is after you.";
        theNPC.topics.Add (newtopic);

        theNPC.dontknow_topic_text = "\nNever cared about ";
        theNPC.dontknow_person_text = "\nNever cared about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        // Same pair of quest-173 impacts as in give_map73_NPC4, one per greeting tag, so this
        // NPC's "ally" refusal is offered while quest 173 is open.
        oneimpact = new NPCclass.quest_impact ("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        oneimpact = new NPCclass.quest_impact ("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a guard whose display name and appearance text are the same string.
    /// </summary>
    public NPCclass give_map73_NPC8 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "a guard";
        theNPC.appearance_if_never_spoken_to = "a guard";
        theNPC.NPCpicid = 320;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 2;
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nKeep moving.\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nKeep moving.\n\n\n\n"));
        // The follow-on from "job" to "mobs" is the only link between topics in this NPC.
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am paid to protect this settlement. Not an easy job these days with ever more fierce mobs appearing from the east.\n", "mobs", 0));
        theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\n\nHe runs the show here, and offers protection for everyone.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("mobs", 0, false, "Never seen orcs like these before. Even ember orcs are not this nasty. And the ants and scorpions and wolves are vicious monstrosities. If you ask me, there is some influence coming from the old tower in the desert."));
        theNPC.dontknow_topic_text = "\nNever cared about ";
        theNPC.dontknow_person_text = "\nNever cared about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a sailor whose "YES" topic carries a cinematic trigger; several topics offer "YES"
    /// as a follow-on.
    /// </summary>
    public NPCclass give_map73_NPC9 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Jordon";
        theNPC.appearance_if_never_spoken_to = "a sailor";
        theNPC.NPCpicid = 74;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 2;
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome to Aigburth! Saw you arrive on the boat, good to see some travellers these days\n"));
        // hello offers "YES" directly, while hellonew has no follow-on; job, Tartessos and travel
        // form a longer chain that also ends at "YES".
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nHello again. Would you like to take a boat back to Tartessos now?\n\n", "YES", 0));
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI came from Tartessos a few years ago and opened a trade route. We send a ship to and from almost every day.\n", "Tartessos", 0));
        theNPC.topics.Add (new NPCclass.topic ("Tartessos", 0, false, "\n\nGreat city, and good for trade. Was a real opportunity for me to come here and establish the frequent trade with the outer islands.\n\n", "travel", 0));
        theNPC.topics.Add (new NPCclass.topic ("travel", 0, false, "\nWould you like to take a boat back to Tartessos now?\n\n", "YES", 0));
        theNPC.topics.Add (new NPCclass.topic ("YES", 0, false, "\n\nSo be it.\n\n\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("Teente", 3, false, "\n\nA great supporter of my trade ventures. For a cut of course.  Fair is fair. What with keeping us safe and all.\n\n"));
        theNPC.dontknow_topic_text = "\nNever cared about ";
        theNPC.dontknow_person_text = "\nNever cared about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        // The cinematic is tied to the "YES" tag with no quest requirement lists, so this entry
        // adds no condition. The tag is written in capitals both here and in the topic, unlike the
        // "Yes" tag used by give_map73_NPC10.
        oneimpact = new NPCclass.quest_impact ("YES", false);
        oneimpact.triggers_cinematics = true;
        oneimpact.cinematic_type = "Bracya to Tartessos";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns a fire elemental that offers three enhancements and runs a two-quest chain over
    /// quests 212 and 213 through its "Yes" and "hello" topics.
    /// </summary>
    public NPCclass give_map73_NPC10 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "The Flame";
        theNPC.appearance_if_never_spoken_to = "a fire elemental";
        theNPC.NPCpicid = 91;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 2;
        // Enhancements only, no shop; picid 7 is set separately from the portrait id 91.
        theNPC.enhance_specs = new NPCclass.enhancerstats ();
        theNPC.enhance_specs.enhancing_active = true;
        theNPC.enhance_specs.picid = 7;
        theNPC.enhance_specs.displayname = "FLAME'S OWN ANVIL";
        theNPC.enhance_specs.description = "HE HAS COMBINED HIS SKILLS WITH THE SMITH'S, ENHANCE ITEMS WITH FIERY POWERS.";
        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
        // Unlike the smith's entries, these set the fifth, sixth and seventh of the nine numbers
        // (1, 3 and 45 for this one). The two weapon entries share the target string "all weapons
        // no offhand".
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("I LAVA GOOD FIRE", 2, "all weapons no offhand",
            1, 3, -1, 14500, 1, 3, 45, 0, 0,
            create_list (new String[] {
                "fire@16@26"
            })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BLAZE OF GLORY", 2, "all weapons no offhand",
            2, 4, -1, 22000, 1, 5, 80, 0, 0,
            create_list (new String[] {
                "fire@33@48"
            })));
        theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("HOT AND BOTHERED", 2, "all armor",
            1, 2, -1, 32000, 1, 1, 20, 0, 0,
            create_list (new String[] {
                "resfire@10@35"
            })));
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nMoZT wElCOme, MaNY FiREZ HaVe BUrnT.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n<the fire elemental appears to be nodding at you.>\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI HelPZZ WiTH ZMIZZIN.\n\nI LuV ThIZZ PlAZZ. HoT. AnD NIZZE PeoPLe. EvEn Ze DeAd.\n", "dead", 0));
        theNPC.topics.Add (new NPCclass.topic ("dead", 0, false, "\nI oNze ZliPpeD ThrouGh Ze DoOr oF Ze TOmB. HaZ a GhOZZt. NiZZe blOkE.\n\n", "bloke", 0));
        theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "\nIn zE PlANe Of ChAOzz? I cANnOt. ElEmEntAlZZ ZtaY OUt oF oZzeR PlANeZ.\n\n"));
        // "bloke" leads to "Yes". The impacts below give "Yes" other texts and quest changes
        // depending on the state of quests 212 and 213.
        theNPC.topics.Add (new NPCclass.topic ("bloke", 0, false, "\noLd. WeAk. cAn YOu TaLk tO GhoZZZtz?\n\n", "Yes", 0));
        theNPC.topics.Add (new NPCclass.topic ("Yes", 0, false, "\n<He stares right at you for a while>\n\nOnZze YoU CoUlD. YoUr PoweRZ aRe wEAk. FiNd ZoMeOne To heLP YoU.\n"));
        theNPC.topics.Add (new NPCclass.topic ("ORB", 1, false, "\nZOT ZAT WAZ DoNe?\n\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("lich", 1, false, "\nHIZ FIrE IZZ ZtRoNG AgAIN.\n\nStRoNGeR eVEN.\n"));
        // "lich" and "Xerxe" carry identical text under different categories, 1 and 3.
        theNPC.topics.Add (new NPCclass.topic ("Xerxe", 3, false, "\nHIZ FIrE IZZ ZtRoNG AgAIN.\n\nStRoNGeR eVEN.\n"));
        theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "\nA KinD BEING.\nOnZ a Mazter of MAgic.\n NEUTRAL.\nTorn."));
        theNPC.topics.Add (new NPCclass.topic ("The Flame", 3, false, "I aM NoT ZZAYING i AM 'ZZZE' FLaME.  JUZT 'A' FLAME.\n<he makes a weird gesture as if stuffing a piece of cake in his mouth in one go>"));

        theNPC.dontknow_topic_text = "\n\nWHaT iZZ ";
        theNPC.dontknow_person_text = "\n\nWHaT iZZ ";
        // Six impacts follow. Four sit on "Yes" or "hello" and are tied to quests 212 and 213; the
        // other two are the quest-173 greeting pair.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        // Requires 212 rewarded and 213 open, which holds only after the third-step entry below
        // has started 213. It changes no quest and only supplies an overriding text.
        oneimpact = new NPCclass.quest_impact ("Yes", false);
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (new int[]{ 212 });
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 213 });
        oneimpact.overriding_text_to_show = "\n\nZe gHoZt hAs CoMe OuT. tO mEeT YoU iN fROnT oF tHE dOoR.\n\n";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // First step of the chain: with 212 and 194 both ungiven, "Yes" starts 212. Since 212 must
        // be ungiven, this entry's conditions stop holding once it has started 212.
        oneimpact = new NPCclass.quest_impact ("Yes", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{ 212, 194 });
        oneimpact.quests_this_starts = create_intlist (new int[]{ 212 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // Second step: when 212 is completed but not yet rewarded, the "hello" greeting rewards
        // it, replaces the greeting text and proposes "Yes" again so the chain can go on.
        oneimpact = new NPCclass.quest_impact ("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[]{ 212 });
        oneimpact.quests_this_rewards = create_intlist (new int[]{ 212 });
        oneimpact.overriding_text_to_show = "\n<the fire elemental appears to be nodding at you.>\n\nhAvE YoU PraCTiZZd yoUR gHoZZt ZkiLLZ?\n\n";
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "Yes"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // Third step: with 212 rewarded and 213 ungiven, "Yes" starts 213 and shows its own text.
        // Traced: 212 rewarded and 213 ungiven matches this entry; once 213 is open, the first
        // "Yes" entry's conditions hold instead.
        oneimpact = new NPCclass.quest_impact ("Yes", false);
        oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (new int[]{ 212 });
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{ 213 });
        oneimpact.quests_this_starts = create_intlist (new int[]{ 213 });
        oneimpact.overriding_text_to_show = "\n<He stares right at you for a while>\n\nVeRY wElL.\nI WIlL aZK Ze gHoZt tO mEeT YoU iN fROnT oF tHE dOoR.\n\n";
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        // Same quest-173 greeting pair as the monk and the carpenter, offering an "ally" topic
        // whose text declines.
        oneimpact = new NPCclass.quest_impact ("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        oneimpact = new NPCclass.quest_impact ("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{ 173 });
        oneimpact.extra_topics_proposed = create_list (new String[] {
            "ally"
        });
        oneimpact.extra_topics_categories = create_intlist (new int[]{ 0 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// Returns an old soul whose single topic chain ends at "knight", which starts quest 244.
    /// </summary>
    public NPCclass give_map73_NPC11 ()
    {
        theNPC = new NPCclass ();
        theNPC.displayname = "Myckal";
        theNPC.appearance_if_never_spoken_to = "an old soul";
        theNPC.NPCpicid = 71;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;
        theNPC.topics = new List<NPCclass.topic> ();
        theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nHuzzah! Nary wert thy more surprised.\n\n"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWell met!\n\n\n"));
        // "job" leads to "chaos lord" and then to "knight", each naming the next through the
        // six-argument constructor; "knight" has no follow-on.
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nHaply none anymore!\n\n<he laughs a heartily loud laugh>\n", "chaos lord", 0));
        theNPC.topics.Add (new NPCclass.topic ("chaos lord", 0, false, "\nFoul times again?\n\nHath there been no peace? Wilt there be no rest?\n\nA knight would prevail.", "knight", 0));
        theNPC.topics.Add (new NPCclass.topic ("knight", 0, false, "\n\n\nHope t'il serve ya well.\n\n\n\n"));

        theNPC.dontknow_topic_text = "\n<He does not respond as you mention ";
        theNPC.dontknow_person_text = "\n<He does not respond as you mention ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        // The only impact in this file created with true as its second argument. It requires 244
        // ungiven and then starts 244, so once it has fired its own requirement no longer holds.
        oneimpact = new NPCclass.quest_impact ("knight", true);
        oneimpact.overriding_text_to_show = "\n<He is silent, as if he looks you up and down. Then he seems to concentrate, and something small and shiny floats towards you from behind him, landing next to you on the ground>\n\n";
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{ 244 });
        oneimpact.quests_this_starts = create_intlist (new int[]{ 244 });
        theNPC.quest_impacts_and_triggers.Add (oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

}
