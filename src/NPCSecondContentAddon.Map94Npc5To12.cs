using System.Collections.Generic;
using UnityEngine;

public partial class NPCSecondContentAddon {

	/// <summary>
	/// Builds the prisoner NPC for map 94. Most topics here have no flow-on tags, so they are
	/// reached only when the player asks for the tag directly. theNPC is a field shared by every
	/// give_ method and is overwritten on each call, so callers must keep the returned object
	/// rather than read the field later.
	/// </summary>
	public NPCclass give_map94_NPC5 () { theNPC = new NPCclass ();


		theNPC.displayname = "prisoner ?";
		theNPC.appearance_if_never_spoken_to = "a way to talk to the person on the other side";
		theNPC.NPCpicid = 399;
		theNPC.happinessdisplayed = 4;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 0;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		// newtopic is also a shared field. Each block assigns a fresh topic before filling it, so
		// no block picks up tags or lists left over from the block before it.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hellonew";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nWho isn't there again?\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job","who"});
		// new int[2] gives two zeros, one category per flow-on tag matched by index. "job" and
		// "who" both get category 0, which matches their own category below.
		newtopic.flowon_topic_category = create_intlist (new int[2]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hello";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nSame same same, but who different?\n\n\n";
		// Same flow-on list as "hellonew", so the follow-ups on offer are identical whichever
		// greeting is shown.
		newtopic.flowon_topic_tags = create_list (new string[] {"job","who"});
		newtopic.flowon_topic_category = create_intlist (new int[2]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nJob. Fob. Cob.  ROB! Sob. Lots of sob. For ages. 6 more years, so much time...\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"ages"});
		// One zero, matching the single tag "ages", which is category 0.
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "ages";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nXX times the clock has been reset.\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		// An empty tag list goes with a zero-length category list, so both lists stay the same
		// length.
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "who";
		newtopic.category = 0;
		newtopic.displaytext = "\nIt is who. Who is you. You are who? Are you the one? or the One? You met both, so choose...\n\n";
		// "who" lists itself, so it stays on offer after being asked.
		newtopic.flowon_topic_tags = create_list (new string[] {"job","who","the One"});
		// {0,0,3} is matched by index to "job", "who" and "the One". The 3 must stay equal to the
		// category of "the One" below.
		newtopic.flowon_topic_category = create_intlist (new int[] {0,0,3});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "the One";
		// Category 3 here and the 3 in the flow-on list of "who" must change together.
		newtopic.category = 3;
		newtopic.displaytext = "\n\nOne. ONE. Oops, make that two. Or eleven?\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "The Flame";
		newtopic.category = 3;
		newtopic.displaytext = "Out of place, out of time. Finds his feet, finds an ORB. Can't burn his skin, can't burn the midnight oil.";
		newtopic.flowon_topic_tags = create_list (new string[] {"ORB"});
		// The 1 matches the category of the "ORB" topic below.
		newtopic.flowon_topic_category = create_intlist (new int[] {1});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "ORB";
		newtopic.category = 1;
		newtopic.displaytext = "A tool for a fool.  A bait for a trait.  Check the door to be locked with a key for the thief...";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "chaos";
		newtopic.category = 2;
		newtopic.displaytext = "<he falls silent. completely silent. Only then you realise he is always talking or shuffling or mumbling. Not so now. Then he whispers:>\n\nchaos is dead,\nlong live Chaos!";
		newtopic.flowon_topic_tags = create_list (new string[] {"chaos rift"});
		newtopic.flowon_topic_category = create_intlist (new int[] {1});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "chaos rift";
		newtopic.category = 0;
		newtopic.displaytext = "Did it catch our eye, or did we catch his? How to contain? How to remain? mana down the drain, unless you maintain. Where mortals fail, channels and gods may prevail.";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "chaos portal";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nPart latrop, part eye. parT!\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Parnosz";
		newtopic.category = 3;
		newtopic.displaytext = "<he starts to laugh hysterically, and slowly his laugh turns into more fearful hiccup-type gasps for breath>";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Lord Aldrich";
		newtopic.category = 3;
		newtopic.displaytext = "\nYou gain, maintain, drain. in vain. disdain to remain. Now he will refrain...\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "evil forces";
		newtopic.category = 1;
		newtopic.displaytext = "\n\nEye on the ball but fearing the square. You learned that, did you not?\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Zalaan";
		newtopic.category = 3;
		newtopic.displaytext = "\n<He screams as if in actual pain, then whimpers for a while>\n\nHalf the monster he used to be...";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "realm";
		newtopic.category = 2;
		newtopic.displaytext = "\nRealm. Realm.\nReal m.\nReal M.\nUnreal.\n\nI prefer Unity5.";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "rats";
		newtopic.category = 1;
		newtopic.displaytext = "Ohoho. Gotta start where, gotta start there. Every good _Rat. _Purposegiving. _Game. starts there.";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Order";
		newtopic.category = 2;
		newtopic.displaytext = "\nDamn long, long. Ago. A go. What a go. Almost worked. Bye my friends.\nCht them up you can, no?";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "VAR";
		newtopic.category = 3;
		newtopic.displaytext = "\nVAR. Var. var. varhr. varrrrrhhhhrhrrr.\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Kratos";
		newtopic.category = 3;
		newtopic.displaytext = "Another piece on the board. A formidable play. Will tickle your senses, but offer a focussed path for those that prevail. Unless you have to barter for your life ...";
		newtopic.flowon_topic_tags = create_list (new string[] {"eyes"});
		// The 2 matches the category of the "eyes" topic below.
		newtopic.flowon_topic_category = create_intlist (new int[] {2});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Kratos' heart";
		newtopic.category = 1;
		newtopic.displaytext = "Such a cold heart.  And even then the best movements come from the heart ... so these movements are COOOOL... ";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "eyes";
		newtopic.category = 2;
		newtopic.displaytext = "<His voice gets very excited and absent minded>\n\nPlayer. Master. Auditor. Oblivion. HB. So many names, so little meaning. Chaos will reign supreme!";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nbe MY guest.\n<snigger>\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);


		// Positional form with only tag, category, flag and text, so this topic gets no flow-on
		// tags.
		theNPC.topics.Add (new NPCclass.topic ("archmages",3, false,		"Changing names, not chaning sources.\n\nHunger is hunger and power is power..."));
		// Ends mid-sentence with a trailing space, so whatever is joined after it reads as one
		// sentence. The person text below follows the same pattern.
		theNPC.dontknow_topic_text = "\nThe one thing about life, the almost solely important thing about life, is ";
		theNPC.dontknow_person_text = "\nI may be distantly related to ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();


		// An empty list, so this NPC offers no training.
		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds Heryt, the only NPC in this file with quest triggers. Quest 207 is reached through
	/// "Daklos", and quest 208 through "world".
	/// </summary>
	public NPCclass give_map94_NPC6 () { theNPC = new NPCclass ();


		theNPC.displayname = "Heryt";
		theNPC.appearance_if_never_spoken_to = "a battleworn man";
		theNPC.NPCpicid = 27;
		theNPC.happinessdisplayed = 1;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 0;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		// Positional form laid out as in the column header. After the text, each flow-on tag is
		// followed by its category, here "brother",0, and "brother" is defined below with category
		// 1.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,	"\n<He laughed out loud as you enter the room>.\n\nWelcome back, curious friends. I had a feeling today won't be boring.\n\n", "brother",0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 	"\n\nWhat exciting venture are you embarking on now?\n\n", "brother", 0));
		// Two flow-on pairs: "berserkers",3 matches that topic's category 3, and "world",0 matches
		// "world".
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false,		"You know that is not really a concept I embrace. Surviving, that is everone's top job at the moment. We convinced the berserkers to join forces while the world turns to shit around us.", "berserkers",3, "world",0));
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false,		"<there is an unpleasant silence while Heryt cleans his fingernails with a dagger>\nNot the best of times for him I suppose. Can't say I am displeased with that. Unfortunately it coincides with the world trying to end itself.", "world"));
		
		// Written out in full rather than positionally, but with empty flow-on lists it offers the
		// same as a four-argument topic.
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		newtopic.displaytext = "\nThat is my name, you are such a clever bunch.\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("berserkers", 3, false,	"\nNot to be underestimated in combat, which is what counts, right? A good ... supplement to assassins I'd say.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("passage", 0, false,	"\nWalk freely, if you dare, no longer an important passage to anyone.\n\n"));
		// This topic text is shown when "disguise" is asked, and the quest trigger keyed to
		// "disguise" below fires on the same topic.
		theNPC.topics.Add (new NPCclass.topic ("disguise", 0, false,	"\nWell, you know he is not THAT fond of me after I pushed him out of his pub here.\n\n"));
		
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "brother";
		newtopic.category = 1;
		newtopic.displaytext = "He has gone on a few errands every now and then, but is currently in the training house in the south. I am sure he will be pleased to see you in one piece.";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false,	"<He seems oddly sober and reserved>\n\nThe world has taken a long steady turn for the worst over the last 6 years.", "world"));
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Daklos";
		newtopic.category = 3;
		newtopic.displaytext = "Running a cool pub in the river city now I have to admit. Going there for a proper beer myself once in a while. In disguise of course.";
		// Asking about Daklos offers "disguise", and that topic starts quest 207.
		newtopic.flowon_topic_tags = create_list (new string[] {"disguise"});
		// One zero, matching "disguise", which is category 0.
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
		// Like "job", "Lord Aldrich" and "evil forces", this routes back to "world", the only way
		// shown here to reach "acolyte".
		theNPC.topics.Add (new NPCclass.topic ("deal", 1, false,		"Man, that was YEARS ago, can't you move on to newer things? The world is turning to shit you know?", "world"));
		// "world" is the only topic here that offers "acolyte", and "acolyte" starts quest 208.
		theNPC.topics.Add (new NPCclass.topic ("world", 0, false,		"For us in particular, our main concern is a mad frost acolyte that has popped up on the way to the icy valley. He is bringing down mountains with his powerful magic.", "acolyte"));
		theNPC.topics.Add (new NPCclass.topic ("acolyte", 0, false,		"Well, since you are here ... if you can get rid of him, I will find some suitable reward for you. I am sure I can think of something. You can't miss him, he is inside the ice temple that he opened by exploding half the mountain along the path north from here."));
		theNPC.dontknow_topic_text = "\nNo interest in ";
		theNPC.dontknow_person_text = "\nWhat's so special about ";

		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();
		
		// Quest 207 is listed as a requirement to be ungiven and also as the quest started. The
		// trigger can therefore start it only while it has not yet been given, and asking again
		// does not restart it.
		oneimpact = new NPCclass.quest_impact ("disguise", true);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {207});
		oneimpact.quests_this_starts = create_intlist (new int[] {207});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// The same guard applies to quest 208: "acolyte" starts it only while it is still ungiven.
		oneimpact = new NPCclass.quest_impact ("acolyte", true);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[] {208});
		oneimpact.quests_this_starts = create_intlist (new int[] {208});
		theNPC.quest_impacts_and_triggers.Add (oneimpact);
		
		// Keyed to "hello", not "hellonew", so the reward comes with a later greeting. Quest 208
		// must be completed but not yet rewarded, and this impact rewards it, so it pays out once.
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist (new int[] {208});
		oneimpact.quests_this_rewards = create_intlist (new int[] {208});
		// This text goes with the reward of quest 208 and names no other quest, so changing it
		// affects only that payout.
		oneimpact.overriding_text_to_show = "Much obliged, my dear adventurers. You are getting a bit of a rep here for getting rid of pesty inhabitants. Nice work.";
		theNPC.quest_impacts_and_triggers.Add (oneimpact);


		return theNPC;
	}



	/// <summary>
	/// Builds an unnamed outlaw. The display name and the pre-talk appearance are the same string,
	/// so the name does not change after the first talk.
	/// </summary>
	public NPCclass give_map94_NPC7 () { theNPC = new NPCclass ();


		theNPC.displayname = "an outlaw";
		theNPC.appearance_if_never_spoken_to = "an outlaw";
		theNPC.NPCpicid = 33;
		theNPC.happinessdisplayed = 3;  // Only for information and/or debug purposes
		// The outlaws and the bartender in this file all use 4. Changing it for one of them alone
		// sets that NPC apart from the rest.
		theNPC.following_which_leader = 4;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hellonew";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nWhat's up?\n\n\n";
		// Both greetings offer only "job", and "job" leads nowhere further. "Heryt" is reached
		// only by asking for it.
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hello";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nAnd now?\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nCelebrating my ongoing conquest to eliminate the threat posed by under-demand in beer.\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nThe MAN.\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);


		theNPC.dontknow_topic_text = "\nNo interest in ";
		theNPC.dontknow_person_text = "\nWhat's so special about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds Lorkart, a berserker trainer. The greetings and "don't know" texts are the same as
	/// Grimismal's, so a text change meant for both must be made in both places.
	/// </summary>
	public NPCclass give_map94_NPC8 () { theNPC = new NPCclass ();


		theNPC.displayname = "Lorkart";
		theNPC.appearance_if_never_spoken_to = "a berserker";
		theNPC.NPCpicid = 76;
		theNPC.happinessdisplayed = 1;  // Only for information and/or debug purposes
		// Grimismal also uses 7. Changing it for one alone sets the two berserkers apart.
		theNPC.following_which_leader = 7;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		// Positional topics with no flow-on arguments, so neither greeting offers "job". The
		// player must ask for it.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,	"\nHail adventurer. Good to see you alive and kicking.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 	"\n\nHail adventurers.\n\n\n\n"));
		// The offer to train in this text is backed by the trainerstats entries below. Removing
		// those entries leaves the text promising something the NPC does not offer.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false,	"\nMy job is to bury this axe as deep into our enemies' skulls as possible. I can train you if you like.\n\n"));
		theNPC.dontknow_topic_text = "\nNever cared about ";
		theNPC.dontknow_person_text = "\nNever cared about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();
		// Each trainerstats entry is one separate training offer, and the order of Add is the
		// order of the list.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (4, false, 78, 150));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (12, false, 70, 185));

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds a second unnamed outlaw. It shares its display name with NPC7 and differs in picture
	/// id and dialogue, so the player cannot tell the two apart by name.
	/// </summary>
	public NPCclass give_map94_NPC9 () { theNPC = new NPCclass ();


		theNPC.displayname = "an outlaw";
		theNPC.appearance_if_never_spoken_to = "an outlaw";
		theNPC.NPCpicid = 108;
		theNPC.happinessdisplayed = 3;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 4;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hellonew";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nYo.\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		// One zero, matching "job", which is category 0.
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hello";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nYO!\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "Finding a way to create an illusion around the inner fact that I can't sing, by consuming enough alcohol, so that these layers of protection mask my inabilities and I can still be seen as a music artist. I call it 'WRAP'.\n\nI am a wrapper!";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nBro.\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);


		theNPC.dontknow_topic_text = "\nNo interest in ";
		theNPC.dontknow_person_text = "\nWhat's so special about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds Grimismal, a berserker trainer whose dialogue matches Lorkart's except for "job".
	/// </summary>
	public NPCclass give_map94_NPC10 () { theNPC = new NPCclass ();


		theNPC.displayname = "Grimismal";
		theNPC.appearance_if_never_spoken_to = "a berserker";
		theNPC.NPCpicid = 77;
		theNPC.happinessdisplayed = 1;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 7;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,	"\nHail adventurer. Good to see you alive and kicking.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 	"\n\nHail adventurers.\n\n\n\n"));
		// As with Lorkart, the "train" line depends on the two trainerstats entries below.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false,	"My job is to hit our enemies hard with this hammer.  But I found out the way to come out as the winner is if I don't get stunned when they hit me with theirs. I can train berserkers in this skill, once you master it you can even pick a fist fight with a stone golem!"));
		theNPC.dontknow_topic_text = "\nNever cared about ";
		theNPC.dontknow_person_text = "\nNever cared about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();
		// Two offers, added in this order. The numbers are passed as they stand, with no checks
		// here.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (34, false, 99, 22));
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (6, false, 78, 80));

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds the humble outlaw. "hellonew" and "hello" both lead to "job", which in turn offers
	/// "copy".
	/// </summary>
	public NPCclass give_map94_NPC11 () { theNPC = new NPCclass ();


		theNPC.displayname = "a humble outlaw";
		theNPC.appearance_if_never_spoken_to = "a humble outlaw";
		theNPC.NPCpicid = 58;
		theNPC.happinessdisplayed = 1;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 4;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hellonew";
		newtopic.category = 0;
		newtopic.displaytext = "\n\n<sniff>\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hello";
		newtopic.category = 0;
		newtopic.displaytext = "\n\n<sigh>\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "I wasted years of my life! I was a monk in a monastery, spending months copying ancient texts and making copy after copy after copy.";
		newtopic.flowon_topic_tags = create_list (new string[] {"copy"});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "copy";
		newtopic.category = 0;
		// Reached only through "job" or by asking for it directly, and it offers nothing further.
		newtopic.displaytext = "We made copies of copies, and never detected when we made mistakes along the way. Mistakes just kept getting copied ...\n\nThen I checked the original texts, and the word is CELEBRATE!";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nHe knows where it's at.\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);


		theNPC.dontknow_topic_text = "\nNo interest in ";
		theNPC.dontknow_person_text = "\nWhat's so special about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}



	/// <summary>
	/// Builds Pietros, the bartender. His "Daklos" topic has different text from Heryt's, because
	/// each NPC keeps its own topic list under the same tag.
	/// </summary>
	public NPCclass give_map94_NPC12 () { theNPC = new NPCclass ();


		theNPC.displayname = "Pietros";
		theNPC.appearance_if_never_spoken_to = "a bartender";
		theNPC.NPCpicid = 44;
		theNPC.happinessdisplayed = 1;  // Only for information and/or debug purposes
		theNPC.following_which_leader = 4;


		//				Initial
		//				|
		//				|		Topictag, category
		//				|		|	Is it an npc name?
		//				|		|		|		Dialog
		//				V		V		V		V---------------------------
		theNPC.topics = new List <NPCclass.topic> ();
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hellonew";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nWhat can I get you?\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "hello";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nWhat now?\n\n\n\n";
		newtopic.flowon_topic_tags = create_list (new string[] {"job"});
		newtopic.flowon_topic_category = create_intlist (new int[1]);
		theNPC.topics.Add (newtopic);

		newtopic = new NPCclass.topic ();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\nI am running this pub apparently. Even though most people talk badly about it, they still drink here! Stupid Daklos is taking all my customers away...\n\n";
		// Offering "Daklos" from "job" is the only route to it here without asking for it
		// directly.
		newtopic.flowon_topic_tags = create_list (new string[] {"Daklos"});
		// The 3 matches the category of the "Daklos" topic below.
		newtopic.flowon_topic_category = create_intlist (new int[] {3});
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Daklos";
		newtopic.category = 3;
		newtopic.displaytext = "He used to run this pub several years ago. Now he runs the one in the river city, and gets all the good press. Bignob.";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);
	
		newtopic = new NPCclass.topic ();
		newtopic.topictag = "Heryt";
		newtopic.category = 3;
		// The stage direction refers to where Heryt sits on this map. Moving Heryt's room makes
		// this line wrong.
		newtopic.displaytext = "Lovely bloke, totally lovely. Nothing bad to say about him AT ALL.\n\n<He looks at the room to the upper right when he deliberately talks this loud>";
		newtopic.flowon_topic_tags = create_list (new string[] {});
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add (newtopic);


		theNPC.dontknow_topic_text = "\nNo interest in ";
		theNPC.dontknow_person_text = "\nWhat's so special about ";
		
		
		
		//				"start topic tag"	"record what info/quest
		//				|					the PC got by talking"
		//				|					|
		//				V					V
		theNPC.quest_impacts_and_triggers = new List <NPCclass.quest_impact> ();

		theNPC.any_trainer_capabilities = new List <NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;   // -1 is simply denying that it is a leader of a guild, it doesn't deactivate the guild itself, it is about whether the NPC admits to it or not. (Whereas NOT having x leader_for_a_guild, and the guild not having any other member, will render it ignored.)


		return theNPC;
	}
}
