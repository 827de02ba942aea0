/*
 * Builds six dialogue characters, five for map 66 and one for map 67. Each method fills a new
 * NPCclass with a name, look, greetings, topic entries, fallback lines for unknown subjects, a
 * quest-impact list (empty for three of them), an empty trainer list and a guild leader value of
 * -1, then returns it. The methods write to the shared instance members theNPC, newtopic and
 * oneimpact instead of locals, so each call reassigns them. No method relies on another having run
 * first, because each starts from a fresh NPCclass. Topics link by tag and category: a follow-on
 * names another entry's tag, and a quest impact attaches to a tag to gate or change what that
 * topic shows.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class NPCContentAddon
{

		/// <summary>
		/// Builds a soul whose talk is one straight chain: job offers decisions, which offers
		/// choices, then second, third, fourth and fifth, each offering only the next tag. Fifth
		/// offers nothing further, and the category-3 entry stands apart from the chain.
		/// </summary>
		public NPCclass give_map66_NPC7()
		{
		///NPC:7	
		
		theNPC = new NPCclass ();
		theNPC.displayname = "grieving soul";

		// NPC7, NPC8 and NPC9 all use the look "a soul" and picture id 71, so before anyone speaks
		// to them they differ only by display name.
		theNPC.appearance_if_never_spoken_to = "a soul";
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 0;
		// All five map-66 NPCs set 6 here, while the map-67 hermit sets 0.
		theNPC.following_which_leader = 6;
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		// Greetings use the compact constructor: tag, category, a flag, then the text. With no
		// trailing tag and category pair they offer no follow-ons. The @ verbatim string keeps its
		// blank lines, so those appear in the text exactly as written.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, @"

All is lost...

No hope...

"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,true,
			@"

All is lost...

No hope...

"));
	
		// newtopic is a shared member and is set to a fresh topic before each entry, so later
		// edits never touch entries already added to the list.
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job"; 	newtopic.category = 0; newtopic.displaytext = @"
It is my duty to live till the end of time to regret my decisions.

";
		// Follow-ons are given as two parallel arrays, where the n-th tag pairs with the n-th
		// category. Here {"decisions"} with {0} names the decisions entry below, which is category
		// 0, so both arrays must grow together when a follow-on is added.
		newtopic.flowon_topic_tags = create_list (new string[]{"decisions"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);			

		newtopic = new NPCclass.topic();
		newtopic.topictag = "decisions"; 	newtopic.category = 0; newtopic.displaytext = @"
I was once an aide to the king. I had power, and a career. In the end, on my death bed, I realised I had nothing. Made the wrong choices.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"choices"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);

		newtopic = new NPCclass.topic();
		newtopic.topictag = "choices"; 	newtopic.category = 0; newtopic.displaytext = @"
Learn from my mistakes! My first mistake was I lived the life others expected of me, I was not true to myself.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"second"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);

		newtopic = new NPCclass.topic();
		newtopic.topictag = "second"; 	newtopic.category = 0; newtopic.displaytext = @"
My second mistake was I worked too hard. It was just a big treadmill and I hardly spent time on anything else.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"third"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);

		newtopic = new NPCclass.topic();
		newtopic.topictag = "third"; 	newtopic.category = 0; newtopic.displaytext = @"
And I never had the courage to express my feelings.  I tried to keep peace with others, suppressed my feelings, became bitter.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"fourth"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);

		newtopic = new NPCclass.topic();
		newtopic.topictag = "fourth"; 	newtopic.category = 0; newtopic.displaytext = @"I did not stay in touch with my older friends. I let friendships fade away. Then in the end I tried to reach out but could find very few of them.";
		newtopic.flowon_topic_tags = create_list (new string[]{"fifth"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);

		newtopic = new NPCclass.topic();
		newtopic.topictag = "fifth"; 	newtopic.category = 0; newtopic.displaytext = @"I should have been happier.  It is a choice you know?  Comfort, patterns, habits. They are in the way of your happiness.

BREAK OUT!";
		// Empty arrays give this final link no follow-ons, which ends the chain that begins at
		// job.
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);

	 		newtopic = new NPCclass.topic(); 
	 		// Category 3 keeps this entry apart from the category-0 chain; NPC10 defines the same
	 		// tag, also with category 3.
	 		newtopic.topictag = "NESZATILAANOS"; newtopic.category = 3;	 	newtopic.displaytext = @"

Another one torn apart by his decisions.


"; 
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		// Both fallback lines are unfinished lead-ins that end in a trailing space inside an open
		// '<' aside, not complete sentences.
		theNPC.dontknow_topic_text = @"
<The soul sighs as you mention ";
		theNPC.dontknow_person_text = @"
<The soul sighs as you mention ";
		// Left empty, so no quest impact is attached to any of this soul's topics.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		
		
		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}

	/// <summary>
	/// Builds a soul whose two greetings both offer comms. Following the offered tags gives the
	/// sequence comms, dead, job, dayscare, and dayscare offers nothing further.
	/// </summary>
	public NPCclass give_map66_NPC8()
		{
		///NPC:8	
		
		theNPC = new NPCclass ();
		
		theNPC.displayname = "angry soul";

		theNPC.appearance_if_never_spoken_to = "a soul";
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;	
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		// The trailing "comms", 0 pair matches the tag and category of the comms entry below, so
		// both greetings point to the same topic.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,
			@"

You just walked right through me, how rude was that!

", "comms", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,true,
			@"

How has your day been? Shit? Well, you joined the club...

", "comms", 0));
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job"; 	newtopic.category = 0; newtopic.displaytext = @"
I am in the GHOST business you could say, being a ghost and all!

It's not like I could run a dayscare for younger ghosts.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"dayscare"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "comms"; 	newtopic.category = 0; newtopic.displaytext = @"We all have our problems! Being a ghost and not acting like one is YOUR personal one, get over it. You can't just stare and chat like you used to, you are DEAD for lack of a more scientific definition.";
		newtopic.flowon_topic_tags = create_list (new string[]{"dead"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "dead"; 	newtopic.category = 0; newtopic.displaytext = @"
Can't do anything, can't die any 'more'. Fits the brief I would say.

";
		// dead points back to job, which is why the sequence from either greeting passes through
		// job before reaching dayscare.
		newtopic.flowon_topic_tags = create_list (new string[]{"job"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);			
		
	 		newtopic = new NPCclass.topic(); 
	 		newtopic.topictag = "dayscare"; newtopic.category = 0;	 	newtopic.displaytext = @"
Horrible occupation.  The Transparents are so demanding nowadays, and the little ones make so many boo boo's.

"; 
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		theNPC.dontknow_topic_text = @"
<The soul makes a shrugging sound as you mention ";
		theNPC.dontknow_person_text = @"
<The soul makes a shrugging sound as you mention ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		
		
		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}	

	/// <summary>
	/// Builds a hiding soul. Its first-meeting greeting points at chaos lord in category 3, and its
	/// job chain runs from job to newcomer, then monuments, then studies. The last link, studies,
	/// carries this NPC's only quest impact, for quest 86.
	/// </summary>
	public NPCclass give_map66_NPC9()
		{
		///NPC:9	
		
		theNPC = new NPCclass ();
		theNPC.displayname = "hidden soul";
		theNPC.appearance_if_never_spoken_to = "a soul";
		theNPC.NPCpicid = 71;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		// The pair "chaos lord", 3 matches both the tag and the category of the entry below. With
		// category 0 it would name a tag and category pair that no entry here has.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,
			@"

How did you get here? Be careful, the chaos lord will imprison us all!

", "chaos lord", 3));
		// Unlike the first-meeting greeting, the repeat greeting offers no follow-on.
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,true,
			@"

Are you still here? Go away, you are risking us both being discovered.

"));
	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos lord"; 	newtopic.category = 3; newtopic.displaytext = @"
Stern and driven. Does not like anything that is not exactly aligned to his plans. Like us lost souls hanging around.

";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		newtopic = new NPCclass.topic();
		newtopic.topictag = "job"; 	newtopic.category = 0; newtopic.displaytext = @"
I think I was the newcomer until you arrived. The others seem much more content with their existence.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"newcomer"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "newcomer"; 	newtopic.category = 0; newtopic.displaytext = @"I was a geomancer experimenting with teleportation. I tried to use the powers of the monuments without their fixed locations.";
		newtopic.flowon_topic_tags = create_list (new string[]{"monuments"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "monuments"; 	newtopic.category = 0; newtopic.displaytext = @"You have seen them? Yes, they are magnificent. Ancient earth magic, very powerful but hard to control. I wish I could one day finish my studies.";
		newtopic.flowon_topic_tags = create_list (new string[]{"studies"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	

		newtopic = new NPCclass.topic();
		newtopic.topictag = "studies"; 	newtopic.category = 0; newtopic.displaytext = @"
Unlike most of my druid and geomancer colleagues I wrote things down. They did not like that, they probably never touched the notes since and they are just catching dust.

";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		theNPC.dontknow_topic_text = @"
I am not familiar with ";
		theNPC.dontknow_person_text = @"
I am not sure I ever met ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		// Keyed to studies, the end of the job chain. Quest 86 appears both as the requirement to
		// be ungiven and as the quest started, so the condition and the effect concern the same
		// quest.
		oneimpact = new NPCclass.quest_impact("studies", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{86});
		oneimpact.quests_this_starts = create_intlist (new int[]{86});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		
		
		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}
	
	/// <summary>
	/// Builds the reaper, the longest dialogue in this set. The chain runs job, escort, condition,
	/// as yet, reverse, offer, gold, items, books, Kratos' heart, interested, imps and finally YES,
	/// which offers nothing further. Its quest impacts start quests 87 and 114, reward quests 85
	/// and 60, and set a cinematic on YES.
	/// </summary>
	public NPCclass give_map66_NPC10()
		{
		///NPC:10	
		
		theNPC = new NPCclass ();
		theNPC.displayname = "Ashgorad";

		theNPC.appearance_if_never_spoken_to = "Ashgorad, the reaper of souls";
		theNPC.NPCpicid = 113;
		theNPC.happinessdisplayed = 1;
		theNPC.following_which_leader = 6;	
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		// The first-meeting greeting offers condition, which enters the chain past job and escort.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,
			@"

So you escaped. Quite an achievement given your condition.

", "condition", 0));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,true,
			@"

You may not have much time.

"));
	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos lord"; 	newtopic.category = 3; newtopic.displaytext = @"

A manifestation of chaos' will.


";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		newtopic = new NPCclass.topic();
		newtopic.topictag = "job"; 	newtopic.category = 0; newtopic.displaytext = @"
<He chuckles>.

Some call me a psychopomp. Some call me a one-way escort.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"escort"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "escort"; 	newtopic.category = 0; newtopic.displaytext = @"
Once you have reached a certain condition, your only progress is to let me lead.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"condition"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "condition"; 	newtopic.category = 0; newtopic.displaytext = @"
A bodiless soul. A mind without shape. But you were not meant to be bodiless as yet.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"as yet"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "as yet"; 	newtopic.category = 0; newtopic.displaytext = @"
An anomaly you are. A price has been paid, a deed has been done.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"reverse"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "reverse"; 	newtopic.category = 0; newtopic.displaytext = @"
Rejoin your bodies?

A price must be paid for that as well. Alas, you do not seem to have anything to offer.

";
		newtopic.flowon_topic_tags = create_list (new string[]{"offer"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "offer"; 	newtopic.category = 0; newtopic.displaytext = @"
A collector I am. You seek to regain your former selves, so what could you leave behind that is of interest to me?

";
		newtopic.flowon_topic_tags = create_list (new string[]{"gold"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	

		// From gold onward the chain uses the compact constructor, whose trailing pair names the
		// next link. These entries pass false for the flag, where this NPC's greetings pass true.
		theNPC.topics.Add (new NPCclass.topic ("gold", 0, false,
			@"

No. No concept for the likes of us. Not even the chaos imps are interested in that.

", "items", 0));		
		theNPC.topics.Add (new NPCclass.topic ("items", 0, false,
			@"

Those worldly possessions? A mere echo of the power of souls.

And the chaos imps took yours, they are scattered across the chaos dungeons now.
", "books", 0));		
		theNPC.topics.Add (new NPCclass.topic ("books", 0, false,
			@"

Of minor interest for some, but none for me.


", "Kratos' heart", 1));		
		// This is the only category-1 link. books offers it as ("Kratos' heart", 1), so both the
		// category and the exact tag text, apostrophe and space included, are repeated in both
		// places.
		theNPC.topics.Add (new NPCclass.topic ("Kratos' heart", 1, false,
			@"<He listens intently. Then commands an imp to fetch it.>

The heart of a mountain spirit? I am intrigued. Probably classifies as a foil uncommon. I would be interested.", "interested", 0));	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "interested"; 	newtopic.category = 0; newtopic.displaytext = @"I can get the imps to fetch your bodies, once rejoined you need to leave right away. The only chance you have is to take the closest nearby portal.";
		newtopic.flowon_topic_tags = create_list (new string[]{"imps"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "imps"; 	newtopic.category = 0; newtopic.displaytext = @"They have spread your belongings all over their dungeons. You may find some in the dungeon you come through, but there are others. If you dare, one day you can enter from your world for the purpose of getting all your equipment back, no time for this now if you want to get out of here. Are you ready now?";
		// YES is written in capitals here, in the same form as the quest impact keyed to it
		// further down.
		newtopic.flowon_topic_tags = create_list (new string[]{"YES"});
		newtopic.flowon_topic_category = create_intlist (new int[]{0});
		theNPC.topics.Add(newtopic);	
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "YES"; 	newtopic.category = 0; newtopic.displaytext = @"

So be it.



";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);		
		// The same tag and category 3 appear on NPC7 with different text.
		newtopic = new NPCclass.topic();
		newtopic.topictag = "NESZATILAANOS"; 	newtopic.category = 3; newtopic.displaytext = @"

The deed was unusual but the prices were paid.


"; 
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);
		
		newtopic = new NPCclass.topic();
		newtopic.topictag = "chaos lord"; 	newtopic.category = 3; newtopic.displaytext = @"
Ambitious he is. The powers got vexed, so he stepped in. To be seen whether he will serve selflessly to restore it.

";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	
		// None of this NPC's follow-on lists offer reaper, so no link in the chain points to this
		// entry.
		newtopic = new NPCclass.topic();
		newtopic.topictag = "reaper"; 	newtopic.category = 3; newtopic.displaytext = @"
Only the most intrepid, most midnightly men demand names for unnameable things.

"; 
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);

		// Like the other fallbacks, each of these lines ends in a trailing space as an unfinished
		// lead-in.
		theNPC.dontknow_topic_text = @"
I have no interest in ";
		theNPC.dontknow_person_text = @"
I have no dealings with ";
		// Impacts work together through quest 87. Reaching interested starts it, and once 87 is
		// open, hello, reverse and offer each show the deal question and propose interested again.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		// On YES, the end of the chain, this impact requires quest 60 to be open and rewards 60.
		// It also sets the cinematic flag together with the type string "fleeing chaos".
		oneimpact = new NPCclass.quest_impact("YES", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{60});
		oneimpact.quests_this_rewards = create_intlist (new int[]{60});
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "fleeing chaos";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	


		// Starts quest 87 from interested, but only while 87 is ungiven. This is the quest that
		// the three deal impacts below require to be open.
		oneimpact = new NPCclass.quest_impact("interested", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{87});
		oneimpact.quests_this_starts = create_intlist (new int[]{87});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		// Follows the same pattern as the 87 impact: the items topic starts quest 114 while 114 is
		// ungiven.
		oneimpact = new NPCclass.quest_impact("items", false);
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{114});
		oneimpact.quests_this_starts = create_intlist (new int[]{114});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	

		// Tied to the first-meeting greeting. Quest 85 is both the quest that must be open and the
		// quest rewarded.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{85});
oneimpact.quests_this_rewards = create_intlist (new int[]{85});

		theNPC.quest_impacts_and_triggers.Add(oneimpact);	

		// hello, reverse and offer carry identical impacts. Each needs 87 open, replaces the shown
		// text with the deal question, and proposes interested in category 0 through parallel tag
		// and category lists. Changing the wording means editing all three.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.overriding_text_to_show = @"

Are you here to make the deal?


";
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{87});
		oneimpact.extra_topics_proposed = create_list (new string[]{"interested"});
		oneimpact.extra_topics_categories = create_intlist (new int[]{0});
		
						theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		oneimpact = new NPCclass.quest_impact("reverse", false);
		oneimpact.overriding_text_to_show = @"

Are you here to make the deal?


";
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{87});
		oneimpact.extra_topics_proposed = create_list (new string[]{"interested"});
		oneimpact.extra_topics_categories = create_intlist (new int[]{0});
		
						theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		oneimpact = new NPCclass.quest_impact("offer", false);
		oneimpact.overriding_text_to_show = @"

Are you here to make the deal?


";
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{87});
		oneimpact.extra_topics_proposed = create_list (new string[]{"interested"});
		oneimpact.extra_topics_categories = create_intlist (new int[]{0});
		
						theNPC.quest_impacts_and_triggers.Add(oneimpact);				
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		
		
		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}
	/// <summary>
	/// Builds a guard that answers both greetings, job and any unknown subject with the same eerie
	/// smile. It has no follow-on topics and no quest impacts.
	/// </summary>
	public NPCclass give_map66_NPC11()
		{
		///NPC:11	
		
		theNPC = new NPCclass ();
		theNPC.displayname = "chaos guard";

		theNPC.appearance_if_never_spoken_to = "a fierce chaotic creature, guarding";
		theNPC.NPCpicid = 111;
		theNPC.happinessdisplayed = 0;
		theNPC.following_which_leader = 6;	
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true,
			@"

<the creature seems to smile eerily, with a somewhat puzzled look.>


"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,true,
			@"

<the creature seems to smile eerily, with a somewhat puzzled look.>


"));
	
		newtopic = new NPCclass.topic();
		newtopic.topictag = "job"; 	newtopic.category = 0; newtopic.displaytext = @"

<The creature just smiles eerily>


";
		newtopic.flowon_topic_tags = create_list (new string[0]);
		newtopic.flowon_topic_category = create_intlist (new int[0]);
		theNPC.topics.Add(newtopic);	

		theNPC.dontknow_topic_text = @"
<The creature just smiles eerily as you mention ";
		theNPC.dontknow_person_text = @"
<The creature just smiles eerily as you mention ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		

		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}

	/// <summary>
	/// Builds the map-67 hermit, whose entries mostly point toward chaos lord. Four quest impacts,
	/// three of them on hello, replace the hello text or reward quest 112, keyed on quests 112, 129
	/// and 132.
	/// </summary>
	public NPCclass give_map67_NPC1()
		{
		///NPC:1	
		
		theNPC = new NPCclass ();
		theNPC.displayname = "Zalaan";

		theNPC.appearance_if_never_spoken_to = "a hermit";
		theNPC.NPCpicid = 90;
		theNPC.happinessdisplayed = 2;
		// This hermit is the only NPC here with 0 rather than 6.
		theNPC.following_which_leader = 0;
		
		// topics
		theNPC.topics = new List<NPCclass.topic>();
		// Unlike the map-66 greetings, these greetings pass false for the flag.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, false,
			@"
If you have any further question let me know.


", "chaos lord", 3));
		// Two tag and category pairs follow the text, so hello offers both chaos lord (3) and
		// balance (0), and each pair matches an entry below.
		theNPC.topics.Add (new NPCclass.topic ("hello", 0,false,
			@"
If you have any further question let me know.


", "chaos lord", 3, "balance", 0));
	
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false,
			@"
Really? Job? I simply don't have one is probably the best answer.

"));
	
		// balance offers chaos lord again, which leads back to the same entry the greetings offer.
		theNPC.topics.Add (new NPCclass.topic ("balance", 0, false,
			@"
Parnosz is on the right track, there must be a current imbalance that the chaos lord is feeding off. The druids can hopefully help you further.
", "chaos lord", 3));

		// The Flame (category 3) and evil forces (category 1) are not named in any follow-on of
		// this NPC.
		theNPC.topics.Add (new NPCclass.topic ("The Flame", 3, false,
			@"Has moved on to work with the smith in the village, check out his enhancement options, they are quite impressive."));	

		theNPC.topics.Add (new NPCclass.topic ("chaos lord", 3, false,
			@"As I said, he is effectively a mixture of raw power and some negative attributes of a former sorceror. As good as it sounds."));

		theNPC.topics.Add (new NPCclass.topic ("evil forces", 1, false,
			@"
I believe they are just a distraction to lure the archmages to create an imbalance of power.
"));
		
		theNPC.dontknow_topic_text = @"

<He just hums as you mention ";
		theNPC.dontknow_person_text = @"

<He just hums as you mention ";
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

		// The first two hello impacts are keyed to different states of quest 132. This one needs
		// 129 open and 132 ungiven, while the next one needs 132 open, and each replaces the hello
		// text with its own remark about the node plan.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{129});
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist (new int[]{132});
		oneimpact.overriding_text_to_show = @"<You mention the plan to corrupt the node>

Interesting. And promising. Yes they seem to have a good plan. Best proceed with it.";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{132});
		oneimpact.overriding_text_to_show = @"<You mention the plan to corrupt the second node>

I can sense the chaos lord is fighting, that should be a good thing. I am not sure anyone fully understands what the outcome will be, but your plan is promising.";
		
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	

		
		// This is the only impact in the file with no requirement list. It sets the "Zalaan
		// monologue" cinematic and rewards quest 112 on the first meeting.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "Zalaan monologue";
		oneimpact.quests_this_rewards = create_intlist (new int[]{ 112});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);	
		
		// This impact also rewards 112, but only when 112 is open, so both greetings carry a
		// reward for the same quest.
		oneimpact = new NPCclass.quest_impact("hello", false);
		
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist (new int[]{112});
		oneimpact.quests_this_rewards = create_intlist (new int[]{112});
		theNPC.quest_impacts_and_triggers.Add(oneimpact);			
		
		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();		
		
		theNPC.leader_for_a_guild = -1;
		
			return theNPC;
		}
}
