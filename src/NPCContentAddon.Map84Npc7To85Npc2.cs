/*
 * Builds the complete data for six characters, four on map 84 and two on map 85. Each method
 * creates one NPCclass, fills in its portrait, topics, quest impacts and, for some characters, a
 * shop, trainer or arena, and returns it. Every method writes into the shared theNPC field, and
 * several reuse the shared oneimpact or newtopic fields, so each call replaces what the previous
 * call left there and callers have to keep the returned object. The characters are linked through
 * quest numbers. The guard's first greeting starts 127, which turns Sorylon's and Raghmar's
 * greetings hostile and blocks Sorylon's alliance. Sorylon starts and then completes 177, which
 * changes what Raghmar says.
 */
using UnityEngine;
using System.Collections.Generic;

    public partial class NPCContentAddon
    {

    // Map 84 Daranor under the mountain dwarves beginnings
    // NPC 7 = Sorylon, the dwarven king
    public NPCclass give_map84_NPC7()
    {
        // Assigning a fresh NPCclass to the shared theNPC field is the first step of every method
        // here. A later call to any of them overwrites the field, so only the returned reference
        // stays valid.
        theNPC = new NPCclass();
        theNPC.displayname = "Sorylon";
        theNPC.appearance_if_never_spoken_to = "the dwarven king";
        theNPC.NPCpicid = 230;
        theNPC.happinessdisplayed = 1;
        // All four map 84 characters in this file use leader value 10, while both map 85
        // characters use 9.
        theNPC.following_which_leader = 10;
        theNPC.topics = new List<NPCclass.topic>();

        // Both greetings pass true as the third argument, unlike every other topic here, and both
        // point on to "mine". Impacts further down replace their text while quest 127 is open, and
        // the "hello" text also changes while 128 waits for its reward.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome to our city under the mountain. I understand you are in need of something?\n\n",
                                             "mine", 0));

        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nWelcome again. Are you still in need of something?\n\n",
                                             "mine", 0));

        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI lead the dwarves of the mountain. I decide where and when we fight or mine, and where and when we don't. Equally important decisions.\n"));

        // The "ally" body is only a line break. What the player reads comes from the four "ally"
        // impacts below, which are chosen by the state of quests 127, 173 and 177.
        theNPC.topics.Add(new NPCclass.topic("ally", 0, false, "\n"));

        theNPC.topics.Add(new NPCclass.topic("nobody", 0, false, "\nAs I said it is very dangerous, without a good reason we won't let you or anyone else go in there.\n"));

        // "mine" leads on to "nobody". "warlock" is not among its follow-ons here and is offered
        // only through the impact that needs quest 126 open.
        theNPC.topics.Add(new NPCclass.topic("mine", 0, false, "We lost many of our people when the deep lurking brood unleashed its terror. Others lost their mind. It is dangerous to venture there. Who suggested this?",
                                             "nobody", 0));

        // "warlock" leads to "test", and the "test" impact starts quest 128, so the chain mine,
        // warlock, test is how the arena task reaches the player.
        theNPC.topics.Add(new NPCclass.topic("warlock", 0, false, "Not met many people that have business going down there, but you seem to be the exception. But I need to make sure you can hold your ground against the dark forces there.",
                                             "test", 0));

        theNPC.topics.Add(new NPCclass.topic("test", 0, false,
                                             "If you defeat a group of nether dwarves in Barldon's arena, then I will give you a key to the mines."));

        // Every method in this file sets the unknown-topic and unknown-person texts to the same
        // string.
        theNPC.dontknow_topic_text = "\nWon't be concerned about ";
        theNPC.dontknow_person_text = "\nWon't be concerned about ";

        // Impacts are attached to a topic by the tag given to the quest_impact constructor.
        // Several entries here share a tag, such as "hello" and "ally", each with its own quest
        // conditions.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // Example: while quest 126 is open, asking about "mine" adds "warlock" with category 0 to
        // the topics offered. The tag list and the category list are given one entry each.
        oneimpact = new NPCclass.quest_impact("mine", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(126);
        oneimpact.extra_topics_proposed = create_list("warlock");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Quest 127 is started by the guard in give_map84_NPC8 on the player's first greeting.
        // While it is open, these two entries swap both of Sorylon's greetings for the dishonour
        // line.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(127);
        oneimpact.overriding_text_to_show = "\nYou have dishonoured yourself forcing your way into the burial chamber. You will not find friends here.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(127);
        oneimpact.overriding_text_to_show = "\nYou have dishonoured yourself forcing your way into the burial chamber. You will not find friends here.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Offers "ally" on a repeat greeting only while 173 is open and 177 has not been given, so
        // the topic stops being proposed once Sorylon has handed out 177.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(173);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(177);
        oneimpact.extra_topics_proposed = create_list("ally");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Answers "ally" once 177 is completed or rewarded, ending with a bracketed tag that marks
        // the alliance as already confirmed.
        oneimpact = new NPCclass.quest_impact("ally", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(177);
        oneimpact.overriding_text_to_show = "\nAs I said earlier, Raghmar will aide you in your battle. He will meet you at the druid cove.\n\n<ALLY ALREADY CONFIRMED>";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Grants Raghmar as an ally. It needs 173 open and both 177 and 127 ungiven, then starts
        // 177. The entry further down covers the same request while 127 is open and gives a
        // refusal instead, so breaking into the burial chamber closes this path.
        oneimpact = new NPCclass.quest_impact("ally", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(173);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(177);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(177, 127);
        oneimpact.quests_this_starts = create_intlist(177);
        oneimpact.overriding_text_to_show = "<He listens intently as you describe the final stand you are planning against the chaos lord>\n\nGrim news. I have to defend my own people, but Raghmar over here shall join you as a mighty dwarf ally.\n<YOU SECURED AN ALLY!>";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // add if quest is completed it must be ticked off
        oneimpact = new NPCclass.quest_impact("ally", false);
        // Once 177 is open, this entry completes it on the "ally" topic. Raghmar's lines in
        // give_map84_NPC10 key on 177 being completed but unrewarded, so this step is what moves
        // him to his ally dialogue.
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(177);
        oneimpact.quests_this_completes = create_intlist(177);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("ally", false);
        // Refusal path. It needs both 127 and 173 open and 177 ungiven, and it starts no quest, so
        // the alliance is never granted from here.
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(127, 173);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(177);
        oneimpact.overriding_text_to_show = "<He listens intently as you describe the final stand you are planning against the chaos lord>\n\nYou have shown dishonour in our home when you forced your way into our burial chamber. We cannot fight with and trust you.";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);


        // Starts the arena quest 128 the first time "test" is discussed. The ungiven check keeps
        // later visits from starting it again.
        oneimpact = new NPCclass.quest_impact("test", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(128);
        oneimpact.quests_this_starts = create_intlist(128);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // While 128 is completed but not yet rewarded, the next repeat greeting rewards it and
        // hands over a key described by keydata. A separate "hello" entry for open 127 also
        // exists, and nothing in these fields orders the two.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(128);
        oneimpact.quests_this_rewards = create_intlist(128);
        oneimpact.overriding_text_to_show = "\nYou fight well. As promised, here is the key to the mine. Take good care and may your quest be successful.\n";
        oneimpact.gives_a_key = true;
        oneimpact.keydata = "80x0";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // After 128 is completed or rewarded, the "mine", "warlock" and "test" replies switch to
        // post-arena text. The "mine" reply also tells the player where the mine lies.
        oneimpact = new NPCclass.quest_impact("mine", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(128);
        oneimpact.overriding_text_to_show = "\nI gave you the key as promised. Take good care and may your quest be successful. The mine is in the western part of the mountain, you need to go around it.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("warlock", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(128);
        oneimpact.overriding_text_to_show = "\nWe do not condone their ways, but they are known to understand the demonic powers quite well.\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("test", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(128);
        oneimpact.overriding_text_to_show = "\n\nYou fought well.\n\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;
    }   

    // NPC 8 = Guard
    public NPCclass give_map84_NPC8()
    {        
        theNPC = new NPCclass();
        theNPC.displayname = "a guard";
        theNPC.appearance_if_never_spoken_to = "a guard";
        theNPC.NPCpicid = 122;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 10;
        theNPC.topics = new List<NPCclass.topic>();

        // The guard's one quest entry shares the "hellonew" tag with this greeting, so his only
        // effect on quest state happens on first contact.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nHow dare you pick the lock to the burial chamber? If you don't honour our traditions you are just a big'nob.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nMove on, big'nob.\n\n\n"));

        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nI guard the burial chamber! Big'nob.\n\n\n"));

        theNPC.dontknow_topic_text = "\nDon't you worry about ";
        theNPC.dontknow_person_text = "\nDon't you worry about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // Starts 127 if it has not been given yet. Sorylon and Raghmar react to that quest, and
        // Sorylon's alliance is refused while it is open.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(127);
        oneimpact.quests_this_starts = create_intlist(127);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not
        
        return theNPC;
    }  

    // NPC 9 = Volundr
    public NPCclass give_map84_NPC9()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Volundr (upset)";
        theNPC.appearance_if_never_spoken_to = "a dwarven smith";
        theNPC.NPCpicid = 234;
        // Volundr is the only character in this file with happiness 0.
        theNPC.happinessdisplayed = 0;
        theNPC.following_which_leader = 10;

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nYou are still here? After breaking into the burial chamber? Puff off.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nYou are still here? After breaking into the burial chamber? Puff off.\n\n"));

        // "job" is built field by field, setting the follow-on tag and category lists directly.
        // Here "craft" is paired with category 0.
        newtopic = new NPCclass.topic();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "\n\nDoing better things than talking to you, that is my job.\n\n\n";
        newtopic.flowon_topic_tags = create_list("craft");
        newtopic.flowon_topic_category = create_intlist(0);
        theNPC.topics.Add(newtopic);

        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, "\n\nNot for you, Big'nob!\n\n\n\n"));

        theNPC.dontknow_topic_text = "\nGo ask someone else about ";
        theNPC.dontknow_person_text = "\nGo ask someone else about ";

        // The impact list is left empty, so nothing in Volundr's dialogue depends on quest state.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;
    }
    
    
    // NPC 10 = Raghmar
    public NPCclass give_map84_NPC10()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Raghmar";
        theNPC.appearance_if_never_spoken_to = "a dwarven artificer";
        theNPC.NPCpicid = 318;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 10;
        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nGreetings. You have some peculiar equipment, I see.\n\n",
                                             "equipment", 0));

        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nGreetings again.\n\n\n",
                                             "equipment", 0));

        // "job" is the only topic that leads to "classified". No topic in this method leads on to
        // "innovations".
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am devoting my time to explore new ways to improve dwarven weapons and tools. Highly classified of course.\n", "classified", 0));

        theNPC.topics.Add(new NPCclass.topic("ally", 0, false, "\n\nThe king decides about such matters, speak to him.\n\n"));
        
        theNPC.topics.Add(new NPCclass.topic("classified", 0, false, "\n\nWe dwarves would not share those secrets. In particular not in times of war.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("innovations", 0, false, "\nI have fire bombs and poison bombs and my own personal ranged weapon right here.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("equipment", 0, false, "\nI create some experimental weapons sometimes so I can tell your stuff is pretty decent.\n\n"));

        theNPC.dontknow_topic_text = "\nDon't comment on ";
        theNPC.dontknow_person_text = "\nDon't comment on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // While 127 is open, both greetings turn to a rebuke, matching Sorylon's entries for the
        // same quest.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(127);
        oneimpact.overriding_text_to_show = "\n\nWhy are you still here? You show no respect.\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(127);
        oneimpact.overriding_text_to_show = "\n\nWhy are you still here? You show no respect.\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // These three entries key on 177 being completed but unrewarded, the state Sorylon's
        // "ally" impacts produce by starting and then completing it. Nothing in this file rewards
        // 177, so these replies stay in place, and they are what propose "innovations".
        oneimpact = new NPCclass.quest_impact("ally", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(177);
        oneimpact.overriding_text_to_show = "\nI have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. Rest assured the innovations of us dwarves won't fail you.\n";
        oneimpact.extra_topics_proposed = create_list("innovations");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(177);
        oneimpact.overriding_text_to_show = "\nGreetings. I have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. Rest assured the innovations of us dwarves won't fail you.\n";
        oneimpact.extra_topics_proposed = create_list("innovations");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(177);
        oneimpact.overriding_text_to_show = "\nI have been given instructions by the king to aide you in your battle. I will meet you at the druid cove. Rest assured the innovations of us dwarves won't fail you.\n";
        oneimpact.extra_topics_proposed = create_list("innovations");
        oneimpact.extra_topics_categories = create_intlist(0);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;            
    }

    // NPC 11 = Thelgran
    public NPCclass give_map84_NPC11()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Thelgran";
        theNPC.appearance_if_never_spoken_to = "a dwarven bard";
        // Thelgran uses the same portrait id as Raghmar.
        theNPC.NPCpicid = 318;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;


        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // The shop picture is read from NPCpicid, so the portrait has to be set before this line.
        // Moving it later would copy whatever NPCpicid held before.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Dwarven Drums";
        theNPC.shop_specs.description = "Indeed an impressive array of mighty drums.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 450;
        theNPC.shop_specs.size_of_shopstock = 21;

        theNPC.shop_specs.general_sale_pricelevel = 395;
        theNPC.shop_specs.general_buy_pricelevel = 48;
        theNPC.shop_specs.junk_buy_pricelevel = 10;
        theNPC.shop_specs.premium_buy_pricelevel = 60;
        // Only "insignia" is listed as not junk and as identifiable, in line with
        // is_this_insignia_shop below. The three premium lists are created empty by calling
        // create_list with no arguments.
        theNPC.shop_specs.notjunk_itemclasses = create_list("insignia");
        theNPC.shop_specs.premium_conditions = create_list();
        theNPC.shop_specs.premium_prefix = create_list();
        theNPC.shop_specs.premium_suffix = create_list();
        theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
        theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";
        theNPC.shop_specs.unid_pricelevel = 20;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = create_list("insignia");
        theNPC.shop_specs.is_this_insignia_shop = true;

        // The plain item list stays empty, so the shop's stock variants come only from the
        // insignia list.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();
        // Eleven variants follow, all using 368 and "bard". The first uses a constructor with one
        // leading argument fewer than the rest. The wishes per variant range from zero, in the
        // last, to three.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(368, "bard", 20, new Insignialootclass.boost_wish(80, "random", -1, 8, 13), new Insignialootclass.boost_wish(40, "any_med")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 368, "bard", 10, new Insignialootclass.boost_wish(80, "random", -1, 4, 9), new Insignialootclass.boost_wish(60, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 368, "bard", 40, new Insignialootclass.boost_wish(90, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 368, "bard", 10, new Insignialootclass.boost_wish(90, "random", -1, 4, 9)));

        // These five variants differ only in the skill number: 88, 82, 85, 92 and 87. Each carries
        // two wishes on that skill with the values 10 and 10, plus one "any_small" wish.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 88, 10, 10), new Insignialootclass.boost_wish(100, "skill", 88, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 82, 10, 10), new Insignialootclass.boost_wish(100, "skill", 82, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 85, 10, 10), new Insignialootclass.boost_wish(100, "skill", 85, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 92, 10, 10), new Insignialootclass.boost_wish(100, "skill", 92, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 87, 10, 10), new Insignialootclass.boost_wish(100, "skill", 87, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));

        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 30, new Insignialootclass.boost_wish(70, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 368, "bard", 10));




        // Both greetings and "job" lead on to "drums"; "ally" and "drums" lead nowhere.
        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nGreetings! You look like someone who would appreciate good craftsmanship. I build the best drums in the realm, and if you are a bard yourself you will notice their mighty bard powers.\n\n",
                                             "drums", 0));
        
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nGreetings again.\nAre you in need of a masterfully crafted drum?\n\n",
                                             "drums", 0));
        
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am a devoted bard.  I practice the mystical bard powers, and am crafting drums myself.  The best in the realm!",
                                             "drums", 0));
        
        theNPC.topics.Add(new NPCclass.topic("ally", 0, false, "\n\nThe king decides about such matters, speak to him. Don't think he would consider me as a choice though.\n\n"));
        
        theNPC.topics.Add(new NPCclass.topic("drums", 0, false, "\n\nThe most beautiful of all instruments.  Earthly, stark, loud.\n\n"));

        theNPC.dontknow_topic_text = "\nDon't comment on ";
        theNPC.dontknow_person_text = "\nDon't comment on ";

        // No quest impacts are added, so Thelgran's replies do not depend on quest state.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // Thelgran is the only character in this file with a trainer entry; the others get an
        // empty list.
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(79, false, 75, 260));

        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;            
    }



    // Map 85 - sandy pirate isles
    // NPC 1 = Bob the boot boy
    public NPCclass give_map85_NPC1()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Bob";
        theNPC.appearance_if_never_spoken_to = "an old sturdy man";
        theNPC.NPCpicid = 36;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 9;
        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nWah gwaan. Weh yuh ah deal wid?\n\n\n",
                                             "travel", 0));

        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nWah gwaan. Everyting criss?\n\n\n",
                                             "travel", 0));

        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "More life. No money mi a pree. Mi run di road ova water. An help big mans.",
                                             "travel", 0));

        // "travel" leads to "TO TARTESSOS". Bob's only impact is attached to that tag, so choosing
        // it both shows the farewell and sets the cinematic fields.
        theNPC.topics.Add(new NPCclass.topic("travel", 0, false, "Yuh wanna touch dung? Tartessos? Yu wantem big man you killim gong.",
                                             "TO TARTESSOS", 0));

        // "warlocks" is the only topic in this file with category 3, and no other topic leads on
        // to it.
        theNPC.topics.Add(new NPCclass.topic("warlocks", 3, false, "Big mans. Mi help big mans. All criss, but no mess wittem!"));

        theNPC.topics.Add(new NPCclass.topic("TO TARTESSOS", 0, false, "\n\nWalk good.\n\n\n\n"));

        theNPC.dontknow_topic_text = "\nNo suss bout ";
        theNPC.dontknow_person_text = "\nNo suss bout ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        oneimpact = new NPCclass.quest_impact("TO TARTESSOS", false);
        // The cinematic is chosen by the text in cinematic_type, so that string has to stay
        // exactly as the cinematic handling expects.
        oneimpact.triggers_cinematics = true;
        oneimpact.cinematic_type = "Sandy isles to Tartessos";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;
    }


    // NPC 2 = Murray = one head of Barldons twin heads
    public NPCclass give_map85_NPC2()
    {
        theNPC = new NPCclass();
        theNPC.displayname = "Murray";
        theNPC.appearance_if_never_spoken_to = "a talking skull";
        theNPC.NPCpicid = 315;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 9;

        // Murray is the only character here whose arena_specs is set, taken from
        // NPCarenacontent.give_map85_arena1(). His "hello" and "door" texts point the player at
        // the ARENA button.
        theNPC.arena_specs = NPCarenacontent.give_map85_arena1();

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nWelcome to the land of the bald, home of the grave.\n\n\n",
                                             "door", 0));

        // Unlike "hellonew", the repeat greeting has no follow-on topic.
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nYou still here? Do you dare enter?\n<click ARENA if you do>\n\n\n"));

        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I hang around here. Biting my time. Occassionally making tooth paste commercials. They love my constant smile.",
                                             "door", 0));

        theNPC.topics.Add(new NPCclass.topic("door", 0, false, "Master does not want to be disturbed. If you want to talk to him you would have to get past his dining room. Literally.\n\n<click ARENA if you dare>",
                                             "master", 0));

        theNPC.topics.Add(new NPCclass.topic("master", 0, false, "Good guy. Very reasonable.  I mean, there isn't really a better job for me than be a magical doorman. Can't complain. Fair is fair."));

        theNPC.dontknow_topic_text = "\nNo time to waste my thoughts on ";
        theNPC.dontknow_person_text = "\nNo time to waste my thoughts on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // Starts quest 125 on the first greeting, as long as it has not been given yet.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(125);
        oneimpact.quests_this_starts = create_intlist(125);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // There are two "hello" entries for 125. This one, for completed or rewarded, replaces the
        // greeting text. The next, for completed but unrewarded, grants the reward without text of
        // its own, so a completed, unrewarded quest satisfies both.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(125);
        oneimpact.overriding_text_to_show = "\nWell, you put the furniture back in its place. Very impressive.\n\nNow do the same for the rubbish and dirty dishes and you can draw a salary here.";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(125);
        oneimpact.quests_this_rewards = create_intlist(125);
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Once 125 is completed or rewarded, the "door" reply gives directions through the opened
        // doors instead of the arena challenge.
        oneimpact = new NPCclass.quest_impact("door", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(125);
        oneimpact.overriding_text_to_show = "\nDoors are open. Master is in the northern chamber. Don't go south, the cat is NASTY! Cheerio!\n\n\n";
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>(); // None
        theNPC.leader_for_a_guild = -1; // it is not

        return theNPC;
    }

} // End of NPC Content Addon Class
