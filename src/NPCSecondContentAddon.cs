/*
 * Builds the non-player characters for two map groups, one public method per character. Each
 * method returns a newly created NPCclass holding a display name, portrait id, dialogue topics and
 * quest-driven dialogue triggers, and for some characters trainer entries, a guild leader value or
 * an insignia shop. Every method first assigns a new NPCclass to the shared theNPC field, and any
 * that builds quest entries reuses the shared oneimpact field. No method reads what another left
 * behind, so they can be called in any order. Fixed arrays are turned into lists through
 * create_list and create_intlist.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCSecondContentAddon
{
	/// <summary>
	/// Working slot, reassigned at the start of each give_ method and returned at its end. A caller
	/// must keep the reference it was handed, because the next call points this field at a
	/// different NPC.
	/// </summary>
	NPCclass theNPC;
	NPCclass.topic newtopic; 
	/// <summary>
	/// Scratch slot for one quest trigger at a time. Each entry is fully set, added to
	/// theNPC.quest_impacts_and_triggers, and then the field is pointed at a new quest_impact, so
	/// entries already in the list stay intact.
	/// </summary>
	NPCclass.quest_impact oneimpact; 
	/// <summary>
	/// This addon and the bookstore one below are created by field initializers, so each
	/// NPCSecondContentAddon instance builds its own copies before the empty constructor body runs.
	/// </summary>
	NPCArenaAddon NPCarenacontent = new NPCArenaAddon();
	NPCBookstoreAddon NPCbookstorecontent = new NPCBookstoreAddon();

		public NPCSecondContentAddon()
	{
	}

	/// <summary>
	/// Map 87, first character: a farmer with no quest triggers. His job text points the player on
	/// to the 'city' and 'Nicole' topics.
	/// </summary>
	public NPCclass give_map87_NPC1()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "Edtor";
		theNPC.appearance_if_never_spoken_to = "a farmer";
		theNPC.NPCpicid = 54;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0; 
		// Only this NPC and the bard in give_map87_NPC8 assign shop_specs in this class. Here a
		// default shopstats is attached and none of its fields, shop_active included, are set.
		theNPC.shop_specs = new NPCclass.shopstats(); 

		theNPC.topics = new List<NPCclass.topic>();
		// The two greetings, 'hellonew' and 'hello', are the only topics in this class built with
		// true as the third argument; every other topic passes false. The quest_impact entries in
		// give_map87_NPC4 and give_map87_NPC6 name them by these same strings.
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nA good day to you.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n\nHello.\n\n\n\n"));
		// After the text come name and number pairs, here 'city' with 0 and 'Nicole' with 0. In
		// every such pair in this class, the number equals the second argument used where that
		// name is defined as a topic; for example, 'Draven' is referenced with 3 and defined with
		// 3. Keep the two in step when changing either.
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"\nI tend to my animals and my crops.  I left the river city years ago when things got nasty there.\nNow all is setteled in well again, and Nicole is a great help with the horses.", "city", 0, "Nicole",0));
		theNPC.topics.Add (new NPCclass.topic("Nicole", 0, false,"\n\nShe is wonderful with the horses, she has a magical way to handle animals for sure.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("city", 0, false,"South, near the river.  Now everywhere is dangerous, but we have guards and the archmage portal for quick intervention."));
		// 'Altolas' takes 3 as its second argument, as do the other named figures such as
		// 'Draven', 'chaos lord', 'the One' and 'Lord Aldrich'. General subjects use 0, while
		// 'elves', 'druids' and 'exorcists' use 2.
		theNPC.topics.Add (new NPCclass.topic("Altolas", 3, false, "What a life he has lived.  He has finished his work here, and is now just tending to the church."));
		// Both strings end in a trailing space and carry no subject of their own. Every NPC here
		// sets a topic variant and a person variant, often to the same string.
		theNPC.dontknow_topic_text = "\nDon't care too much about ";
		theNPC.dontknow_person_text = "\nDon't care too much about ";

		// Assigned an empty list even when nothing is added, so the field holds a list with zero
		// entries instead of being left unset.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;


	} 

	/// <summary>
	/// Map 87, second character: a lumberjack whose 'job' topic leads to 'frost', where he offers
	/// to teach. He has no quest triggers.
	/// </summary>
	public NPCclass give_map87_NPC2()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "Orff";
		theNPC.appearance_if_never_spoken_to = "a lumberjack";
		theNPC.NPCpicid = 80;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\n<He gives off a happy sounding grunt>\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n\n<He nods to you>\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"\nI get wood.  Love the job.  Would not swap it for anything.  Best wood there is, I even get the pine from the mountain path.  Don't mind the frost.", "frost", 0));
		theNPC.topics.Add (new NPCclass.topic("frost", 0, false,"We northerners don't mind the elements at all.  There is something about growing up in the mountains that makes you like the elements.  Not the ember orcs, or the frost beasts, but the elements themselves.  I learned how to master that.  Let me know if you want me to teach you."));
		theNPC.topics.Add (new NPCclass.topic("Altolas", 3, false, "A troubled soul if you ask me, but he managed to finish whatever he did. Hopefully not too great a price to himself.\n\n"));
		theNPC.dontknow_topic_text = "\nDon't care too much about ";
		theNPC.dontknow_person_text = "\nDon't care too much about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		// A single trainer entry whose four numbers are passed straight to NPCclass.trainerstats.
		// NPC4, NPC7 and NPC8 also get exactly one entry, while NPC3, NPC5, NPC6 and both map 89
		// guards get an empty list.
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(15, false, 95, 5)); 

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;


	} 

	/// <summary>
	/// Map 87, third character: a trader whose job text refers to 'Draven', the samurai built in
	/// give_map87_NPC6. The reference carries 3, matching the number Draven's own topic uses here.
	/// </summary>
	public NPCclass give_map87_NPC3()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "Ulsuf";
		theNPC.appearance_if_never_spoken_to = "a trader";
		theNPC.NPCpicid = 268;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nOh hello there, adventurers. Welcome to our lovely little home.\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n\n<He nods to you>\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"I manage the transportation of timber, food, produce, anything that needs to come through the mountain path either way. Lots of donkeys, horses, carts and so on. Dangerous in these times, but the guards, and Draven, help with that.", "Draven", 3));
		theNPC.topics.Add (new NPCclass.topic("Draven", 3, false,"He answered the call when there was news our outpost was very exposed.\n\nHe is a samurai he says, great fighter and strategist. Just outside if you want to talk to him."));
		theNPC.topics.Add (new NPCclass.topic("Altolas", 3, false, "A troubled soul if you ask me, but he managed to finish whatever he did. Hopefully not too great a price to himself.\n\n"));
		theNPC.dontknow_topic_text = "\nNo opinion on ";
		theNPC.dontknow_person_text = "\nNo opinion on ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
	
		return theNPC;


	} 
	
	/// <summary>
	/// Map 87, fourth character: the exorcist Altolas. His greetings change with quest state, and
	/// he is the only NPC here whose guild leader value is not -1.
	/// </summary>
	public NPCclass give_map87_NPC4()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "Altolas";
		theNPC.appearance_if_never_spoken_to = "an exorcist";
		theNPC.NPCpicid = 84;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nNice to see you.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n\nWhat is on your mind?\n\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"My job as an exorcist is done. I do still take to guild matters, but my battles are over. I have healed a great wound from the ancient evil battles fought on the battleground below, and now my days of fighting are over."));
		theNPC.topics.Add (new NPCclass.topic("evil forces", 0, false,"You are doing the right thing, consult with the druids and if you have to, the archmages as well. Don't take this lightly."));
		theNPC.topics.Add (new NPCclass.topic("chaos lord", 3, false,"Definitely not the One. He is something completely different altogether. You are doing the right thing, consult with the druids, the elves and if you have to, the archmages as well. Don't take this lightly."));
		theNPC.topics.Add (new NPCclass.topic("elves", 2, false, "An old ally, you'd be wise to seek their help where you can."));
		// 'druids' is category 2 and links to 'destiny' with 0, matching how 'destiny' is defined
		// just after it.
		theNPC.topics.Add (new NPCclass.topic("druids", 2, false, "Powerful they are.  Their neutral approach is their gift. If you can win their trust, they could help you become powerful enough for your destiny.", "destiny", 0));
		theNPC.topics.Add (new NPCclass.topic("the One", 3, false,"Statues depict him as a faceless hooded purple figure.  But we shall not speak of him.  Especially not here."));
		theNPC.topics.Add (new NPCclass.topic("destiny", 0, false,"I have had a vision about you again. You are being helped by many to face the great evil in a final battle."));
		theNPC.topics.Add (new NPCclass.topic("ally", 0, false,"I am no longer in a state where I can help with fighting. You are doing well. If you need an exorcist by your side, there is a good pupil of mine, he should be in the castle city. Ask him."));
		theNPC.topics.Add (new NPCclass.topic("exorcists", 2, false, "\nYou have proven worthy to enter the guild of exorcists, if any do so wish.\n\n"));

		theNPC.dontknow_topic_text = "\nDon't spend too much thinking about ";
		theNPC.dontknow_person_text = "\nDon't spend too much thinking about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 
		
		// While quest 173 is listed as open, the first-time greeting proposes the extra 'ally'
		// topic. The proposed names and their categories are parallel lists of equal length, one
		// category per name, and 0 matches the category the 'ally' topic is defined with above.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 }); 

		oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		// The same proposal for the repeat greeting, so the offer appears whichever greeting the
		// player gets. Edit the two entries together.
		oneimpact = new NPCclass.quest_impact("hello", false);
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 }); 

		oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		// A second 'hellonew' entry, keyed on quest 52 being completed or rewarded rather than on
		// 173 being open. It replaces the first-time greeting with a longer text and proposes no
		// extra topics.
		oneimpact = new NPCclass.quest_impact("hellonew", false);
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 52 }); 
		oneimpact.overriding_text_to_show = "<He smiles as he sees you, but you can see he is a frail weak man, and has many scars>\n\nGood to see you back. I always prayed for your return.";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(18, false, 60, 55)); 


		// 16 here, where every other NPC in this class uses -1. It goes with the 'exorcists'
		// topic, whose text speaks of entering a guild.
		theNPC.leader_for_a_guild = 16;
		
		return theNPC;


	} 
 

	/// <summary>
	/// Map 87, fifth character: a generic imperial guard whose display name equals his
	/// never-spoken-to appearance. He has three topics and no triggers or trainer entries.
	/// </summary>
	public NPCclass give_map87_NPC5()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "an imperial guard";
		theNPC.appearance_if_never_spoken_to = "an imperial guard";
		theNPC.NPCpicid = 52;
		theNPC.happinessdisplayed=1;
		// Uses 1 for happinessdisplayed and 3 here, where most map 87 NPCs use 2 and 0.
		theNPC.following_which_leader =3; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"I guard this outpost, so we can alert our troops to intervene and hold the enemies up for as long as needed."));
		theNPC.dontknow_topic_text = "\nKnow nothing about ";
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;


	} 
	
	/// <summary>
	/// Map 87, sixth character: the samurai Draven. His 'hello', 'hellonew' and 'ally' topics carry
	/// twelve quest_impact entries built around quests 216 and 185, with 173 and 217 as extra
	/// conditions.
	/// </summary>
	public NPCclass give_map87_NPC6()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "Draven Bladesong";
		theNPC.appearance_if_never_spoken_to = "a samurai";
		theNPC.NPCpicid = 356;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nwell met, adventurers, I heard a lot about you.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\nWell met.\n\n\n\n"));
		// Two reference pairs follow the text, 'ronin' and then 'threat', both with 0. 'ronin'
		// leads on to 'master', which leads back to 'threat', so the chain ends at a topic already
		// offered.
		theNPC.topics.Add (new NPCclass.topic("job", 0, false, "I am not on any official duty. I am a ronin.  You may call me a ... freelancer if you wish. But I answered the call when this outpost was threatened.", "ronin", 0, "threat", 0));
		theNPC.topics.Add (new NPCclass.topic("ronin", 0, false,"\nMy previous master no longer requires me and asked me to seek my own way.\n\n","master",0));
		theNPC.topics.Add (new NPCclass.topic("master", 0, false,"\n\nHe wishes not to be named.\n\n\n", "threat", 0));
		theNPC.topics.Add (new NPCclass.topic("threat", 0, false,"\nBefore imperial guards were stationed here, it was not safe here and in particular not out on the road getting the timber and goods around."));
		// This wording is identical to the overriding text of the entry that requires 216 to be
		// neither completed nor rewarded. A change to one should be copied to the other so both
		// paths read alike.
		theNPC.topics.Add (new NPCclass.topic("ally", 0, false,"<You describe the great fight ahead>\n\nA mighty challenge. But I need to know whether I can trust you in battle. There are evil rangers appearing in the mountain path. Show me you can prevail against one. I will watch from a distance."));
		theNPC.dontknow_topic_text = "\nKnow nothing about ";
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		// The entries below pair conditions on quest states with actions on those quests. Quest
		// 216 is listed as started on 'ally' while ungiven, and as completed on 'ally' when 217 is
		// completed or rewarded and 216 is open. It is rewarded by 'hello' or 'ally' once
		// completed but unrewarded. Quest 185 is then listed as started on 'ally' once 216 is
		// completed or rewarded and 173 is open, and as completed on 'ally' while open.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		//message
		oneimpact = new NPCclass.quest_impact("hello", false);
		// Applies only while 216 is open, replacing the greeting with a progress question; no
		// quest is changed.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 216 }); 
		oneimpact.overriding_text_to_show = "\nAny progress with the evil ranger?\n\n\n";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//open ask for help
		oneimpact = new NPCclass.quest_impact("hello", false);
		// This greeting requires 216 to be completed but unrewarded and also lists 216 in
		// quests_this_rewards. The same reward is listed again on an 'ally' entry further down, so
		// either topic can carry it.
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 216 }); 
		oneimpact.quests_this_rewards = create_intlist(new int[] { 216 }); 
		oneimpact.overriding_text_to_show = "\nWell done. If you still want me to be your ally just let me know.\n\n";
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//start sub
		oneimpact = new NPCclass.quest_impact("ally", false);
		// 216 appears in seven of these entries, so renumbering it means editing every one of
		// them.
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 216 }); 
		oneimpact.quests_this_starts = create_intlist(new int[] { 216 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//help sub
		oneimpact = new NPCclass.quest_impact("ally", false);
		// Completion of 216 depends on quest 217 being completed or rewarded, and no entry in this
		// class lists 217 as started.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 217 }); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 216 }); 
		oneimpact.quests_this_completes = create_intlist(new int[] { 216 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//open ally proposition
		oneimpact = new NPCclass.quest_impact("ally", false);
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 216 }); 
		oneimpact.quests_this_rewards = create_intlist(new int[] { 216 }); 
		oneimpact.overriding_text_to_show = "<You describe the great fight ahead>\n\nA mighty challenge. And I saw you prevail against an evil ranger so I am comfortable to stand with you in this battle.\n<YOU SECURED AN ALLY!>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//deny ally
		oneimpact = new NPCclass.quest_impact("ally", false);
		// Fallback 'ally' text while 216 is neither completed nor rewarded. It has no quest action
		// and repeats the base 'ally' topic text.
		oneimpact.quests_that_are_requirements_to_be_NOT_completed_or_rewarded = create_intlist(new int[] { 216 }); 
		oneimpact.overriding_text_to_show = "<You describe the great fight ahead>\n\nA mighty challenge. But I need to know whether I can trust you in battle. There are evil rangers appearing in the mountain path. Show me you can prevail against one. I will watch from a distance.";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		//ally said yes outside
		oneimpact = new NPCclass.quest_impact("hello", false);
		// Greeting once 185 is completed but unrewarded. Unlike 216, 185 is not listed in
		// quests_this_rewards by any entry in this method.
		oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 185 }); 
		oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the druid cove. I will be honourable and worthy.\n\n<He bows>";
		theNPC.quest_impacts_and_triggers.Add(oneimpact);
		
		oneimpact = new NPCclass.quest_impact("ally", false);
		// The 'ally' answer once 185 is completed or rewarded, giving a confirmation text instead
		// of a quest action.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 185 }); 
		oneimpact.overriding_text_to_show = "\nI will aid you in the final battle, and will meet you at the druid cove. I will be honourable and worthy.\n\n<ALLY ALREADY CONFIRMED>" ;
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		//start that he will come aid
		oneimpact = new NPCclass.quest_impact("ally", false);
		// Three requirements together: 216 completed or rewarded, 173 open and 185 ungiven. 173 is
		// also the quest NPC4 checks before proposing 'ally', so both NPCs offer the topic under
		// the same open quest.
		oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 216 }); 
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 }); 
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 185 }); 
		oneimpact.quests_this_starts = create_intlist(new int[] { 185 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		//finish that he will come aid
		oneimpact = new NPCclass.quest_impact("ally", false);
		// The only requirement is 185 being open, so this entry lists 185 as completed on an
		// 'ally' question. Together with the entry above, 185 goes from ungiven to started to
		// completed through 'ally' questions.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 185 }); 
		oneimpact.quests_this_completes = create_intlist(new int[] { 185 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);


		oneimpact = new NPCclass.quest_impact("hellonew", false);
		// Proposes 'ally' on the first-time greeting while 173 is open and 185 is ungiven. Unlike
		// NPC4's matching entries, this one has the extra 185 condition.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 });
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 185 }); 
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);

		oneimpact = new NPCclass.quest_impact("hello", false);
		// The repeat-greeting twin of the entry above, with identical conditions and proposal.
		oneimpact.quests_that_are_requirements_to_be_open = create_intlist(new int[] { 173 }); 
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 185 }); 
		oneimpact.extra_topics_proposed = create_list(new string[] { "ally" });
		oneimpact.extra_topics_categories = create_intlist(new int[] { 0 }); 
		theNPC.quest_impacts_and_triggers.Add(oneimpact);


		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;


	} 

	/// <summary>
	/// Map 87, seventh character: Nicole, whose topics chain 'job' to 'care' to 'learn'. There she
	/// offers to teach a bond with animal companions, and she gets one trainer entry.
	/// </summary>
	public NPCclass give_map87_NPC7()
	{
		theNPC = new NPCclass();
		theNPC.displayname = "Nicole";
		theNPC.appearance_if_never_spoken_to = "a tall young woman and her horse";
		theNPC.NPCpicid = 265;
		// 3 here, the only NPC in this class with a value above 2.
		theNPC.happinessdisplayed=3;
		theNPC.following_which_leader =0; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\n<As you approach you are greeted with a heartfelt smile from a tall young woman patting a dark horse.\n\nThe horse seems very calm>"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n<As you approach you are greeted with a heartfelt smile as Nicole brushes her horse.\n\nThe horse seems very calm>"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false,"\n\nI care for the horses here, and they care for me.\n\n\n\n", "care", 0));
		theNPC.topics.Add (new NPCclass.topic("care", 0, false,"\nBoth the rider and the horse need to build trust. There is always something you can learn from your horse, every day.\n\n", "learn", 0));
		theNPC.topics.Add (new NPCclass.topic("learn", 0, false,"\nDo you summon animal companions? If so I can maybe teach you to build a closer bond with them.\n\n"));
		theNPC.dontknow_topic_text = "\nI don't have much to say about ";
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(53, false, 65, 250)); 

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;

	}

	/// <summary>
	/// Map 87, eighth character: the bard Silmoreen, who runs a shop. Everything before the topics
	/// configures that shop and its insignia variants.
	/// </summary>
	public NPCclass give_map87_NPC8()
	{
		theNPC = new NPCclass();
		theNPC.displayname = "Silmoreen";
		theNPC.appearance_if_never_spoken_to = "a shiny bard";
		theNPC.NPCpicid = 340;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =0;
		theNPC.shop_specs = new NPCclass.shopstats(); 
		theNPC.shop_specs.shop_active = true;
		// Copies the portrait id 340 into the shop as a value. It must come after NPCpicid is set,
		// and it would not follow a later change to NPCpicid.
		theNPC.shop_specs.picid = theNPC.NPCpicid; 
		theNPC.shop_specs.alignment = "all";
		theNPC.shop_specs.displayname = "Special trumpets";
		theNPC.shop_specs.description = "Most powerful trumpet you can wish for."; 

		theNPC.shop_specs.time_for_one_item_to_disappear = 550; 
		// Written as a sum that evaluates to 21.
		theNPC.shop_specs.size_of_shopstock = 7+14; 
		theNPC.shop_specs.general_sale_pricelevel = 395; 
		theNPC.shop_specs.general_buy_pricelevel = 48; 
		theNPC.shop_specs.junk_buy_pricelevel = 10;
		theNPC.shop_specs.premium_buy_pricelevel = 60;
		// 'insignia' is the only item class in both notjunk_itemclasses and id_able_itemclasses,
		// in line with is_this_insignia_shop below. The premium lists are created empty rather
		// than left unset.
		theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "insignia" });
		theNPC.shop_specs.premium_conditions = create_list(new string[] { });
		theNPC.shop_specs.premium_prefix = create_list(new string[] { });
		theNPC.shop_specs.premium_suffix = create_list(new string[] { });

		theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
		theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
		theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
		theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";
		theNPC.shop_specs.unid_pricelevel = 20;
		theNPC.shop_specs.cursed_pricelevel = 3;
		theNPC.shop_specs.to_id_pricelevel = 5;
		theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { "insignia" });
		theNPC.shop_specs.is_this_insignia_shop = true;
		  
		// itemvariants stays an empty list; all thirteen variants added below go to
		// insigniavariants.
		theNPC.shop_specs.itemvariants = new List<Lootclass>(); 
		theNPC.shop_specs.insigniavariants = new List<Insignialootclass>(); 
		
		// The first variant uses the four-argument Insignialootclass constructor, while every
		// later one passes an extra leading number, 10 or 20, before 369. Each boost_wish array
		// lists that variant's wishes: here a 'random' wish with four numbers and an 'any_med'
		// wish with one.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(369,  "bard", 20, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(80, "random", -1, 8, 13), 
																														new Insignialootclass.boost_wish(40, "any_med") }));

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(80, "random", -1, 4, 9), 
																														new Insignialootclass.boost_wish(60, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 369,  "bard" , 40, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(90, "any_small") }));

		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(90, "random", -1, 4, 9) }));

		// Seven variants from here on share one shape and differ only in the skill id: 82, 83, 88,
		// 85, 90, 93 and 87. Each has two 'skill' wishes for that id, with 50 and 100 as the first
		// argument, plus an 'any_small' wish at 20. Adding a skill means copying this pattern with
		// a new id.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 82, 10, 10),  
																																new Insignialootclass.boost_wish(100, "skill", 82, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 83, 10, 10), 
																																new Insignialootclass.boost_wish(100, "skill", 83, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 88, 10, 10),  
																																new Insignialootclass.boost_wish(100, "skill", 88, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 85, 10, 10),  
																																new Insignialootclass.boost_wish(100, "skill", 85, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 90, 10, 10), 
																																new Insignialootclass.boost_wish(100, "skill", 90, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 93, 10, 10), 
																																new Insignialootclass.boost_wish(100, "skill", 93, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(50, "skill", 87, 10, 10), 
																																new Insignialootclass.boost_wish(100, "skill", 87, 10, 10), new Insignialootclass.boost_wish(20, "any_small") }));
 
		// The last two variants carry a single 'any_small' wish and an empty wish array, the
		// second listing no wishes at all.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 30, new Insignialootclass.boost_wish[] { new Insignialootclass.boost_wish(70, "any_small") }));
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 369,  "bard" , 10, new Insignialootclass.boost_wish[] {  }));

		theNPC.topics = new List<NPCclass.topic>();
		// Both greetings, like 'job', reference 'trumpets' with 0, so the shop's subject is
		// offered from the first exchange.
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nHello there! Do we know each other? I thought I once had a band of adventurers come by here. Can I interest you in a trumpet?\n\n", "trumpets", 0));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\n\nHello again!\nInterested in a trumpet yet?\n\n", "trumpets", 0));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false, "\nI am a curious bard.  I evacuated here 6 years ago and the place somehow grew on me.\n\n<he pats one of the trees>", "trumpets", 0));
		theNPC.topics.Add (new NPCclass.topic("trumpets", 0, false,"\n\nThe most beautiful of all instruments.  Bold, decisive, clear.\n\n"));
		theNPC.dontknow_topic_text = "\nCannot help you with ";
		theNPC.dontknow_person_text = "\nCannot help you with ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
		theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats(75, false, 70, 100)); 

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;

	}

	/// <summary>
	/// Map 89, first character: an elven guard whose job topic leads to 'elves' with 2, matching
	/// the 'elves' entry defined just above it. Both greetings are worded for a returning visitor.
	/// </summary>
	public NPCclass give_map89_NPC1()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "a guard";
		theNPC.appearance_if_never_spoken_to = "an elven guard";
		theNPC.NPCpicid = 143;
		theNPC.happinessdisplayed=2;
		// 5 here and for the second guard, a value no map 87 NPC uses.
		theNPC.following_which_leader =5; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nWelcome back to Eharforn.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\nGreetings. You know where to find the king I suppose.\n\n\n"));
		// 'Lord Aldrich' takes 3, as the other named figures do.
		theNPC.topics.Add (new NPCclass.topic("Lord Aldrich", 3, false, "\n\nA respected ally.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("elves", 2, false,"\nWe are as much the true servants of the forest, as the forest is serving us.\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false, "\nI am a guardian of our people and our forest.\n\n\n", "elves", 2));
		theNPC.dontknow_topic_text = "\nNot familiar with ";
		theNPC.dontknow_person_text = "\nNot familiar with ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;

	}

	/// <summary>
	/// Map 89, second character: the same topics, texts, leader value and lists as give_map89_NPC1,
	/// with only the portrait id differing, 140 instead of 143. Text edits have to be made in both
	/// methods.
	/// </summary>
	public NPCclass give_map89_NPC2()
	{ 
		theNPC = new NPCclass();
		theNPC.displayname = "a guard";
		theNPC.appearance_if_never_spoken_to = "an elven guard";
		theNPC.NPCpicid = 140;
		theNPC.happinessdisplayed=2;
		theNPC.following_which_leader =5; 

		theNPC.topics = new List<NPCclass.topic>();
		theNPC.topics.Add (new NPCclass.topic("hellonew", 0, true, "\nWelcome back to Eharforn.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("hello", 0, true, "\nGreetings. You know where to find the king I suppose.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("Lord Aldrich", 3, false, "\n\nA respected ally.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic("elves", 2, false,"\nWe are as much the true servants of the forest, as the forest is serving us.\n\n"));
		theNPC.topics.Add (new NPCclass.topic("job", 0, false, "\nI am a guardian of our people and our forest.\n\n\n", "elves", 2));
		theNPC.dontknow_topic_text = "\nNot familiar with ";
		theNPC.dontknow_person_text = "\nNot familiar with ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>(); 

		theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

		theNPC.leader_for_a_guild = -1;
		
		return theNPC;

	}

}
