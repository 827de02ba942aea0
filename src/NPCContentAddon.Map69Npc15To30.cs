public partial class NPCContentAddon {

	/// <summary>
	/// Builds the sword-smith NPC, which has a shop, an enhancer and two trainer entries on top of
	/// the dialogue fields every NPC here gets. Each give_map69_NPC method assigns a new object to
	/// the shared theNPC member and returns it. A caller must keep the returned reference, because
	/// the next builder call points theNPC at a different object.
	/// </summary>
	public NPCclass give_map69_NPC15 (){
		// A fresh NPCclass is assigned before any field is set, so no field values from a
		// previously built NPC carry over through theNPC.
		theNPC = new NPCclass ();
		theNPC.displayname = "Hoarynz";
		theNPC.appearance_if_never_spoken_to = "a huge smiling smith";
		theNPC.NPCpicid = 372;
		theNPC.happinessdisplayed = 3;
		// Every builder in this class sets following_which_leader to 6 and leader_for_a_guild to
		// -1, so all sixteen NPCs share the same leader value and the same guild value.
		theNPC.following_which_leader = 6;
		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		// Copies the NPC's picture id into the shop, so changing NPCpicid above also changes the
		// shop's picture. The enhancer further down sets its own id instead.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Cut to it";
		theNPC.shop_specs.description = "An experienced sword smith and trainer.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 300;
		// Both shops in this class use 51 for the stock size, while their variant lists below hold
		// 12 and 9 entries.
		theNPC.shop_specs.size_of_shopstock = 51;
		// The buy levels rise from junk (16) through general (46) to premium (70), and the sale
		// level is much higher at 585. The staff shop further down uses the same buy levels with a
		// sale level of 385.
		theNPC.shop_specs.general_sale_pricelevel = 585;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		// The notjunk and id_able lists name the same two class strings, "1h blade" and "2h
		// blade", that every stock entry below uses.
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[]{
			"1h blade",
			"2h blade"
		});
		// Premium conditions, prefixes and suffixes are empty lists built through create_list
		// rather than left unassigned.
		theNPC.shop_specs.premium_conditions = create_list (new string[0]{
		});
		theNPC.shop_specs.premium_prefix = create_list (new string[0]{
		});
		theNPC.shop_specs.premium_suffix = create_list (new string[0]{
		});
		// Of the four shop messages, only the thank-you and sale-acceptance texts are wrapped in
		// newlines. The out-of-money and identifying texts have none, so adding newlines changes
		// how each one is spaced.
		theNPC.shop_specs.message_out_of_money = "Get the money or I CUT you";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nPleasure.\n";
		theNPC.shop_specs.message_when_identifying = "Interesting sword, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[]{
			"1h blade",
			"2h blade"
		});
		// There are twelve stock rows, six per blade class. Each 2h row copies the 1h row six
		// places above it except for a smaller final number (20 against 5 in the first pair). The
		// last column therefore sums to 290 for the 1h rows and 75 for the 2h rows.
		theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass> ();
		// Every blade row passes -1 as its first argument, while the staff shop's rows pass 72 or
		// 74.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "good nonblank nonornate", "random", "random", "all", 3325, 33300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "good nonblank nonornate", "random", "random", "all", 8325, 83300, 100));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "good nonblank nonornate", "random", "random", "all", 18325, 193300, 50));
		// Each class has three "good nonblank nonornate" rows with eighth arguments 3325, 8325 and
		// 18325, then three "very good" rows with 8325, 12325 and 18325.
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "very good", "random", "random", "all", 8325, 43300, 40));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "very good", "random", "random", "all", 12325, 133300, 60));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "1h blade", "any", "very good", "random", "random", "all", 18325, 293300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good nonblank nonornate", "random", "random", "all", 3325, 33300, 5));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good nonblank nonornate", "random", "random", "all", 8325, 83300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "good nonblank nonornate", "random", "random", "all", 18325, 193300, 15));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "very good", "random", "random", "all", 8325, 43300, 10));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "very good", "random", "random", "all", 12325, 133300, 15));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (-1, "2h blade", "any", "very good", "random", "random", "all", 18325, 293300, 10));
		// The enhancer is a second service on the same NPC, with its own name, description and
		// picture id 19, set apart from the shop settings above.
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 19;
		theNPC.enhance_specs.displayname = "THE CUTTING EDGE";
		theNPC.enhance_specs.description = "GOOD SWORDS CAN ONLY GET BETTER";
		theNPC.enhance_specs.enhancements = new System.Collections.Generic.List<NPCclass.enhancement> ();
		// Each enhancement takes a name, several integers and a list of "key@number" strings built
		// with create_list. The four entries here pair up by key: "phys" at 17 and 20, and
		// "physgap" at 20 and 25. Within each pair, the entry with the larger number also has 4
		// rather than 2 as its second argument.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("CUT IT", 2, "swords", 3, 2, -1, 33000, 3, 0, 0, 0, 0, create_list (new string[]{"phys@17"})));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("CUT IT ALWAYS", 2, "swords", 2, 3, -1, 24000, 2, 0, 0, 0, 0, create_list (new string[]{"physgap@20"})));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("CUT IT DEEP", 4, "swords", 4, 2, -1, 182000, 4, 0, 0, 0, 0, create_list (new string[]{"phys@20"})));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("BLITZ IT", 4, "swords", 2, 5, -1, 130000, 3, 0, 0, 0, 0, create_list (new string[]{"physgap@25"})));
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		// Here the first-visit and repeat greetings have identical text. Both greetings pass true
		// as the third argument and "job" passes false; every NPC in this class follows that
		// true/false pattern for its topics.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<The brown skinned smith bellows>\nHELLO! You look like you need a better sword.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n<The brown skinned smith bellows>\nHELLO! You look like you need a better sword.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nSwords.\n\nBut I prefer one-handed, though I do have a few that require two.\n"));
		// Both fallback texts end mid-phrase with a trailing space and an unclosed "<", so they
		// read as the start of a longer line. Keep the trailing space when editing them.
		theNPC.dontknow_topic_text = "\n<He just grunts as you mention ";
		theNPC.dontknow_person_text = "\n<He just grunts as you mention ";
		// This NPC has no quest impacts or triggers, but the list is still created rather than
		// left null.
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		// The two trainer entries pass unexplained integers and a false flag. Check the
		// trainerstats constructor before changing them.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (2, false, 85, 80));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (3, false, 70, 80));
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds a shop-only NPC that stocks staffs, with no enhancer and no trainer entries. Unlike
	/// the sword smith, its notjunk and id_able lists are empty.
	/// </summary>
	public NPCclass give_map69_NPC16 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Baldenor";
		theNPC.appearance_if_never_spoken_to = "an old man with a staff";
		theNPC.NPCpicid = 74;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.shop_specs.shop_active = true;
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Cane you kick it?";
		theNPC.shop_specs.description = "A strange shop that just has ... canes.";
		// Items here use 800 for the disappearance time, against 300 at the sword smith.
		theNPC.shop_specs.time_for_one_item_to_disappear = 800;
		theNPC.shop_specs.size_of_shopstock = 51;
		theNPC.shop_specs.general_sale_pricelevel = 385;
		theNPC.shop_specs.general_buy_pricelevel = 46;
		theNPC.shop_specs.junk_buy_pricelevel = 16;
		theNPC.shop_specs.premium_buy_pricelevel = 70;
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[0]{
		});
		theNPC.shop_specs.premium_conditions = create_list (new string[0]{
		});
		theNPC.shop_specs.premium_prefix = create_list (new string[0]{
		});
		theNPC.shop_specs.premium_suffix = create_list (new string[0]{
		});
		theNPC.shop_specs.message_out_of_money = "No money no cane...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nPleasure.\n";
		theNPC.shop_specs.message_when_identifying = "Interesting thing, have a look.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";
		theNPC.shop_specs.unid_pricelevel = 19;
		theNPC.shop_specs.cursed_pricelevel = 6;
		theNPC.shop_specs.to_id_pricelevel = 6;
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[0]{
		});
		// There are nine stock rows, all of class "staff": six with first argument 72 and three
		// with 74. Rows in the 72 group that share the eighth argument 3325 have different ninth
		// arguments (33300 and 633300). The 74 group reuses number pairs from the 72 group with
		// smaller final numbers (5, 12 and 8, summing to 25 against 290).
		theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass> ();
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "good nonblank nonornate", "random", "random", "all", 3325, 33300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "good nonblank nonornate", "random", "random", "all", 8325, 133300, 60));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "good nonblank nonornate", "random", "random", "all", 13325, 333300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "good nonblank nonornate", "random", "random", "all", 3325, 633300, 20));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "very good", "random", "random", "all", 13325, 333300, 120));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (72, "staff", "any", "very good", "random", "random", "all", 3325, 633300, 50));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (74, "staff", "any", "good nonblank nonornate", "random", "random", "all", 3325, 633300, 5));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (74, "staff", "any", "very good", "random", "random", "all", 13325, 333300, 12));
		theNPC.shop_specs.itemvariants.Add (new Lootclass (74, "staff", "any", "very good", "random", "random", "all", 3325, 633300, 8));
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		// Unlike the smith, this NPC's first-visit and repeat greetings differ ("have" versus
		// "still have"), while the job text repeats the same closing phrase.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nI have canes. Even candy canes. All in MINT condition.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nI still have canes. Even candy canes. All in MINT condition.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI sell canes. Even candy canes. All in MINT condition.\n\n"));
		theNPC.dontknow_topic_text = "\n<He just sniggers as you mention ";
		theNPC.dontknow_person_text = "\n<He just sniggers as you mention ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// A dialogue-only NPC with three topics, empty quest and trainer lists, and no shop or
	/// enhancer assigned.
	/// </summary>
	public NPCclass give_map69_NPC17 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Warrell";
		theNPC.appearance_if_never_spoken_to = "a tall old man";
		theNPC.NPCpicid = 36;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWhat do you want here? This is off limits.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWhat do you want here? This is off limits.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am in charge of storage for the council and some of the more professinal traders.\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Same dialogue-only shape as the previous builder, differing only in name, picture, happiness
	/// and text.
	/// </summary>
	public NPCclass give_map69_NPC18 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Endranos";
		theNPC.appearance_if_never_spoken_to = "a sturdy small man";
		theNPC.NPCpicid = 104;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nCarts, donkeys, horses. Everything that makes this busy place get on with what they need to do in terms of land logistics.\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// A dialogue-only NPC with a fourth topic that its greetings link to.
	/// </summary>
	public NPCclass give_map69_NPC19 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Gargon";
		theNPC.appearance_if_never_spoken_to = "a concerned man";
		theNPC.NPCpicid = 87;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		// The six-argument topic form adds a topic name and 0. Both greetings name "ship", which
		// is defined as its own topic below, so renaming it means changing all three strings
		// together.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings. Move on please.\n\n\n", "ship", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings. Move on please.\n\n\n", "ship", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nNone of your concern, I work for the council that is all you need to know.\n\n"));
		// "ship" carries false like "job" and is the target that the greetings above name.
		theNPC.topics.Add (new NPCclass.topic ("ship", 0, false, "\nA wreck, landed on the rocks. Nothing to see here. Move on. Cargo isn't secured yet so we have to protect the ship from thieves.\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds the priest. Its greetings and job all link to a "healing" topic, a quest impact is
	/// keyed by the same string, and it has four trainer entries.
	/// </summary>
	public NPCclass give_map69_NPC20 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Invidar";
		theNPC.appearance_if_never_spoken_to = "a priest";
		theNPC.NPCpicid = 86;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome and blessings to you.\n\n\n", "healing", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWelcome and blessings to you.\n\n\n", "healing", 0));
		// Unlike any other NPC here, this "job" topic also links to another topic, so three topics
		// lead to "healing".
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI provide advice, salvation and healing to those in Tartessos.\n\n", "healing", 0));
		// This text starts without the leading newline that the other topics in this builder use.
		theNPC.topics.Add (new NPCclass.topic ("healing", 0, false, "Blessed be you all.\n\n<you are healed>\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		// The impact's first argument repeats the topic name "healing", so keep the two spellings
		// identical. oneimpact is a shared member like theNPC and is reassigned here rather than
		// declared locally.
		oneimpact = new NPCclass.quest_impact ("healing", false);
		oneimpact.heals_hp = true;
		oneimpact.resurrects_dead = true;
		oneimpact.resurrect_penalty_xp_perc = 20;
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		// The first arguments (17, 25, 52, 28) are not in ascending order. The fourth values range
		// from 150 to 810, unlike the smith's two entries, which both use 80.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (17, false, 65, 810));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (25, false, 90, 230));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (52, false, 50, 470));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (28, false, 90, 150));
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// This and the next builder differ only in picture id (358 and 357). They share the name,
	/// appearance, happiness 0 and the same text for all three topics.
	/// </summary>
	public NPCclass give_map69_NPC21 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "A player";
		theNPC.appearance_if_never_spoken_to = "a man playing sport";
		theNPC.NPCpicid = 358;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	public NPCclass give_map69_NPC22 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "A player";
		theNPC.appearance_if_never_spoken_to = "a man playing sport";
		theNPC.NPCpicid = 357;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nGet the *bleep* off the training field you *bleep* idiot!\n\n"));
		theNPC.dontknow_topic_text = "\nNo time to talk about ";
		theNPC.dontknow_person_text = "\nNo time to talk about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Hoylar the inn keeper. The next builder also uses the display name "Hoylar" with a different
	/// appearance, picture and text, so only those fields tell the two NPCs apart.
	/// </summary>
	public NPCclass give_map69_NPC23 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Hoylar";
		theNPC.appearance_if_never_spoken_to = "an inn keeper";
		theNPC.NPCpicid = 44;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome seasoned traveller to our humble inn. Clean beds and safety guaranteed.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWelcome seasoned traveller to our humble inn. Clean beds and safety guaranteed.\n\n"));
		// This job text has no leading newline, unlike the greetings before it.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I run this fabulous inn, for local merchants on the fly and any other traveller that is waiting for their boat or couldn't wait to get off it and hit a nice bed.\n"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// The barkeeper's first-visit and repeat greetings differ. Its job topic links to "INN AND
	/// OUT", defined below, and the builder two places further on mirrors this with "NOBODY INN".
	/// </summary>
	public NPCclass give_map69_NPC24 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Hoylar";
		theNPC.appearance_if_never_spoken_to = "a barkeeper";
		theNPC.NPCpicid = 276;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nHowdy and welcome to the NOBODY INN.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWhat can I do for ya?\n\nCare for a drink maybe?\n"));
		// The link target must match the fourth topic's name exactly, including case and spaces.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI am a secret spying shapeshifter trying toblend in as a barkeeper.\n\nI run the best pub in Tartessos mate!", "INN AND OUT", 0));
		theNPC.topics.Add (new NPCclass.topic ("INN AND OUT", 0, false, "\nINN AND OUT??\n\nThat shabby little stinkhole? Don't even mention that name in here!\n"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// A plain dialogue NPC with happiness 0 and no linked topics.
	/// </summary>
	public NPCclass give_map69_NPC25 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Polly";
		theNPC.appearance_if_never_spoken_to = "a parrot";
		theNPC.NPCpicid = 226;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nCRAWWWWK! Where's my beer? GIMME MY BEER!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nCRAWWWWK! Where's my beer? GIMME MY BEER!\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nCRAWWWWK! Who are you to judge? You talk to birds! CRAAWWWK!\n\n"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Mirrors the barkeeper above. Its job topic links to "NOBODY INN", the bar named in that
	/// barkeeper's first greeting, and "NOBODY INN" is defined as the fourth topic here.
	/// </summary>
	public NPCclass give_map69_NPC26 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "Tyronne";
		theNPC.appearance_if_never_spoken_to = "a barkeeper";
		theNPC.NPCpicid = 275;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWelcome, welcome, welcome in the INN AND OUT!\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nWhat's it gonna be for ya? Some ale?\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI fight the neverending threat of general dehydration.\n\nI run the best pub in Tartessos mate!", "NOBODY INN", 0));
		theNPC.topics.Add (new NPCclass.topic ("NOBODY INN", 0, false, "\nThe NOBODY INN??\n\nThat shabby little stinkhole? Don't even mention that name in here!\n"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// This and the next builder share display name, appearance, happiness and fallback texts, and
	/// differ in picture and topic text.
	/// </summary>
	public NPCclass give_map69_NPC27 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "a drunk woman";
		theNPC.appearance_if_never_spoken_to = "a drunk woman";
		theNPC.NPCpicid = 274;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nItdassnnt MATTER! I can EASLLYY do that. No problem.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nI said it DOESNTMATTER!! DONTYAGETIT? hopelSSS. Jst hopeless.\n\n\n"));
		// The job topic is given string.Empty as its text rather than being left out, so the topic
		// is still added to the list.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, string.Empty));
		theNPC.dontknow_topic_text = "\nNo fun in ";
		theNPC.dontknow_person_text = "\nNo fun in ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	public NPCclass give_map69_NPC28 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "a drunk woman";
		theNPC.appearance_if_never_spoken_to = "a drunk woman";
		theNPC.NPCpicid = 273;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nOh thatss my SONG!! Turn it UP!!! Oh my god!!! DANCE EVERYONE!\n\n<she throws up>"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nI am not drunk. Don't say I AM DRUNK! I am not drunk. No way Jose.\n\n"));
		// This job text is the same string as the second barkeeper's job text, but without the
		// topic link.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nI fight the neverending threat of general dehydration.\n\nI run the best pub in Tartessos mate!"));
		theNPC.dontknow_topic_text = "\nNo fun in ";
		theNPC.dontknow_person_text = "\nNo fun in ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// This and the next builder have the same shape as the two drunk-woman NPCs, but use the
	/// "Nothing to say about " fallback text.
	/// </summary>
	public NPCclass give_map69_NPC29 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "a drunk man";
		theNPC.appearance_if_never_spoken_to = "a drunk man";
		theNPC.NPCpicid = 277;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nMan, this place is nice. So nice. Could not be better. Just ... so good!\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nThe other day, that that ... thing ... that was awesome. The best. so good.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nJob! Oh man, don't let me think about my ... you know ... thing ... job! Yes, job.\n"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Same shape as the previous builder, with only picture id 266 and the topic texts changed.
	/// </summary>
	public NPCclass give_map69_NPC30 (){
		theNPC = new NPCclass ();
		theNPC.displayname = "a drunk man";
		theNPC.appearance_if_never_spoken_to = "a drunk man";
		theNPC.NPCpicid = 266;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nFish.  I tell you ... really ... fish. Let's get it GOING! so much money. Can't go wrong with the fish business, right?\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nI forgot my idea. WHAT WAS IT? I had it a minute ago.  Brilliant business idea... it is gone!\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nAh, jobs. What would we do without them...\n\n<he starts to giggle>"));
		theNPC.dontknow_topic_text = "\nNothing to say about ";
		theNPC.dontknow_person_text = "\nNothing to say about ";
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact> ();
		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
}
