/*
 * Builds the map 82 characters numbered 4 to 10 as NPCclass objects: a druid with a long,
 * quest-driven dialogue, two druids with only greeting and job lines, and four altars that offer
 * item enhancements. Each give_ method replaces the shared theNPC member with a fresh object,
 * fills in its name, picture, topics, quest impacts, trainer list and guild value, and returns it.
 * The quest-heavy method also reuses the shared oneimpact member, building each entry there before
 * adding it to the list. Topics and impacts refer to one another only by exact name strings. The
 * create_list and create_intlist helpers build the string and number lists that impacts and
 * enhancements take.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class NPCContentAddon {

	/// <summary>
	/// Each call builds a new object, but it is stored in the shared theNPC member that the other
	/// give_ methods here also overwrite, so a caller should keep the returned reference rather
	/// than read theNPC after another give_ call.
	/// </summary>
	public NPCclass give_map82_NPC4 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "Ceritae";
		theNPC.appearance_if_never_spoken_to = "a female druid";
		theNPC.NPCpicid = 377;
		theNPC.happinessdisplayed = 3;
		// NPCs 4, 5 and 6 all use 8 here, while the four altars further down use 0.
		theNPC.following_which_leader = 8;

		// Topic entries give a name, a number, a flag and the text, then optionally a follow-up
		// topic name with a number. In every reference in this method, that number equals the
		// second argument of the referenced topic's own entry. For example, "balance" is defined
		// with 2 and referenced as ("balance", 2). Keep the pair in step when renaming a topic or
		// changing its number.
		theNPC.topics = new List<NPCclass.topic>();
		// The "hellonew" and "hello" greetings carry identical text and the same "balance" link,
		// so the conversation opens the same way whichever greeting topic applies.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n", "balance", 2));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n", "balance", 2));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I have devoted my life to the studies of the balances. I preserve the ancient knowledge passed on about the powers in this world, and how they interact with each other.", "balance", 2));

		// The chain balance → causing → restore → powers → Zalaan links each answer to the next
		// topic by name. Every name used as a link must match a topic defined in this list
		// exactly, including case.
		theNPC.topics.Add (new NPCclass.topic ("balance", 2, false, "This does not bode well. Parnosz said the chaos lord feeds off the imbalance of power, and it sounds like he is causing it as well.", "causing", 0));
		theNPC.topics.Add (new NPCclass.topic ("causing", 0, false, "We are being attacked by the evil hordes sent by the ONE, and the archmages are fighting back with ever more powerful magic. This war is what gives chaos its powers.", "restore", 0));
		theNPC.topics.Add (new NPCclass.topic ("restore", 0, false, "It is not wise to keep focussing on the evil hordes. We must focus on the chaos lord and his powers.", "powers", 0));
		// "Zalaan" is linked with 3, matching its own definition on the next line. "Arpodon" and
		// "warlocks" also carry 3, while the plain follow-ups in this chain carry 0.
		theNPC.topics.Add (new NPCclass.topic ("powers", 0, false, "You mentioned Zalaan has knowledge about the chaos lord. Please speak to him what we could do to weaken him.", "Zalaan", 3));
		// No follow-up is given, so this line ends the chain that starts at "balance".
		theNPC.topics.Add (new NPCclass.topic ("Zalaan", 3, false, "All we know about him is that he once lived a different life. But what you told us shines a far bigger light on him."));
		// This topic is not linked from any topic text in this list. It is offered through the
		// quest impacts below, each of which proposes it with category 2 to match this definition.
		theNPC.topics.Add (new NPCclass.topic ("power node", 2, false, "There are old stories about a power differential manifesting itself in a pulsating sphere. I don't know anyone that ever saw one, we though it was just a tale. Zalaan is right, that is our target.", "destroy", 0));
		theNPC.topics.Add (new NPCclass.topic ("destroy", 0, false, "<She thinks for a fair amount of time>\n\nPower cannot be destroyed like a physical object, but it sure can be redirected or corrupted.", "corrupt", 0));
		// Like "egg", "others" and "Let's Go", this topic is reached only through quest impacts
		// that list it in extra_topics_proposed.
		theNPC.topics.Add (new NPCclass.topic ("studies", 0, false, "<You tell her about the soul, their teleportation studies and the notes they left>\n\nBest speak to Bideaven, I know nothing about such notes."));
		theNPC.topics.Add (new NPCclass.topic ("corrupt", 0, false, "Not something druids would know too much about. But I know someone that might. His name is Arpodon.", "Arpodon", 3));
		theNPC.topics.Add (new NPCclass.topic ("others", 0, false, "Yes the archmages helped us a great deal, good to see that everyone works together in these dire times."));

		// This entry carries two follow-up pairs, ("trip", 0) and ("warlocks", 3), where the other
		// topics here carry at most one.
		theNPC.topics.Add (new NPCclass.topic ("Arpodon", 3, false, "A warlock. He is not on good terms with the druids or even the archmages, none of them are. Make a trip and see if you can talk to him.", "trip", 0, "warlocks", 3));
		theNPC.topics.Add (new NPCclass.topic ("warlocks", 3, false, "They have no reservations meddling with the natural powers in unnatural ways. Arpodon was almost at war with us because of how he once interfered with the constellations of our cove."));
		// Asking about "trip" also has a quest effect: the impact keyed on "trip" below starts
		// quest 123 while that quest is ungiven.
		theNPC.topics.Add (new NPCclass.topic ("trip", 0, false, "He has his tower on the sandy isles, you should be able to catch a boat from Tartessos."));
		theNPC.topics.Add (new NPCclass.topic ("egg", 0, false, "<You show him the demonic egg>\n\nI think you best check in with Arpodon first to understand if this is the right one, and be told how to use it."));
		// The apostrophe and space are part of the name. The impacts keyed on "Let's Go" and the
		// one proposing it must spell it exactly this way.
		theNPC.topics.Add (new NPCclass.topic ("Let's Go", 0, false, "We already went, remember? Seek out the archmage in our tumulus here. The entrance is locked but I will have it opened."));

		// Both texts stop after "about " with a trailing space, so each reads as a sentence only
		// once something follows it.
		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";

		// Each impact below is keyed by a topic name and the false flag. Entries for the same
		// topic are told apart only by their quest condition lists. The steps are a new
		// quest_impact in oneimpact, setting conditions and effects, then adding it, so a new
		// entry must be constructed before its fields are set or it would overwrite the one
		// already added.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		// This entry and the one keyed on "Arpodon" share the same condition: quest 126 completed
		// but not yet rewarded. They only swap in text and change no quest state.
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (126);
		oneimpact.overriding_text_to_show = "Impressive. I see you got a demon egg. Well, Arpodon told you to get one but he wasn't specific yet how to use it, so go back to him first and show it to him.  We don't want to misuse it or lose it or make matters worse.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("Arpodon", false); 
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (126);
		oneimpact.overriding_text_to_show = "I see you have been to him and got a demon egg as he asked. Well, Arpodon told you to get one but he hasn't specific yet how to use it, so go back to him first and show it to him.  We don't want to misuse it or lose it or make matters worse.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This entry is the only one here that sets triggers_cinematics. It requires quest 130 to
		// be open and rewards quest 130 in the same entry, using the cinematic name string set
		// below.
		oneimpact = new NPCclass.quest_impact ("Let's Go", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (130);
		oneimpact.quests_this_rewards = create_intlist (130);
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "druid meets archmage";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The "hellonew" and "hello" entries form a mirrored pair with identical conditions, so
		// the "power node" topic is proposed under either greeting while quest 122 is open. Change
		// both together.
		oneimpact = new NPCclass.quest_impact ("hellonew", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (122);
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (122);
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This entry rewards quest 123, the quest the "trip" topic starts. It applies once 123 is
		// completed and still unrewarded.
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (123);
		oneimpact.quests_this_rewards = create_intlist (123);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This entry has the same trigger and the same 126 condition as the first entry in this
		// list. That one supplies override text and this one proposes "egg", so both conditions
		// must be changed together.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (126);
		oneimpact.extra_topics_proposed = create_list ("egg");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The others → Let's Go step only exists while quest 130 is open. The "Let's Go" entry
		// keyed on the same condition then rewards 130.
		oneimpact = new NPCclass.quest_impact ("others", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (130);
		oneimpact.overriding_text_to_show = "We need the help of the archmages. Not a simple ask, as druids and archmages are not on best terms, but I hope your important mission will unify us. Are you ready to visit them with me?";
		oneimpact.extra_topics_proposed = create_list ("Let's Go");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This pair of entries swaps only the greeting text while quest 132 is open. The next pair
		// does the same for "destroy" and "corrupt".
		oneimpact = new NPCclass.quest_impact ("hellonew", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (132);
		oneimpact.overriding_text_to_show = "\nLoherna is ready for the next step in our battle.\n\n\n";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (132);
		oneimpact.overriding_text_to_show = "\nLoherna is ready for the next step in our battle.\n\n\n";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		oneimpact = new NPCclass.quest_impact ("destroy", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (132);
		oneimpact.overriding_text_to_show = "\nLoherna is ready for the next step in our battle. We won't destroy the node, but corrupt it again.\n\n\n";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("corrupt", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (132);
		oneimpact.overriding_text_to_show = "\nLoherna is ready for the next step in our battle. We won't destroy the node, but corrupt it again.\n\n\n";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// These four entries need quest 129 open and quest 132 still ungiven. Once 132 has been
		// given, they no longer apply, and the entries keyed on 132 being open take over.
		oneimpact = new NPCclass.quest_impact ("hellonew", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (129);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (132);
		oneimpact.overriding_text_to_show = "Loherna is ready, she has used the trace of the temple to reach the place where the node resides.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (129);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (132);
		oneimpact.overriding_text_to_show = "Loherna is ready, she has used the trace of the temple to reach the place where the node resides.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("destroy", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (129);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (132);
		// The texts for "destroy" and "corrupt" differ only in their last sentence. Keep them
		// consistent if the wording changes.
		oneimpact.overriding_text_to_show = "Loherna is ready, she has used the trace of the temple to reach the place where the node resides. There you can corrupt the power node, rather than destroy it.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("corrupt", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (129);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (132);
		oneimpact.overriding_text_to_show = "Loherna is ready, she has used the trace of the temple to reach the place where the node resides. There you can corrupt the power node.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This is the only place that starts quests 129 and 130, and it requires quest 126
		// rewarded and quest 130 ungiven. That condition stops the start from repeating once 130
		// has been given. The two following entries show the same news on "job" and "power node"
		// while 130 is open.
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (126);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (130);
		oneimpact.quests_this_starts = create_intlist (129, 130);
		oneimpact.overriding_text_to_show = "Great news!\n\nAn evil object, but fit for the purpose. Bideaven has found a way to determine the location of this power node. But we may need the help of ... 'others' to teleport you there.";
		oneimpact.extra_topics_proposed = create_list ("others");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("job", false); 
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (126);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (130);
		oneimpact.overriding_text_to_show = "Let's focus on what we need to do. Bideaven has found a way to determine the location of this power node. But we may need the help of ... 'others' to teleport you there.";
		oneimpact.extra_topics_proposed = create_list ("others");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("power node", false); 
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (126);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (130);
		oneimpact.overriding_text_to_show = "I have good news. Bideaven has found a way to determine the location of this power node. But we may need the help of ... 'others' to teleport you there.";
		oneimpact.extra_topics_proposed = create_list ("others");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The entries from here to "power node" offer the "power node" topic under several
		// triggers. Some need quest 122 open, and others need it completed or rewarded. Each pairs
		// "power node" with category 2.
		oneimpact = new NPCclass.quest_impact ("job", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (122);
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false); 
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (122);
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// This "powers" entry needs 122 completed or rewarded and adds override text. The next
		// "powers" entry needs 122 open and only proposes the topic.
		oneimpact = new NPCclass.quest_impact ("powers", false); 
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (122);
		oneimpact.overriding_text_to_show = "\n\nThe information about the power node is our best lead yet.\n\n\n";
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("powers", false); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (122);
		oneimpact.extra_topics_proposed = create_list ("power node");
		oneimpact.extra_topics_categories = create_intlist (2);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		// This entry rewards quest 122 while it is unrewarded, and it is the only entry here that
		// sets must_retrigger_mapentry_tilechanges. The property name is written as "UNrewarded",
		// unlike the lowercase "unrewarded" used in the other names.
		oneimpact = new NPCclass.quest_impact ("power node", false); 
		oneimpact.quests_that_are_requirements_to_be_UNrewarded = create_intlist (122);
		oneimpact.quests_this_rewards = create_intlist (122);
		oneimpact.must_retrigger_mapentry_tilechanges = true;
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// This entry starts quest 123 only while it is ungiven, so asking about "trip" again after
		// that leaves the quest as it is.
		oneimpact = new NPCclass.quest_impact ("trip", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (123);
		oneimpact.quests_this_starts = create_intlist (123);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// Quest 111 is completed by this entry and rewarded by the next, whose condition is the
		// completed-but-unrewarded state. Both are keyed on "balance", the topic the greetings and
		// "job" link to.
		oneimpact = new NPCclass.quest_impact ("balance", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (111);
		oneimpact.quests_this_completes = create_intlist (111);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("balance", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (111);
		oneimpact.quests_this_rewards = create_intlist (111);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// While quest 86 is open, either greeting proposes "studies". Its reply sends the player
		// to Bideaven.
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (86);
		oneimpact.extra_topics_proposed = create_list ("studies");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (86);
		oneimpact.extra_topics_proposed = create_list ("studies");
		oneimpact.extra_topics_categories = create_intlist (0);
		theNPC.quest_impacts_and_triggers.Add (oneimpact);

		// The trainer list is left empty here and in every other method in this file. The same
		// holds for guild leadership, which is set to -1 in each of them.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;

		return theNPC;
	}

	/// <summary>
	/// This druid has only three topics and no quest impacts. It is the only NPC in this file that
	/// sets arena_specs.
	/// </summary>
	public NPCclass give_map82_NPC5 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "Endriel";
		theNPC.appearance_if_never_spoken_to = "a druid";
		theNPC.NPCpicid = 311;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 8;
		// The arena settings come from the static NPCarenacontent.give_map82_arena1 call, not from
		// anything built here.
		theNPC.arena_specs = NPCarenacontent.give_map82_arena1();

		theNPC.topics = new List<NPCclass.topic>();
		// These greetings name no follow-up topic, unlike those of NPC 4 and the altars.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I have specialised in the control of elementals. And soon found out they like a good fight. What started as research turned into our Friday Fight Fest. Everyone joins for some nibbles and our home brew."));

		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";

		// The impact list is created but left empty, so no topic of this NPC changes quest state.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;

		return theNPC;
	}

	/// <summary>
	/// Built the same way as NPC 5, without arena settings, and with a generic display name that
	/// matches its appearance text.
	/// </summary>
	public NPCclass give_map82_NPC6 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "a druid";
		theNPC.appearance_if_never_spoken_to = "a druid";
		theNPC.NPCpicid = 297;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 8;

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nGreetings, blessed be all that walk within the cove.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am a druid that gets involved in the maintaining of everything you see in this cove."));

		theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
		theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;

		return theNPC;
	}

	/// <summary>
	/// The four altar methods share one layout: a fresh shopstats, an active enhancer with its own
	/// picture number, title and description, three enhancement entries, and four topics that all
	/// lead to "craft".
	/// </summary>
	public NPCclass give_map82_NPC7 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "A fire altar";
		theNPC.appearance_if_never_spoken_to = "an altar of fire";
		theNPC.NPCpicid = 312;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;

		// Each altar gets a new default shopstats alongside its enhancer settings. Nothing else in
		// this method sets shop fields.
		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 13;
		theNPC.enhance_specs.displayname = "ALTAR OF FIRE";
		theNPC.enhance_specs.description = "THE ALTAR SEEMS TO HAVE THE POWER TO ENCHANT ITEMS WITH FIRE.";
		// A new enhancement list is assigned before the entries are added, so this altar's entries
		// do not mix with any other list.
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		// The fire, lightning and ice altars use the same names and the same numeric arguments for
		// their first two entries. Only the @-separated effect string differs, with the element
		// prefix changed.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL BLESSING", 3, "random", 0, 1, -1, 33000, 1, 0, 0, 0, 0, create_list ("resfire@8@35")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL SHIELD", 3, "random", 1, 2, -1, 120000, 2, 0, 0, 0, 0, create_list ("resfire@13@45")));
		// This entry's target string differs from the "random" of the first two, and its effect
		// string holds one token fewer "res" prefix than the entries above.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL CHARGE", 3, "all weapons no offhand", 4, 1, -1, 100000, 3, 0, 0, 0, 0, create_list ("fire@17@33")));
		

		theNPC.topics = new List<NPCclass.topic>();
		// Every altar topic names "craft" as its follow-up without a number. "craft" is flagged
		// true like the two greetings.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity>\n\n", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<To offer something to the altar for enhancement is clearly intended, but you are under no doubt that it requires a sacrifice or two.>", "craft"));
		// The reply directs the player to the CRAFT button rather than naming another topic, which
		// ends the altar's topic chain.
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, true, "<Yes you can approach the altar with an item you are using>\n\n<click CRAFT below>"));
		
		// These texts open a bracket that the altar texts close with ">", which they do not close
		// here.
		theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

	/// <summary>
	/// This method matches the fire altar except for the picture numbers, names, description and
	/// the element tokens in the effect strings.
	/// </summary>
	public NPCclass give_map82_NPC8 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "A lightning altar";
		theNPC.appearance_if_never_spoken_to = "an altar of lightning";
		theNPC.NPCpicid = 313;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 14;
		theNPC.enhance_specs.displayname = "ALTAR OF LIGHTNING";
		theNPC.enhance_specs.description = "THE ALTAR SEEMS TO HAVE THE POWER TO ENCHANT ITEMS WITH LIGHTNING.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL BLESSING", 3, "random", 0, 1, -1, 33000, 1, 0, 0, 0, 0, create_list ("reselec@8@35")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL SHIELD", 3, "random", 1, 2, -1, 120000, 2, 0, 0, 0, 0, create_list ("reselec@13@45")));
		// The charge entry's effect string is "elec@19@37", and the two resistance entries above
		// use the "reselec" prefix.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL CHARGE", 3, "all weapons no offhand", 4, 1, -1, 100000, 3, 0, 0, 0, 0, create_list ("elec@19@37")));


		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity>\n\n", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<To offer something to the altar for enhancement is clearly intended, but you are under no doubt that it requires a sacrifice or two.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, true, "<Yes you can approach the altar with an item you are using>\n\n<click CRAFT below>"));
		
		theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

	/// <summary>
	/// This method follows the same altar layout with frost wording and its own picture numbers.
	/// </summary>
	public NPCclass give_map82_NPC9 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "An ice altar";
		theNPC.appearance_if_never_spoken_to = "an altar of ice";
		theNPC.NPCpicid = 237;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;

		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 6;
		theNPC.enhance_specs.displayname = "ALTAR OF ICE";
		theNPC.enhance_specs.description = "THE ALTAR SEEMS TO HAVE THE POWER TO ENCHANT ITEMS WITH FROST.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL BLESSING", 3, "random", 0, 1, -1, 33000, 1, 0, 0, 0, 0, create_list ("rescold@8@35")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL SHIELD", 3, "random", 1, 2, -1, 120000, 2, 0, 0, 0, 0, create_list ("rescold@13@45")));
		// This effect string has four @-separated parts, where the matching fire and lightning
		// entries have three.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("ELEMENTAL CHARGE", 3, "all weapons no offhand", 4, 1, -1, 100000, 3, 0, 0, 0, 0, create_list ("cold@15@27@6")));

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity>\n\n", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of raw curiousity.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<To offer something to the altar for enhancement is clearly intended, but you are under no doubt that it requires a sacrifice or two.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, true, "<Yes you can approach the altar with an item you are using>\n\n<click CRAFT below>"));
		
		theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		
		theNPC.leader_for_a_guild = -1;
		
		return theNPC;
	}

	/// <summary>
	/// The blood altar keeps the altar layout but has different enhancement entries and its own
	/// greeting text.
	/// </summary>
	public NPCclass give_map82_NPC10 () {
		theNPC = new NPCclass ();
		theNPC.displayname = "A blood altar";
		theNPC.appearance_if_never_spoken_to = "an altar of blood";
		theNPC.NPCpicid = 314;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		
		theNPC.shop_specs = new NPCclass.shopstats ();
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 15;
		theNPC.enhance_specs.displayname = "ALTAR OF BLOOD";
		theNPC.enhance_specs.description = "THE ALTAR SEEMS TO HAVE THE POWER TO ENCHANT ITEMS WITH THE POWER OF BLOOD.";
		theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement> ();
		// Unlike the elemental altars, these entries set nonzero values in the ninth and tenth
		// arguments, and their effect strings all use the "HP" prefix.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("EVEN FLOW", 3, "random", 2, 0, -1, 50000, 1, 1, 30, 0, 0, create_list ("HP@3@1")));
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("EXTRA THICK", 2, "random", 3, 0, -1, 150000, 1, 1, 30, 0, 0, create_list ("HP@5@2")));
		// This is the only entry in this file whose target string is "amulet" rather than "random"
		// or the weapon string.
		theNPC.enhance_specs.enhancements.Add (new NPCclass.enhancement ("CHEST POWER", 1, "amulet", 3, 0, -1, 250000, 2, 2, 60, 0, 0, create_list ("HP@10@5")));
		
		
		theNPC.topics = new List<NPCclass.topic>();
		// Only the greeting texts differ from the other altars. The "job" and "craft" replies are
		// identical to theirs.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<This altar is much more unnerving than the others. It seems to react to your presence. It feels as if your blood wants to leave your body and enter the pool.>\n\n", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "<This altar is much more unnerving than the others. It seems to react to your presence. It feels as if your blood wants to leave your body and enter the pool.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<To offer something to the altar for enhancement is clearly intended, but you are under no doubt that it requires a sacrifice or two.>", "craft"));
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, true, "<Yes you can approach the altar with an item you are using>\n\n<click CRAFT below>"));
		
		theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";
		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		
		theNPC.leader_for_a_guild = -1;
		
		// The returned object is also still held in theNPC until the next give_ call replaces it.
		return theNPC;
	}
}
