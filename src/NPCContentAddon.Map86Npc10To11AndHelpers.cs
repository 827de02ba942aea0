/*
 * Builds the NPC definitions for a map: an imperial guard, a bard named Rardolk who runs an
 * insignia shop and also trains, a blank template and a fallback dummy whose lines report a wrong
 * NPC ID. Each builder stores a new NPCclass in the shared theNPC field, fills in display data,
 * topics and lists, and returns that same object. After any call, the field points at the NPC just
 * returned. The bard's shop lists come from create_list, which copies its arguments into a new
 * List.
 */
using System.Collections.Generic;

public partial class NPCContentAddon
{
    public NPCclass give_map86_NPC10 ()
    {
        // A new instance per call means NPCs returned by earlier calls are not touched when this
        // one is filled in.
        theNPC = new NPCclass ();
        theNPC.displayname = "an imperial guard";
        theNPC.appearance_if_never_spoken_to = "an imperial guard";
        theNPC.NPCpicid = 52;
        theNPC.happinessdisplayed = 1;
        theNPC.following_which_leader = 3;

        theNPC.topics = new List<NPCclass.topic> ();
		// Both greeting topics carry identical text and pass true, while the job topic passes
		// false; what that flag controls lies inside NPCclass.topic.
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 				
            "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 				
            "\nGreetings.\n\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
            "I guard the city patrol the surroundings where required. Every time more undeads spawn " +
            "we have to chase them down before they can reach this city."));
		theNPC.dontknow_topic_text = "\nKnow nothing about ";
		theNPC.dontknow_person_text = "\nNothing I can say about ";

		// These are assigned as empty lists, so this guard has no quest impacts or triggers and no
		// trainer entries.
		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }


    public NPCclass give_map86_NPC11 ()
    {
        theNPC = new NPCclass ();

        theNPC.displayname = "Rardolk";
        theNPC.appearance_if_never_spoken_to = "a strange bard";
        theNPC.NPCpicid = 223;

        theNPC.happinessdisplayed = 2;

        theNPC.following_which_leader = 0;

        // A new shopstats replaces whatever the field held before any of its settings are written.
        theNPC.shop_specs = new NPCclass.shopstats ();

        theNPC.shop_specs.shop_active = true;
        // This copies NPCpicid as set above. If NPCpicid is changed after this line, the shop
        // keeps the earlier value.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "FUN BAGS";
        theNPC.shop_specs.description = "Bagpipes with various powers.";
        theNPC.shop_specs.time_for_one_item_to_disappear = 650;
        theNPC.shop_specs.size_of_shopstock = 21;
        theNPC.shop_specs.general_sale_pricelevel = 525;
        theNPC.shop_specs.general_buy_pricelevel = 48;
        theNPC.shop_specs.junk_buy_pricelevel = 10;
        theNPC.shop_specs.premium_buy_pricelevel = 60;
        // create_list("insignia") yields a one-element list; the same class is listed as
        // identifiable further down.
        theNPC.shop_specs.notjunk_itemclasses = create_list("insignia");
        // Called with no arguments, create_list receives an empty params array and returns an
        // empty list, so no premium conditions, prefixes or suffixes are configured.
        theNPC.shop_specs.premium_conditions = create_list();
        theNPC.shop_specs.premium_prefix = create_list();
        theNPC.shop_specs.premium_suffix = create_list();
        theNPC.shop_specs.message_out_of_money = "Clearly you do not appreciate what this item is...";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n";
        theNPC.shop_specs.message_when_identifying = "This is interesting, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nWell done.\n\n";
        theNPC.shop_specs.unid_pricelevel = 20;
        theNPC.shop_specs.cursed_pricelevel = 3;
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = create_list("insignia");
        theNPC.shop_specs.is_this_insignia_shop = true;

        // Only the insignia variant list gets entries; the item variant list stays empty.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();
        theNPC.shop_specs.insigniavariants = new List<Insignialootclass>();
        // This first variant uses the constructor form without the leading number that every later
        // variant passes. Each boost_wish after the name and count is one more argument.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(381, "bard", 20, new Insignialootclass.boost_wish(80, "random", -1, 8, 13), new Insignialootclass.boost_wish(40, "any_med")));
        // These next three variants mix random and any_small wishes in different combinations and
        // use different values for the argument after "bard".
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 381, "bard", 10, new Insignialootclass.boost_wish(80, "random", -1, 4, 9), new Insignialootclass.boost_wish(60, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 381, "bard", 40, new Insignialootclass.boost_wish(90, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(10, 381, "bard", 10, new Insignialootclass.boost_wish(90, "random", -1, 4, 9)));
        // This and the following nine variants share one shape: two skill wishes naming the same
        // skill number, one with 50 and one with 100 as first value, then an any_small wish at 20.
        // Only the skill number changes from one of these variants to the next.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 82, 10, 10), new Insignialootclass.boost_wish(100, "skill", 82, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 83, 10, 10), new Insignialootclass.boost_wish(100, "skill", 83, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 88, 10, 10), new Insignialootclass.boost_wish(100, "skill", 88, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 85, 10, 10), new Insignialootclass.boost_wish(100, "skill", 85, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 92, 10, 10), new Insignialootclass.boost_wish(100, "skill", 92, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 86, 10, 10), new Insignialootclass.boost_wish(100, "skill", 86, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 89, 10, 10), new Insignialootclass.boost_wish(100, "skill", 89, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 93, 10, 10), new Insignialootclass.boost_wish(100, "skill", 93, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 94, 10, 10), new Insignialootclass.boost_wish(100, "skill", 94, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10, new Insignialootclass.boost_wish(50, "skill", 95, 10, 10), new Insignialootclass.boost_wish(100, "skill", 95, 10, 10), new Insignialootclass.boost_wish(20, "any_small")));
        // This variant carries a single any_small wish at 70 and uses 30 for the argument after
        // "bard".
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 30, new Insignialootclass.boost_wish(70, "any_small")));
        // The last variant passes no boost_wish at all, giving sixteen variants in total.
        theNPC.shop_specs.insigniavariants.Add(new Insignialootclass(20, 381, "bard", 10));

        theNPC.topics = new List<NPCclass.topic> ();
        // The trailing "bagpipes" in this and the next two topics matches the key of the topic
        // added after them.
        theNPC.topics.Add(new NPCclass.topic ("hellonew", 0, true,
            "\nHello there! Have we met before? Thought I remember there was a band of adventurers taking on the mercenaries here a few years ago...\n\n", "bagpipes"));
        theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 				
			"\n\nG'day again.\nWould you like to buy a pimped up set of bagpipes?\n\n", "bagpipes"));
        theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
            "\nI used to be a monk, but then I turned my life around and became a bard! " +
            "A nice set of bagpipes can put a whole army to sleep! Some people hire me as backup for any military operations, there is good money in that!", "bagpipes"));
        theNPC.topics.Add (new NPCclass.topic ("bagpipes", 0, false,
            "\n\nThe best of all instruments.  Loud, scary, deceptive.\n\n"));
        // Unlike the guard, the bard uses one identical text for unknown topics and unknown
        // persons; both strings end with a space.
        theNPC.dontknow_topic_text = "\nCannot help you with ";
        theNPC.dontknow_person_text = "\nCannot help you with ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats> ();
        // A single trainerstats entry makes this NPC a trainer as well as a shopkeeper. How its
        // four values are used is decided by trainerstats.
        theNPC.any_trainer_capabilities.Add (new NPCclass.trainerstats (76, false, 70, 140));

        theNPC.leader_for_a_guild = -1;
        return theNPC;
    }

    /// <summary>
    /// This returns an NPCclass with nothing set beyond what its constructor provides, and it still
    /// overwrites theNPC.
    /// </summary>
    public NPCclass give_mapXX_NPCx ()
    {
        theNPC = new NPCclass ();

        return theNPC;
    }



	/// <summary>
	/// This is a fallback NPC: every one of its topics tells the player the NPC ID was wrong. It
	/// sets topics, texts, quest list and guild leader like the map NPCs, but assigns no trainer
	/// list here.
	/// </summary>
	public NPCclass give_dummy ()
	{
		theNPC = new NPCclass ();
		theNPC.displayname = "dummy";
		theNPC.appearance_if_never_spoken_to = "an ailing fisherman";
		theNPC.NPCpicid = 56;
		theNPC.happinessdisplayed = 2;
		theNPC.following_which_leader = 1;

		theNPC.topics = new List<NPCclass.topic> ();
		theNPC.topics.Add (new NPCclass.topic ("hellonew", 0, true, 				
			"\nOops, wrong NPC ID. Please tell the developer\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("hello", 0, true, 				
			"\nOops, wrong NPC ID. Please tell the developer\n\n"));
		theNPC.topics.Add (new NPCclass.topic ("job", 0, false, 
			"\nOops, wrong NPC ID. Please tell the developer\n\n"));
		theNPC.dontknow_topic_text = "\nI am not sure what there is to say about ";
		theNPC.dontknow_person_text = "\nI am not sure what there is to say about ";

		theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact> ();

		theNPC.leader_for_a_guild = -1;
		return theNPC;
	}

    /// <summary>
    /// Each params argument is copied into a new List in the order given, and duplicates are kept,
    /// so create_list("a", "a") has two entries. Calling it with no arguments returns an empty
    /// list. Explicitly passing a null array would make the foreach throw.
    /// </summary>
    private List<string> create_list(params string[] stringlist)
    {
        List<string> thelist = new List<string>();
        foreach (string str in stringlist)
        {
            thelist.Add(str);
        }
        return thelist;
    }

    /// <summary>
    /// This is the integer counterpart of create_list. It copies each argument in order into a new
    /// list and returns an empty list when called with no arguments.
    /// </summary>
    private List<int> create_intlist(params int[] intlist)
    {
        List<int> thelist = new List<int>();
        foreach (int i in intlist)
        {
            thelist.Add(i);
        }
        return thelist;
    }
}
