/*
 * Builds five NPCs for map 79 as fully populated NPCclass objects: a cleric with a bookstore, an
 * exorcist whose ally topic drives quest 179, an insignia shopkeeper, a wizard who enchants and
 * trains, and a warrior trainer. Each give_map79_NPCn method creates a fresh NPCclass in the
 * shared field theNPC. It then fills identity fields, dialogue topics, replies for unknown topics,
 * quest impacts and trainer lists, and returns the object. The working objects oneimpact and
 * newtopic are also shared fields, reused for each entry once it is added, so two builders must
 * not run at the same time. Topics and impacts are linked through the same tag strings, such as
 * hello, hellonew and ally.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class NPCContentAddon
{
    /// <summary>
    /// Builds Roylance. The greetings lead to "books", "books" leads to "funny", "funny" offers
    /// "more" or "stop", and "more" leads to "stop", so the joke chain always offers a way out. His
    /// hello impacts react to quests 226 and 227, and the SWORD quest 173 adds an ally prompt.
    /// </summary>
    public NPCclass give_map79_NPC6 ()   //Roylance
	{
		// A new object is made on each call. theNPC is a shared field, so the returned reference
		// stays in it until the next builder overwrites it.
		theNPC = new NPCclass ();
		theNPC.displayname = "Roylance";
		theNPC.appearance_if_never_spoken_to = "a busy cleric";
		theNPC.NPCpicid = 286;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 10;
		// The bookstore content comes from a separate builder whose name pairs map 79 with slot 6,
		// the same slot as this method.
		theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map79_6 ();
		// In every builder here, only the two greetings pass true as the third argument. The
		// trailing tag and number pairs have the same shape as the flowon_topic_tags and
		// flowon_topic_category fields set by hand in give_map79_NPC9; here that pair is "books"
		// with 0.
		theNPC.topics = new List<NPCclass.topic> ();

		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,
			"\nBlessings to you. How can I be of service?\n\n", "books", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nBlessings to you. How can I be of service?\n\n", "books", 0));
		// No follow-on chain in this NPC leads to "ally". The topic is offered only through the
		// extra_topics_proposed entries of the SWORD impacts below.
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, 
			"\nI am not born for battle, I am sorry.\n\n"));
		theNPC.topics.Add(new NPCclass.topic("books", 0, false, "A lot of organising, repairing and things. I love to work with books. They" +
			"can be funny, too!", "funny", 0));
		theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I am caretaking for the spellbooks we priests and clerics may need. Or even exorcists" +
			" in some case. We give out copies for appropriate donations to the god of light.", "books", 0));
		// This topic carries two follow-on pairs, so after the first joke the player is offered
		// both "more" and "stop".
		theNPC.topics.Add(new NPCclass.topic("funny", 0, false, "<He starts to glow happily, as if you switched something on>.\n\nOne book says to the " +
			"other: 'you look thinner'. Replies the other 'I had my appendix removed'.", "more", 0, "stop", 0));
		theNPC.topics.Add (new NPCclass.topic ("more", 0, false, "\nYesterday a book fell on my head. I only got myshelf to blame.\n\n", "stop", 0));
		// With no follow-on pairs, this topic ends the joke chain.
		theNPC.topics.Add (new NPCclass.topic ("stop", 0, false, "\nOk.\n\n<He returns to being a quiet shy cleric>\n\n"));
		
		//Any important unknown topics:
		theNPC.dontknow_topic_text = "\nNot really interested in ";
		// Both unknown-topic replies are the same here. Kildar is the only NPC in this file whose
		// two replies differ.
		theNPC.dontknow_person_text = "\nNot really interested in ";
		
		// The list is assigned even when it stays empty, as in Kildar. As a result, each returned
		// NPC has non-null topic, impact and trainer lists.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		// The same quest id is both the condition and the reset target, so greeting Roylance while
		// 226 is open puts it back to ungiven. Koygor carries the identical pair of impacts for
		// 226 and 227.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{226});//Holy Book Solicitation
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{226});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{227});//Exorcist Tomes Wanted
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{227});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		// new int[1] yields a one-element list holding 0. That category list lines up one-to-one
		// with the single proposed tag "ally" at category 0, so the two lists must keep equal
		// length.
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// The same condition is repeated for "hello", so the ally prompt appears on repeat
		// greetings as well as on the first one.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// An empty list means this NPC trains nothing. The -1 given to leader_for_a_guild below is
		// used by every NPC here that leads no guild.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

    /// <summary>
    /// Builds Hexbane42. Quest 179 carries his recruitment: the ally topic starts it while SWORD
    /// (173) is open and 179 is ungiven, and completes it while it is open. Once 179 is completed
    /// or rewarded, the ally reply is replaced by a confirmation text, and the greeting changes
    /// while 179 is completed but unrewarded.
    /// </summary>
    public NPCclass give_map79_NPC7 ()   //Hexbane42
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Hexbane42";
		theNPC.appearance_if_never_spoken_to = "an exorcist";
		theNPC.NPCpicid = 376;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 10;

		theNPC.topics = new List<NPCclass.topic> ();
		
		// Both greetings flow on to "name", which answers for his unusual display name.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 
			"\nAh, the adventurers! Been waiting a long time to meet you.\n\n\n", "name", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nHello again my friends.\n\n\n", "name", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
			"\nI am an exorcist. I bash the undead, flog the demons, spank the succubi.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("name", 0, false, "\nMy parents were RPG nerds. What can I say ...\n\n"));

		//win condition:
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "<You describe the great fight ahead>\n\n" +
			"It would be an honour to fight this great evil!\n\n<YOU SECURED AN ALLY!>"));
		
		//Any important unknown topics:
		theNPC.dontknow_topic_text = "\nNot familiar with ";
		theNPC.dontknow_person_text = "\nNot familiar with ";
		
		// The ally impacts below are listed by the state of quest 179: completed or rewarded, then
		// ungiven, then open. The single hello impact reacts to completed-but-unrewarded.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		// The greeting switches to this meeting text only while 179 is completed but not yet
		// rewarded. In the ungiven and open states he keeps the plain hello.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{179});
		oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the " +
			"druid cove. I am sure there will be enough demons for everyone!\n\n<He grins>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Once 179 is completed or rewarded, the ally topic shows this override instead of the
		// text that ends in the ally-secured banner, so the banner is not shown again.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{179});
		oneimpact.overriding_text_to_show = "I will aid you in the final battle, and will meet you at the " +
			"druid cove. I am sure there will be enough demons for everyone!\n\n<ALLY ALREADY CONFIRMED>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// Both conditions must hold: SWORD is open and 179 has not been given. The ungiven check
		// stops this start from matching once 179 has been handed out.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{179});//backup recruit
		oneimpact.quests_this_starts = create_intlist(new int[]{179});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// This entry requires 179 to be open, which the previous entry brings about. Together the
		// two entries let the ally topic carry 179 from ungiven to open to completed.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{179});//backup recruit
		oneimpact.quests_this_completes = create_intlist(new int[]{179});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// The ally prompt is offered only while 173 is open and 179 is still ungiven, so it
		// disappears once recruitment has started. One entry exists for hellonew and one for
		// hello.
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{179});//backup recruit
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{179});//backup recruit
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;

		return theNPC;
	}

    /// <summary>
    /// Builds Koygor, an insignia merchant whose only quest role is the 226/227 resets he shares
    /// with Roylance. Most of the method fills shop_specs, and the topics and impacts follow.
    /// </summary>
    public NPCclass give_map79_NPC8 ()   //Koygor
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Koygor";
		theNPC.appearance_if_never_spoken_to = "a quiet exorcist";
		theNPC.NPCpicid = 336;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		// This copies NPCpicid, so NPCpicid must be set before this line. Jaimar, by contrast,
		// gives his enhancer its own picid.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Holy Crap";
		theNPC.shop_specs.description = "Koygor has a wide variety of insignia for exorcist, and even some for priests " +
			"and clerics.";
		// The value is 510 seconds: 510 / 60 gives the 8.5 minutes noted.
		theNPC.shop_specs.time_for_one_item_to_disappear = 510;//8.5 min
		theNPC.shop_specs.size_of_shopstock = 81;
		// The sale level is 435, against buy levels of 48 general, 60 premium and 10 junk. The
		// premium conditions, prefix and suffix lists below are all left empty.
		theNPC.shop_specs.general_sale_pricelevel = 435;
		theNPC.shop_specs.general_buy_pricelevel = 48;
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		theNPC.shop_specs.premium_buy_pricelevel = 60;
		// "insignia" is the only class listed as not junk, and it is also the only identifiable
		// class below, in line with is_this_insignia_shop.
		theNPC.shop_specs.notjunk_itemclasses = create_list(new string[]{"insignia"});
		theNPC.shop_specs.premium_conditions = create_list (new string[]{});
		theNPC.shop_specs.premium_prefix = create_list (new string[]{});
		theNPC.shop_specs.premium_suffix = create_list (new string[]{});

		theNPC.shop_specs.message_out_of_money = "Was always bound to cost you...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it!\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nNice.\n\n";

		// Each of these three levels is set separately: 20 for unidentified items, 3 for cursed
		// items and 5 for identifying.
		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;
		theNPC.shop_specs.to_id_pricelevel = 5;
		theNPC.shop_specs.id_able_itemclasses = create_list(new string[]{"insignia"});

		theNPC.shop_specs.is_this_insignia_shop = true;

		// itemvariants is left empty, so the stock is described entirely by insigniavariants.
		theNPC.shop_specs.itemvariants = new List<Lootclass> ();

		//lowcost stuff for priests
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass> ();
		
		// Each variant names a class, a number and an array of boost_wish entries. In the three
		// "random" wishes, the first value falls from 100 to 50 to 20 while the last two values
		// rise from 4–8 to 6–10 to 9–13; the "any_small", "any_med" or "any_big" wishes follow.
		// The variants in each group differ only in the size tags they end with.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 30, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_small"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 30, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_med"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 30, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (40, "any_big")}));
		//medium cost stuff for cleric
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("cleric", 20, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_small"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		// The cleric group repeats the priest group's three wish patterns exactly, with 20 in
		// place of 30 as the second argument.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("cleric", 20, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_med"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("cleric", 20, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (40, "any_big")}));

		//high cost stuff for exorcist
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 110, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_small"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		// The exorcist variants come in two runs of three, with second arguments 110, 80, 60 and
		// then 170, 120, 90. Both runs use the same three wish patterns as the priest and cleric
		// groups, so only the second argument separates them.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 80, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_med"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 60, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (40, "any_big")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 170, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_small"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 120, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_small"),
			new Insignialootclass.boost_wish (40, "any_med"),
			new Insignialootclass.boost_wish (15, "any_med")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 90, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (40, "any_big")}));
		// This variant and the standard priest variant after it keep every random wish high (100,
		// 90, 80) and end with 80 "any_big" instead of 40.
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 20, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (90, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (80, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_big")}));

		//std stuff for priests
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 5, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "random", -1, 4, 8),
			new Insignialootclass.boost_wish (90, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (80, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_big")}));
		//devotions for priests
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 29, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "spell", 66, 4, 8),
			new Insignialootclass.boost_wish (90, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (80, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_big")}));
		// The devotion and reverence variants replace the first "random" wish with "spell" and put
		// 66 where random wishes pass -1. This variant and the 129 exorcist variant lower the
		// other random wishes to 50 and 20 and end with "any_small".
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("priest", 39, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "spell", 66, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_small")}));
		//reverencies for exorcist
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 59, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "spell", 66, 4, 8),
			new Insignialootclass.boost_wish (90, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (80, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_big")}));
		theNPC.shop_specs.insigniavariants.Add (new Insignialootclass ("exorcist", 129, new Insignialootclass.boost_wish[]{
			new Insignialootclass.boost_wish (100, "spell", 66, 4, 8),
			new Insignialootclass.boost_wish (50, "random", -1, 6, 10),
			new Insignialootclass.boost_wish (20, "random", -1, 9, 13),
			new Insignialootclass.boost_wish (100, "any_med"),
			new Insignialootclass.boost_wish (80, "any_small")}));

		//greetings
		theNPC.topics = new List<NPCclass.topic> ();
		
		// The shopkeeper's greetings carry no follow-on topics, so "insignia" is reached only from
		// "job".
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 
			"\nGreetings. Are you in need of a holy insignia?\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings again.\n\n\n"));
		
		//job
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
			"I manufacture and sell holy insignia, the finest in the land.", "insignia", 0));
		theNPC.topics.Add(new NPCclass.topic("insignia", 0, false, 
			"Whether exorcist, cleric or priest, you should always accept the holy aid where it is available."));

		//Any important unknown topics:
		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		// These are the same 226/227 resets as Roylance's, so greeting either NPC while one of
		// those quests is open returns that quest to ungiven.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{226});//Holy Book Solicitation
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{226});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{227});//Exorcist Tomes Wanted
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{227});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The merchant has no trainer entries and leads no guild.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

    /// <summary>
    /// Builds Jaimar, who combines three roles: an enhancer with three enhancements, the leader of
    /// guild 18, and a trainer for three spells. Like Roylance, he is offered "ally" only while
    /// SWORD is open, but his ally reply declines and points to someone else.
    /// </summary>
    public NPCclass give_map79_NPC9 ()   //Jaimar
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Jaimar";
		// Unlike the other NPCs here, his appearance text is just his name.
		theNPC.appearance_if_never_spoken_to = "Jaimar";
		theNPC.NPCpicid = 42;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 3;

		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		// The enhancer picid 9 is set on its own rather than copied from NPCpicid 42, unlike
		// Koygor's shop.
		theNPC.enhance_specs.picid = 9;
		theNPC.enhance_specs.displayname = "JAIMAR'S ADVANCED ENCHANTMENTS";
		theNPC.enhance_specs.description = "HE CAN HELP YOU EMBED SOME OF YOUR MANA IN YOUR WEAPONS.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		// The first two enhancements share a name stem, the target "all weapons no offhand" and
		// the effect "magic@13@32". They differ only in the eighth argument (5 against 2), in the
		// eleventh and twelfth arguments (0, 0 against 3, 90) and in their name suffixes.
		theNPC.enhance_specs.enhancements.Add (
			new NPCclass.enhancement ("JAZZ IT UP REAL GOOD\n(WITH JAIMAR'S HELP)", 3, "all weapons no offhand", 1, 3, -1, 0, 5, 0, 0, 
			0, 0, 
			create_list(new string[]{"magic@13@32"})));
		theNPC.enhance_specs.enhancements.Add (
			new NPCclass.enhancement ("JAZZ IT UP REAL GOOD\n(WITH OWN MANA)", 3, "all weapons no offhand", 1, 3, -1, 0, 2, 0, 0, 
			3, 90, 
			create_list(new string[]{"magic@13@32"})));
		// The speed enhancement uses a "random" target and the effect "speed@4@4". Unlike the
		// magic enhancements, its ninth through twelfth arguments are all non-zero (2, 50, 2, 50).
		theNPC.enhance_specs.enhancements.Add (
			new NPCclass.enhancement ("NEED FOR SPEED", 3, "random", 0, 5, -1, 0, 3, 2, 50, 
			2, 50, 
			create_list(new string[]{"speed@4@4"})));
				
		theNPC.topics = new List<NPCclass.topic> ();
							
		// The greetings offer both "craft" and "guild", and "job" offers the same pair, so the
		// guild invitation is reachable in two steps.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 
			"\nSo good to see you back. We had feared the worst.\n\n", "craft", 0, "guild", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGreetings again.\n\n\n", "craft", 0, "guild", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
			"I help making our troops' weapons be more effective, by adding magic damage to them." +
			" Here in my new lab this works much better than a few years ago. And I am administering the wizard's guild.", "craft", 0, "guild", 0));
		theNPC.topics.Add (new NPCclass.topic ("guild", 0, false, 
			"I am the leader of the wizard's guild. If you want to join the guild, just let me know, you have " +
			"proven your worth."));
        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, 
			"I have researched a remarkable enhancement magic recently, I can make items boost your speed! " +
			"With a bit of ... investment of the owner of course."));
		// The only route to "ally" is the SWORD impacts below, since no chain leads to it; the
		// text declines and names another wizard.
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, 
			"I wish I could but I have commitments to the warden, but you will" +
			" be well served by enlisting Sylus as an ally, he is a wizard that lives just across the road.."));
		
		//category chart: 		1: good guy stuff, 2: player related, 3: grapevine, 4: personal NPC stuff
		
		newtopic = new NPCclass.topic ();
		// This topic is built field by field instead of through the constructor. flowon_topic_tags
		// and flowon_topic_category are parallel lists, here pairing "guild" with the single 0
		// from new int[1].
		newtopic.topictag = "wizards";
		newtopic.category = 2;
		newtopic.displaytext = "An important role is played by our guild.  Magic can be a blessing as well as a curse, and its power " +
			"can overcome the righteous mind. If you want to join the guild, just let me know, you have " +
			"proven your worth.";
		newtopic.flowon_topic_tags = create_list(new string[]{"guild"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "ZOMOK";
		newtopic.category = 3;
		newtopic.displaytext = "An ancient dragon god, he represents raw natural power and force.  Neither good nor evil. The small temple devoted to him has a sealed passage, but neither the acolyte nor myself knew how to open it.";
		// Empty tag and category arrays give this grapevine entry no follow-on and keep both lists
		// at length zero.
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist (new int[]{});
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		// Kildar defines the same tag with a different text, so the answer depends on which NPC is
		// asked.
		newtopic.topictag = "Lord Aldrich";
		newtopic.category = 3;
		newtopic.displaytext = "Our former leader.\n\nA said turn of events.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist (new int[]{});
		theNPC.topics.Add (newtopic);

		//Any important unknown topics:
		theNPC.dontknow_topic_text = "\nDon't know much about ";
		theNPC.dontknow_person_text = "\nDon't know much about ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});//SWORD
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});oneimpact.extra_topics_categories = create_intlist(new int[1]);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Each trainerstats takes a first value that differs per line, false, and two numbers. The
		// trailing comment names what each entry teaches.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (31, false, 80, 62));//remove curse
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (29, false, 56, 30));//dispel magic
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (35, false, 60, 140));//identify spell
		// Only Jaimar and Kildar (9) set a guild here; the rest use -1.
		theNPC.leader_for_a_guild = 18;

		return theNPC;
	}

    /// <summary>
    /// Builds Kildar, the troop trainer. He has topics only, no quest impacts, thirteen trainer
    /// entries, and leadership of guild 9.
    /// </summary>
    public NPCclass give_map79_NPC10 ()   //Kildar
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "Kildar";
		theNPC.appearance_if_never_spoken_to = "a warrior";
		theNPC.NPCpicid = 100;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 3;

		theNPC.topics = new List<NPCclass.topic> ();
			
		// Neither greeting offers follow-on topics, so "job" and the hand-built topics are reached
		// only by asking for them.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 
			"At last! I heard you are back, but wanted to see it " +
			"myself to believe it. What great tides. Must be a sign we can win " +
			"this war."));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 
			"\nGood to see you again.\n\nJust let me know if you are interested in combat training.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false ,
			"I am in charge of troop training. We have many recruits constantly being deployed, and not " +
			"all return in one piece if we don't train them right. And Ozob here helps as well"));

		// This is the same tag as Jaimar's, with a different reply.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Lord Aldrich";
		newtopic.category = 3;
		newtopic.displaytext = "\nThe finest leader we could have wished for.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist (new int[]{});
		theNPC.topics.Add (newtopic);

		// By the category chart in give_map79_NPC9, "warriors" is category 2 and "evil forces" is
		// category 1. None of Kildar's hand-built topics flows on to another.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "warriors";
		newtopic.category = 2;
		newtopic.displaytext = "Warriors are a very loose 'guild', but we do have rules.  You have proven yourself worthy already.";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist (new int[]{});
		theNPC.topics.Add (newtopic);
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "evil forces";
		newtopic.category = 1;
		newtopic.displaytext = "<his expression becomes very stern>\n\nWe have lost many good men against them.";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist (new int[]{});
		theNPC.topics.Add (newtopic);


		//Any important unknown topics:
		theNPC.dontknow_topic_text = "\nDon't know much about ";
		// Kildar is the only NPC here whose reply for unknown persons differs from his reply for
		// unknown topics.
		theNPC.dontknow_person_text = "\nNever met ";
		
		// The list is left empty, so Kildar reacts to no quest state.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		// Most entries take 70 as the last number. The exceptions are passageway finding (130),
		// ranged combat (50), attack magic (86), summoning (60) and groupfighting (90).
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (1, false, 60, 70));//hide specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (2, false, 74, 70));//melee combat specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (3, false, 62, 70));//parry skill
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (4, false, 56, 70));//dodge skill
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (5, false, 65, 70));//weapon specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (6, false, 52, 70));//shield specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (7, false, 48, 70));//armor skill
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (12, false, 42, 130));//passageway finding
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (16, false, 55, 50));//ranged combat specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (20, false, 60, 86));//attack magic specialist
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (27, false, 70, 60));//summoning and control
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (33, false, 60, 70));//defence magic
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (61, false, 75, 90));//groupfighting
		theNPC.leader_for_a_guild = 9;

		return theNPC;
	}

}
