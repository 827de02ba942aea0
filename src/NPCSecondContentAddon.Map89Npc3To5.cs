/*
 * Builds the dialogue definitions for three characters of one map: a king, a council member and a
 * bow trainer. Each method creates a new NPCclass in the shared member theNPC and sets its name,
 * portrait id, displayed mood, topics with replies and follow-on topics, and a list of quest
 * impacts keyed by topic tag, then returns it. A quest impact pairs conditions on quest states
 * (open, ungiven, completed or rewarded, completed but unrewarded) with effects: an overriding
 * reply, extra proposed topics, or quests started, completed, rewarded or reset. The king and the
 * council member test and change the same quest numbers, so what happens in one conversation
 * changes the other.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class NPCSecondContentAddon {

	/// <summary>
	/// Builds the king. His topics form a chain (job, then city, few, importance, needs, Vanedor).
	/// His impacts drive quests 176 (ally), 193 (inner city), 192 (the execution), 195 (the
	/// mentor's words) and 230.
	/// </summary>
	public NPCclass give_map89_NPC3 (){

		// theNPC is a class member, not a local, so each give_ call replaces whatever an earlier
		// call left in it. The caller must keep the returned value rather than read theNPC later.
		theNPC = new NPCclass ();

		//You don't need that ",name" here
		theNPC.displayname = "Elric";
		
		//This is shown before the player ever spoke to this person
		theNPC.appearance_if_never_spoken_to = "the elf king";
		
		// Portrait id used as given. The other two characters use 142 and 152.
		theNPC.NPCpicid = 149;
		
		//Relates to the cabana picture and the reputation indicator in a conversation
		//0-bad, 1-unknown, 2-good
		theNPC.happinessdisplayed = 2;
		
		// Zero here means no leader. The other two characters set 5.
		theNPC.following_which_leader = 0;// not yet following anyone
		
		//this is the behaviour of "topics" of "conversation"
		theNPC.topics = new List<NPCclass.topic> ();
		
		// The four-argument form gives tag, category, a flag and the reply. Only the hellonew and
		// hello topics in this file pass true for the flag. Both greetings are defined, and every
		// impact below on one greeting is repeated for the other where both should behave alike.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "Welcome back to Eharforn.  We have never been able to thank you for your valour in the chasm. Glad to see you back."));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "Good to see you again.\n\n<The king looks at you intently>.\n\n"));
		// Categories used in this file are 0 to 3. Person names such as Lord Aldrich, Elric and
		// Vanedor use 3, and the same tag can be registered under different categories by
		// different characters.
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\nA respected ally. Alas, he is not in charge any more. Thoughtful leadership goes out the window when populism and fear sets in. Very sad.\n"));
		theNPC.topics.Add (new NPCclass.topic ("elves", 2, false, "\nWe are as much the true servants of the forest, as the forest is serving us.\n\n"));
		// The six-argument form adds one follow-on tag and its category. Here "city" with category
		// 0 is offered after the reply, and "city" is defined two lines below.
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am a guardian of our people and our forest.  I lead the council of elves.  Feel free to speak to everyone here, although we cannot let you into the inner city north of here, as you may remember.","city",0));
		theNPC.topics.Add (new NPCclass.topic ("city", 0, false, "It is our inner sanctum. Very few non-elves would ever be given the honour to enter it.\n\n","few",0));
		theNPC.topics.Add (new NPCclass.topic ("ally", 0, false, "\n\nReally?\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("few", 0, false, "Some have demonstrated deep knowledge of the elven ways, or done something of particular importance to the elves.\n\n","importance",0));
		// Follow-on "needs" is offered with category 2, which matches the category "needs" is
		// registered under on the next line.
		theNPC.topics.Add (new NPCclass.topic ("importance", 0, false, "<He is thinking for a while>\n\nYou certainly have demonstrated courage and commitment. If you can show strict devotion to the needs of the elves, maybe we could grant you the honour.","needs",2));			
		// This reply asks the player to kill Vanedor. The "we will" and "we object" answers are
		// not offered here. They come from the "needs" impacts further down, whose
		// extra_topics_proposed lists both tags.
		theNPC.topics.Add (new NPCclass.topic ("needs", 2, false, "We elves are not allowed to kill other elves. Even if they committed high treason. But you can. Vanedor is guilty of the foulest of crimes. Would you execute him for us?.\n\n<You can see Lhosson the elf next to him looks surprised and unhappy as the king asks this favour of you>","Vanedor",3));		
		theNPC.topics.Add (new NPCclass.topic ("Elric", 3, false, "\n\nThat is my name indeed.\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("Vanedor", 3, false, "\nYou can find him in the south western corner. A dark robed elf assassin.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("we will", 0, false, "\nWell then. Report back when the deed is done.\n\n<Lhosson the elf next to him sighs>"));
		theNPC.topics.Add (new NPCclass.topic ("we object", 0, false, "\n<He looks away>.\n\nNevermind. I wasn't really expecting you to understand us elves. Few do."));		
		// Reached only through an extra proposed topic (see the impact for "hello" with quest 195
		// open). Its base reply flows back to "needs". The impacts on "DUTY" below override it
		// once quest 195 is open or done.
		theNPC.topics.Add (new NPCclass.topic ("DUTY", 0, false, "<You bring up the case of Vanedor, and solemly quote the words of Aeriel the White. The king is quiet, looking deeply into your eyes for a long time>\n\nSpoken like my old mentor. I thank you.","needs",0));		
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "We are still at war.  But it has intensified, and we are not sure how to end it."));
	

		//This text is shown when the player enquires about a keyword not known by this person
		theNPC.dontknow_topic_text = "\nYou should ask someone else about ";
		
		//This text is shown when the player enquires about a person unknown to this person
		theNPC.dontknow_person_text = "\nYou should ask someone else about ";

		
		//the below code defines behaviour of quest in different situations
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		// Greeting impact for the ally quest: while 173 is open and 176 has not been given, the
		// "ally" topic is offered. The same block is duplicated for "hello" so that returning
		// players see it too.
		oneimpact = new NPCclass.quest_impact("hellonew",false);
		
		//START player has to be prepared for a challenge and therefore has to have done thar quest (x has to be finished, but y cannot have been finished)
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{176});
		
		// extra_topics_proposed and extra_topics_categories are parallel lists. The tag at index i
		// is offered with the category at index i, so both arrays must stay the same length, e.g.
		// {"we will","we object"} with {0,0} further down.
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		//do same for hello
		oneimpact = new NPCclass.quest_impact("hello",false);
		
		//START player has to be prepared for a challenge and therefore has to have done thar quest (x has to be finished, but y cannot have been finished)
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{176});
		
		oneimpact.extra_topics_proposed = create_list(new string[]{"ally"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// Three impacts share the tag "ally", split by the state of quest 176. Completed or
		// rewarded gives a fixed confirmation reply. Ungiven with 173 open starts 176 with a reply
		// announcing the ally. Open completes 176. Their conditions do not overlap, so at most one
		// matches for a given state of 176.
		oneimpact = new NPCclass.quest_impact("ally",false);
		
		//If he agreed to the arika thing, this is what he should say all the time
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{176});
		
		
		oneimpact.overriding_text_to_show = "\nAs I said, Arika will aide you in your battle. She will meet you at the druid cove.\n\n<ALLY ALREADY CONFIRMED>";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		// Same preconditions as the greeting impacts, so the topic those impacts propose leads
		// straight to this block. Its effect moves 176 out of ungiven, which also stops the
		// greetings from offering "ally" again.
		oneimpact = new NPCclass.quest_impact("ally",false);
		
		//START player has to be prepared for a challenge and therefore has to have done thar quest (x has to be finished, but y cannot have been finished)
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{173});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{176});
		
		//need to flag the ally quest to be released.
		oneimpact.quests_this_starts = create_intlist(new int[]{176});
		
		oneimpact.overriding_text_to_show = "<He nods as you describe the dark challenge ahead>\n\nA grim battle ahead again for you. The elves will certainly stand by your side. Arika our best marksman, or woman should I say, shall join you as an ally.\n<YOU SECURED AN ALLY!>";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		
		// Matches once 176 is open, i.e. after the block above has started it, and closes the
		// quest by completing it. After that only the first "ally" block still applies.
		oneimpact = new NPCclass.quest_impact("ally",false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{176});
		
		//has to be completed
		oneimpact.quests_this_completes = create_intlist(new int[]{176});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		
		// Asking about the city starts quest 193 once; the ungiven condition keeps a second visit
		// from starting it again.
		oneimpact = new NPCclass.quest_impact("city",false);
		
		
		//so only if the current quest isn't open
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{193});
		
		//when this happens, make sure the current quest gets started now
		oneimpact.quests_this_starts = create_intlist(new int[]{193});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// With quest 195 open, greeting the king offers "DUTY", the topic through which the player
		// passes on the mentor's words.
		oneimpact = new NPCclass.quest_impact("hello",false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{195});
		
		oneimpact.extra_topics_proposed = create_list(new string[]{"DUTY"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// The next two impacts give the same "No need to bring this topic up again" reply to both
		// answers once 195 is completed or rewarded.
		oneimpact = new NPCclass.quest_impact("we object",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
		oneimpact.overriding_text_to_show = "\n\nNo need to bring this topic up again.\n\n";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		

		oneimpact = new NPCclass.quest_impact("we will",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
		oneimpact.overriding_text_to_show = "\n\nNo need to bring this topic up again.\n\n";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Two "DUTY" impacts split on quest 195: done gives a fixed rebuke, open runs the effects
		// in the block below.
		oneimpact = new NPCclass.quest_impact("DUTY",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
		oneimpact.overriding_text_to_show = "\nDon't quote this out of context. You already changed my mind and I thanked you for it.\n\n";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// Quoting the mentor while 195 is open completes 195 and resets 192 to ungiven. Resetting
		// 192 withdraws the execution quest even if the player had already accepted it through "we
		// will".
		oneimpact = new NPCclass.quest_impact("DUTY",false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{195});
		
		//Make sure that the other quests moves on
		oneimpact.quests_this_completes = create_intlist(new int[]{195});
		//Make sure Vanedor gets revoked
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{192});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// With 195 completed or rewarded the king's request is replaced by this welcome. The next
		// two blocks tie quest 193 to the same outcome.
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
		oneimpact.overriding_text_to_show = "You have done us a service in your very own ways. You are welcome to enter our inner city, elf friend.";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// Lists 195 as completed or rewarded and 193 as open, with the effect of completing 193.
		// This is the path into the inner city without the execution.
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{193});
		oneimpact.quests_this_completes = create_intlist(new int[]{193});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// Once 193 is completed but not yet rewarded, asking about needs hands out its reward.
		// Together with the block above, two passes through "needs" can take 193 from open to
		// rewarded.
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{193});

		oneimpact.quests_this_rewards = create_intlist(new int[]{193});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		

		// The only impact in this file built with true as its second argument. When 192 is
		// completed but unrewarded, the greeting reports Vanedor's death, completes 193 and
		// rewards both 192 and 193.
		oneimpact = new NPCclass.quest_impact("hello",true);
		
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{192});
		
		oneimpact.overriding_text_to_show = "Excellent. He has met his fate now, thanks to you. The inner city is open for you now.\n\n<Lhosson sighs heavily and turns his back to you>";
		
		oneimpact.quests_this_completes = create_intlist(new int[]{193});
		// Two quest ids in one list: both 192 and 193 are listed for reward by this single impact.
		oneimpact.quests_this_rewards = create_intlist(new int[]{192,193});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
				
		// After 192 is completed or rewarded the Vanedor topic reports his death. The block still
		// proposes the two answer topics, whose own impacts for this state give short closing
		// replies.
		oneimpact = new NPCclass.quest_impact("Vanedor",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});
		oneimpact.overriding_text_to_show = "He has met his fate now, thanks to you.\n\n<Lhosson sighs heavily>";
		oneimpact.extra_topics_proposed = create_list(new string[]{"we will","we object"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0,0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		//if the quest is completed, any further negotation isn't needed
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});
		oneimpact.overriding_text_to_show = "You have done well. The inner elf city is open to you now.\n\n<Lhosson sighs heavily>";
		oneimpact.extra_topics_proposed = create_list(new string[]{"we will","we object"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0,0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		
		// While 192 is open, the greeting is replaced by a reminder and "needs" is offered again,
		// so the player can get back to the request from the greeting.
		oneimpact = new NPCclass.quest_impact("hello",false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192});	

		oneimpact.overriding_text_to_show = "I see you haven't addressed your task yet. Let me know when you have.\n\n<He looks slightly annoyed>";
		oneimpact.extra_topics_proposed = create_list(new string[]{"needs"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Same state as the greeting above. The request text is reworded to "like you said you
		// will" and both answers are offered again.
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192});	
		

		oneimpact.overriding_text_to_show = "We elves are not allowed to kill other elves. Even if they committed high treason. But you can. Vanedor is guilty of the foulest of crimes. Would you execute him for us like you said you will?.\n\n<Lhosson sighs heavily>";
		oneimpact.extra_topics_proposed = create_list(new string[]{"we will","we object"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0,0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Before 192 has been given, "needs" keeps its base reply and offers the two answers. This
		// is the block that first makes "we will" and "we object" available.
		oneimpact = new NPCclass.quest_impact("needs",false);
		

		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{192});	
		oneimpact.extra_topics_proposed = create_list(new string[]{"we will","we object"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0,0});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Asking about needs also starts quest 230 once. The council member's greetings test 230,
		// so this is what lets him mention the king's request before the player has answered it.
		oneimpact = new NPCclass.quest_impact("needs",false);
		
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{230});	
		oneimpact.quests_this_starts = create_intlist(new int[]{230});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		
		// Accepting starts 192 only if it is still ungiven and 195 is not completed or rewarded.
		// After the mentor's words close 195, a later "we will" cannot start the execution again.
		oneimpact = new NPCclass.quest_impact("we will",false);
		

		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{192});	
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist(new int[]{195});	
		oneimpact.quests_this_starts= create_intlist(new int[]{192});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
				
		// Objecting while 192 is open resets it to ungiven, taking back an earlier acceptance.
		// Objecting before accepting matches no block here and gives the base reply.
		oneimpact = new NPCclass.quest_impact("we object",false);
		

		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192});	
		oneimpact.quests_this_resets_to_ungiven = create_intlist(new int[]{192});
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// The last two impacts give closing replies to both answers once the execution quest 192
		// is completed or rewarded.
		oneimpact = new NPCclass.quest_impact("we will",false);
		

		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});	
		oneimpact.overriding_text_to_show = "\n\nYou have done well.\n\n<Lhosson, the elf next to him, gives a sad and deep sigh>";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("we object",false);
		
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});	
		oneimpact.overriding_text_to_show = "\nRegrets have no place in the present, leave them in the past.\n\n<Lhosson, the elf next to him, is looking sadly into the distance>";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);			
				
		// Created empty because the king trains nothing. The bow trainer below is the one that
		// fills this list.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

		// -1 marks no guild. The bow trainer sets 13.
		theNPC.leader_for_a_guild = -1; //no guild		
		
		// Returns the object just built in theNPC. The next give_ call replaces the member, but
		// this return value is not changed by that.
		return theNPC;
	}

	/// <summary>
	/// Builds the council member next to the king. His replies follow the state of quests 192, 195,
	/// 196 and 230, most of which the king's topics change.
	/// </summary>
	public NPCclass give_map89_NPC4 (){	
		theNPC = new NPCclass ();
		
		theNPC.displayname = "Lhosson";
		theNPC.appearance_if_never_spoken_to = "an elf";
		theNPC.NPCpicid = 142;
		theNPC.happinessdisplayed = 2;
		// Set to 5, the same value as the bow trainer. The king uses 0.
		theNPC.following_which_leader = 5;
		
		//this is the behaviour of "topics" of "conversation"
		theNPC.topics = new List<NPCclass.topic> ();
		
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "Welcome back, and a heartfelt thank you for your courage and valour. Glad to see you back."));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nGood to see you again.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("Lord Aldrich", 3, false, "\nA respected ally. Alas, he is not in charge any more. Thoughtful leadership goes out the window when populism and fear sets in. Very sad.\n"));
		theNPC.topics.Add (new NPCclass.topic ("elves", 2, false, "\nWe are as much the true servants of the forest, as the forest is serving us.\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, "I am a member of the elven council. I just clerically make sure all matters the king decides get ... communicated.\n\n<You can sense just the slightest sense of sadness in his voice>","druids",2));
		theNPC.topics.Add (new NPCclass.topic ("city", 0, false, "It is our inner sanctum. Very few non-elves would ever be given the honour to enter it.\n\n"));

		// Reached from extra topics his greetings propose (category 0). It flows on to "Gilgamer"
		// with category 3, the category person names use.
		theNPC.topics.Add (new NPCclass.topic ("mind", 0, false, "<He whispers>\n\nTwo years ago Gilgamer died, the last elf that the king would take advice from. Since then, he is stubborn in his ways.","Gilgamer",3));		
		theNPC.topics.Add (new NPCclass.topic ("Gilgamer", 3, false, "A great elven council member. He is put to rest in the hollow tree of the dead. In the south east, you can visit it if you want."));
		theNPC.topics.Add (new NPCclass.topic ("Vanedor", 3, false, "His story is a sad story. His sister Aloar has been banned from the city, and she took her life out of grief soon after. Vanedor attempted to kill the king in revenge."));
		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false, "Dark times. The forest is no longer safe, evil spirits have arisen. The land is corrupting around us."));
		
		// Two-step chain: job offers "druids", which offers "archmages", both with category 2.
		theNPC.topics.Add (new NPCclass.topic ("druids", 2, false, "Yes, I am also the ambassador to the druids.\nHumble folks, yet powerful in their arts.\nBut for the last years the archmages have taken over all strategic initiatives.","archmages",2));		
		theNPC.topics.Add (new NPCclass.topic ("archmages", 2, false, "The king has welcomed their assertiveness. He even granted them to have a portal in the tree to your left. A very unusual request to be granted by the elves."));
		

		

		
		//the below code defines behaviour of quest in different situations
			theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

			// Three "hellonew" impacts split on quest 192: ungiven (with 230 open), open, and
			// completed or rewarded. In the first two he offers "Vanedor" (category 3) and "mind"
			// (category 0). In the last he offers only "Vanedor".
			oneimpact = new NPCclass.quest_impact("hellonew",false);
			
			// 192 must still be ungiven and 230 open. 230 is started by the king's "needs" topic,
			// so this reply appears after the king has asked but before the player has answered.
			oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{192});
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{230});
			
			oneimpact.overriding_text_to_show = "I heard the king's request. A sad turn of events. I wish there was another way, however the king seems to have made up his mind.\n";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor","mind"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3,0});
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			// Matches once the player has accepted through the king's "we will", which starts 192.
			oneimpact = new NPCclass.quest_impact("hellonew",false);		
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192});
			oneimpact.overriding_text_to_show = "I see you have accepted the king's request. A sad turn of events. I wish there was another way, however the king seems to have made up his mind.\n";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor","mind"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3,0});		
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			// Matches after 192 is completed or rewarded, i.e. after Vanedor's death has been
			// reported. Only "Vanedor" is proposed here, so "mind" is no longer offered.
			oneimpact = new NPCclass.quest_impact("hellonew",false);		
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});
			oneimpact.overriding_text_to_show = "I see you have fulfilled the king's request. A sad turn of events.";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3});		
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			//same again for hello
			oneimpact = new NPCclass.quest_impact("hello",false);
			
			oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{192});
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{230});
			
			oneimpact.overriding_text_to_show = "I heard the king's request. A sad turn of events. I wish there was another way, however the king seems to have made up his mind.\n";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor","mind"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3,0});
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			oneimpact = new NPCclass.quest_impact("hello",false);		
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192});
			oneimpact.overriding_text_to_show = "I see you have accepted the king's request. A sad turn of events. I wish there was another way, however the king seems to have made up his mind.\n";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor","mind"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3,0});		
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			// Only "hello" has a case for 195 completed or rewarded. He thanks the player for
			// changing the king's mind, and no extra topics are proposed.
			oneimpact = new NPCclass.quest_impact("hello",false);		
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{195});
			oneimpact.overriding_text_to_show = "\nThank you again, elf friend, for changing the king's mind.\n\n";			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			
			// Lists both 192 and 196 as open and proposes "Gilgamer" with category 3. No topics
			// are overridden here.
			oneimpact = new NPCclass.quest_impact("hello",false);		
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192,196});
			oneimpact.extra_topics_proposed = create_list(new string[]{"Gilgamer"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3});		
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			

			// Two "Gilgamer" impacts depend on what the player already has. One lists 192 and 195
			// as open and sends the player back to the king. The other lists 192 and 196 as open,
			// requires 195 ungiven, and answers with doubt. When neither matches, the base reply
			// about the hollow tree is shown.
			oneimpact = new NPCclass.quest_impact("Gilgamer",false);		
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192,195});
			oneimpact.overriding_text_to_show = "<You tell him of the advice Gilgamer gave you>\n\nI am deeply astonished by your tale. His words sound just like him, a true advisor to our kind. You should speak to the king.";
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			// Requiring 195 ungiven keeps this doubting reply apart from the block above, which
			// lists 195 as open.
			oneimpact = new NPCclass.quest_impact("Gilgamer",false);		
			oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[]{192,196});
			oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{195});
			oneimpact.overriding_text_to_show = "<You tell him of your conversation with Gilgamer>\n\nI am not sure what to make of this. You should not joke about these things.\n\n<He seems doubtful>";
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
			// Mirrors the third "hellonew" block for the plain greeting once 192 is completed or
			// rewarded. It is added after the 195 block.
			oneimpact = new NPCclass.quest_impact("hello",false);		
			oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{192});
			oneimpact.overriding_text_to_show = "I see you have fulfilled the king's request. A sad turn of events.";
			oneimpact.extra_topics_proposed = create_list(new string[]{"Vanedor"});
			oneimpact.extra_topics_categories = create_intlist(new int[]{3});		
			
			theNPC.quest_impacts_and_triggers.Add(oneimpact);
			
		
		//This text is shown when the player enquires about a keyword not known by this person
		theNPC.dontknow_topic_text = "\nYou should ask someone else about ";
		
		//This text is shown when the player enquires about a person unknown to this person
		theNPC.dontknow_person_text = "\nYou should ask someone else about ";
		
		// Empty trainer list and guild -1 below: he neither trains nor leads a guild.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		


		//always needed for guild leaders:
		theNPC.leader_for_a_guild = -1; //nothing

		
		// As with the king, the caller should keep this return value, because theNPC is reused by
		// the next give_ call.
		return theNPC;
	}
	
	





	/// <summary>
	/// Builds the bow trainer. His topics are set field by field on the shared member newtopic
	/// instead of through the topic constructors. He has no quest impacts, but he has six training
	/// entries and is guild leader for guild 13.
	/// </summary>
	public NPCclass give_map89_NPC5 (){	
		theNPC = new NPCclass ();
		
		theNPC.displayname = "Leithianor";
		theNPC.appearance_if_never_spoken_to = "an elf";
		theNPC.NPCpicid = 152; //elven man
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 5;
		
		//this is the behaviour of "topics" of "conversation"
		theNPC.topics = new List<NPCclass.topic> ();
		
		// newtopic is a class member reused for every topic. A fresh object is created before each
		// topic is filled and added, so the topics already in the list are not changed by the next
		// one.
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "hellonew";

			newtopic.category = 0;
		
		newtopic.displaytext = "\nTrust you are well.\n\nHow can I help?\n\n\n";
		
		// Follow-on tags and categories are parallel lists, like the extra topic lists in the
		// impacts. Here "job" is paired with category 0.
		newtopic.flowon_topic_tags = create_list(new string[]{"job"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		
		
		theNPC.topics.Add(newtopic);
		
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "hello";

			newtopic.category = 0;
		
		newtopic.displaytext = "\nTrust you are well.\n\nHow can I help?\n\n\n";
		
		newtopic.flowon_topic_tags = create_list(new string[]{"job"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		
		theNPC.topics.Add(newtopic);
		
		
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "job";

			newtopic.category = 0;
		
		newtopic.displaytext = "I am the bow master.\n\nI train people with the bow, all the way to marksmanship.\n\n";
		
		//This is what is offered as a follow on question, with a category
		newtopic.flowon_topic_tags = create_list(new string[]{"marksmen"});
		// "marksmen" is offered with category 2, the same category it is registered under below.
		// Its reply flows on to "evil tree" with category 1.
		newtopic.flowon_topic_category = create_intlist(new int[]{2});
		
		theNPC.topics.Add(newtopic);
		
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "marksmen";
			newtopic.category = 2;	
		
		newtopic.displaytext = "Marksman is your human word for what we consider an elven master of the bow.  We rarely let humans be trained up to that level, however the council mentioned you may wish to, and that we should offer you guild admission if you perform a guild quest.";
		
		// The follow-on "evil tree" uses category 1, matching its registration and the "evil
		// forces" topic.
		newtopic.flowon_topic_tags = create_list(new string[]{"evil tree"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});

		
		theNPC.topics.Add(newtopic);
		
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "evil forces";
			newtopic.category = 1;
		
		newtopic.displaytext = "We have tried conventual means to defeat them, but in the end magic and tactics proved the better option.";
		
		// Empty arrays give empty follow-on lists, so nothing is offered after this reply. The
		// same is done for "evil tree".
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});

		
		theNPC.topics.Add(newtopic);

		
	
		newtopic = new NPCclass.topic ();
		

			newtopic.topictag = "evil tree";
			newtopic.category = 1;	
	
		
		// The reply points the player to the guild button. No quest impact is defined on this
		// character, so the topic itself starts no quest.
		newtopic.displaytext = "Deluon is a very old corrupted being.  There are evil trees found across the realm, but this one is an ancient variety somehow awoken by the evil forces.  He is in a dense little forest to the southwest of ours.\n\n<This is a guild quest, click GUILD below to receive it>";
		
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});

		
		theNPC.topics.Add(newtopic);

		
		//This text is shown when the player enquires about a keyword not known by this person
		theNPC.dontknow_topic_text = "\nYou should ask someone else about ";
		
		//This text is shown when the player enquires about a person unknown to this person
		theNPC.dontknow_person_text = "\nYou should ask someone else about ";
		
		// Created empty, because nothing this character says starts or checks a quest.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
		
		// Six trainerstats entries, each built with four arguments and false as the second. The
		// first and third values are used as given: 8, 10, 13, 41, 49 and 50 first, and 80, 57,
		// 60, 65, 60 and 60 third.
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(8,false,80,17));
		
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(10,false,57,17));
		
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(13,false,60,24));
		
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(41,false,65,67));
		
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(49,false,60,54));
		
		theNPC.any_trainer_capabilities.Add (
			new NPCclass.trainerstats(50,false,60,74));


		//always needed for guild leaders:
		theNPC.leader_for_a_guild = 13; //bow knowledge
		
		// Returned with leader_for_a_guild set to 13, the only guild leader among the three
		// characters built here.
		return theNPC;
	}
	

}
