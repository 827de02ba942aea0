/*
 * Builds three map 66 conversation characters as NPCclass objects, one method per character. Each
 * method fills in a display name, picture and happiness values, a list of conversation topics
 * chained to one another by tag, fallback text for unknown subjects, and quest entries attached to
 * topic tags. All three methods work through the class-level fields theNPC, newtopic and
 * oneimpact, overwriting them each time, and hand back the finished object, so a caller has to
 * keep the return value. The sorceror's and philosopher's souls share quest ids 82 to 85, so
 * progress with one changes which topics the other offers; the lost soul has no quest entries.
 * Within each character, every category written next to a topic tag equals the category of the
 * topic carrying that tag, and each paired tag and category list has the same length.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class NPCContentAddon
{
	// Map 66 specific NPCs - no non-map 66 NPCs here
	
	
	
	
	////////////////////////////////////////////////////////////////// MAP 66 NPC 4
	public NPCclass give_map66_NPC4 ()	
	{
		// Replaces the shared theNPC field with a fresh object, and everything below writes into
		// it. A character built earlier through the same field survives only because its reference
		// was already returned to the caller.
		theNPC = new NPCclass ();
		theNPC.displayname = "sorceror's soul";
		theNPC.appearance_if_never_spoken_to = "a soul"; 
		// All three characters here use picture id 71, following_which_leader 6 and
		// leader_for_a_guild -1. Only the names, happiness values (2, 3 and 0), topics and quest
		// entries set them apart.
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 6;
		
		// The topic list is created anew rather than appended to, so no topics from a previously
		// built character carry over into this one.
		theNPC.topics = new List<NPCclass.topic> ();
		
		
		// Both greetings use the positional constructor. The trailing pairs, evil forces with 1
		// and trap with 0, follow the same tag-then-category order as the flow-on lists and match
		// the categories those topics declare below. Changing either topic's category means
		// changing it here too.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\nAstonishing! I felt someone new had come in. A rare event. And 6 of you in fact. What brought you here?\n\n", "evil forces", 1, "trap", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\nHello again. Do you have more to share about what brought you here? Would love to hear it.\n\n", "evil forces", 1, "trap", 0));
		

		
		// Each topic gets its own new object before its fields are set. Without this line the same
		// reference would go into the list twice, and the assignments that follow would overwrite
		// the tag and text of the entry already added.
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "Well, you could say I am retired. I was a mighty sorceror once, but could not prolong my life any longer. So I spent my last years researching how to exist when my body had given up.\n";
		// The tag list and the category list are kept parallel: position 0 of one pairs with
		// position 0 of the other. Here exist pairs with 0, the category the exist topic declares
		// just below.
		newtopic.flowon_topic_tags = create_list(new string[]{"exist"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "exist";
		newtopic.category = 0;
		newtopic.displaytext = "\nI travelled to this plane and made a deal with the reaper. There was no chaos lord back then.\n\n";
		// This topic offers two follow-ons at once. Position 0 is reaper and position 1 is chaos
		// lord, and both take category 3, matching their own topics below.
		newtopic.flowon_topic_tags = create_list(new string[]{"reaper","chaos lord"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3,3});
		theNPC.topics.Add (newtopic);	
		

		newtopic = new NPCclass.topic();
		newtopic.topictag = "reaper";
		newtopic.category = 3;
		newtopic.displaytext = "\nSeems to be as old as time. I suspect he may have started off similar to me, not a human mind you, but some powerful being that went for a bit of a sea change eons ago.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos lord"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);	

		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos lord";
		newtopic.category = 3;
		newtopic.displaytext = "\nSuddenly appeared but acts like he was always here. Bit like the chaos plane itself, very unstable and always changing.\n\n";
		// chaos lord flows on to unstable, and unstable (further down) flows back to chaos lord.
		// Following flow-on tags from either one therefore cycles between the two.
		newtopic.flowon_topic_tags = create_list(new string[]{"unstable"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "unstable";
		newtopic.category = 0;
		newtopic.displaytext = "The chaos plane draws its power from the imbalance of other powers, so it grows and shrinks. The manifestation of the chaos lord is something new though. He has a personality.";
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos lord"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);	
		
		
		
		newtopic = new NPCclass.topic();
		// This topic starts the longest chain in this character: evil forces, fooled, involution,
		// trap, essence, stopped, leave, form, chaos guard, philosopher. It ends at philosopher,
		// whose flow-on lists are empty.
		newtopic.topictag = "evil forces";
		newtopic.category = 1;
		newtopic.displaytext = "Sounds like the common struggles; history repeating. Powers rise and fall. Humans want stability but are fooled to think that strength leads them there.\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"fooled"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "fooled";
		newtopic.category = 0;
		newtopic.displaytext = "Hard times create strong men.\nStrong men create good times.\nGood times create weak men.\nWeak men create hard times.\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"involution"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "involution";
		newtopic.category = 0;
		newtopic.displaytext = "\nCorrect. Restoring balance leads to peace. Creating strength eventually leads to involution.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"trap"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		

		
		newtopic = new NPCclass.topic();
		// trap is also named directly by both greetings, so this part of the chain can be entered
		// from the greeting as well as from involution.
		newtopic.topictag = "trap";
		newtopic.category = 0;
		newtopic.displaytext = "<He listens as you describe your arrival here>\n\nSo you were carrying what he described as an archmage's essence?\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"essence"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "essence";
		newtopic.category = 0;
		newtopic.displaytext = "I have not heard of archmages but they sound similar to what we called sorcerors in my days. Some are power hungry, the chaos lord seemed to think your archmages need to be stopped.";
		newtopic.flowon_topic_tags = create_list(new string[]{"stopped"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "stopped";
		newtopic.category = 0;
		newtopic.displaytext = "\nI am not sure what from. I do encourage you to find out, however I am not sure you can leave this place.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"leave"});
		// leave has category 1, like evil forces and prove, so this entry passes 1 rather than the
		// 0 used by most flow-ons.
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);					
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "leave";
		newtopic.category = 1;
		newtopic.displaytext = "\nI can tell you the portals they use lead to their dungeons, through there you can reach the normal world. But you need a bodily form.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"form"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);				
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "form";
		newtopic.category = 0;
		newtopic.displaytext = "The reaper of souls is said to be able to connect bodies and souls, not just disconnecting them. But not sure how you could enlist his services. The guard won't react to anything you propose.";
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos guard"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);	
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos guard";
		newtopic.category = 3;
		// The reply points the player to the philosopher's soul built by give_map66_NPC5, which
		// holds the quest entries for 82 and 83.
		newtopic.displaytext = "\nThe only one that is able to have even a conversation with the guard is the philosopher. Speak to him.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"philosopher"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);				
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "philosopher";
		newtopic.category = 3;
		newtopic.displaytext = "He is around here somewhere. Seems way too happy to be here, must have been a boring initial life he had. Although I am not really sure he was a human.\n";
		// Empty arrays give empty flow-on lists, which makes philosopher the end of the long
		// chain.
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);			
		
		newtopic = new NPCclass.topic();
		// The tag NESZATILAANOS appears in all three characters, always with category 3, and each
		// character gives a different reply. The philosopher's differently topic is the only
		// flow-on in this file that names it.
		newtopic.topictag = "NESZATILAANOS";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nHmm, never heard that name before.\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);	
		

		newtopic = new NPCclass.topic();
		// No flow-on list in this character names prove. It is offered only by the quest entries
		// below while quest 82 is open, and a second entry replaces its reply once quest 83 is
		// rewarded.
		newtopic.topictag = "prove";
		newtopic.category = 1;
		newtopic.displaytext = "Philosopher wants to have proof? Well, the chaos lord seems harsh, but I have not seen him rule unjustly over someone. But before he arrived we all moved here freely, so this prison is definitely of his making.";
		newtopic.flowon_topic_tags = create_list(new string[]{"prison"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "prison";
		newtopic.category = 0;
		newtopic.displaytext = "\nWell, see if maybe the existence of this PRISON holds up as an argument to proof injustice to the philosopher. Good luck.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);			

		newtopic = new NPCclass.topic();
		// death is also never named by a flow-on. Only the prove entry that needs quest 83
		// rewarded offers it, and it leads to demon, whose quest entry starts quest 84.
		newtopic.topictag = "death";
		newtopic.category = 0;
		newtopic.displaytext = "\n<You mention how he condemned the demon's soul>\n\nThat is intruiging, why did he do that?\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"demon"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);	
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "demon";
		newtopic.category = 1;
		newtopic.displaytext = "\nTo secure a favor from the reaper? That means he treated the demon like currency. That is injustice right there if you ask me.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);			

		
		// Fallback lines for subjects this character has no topic for. Both end in a trailing
		// space, so whatever text follows them stays separated from the last word.
		theNPC.dontknow_topic_text= "\nDon't know too much about ";
		theNPC.dontknow_person_text= "\nCannot recall ever meeting ";
		

		
		// Quest entries are attached to topics by their tag string, so an entry whose tag matches
		// no topic above has nothing to attach to. Ids 82 to 85 are shared with the philosopher's
		// soul.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		
		// The first three entries differ only in their tag. While quest 82 is open, hello, form
		// and philosopher each add prove with category 1 as an extra topic, which gives prove
		// several ways in during that quest.
		oneimpact = new NPCclass.quest_impact("hello",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{82});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prove"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{1});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("form",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{82});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prove"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{1});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("philosopher",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{82});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prove"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{1});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// Two entries share the tag prove. This one lists 83 both as a quest that must still be
		// ungiven and as the quest it starts, so its start condition stops holding once 83 has
		// been given.
		oneimpact = new NPCclass.quest_impact("prove",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{83});
		oneimpact.quests_this_starts = create_intlist (new int[]{83});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		// The second prove entry needs 83 rewarded and 84 ungiven. Traced through: the
		// philosopher's prison entry rewards 83; after that this entry replaces the prove reply
		// with the override text and offers death with category 0; once demon starts 84, the
		// ungiven condition fails again.
		oneimpact = new NPCclass.quest_impact("prove",false);
		oneimpact.overriding_text_to_show = "So that did not work. Hmm. Have you witnessed any instance where the chaos lord sentenced someone to death or something as severe as that?";
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (new int[]{83});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{84});
		oneimpact.extra_topics_proposed = create_list(new string[]{"death"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// demon starts quest 84 only while 84 is ungiven. While 84 is open, the philosopher's soul
		// adds its own demon topic to prove.
		oneimpact = new NPCclass.quest_impact("demon",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{84});
		oneimpact.quests_this_starts = create_intlist (new int[]{84});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		// form names quest 85 both as a quest that must be ungiven and as the quest it starts. The
		// philosopher's stop entry holds the same pair, so either topic can start 85 first.
		oneimpact = new NPCclass.quest_impact("form",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{85});
		oneimpact.quests_this_starts = create_intlist (new int[]{85});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		


		
		// No trainer entries. The list is still created empty rather than left unset.
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
	
		// The returned object is the only handle that lasts, because the next give_ method
		// reassigns theNPC.
		return theNPC;
	}	
	
	
	
	////////////////////////////////////////////////////////////////// MAP 66 NPC 5
	public NPCclass give_map66_NPC5 ()	
	{
		// Same construction sequence as the sorceror's soul, but this character owns the start of
		// quest 82 and the reward of quests 82 and 83.
		theNPC = new NPCclass ();
		theNPC.displayname = "philosopher's soul";
		theNPC.appearance_if_never_spoken_to = "a soul"; 
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 3;
		theNPC.following_which_leader = 6;
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		
		// Both greetings name leave with category 1. That opens the argument chain leave, plans,
		// unjust, prove, where quest 82 begins.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nNewlings! Welcome, welcome. So excited to hear news and fresh thoughts and ideas.\n\n", "leave", 1));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nHello again, would you mind telling me more about your world?\n\n", "leave", 1));
		

		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nI seek knowledge, I discuss, so people call me the philosopher.\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"past"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		

		newtopic = new NPCclass.topic();
		// slave traders is the only category 2 topic in this file. None of this character's
		// flow-on lists names it.
		newtopic.topictag = "slave traders";
		newtopic.category = 2;
		newtopic.displaytext = "Ah, he did reveal his secret to you, did he? Well, I don't support assassinations, that is a much too drastic personal execution of freedom. Literally.\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"freedom"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "past";
		newtopic.category = 0;
		newtopic.displaytext = "I hardly remember my time amongst the living. I watched people seek to become ever more powerful, creating suffering in the process.\nWhat do you seek?";
		// past hands on to leave with category 1, which joins the path the greetings open.
		newtopic.flowon_topic_tags = create_list(new string[]{"leave"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);		
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "freedom";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nFreedom is the most valuable thing, and we shall not impede it.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"prison"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "prison";
		newtopic.category = 0;
		newtopic.displaytext = "\n\nHow can I speak of freedom while in this prison? A very common question.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"question"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "question";
		newtopic.category = 0;
		newtopic.displaytext = "Freedom is not for the individual, it is not the right to demand whatever you please. Chaos prevents excessive power being accumulated. If you are here, you executed excessive powers!";
		newtopic.flowon_topic_tags = create_list(new string[]{"excessive"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "excessive";
		newtopic.category = 0;
		newtopic.displaytext = "Freedom as a free-for-all would bring huge imbalances and violence. The chaos lord restores balance. Anything you want to learn more about?";
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos guard"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);				
	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos guard";
		newtopic.category = 3;
		newtopic.displaytext = "\nA fascinating being. Simplistic maybe, but I did manage to understand his world views, and that of the chaos lord.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos lord"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);					
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos lord";
		newtopic.category = 3;
		newtopic.displaytext = "\n<He is suddenly less talkative>\n\nA man of reason. He emerged when reason was needed. But there are parts of him that thought differently.\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"differently"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "differently";
		newtopic.category = 0;
		newtopic.displaytext = "<He talks in a more quiet voice>\nThere was once a man that was torn between two paths. His name was NESZATILAANOS.";
		// This is the only flow-on in the file that names NESZATILAANOS. The category passed, 3,
		// matches the topic defined next.
		newtopic.flowon_topic_tags = create_list(new string[]{"NESZATILAANOS"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3});
		theNPC.topics.Add (newtopic);			

		newtopic = new NPCclass.topic();
		newtopic.topictag = "NESZATILAANOS";
		newtopic.category = 3;
		newtopic.displaytext = "\n\nHe is no more, he gave way to others.\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);			
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "leave";
		newtopic.category = 1;
		newtopic.displaytext = "That would interfere with the plans of the chaos lord. I am sure you are here because it helps restore balance. And after all, this is a special place where you can study life eternally.";
		// leave branches to two topics with different categories, chaos lord with 3 and plans with
		// 0, so reordering one list without the other would mismatch them.
		newtopic.flowon_topic_tags = create_list(new string[]{"chaos lord","plans"});
		newtopic.flowon_topic_category = create_intlist(new int[]{3,0});
		theNPC.topics.Add (newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "plans";
		newtopic.category = 0;
		newtopic.displaytext = "The chaos lord has a purpose. From what I have seen it is just and necessary. Why would I work against that?";
		newtopic.flowon_topic_tags = create_list(new string[]{"unjust"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		newtopic = new NPCclass.topic();
		// unjust is where quest 82 starts; see the first quest entry below.
		newtopic.topictag = "unjust";
		newtopic.category = 0;
		newtopic.displaytext = "\nI am not convinced he is unjust. Prove it to me and I will consider helping you.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"prove"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);			
		
		newtopic = new NPCclass.topic();
		// prove flows to trap, trap flows back to prove, and the prison topic below also flows to
		// prove. Going by flow-on lists alone, these topics only circle among themselves; the
		// quest entries on prove add prison or demon to lead out.
		newtopic.topictag = "prove";
		newtopic.category = 1;
		newtopic.displaytext = "\nYou have proof he acts unjust? Tell me when and how and I will consider it.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"trap"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);		
		
		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "trap";
		newtopic.category = 0;
		newtopic.displaytext = "<He listens as you describe your arrival here>\n\nYou were carrying something inside you that caused imbalance. Nothing unreasonable there. I need better proof.";
		newtopic.flowon_topic_tags = create_list(new string[]{"prove"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);

		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "prison";
		newtopic.category = 0;
		newtopic.displaytext = "We are not free to roam, but that is his right to ask of us for being on this plane, as guests. Surely you cannot ask for the rights of the owner. And you cannot leave the plane because you have no body. I need better proof.";
		newtopic.flowon_topic_tags = create_list(new string[]{"prove"});
		newtopic.flowon_topic_category = create_intlist(new int[]{1});
		theNPC.topics.Add (newtopic);			

		newtopic = new NPCclass.topic();
		// demon begins a straight chain: demon, nothing, collectible, object, stop, follow.
		// follow's empty lists end it there.
		newtopic.topictag = "demon";
		newtopic.category = 1;
		newtopic.displaytext = "<You explain the flow of events to him, and he is unusually quiet as he listens>\n\nWhat did he tell the demon why he is sentenced?";
		newtopic.flowon_topic_tags = create_list(new string[]{"nothing"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "nothing";
		newtopic.category = 0;
		newtopic.displaytext = "\nI see.\n\nWhat did he say why it is required?\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{"collectible"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);		
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "collectible";
		newtopic.category = 0;
		newtopic.displaytext = "A collectible?\n\n<He is silent for an eternity. You cannot see him, but when he speaks he sounds sad and old>\n\nLike an object.";
		newtopic.flowon_topic_tags = create_list(new string[]{"object"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "object";
		newtopic.category = 0;
		newtopic.displaytext = "Bad things happen if you treat beings like objects. Including yourself. It is as basic as that. Everything starts with beings treated as objects. You have to stop this.";
		newtopic.flowon_topic_tags = create_list(new string[]{"stop"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);	

		newtopic = new NPCclass.topic();
		newtopic.topictag = "stop";
		newtopic.category = 0;
		newtopic.displaytext = "There is only one way I can think of, to remove the guard from his post. Follow me, and remember you will need to get back into your bodies, so look for the reaper in the west where the red patches are.";
		newtopic.flowon_topic_tags = create_list(new string[]{"follow"});
		newtopic.flowon_topic_category = create_intlist(new int[]{0});
		theNPC.topics.Add (newtopic);			
		
		newtopic = new NPCclass.topic();
		// follow carries the quest entry that rewards 82 and sets the prison breach cinematic, so
		// this text is the last reply before it.
		newtopic.topictag = "follow";
		newtopic.category = 0;
		newtopic.displaytext = "\n\n\nLET'S GO.\n\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);				
		
		newtopic = new NPCclass.topic();
		// philosopher has empty flow-on lists, so asking about him leads nowhere further.
		newtopic.topictag = "philosopher";
		newtopic.category = 3;
		newtopic.displaytext = "\nThat is what they call me. I discuss ideas and form philosophies. A constant cycle of learning and teaching.\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);	
		
		
		// Fallback lines for subjects with no matching topic. Like the sorceror's, each ends in a
		// trailing space.
		theNPC.dontknow_topic_text= "\nInteresting, hadn't given much thought to ";
		theNPC.dontknow_person_text= "\nInteresting, never before heard much about ";

		
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		
		// Starts quest 82 on unjust while 82 is ungiven. The sorceror's soul checks the same id to
		// decide when to offer prove.
		oneimpact = new NPCclass.quest_impact("unjust",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{82});
		oneimpact.quests_this_starts = create_intlist (new int[]{82});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// While 82 is open, the greeting shows the override text and adds prove with category 1,
		// the same extra topic the sorceror's hello entry adds for that quest.
		oneimpact = new NPCclass.quest_impact("hello",false);
		oneimpact.overriding_text_to_show = "Hi there, are you wanting to chat or discussing your alleged proof of injustice?";
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{82});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prove"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{1});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// Three prove entries choose the extra topic by quest state: 83 open adds prison, 84 open
		// adds demon, 83 rewarded adds prison. Example: with 83 rewarded and 84 open, the
		// conditions of both the 84-open and the 83-rewarded entries hold, naming demon and
		// prison.
		oneimpact = new NPCclass.quest_impact("prove",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{83});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prison"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("prove",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{84});
		oneimpact.extra_topics_proposed = create_list(new string[]{"demon"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{1});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		oneimpact = new NPCclass.quest_impact("prove",false);
		oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist (new int[]{83});
		oneimpact.extra_topics_proposed = create_list(new string[]{"prison"});
		oneimpact.extra_topics_categories = create_intlist(new int[]{0});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// prison rewards quest 83 only while 83 is open. That reward is the condition the
		// sorceror's second prove entry waits on before it offers death.
		oneimpact = new NPCclass.quest_impact("prison",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{83});
		oneimpact.quests_this_rewards = create_intlist (new int[]{83});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);		
		
		// follow needs quest 82 open and rewards it, setting triggers_cinematics and naming the
		// cinematic through cinematic_type. Example: started on unjust, 82 stays open through both
		// proof rounds and closes only here.
		oneimpact = new NPCclass.quest_impact("follow",false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{82});
		oneimpact.quests_this_rewards = create_intlist (new int[]{82});
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "prison breach";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		// stop names quest 85 both as a quest that must be ungiven and as the quest it starts, the
		// same pair as the sorceror's form entry.
		oneimpact = new NPCclass.quest_impact("stop",false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{85});
		oneimpact.quests_this_starts = create_intlist (new int[]{85});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
	
		return theNPC;
	}		
	
	
	////////////////////////////////////////////////////////////////// MAP 66 NPC 6
	public NPCclass give_map66_NPC6 ()	
	{
		// Same construction sequence again, but this character has only two topics besides the
		// greetings, no flow-ons and no quest entries.
		theNPC = new NPCclass ();
		theNPC.displayname = "lost soul";
		theNPC.appearance_if_never_spoken_to = "a soul"; 
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;
		
		theNPC.topics = new List<NPCclass.topic> ();
		
		// Both greetings use the four-argument constructor with identical text and no trailing tag
		// and category pairs.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, "\n\nWe are all DOOMED!\n\nRestless and forgotten...\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, "\n\nWe are all DOOMED!\n\nRestless and forgotten...\n\n"));
		

		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job";
		newtopic.category = 0;
		// job and NESZATILAANOS are the only other topics, and both have empty flow-on lists.
		newtopic.displaytext = "\n<The soul just laughs hysterically as you ask about his job>\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);	
		

		newtopic = new NPCclass.topic();
		newtopic.topictag = "NESZATILAANOS";
		newtopic.category = 3;
		newtopic.displaytext = "\nIt tore him apart! Decisions, decisions. Give your voices too much power and they take on a life of their own...\n\n";
		newtopic.flowon_topic_tags = create_list(new string[]{});
		newtopic.flowon_topic_category = create_intlist(new int[]{});
		theNPC.topics.Add (newtopic);	
		

		
		// Both fallback strings are identical and end in a trailing space, so topics and persons
		// get the same reply.
		theNPC.dontknow_topic_text= "\n<The soul just laughs hysterically as you mention ";
		theNPC.dontknow_person_text= "\n<The soul just laughs hysterically as you mention ";

		
		// The list is created empty, so this character carries no quest entries for any of ids 82
		// to 85.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();



		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
	
		// As with the other two methods, the returned reference is what the caller keeps; the next
		// builder call reassigns theNPC.
		return theNPC;
	}		
		
}
