/*
 * Builds finished NPC definitions: a shapeless being that runs the dimtaker shop, the scrapyard
 * trader Brailo with and without his exotic shop, an altar with an arena, and three characters for
 * map 66. Each give_ method creates a new NPCclass in the shared field theNPC, fills it and
 * returns it, so the methods can be called in any order and each call yields its own object. Every
 * builder sets display data, a topic list whose follow-up tags link topics into conversation
 * chains, the unknown-subject texts, quest impacts, the trainer list and leader_for_a_guild.
 * Shops, an arena and quest triggers are added only where a character needs them.
 */
using System.Collections.Generic;

public partial class NPCContentAddon{
   /// <summary>
   /// Reassigned to a new NPCclass at the start of every builder, so after a call it points at the
   /// object just returned, and the next call replaces the reference rather than changing the
   /// earlier result.
   /// </summary>
   NPCclass theNPC;
   /// <summary>
   /// Scratch slot used only by give_map66_NPC3, which creates a new topic in it before filling
   /// each one, so the topics added to the list are separate instances.
   /// </summary>
   NPCclass.topic newtopic;
   /// <summary>
   /// Scratch slot for quest impacts, created anew before each fill and Add, so entries in an
   /// impact list do not alias one another even though the field is reused.
   /// </summary>
   NPCclass.quest_impact oneimpact;

   /// <summary>
   /// give_map31_NPC1 takes its arena_specs from give_map31_arena1 on this instance, asking again
   /// on every call instead of keeping a stored result.
   /// </summary>
   NPCArenaAddon NPCarenacontent = new NPCArenaAddon();
   NPCBookstoreAddon NPCbookstorecontent = new NPCBookstoreAddon();

   /// <summary>
   /// Shapeless being whose shop is flagged as the dimtaker; its talk explains that items handed to
   /// it reach other parties' worlds.
   /// </summary>
   public NPCclass give_dimtaker_NPC()
    {


     theNPC = new NPCclass();

      theNPC.displayname = "a shapeless being";
      theNPC.appearance_if_never_spoken_to = "a shapeless being";
      // Picture 112 is copied into the shop below and is also used by give_map66_NPC2, which has
      // the same display name.
      theNPC.NPCpicid = 112;
      theNPC.happinessdisplayed = 1;
      theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive









// shop
      theNPC.shop_specs = new NPCclass.shopstats();
       // The shop is active and flagged is_this_dimtaker. give_dimtrader_NPC builds a shop with
       // the same price levels, messages and item variant but different display texts, and sets
       // is_this_dimtrader instead, so the flag is what tells the two roles apart.
       theNPC.shop_specs.shop_active = true;
       theNPC.shop_specs.is_this_dimtaker = true;

       // The picture id is copied as a value at this point, so a later change to NPCpicid would
       // not reach the shop.
       theNPC.shop_specs.picid = theNPC.NPCpicid;
       theNPC.shop_specs.alignment = "all";
      theNPC.shop_specs.displayname = "A shapeless being offering to drop items into other parties' worlds";
      theNPC.shop_specs.description = "A shapeless being.";
      theNPC.shop_specs.time_for_one_item_to_disappear = 999999;
      theNPC.shop_specs.size_of_shopstock = 8;
      // Sale level 100 against buy levels of 10 for general, junk and premium goods; the dimtrader
      // shop repeats these four values.
      theNPC.shop_specs.general_sale_pricelevel = 100;
      theNPC.shop_specs.general_buy_pricelevel = 10;
      theNPC.shop_specs.junk_buy_pricelevel = 10;
      theNPC.shop_specs.premium_buy_pricelevel = 10;


      theNPC.shop_specs.notjunk_itemclasses = create_list();
      theNPC.shop_specs.premium_conditions = create_list();
      theNPC.shop_specs.premium_prefix = create_list();
      theNPC.shop_specs.premium_suffix = create_list();
      theNPC.shop_specs.message_out_of_money = "I was told I will be paid a fair price!";
      theNPC.shop_specs.message_thankyou_for_purchase = "\nGreat, great!\n";
      theNPC.shop_specs.message_when_identifying = "Interesting thing, have a look.";
      theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";

// Identification-related levels: 19 for unidentified goods, 6 for cursed goods and 6 for
// identifying, again matched by the dimtrader shop.
theNPC.shop_specs.unid_pricelevel = 19;
 theNPC.shop_specs.cursed_pricelevel = 6;
 theNPC.shop_specs.to_id_pricelevel = 6;
 theNPC.shop_specs.id_able_itemclasses = create_list();

      // The stock gets one Lootclass variant, built with the same arguments as the one in
      // give_dimtrader_NPC.
      theNPC.shop_specs.itemvariants = new List<Lootclass>();


      theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "2h axe",
                               "any", "good nonblank nonornate", "random", "random", "all", 3325,33300,20));



      // Topics here use the short constructor. Set against the field-by-field topics in
      // give_map66_NPC3, the arguments read as tag, category, a flag that is true in this class
      // only for hellonew and hello, display text, and a follow-up tag naming another topic in the
      // list with a category of 0.
      theNPC.topics = new List<NPCclass.topic>();


       // Both greetings show the same text and lead to again, so new and returning visitors enter
       // one chain: again, others, drop, trader, inter, some, where some names no follow-up and
       // the chain stops.
       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true, "\nSentient approach. Again. Welcome. !.\n\n" , "again",0));
       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true, "\nSentient approach. Again. Welcome. !.\n\n" , "again",0));

       // job skips again and joins the chain at others.
       theNPC.topics.Add(new NPCclass.topic("job" , 0, false, "\nJob? Purpose. Collect power. Deliver. To others.\n\n\n", "others",0));

       theNPC.topics.Add(new NPCclass.topic("again" , 0, false,
                                                                       "\nLinking. Each dimension. Adventurers. Approach me.\nLike you. But different. Yet similar. Give items. I drop. To others.\n\n", "others",0));
 theNPC.topics.Add(new NPCclass.topic("others" , 0, false,
                                                                       "\nItems given. To me. And power. I drop. Trader gives to others. Like you. Different dimension.\n\n", "drop",0));

 theNPC.topics.Add(new NPCclass.topic("drop" , 0, false,
                                                                       "\nItems useful. To your others. When young. Can't sense me then. I drop on pile instead. Trader finds. Sells to your others.\n\n", "trader",0));

 theNPC.topics.Add(new NPCclass.topic("trader" , 0, false,
                                                                       "\nYou item. Give. I power. Take. I drop item. Trader sells to you. Or your others. Inter-dimensional.\n\n", "inter",0));

 // inter states the trade in plain terms: the item costs talent points and other savegames can buy
 // it from a trader in the icy outlaw camp.
 theNPC.topics.Add(new NPCclass.topic("inter" , 0, false,
                                                                       "<After listening to it some more you understand that if you give an item to this being, at the cost of some talent points, it will pass the item through the dimensions for any other savegame/party to buy it off an unsuspected trader in the icy outlaw camp.",
                                                                       "some",0));


 // Five-argument form with no follow-up tag, which ends the chain. The cost rule in the text (one
 // talent point, more with the obsessed dwarf feat) is only shown to the player; this method does
 // not compute it.
 theNPC.topics.Add(new NPCclass.topic("some" , 0, false,
                                                                       "\n<Unless you have players with the 'obsessed dwarf' birth feat, the cost is 1 talent point.  If you do, it is more!>\n\n"));




 // Category 3 topic that give_map66_NPC2 and the assassin also define, each with its own text. No
 // topic in this list names it as a follow-up.
 theNPC.topics.Add(new NPCclass.topic("NESZATILAANOS" , 3, false,
                                                                       "\nPrior to diversion. Related but link compromised.\n\n"));

       // The topic and person variants are the same string, ending mid-phrase with a trailing
       // space.
       theNPC.dontknow_topic_text = "\nKnowledge reference empty. Characterise ";
       theNPC.dontknow_person_text = "\nKnowledge reference empty. Characterise ";



      // No quest impacts or trainer abilities: both fields get new lists rather than being left
      // null. leader_for_a_guild is -1 here as in every builder in this class.
      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }



   /// <summary>
   /// Brailo with his exotic-item shop. give_untriggered_dimtrader_NPC has the same display name
   /// and picture but no shop.
   /// </summary>
   public NPCclass give_dimtrader_NPC()
    {


     theNPC = new NPCclass();

      theNPC.displayname = "Brailo";
      theNPC.appearance_if_never_spoken_to = "a simple merchant";
      theNPC.NPCpicid = 267;
      theNPC.happinessdisplayed = 1;
      theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive





// shop
      theNPC.shop_specs = new NPCclass.shopstats();
       theNPC.shop_specs.shop_active = true;

       // is_this_dimtrader is set where the dimtaker sets is_this_dimtaker. Apart from the display
       // name and description, the shop values below match the dimtaker's value for value.
       theNPC.shop_specs.is_this_dimtrader = true;

       theNPC.shop_specs.picid = theNPC.NPCpicid;
       theNPC.shop_specs.alignment = "all";
      theNPC.shop_specs.displayname = "A scared scrapyard merchant";
      theNPC.shop_specs.description = "A low class scrapyard merchant that looks somewhat shaken.";
      theNPC.shop_specs.time_for_one_item_to_disappear = 999999;
      theNPC.shop_specs.size_of_shopstock = 8;
      theNPC.shop_specs.general_sale_pricelevel = 100;
      theNPC.shop_specs.general_buy_pricelevel = 10;
      theNPC.shop_specs.junk_buy_pricelevel = 10;
      theNPC.shop_specs.premium_buy_pricelevel = 10;


      theNPC.shop_specs.notjunk_itemclasses = create_list();
      theNPC.shop_specs.premium_conditions = create_list();
      theNPC.shop_specs.premium_prefix = create_list();
      theNPC.shop_specs.premium_suffix = create_list();
      theNPC.shop_specs.message_out_of_money = "I was told I will be paid a fair price!";
      theNPC.shop_specs.message_thankyou_for_purchase = "\nGreat, great!\n";
      theNPC.shop_specs.message_when_identifying = "Interesting thing, have a look.";
      theNPC.shop_specs.message_accepting_sale_to_him = "\nHere is your gold.\n\n";

theNPC.shop_specs.unid_pricelevel = 19;
 theNPC.shop_specs.cursed_pricelevel = 6;
 theNPC.shop_specs.to_id_pricelevel = 6;
 theNPC.shop_specs.id_able_itemclasses = create_list();

      theNPC.shop_specs.itemvariants = new List<Lootclass>();


      theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "2h axe",
                               "any", "good nonblank nonornate", "random", "random", "all", 3325,33300,20));



      theNPC.topics = new List<NPCclass.topic>();


       // A first meeting opens with shock and a repeat visit with exotic. job and shock also lead
       // to exotic, exotic leads to he, and he has no follow-up, so every path in this
       // conversation ends at he.
       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true, "\n\n<A small hunched man walks over to you and screams in shock as he scans you all.>\n\n\n" , "shock",0));
       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true, "\n\n<He still looks shaken to see you each time>\n\nYes, you want to see if there is more exotic stuff?\n" , "exotic",0));



       theNPC.topics.Add(new NPCclass.topic("job" , 0, false, "I just buy and sell scrap. Not many people interested in that.\n\nAnd then of course there is this task I have been given in my dreams, to hide the exotic items that appear in my yard until you come along one day...", "exotic",0));
       theNPC.topics.Add(new NPCclass.topic("shock" , 0, false,
                                                                       "<he mutters as if he has practiced not to forget this sentence>\n\nI will find exotic items in my yard. I will not give them away. No, I won't. Until THE adventurers come along one day, and pay me a fair price for it.",
                                                                       "exotic",0));
       theNPC.topics.Add(new NPCclass.topic("exotic" , 0, false, "Some neat stuff.  Not allowed to show them to anyone, not allowed to sell them. Until you come along one day to pay a fair price for it, he said.", "he",0));
       theNPC.topics.Add(new NPCclass.topic("he" , 0, false, "Not sure if it's a he.  Or she.  Come to think of it, never found a better example of why you would call something 'it'. Haunts me in my dreams."));



       // Grunt text ending mid-sentence with a trailing space, shared by topics and persons. The
       // untriggered variant uses the same string.
       theNPC.dontknow_topic_text = "\n<He just grunts as you mention ";
       theNPC.dontknow_person_text = "\n<He just grunts as you mention ";



      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }



   /// <summary>
   /// Same name and picture 267 as give_dimtrader_NPC, but a different appearance text and no
   /// shop_specs assignment.
   /// </summary>
   public NPCclass give_untriggered_dimtrader_NPC()
    {


     theNPC = new NPCclass();

      theNPC.displayname = "Brailo";
      theNPC.appearance_if_never_spoken_to = "a simple scrapyard trader";

      theNPC.NPCpicid = 267;
      theNPC.happinessdisplayed = 1;
      theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive




      theNPC.topics = new List<NPCclass.topic>();



       // All three other topics lead to scrap, and scrap has no follow-up, so this conversation
       // never reaches the exotic-item talk of the shop version.
       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true, "\n\nWhat do you want?\n\n\n" , "scrap",0));
       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true, "\n\nWhat do you want?\n\n\n" , "scrap",0));

       theNPC.topics.Add(new NPCclass.topic("job" , 0, false, "I just buy and sell scrap. Not many people interested in that.\n\n", "scrap",0));

       theNPC.topics.Add(new NPCclass.topic("scrap" , 0, false,
                                                                       "No you don't want any. Don't mock me.\n\nI make a modest living selling what you consider garbage. Leave me be."));


       theNPC.dontknow_topic_text = "\n<He just grunts as you mention ";
       theNPC.dontknow_person_text = "\n<He just grunts as you mention ";



      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }


/// <summary>
/// Altar on map 31. Its arena comes from NPCarenacontent, and its three topics all show the same
/// text with no follow-ups.
/// </summary>
public NPCclass give_map31_NPC1()
    {
      theNPC = new NPCclass();

       theNPC.displayname = "Altar of Zomok";
       theNPC.appearance_if_never_spoken_to = "an altar dedicated to Zomok";

       theNPC.NPCpicid = 305;
       theNPC.happinessdisplayed = 5;
       // following_which_leader is 0 here. Every other builder in this class uses 6.
       theNPC.following_which_leader = 0;

       theNPC.arena_specs = NPCarenacontent.give_map31_arena1();

       // shopstats and enhancerstats objects are created with no fields set, unlike the dimension
       // shops, which set shop_active and pricing.
       theNPC.shop_specs = new NPCclass.shopstats();
       theNPC.enhance_specs = new NPCclass.enhancerstats();


      theNPC.topics = new List<NPCclass.topic>();

       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true,  "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of ... curious amusement.  It seems to wait for you to choose your challenge.>\n\n" ));

       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true,  "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of ... curious amusement.  It seems to wait for you to choose your challenge.>\n\n" ));

       theNPC.topics.Add(new NPCclass.topic("job" , 0, false,  "\n<This altar feels ... alive. It is not a friendly feeling it radiates, rather one of ... curious amusement.  It seems to wait for you to choose your challenge.>\n\n" ));

       theNPC.dontknow_topic_text = "\n<The altar does not react when you mention ";
       theNPC.dontknow_person_text = "\n<The altar does not react when you mention ";





      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }



   /// <summary>
   /// Guard on map 66 with three fixed topics, no follow-ups, no quest impacts and no shop.
   /// Greetings and job differ only in their text.
   /// </summary>
   public NPCclass give_map66_NPC1()
    {
      theNPC = new NPCclass();

       theNPC.displayname = "chaos guard";
       theNPC.appearance_if_never_spoken_to = "a fierce chaotic creature, guarding";
       theNPC.NPCpicid = 111;
       theNPC.happinessdisplayed = 0;
       theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive



      theNPC.topics = new List<NPCclass.topic>();

       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true,   "\n\n<the creature seems to smile eerily.>\n\nYOU STAY.\n\n" ));

       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true,   "\n\n<the creature seems to smile eerily.>\n\nYOU STAY.\n\n" ));

       theNPC.topics.Add(new NPCclass.topic("job" , 0, false,   "\n\n<The creature just smiles eerily>\n\n\n" ));

       theNPC.dontknow_topic_text = "\n<The creature just smiles eerily as you mention ";
       theNPC.dontknow_person_text = "\n<The creature just smiles eerily as you mention ";



      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }


/// <summary>
/// Shares its display name and picture 112 with the dimtaker being. On map 66 its talk teaches the
/// party to link, and its quest impacts tie that talk to quest 61.
/// </summary>
public NPCclass give_map66_NPC2()
    {
      theNPC = new NPCclass();

       theNPC.displayname = "a shapeless being";
       theNPC.appearance_if_never_spoken_to = "a shapeless being";
       theNPC.NPCpicid = 112;
       theNPC.happinessdisplayed = 1;
       theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive




      theNPC.topics = new List<NPCclass.topic>();


       // Greetings lead to sentient, then teach, forget, focus, link and thanks. job enters the
       // chain at teach, and thanks ends it.
       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true,   "\nApproach not right.\n\nSentient direct connect?\n\n" , "sentient",0));
       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true,   "\nApproach not right.\n\nSentient direct connect?\n\n" , "sentient",0));

       theNPC.topics.Add(new NPCclass.topic("job" , 0, false,   "\nJob? Purpose. Transcend. Learn. Teach.\n\nTeach?\n\n" , "teach",0));
       theNPC.topics.Add(new NPCclass.topic("sentient" , 0, false,   "\nLinking. Approach wrong. Learn. Teach.\n\nTeach?\n\n" , "teach",0));
       theNPC.topics.Add(new NPCclass.topic("teach" , 0, false,   "\nNot see your own kind. Visual is wrong metric. Deprioritise visual.\n\n" , "forget",0));
       theNPC.topics.Add(new NPCclass.topic("forget" , 0, false,   "\n<You try to blend out what is visually around you>\n\nGood. Focus on the presences. You six are distinct.\n\n" , "focus",0));
       theNPC.topics.Add(new NPCclass.topic("focus" , 0, false,   "\n<You start to sense each other now, from a few tiles distance>\n\nGood. Perception fixed. Link?\n\n" , "link",0));
       theNPC.topics.Add(new NPCclass.topic("link" , 0, false,   "\n<You become aware that you felt like ONE entity not because you shared one conscience, but because you communicated telepatically.>\n\n" , "thanks",0));
       theNPC.topics.Add(new NPCclass.topic("thanks" , 0, false,   "\nMany more like you present.\n\nLink with them.\n\n"));
       theNPC.topics.Add(new NPCclass.topic("NESZATILAANOS" , 3, false,   "\nPrior to diversion. Related but link compromised.\n\n"));



       theNPC.dontknow_topic_text = "\nKnowledge reference empty. Characterise ";
       theNPC.dontknow_person_text = "\nKnowledge reference empty. Characterise ";



      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

       // On hellonew, when quest 61 has not been given, this impact starts 61 and sets an
       // overriding text. The requirement and the effect both name quest 61.
       oneimpact = new NPCclass.quest_impact("hellonew", false);
       oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(61);
       oneimpact.quests_this_starts= create_intlist(61);
       oneimpact.overriding_text_to_show = "\nCode oddity. Quest #61 opened manually. Please tell the dev.\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);


       // This impact and the five after it cover hello, sentient, teach, forget, focus and link.
       // All six require quest 61 to be rewarded and give those topics the same overriding line.
       // hellonew is covered only by the impact above.
       oneimpact = new NPCclass.quest_impact("hello", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("sentient", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("teach", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("forget", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("focus", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("link", false);
       oneimpact.quests_that_are_requirements_to_be_rewarded = create_intlist(61);
       oneimpact.overriding_text_to_show = "\nLinking now appropriate.\n\nUtilised to expand links?\n\n\n";
       theNPC.quest_impacts_and_triggers.Add(oneimpact);






       // A second impact on link, with no overriding text. It requires quest 61 to be unrewarded,
       // rewards it, and sets must_retrigger_mapentry_tilechanges. The earlier link impact
       // requires 61 to be rewarded, so the two are keyed to opposite states of the same quest.
       oneimpact = new NPCclass.quest_impact("link", false);
       oneimpact.quests_that_are_requirements_to_be_UNrewarded = create_intlist(61);
       oneimpact.quests_this_rewards = create_intlist(61);
       oneimpact.must_retrigger_mapentry_tilechanges = true;
       theNPC.quest_impacts_and_triggers.Add(oneimpact);




       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;

       return theNPC;
   }




    /// <summary>
    /// Assassin's soul on map 66. Its topics are filled field by field so that one topic can carry
    /// several follow-up tags, each paired by position with an entry in flowon_topic_category.
    /// </summary>
    public NPCclass give_map66_NPC3()
    {


     theNPC = new NPCclass();

      theNPC.displayname = "assassin's soul";
      theNPC.appearance_if_never_spoken_to = "a soul";
      theNPC.NPCpicid = 71;
      theNPC.happinessdisplayed = 0;
      theNPC.following_which_leader = 6; // so it does not coalesce in one party when others arrive







      theNPC.topics = new List<NPCclass.topic>();

       // Both greetings lead to loop, loop leads to job, and job leads to calming, where the story
       // branches.
       theNPC.topics.Add(new NPCclass.topic("hellonew" , 0, true, "\nHah, newcomers! Welcome to the endless loop of the end of your life.\n\n" , "loop",0));
       theNPC.topics.Add(new NPCclass.topic("hello" , 0, true, "\n\nHow's eternity working out for ya so far?\n\n\n" , "loop",0));


      newtopic = new NPCclass.topic();

      newtopic.topictag = "job";
      newtopic.category = 0;
      newtopic.displaytext = "\nNot much business anymore... used to be an assassin. Was very good at killing, very bad at calming the waters after.\n\n";
      newtopic.flowon_topic_tags = create_list("calming");
      newtopic.flowon_topic_category = create_intlist(0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "loop";
      newtopic.category = 0;
      newtopic.displaytext = "\nThat is about as metaphorical as you will ever hear me speak. We can't leave. We can't die. See you tomorrow for the same.\n\n";
      newtopic.flowon_topic_tags =create_list("job");
      newtopic.flowon_topic_category = create_intlist(0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "calming";
      newtopic.category = 0;
      newtopic.displaytext = "I was employed by the slave traders to get rid of the head of the merchant's council of Tartessos. Unfortunately they were about to spend enough money to track me down.\n\n";
      // Three follow-ups with categories 2, 0 and 0 by position. slave traders gets 2, matching
      // the category of its own topic below, and council and track get 0.
      newtopic.flowon_topic_tags =create_list("slave traders", "council","track");
      newtopic.flowon_topic_category = create_intlist(2,0,0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "slave traders";
      newtopic.category = 2;
      newtopic.displaytext = "May as well tell you. They knew they would be the primary suspect, but in anticipation of that they made themself look innocent by having one of their own killed in the same blast. The council probably never got to the bottom of it.";

      // Points back to council, so the player can move between slave traders and council in either
      // direction.
      newtopic.flowon_topic_tags =create_list("council");
      newtopic.flowon_topic_category = create_intlist( 0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "council";
      newtopic.category = 0;
      newtopic.displaytext = "A powerful group, managing the richest port in the realm. They got quite cranky when I killed their leader, and tried to track me down.\n\n";
      // Tags and categories stay in step: track gets 0 and slave traders gets 2, in the reverse
      // order of the lists for calming.
      newtopic.flowon_topic_tags =create_list("track","slave traders");
      newtopic.flowon_topic_category = create_intlist(0,2);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "track";
      newtopic.category = 0;
      newtopic.displaytext = "I was smart enough to realise that I won't be able to outpace them. Thought I arrange for my body to be left behind so they think I am dead.  That first part worked.\n\n";
      newtopic.flowon_topic_tags =create_list("body");
      newtopic.flowon_topic_category = create_intlist(0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "body";
      newtopic.category = 0;
      newtopic.displaytext = "I once met the reaper of souls when I did an 'errand' for a warlock. Kept his business card so to speak. He does deals if you have something to offer. He took me here.\n\n";
      // reaper is paired with category 3, the category its own topic has below.
      newtopic.flowon_topic_tags =create_list("reaper");
      newtopic.flowon_topic_category = create_intlist(3);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      // No topic in this list names chaos lord, NESZATILAANOS or prove as a follow-up. prove is
      // offered through the hello impact further down.
      newtopic.topictag = "chaos lord";
      newtopic.category = 3;
      newtopic.displaytext = "I am fairly new here, but I heard he has not always been around. Creepy fellow. Wouldn't know how to kill him and that is a disturbing thought for an assassin.\n\n";
      // Dead-end topics get both flow-on lists from argument-less create_list and create_intlist
      // calls, so tags and categories are built the same way.
      newtopic.flowon_topic_tags =create_list();
      newtopic.flowon_topic_category = create_intlist();
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "reaper";
      newtopic.category = 3;
      newtopic.displaytext = "Since you are here for all eternity, I am sure you will meet him eventually. I don't have anything to offer him, I tried. Else I would be in a new body and out of here.\n\n";
      newtopic.flowon_topic_tags =create_list("out");
      newtopic.flowon_topic_category = create_intlist(0);
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "out";
      newtopic.category = 0;
      // out ends the reaper branch. The philosopher is mentioned only in the text, not as a tag.
      newtopic.displaytext = "Haven't figured out how but the philosopher seems to know a lot. Talk to him if interested.\n\n";
      newtopic.flowon_topic_tags =create_list();
      newtopic.flowon_topic_category = create_intlist();
      theNPC.topics.Add(newtopic);


      newtopic = new NPCclass.topic();
      newtopic.topictag = "NESZATILAANOS";
      newtopic.category = 3;
      newtopic.displaytext = "\n\nName sounds vaguely familiar. Could be an archmage of that name I once heard someone talk about.\n\n\n";
      newtopic.flowon_topic_tags =create_list();
      newtopic.flowon_topic_category = create_intlist();
      theNPC.topics.Add(newtopic);

      newtopic = new NPCclass.topic();
      newtopic.topictag = "prove";
      // Category 1 appears only here and in the extra_topics_categories of the hello impact.
      newtopic.category = 1;
      newtopic.displaytext = "Philosopher wants to have proof? Like a witness or something? Man, I am not the person to ask for when it comes to arguments and logic and shit. If you need someone killed, different story.";
      newtopic.flowon_topic_tags =create_list() ;
      newtopic.flowon_topic_category = create_intlist() ;
      theNPC.topics.Add(newtopic);

       theNPC.dontknow_topic_text = "\nYou would think being here I should not have to know about ";
       theNPC.dontknow_person_text = "\nYou would think being here I should not have to know about ";



      // Set as in the other builders. quest_impacts_and_triggers is assigned again below, and the
      // impacts are added to that second list.
      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
       theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

       theNPC.leader_for_a_guild = -1;



      theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

       // Naming slave traders starts quest 62 when it has not been given. The reaper impact below
       // does the same for quest 85. In each case the requirement and the effect name the same
       // quest.
       oneimpact = new NPCclass.quest_impact("slave traders", false);
       oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(62);
       oneimpact.quests_this_starts= create_intlist(62);
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       oneimpact = new NPCclass.quest_impact("reaper", false);
       oneimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(85);
       oneimpact.quests_this_starts= create_intlist(85);
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       // On hello while quest 82 is open, prove is proposed as an extra topic. Its list pairs with
       // category 1 by position, the same category the prove topic uses above.
       oneimpact = new NPCclass.quest_impact("hello", false);
       oneimpact.quests_that_are_requirements_to_be_open = create_intlist(82);
       oneimpact.extra_topics_proposed = create_list("prove");
       oneimpact.extra_topics_categories = create_intlist(1);
       theNPC.quest_impacts_and_triggers.Add(oneimpact);

       return theNPC;


   }






 }// close down the class
