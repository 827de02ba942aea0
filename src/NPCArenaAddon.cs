using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// Builds the arena definitions for individual maps. Each give_ method creates a new arenastats, so
/// the object it returns is never shared with a later call, even though thearena and thechallenge
/// are reused as scratch fields.
/// </summary>
public class NPCArenaAddon
{
	/// <summary>
	/// These are scratch fields only. Every give_ method overwrites both before use, so no state
	/// carries over from one call to the next.
	/// </summary>
	arenastats thearena;
	arenachallenge thechallenge;

	public NPCArenaAddon()
	{
	}

	public arenastats give_map31_arena1()//map 31, the altar of Zomok
	{
		// Arena map id 6 is also used by give_map85_arena9, and id 1 by both give_map82_arena1 and
		// give_map89_arena22. The id names a level, not a unique arena.
		thearena=new arenastats(true,"THE ALTAR OF ZOMOK",6);
		thechallenge=new arenachallenge("Zomok's trial","A YOUNG DRAGON",6,500,0);
		thechallenge.waves.Add(new arenawave("a young dragon","left",create_intlist(24)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map69_arena2()//map 69, Rewoll's old slaughter house in Tartessos
	{
		thearena=new arenastats(true,"THE SLAUGHTER HOUSE",5);
		thechallenge=new arenachallenge("Shipped creatures","WOLVES",6,150,100);
		// The two waves are separate objects with the same contents, so two wolves (type 0 twice)
		// come in the first wave and two more in the second.
		thechallenge.waves.Add(new arenawave("wolves","left",create_intlist(0,0)));
		thechallenge.waves.Add(new arenawave("wolves","left",create_intlist(0,0)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map79_arena4()//map 79, Madoc's fight club in the castle port
	{
		// A challenge's index is its position in the_challenges. The "challenge 0" and "challenge
		// 5" notes hold only while this Add order stays; inserting a challenge earlier shifts
		// both.
		thearena=new arenastats(true,"FIGHT CLUB",3);
		//challenge 0: quest "no monkey business" needs its one wave
		thechallenge=new arenachallenge("No monkey business","MERCENARIES",6,300,0);
		thechallenge.waves.Add(new arenawave("mercenaries","left",create_intlist(55,55)));
		thearena.the_challenges.Add(thechallenge);
		thechallenge=new arenachallenge("Archers","MERCENARIES AND ARCHERS",6,350,100);
		thechallenge.waves.Add(new arenawave("mercs and archers","left",create_intlist(55,7,7)));
		thearena.the_challenges.Add(thechallenge);
		thechallenge=new arenachallenge("Ogres","OGRES",6,400,150);
		thechallenge.waves.Add(new arenawave("ogres","left",create_intlist(66,66)));
		thearena.the_challenges.Add(thechallenge);
		thechallenge=new arenachallenge("Trolls","TROLLS",6,450,200);
		thechallenge.waves.Add(new arenawave("trolls","left",create_intlist(33,33)));
		thearena.the_challenges.Add(thechallenge);
		thechallenge=new arenachallenge("Minotaurs","MINOTAURS",6,500,250);
		thechallenge.waves.Add(new arenawave("minotaurs","left",create_intlist(43,43)));
		thearena.the_challenges.Add(thechallenge);
		//challenge 5: the championship, quest "Madoc defeat" needs its one wave
		thechallenge=new arenachallenge("Championship","THE CHAMPIONS",6,800,500);
		thechallenge.waves.Add(new arenawave("the champions","left",create_intlist(55,55,7)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map82_arena1()//map 82, Endriel's Friday Fight Fest in the druids cove
	{
		thearena=new arenastats(true,"FRIDAY FIGHT FEST",1);
		thechallenge=new arenachallenge("Golem","A STONE GOLEM",6,250,0);
		thechallenge.waves.Add(new arenawave("a stone golem","left",create_intlist(37)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map83_arena2()//map 83, Merizar's conjured beings in the archmage's tower
	{
		thearena=new arenastats(true,"CONJURED BEINGS",8);
		thechallenge=new arenachallenge("Floaters","FLOATERS",6,300,0);
		thechallenge.waves.Add(new arenawave("floaters","left",create_intlist(51,50,50)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map84_arena1()//map 84, Barldon's test in the dwarf city
	{
		thearena=new arenastats(true,"THE DWARVEN TEST",2);
		//challenge 0: quest "nether dwarf test" needs its one wave
		thechallenge=new arenachallenge("Nether dwarf test","NETHER DWARVES",6,400,0);
		thechallenge.waves.Add(new arenawave("nether dwarves","left",create_intlist(126,126,127)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map85_arena1()//map 85, the warlock's dining room (Murray)
	{
		thearena=new arenastats(true,"THE DINING ROOM",7);
		//challenge 0: quest "warlock furniture" needs its one wave
		thechallenge=new arenachallenge("Dining room","ANIMATED CLAY",6,300,0);
		thechallenge.waves.Add(new arenawave("clay golems","left",create_intlist(104,104)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map85_arena5()//map 85, Negan's creatures (Nuroal)
	{
		thearena=new arenastats(true,"NEGAN'S CREATURES",9);
		//challenge 0: for special occasions, quest "creature feature" needs its two waves
		thechallenge=new arenachallenge("Creature feature","SCORPIONS AND SNAKES",6,400,0);
		// This challenge carries a quest gate; every other challenge here leaves
		// quests_required_to_be_open empty.
		thechallenge.quests_required_to_be_open=create_intlist(198);
		thechallenge.waves.Add(new arenawave("scorpions","left",create_intlist(13,13)));
		thechallenge.waves.Add(new arenawave("giant snakes","left",create_intlist(201,201)));
		thearena.the_challenges.Add(thechallenge);
		thechallenge=new arenachallenge("Drop bears","DROP BEARS",6,300,100);
		thechallenge.waves.Add(new arenawave("drop bears","left",create_intlist(235,235)));
		thearena.the_challenges.Add(thechallenge);
		//challenge 2: the critters for warlocks, quest "them critters" needs its two waves
		thechallenge=new arenachallenge("Them critters","CRITTERS",1,500,0);
		thechallenge.classes_allowed=create_intlist(19);
		thechallenge.waves.Add(new arenawave("rats","left",create_intlist(1,1,1)));
		thechallenge.waves.Add(new arenawave("spiders","left",create_intlist(6,6)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map85_arena9()//map 85, Zmaj's secret lair (Tobecca flies you over)
	{
		thearena=new arenastats(true,"ZMAJ'S LAIR",6);
		// The gold reward of 1000 and exp of 600 are paid alongside the special reward string set
		// below.
		thechallenge=new arenachallenge("Ritual trial","ZMAJ",6,600,1000);
		thechallenge.quests_required_to_be_open=create_intlist(234);
		thechallenge.special_rewards=create_list("10_summondragon_for_dragonblood");
		thechallenge.waves.Add(new arenawave("Zmaj","left",create_intlist(214)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map86_arena3()//map 86, Ironface's arena
	{
		thearena=new arenastats(true,"IRONFACE'S ARENA",4);
		thechallenge=new arenachallenge("Brawl","OGRES",6,350,150);
		thechallenge.waves.Add(new arenawave("ogres","left",create_intlist(66,66)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	public arenastats give_map89_arena22()//map 89, Majyrr's circle of honor in the elf city
	{
		thearena=new arenastats(true,"THE CIRCLE OF HONOR",1);
		thechallenge=new arenachallenge("Beasts","A GIGANTIC BEAR AND WOLVES",6,350,0);
		thechallenge.waves.Add(new arenawave("beasts","left",create_intlist(81,0,0)));
		thearena.the_challenges.Add(thechallenge);
		return thearena;
	}

	/// <summary>
	/// Copies the params array into a new List, so each caller gets its own list. Calling it with
	/// no arguments gives an empty list. Duplicates are kept, which is how a wave lists several
	/// enemies of one type: (0,0) gives two entries of type 0.
	/// </summary>
	List<int> create_intlist(params int[] intlist)
	{
		List<int> createlist=new List<int>();
		foreach(int i in intlist)
		{
			createlist.Add(i);
		}
		return createlist;
	}

	/// <summary>
	/// Same as create_intlist for strings: a new list, empty when called with no arguments,
	/// duplicates kept.
	/// </summary>
	List<string> create_list(params string[] stringlist)
	{
		List<string> createlist=new List<string>();
		foreach(string s in stringlist)
		{
			createlist.Add(s);
		}
		return createlist;
	}

	public class arenastats
	{
		public bool is_there_an_arena;
		public string arena_name;
		public int arena_map_id;//index of the special arena level (and of FightArenaManagerClass.arenas)
		public List<arenachallenge> the_challenges;
		/// <summary>
		/// The parameterless form gives an inactive, unnamed arena at map id 0 with no challenges.
		/// </summary>
		public arenastats()
		{
			is_there_an_arena=false;
			arena_name="UNNAMED ARENA";
			arena_map_id=0;
			the_challenges=new List<arenachallenge>();
		}
		public arenastats(bool active, string name, int mapid)
		{
			is_there_an_arena=active;
			arena_name=name;
			arena_map_id=mapid;
			the_challenges=new List<arenachallenge>();
		}
	}

	public class arenachallenge
	{
		public string thetitle;
		public string thetext_what_you_face;
		public int imageID;
		public List<string> hindrances;//"*** no mana ***", "*** no heal spells ***", "*** no summoning ***"
		public int how_many_players;//6 = whole party, 1 = one chosen player of the allowed classes
		public List<int> classes_allowed;//empty = any class
		public string allies_text;
		public int requires_previous_wavecount_to_be_accessible;
		public List<int> quests_required_to_be_open;
		public List<int> quests_required_to_be_completed_or_rewarded;
		public int exp_reward;
		public int gold_reward;
		public Lootclass loot_reward;//itemID -2 = none
		public Insignialootclass loot_insignia_reward;//insigniaitemID -2 = none
		public Int2 spellbook_reward;//spellid, book strength; -1,-1 = none
		public List<string> special_rewards;
		public string special_reward_text;
		public List<arenawave> waves;
		/// <summary>
		/// Every optional rule starts at its "none" setting: no hindrances, any class, no quest
		/// gates, previous-wavecount 0, default loot objects and spellbook -1,-1. Callers add
		/// restrictions after construction, as give_map85_arena5 does.
		/// </summary>
		public arenachallenge(string title, string what_you_face, int players, int exp, int gold)
		{
			thetitle=title;
			thetext_what_you_face=what_you_face;
			imageID=0;
			hindrances=new List<string>();
			how_many_players=players;
			classes_allowed=new List<int>();
			allies_text=string.Empty;
			requires_previous_wavecount_to_be_accessible=0;
			quests_required_to_be_open=new List<int>();
			quests_required_to_be_completed_or_rewarded=new List<int>();
			exp_reward=exp;
			gold_reward=gold;
			loot_reward=new Lootclass();
			loot_insignia_reward=new Insignialootclass();
			spellbook_reward=new Int2(-1,-1);
			special_rewards=new List<string>();
			special_reward_text=string.Empty;
			waves=new List<arenawave>();
		}
	}

	public class arenawave
	{
		public string wavetext;
		public string party_spawnarea;//left, centre
		public List<arenaparticipant> enemies;
		public List<arenaparticipant> allies;
		/// <summary>
		/// Every enemy starts at "right", while the party spawns where spawnarea says. Allies
		/// always start empty, and a null enemy_ids throws in the foreach.
		/// </summary>
		public arenawave(string text, string spawnarea, List<int> enemy_ids)
		{
			wavetext=text;
			party_spawnarea=spawnarea;
			enemies=new List<arenaparticipant>();
			foreach(int id in enemy_ids)
			{
				enemies.Add(new arenaparticipant(id,"right"));
			}
			allies=new List<arenaparticipant>();
		}
	}

	public class arenaparticipant
	{
		public int part_ID;//monster type id (enemies) or ally id
		public string start_area;//right, left, edges, everywhere (allies: left, centre, edges)
		public arenaparticipant(int id, string area)
		{
			part_ID=id;
			start_area=area;
		}
	}
}
