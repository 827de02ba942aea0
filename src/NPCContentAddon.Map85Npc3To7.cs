public partial class NPCContentAddon {

	/// <summary>
	/// Builds Arpodon into the shared theNPC field and returns it. It fills in the topics, then the
	/// quest impacts, then an empty trainer list. Each quest impact is keyed by the name of a topic
	/// defined in the topics list.
	/// </summary>
	public NPCclass give_map85_NPC3() {

		// theNPC is a class field, not a local, so every give_map85 builder overwrites it. Keep
		// the returned reference rather than reading the field after another builder has run.
		theNPC = new NPCclass ();

		theNPC.displayname = "Arpodon";
		theNPC.appearance_if_never_spoken_to = "a warlock";
		theNPC.NPCpicid = 19;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 9;


		// Each topic entry gives a key, two settings, the text, then optional follow-up topic
		// names. The follow-up names used here match keys added in the same list, so renaming a
		// key means renaming every string that points at it.
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> (); //this npc's topics

		// The first-meeting and returning greetings both lead to "power node", which is the topic
		// the whole quest chain hangs on.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nWell since you don't take a table to the face as an answer, what do you want?\n", "power node", 0));
			theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWhat else?  I am kindof busy you know.\n\n\n", "power node", 0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "\nAs in 'what do I do to earn gold?'. I don't. I make my own. Mind blown? Warlocks don't follow a trodden path.\n\n", "warlocks", 3));
			// "warlocks" leads on to "study", and "study" leads back to "power node". The job
			// branch therefore ends where the greetings already point.
			theNPC.topics.Add (new NPCclass.topic ("warlocks", 3, false, "The only thing warlocks agree on is all other people are a nuisance. We just want to be left alone and study what we study. There are others on these islands if you dare visit them.", "study", 0)); 
				theNPC.topics.Add (new NPCclass.topic ("study", 0, false, "Every warlock chooses a different field of expertise. I seek knowledge in the power of life, death and whatever else holds power.", "power node", 0));
		// This topic offers two follow-ups at once, "tried" and "corrupt". Since "tried" itself
		// leads to "corrupt", both paths converge on the demonic-egg chain.
		theNPC.topics.Add (new NPCclass.topic ("power node", 2,  false, "<He listens very attentively to your story>\n\nOh that is unusual. A power aggregation like that is hard to pull off. Few have tried and lived to tell.", "tried",0,"corrupt",0));
			theNPC.topics.Add (new NPCclass.topic ("tried", 0,  false, "Containing power of a certain magnitude can have very destructive consequences.", "corrupt",0));
			theNPC.topics.Add (new NPCclass.topic ("corrupt", 0,  false, "I see.  Yes, destroying it is not an option if you want to wake up the next morning. But corruption may work. You would need something pretty demonic though.", "demonic"));
				theNPC.topics.Add (new NPCclass.topic ("demonic", 0,  false, "The right demon would essentially 'eat' the power and it would be near impossible to separate him from it thereafter.", "get one"));
					// This topic branches to "where" and "egg". "egg" loops back to "where", and
					// "where" ends at "succubus", which has no follow-up.
					theNPC.topics.Add (new NPCclass.topic ("get one", 0,  false, "Here is where it gets tricky. They don't grow on trees. You need something sinister yet not too big to handle. A succubus' egg comes to mind really.", "where",0, "egg",0));
					// No topic in this list names "demon" as a follow-up. It is brought up only by
					// the extra topic proposed in the egg-ready greeting impact further down.
					theNPC.topics.Add (new NPCclass.topic ("demon", 0,  false, "The raw power will probably hatch a demon. And from what you described, it will be a biggie! And he, or the power change itself, may also destroy the location altogether. Minor details really. Make sure you have an exit ready."));
					theNPC.topics.Add (new NPCclass.topic ("where", 0,  false, "There is a very old and deep dwarven mine. They stopped when they came across too many nasty creatures and lava streams, one being a group of succubi. It is in the same mountain as the dwarf city, but from the western side.","succubus"));
					theNPC.topics.Add (new NPCclass.topic ("egg", 0,  false, "A demon's egg contains a demon soul. You can use it repeatedly if you need to. Letting the egg touch the power node is like touching cream cheese with a turd.","where"));
					theNPC.topics.Add (new NPCclass.topic ("succubus", 0,  false, "\nYou need to defeat them and if you are lucky there is an egg in one of their nests.\n\n"));

		 
		// Both texts end in a space, leaving room for whatever was asked about to follow directly.
		theNPC.dontknow_topic_text = "\nNo time to waste my thoughts on ";
		theNPC.dontknow_person_text = "\nNo time to waste my thoughts on ";

		 
		// The list is created empty before any impact is added. Each impact is built in the shared
		// oneimpact field and added in the order shown.
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>(); //quests that engage this npc


		 
	//---------------------Hardcode the npc's participation in quests -------------------------------
		oneimpact = new NPCclass.quest_impact ("hellonew", false);
		// On a first greeting, while quest 125 has not been given, this impact starts it, so
		// meeting Arpodon begins that quest.
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {125});//125 = corrupt the node
		oneimpact.quests_this_starts = create_intlist(new int[] {125});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("get one", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {126});
		oneimpact.quests_this_starts = create_intlist(new int[] {126});
		oneimpact.quests_this_completes = create_intlist(new int[] {123});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("hello", false);
		// The two "hello" impacts cover disjoint states of quest 126. This one needs 126 already
		// rewarded and 129 still ungiven; the next one needs 126 completed but not yet rewarded.
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(new int[] {126});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {129});
		oneimpact.overriding_text_to_show = "Are you still here? Tell the druids you got what they need. Not sure what their next step is, probably teleport you to it?";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("hello", false); 			//if he has the egg ready
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] {126});
		oneimpact.quests_this_rewards = create_intlist(new int[] {126});
		oneimpact.overriding_text_to_show = "Impressive. Now, it is reasonably simple: if you let the egg come in contact with the power node, the demon will corrupt it immediately. But as soon as you see a darkening of the power node, remove the egg. You may need to reuse it. Oh, and probably be prepared to run. Fast. Just in case what could happen next.";
		oneimpact.extra_topics_proposed = create_list(new string[] { "demon"} );
		// There is one category per proposed topic, and this list is kept the same length as
		// extra_topics_proposed everywhere in this file.
		oneimpact.extra_topics_categories = create_intlist(new int[1] { 0 });
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("power node", false);
		// While 126 is still open, asking about the power node shows a short recap of the steps in
		// place of the long explanation.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {126});
		oneimpact.overriding_text_to_show = "Ok, here we go again: get into the dwarven mine. Probably need dwarf king's cooperation for access. Then find succubi. Don't die. Get egg. Come back. Capiche?";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----


		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();

		// -1 is the value every builder in this file uses here, except Masdragora.
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}




	/// <summary>
	/// Builds Negan. His quest impacts tie the creature quest 198 to the ally quest 174, and the
	/// ally steps are gated on quest 173 being open.
	/// </summary>
	public NPCclass give_map85_NPC4() {

		theNPC = new NPCclass ();

		theNPC.displayname = "Negan";
		theNPC.appearance_if_never_spoken_to = "a warlock with a bat";
		theNPC.NPCpicid = 353;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 10;


		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> (); //this npc's topics

		// Both greetings offer "Lucile" as a follow-up; no other topic here leads to it.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nOh Lucile, look who is here! Welcome, welcome.\n\n", "Lucile", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nOh Lucile, theyare back. Welcome.\n\n", "Lucile", 0));
		// "job" leads to "creatures", whose text sends the player to Nuroal, the NPC built by the
		// next method.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I study creatures. Sometimes tame them, sometimes smash them.\nTame, tame, tame. Smash, smash, shash... I always seek to find new rare ones!\n<He pats the bat. You feel uneasy in his presence>", "creatures")); 
			theNPC.topics.Add (new NPCclass.topic ("Lucile", 0, false, "\nA mystical bat! Of all the creatures I have found and tamed and studied, she is the most mysterious.\n<He pats the bat>"));
			theNPC.topics.Add (new NPCclass.topic ("creatures", 0, false, "There is so much to find in the world, many strange creatures. If you want to test your battle skills againt some, just ask Nuroal. And maybe prove that you are a master of creatures!"));
			// Like "demon" above, "ally" is not a follow-up of any topic. It surfaces only through
			// the extra topics that the greeting impacts propose while 173 is open.
			theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "\nI am looking forward to this mightiest of all creatures we are about to see.\n\n<YOU SECURED AN ALLY!>")); 
			 

		 
		theNPC.dontknow_topic_text = "\nDon't comment on ";
		theNPC.dontknow_person_text = "\nDon't comment on ";
		 
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>(); //quests that engage this npc

		//tell him you are the hero
		oneimpact = new NPCclass.quest_impact ("hellonew", false);

		// The same ally offer is attached to both "hellonew" and "hello", so it appears whichever
		// greeting the player gets.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //make sure player has gotten all keys
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally"} );
		oneimpact.extra_topics_categories = create_intlist(new int[1] { 0 });
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //make sure player has gotten all keys
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally"} ); 		//offer him as ally
		oneimpact.extra_topics_categories = create_intlist(new int[1] { 0 });
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("hello", false); 			//if you have completedcorpse pile, yet not reported it
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] {198});//198 is corpse pile
		oneimpact.quests_this_rewards = create_intlist(new int[] {198});
		oneimpact.overriding_text_to_show = "\nWell done. I can see you are a creature connoisseur as well, I can see that now.\n\n<He pats the bat>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----		//if you have completedcorpse pile, he recognises it
		oneimpact = new NPCclass.quest_impact ("creatures", false);			 
		// The three "creatures" impacts split quest 198 into disjoint states: completed or
		// rewarded here, ungiven (which starts it) below, and open (which points to the arena)
		// after that.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] {198});
		oneimpact.overriding_text_to_show = "\nYou are a creature connoisseur as well, I can see that now.\n\n<He pats the bat>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----   
		oneimpact = new NPCclass.quest_impact ("ally", false);
		// Asking "ally" before 198 has been given starts it, just as asking about creatures does.
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {198}); //must not have completed 'creatures'
		oneimpact.quests_this_starts = create_intlist(new int[] {198});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

	//-----
		oneimpact = new NPCclass.quest_impact ("creatures", false); 	
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {198});
		oneimpact.quests_this_starts = create_intlist(new int[] {198});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

	//-----
		oneimpact = new NPCclass.quest_impact ("creatures", false); 	
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {198});
		oneimpact.overriding_text_to_show = "\nYou should try the arena challenge, just ask Nuroal. And become a creature connoisseur like me.\n\n<He pats the bat>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

	//-----
		oneimpact = new NPCclass.quest_impact ("ally", false); 			//if you are hero and have not finished 'creatures'
		// This impact shows the refusal text while 173 is open, the arena quest 198 is neither
		// completed nor rewarded, and 174 has not been given.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //must be the hero
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist(new int[] {198});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {174});//174 is 'secure npc ally'
		oneimpact.overriding_text_to_show = "\nI am tempted to see this mightiest of creatures you mention, but to fight on your side I would have to be sure you are a master of creatures yourself. Finish the first arena challenge.\n\n<He pats the bat>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
	//-----
		oneimpact = new NPCclass.quest_impact ("ally", false);
		// Once 198 is completed or rewarded, the same question instead starts 174. The next
		// impact, which requires 174 to be open, is the one that completes it. Example: arena
		// done, ask "ally", and 174 starts; with 174 open, that later impact completes it, and the
		// topic text announces the ally.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //must be the hero
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] {198});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] {174});//174 is 'secure npc ally'
		oneimpact.quests_this_starts = create_intlist(new int[] {174});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);


		oneimpact = new NPCclass.quest_impact ("ally", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //must be the hero
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {174});//174 is 'secure npc ally'
		oneimpact.quests_this_completes = create_intlist(new int[] {174});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();

		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}
	/// <summary>
	/// Builds Nuroal, a caretaker NPC with arena specs and one trainer entry. Her quest impact list
	/// is left empty.
	/// </summary>
	public NPCclass give_map85_NPC5() {

		theNPC = new NPCclass ();

		theNPC.displayname = "Nuroal";
		theNPC.appearance_if_never_spoken_to = "an unorganised looking female";
		theNPC.NPCpicid = 288;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 10;
		// The arena content comes from the static builder NPCarenacontent.give_map85_arena5. Both
		// Negan's "creatures" topic and this NPC's "arena" topic point the player here.
		theNPC.arena_specs = NPCarenacontent.give_map85_arena5();


		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> (); //this npc's topics

										//mention creatures
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nOh, hello. Don't upset the creatures.\n\n\n", "arena",0,"creatures",0));
		// The returning greeting repeats the first-meeting text and its follow-ups word for word.
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nOh, hello. Don't upset the creatures.\n\n\n", "arena",0,"creatures",0));
		// "arena" leads on to "creatures", which has no follow-up, so both greeting branches end
		// there.
		theNPC.topics.Add (new NPCclass.topic ("arena", 0, false, "\nNegan likes to run arena challenges, yes he does.\n\nPick one if you want. But the first one is for special occassions. He will tell you and me if that is on the table.", "creatures",0));
		theNPC.topics.Add (new NPCclass.topic ("creatures", 0, true, "\n\nMany crazy creatures he has brought back from his adventures. Many...\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I care for the creatures that Negan has brought back from his adventures.", "arena",0,"creatures",0)); 

		 
		theNPC.dontknow_topic_text = "\nNot really interested in ";
		theNPC.dontknow_person_text = "\nNot really interested in ";
		 
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>(); //quests that engage this npc


		//doesn't take part in any quest right now, but player should come back here a lot...

		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		// This trainer list is not left empty, unlike the quest list above. The NPC's role rests
		// on the arena and this training entry rather than on quests.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(32,false,99,50));
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

	/// <summary>
	/// Builds the mystical tree, an NPC whose main role is enhancing items. All of its topics steer
	/// toward "craft".
	/// </summary>
	public NPCclass give_map85_NPC6() {

		theNPC = new NPCclass ();

		theNPC.displayname = "A mystical tree";
		theNPC.appearance_if_never_spoken_to = "a mystical tree";
		theNPC.NPCpicid = 235;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 0;
		// A shop stats object is created with no settings, alongside the enhancer specs that carry
		// the actual content.
		theNPC.shop_specs = new NPCclass.shopstats();
		theNPC.enhance_specs = new NPCclass.enhancerstats ();
		// Enhancing is switched on explicitly. The list it uses is created empty just below,
		// before the five entries are added.
		theNPC.enhance_specs.enhancing_active = true;
		theNPC.enhance_specs.picid = 16;
		theNPC.enhance_specs.displayname = "MYSTICAL TREE";
		theNPC.enhance_specs.description = "THE MYSTICAL TREE SEEMS TO ENHANCE EQUIPMENT, FOR AN OFFERING.";
		theNPC.enhance_specs.enhancements = new System.Collections.Generic.List<NPCclass.enhancement> ();
		// Each enhancement takes a name, an item-type string, a row of numbers and a list of
		// effect strings built with create_list. The '@'-separated effect strings differ in field
		// count; the cold entry has one more field than the rest.
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("LIFETAKER",1,"all weapons and offhand",3, 5 ,-1,	296000,	3,2,40,  0,0, 	create_list(new string[] { "drain@10@95" } )));
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("SUN'S FURY",1,"all weapons and offhand",3, 5 ,-1,242000,	2,1,30,  1,30,	create_list(new string[] { "fire@11@78" } )));
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("WINTER'S TOUCH",1,"all weapons and offhand",3, 5 ,-1,273000,	2,1,30,  1,30, 	create_list(new string[] { "cold@8@38@10" } )));
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("EARTH'S CRUST",1,"armor",7, 1 ,-1,280000,	    2,1,30,  0,0, 	create_list(new string[] { "AC@25@8" } )));
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("TOXICITISM",1,"all weapons and offhand",1, 8 ,-1,400000,	4,3,100,  0,0, 	create_list(new string[] { "poison@6@28" } )));
		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> (); //this npc's topics

		// Every topic leads to "craft", whose text sends the player to the CRAFT button.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n<This mystical tree seems to communicate telepathically. It grants item enhancements in exchange for a sacrifice.>\n\n", "craft",0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n<This mystical tree seems to communicate telepathically. It grants item enhancements for a sacrifice or two.>\n\n", "craft",0));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "<To put an offering into the tree's dark bowel is clearly intended, but for stronger offerings it demands you to touch it as well, surely to provide a more personal type of sacrifice.>", "craft",0)); 
		theNPC.topics.Add (new NPCclass.topic ("craft", 0, true, "<Yes you can approach the mystical tree with an item you are using>\n\n<click CRAFT below>"));

		theNPC.dontknow_topic_text = "\n<The tree does not react when you mention ";
		theNPC.dontknow_person_text = "\n<The tree does not react when you mention ";


		// The quest list is still created, but left empty, as is the trainer list below.
		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>(); //this guy has not taken part in any quest yet

		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();

		
		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}



	/// <summary>
	/// Builds Masdragora, the one NPC in this file with a guild value other than -1. Her "job"
	/// topic opens a long linear chain of follow-ups.
	/// </summary>
	public NPCclass give_map85_NPC7() {

		theNPC = new NPCclass ();
		theNPC.displayname = "Masdragora";
		theNPC.appearance_if_never_spoken_to = "a fiery looking female";
		theNPC.NPCpicid = 354;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 10;

		theNPC.topics = new System.Collections.Generic.List<NPCclass.topic> (); 

		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "I saw you coming by boat, was wondering who is daring enough to seek business here.\n\n<You are not sure if that is a compliment or not>"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nAgain? Did you forget something?\n\n\n"));
		// As with Negan, no topic leads to "ally"; it is offered only by the greeting impacts
		// while 173 is open. Unlike his, no impact here starts or completes a quest from it.
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "<She eyes you up and down>\n\nHave I just been waiting for someone to walk in and say 'the end is nigh!' and join him in battle?\n\nNo, I haven't."));
		// This starts a one-way chain: job, haeh?, what?, wtf?, stop, no, guild, rituals. Each
		// topic names the next, and "rituals" ends the chain with no follow-up.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am living the dream of contradiction. I am the female leader of the warlocks. Even though 'warlock' is technically a male term for a witch. And interestingly, neither the male nor the female warlocks consider themselves witches.","haeh?"));
		theNPC.topics.Add (new NPCclass.topic ("haeh?", 0, false, "See, gender-neutrality per se is important. Can't just call a boss a 'chairman' without seeing the masculine domination implied there, right?","what?"));	
		theNPC.topics.Add (new NPCclass.topic ("what?", 0, false, "But then there are the issues with the actual root meaning of names. 'midwife' for example is a technical term, it can mean a male or a female.","wtf?"));	
		theNPC.topics.Add (new NPCclass.topic ("wtf?", 0, false, "And then again, the assumption that the suffix '-man' implies a stereotypical gender orientation of a profession is actually flawed because the Old English suffix has the meaning of 'person', not 'male'.","stop"));	
		theNPC.topics.Add (new NPCclass.topic ("stop", 0, false, "\nYou weren't really interested to know what is going through my mind, no?\n\n","no"));	
		theNPC.topics.Add (new NPCclass.topic ("no", 0, false, "Right. Thought as much. Well, the little common ground organisation that exists between warlocks, is de facto ME. I am the guild leader if you want to call it that.\n","guild"));	
		theNPC.topics.Add (new NPCclass.topic ("guild", 0, false, "You want to become a warlock? We are not very restrictive actually. Many classes can choose to become a warlock. But then again, we also take great joy in having unnecessary initiation rituals.","rituals"));	
		theNPC.topics.Add (new NPCclass.topic ("rituals", 0, true, "We had a vote on it.\n\nThe losing suggestion was 'recite 3 prayers backwards and observe the flow of the pyramid powers of the cosmos'.\n\nWinning suggestion was 'let them fight the bunny in the pit! And free beer.'"));	


		theNPC.dontknow_topic_text = "\nNot really interested in ";
		theNPC.dontknow_person_text = "\nNot really interested in ";

		theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>(); 
		//tell her you are the hero
		oneimpact = new NPCclass.quest_impact ("hellonew", false);

		// This is the same pair of greeting impacts as Negan's, so both NPCs offer "ally" under
		// the same condition of quest 173 being open.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //make sure player has gotten all keys
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally"} );
		oneimpact.extra_topics_categories = create_intlist(new int[1] { 0 });
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		oneimpact = new NPCclass.quest_impact ("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] {173}); //make sure player has gotten all keys
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally"} ); 		//offer her as ally
		oneimpact.extra_topics_categories = create_intlist(new int[1] { 0 });
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		//-----

		theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats> ();
		 
		// This is the second trainer entry in this file, added after the empty list is created, as
		// with Nuroal.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(21,false,60,12500));
		
		// This is set to 19 here, where every other builder in this file sets -1.
		theNPC.leader_for_a_guild = 19;
		return theNPC;
	}


};
