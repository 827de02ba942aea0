/*
 * Builds six non-player characters as NPCclass objects, one method per character. Each method
 * creates a new object in the shared theNPC member, fills in its display data and dialogue topics,
 * then adds quest impacts built in the shared oneimpact member, and returns the finished object.
 * The quest impacts tie the characters together through quest numbers: the council member's
 * 'reward' step starts quest 229, and the cargo chief offers his 'trip' topic only while 229 is
 * open or after it is completed or rewarded. The insignia trader also gets a shop_specs block with
 * prices, messages and 21 insignia stock variants. Because theNPC and oneimpact are overwritten on
 * every call, each caller has to keep the reference that is returned.
 */
using System.Collections.Generic;

public partial class NPCContentAddon {

	/// <summary>
	/// Builds the geomancer who can be recruited through quests 173 and 186. His topic list never
	/// changes; the quest impacts below decide when 'ally' is offered, when it starts or completes
	/// 186, and which confirmation text replaces his normal replies once recruitment is done.
	/// </summary>
	public NPCclass give_map69_NPC31() {//SAMIRACLE MAX
		// theNPC is not a local variable but a class member shared by every give_ method. Each
		// call replaces it, so after a second call it no longer points at the first NPC; only the
		// returned reference stays valid.
		theNPC = new NPCclass ();
		theNPC.displayname = "SAMIRACLE MAX";
		theNPC.appearance_if_never_spoken_to = "a geomancer";
		theNPC.NPCpicid =257;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;

		// Every topic takes a key, a category number, a flag and the reply text. In each builder
		// here the flag is true only for the two greeting keys 'hellonew' and 'hello'. An optional
		// fifth and sixth argument name a follow-up topic key and that topic's category.
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nGreetings. I wasn't expecting a party of adventurers here. This is a gloomy place, full of administration and dust and clerks.\n"));
		theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nGreetings again.\n\n\n\n"));
		// Follow-ups chain the topics: 'job' points to 'world', and 'world' points to 'evil
		// forces' with category 1. That is the same category 'evil forces' is declared with on the
		// next line, so the follow-up number matches its target's own category.
		theNPC.topics.Add (  new NPCclass.topic("job",       0, false, "\nI am trying to further my understanding of the world by travelling around, but I require boat passes and this administrative stiff here is killing me.\n\n", "world", 0));
		theNPC.topics.Add (  new NPCclass.topic("world",         0, false, "\nI have seen that there are evil hordes attacking us every now and then, something is brewing out there and we need to study and fight it.", "evil forces", 1));
		theNPC.topics.Add (  new NPCclass.topic("evil forces",        1, false, "<You mention your past confrontations>\nYou are doing an important job, you throw yourself against the evil. If you ever need help, let me know."));
		// 'ally' is in the fixed list from the start. The impacts below also propose it as an
		// extra topic, but only while 173 is open and 186 has not been given. Once 186 is
		// completed or rewarded, its reply is overridden by the confirmation text.
		theNPC.topics.Add (  new NPCclass.topic("ally",        0, false, "<You describe the great fight ahead>\n\nIt would be an honour to fight this great evil!\n\n<YOU SECURED AN ALLY!>"));

		theNPC.dontknow_topic_text = "\nNot familiar with ";
		theNPC.dontknow_person_text = "\nNot familiar with ";

		// Six impacts follow: two on 'hello', three on 'ally' and one on 'evil forces'. Their
		// conditions on 186 split recruitment into three stages: not yet given (needs 173 open),
		// open, and completed or rewarded.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		// While 186 is completed but not yet rewarded, the repeat greeting is replaced by the
		// alliance confirmation, so a returning party no longer sees the plain 'Greetings again.'
		// reply.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 186});
		oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the druid cove. I am sure a geomancer like me can be of help!\n\n<ALLY ALREADY CONFIRMED>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Shows the same confirmation on 'ally', but under the wider completed-or-rewarded
		// condition. Asking about 'ally' after recruitment therefore gets the confirmation rather
		// than the recruitment line.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 186});
		oneimpact.overriding_text_to_show = "I will aid you in the final battle, and will meet you at our druid cove. I am sure a geomancer like me can be of help!\n\n<ALLY ALREADY CONFIRMED>";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The starting stage needs 173 open and 186 still ungiven, and it starts 186. Example:
		// with 173 open and 186 never given, asking 'ally' meets both conditions. Once 186 has
		// been given, the ungiven test fails, so this entry cannot start 186 a second time.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist(new int[] { 186});
		oneimpact.quests_this_starts  = create_intlist(new int[] { 186});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The completing stage is keyed to the same topic, requires 186 to be open, and completes
		// it. Together with the previous two entries, it gives each state of 186 on 'ally' its own
		// response. If you remove it, 186 can still be started but never completed from this NPC.
		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 186});
		oneimpact.quests_this_completes = create_intlist(new int[] {  186});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Proposes 'ally' as an extra topic in category 0 under the same 173-open, 186-ungiven
		// conditions that let 'ally' start 186. The 'evil forces' entry below does the same, so
		// the topic appears both on greeting and at the end of the 'world' chain.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist(new int[] { 186});
		oneimpact.extra_topics_proposed = create_list(new string[] {"ally"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		oneimpact = new NPCclass.quest_impact ("evil forces", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173});
		oneimpact.quests_that_are_requirements_to_be_ungiven  = create_intlist(new int[] { 186});
		oneimpact.extra_topics_proposed = create_list(new string[] {"ally"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Every builder in this document assigns quest_impacts_and_triggers and
		// any_trainer_capabilities a list, empty when unused, and sets leader_for_a_guild to -1.
		// Keep that pattern when adding another NPC.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();	

		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds the cargo chief who runs the boat trip tied to quest 229. The 'trip' topic is
	/// surfaced while 229 is open, or after it is completed or rewarded, and its 'YES' follow-up is
	/// the topic that triggers the escort cinematic.
	/// </summary>
	public NPCclass give_map69_NPC32() {//Handreo
		theNPC = new NPCclass ();
		theNPC.displayname = "Handreo";
		theNPC.appearance_if_never_spoken_to = "a busy man";
		theNPC.NPCpicid =270;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 3;

		theNPC.topics = new List<NPCclass.topic>();
		// Both greetings carry identical text, so a first visit and a repeat visit look the same
		// unless an impact overrides one of them.
		theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWhat is it? You lost cargo, too?  Guys, I can't deal with it all right now, we got new ships coming in this minute!\n\n"));
		theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nWhat is it? You lost cargo, too?  Guys, I can't deal with it all right now, we got new ships coming in this minute!\n\n"));
		theNPC.topics.Add (  new NPCclass.topic("job",		    0, false, "\nI am in charge of cargo, guess how much fun THAT is.  Now move on I have things to do here.\n\n"));
		// 'trip' is in the fixed list and names 'YES' as its follow-up in category 0. 'YES' is the
		// key of the cinematic impact further down, so renaming either key means renaming both.
		theNPC.topics.Add (  new NPCclass.topic("trip",		    0, false, "\nOh, so that is you. Well, the guys that told us about it all have gone mad and run away. Now I have been asked to take you there with an armored barge. And I thought my war captain days were over... are you ready now?", "YES", 0));
		theNPC.topics.Add (  new NPCclass.topic("YES",		    0, false, "\n\n\nLet's go then.\n\n\n\n"));
		theNPC.dontknow_topic_text = "\nDon't care about ";
		theNPC.dontknow_person_text = "\nDon't care about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();//merchant council 2 TRIP to horse island

		// This impact and the next propose 'trip' on either greeting while 229 is open. The third
		// proposes it on 'hello' once 229 is completed or rewarded, so the trip can still be
		// reached for a repeat journey.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {229});
		oneimpact.extra_topics_proposed = create_list(new string[]	{"trip"});
		oneimpact.extra_topics_categories = create_intlist(new int[] {0});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {229});
		oneimpact.extra_topics_proposed = create_list(new string[]	{"trip"});
		oneimpact.extra_topics_categories = create_intlist(new int[] {0});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 229});
		oneimpact.extra_topics_proposed = create_list(new string[]	{"trip"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});//1 to show in the blue topics category
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Once 229 is completed or rewarded, 'trip' replies with the shorter 'Again??' text in
		// place of the first-time explanation.
		oneimpact = new NPCclass.quest_impact("trip", false);
		oneimpact.overriding_text_to_show = "\nAgain??\n\nAnd I thought my war captain days were over... are you ready now?\n\n";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 229});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// No quest requirement field is set on this impact, so within this builder the cinematic
		// is gated only by reaching the 'YES' topic.
		oneimpact = new NPCclass.quest_impact("YES", false);
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "escort to horse island";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds a flavour NPC with four fixed topics and nothing else: no shop, no quest impacts and
	/// no trainer data. 'job' names 'politics' as its follow-up.
	/// </summary>
	public NPCclass give_map69_NPC33() {//John
		theNPC = new NPCclass ();
		theNPC.displayname = "John";
		theNPC.appearance_if_never_spoken_to = "a jester";
		theNPC.NPCpicid =48;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 0;

		theNPC.topics = new List<NPCclass.topic>();

		theNPC.topics.Add (  new NPCclass.topic("hellonew",     0, true,   "Howdy ambitious adventurers! Take it easy!\n\n'cause you know ... no matter how much you push the envelope, it will always remain stationery!"));
		theNPC.topics.Add (  new NPCclass.topic("hello",        0, true,   "Still here?  Don't forget the little things.  Like calling your mom. My mom is dead, but I call my grandma each day!  Have her on speed dial.  I call it INSTAGRAM."));
		theNPC.topics.Add (  new NPCclass.topic("job",          0, false,   "Jokes. Any kind of jokes.  Except one.  Knock-knock jokes.  Those are bad for your career. If you knock-knock jokes you never get a no-bell prize!", "politics", 0));
		theNPC.topics.Add (  new NPCclass.topic("politics", 0, false,   "I rather live in the here and now, politics is far removed from my life. Such topics are too far to see through for me. I call them 'pasteurize' topics."));

		theNPC.dontknow_topic_text = "\nDon't care about ";
		theNPC.dontknow_person_text = "\nDon't care about ";

		// Assigned as empty lists rather than left unset, matching every other builder here.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds the council member who resolves quest 62. While 62 is open, his greetings offer
	/// 'murder', and the chain from 'murder' to 'reward' completes 62 and starts 229, the quest the
	/// cargo chief checks. After 62 is done, the chain topics answer with a fixed thank-you text.
	/// </summary>
	public NPCclass give_map69_NPC34() {//Portagh
		theNPC = new NPCclass ();
		theNPC.displayname = "Portagh";
		theNPC.appearance_if_never_spoken_to = "a council member";
		theNPC.NPCpicid =154;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "I am busy my friends. The council has a busy schedule.\n\nIf you need a pass to take a boat somewhere, speak to the clerks in the northern room."));
		theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "I am busy my friends. The council has a busy schedule.\n\nIf you need a pass to take a boat somewhere, speak to the clerks in the northern room."));
		theNPC.topics.Add (  new NPCclass.topic("job",		0, false, "I am a council member. Unfortunately today I am also on duty to front any IMPORTANT questions of the public.\n\n<he implies such questions do not exist>"));
		// Each topic from 'murder' to 'reward' names the next one as its follow-up, all in
		// category 0. The conversation therefore walks murder, go on, lucky, reward, then trip.
		theNPC.topics.Add (  new NPCclass.topic("murder",		0, false, "<You take him to the side and explain you have information about the murder of the head of the merchant's council years ago>\n\nI am one of those that still believe the truth has not been told, so please go on.", "go on", 0));
		theNPC.topics.Add (  new NPCclass.topic("go on",		0, false, "<You give him the details of the assassin's confession to killing the target as well as a slave trader to distract from his masters>\n\nWell, that explains a few things. A lot of things actually...\n\n<he snaps out of his thoughts and turns to you with a smile>\n\nYou are lucky my friends.", "lucky", 0));
		theNPC.topics.Add (  new NPCclass.topic("lucky",		0, false, "I and a few other council members insisted we keep a reward out for anyone to ever come forward on this matter. You earned yourself this reward.", "reward", 0));
		theNPC.topics.Add (  new NPCclass.topic("reward",		0, false, "<He disappears into the chamber for a while and comes back with a huge sack of gold>\n\nThis is yours. But I trust you are also an adventurer, so as a personal token of my appreciation, I will give word to Handreo to take you on a special trip.", "trip", 0));
		theNPC.topics.Add (  new NPCclass.topic("trip",		    0, false, "There was some recent volcanic activity on an uninhabited small island. When someone out of curiosity went there, he encountered a strange tomb but soon had to flee because of spooky things showing up. Sounds like something you would enjoy. Handreo knows more. He is the cargo chief in the west. I will advise him to take you there if you so wish."));
		theNPC.dontknow_topic_text = "\nDon't care about ";
		theNPC.dontknow_person_text = "\nDon't care about ";

		// The impacts fall into three groups keyed on the state of 62: greeting proposals while it
		// is open, completion and reward on 'reward', and replacement texts once it is completed
		// or rewarded.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		// These four impacts share one text and one completed-or-rewarded condition on 62. Once 62
		// is finished, none of the chain topics repeats its story text. Changing the wording means
		// editing all four entries.
		oneimpact = new NPCclass.quest_impact ("murder", false);
		oneimpact.overriding_text_to_show = "Thanks again for you information. We are dealing with the implications now.\n\n<he grins the unmistakable grin of revenge>";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 62});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("go on", false);
		oneimpact.overriding_text_to_show = "Thanks again for you information. We are dealing with the implications now.\n\n<he grins the unmistakable grin of revenge>";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 62});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("lucky", false);
		oneimpact.overriding_text_to_show = "Thanks again for you information. We are dealing with the implications now.\n\n<he grins the unmistakable grin of revenge>";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 62});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("reward", false);
		oneimpact.overriding_text_to_show = "Thanks again for you information. We are dealing with the implications now.\n\n<he grins the unmistakable grin of revenge>";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 62});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		// While 62 is open, both greeting keys propose 'murder'. The two entries differ only in
		// their key, so the offer appears whether or not the party has spoken to him before.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(new int[] { 62});
		oneimpact.extra_topics_proposed = create_list (new string[] {"murder"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});//1 to show in the blue topics category
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open  = create_intlist(new int[] { 62});
		oneimpact.extra_topics_proposed = create_list (new string[] {"murder"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});//1 to show in the blue topics category
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// With 62 open, 'reward' completes 62 and starts 229 in a single impact. Example: if 62 is
		// open and the party reaches 'reward', 62 becomes completed and 229 opens, after which the
		// cargo chief's greeting impacts propose 'trip'.
		oneimpact = new NPCclass.quest_impact ("reward", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 62});
		oneimpact.quests_this_completes = create_intlist(new int[] { 62});
		oneimpact.quests_this_starts = create_intlist(new int[] { 229});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);	
		// A second 'reward' entry handles 62 completed but unrewarded by rewarding it. Rewarding
		// is its own condition, separate from completing 62 in the entry above.
		oneimpact = new NPCclass.quest_impact ("reward", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded  = create_intlist(new int[] { 62});
		oneimpact.quests_this_rewards  = create_intlist(new int[] { 62});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);	

		// After 62 is completed or rewarded, the repeat greeting switches to the welcome-back text
		// and keeps proposing 'trip'. That topic points the party to the cargo chief.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.overriding_text_to_show = "Welcome again my friends.\n\nHope you have taken the trip yet, I heard it is quite an adventurous place.\n\n";
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded  = create_intlist(new int[] { 62});		
		oneimpact.extra_topics_proposed = create_list (new string[] {"trip"});
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0});//1 to show in the blue topics category
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();		
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds the insignia trader, the only NPC in this document with shop_specs. The shop block
	/// sets prices, stock size, messages and item classes, and the insignia variant list defines
	/// the stock entries, one per class name.
	/// </summary>
	public NPCclass give_map69_NPC35() {//Karrtargh
		theNPC = new NPCclass ();
		theNPC.displayname = "Karrtargh";
		theNPC.appearance_if_never_spoken_to = "a white haired trader";
		theNPC.NPCpicid =29;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 0;

		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.shop_specs.shop_active = true;
		// This copies the int value of NPCpicid, so NPCpicid has to be assigned first, as it is at
		// the top of the method. Changing NPCpicid later in the method would not change the shop's
		// picid.
		theNPC.shop_specs.picid = theNPC.NPCpicid;
		theNPC.shop_specs.alignment = "all";		
		theNPC.shop_specs.displayname = "Insignia Mania";
		theNPC.shop_specs.description = "Karrtargh is a well-regarded trader of ALL types of insignia, except musical instruments.";
		theNPC.shop_specs.time_for_one_item_to_disappear = 250;
		theNPC.shop_specs.size_of_shopstock = 68;
		theNPC.shop_specs.general_sale_pricelevel = 1935;
		theNPC.shop_specs.general_buy_pricelevel = 48;//keeping a big number for the player to be able to make money later on selling +20's
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		theNPC.shop_specs.premium_buy_pricelevel = 60;
		// notjunk_itemclasses and id_able_itemclasses both list only 'insignia'. The three premium
		// lists are created empty rather than left unset.
		theNPC.shop_specs.notjunk_itemclasses = create_list (new string[] { "insignia"});
		theNPC.shop_specs.premium_conditions = create_list(new string[] {});//not needed for insignia
		theNPC.shop_specs.premium_prefix = create_list(new string[] {});
		theNPC.shop_specs.premium_suffix = create_list(new string[] {});		
		theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";//when identifying an item for him
		theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";
		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;		
		theNPC.shop_specs.to_id_pricelevel = 5;//how much would he charge to identify something
		theNPC.shop_specs.id_able_itemclasses = create_list (new string[] { "insignia"});//only by appraising an UNID insignia will it be revealed

		theNPC.shop_specs.is_this_insignia_shop = true;//game will apply this only if shop active true
		theNPC.shop_specs.itemvariants = new List<Lootclass>();//left empty
		// The list gets 21 entries, one per class name. Each entry has the same second argument,
		// 100, and an identical set of six boost wishes. Each line builds its own new array, so
		// editing one class changes only that class.
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();
		// The six wishes follow one pattern. Three 'random' wishes each take -1 and a number pair:
		// 4 and 9, 6 and 12, 10 and 14. Then 'any_med', 'any_small' and 'any_big' each take only a
		// first number.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("fighter", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("barbarian", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("ranger", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("archer", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("rogue", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("monk", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("cleric", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("mage", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("druid", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("warrior", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9), new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14),  new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("knight", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("samurai", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("berserker", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("marksman", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("assassin", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("priest", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("exorcist", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("geomancer", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("wizard", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("warlock", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass ("archmage", 100, new Insignialootclass.boost_wish[] {new Insignialootclass.boost_wish(40,"random",-1, 4,9),new Insignialootclass.boost_wish(100,"random",-1, 6,12), new Insignialootclass.boost_wish(30,"random",-1, 10,14), new Insignialootclass.boost_wish(100,"any_med"), new Insignialootclass.boost_wish(40,"any_small"), new Insignialootclass.boost_wish(15,"any_big")}));

		// Only three topics and no quest impacts: apart from its shop, this NPC is plain dialogue.
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "Welcome travellers. I see you enjoy a well-established set of equipment. Then you will surely appreciate having just the right insignia by your side."));
		theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nGreat to see you again.\n\nAre you in search of an ever-better insigina?\n\n"));
		theNPC.topics.Add (  new NPCclass.topic("job",		    0, false, "I trade in the finest insignia ever found. Comes at a price, but I am sure you agree you can't value the right equipment highly enough."));

		theNPC.dontknow_topic_text = "\nDon't care about ";
		theNPC.dontknow_person_text = "\nDon't care about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.leader_for_a_guild = -1;

		return theNPC;		
	}


	/// <summary>
	/// Builds a generic guard whose display name equals its appearance text, so the same label
	/// shows before and after the party has spoken to him.
	/// </summary>
	public NPCclass give_map71_NPC1() {//an imperial guard
		theNPC = new NPCclass ();
		theNPC.displayname = "an imperial guard";
		theNPC.appearance_if_never_spoken_to = "an imperial guard";
		theNPC.NPCpicid =52;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 3;//to follow within a quest

		theNPC.topics = new List<NPCclass.topic>();

		theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nGreetings.\n\n\n"));
		theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nGreetings.\n\n\n"));
		// 'job' points to 'portals' with category 2, and 'portals' is declared with category 2,
		// following the same rule as the geomancer's 'world' chain. 'portals' then points to
		// 'undead' in category 0.
		theNPC.topics.Add (  new NPCclass.topic("job",       0, false, "I guard the camp and go on patrol. Every time more undeads spawn we have to chase them down before they can reach any settlements. It has been relentless, but at least the archmages can now tell us where portals open.", "portals", 2));
		theNPC.topics.Add (  new NPCclass.topic("portals",       2, false, "For many years now evil beings spawn and seek to cause destruction. You came through a different type of portal but we thought it just meant there would be even worse enemies awaiting us.", "undead", 0));
		theNPC.topics.Add (  new NPCclass.topic("undead",       0, false, "Yes there is an endless barrage of undead attacking the land. For many years now. The archmages have to derive ever greater spells, and the priests help us with blessed weapons. The smith has some."));

		// Unlike the other builders, this NPC has two different don't-know texts, one for topics
		// and one for persons.
		theNPC.dontknow_topic_text = "\nKnow nothing about ";
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
}
