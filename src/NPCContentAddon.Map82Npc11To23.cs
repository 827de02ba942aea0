using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class NPCContentAddon {


    
    
    //---------------------------Loherna in last stand map
    
    
    public NPCclass give_map82_NPC11()
    {
		// theNPC is a shared field rather than a local, so each give_ method overwrites it. The
		// object returned here stays intact because every call builds a new NPCclass.
		theNPC = new NPCclass ();
		theNPC.displayname = "Loherna";
			theNPC.appearance_if_never_spoken_to = "an old female archmage";
			theNPC.NPCpicid = 198;
			theNPC.happinessdisplayed = 1;
			// Of the values in this file, only those above 1, such as 10, 5 and 6, fall under the
			// leader rule described here.
			theNPC.following_which_leader = 1;	//if more than 1, the party must have this leade in it to be able to recruit. -1 means no such requirement
				
			
      //set up the dialog
      //--------------------

      theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add ( new NPCclass.topic ( "hellonew",
				0,   //topic has a person/NPC topic category number. 0 = generic
				true,
				"\nGood, you are here. We are not sure how precious time is, given how we know it runs differently in the chaos realm. But best to hurry.\n\n" ) );

        theNPC.topics.Add ( new NPCclass.topic ( "hello",
				0,   //topic has a person/NPC topic category number. 0 = generic
				true,
				"\nTime is precious, however we may only have one shot at this.  So prepare thoroughly.\n" ));

			// Follow-up topics come as name and category pairs after the text. Parnosz is offered
			// with 3, the category used for topics about another person, and powers with 0.
			theNPC.topics.Add ( new NPCclass.topic ( "job",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"\nI lead the council of the archmages. No time for details now.\n\n",
				"Parnosz",
				3,
				"powers",
				0) );
				
				
				// Offers Let's go, whose quest impacts below decide what actually happens. The
				// follow-up name and the impact names are plain strings, so they must match
				// exactly.
				theNPC.topics.Add ( new NPCclass.topic ( "teleport",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Ready? Due to the time distortion, I cannot keep the portal open continuously, it may take days in our time. When the druids note a disruption of the power node, I will trigger it and you can return." ,
				"Let's go",
					0));
				
				
        theNPC.topics.Add ( new NPCclass.topic ( "portals",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"In order to react swiftly to any disturbances we have opened some portals but they are strictly for archmages' use."));
		

       // Same pattern for the second trip: offers Let's do it, which is handled by its own impacts
       // below.
       theNPC.topics.Add ( new NPCclass.topic ( "teleport again",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Ready? Same as the first time: due to the time distortion, I cannot keep the portal open continuously. When the druids note a disruption of the power node, I will trigger it and you can return." ,
				"Let's do it",
					0));


       theNPC.topics.Add ( new NPCclass.topic ( "last stand",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Have you assembled as many allies as you could? We can't be sure exactly what to expect, but the chaos lord will sure confront you as soon as you step out of my portal." ,
				"YES",
					0));


        // Only the Let's go impact that needs 132 ungiven overrides this text. After 132 is given,
        // this base text is what Let's go shows.
        theNPC.topics.Add ( new NPCclass.topic ( "Let's go",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"\nYou have been to both nodes, remember? The chaos lord merged with the others.\n\n\n" ));


        // Likewise for Let's do it: the override applies only while 132 is open, so this text
        // shows once 132 is no longer open.
        theNPC.topics.Add ( new NPCclass.topic ( "Let's do it",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"\nYou have been to both nodes, remember? The chaos lord merged with the others.\n\n\n" ));




        theNPC.topics.Add ( new NPCclass.topic ( "YES",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"\nWe know the importance of your task and honour your valor.\n\n\n" ));



        // Tower offers portals, whose text only explains that the portals are for archmages. None
        // of this NPC's impacts open them.
        theNPC.topics.Add ( new NPCclass.topic ( "tower",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Feel free to discover the library and the insignia collection. But we cannot let you into the portal room or the other areas.",
				"portals",
				0));
				
				
		theNPC.topics.Add ( new NPCclass.topic ( "guild",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"We archmages don't have a common path that would lead to accepting someone in our guild.\n\nMaybe in the future you will prove worthy for consideration."));
				
				
		
		theNPC.topics.Add ( new NPCclass.topic ( "Parnosz",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Yes, Parnosz did whatever he could to safeguard you and his wider mission to keep the evacuated people safe.",
				"powers",
				0));
				
		// Offers two branches. Safety leads to potential, potential leads to limits, and limits
		// leads to without, which ends the chain.
		theNPC.topics.Add ( new NPCclass.topic ( "powers",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Parnosz tried to secure the wellbeing of the people placed under his guard. He granted you safety from death, and near limitless bodily potential.",
				"safety",
				0,
				"potential",
				0));
				
       		theNPC.topics.Add ( new NPCclass.topic ( "safety",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"By embedding a part of his mind and magic in each of you, he could intervene when death was imminent. A very self-less and strenuous sacrifice.",
				"potential",
				0));
				
		
		theNPC.topics.Add ( new NPCclass.topic ( "potential",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"Archmages find ways to overcome the natural limits of human ability. Speed, evasion, those things have limits.",
				"limits",
				0));
		
			theNPC.topics.Add ( new NPCclass.topic ( "limits",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"As you became more experienced, your resistances and speed and evasion would have progressed without limit. Without his powers, such progress becomes ever more miniscule.",
				"without",
				0));


       theNPC.topics.Add ( new NPCclass.topic ( "without",
				0,   //topic has a person/NPC topic category number. 0 = generic
				false,
				"The path to break down those limits is long. Maybe in the future you will prove eligible to be taught in it. We have more pressing matters to deal with now."));
				
				
				




				
      // The player's text is appended straight after this string, which is why it ends in a space.
      // Asking about dragons gives a line break, then "Someone else may be better placed to talk
      // about dragons".
      theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
      theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

      //now for quest triggers
      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // Shown only on the first greeting, while 129 is open and 132 is still ungiven. It
        // proposes teleport as the way into the first node. The hello impact further down repeats
        // these conditions for when the plain greeting is used.
        oneimpact = new NPCclass.quest_impact ( "hellonew", false ); //hellonew counts as an option to use "hello" topic instead, in this quest impact
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 129 } ); //proper path to the generator
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 132 } ); //first visit, thats the only time you get the special greeting
        oneimpact.extra_topics_proposed = create_list(new string[] {"teleport" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        // oneimpact is a shared field reused for every entry. Each entry must be added to the list
        // before the field is reassigned, or it is lost.
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );

        // The two impacts below share the first-leg condition on 132 and differ only in the state
        // of 224. While 224 is ungiven this one starts it; once 224 is open the next one completes
        // it. So consecutive greetings move 224 from ungiven to open to completed.
        oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist ( new int[] { 132 } ); //first leg complete
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 224 } ); //teleports to spearhead area with cinematics
        oneimpact.quests_this_starts= create_intlist ( new int[] { 224 } ); //instant go
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );

        oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist ( new int[] { 132 } ); //first leg complete
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 224 } ); //has just teleported
        oneimpact.quests_this_completes= create_intlist ( new int[] { 224 } ); //teleport complete
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );

	    // Same conditions and proposal as the hellonew impact above, registered under hello so
	    // teleport is offered whichever greeting opens the talk.
	    oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 129 } ); //proper path to the generator
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 132 } ); //first leg incomplete
        oneimpact.extra_topics_proposed = create_list(new string[] {"teleport" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		 // Once 132 is open, the return trip is offered through teleport again, which leads to
		 // Let's do it and the second node cinematic.
		 oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 132 } ); //first leg complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"teleport again" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		
		
		  // Starts 183 the first time 173 is open. Requiring 183 to be ungiven keeps it from
		  // starting again on later greetings.
		  oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 173 } ); // legs beyond portals complete
        oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 183 } );
        oneimpact.quests_this_starts = create_intlist ( new int[] { 183 } );
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		  // From here on, with 173 open, every greeting and both portal answers propose last
		  // stand, which in turn offers YES and the end fight.
		  oneimpact = new NPCclass.quest_impact ( "hellonew", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 173 } ); // legs beyond portals complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"last stand" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		oneimpact = new NPCclass.quest_impact ( "hello", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 173 } ); // legs beyond portals complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"last stand" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		// Registered for Let's go and Let's do it as well, so a player who follows the old portal
		// topics after 173 opens is steered to last stand.
		oneimpact = new NPCclass.quest_impact ( "Let's go", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 173 } ); // legs beyond portals complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"last stand" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		oneimpact = new NPCclass.quest_impact ( "Let's do it", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 173 } ); // legs beyond portals complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"last stand" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		// Let's go is the first-trip answer; once 132 is open it proposes teleport again instead.
		oneimpact = new NPCclass.quest_impact ( "Let's go", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 132 } ); //first leg complete
        oneimpact.extra_topics_proposed = create_list(new string[] {"teleport again" });
        oneimpact.extra_topics_categories = create_intlist(new int[] {0});
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		
		
        // Both impacts below need 129 open and 132 ungiven. This one also needs 114 open, and it
        // is the only place 114 gets completed. The next one carries the override text and the
        // first node cinematic.
        oneimpact = new NPCclass.quest_impact ( "Let's go", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 129,114 } );
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 132 } ); 
		oneimpact.quests_this_completes = create_intlist ( new int[] { 114 } );
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );



        // This impact starts or completes no quest; its whole effect is the override text and the
        // cinematic.
        oneimpact = new NPCclass.quest_impact ( "Let's go", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 129 } );
		oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist ( new int[] { 132 } ); 

		// Replaces the topic's own text, which is worded for the later case where both nodes have
		// been visited.
		oneimpact.overriding_text_to_show = "\n\nSo be it.\n\n\n";
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "arrival at first node"; 
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		
		// Nothing here closes 132, so this condition keeps holding on every later Let's do it
		// while 132 stays open.
		oneimpact = new NPCclass.quest_impact ( "Let's do it", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] { 132 } );

		oneimpact.overriding_text_to_show = "\n\nSo be it.\n\n\n";
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "arrival at second node"; 
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );
		
		
		
		
        // YES triggers the end fight only while 173 is open, and this impact changes no quest
        // itself.
        oneimpact = new NPCclass.quest_impact ( "YES", false );
        oneimpact.quests_that_are_requirements_to_be_open = create_intlist ( new int[] {  173 }); 
        //triggers
		oneimpact.triggers_cinematics = true;
		oneimpact.cinematic_type = "end fight"; 
        theNPC.quest_impacts_and_triggers.Add ( oneimpact );



		
		

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

      
		// This is the only guild number in this file; every other NPC here sets -1. Her guild
		// topic still tells the player the archmages accept no one for now.
		theNPC.leader_for_a_guild = 21;

		return theNPC;
	}
	
	
	
	
	
	
	
	
	
	
	
	//-------------------------Raghmar
	
	public NPCclass give_map82_NPC12()
        {
		    theNPC = new NPCclass ();
		    theNPC.displayname = "Raghmar";
			theNPC.appearance_if_never_spoken_to = "a dwarven artificer";
			theNPC.NPCpicid = 318;
			theNPC.happinessdisplayed = 1;
			// 10 is above 1, so by the leader rule recruiting needs leader 10 in the party. Negan,
			// Ozob, Grimvale and Brim use the same leader.
			theNPC.following_which_leader = 10;	
				
			
      //set up the dialog
      //--------------------

      theNPC.topics = new List<NPCclass.topic>();

        // Both greetings offer innovations, the only topic besides job that this NPC has.
        theNPC.topics.Add ( new NPCclass.topic ( "hellonew",
			0,   //topic has a person/NPC topic category number. 0 = generic
				true,
				"\n\nI am ready when you are.\n\n" ,
				"innovations",0));

        theNPC.topics.Add ( new NPCclass.topic ( "hello",
				0,   //topic has a person/NPC topic category number. 0 = generic
				true,
				"\n\nI am ready when you are.\n\n" ,
				"innovations",0));

			theNPC.topics.Add ( new NPCclass.topic ( "job",
				0,   //category
				false,
				"\nI am devoting my time to explore new ways to improve dwarven weapons and tools.\n"));
				
				theNPC.topics.Add ( new NPCclass.topic ( "innovations",
				0,   //category
				false,
				"\nI have fire bombs and poison bombs and my own personal ranged weapon right here.\n\n"));
				
				
			
				
      // Ends in a space because the player's text follows. Asking about gold gives a line break,
      // then "Don't comment on gold".
      theNPC.dontknow_topic_text = "\nDon't comment on ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
      theNPC.dontknow_person_text = "\nDon't comment on ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

      //now for quest triggers
      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        // Both lists are created even though nothing is added to them, so they are empty rather
        // than null.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1; 


		return theNPC;
	}

	



    //-------------------------Vanedor



    public NPCclass give_map82_NPC13()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Vanedor";
        theNPC.appearance_if_never_spoken_to = "Vanedor";
        theNPC.NPCpicid = 151;
        theNPC.happinessdisplayed = 2;
        // Vanedor and Arika follow leader 5; Tobren and Sylus follow leader 6.
        theNPC.following_which_leader = 5;


        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\n\nI am ready when you are.\n\n"));


        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\n\nI am ready when you are.\n\n"));



        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am now devoting my life to win this final battle.\n\n\n"));

        

        // Named after the NPC himself, so this is the answer when the player says his name.
        theNPC.topics.Add(new NPCclass.topic("Vanedor",
                3,   //category... topics about another person are always about a person
                false,
                "\nDid you try to summon me?\n\nWell, you succeeded. Literally this time.\n"));


        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }



    //-------------------------Arika



    public NPCclass give_map82_NPC14()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Arika";
        theNPC.appearance_if_never_spoken_to = "Arika";
        theNPC.NPCpicid = 352;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 5;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\n\nMy bow is ready when you are.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\n\nMy bow ready when you are.\n\n"));



        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am prepared to use my bow to the best of my abilities to win this final battle.\n"));


    
        

        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }



    //-------------------------Negan



    public NPCclass give_map82_NPC15()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Negan";
        theNPC.appearance_if_never_spoken_to = "a warlock with a bat";
        theNPC.NPCpicid = 353;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 10;


        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        // Both greetings offer Lucile with category 0, so she is treated as a generic topic, not a
        // person topic with 3.
        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\n\nLucile is ready when you are.\n\n",
	        "Lucile", 0));


        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\n\nLucile is ready when you are.\n\n",
                "Lucile",0));



        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "I study creatures. Sometimes tame them, sometimes smash them.\nTame, tame, tame. Smash, smash, shash... I guess now is BIG smashy time..."));



        theNPC.topics.Add(new NPCclass.topic("Lucile",
            0,   //category
                false,
                "\nA mystical bat! Of all the creatures I have found and tamed and studied, she is the most mysterious.\n<He pats the bat>"));


        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }




    //-------------------------Ozob



    public NPCclass give_map82_NPC16()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Ozob";
        theNPC.appearance_if_never_spoken_to = "a bulky warrior";
        theNPC.NPCpicid = 329;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\n<He grunts happily>\n\nReady for the big bout?.\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\n<He grunts happily>\n\nReady for the big bout?.\n\n"));



        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "I train new recruits, and old veterans too. Everyone can still learn something from ol' Ozob and his axe.\n\nSo let's feed it some boss meat!"));

        

        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // Rewards 202 once it is completed. After the reward, the completed-but-unrewarded
        // condition no longer holds, so this does not repeat.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 202});
        oneimpact.quests_this_rewards = create_intlist(new int[] { 202});
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        // Same condition under hello, so the reward does not depend on which greeting opens the
        // talk.
        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 202 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 202 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }






    //-------------------------exorcist



    public NPCclass give_map82_NPC17()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Grimvale";
        theNPC.appearance_if_never_spoken_to = "an exorcist";
        theNPC.NPCpicid = 376;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nHas the time arrived for our glorious battle against evil?\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nHas the time arrived for our glorious battle against evil?\n\n"));





        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am an exorcist. I bash the undead, flog the demons, spank the succubi.\n\n"));

                

        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }





    //-------------------------ice troll



    public NPCclass give_map82_NPC18()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "HROGGAR";
        theNPC.appearance_if_never_spoken_to = "a giant ice troll";
        theNPC.NPCpicid = 355;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 0;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nThe hammer is hungry. Has the time come for battle?\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nThe hammer is hungry. Has the time come for battle?\n\n"));




                theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\n<He just smiles and pats his hammer>\n\n\n"));



        // The player's text follows directly, as with the other NPCs. Asking about gold gives a
        // line break, then "<He just smiles and pats his hammer as you mention gold".
        theNPC.dontknow_topic_text = "\n<He just smiles and pats his hammer as you mention ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\n<He just smiles and pats his hammer as you mention ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }





    //-------------------------Brim Shattersmash



    public NPCclass give_map82_NPC19()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Brim Shattersmash";
        theNPC.appearance_if_never_spoken_to = "a dwarven knight";
        theNPC.NPCpicid = 229;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 10;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nReady to bash this evil dude?\n\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nReady to bash this evil dude?\n\n"));




                theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am a dwarf, and a knight. I crush the skulls of our enemies!\n\n"));

                

        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }



    //-------------------------Draven Bladesong



    public NPCclass give_map82_NPC20()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Draven Bladesong";
        theNPC.appearance_if_never_spoken_to = "a samurai";
        theNPC.NPCpicid = 356;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 0;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nI stand ready to fight by your side.\n\n<he bows>\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nI stand ready to fight by your side.\n\n<he bows>\n"));


        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am a ronin, I set my own path now.\n\n\n"));



        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        // Same reward pattern as Ozob, with quest 216: it is paid on whichever greeting comes
        // first after the quest is completed, then stops matching.
        oneimpact = new NPCclass.quest_impact("hellonew", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 216});
        oneimpact.quests_this_rewards = create_intlist(new int[] { 216});
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        oneimpact = new NPCclass.quest_impact("hello", false);
        oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[] { 216 });
        oneimpact.quests_this_rewards = create_intlist(new int[] { 216 });
        theNPC.quest_impacts_and_triggers.Add(oneimpact);

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }



    //-------------------------Artelas



    public NPCclass give_map82_NPC21()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Artelas";
        theNPC.appearance_if_never_spoken_to = "a young dragonborn fighter";
        theNPC.NPCpicid = 32;
        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 0;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));


        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am a fighter with the dragonborn ability, I will summon my dragon as our aid.\n\n\n"));



        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }





    //-------------------------geomancer



    public NPCclass give_map82_NPC22()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "TOBREN STONECALL";
        theNPC.appearance_if_never_spoken_to = "a geomancer";
        theNPC.NPCpicid =257;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 6;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));


        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI will help fight this evil, or die as a geomancer defending our kind.\n\n\n"));



        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }




    //-------------------------Sylus



    public NPCclass give_map82_NPC23()
    {

        theNPC = new NPCclass();
        theNPC.displayname = "Sylus";
        theNPC.appearance_if_never_spoken_to = "a wizard";
        theNPC.NPCpicid = 192;
        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 6;

        //set up the dialog
        //--------------------

        theNPC.topics = new List<NPCclass.topic>();

        theNPC.topics.Add(new NPCclass.topic("hellonew",
            0,   //topic has a person/NPC topic category number. 0 = generic
            true,
            "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));

        theNPC.topics.Add(new NPCclass.topic("hello",
                0,   //topic has a person/NPC topic category number. 0 = generic
                true,
                "\nI stand ready to fight by your side.\n\n<he nods to you>\n"));


        theNPC.topics.Add(new NPCclass.topic("job",
                0,   //category
                false,
                "\nI am putting my wizard powers to a noble use.\n\n\n"));



        theNPC.dontknow_topic_text = "\nNot familiar with ";//if someone references a topic not mentioned above, this is shown, followed by the text entered by the player. you may wish to add a bit of extra dialog at the start of this text.
        theNPC.dontknow_person_text = "\nNot familiar with ";  //if someone references a person not mentioned above, this is shown, followed by the generic dont_know text from NPCclass, followed by the text entered by the player

        //now for quest triggers
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();


        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;


        return theNPC;
    }











}
