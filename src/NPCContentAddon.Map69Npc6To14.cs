/*
 * Builds complete NPCclass records for NPC6 through NPC14 of map 69, as part of the
 * NPCContentAddon partial class. Each give_ method puts a new NPCclass into the shared theNPC
 * field and fills in its name, picture, dialogue topics, quest impacts, trainer entries and guild
 * value. It then returns that reference, so a later call replaces the field but leaves objects
 * returned earlier unchanged. NPC6 also fills a shop description, NPC10 takes a bookstore from
 * NPCbookstorecontent, and NPC8 and NPC9 tie topics to quest numbers through the shared oneimpact
 * field. No method depends on another having run first, because each assigns the shared fields
 * before it reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCContentAddon
{
    /// <summary>
    /// Builds the exorcist trader, the only NPC in this file with shop_specs: a shop description, a
    /// stock of item variants and three dialogue topics, but no quest impacts, no trainer entries
    /// and no guild.
    /// </summary>
    public NPCclass give_map69_NPC6()
    {
        // Assigning a new object here, rather than editing the previous one, means the NPC
        // returned by an earlier call is not touched by the assignments below.
        theNPC = new NPCclass();

        theNPC.displayname = "Zilmoranch";
        theNPC.appearance_if_never_spoken_to = "a scarred exorcist";
        theNPC.NPCpicid = 336;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;

        // The shop object has to exist before any shop_specs field below is set; without this line
        // the first of those assignments would throw a NullReferenceException.
        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;
        // Copies the NPC picture, 336, into the shop. This works only because NPCpicid was set
        // above; moving that assignment below this line would leave the shop with the default
        // value.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Holy Mauly";
        theNPC.shop_specs.description = "A trader in everything an exorcist needs.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 800;
        theNPC.shop_specs.size_of_shopstock = 62;
        theNPC.shop_specs.general_sale_pricelevel = 495;
        theNPC.shop_specs.general_buy_pricelevel = 46;
        theNPC.shop_specs.junk_buy_pricelevel = 16;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        // Built from empty arrays, so this shop names no extra item classes, conditions or
        // prefixes, unlike the premium_suffix list below.
        theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { });
        theNPC.shop_specs.premium_conditions = create_list(new string[] { });
        theNPC.shop_specs.premium_prefix = create_list(new string[] { });
        // Nine suffix phrases, all in the same "of ..." form, make up this shop's only non-empty
        // premium list.
        theNPC.shop_specs.premium_suffix = create_list(new string[] {
            "of lustration",
            "of consecration",
            "of sanctuary",
            "of faith",
            "of holiness",
            "of purity",
            "of angels",
            "of archangels",
            "of the HEAVENS"
        });
        theNPC.shop_specs.message_out_of_money = "Don't be evil! Part wth your gold.";
        // The leading and trailing newlines are part of the message strings themselves, so any
        // change to spacing has to be made inside these literals.
        theNPC.shop_specs.message_thankyou_for_purchase = "\nSo it is.\n";
        theNPC.shop_specs.message_when_identifying = "Interesting item, have a look.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
        theNPC.shop_specs.unid_pricelevel = 19;
        theNPC.shop_specs.cursed_pricelevel = 6;
        theNPC.shop_specs.to_id_pricelevel = 6;
        // Like the lists above, this is built from an empty array, so the shop lists no item
        // classes here.
        theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { });

        // The stock holds 24 entries in two blocks. The first 17 pass a positive number with
        // "random" as the second argument. The last 7 pass -1 with a descriptive second argument,
        // such as "spellcaster", instead.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();
        // Numbers 52, 69 and 75 each appear twice. The two copies differ only in the fourth
        // argument, "very good" versus "good nonblank nonornate". Every later number has only the
        // second form.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(52, "random", "ex", "very good", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(52, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(69, "random", "ex", "very good", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(69, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(75, "random", "ex", "very good", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(75, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(94, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "any", 12325, 283300, 3));
        // From here on, the sixth argument is "random" instead of "holy or blank" for 173, 195,
        // 213, 220, 236, 261, 275, 307 and 309. Only 198 keeps "holy or blank".
        theNPC.shop_specs.itemvariants.Add(new Lootclass(173, "random", "ex", "good nonblank nonornate", "random", "random", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(195, "random", "ex", "good nonblank nonornate", "random", "random", "any", 12325, 283300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(198, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "any", 12325, 283300, 3));
        // The pair of large numbers drops below 12325 and 283300 from here, for example 2325 and
        // 183300. In every entry of the list the first number of the pair stays smaller than the
        // second.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(213, "random", "ex", "good nonblank nonornate", "random", "random", "any", 2325, 183300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(220, "random", "ex", "good nonblank nonornate", "random", "random", "any", 4325, 283300, 3));
        // The only entry in the first block whose last argument is 2 rather than 3.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(236, "random", "ex", "good nonblank nonornate", "random", "random", "any", 4325, 183300, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(261, "random", "ex", "good nonblank nonornate", "random", "random", "any", 3325, 183300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(275, "random", "ex", "good nonblank nonornate", "random", "random", "any", 3325, 183300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(307, "random", "ex", "good nonblank nonornate", "random", "random", "any", 3325, 183300, 3));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(309, "random", "ex", "good nonblank nonornate", "random", "random", "any", 3325, 183300, 3));

        // In this second block the seventh argument is "good" instead of "any", and the last
        // argument rises to between 10 and 30. This line and the next are the only entries that
        // use "holy" on its own.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "melee weapons and staff", "ex", "very good", "random", "holy", "good", 12325, 283300, 20));
        // 90000 is the smallest upper value in the list; every other entry uses at least 183300.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "melee weapons and staff", "ex", "good nonblank nonornate", "random", "holy", "good", 4325, 90000, 30));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "ex", "good nonblank nonornate", "random", "random", "good", 4325, 273300, 20));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "ex", "good nonblank nonornate", "random", "holy or blank", "good", 4325, 263300, 10));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "spellcaster", "ex", "good nonblank nonornate", "random", "random", "good", 12325, 253300, 30));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "spellcaster", "ex", "very good", "random", "random", "good", 12325, 253300, 30));
        // 303300 is the largest upper value in the list, and this is the only "very good"
        // spellcaster entry limited to "holy or blank".
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "spellcaster", "ex", "very good", "random", "holy or blank", "good", 12325, 303300, 12));

        theNPC.topics = new List<NPCclass.topic>();
        // In every NPC in this file, the hellonew and hello topics pass true for the boolean and
        // every other constructor-built topic passes false.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nBlessing. Are you interested in some demon-busting utensils?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nBlessing.\n\nLooking for a holy item today?\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I have left the battlefield myself to assist other exorcists in their quests, through the provision of extraordinary equipment at ordinary prices."));
        // In every NPC here, the topic and person "don't know" texts are the same string, and each
        // ends in a space.
        theNPC.dontknow_topic_text = "\n<He shrugs gently as you mention ";
        theNPC.dontknow_person_text = "\n<He shrugs gently as you mention ";
        // Even when empty, both the impacts list and the trainer list are assigned, so every NPC
        // in this file carries a list in each field.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // -1 here and in every other NPC of this file except NPC11, which sets 10.
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Builds a council guard with four topics, no quests and no trainer entries.
    /// </summary>
    public NPCclass give_map69_NPC7()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a guard";
        theNPC.appearance_if_never_spoken_to = "a guard";
        theNPC.NPCpicid = 210;
        theNPC.happinessdisplayed = 1;
        // 6 for most NPCs in this file; only NPC10 uses 0 and NPC11 uses 3.
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome to the council. Mind the rules on the signs. Don't let me detain you.\n\n\n"));
        // Same text as hellonew here, whereas NPC12, which shares this picture and name, greets
        // first-time and returning visitors differently.
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nWelcome to the council. Mind the rules on the signs. Don't let me detain you.\n\n\n"));
        // The trailing ("attacks", 0) pair names the topic defined on the next line together with
        // that topic's own category 0.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nI guard the council. There have been vicious attacks in the past.\n\n", "attacks", 0));
        theNPC.topics.Add(new NPCclass.topic("attacks", 0, false, "\nBeen several years, and before my time as guard, but back then everyone was more trustworthy, then two guild members got assassinated.\nAnd now all this evil crawling around as well."));
        theNPC.dontknow_topic_text = "\nWon't comment on ";
        theNPC.dontknow_person_text = "\nWon't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Builds a clerk whose "pass" topic is tied to quest 121 through two impacts and otherwise
    /// only redirects the player.
    /// </summary>
    public NPCclass give_map69_NPC8()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a clerk";
        theNPC.appearance_if_never_spoken_to = "a clerk";
        theNPC.NPCpicid = 309;
        theNPC.happinessdisplayed = 0;
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nCan't you see we are busy?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nCan't you see we are busy?\n\n\n"));
        // Both "pass" and "job" flow on to "objects", so either route ends at the same topic.
        theNPC.topics.Add(new NPCclass.topic("pass", 0, false, "\n\nUnless you are dead, transport passes are issued in the other clerk room. We deal with inanimate objects.\n\n", "objects", 0));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nWow, least relevant job interview everrr? We deal with transport requests for inanimate objects.\n\n", "objects", 0));
        theNPC.topics.Add(new NPCclass.topic("objects", 0, false, "\nNo, I can't issue you a transport pass by first objectifying you!\n\nPervert!\n"));
        theNPC.dontknow_topic_text = "\nWon't comment on ";
        theNPC.dontknow_person_text = "\nWon't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // Each impact is a new object added to the list before oneimpact is reassigned. The list
        // keeps its own reference, so reusing the field for the next impact does not change this
        // one.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 121 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "pass" });
        // This list and the one above run in parallel by index: "pass" at index 0 pairs with 0,
        // which matches the category of the "pass" topic.
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // The same impact again, keyed on "hellonew" instead of "hello", with the same quest 121
        // condition.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 121 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "pass" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }


    /// <summary>
    /// Builds the second clerk, who holds two quest chains: quest 121, which ends on "Bracya", and
    /// quests 123 and 124, which run through "sandy isles".
    /// </summary>
    public NPCclass give_map69_NPC9()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a clerk";
        theNPC.appearance_if_never_spoken_to = "a clerk";
        theNPC.NPCpicid = 310;
        theNPC.happinessdisplayed = 0;
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nCan't you see we are busy?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nCan't you see we are busy?\n\n\n"));
        // "pass" flows on only to "Bracya". No topic flows to "sandy isles", so the impacts below
        // are its only way in.
        theNPC.topics.Add(new NPCclass.topic("pass", 0, false, "\n\nFor you? Ok, where do you want to go?\n\n", "Bracya", 0));
        theNPC.topics.Add(new NPCclass.topic("Bracya", 0, false, "\nThat old stinking island? You are lucky, it is not actually restricted to go there as long as we know. So here is a pass, just show it to Radalghe.\n"));
        theNPC.topics.Add(new NPCclass.topic("sandy isles", 0, false, "\nWow you like it hostile and hot and sandy, right? Another one of those places no one wants to go to. Well, here you go. Enjoy.\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nWow, least relevant job interview everrr? We deal with transport requests for people.\n\n", "people", 0));
        // Together with the lines around it this forms a chain, job to people to strange, all in
        // category 0.
        theNPC.topics.Add(new NPCclass.topic("people", 0, false, "\nWell, not entire people of course. Persons, sometimes animals. Even strange ones.\n", "strange", 0));
        theNPC.topics.Add(new NPCclass.topic("strange", 0, false, "\nIf you want to see the strangest creatures from all over the land, head to the northern part of the outer ring, old slaughter house.\n"));
        theNPC.dontknow_topic_text = "\nWon't comment on ";
        theNPC.dontknow_person_text = "\nWon't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 121 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "pass" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 121 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "pass" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // A third "hello" impact, keyed on quest 121 being completed or rewarded rather than open,
        // so "pass" is still proposed once that quest has moved past open.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 121 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "pass" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // With quest 123 open, "hello" also proposes "sandy isles".
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 123 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "sandy isles" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // "pass" proposes "sandy isles" while quest 123 is open, and the next impact does the same
        // once 123 is completed or rewarded.
        oneimpact = new NPCclass.quest_impact("pass", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 123 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "sandy isles" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new NPCclass.quest_impact("pass", false);
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 123 });
        oneimpact.extra_topics_proposed = create_list(new string[] { "sandy isles" });
        oneimpact.extra_topics_categories = create_intlist(new int[] { 0 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // This impact proposes no topics. If 123 is open and 124 is ungiven, it starts 124. The
        // impact at 213 repeats these exact conditions on "sandy isles", so either topic can start
        // quest 124.
        oneimpact = new NPCclass.quest_impact("pass", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 123 });
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 124 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 124 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // "Bracya" completes quest 121 only while 121 is open, which matches its text about
        // handing over a pass.
        oneimpact = new NPCclass.quest_impact("Bracya", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 121 });
        oneimpact.quests_this_completes = create_intlist(new int[] { 121 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        oneimpact = new NPCclass.quest_impact("sandy isles", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 123 });
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 124 });
        oneimpact.quests_this_starts = create_intlist(new int[] { 124 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        // With 123 open, the conditions allow a first ask of "sandy isles" to match the impact
        // above, because 124 is ungiven, and start 124. A later ask, with 124 now open, matches
        // this one and completes it.
        oneimpact = new NPCclass.quest_impact("sandy isles", false);
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 124 });
        oneimpact.quests_this_completes = create_intlist(new int[] { 124 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }


    /// <summary>
    /// Builds a book seller with no shop_specs, no quests and a following_which_leader of 0.
    /// </summary>
    public NPCclass give_map69_NPC10()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Insolahg";
        theNPC.appearance_if_never_spoken_to = "an old book store owner";
        theNPC.NPCpicid = 81;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;
        // The bookstore comes from a static builder rather than being set inline, so the books
        // offered are defined there, not here.
        theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map69_10();

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nOh hello, did not hear you coming in. Looking for some books?\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nOh hello again, need some more books?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nI sell books, in particular expensive ones.\n\n"));
        theNPC.dontknow_topic_text = "\nWon't comment on ";
        theNPC.dontknow_person_text = "\nWon't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }


    /// <summary>
    /// Builds the knight: the only NPC in this file with trainer entries and a guild value.
    /// </summary>
    public NPCclass give_map69_NPC11()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Vidmuel";
        theNPC.appearance_if_never_spoken_to = "an impressive knight";
        theNPC.NPCpicid = 10;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 3;

        theNPC.topics = new List<NPCclass.topic>();
        // Both greetings flow on to "Lord Aldrich" with category 3, which matches the topic
        // defined at 269.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "<The knight nods at you approvingly>\n\nGood to see you back, Lord Aldrich would be most pleased.", "Lord Aldrich", 3));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n<He just nods at you, about as warm a welcome as you can get from him>\n\n", "Lord Aldrich", 3));
        // Two trailing pairs point one topic at two follow-ons, each with its own category: "Lord
        // Aldrich" 3 and "knights" 2.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nI lead the city guards now. The new warden in the castle did not like to hear my opinions.\n\n\n", "Lord Aldrich", 3, "knights", 2));
        theNPC.topics.Add(new NPCclass.topic("knights", 2, false, "I am still the first knight technically.  You have proven worthy already, if you want someone to become a knight just speak the word.\n\n<click GUILD below for more info>"));
        theNPC.topics.Add(new NPCclass.topic("Lord Aldrich", 3, false, "<he gets angry>\n\nUnfortunately, he was ousted by the new powers and now chooses to fight deadly far away battles. Good on him.\n\n"));
        // Topics built field by field through the default constructor pass no boolean and set
        // their flow-on lists explicitly; here both lists are empty.
        newtopic = new NPCclass.topic();
        newtopic.topictag = "evil forces";
        newtopic.category = 1;
        newtopic.displaytext = "\nThe evil will be overcome. But I am not sure what price we are paying for it. The 'emergency' aggregation of power I think will mysteriously remain for a long time...";
        newtopic.flowon_topic_tags = create_list(new string[] { });
        newtopic.flowon_topic_category = create_intlist(new int[] { });
        theNPC.topics.Add(newtopic);
        newtopic = new NPCclass.topic();
        newtopic.topictag = "Vidmuel";
        newtopic.category = 3;
        newtopic.displaytext = "\nThat is my name. First knight in the realm still.\n\n";
        // Parallel lists again: "knights" at index 0 pairs with 2, the category of the "knights"
        // topic.
        newtopic.flowon_topic_tags = create_list(new string[] { "knights" });
        newtopic.flowon_topic_category = create_intlist(new int[] { 2 });
        theNPC.topics.Add(newtopic);

        theNPC.dontknow_topic_text = "\nNot much to say about ";
        theNPC.dontknow_person_text = "\nNot much to say about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // Seven trainer entries, each with false as the second argument; the first numbers 2, 3,
        // 19, 26, 48, 46 and 55 are all different.
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(2, false, 78, 40));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(3, false, 78, 40));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(19, false, 65, 56));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(26, false, 70, 44));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(48, false, 70, 94));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(46, false, 70, 194));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(55, false, 60, 294));
        theNPC.leader_for_a_guild = 10;

        return theNPC;
    }


    /// <summary>
    /// Builds a port guard that shares NPC7's name and picture 210 but has its own greetings and
    /// job text.
    /// </summary>
    public NPCclass give_map69_NPC12()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a guard";
        theNPC.appearance_if_never_spoken_to = "a guard";
        theNPC.NPCpicid = 210;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWelcome to Tartessos. Move on, don't let me detain you.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nMove on. Don't let me detain you.\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\n\nWe guard the mighty trade port of Tartessos, the glory of the realm! Against attacks foreign and domestic.", "attacks", 0));
        // Nearly the same wording as NPC7's "attacks" topic but a separate literal, so editing one
        // does not change the other.
        theNPC.topics.Add(new NPCclass.topic("attacks", 0, false, "\nBeen several years, and before my time as guard, but back then everyone was more trustworthy, then two guild members got assassinated. And now all this evil crawling around as well.\n"));
        theNPC.dontknow_topic_text = "\nWon't comment on ";
        theNPC.dontknow_person_text = "\nWon't comment on ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }


    /// <summary>
    /// Builds a minimal NPC: three topics with no flow-ons, no impacts and no trainer entries.
    /// </summary>
    public NPCclass give_map69_NPC13()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a busy man";
        theNPC.appearance_if_never_spoken_to = "a busy man";
        theNPC.NPCpicid = 279;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nCan't you see I am busy? Things to do, money to make, mouths to feed.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nCan't you see I am busy? Things to do, money to make, mouths to feed.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nDefinitely not talking to you if by 'job' you mean earning money.\n\n"));
        theNPC.dontknow_topic_text = "\nNo time to talk about ";
        theNPC.dontknow_person_text = "\nNo time to talk about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }


    /// <summary>
    /// Built the same way as NPC13, with the same "don't know" text but different dialogue.
    /// </summary>
    public NPCclass give_map69_NPC14()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "a small man";
        theNPC.appearance_if_never_spoken_to = "a small man";
        theNPC.NPCpicid = 307;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 6;

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n<he nods to you>\n\nGood day to ya.\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n<he nods to you>\n\nGood day to ya.\n\n"));
        // Unlike most topics in this file, this text starts without a newline.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "What people do in a port, we buy and sell, and eat and drink, and work and play.\n\nNot everyone can have fancy jobs, you know? Killing dragons and stuff."));
        theNPC.dontknow_topic_text = "\nNo time to talk about ";
        theNPC.dontknow_person_text = "\nNo time to talk about ";
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

}
