public partial class NPCSecondContentAddon {


		/// <summary>
		/// Builds one NPC by filling the member theNPC and then returns it. Every builder in this
		/// class follows the same pattern, so any later call replaces that member with a new
		/// object. A caller should therefore keep the returned reference instead of reading theNPC
		/// again.
		/// </summary>
		public NPCclass give_map94_NPC13 () {
		
				// theNPC is assigned here but not declared, so it is a class member that every
				// builder shares. Each builder starts with a new NPCclass and changes only that
				// new object, so an NPC returned earlier is not altered.
				theNPC = new NPCclass();
				theNPC.displayname = "Kardios";
				theNPC.appearance_if_never_spoken_to = "a busy cook";
				theNPC.NPCpicid = 49;
				theNPC.happinessdisplayed = 1;
				theNPC.following_which_leader = 4;
				
				// Topics are added one after another. Each one ties a tag to its text and names
				// the tags the talk can lead on to next.
				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				
				// newtopic is also a shared member, reused for every topic. It needs a new object
				// before its fields are set. Otherwise the topic just added would be the same
				// object and would be overwritten.
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hellonew";
				newtopic.category = 0;
				newtopic.displaytext = "\n\nWhat, can't you see I am busy?\n\n\n";
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				// new int[1] is a one-element array holding 0. It pairs by index with the single
				// tag "job", and the job topic below also has category 0.
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);
						
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hello";
				newtopic.category = 0;
				newtopic.displaytext = "\n\nWhat now?\n\n\n\n";
				
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);
	
				newtopic = new NPCclass.topic();
				newtopic.topictag = "job";
				newtopic.category = 0;
				newtopic.displaytext = "I am trying to get some grub on the plates of all these outlaws. I hate this job. I want to work for Daklos again. But he thinks I was involved in his arrest...";
				// The category list runs parallel to the tag list. "Daklos" at index 0 gets 3, the
				// same category the Daklos topic is given a few lines down.
				newtopic.flowon_topic_tags =  create_list( new string[]{"Daklos" } );
				newtopic.flowon_topic_category = create_intlist(new int[]{3});
				
				theNPC.topics.Add(newtopic);
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "Daklos";
				newtopic.category = 3;
				newtopic.displaytext = "<He sighs>\n\nRuns the pub in the river city now.\n\n";
				
				// Topics that lead nowhere get empty lists, not null.
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
								
				theNPC.topics.Add(newtopic);
					
				newtopic = new NPCclass.topic();
				// No topic of this NPC lists "Heryt" as a flow-on tag.
				newtopic.topictag = "Heryt";
				newtopic.category = 3;
				newtopic.displaytext = "\n<He just stirs vigorously as he gives you a stare>\n\n";
								
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);
				
				// Both fallback texts end with a space, leaving room for a following word.
				theNPC.dontknow_topic_text = "\nNo interest in ";
				theNPC.dontknow_person_text = "\nWhat's so special about ";					
				
				// The quest and trainer lists are set to empty lists explicitly, so this NPC has
				// no quest hooks and no training entries.
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
				
				// Every builder in this file uses -1 here except the one for Edwin Coaleye, which
				// uses 14.
				theNPC.leader_for_a_guild = -1;
	
			return theNPC;
		
		}

		/// <summary>
		/// Topics are built in two ways here. The greeting and job topics use the short
		/// constructor, and the rest are filled in field by field.
		/// </summary>
		public NPCclass give_map94_NPC14 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Edwin Coaleye";
				theNPC.appearance_if_never_spoken_to = "an assassin";
				theNPC.NPCpicid = 14;
				theNPC.happinessdisplayed = 2;
				theNPC.following_which_leader = 4;
				
				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				// The short constructor takes the tag, the category, a flag and then the text. In
				// this file the flag is true on every hello and hellonew topic and false on every
				// other constructor-built topic.
				theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "Oh look who is back!\n\n<He pats you on the back, the assassin's version of the 'I carry no sword' handshake gesture. Essentially says 'see, you are still alive!>") );
				theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nHow are things? Anything I can help you with?\n\n") );
				// Trailing arguments come in tag/category pairs that set flow-ons. Here
				// "assassins" goes with 2, the same category the assassins topic below is given.
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I resolve unacceptable instances of health or wealth.\n\n<You become uneasy as he eyeballs the more interesting pieces of equipment you have, then he chuckles.>","assassins",2) );
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "assassins";
				newtopic.category = 2;
				// This topic sets no flow-on lists, so it keeps whatever the parameterless
				// constructor leaves in them.
				newtopic.displaytext = "You have proven your worth, if anyone of you are assassin material, just let me know.\n\n<click GUILD below for more info>";
				theNPC.topics.Add(newtopic);
								
				
				// No topic of this NPC lists "Heryt" as a flow-on tag.
				newtopic = new NPCclass.topic();
				newtopic.topictag = "Heryt";
				newtopic.category = 3;
				newtopic.displaytext = "\nMy beloved brother.  Since he sent you after me I must still owe him some money I guess.\n\n";
								
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);
				
				theNPC.dontknow_topic_text = "\nNo interest in ";
				theNPC.dontknow_person_text = "\nWhat's so special about ";					
				
				// Each trainerstats entry takes an id followed by a flag and two numbers. Eleven
				// entries are added here. The only other trainer list in this file has a single
				// entry.
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();			
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(10, false, 70, 34));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(11, false, 75, 30));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(13, false, 75, 60));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(14, false, 60, 100));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(23, false, 80, 60));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(24, false, 70, 50));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(30, false, 70, 70));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(38, false, 50, 140));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(39, false, 99, 50));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(42, false, 80, 116));
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(45, false, 70, 90));	
				
				// This is the one builder in this file with a leader_for_a_guild value other than
				// -1.
				theNPC.leader_for_a_guild = 14;
	
			return theNPC;
		
		}		
		
		
		
		/// <summary>
		/// Sets up an enhancer rather than a shop or trainer. enhance_specs holds three
		/// enhancements, and the talk topics all lead toward "deadlier".
		/// </summary>
		public NPCclass give_map94_NPC15 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Saldyan";
				theNPC.appearance_if_never_spoken_to = "a gnome";
				theNPC.NPCpicid = 319;
				theNPC.happinessdisplayed = 2;
				theNPC.following_which_leader = 7;

				// enhance_specs is filled in completely before any topics are added. Its picid of
				// 17 is separate from the NPC's own picture id of 319.
				theNPC.enhance_specs = new NPCclass.enhancerstats();
				
				theNPC.enhance_specs.enhancing_active = true;
				theNPC.enhance_specs.picid = 17;
				theNPC.enhance_specs.displayname = "SALDYAN'S SALVATIONS";
				theNPC.enhance_specs.description = "THIS GNOME IS COMING UP WITH SOME SERIOUS POISONS...";
		
		theNPC.enhance_specs.enhancements = new System.Collections.Generic.List<NPCclass.enhancement>();
		
		// Each enhancement takes a name, a mix of numbers, a target text and a list of effect
		// strings. The three entries grow larger from first to last. For example, the seventh
		// argument goes 500000, 1800000, 4200000 and the tenth goes 70, 130, 400.
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("FROM THE NASTY ARRAY", 4, "all weapons no offhand", 0, 7, -1, 500000,
		0,2, 70,0,0, create_list(new string[]{"poison@10@10"})
		)); 
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("THE RARER STUFF", 3, "all weapons no offhand", 0, 11, -1, 1800000,
		0,2, 130,0,0, create_list(new string[]{"poison@17@17"})
		)); 
		theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("OUT OF THIS WORLD", 3, "all weapons no offhand", 0, 15, -1, 4200000,
		0,6,400,0,0, create_list(new string[]{"poison@26@26"})
		)); 

				// Each greeting leads on to "deadlier" with category 0. That matches the deadlier
				// topic added three lines below.
				theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nOh hello.  Some nice weapons you have there. A shame they are not deadlier...\n\n", "deadlier",0) );
				theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nStill not the deadliest weapons they can be?\n\n<he shakes his head>", "deadlier",0) );
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "Heryt and the assassins brought me here, they wanted the POISONEST weapons that can be crafted. I told him the price, we both laughed, then I came here.", "deadlier",0) );
				// With no trailing tag/category pair, this topic leads nowhere further.
				theNPC.topics.Add(new NPCclass.topic("deadlier", 0, false, "I craft magical miniture devices to attach to your weapons that create and apply a mix of nicotine, digoxin and batrachotoxin. Sounds expensive? It bloody is. But also makes handling the weapon a TINY bit more difficult.") );
				
				// No topic of this NPC lists "Heryt" as a flow-on tag.
				newtopic = new NPCclass.topic();
				newtopic.topictag = "Heryt";
				newtopic.category = 3;
				newtopic.displaytext = "\n\nHe asked for my services personally. Can't say no to that, can you.\n\n\n";
								
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);
				
				// The two fallback texts are identical, so the reply is the same whether the
				// unknown word is filed as a topic or a person.
				theNPC.dontknow_topic_text = "\nNever cared about ";
				theNPC.dontknow_person_text = "\nNever cared about ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
			
				theNPC.leader_for_a_guild = -1;
				
			return theNPC;
		
		}
		
		
		
		
		/// <summary>
		/// Builds the NPC field by field. Its topics branch out: job leads to "jokes" and
		/// "Saldyan", and Heryt leads to "crazy".
		/// </summary>
		public NPCclass give_map94_NPC16 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Jake";
				theNPC.appearance_if_never_spoken_to = "a peaceful zombie";
				theNPC.NPCpicid = 225;
				theNPC.happinessdisplayed = 1;
				theNPC.following_which_leader = 4;
				
				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hellonew";
				newtopic.category = 0;
				newtopic.displaytext = "\n\n<The zombie looks at you cautiously>\n\n\n";
				
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				// The single 0 here pairs with "job", which is a category-0 topic.
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hello";
				newtopic.category = 0;
				newtopic.displaytext = "\n\n<The zombie looks at you cautiously>\n\n\n";				
				
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "job";
				newtopic.category = 0;
				newtopic.displaytext = "I just hang around.\n\n<You stare at the flesh hanging off him>\n\nVery funny. As if these guys here don't give me a hard time already with their jokes. Except Saldyan, he is nice.";
													
				
				
				// Two tags and two categories, matched index by index. "jokes" takes 0 and
				// "Saldyan" takes 3, each matching the category its own topic is given below.
				newtopic.flowon_topic_tags =  create_list( new string[]{"jokes", "Saldyan" } );
				newtopic.flowon_topic_category = create_intlist(new int[]{0, 3});
				
				
				
				theNPC.topics.Add(newtopic);
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "Saldyan";
				newtopic.category = 3;
				// A leaf topic. Its empty flow-on lists end this branch.
				newtopic.displaytext = "\nThe gnome experimenting with fancy poisons and machinery.  If I weren't dead already, I would be quite afraid of his contraptions.\n\n";
				
				
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);
								
				newtopic = new NPCclass.topic();
				// No topic of this NPC leads to "Daklos".
				newtopic.topictag = "Daklos";
				newtopic.category = 3;
				newtopic.displaytext = "\nHe is off to his new pub in the river city.  Happy for him.\n\n";
				
				
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);						
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "Heryt";
				newtopic.category = 3;
				newtopic.displaytext = "\nBoss of all the thieves and outlaws here. Find him in a room in the pub.\n\nHe even imprisoned the crazy guy you know...\n";
												
				// "crazy" goes with 0, matching the crazy topic added below.
				newtopic.flowon_topic_tags =  create_list( new string[]{"crazy" } );
				newtopic.flowon_topic_category = create_intlist(new int[]{0});
				
				theNPC.topics.Add(newtopic);						
								
				
				// No topic of this NPC lists "nephew" as a flow-on tag.
				newtopic = new NPCclass.topic();
				newtopic.topictag = "nephew";
				newtopic.category = 0;
				newtopic.displaytext = "\nDaklos' nephew? Bertelis the scout. Great guy. Knows a lot of off-limit places. Haven't seen him, I think he got lost on some dangerous expedition.\n\n";
				
				
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);						
								
				newtopic = new NPCclass.topic();
				newtopic.topictag = "crazy";
				newtopic.category = 0;
				newtopic.displaytext = "\nHas a special walled-in cell in the north with no windows. Talks about the end of the world and stuff. Even told me I died once, as if that is some important statistic I didn't know already.\n";
				
				
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);							
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "jokes";
				newtopic.category = 0;
				// A leaf topic that is reached only through the job topic's first flow-on.
				newtopic.displaytext = "\nThey tell jokes to see if I laugh my head off. Like 'why can't you trust a zombie?' - 'Because they are rotten through and through'.  Quite disrespectful.\n";
				
				
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);							

				theNPC.dontknow_topic_text = "\nNo interest in ";
				theNPC.dontknow_person_text = "\nWhat's so special about ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
			
				theNPC.leader_for_a_guild = -1;
	
			return theNPC;
		
		}
		
		/// <summary>
		/// Configures a carving shop. shop_specs holds the prices, stock settings, messages and one
		/// item variant. The topics lead from job to items and then to trinket, with a side branch
		/// through assassins.
		/// </summary>
		public NPCclass give_map94_NPC19 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Biltog";
				theNPC.appearance_if_never_spoken_to = "a happy busy man";
				theNPC.NPCpicid = 267;
				theNPC.happinessdisplayed = 3;
				theNPC.following_which_leader = 4;

				theNPC.shop_specs = new NPCclass.shopstats();
				
				theNPC.shop_specs.shop_active = true;
				// The shop reuses this NPC's own picture id, 267.
				theNPC.shop_specs.picid = theNPC.NPCpicid;		
				// only_carve is set on this shop and not on the other shop in this file.
				theNPC.shop_specs.only_carve = true;		
				
				theNPC.shop_specs.alignment = "all" ;
				theNPC.shop_specs.displayname = "Biltog's carvings";
				theNPC.shop_specs.description = "This man carves and etches names into items for vain customers.";

				theNPC.shop_specs.time_for_one_item_to_disappear = 800;
				// The stock size is 1, and the shop has a single item variant.
				theNPC.shop_specs.size_of_shopstock = 1;
				// The sale, buy, junk, premium, unid, cursed and identify price levels are all set
				// here as plain numbers.
				theNPC.shop_specs.general_sale_pricelevel = 1035;
				theNPC.shop_specs.general_buy_pricelevel = 23;
				theNPC.shop_specs.junk_buy_pricelevel = 15;
				theNPC.shop_specs.premium_buy_pricelevel = 55;
				// The not-junk classes, premium conditions, premium prefixes and suffixes, and
				// id-able classes are all empty lists rather than null.
				theNPC.shop_specs.notjunk_itemclasses = create_list( new string[0] );
				
				
				theNPC.shop_specs.premium_conditions = create_list( new string[0] );
				theNPC.shop_specs.premium_prefix = create_list( new string[0] );
				theNPC.shop_specs.premium_suffix = create_list( new string[0] );
				// Each shop message is a fixed string, shown exactly as written.
				theNPC.shop_specs.message_out_of_money =  "\nI am sorry, you lack the cash."  ;
				theNPC.shop_specs.message_thankyou_for_purchase =  "\nI am sure you will like it!\n";
				theNPC.shop_specs.message_when_identifying =  "This is interesting, have a look now."  ;
				theNPC.shop_specs.message_accepting_sale_to_him =  "\nYeah I may as well.\n\n";
				theNPC.shop_specs.unid_pricelevel = 20;
				theNPC.shop_specs.cursed_pricelevel =  3;
				theNPC.shop_specs.to_id_pricelevel = 5;  
				theNPC.shop_specs.id_able_itemclasses = create_list( new string[0] ); 
		
						
		// itemvariants starts as an empty list and then gets one Lootclass entry.
		theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass>();
			
		// The single variant takes a number, five strings, another string and three numbers: 125,
		// 300 and 100.
		theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "melee weapons", "any", "random", "random", "random", "all",
		125,300, 100)); 


				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hellonew";
				newtopic.category = 0;
				newtopic.displaytext = "\n\nHail fellows, well met. You have some impressive equipment there, a shame it does not speak of its powers. I could engrave them if you wish?\n";				
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "hello";
				newtopic.category = 0;
				newtopic.displaytext = "\n\nWell met again, fellows.  Care to have your items engraved?\n\n";					
								
				newtopic.flowon_topic_tags =  create_list( new string[]{"job" } );
				newtopic.flowon_topic_category = create_intlist(new int[1]);
				
				theNPC.topics.Add(newtopic);				
				// The trailing pairs give two flow-ons, "assassins" with 2 and "items" with 0.
				// Both match the categories of the topics added below.
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I take the finest items that are the most priced possessions of my customers, and give them an engraving or etching. Usually a unique name for your favourite thing!","assassins",2,"items",0) );

				newtopic = new NPCclass.topic();
				newtopic.topictag = "Heryt";
				newtopic.category = 3;
				newtopic.displaytext = "\n\nGood customer. Had quite a few personal favourites engraved by me. As do many of the assassins here.\n\n";
								
								
				// Heryt also leads on to "assassins", so the assassins topic can be reached from
				// both job and Heryt.
				newtopic.flowon_topic_tags =  create_list( new string[]{"assassins" } );
				newtopic.flowon_topic_category = create_intlist(new int[]{2});
				
				theNPC.topics.Add(newtopic);								
				
				newtopic = new NPCclass.topic();
				newtopic.topictag = "assassins";
				newtopic.category = 2;
				newtopic.displaytext = "\n\nVery fond of their equipment usually.  So a lot of business for me, was my best decision ever to move my shop here.\n\n";
								
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);								
				// items leads on to trinket, the next step in the chain from job.
				newtopic = new NPCclass.topic();
				newtopic.topictag = "items";
				newtopic.category = 0;
				newtopic.displaytext = "Any item really.  My technique depends on the item of course, but let that be my worry not yours.\n\nOh, and if you ever find a rune trinket let me know.";
								
				newtopic.flowon_topic_tags =  create_list( new string[]{"trinket" } );
				newtopic.flowon_topic_category = create_intlist(new int[]{0});
				
				theNPC.topics.Add(newtopic);								
				
				
						// The last link of the job → items → trinket chain. It leads nowhere
						// further.
						newtopic = new NPCclass.topic();
				newtopic.topictag = "trinket";
				newtopic.category = 0;
				newtopic.displaytext = "Trinkets are some of the rarest things you may encounter.  Some hold runic symbols that are said to give great powers. I have tought myself how to carve those runes into blank ones.  But I don't know any working rune combinations.";
								
				newtopic.flowon_topic_tags =  create_list( new string[0] );
				newtopic.flowon_topic_category = create_intlist(new int[0]);
				
				theNPC.topics.Add(newtopic);								
				
				
				
				// Both fallback texts are identical and start with two line breaks.
				theNPC.dontknow_topic_text = "\n\nKnow next to nothing about ";
				theNPC.dontknow_person_text = "\n\nKnow next to nothing about ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
				
				theNPC.leader_for_a_guild = -1;
	
			return theNPC;
		
		}		
				
		
		
		/// <summary>
		/// Builds an insignia shop and one training entry. Its stock is described in
		/// insigniavariants, while itemvariants is given as an empty list.
		/// </summary>
		public NPCclass give_map94_NPC20 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Fortekhin";
				theNPC.appearance_if_never_spoken_to = "a rogue bard";
				theNPC.NPCpicid = 380;
				theNPC.happinessdisplayed = 2;
				theNPC.following_which_leader = 5;

				theNPC.shop_specs = new NPCclass.shopstats();
				
				theNPC.shop_specs.shop_active = true;
				theNPC.shop_specs.picid = theNPC.NPCpicid;				
				theNPC.shop_specs.alignment = "all" ;
				theNPC.shop_specs.displayname = "Stringers are Sinners";
				theNPC.shop_specs.description = "Hideous, quirky, but very effective ukuleles.";

				// Compared with the carving shop, this one has a shorter disappear time (450
				// against 800) and a much larger stock size (21 against 1).
				theNPC.shop_specs.time_for_one_item_to_disappear = 450;
				theNPC.shop_specs.size_of_shopstock = 21;
				theNPC.shop_specs.general_sale_pricelevel = 595;
				theNPC.shop_specs.general_buy_pricelevel = 48;
				theNPC.shop_specs.junk_buy_pricelevel = 10;
				theNPC.shop_specs.premium_buy_pricelevel = 60;
				// "insignia" is listed both as a not-junk class and as the only id-able class.
				theNPC.shop_specs.notjunk_itemclasses = create_list( new string[]{"insignia" } );
				
				
				theNPC.shop_specs.premium_conditions = create_list( new string[0] );
				theNPC.shop_specs.premium_prefix = create_list( new string[0] );
				theNPC.shop_specs.premium_suffix = create_list( new string[0] );
				theNPC.shop_specs.message_out_of_money =  "Clearly you do not appreciate what this item is..."  ;
				theNPC.shop_specs.message_thankyou_for_purchase =  "\nYou won't regret it.\n";
				theNPC.shop_specs.message_when_identifying =  "This is interesting, have a look now."  ;
				theNPC.shop_specs.message_accepting_sale_to_him =  "\nWell done.\n\n";
				theNPC.shop_specs.unid_pricelevel = 20;
				theNPC.shop_specs.cursed_pricelevel =  3;
				theNPC.shop_specs.to_id_pricelevel = 5;  
				theNPC.shop_specs.id_able_itemclasses = create_list( new string[]{"insignia"} ); 
				
						
		// Marks this shop as an insignia shop. The carving shop does not set this.
		theNPC.shop_specs.is_this_insignia_shop = true;
		
		// itemvariants is set to an empty list next to the insignia list, instead of being left
		// null.
		theNPC.shop_specs.itemvariants = new System.Collections.Generic.List<Lootclass>();
			
		theNPC.shop_specs.insigniavariants = new System.Collections.Generic.List<Insignialootclass>();
		// The first entry uses a shorter constructor with no leading number; the others start with
		// an extra 10 or 20. Each entry carries the class text "bard", a number and an array of
		// boost_wish items. A boost_wish takes either a number and a kind string, or five values
		// that add -1 or a skill id and two bounds.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(360, "bard", 20,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(80,"random",-1,8,13),new Insignialootclass.boost_wish(40,"any_med")}
		  )); 
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(80,"random",-1,4,9),new Insignialootclass.boost_wish(60,"any_small")}
		  )); 		  
		// A single any_small wish with 90, and 40 as the entry's own number.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10,360, "bard", 40,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(90,"any_small")}
		  )); 		 		  
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(90,"random",-1,4,9)}
		  )); 		 		 		  
		// From here on, each entry repeats the same skill id twice, once with 50 and once with
		// 100, and adds an any_small wish with 20. The skill id changes across these entries: 82,
		// 85, 94, 95, 95, 97.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",82,10,10),new Insignialootclass.boost_wish(100,"skill",82,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  )); 		
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",85,10,10),new Insignialootclass.boost_wish(100,"skill",85,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  )); 	
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",94,10,10),new Insignialootclass.boost_wish(100,"skill",94,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  )); 	  
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",95,10,10),new Insignialootclass.boost_wish(100,"skill",95,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  ));  
		// Its arguments are identical to the previous entry, so the list holds two equal variants.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",95,10,10),new Insignialootclass.boost_wish(100,"skill",95,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  ));  
		 theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(50,"skill",97,10,10),new Insignialootclass.boost_wish(100,"skill",97,10,10),new Insignialootclass.boost_wish(20,"any_small")}
		  ));  
		  
		// Only an any_small wish with 70, and 30 as the entry's own number.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 30,
		new Insignialootclass.boost_wish[]{ new Insignialootclass.boost_wish(70,"any_small")}
		  ));  
		  
		// The last variant passes an empty boost_wish array, so it carries no wishes at all.
		theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20,360, "bard", 10,
		new Insignialootclass.boost_wish[]{}
		  ));  		  
		

				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				// The greeting and job topics all lead to "ukulele", which is the final topic.
				theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nWhat a glorious day you chumps! Listen to this great 'lil piece of string. So proud of it, has some great powers to it. Need a good instrument yourself?\n\n", "ukulele",0) );
				theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nG'day again.\nNeed a crazy cool ukulele?\n\n", "ukulele",0) );
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI am a rogue turned bard.  Backstabbing folks is great as it is, but much safer if they are asleep until you hit them!  HARHARHAR ....", "ukulele",0) );
				theNPC.topics.Add(new NPCclass.topic("ukulele", 0, false, "\n\nThe best of all instruments.  Hideous, quirky, but very effective.\n\n") );
					
				
				theNPC.dontknow_topic_text = "\nCannot help you with ";
				theNPC.dontknow_person_text = "\nCannot help you with ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
				// A single trainer entry, built in the same four-value form as Edwin Coaleye's.
				theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(77, false, 70, 170));
				theNPC.leader_for_a_guild = -1;
				
			return theNPC;
		
		}		
		
		
		/// <summary>
		/// Builds a quest NPC. Its topics form one chain: hellonew or hello → foreseen → seal → it
		/// → both. A quest impact is attached to the seal tag.
		/// </summary>
		public NPCclass give_map95_NPC1 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Peter";
				theNPC.appearance_if_never_spoken_to = "an old soul";
				theNPC.NPCpicid = 71;
				theNPC.happinessdisplayed = 1;
				theNPC.following_which_leader = 0;
			
				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				// Both greetings have the same text and lead on to "foreseen".
				theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nYou have arrived, ghost whisperer. As it was foreseen.\n\n", "foreseen",0) );
				theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nYou have arrived, ghost whisperer. As it was foreseen.\n\n", "foreseen",0) );
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I am Peter, I used to be the caretaker of this forgotten temple. I was slain by the fire acolytes long ago, and I knew that would be my fate. But the story does not end there. It was foreseen that you would come.", "foreseen",0) );
				theNPC.topics.Add(new NPCclass.topic("foreseen", 0, false, "I know not the purpose of what was foreseen, but the legend says a ghost whisperer will come and speak to the slain caretaker. And the caretaker shall pass the seal and change the path.", "seal",0) );
				// Leads on to "it" with category 0.
				theNPC.topics.Add(new NPCclass.topic("seal", 0, false, "You cannot pass it. But I can. And did. The legend turned true.\n\nIt is done!", "it",0) );
				
				theNPC.topics.Add(new NPCclass.topic("it", 0, false, "The legend says that two things you need to do, of which this was one. The legend says something about Zomok's challenges being available if both are completed. But I don't know more.", "both",0) );
				// The end of the chain. This topic has no trailing tag/category pair.
				theNPC.topics.Add(new NPCclass.topic("both", 0, false, "\nAlas, I do not know what the second one is.  But it would be fair to say it would be very related to Zomok and dragons in general.\n\n") );
					
				
				theNPC.dontknow_topic_text = "\nI no longer deal with matters like ";
				theNPC.dontknow_person_text = "\nDon't know much about ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				 	  // The impact is keyed by the tag "seal", the same tag as the topic above,
				 	  // and passes true. Both impacts built later in this file pass false.
				 	  oneimpact = new NPCclass.quest_impact("seal", true);
				 	  // Quest 211 is both the quest that must be ungiven and the quest this impact
				 	  // starts. Going by the field names, once it has started, this requirement no
				 	  // longer holds.
				 	  oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[]{211});
				 	  oneimpact.quests_this_starts = create_intlist(new int[]{211});
				 	  // This text replaces the seal topic's own text. It differs only by the
				 	  // bracketed line in the middle.
				 	  oneimpact.overriding_text_to_show = "You cannot pass it. But I can.\n<He swiftly moves past you and after a while he comes back>\n\nIt is done!";
				
				
				      theNPC.quest_impacts_and_triggers.Add(oneimpact);
				 	 
				 	  
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
				theNPC.leader_for_a_guild = -1;
			return theNPC;
		
		}	

		/// <summary>
		/// Builds an escort NPC with two impacts: one keyed by "hellonew" and one keyed by "YES".
		/// </summary>
		public NPCclass give_map100_NPC1 () {
		
				theNPC = new NPCclass();
				theNPC.displayname = "Handreo";
				theNPC.appearance_if_never_spoken_to = "a scared man";
				theNPC.NPCpicid = 270;
				theNPC.happinessdisplayed = 1;
				theNPC.following_which_leader = 3;
			
				theNPC.topics = new System.Collections.Generic.List<NPCclass.topic>();
				// The two greetings and the job topic all lead to "YES".
				theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\nCan we go back now? This place gives me the creeps!\n\n\n", "YES",0) );
				theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nCan we go back now? This place gives me the creeps!\n\n\n", "YES",0) );
				theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nTo take you back, THEN I have my stressful normal job back. Can't wait.\n\nCan we go now?", "YES",0) );
				theNPC.topics.Add(new NPCclass.topic("YES", 0, false, "\n\n\nLet's go then.\n\n\n\n") );
					
				
				theNPC.dontknow_topic_text = "\nDon't care about ";
				theNPC.dontknow_person_text = "\nDon't care about ";					
				
				theNPC.quest_impacts_and_triggers = new System.Collections.Generic.List<NPCclass.quest_impact>();
						
				// Keyed by "hellonew". Quest 229 is both the requirement (completed but
				// unrewarded) and the quest this impact rewards. Going by the field names, the
				// reward applies only while it is still pending.
				oneimpact = new NPCclass.quest_impact("hellonew", false);
				oneimpact.quests_that_are_requirements_to_be_completed_but_unrewarded = create_intlist(new int[]{229});
				oneimpact.quests_this_rewards = create_intlist(new int[]{229});
				theNPC.quest_impacts_and_triggers.Add(oneimpact);

				      	 
				// Keyed by "YES", the tag every other topic leads to. This impact sets no quest
				// lists and only turns on a cinematic.
				oneimpact = new NPCclass.quest_impact("YES", false);
				
				oneimpact.triggers_cinematics = true;
				// The string here chooses which cinematic runs.
				oneimpact.cinematic_type = "escort back from horse island";
				theNPC.quest_impacts_and_triggers.Add(oneimpact);

				 	  
				theNPC.any_trainer_capabilities = new System.Collections.Generic.List<NPCclass.trainerstats>();
				theNPC.leader_for_a_guild = -1;
			return theNPC;
		
		}			
		
		
		/// <summary>
		/// Returns a new NPCclass with no fields set here, so its topics, lists and texts keep
		/// whatever the constructor gives them.
		/// </summary>
		public NPCclass give_mapXX_NPCx () {
		
				theNPC = new NPCclass();

			return theNPC;
		
		}								
}
