/*
 * Builds a fixed, ordered catalogue of monster group definitions and turns a group name into its
 * position in that catalogue. initiate_mgroup_data replaces monstergroups with a hard-coded list
 * of mgroupclass entries. It then rebuilds quick_monstergroupnamelookup as a parallel list of each
 * entry's groupname, so position i in one list matches position i in the other.
 * give_monstergrouptype_index searches only the name list and returns an index that callers can
 * use against monstergroups. The data method has to run before lookups give real results; while
 * the name list is still empty, as its field initializer leaves it, every lookup logs an error and
 * falls back to index 0.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MonsterReferencer : MonoBehaviour {

	/// <summary>
	/// Holds the group definitions in insertion order. An entry's position here is the index handed
	/// out by give_monstergrouptype_index, so reordering, inserting or removing entries shifts the
	/// index of every group after that point.
	/// </summary>
	public List<mgroupclass>monstergroups = new List<mgroupclass>();
	public List<monsterclass>monstertypes = new List<monsterclass>();
	/// <summary>
	/// Parallel to monstergroups: element i is monstergroups[i].groupname. It lets a name be found
	/// with a plain List&lt;string&gt; search instead of walking the mgroupclass objects. It goes
	/// stale if monstergroups changes without this list being rebuilt.
	/// </summary>
	public List<string>quick_monstergroupnamelookup = new List<string>();


	/// <summary>
	/// Rebuilds both catalogue lists from scratch. Every entry uses the same positional argument
	/// layout, and the meaning of each value is set by the mgroupclass constructor. A new entry
	/// should copy the argument order of an existing line.
	/// </summary>
	private void initiate_mgroup_data(){
		// Starting from a fresh list means a second call replaces the catalogue instead of
		// appending another copy. A second copy would leave duplicate names, and IndexOf would
		// only ever find the first copy.
		monstergroups = new List<mgroupclass>();


		// The first entry added becomes index 0. That is also the fallback index returned for any
		// unknown name, so moving a different entry to the top changes what unknown names resolve
		// to.
		monstergroups.Add (new mgroupclass ("wolves", 19, 1000, 3, 45, 500, 0, 2, 3, 0, 0, 0, 0, false, 90, "a pack of wolves", 0));
		monstergroups.Add (new mgroupclass ("rats", 15, 980, 4, 36, 700, 1, 4, 7, 500, 1, 1, 2, false, 92, "a pack of rats", 0));
		monstergroups.Add (new mgroupclass ("orcs", 7, 980, 7, 36, 600, 2, 2, 4, 100, 20, 1, 1, false, 5, "a band of orcs", 10));
		monstergroups.Add (new mgroupclass ("orc mage party", 13, 950, 7, 40, 500, 3, 1, 2, 1000, 2, 1, 2, false, 8, "an orc mage party", 100));
		monstergroups.Add (new mgroupclass ("skeletons", 74, 850, 4, 18, 400, 4, 2, 4, 400, 5, 1, 1, false, 35, "a bunch of skeletons", 3));
		monstergroups.Add (new mgroupclass ("skeleton warriors", 77, 940, 6, 23, 500, 5, 2, 3, 1000, 4, 1, 2, false, 28, "some armed skeletons", 5));
		monstergroups.Add (new mgroupclass ("spiders", 50, 940, 5, 43, 600, 6, 3, 4, 500, 6, 1, 2, false, 85, "some spiders", 0));
		monstergroups.Add (new mgroupclass ("archers", 83, 990, 4, 33, 500, 7, 3, 3, 80, 7, 1, 1, false, 45, "a group of archers", 12));
		monstergroups.Add (new mgroupclass ("huge spider", 99, 970, 4, 33, 700, 8, 1, 1, 250, 6, 1, 2, true, 65, "a massive spider", 0));
		// This is the spelling that the lookup rewrites "Tzoathl" to. Renaming this entry turns
		// that rewrite off, because it only fires while the name list contains this exact string.
		monstergroups.Add (new mgroupclass ("Tzoahl", 51, 970, 2, 53, 0, 9, 1, 1, 1000, 6, 3, 4, true, 25, "an ancient spider queen", 500));
		monstergroups.Add (new mgroupclass ("single ghost", 76, 870, 4, 23, 150, 10, 1, 1, 0, 10, 3, 4, true, 90, "a ghost", 0));
		monstergroups.Add (new mgroupclass ("zombies", 75, 950, 3, 18, 300, 11, 2, 3, 400, 11, 1, 1, false, 22, "a bunch of zombies", 10));
		monstergroups.Add (new mgroupclass ("undead wizard", 78, 1000, 12, 63, 0, 12, 1, 1, 1000, 5, 3, 3, true, 30, "an undead wizard", 1200));
		monstergroups.Add (new mgroupclass ("scorpions", 100, 960, 5, 23, 440, 13, 3, 3, 200, 13, 1, 1, false, 45, "some giant scorpions", 0));
		monstergroups.Add (new mgroupclass ("boss rat", 16, 770, 3, 43, 200, 14, 1, 1, 1000, 1, 5, 6, true, 85, "a strange rat", 0));
		monstergroups.Add (new mgroupclass ("angry tree", 95, 0, 1, 23, 0, 15, 1, 1, 1000, 0, 3, 4, true, 10, "an angry evil tree", 3200));
		monstergroups.Add (new mgroupclass ("vampire bats", 49, 900, 4, 33, 990, 17, 2, 4, 1000, 16, 3, 7, true, 90, "a group of scary large bats", 0));
		monstergroups.Add (new mgroupclass ("ants", 26, 920, 3, 26, 990, 19, 7, 10, 200, 76, 1, 1, false, 72, "a pack of giant ants", 0));
		monstergroups.Add (new mgroupclass ("warrior ants", 208, 920, 4, 36, 990, 76, 2, 2, 800, 19, 1, 4, false, 72, "a pair of warrior ants", 0));
		monstergroups.Add (new mgroupclass ("ant queen", 210, 0, 1, 53, 0, 77, 1, 1, 1000, 78, 3, 4, false, 25, "an ant queen", 500));
		monstergroups.Add (new mgroupclass ("orc warriors", 9, 970, 7, 40, 660, 20, 2, 3, 800, 2, 1, 2, true, 8, "a group of orc warriors", 130));
		monstergroups.Add (new mgroupclass ("orc warlord", 14, 990, 7, 53, 500, 21, 1, 1, 1000, 20, 2, 2, true, 11, "an orc warlord", 10000));
		monstergroups.Add (new mgroupclass ("spectres", 23, 970, 5, 53, 450, 22, 2, 2, 500, 22, 1, 1, true, 90, "some eery spectres", 0));
		monstergroups.Add (new mgroupclass ("Xerxe", 32, 1000, 8, 93, 100, 23, 1, 1, 1000, 22, 2, 3, true, 30, "a powerful lich", 10000));
		monstergroups.Add (new mgroupclass ("young dragon", 1, 950, 6, 53, 300, 24, 1, 1, 0, 24, 0, 0, false, 11, "a young dragon", 0));
		monstergroups.Add (new mgroupclass ("single chaos worm", 62, 810, 3, 23, 450, 25, 1, 1, 100, 26, 1, 1, false, 20, "a giant worm", 0));
		monstergroups.Add (new mgroupclass ("single chaos kempa", 55, 810, 3, 23, 450, 27, 1, 1, 0, 28, 1, 1, false, 2, "a chaotic monstrosity", 1000));
		monstergroups.Add (new mgroupclass ("single apparition", 56, 910, 4, 43, 750, 29, 1, 1, 0, 29, 1, 1, false, 90, "a chaotic apparition", 1000));
		// This entry and the next differ only in the eighth and ninth arguments and in their
		// description. They carry distinct names, so each is reached by its own exact name.
		monstergroups.Add (new mgroupclass ("pair of trolls", 148, 950, 5, 20, 760, 33, 2, 2, 100, 33, 1, 1, false, 5, "a pair of trolls", 30));
		monstergroups.Add (new mgroupclass ("group of trolls", 148, 950, 5, 20, 760, 33, 3, 4, 100, 33, 1, 1, false, 5, "a group of trolls", 30));
		monstergroups.Add (new mgroupclass ("ice beast", 92, 970, 3, 33, 200, 34, 1, 1, 0, 34, 1, 1, true, 25, "a huge icy beast", 0));
		monstergroups.Add (new mgroupclass ("ice demon", 119, 970, 4, 43, 500, 35, 1, 1, 0, 34, 1, 1, true, 45, "an ice demon", 1000));
		monstergroups.Add (new mgroupclass ("hunter spiders", 149, 970, 5, 53, 880, 36, 3, 5, 250, 36, 1, 2, false, 55, "hunter spiders", 0));
		monstergroups.Add (new mgroupclass ("stone golem", 69, 770, 3, 13, 100, 37, 1, 1, 0, 37, 1, 1, false, 5, "a stone golem", 0));
		monstergroups.Add (new mgroupclass ("pest slimes", 152, 440, 3, 23, 100, 38, 2, 2, 300, 38, 1, 1, false, 45, "some pestilent slimes", 50));
		monstergroups.Add (new mgroupclass ("vampire", 79, 990, 7, 93, 400, 40, 1, 1, 0, 5, 3, 3, true, 80, "a vampire", 6200));
		monstergroups.Add (new mgroupclass ("fire drake", 166, 970, 8, 43, 600, 41, 1, 1, 0, 41, 1, 1, false, 25, "a fire drake", 0));
		monstergroups.Add (new mgroupclass ("fire acolyte", 171, 970, 8, 63, 300, 42, 1, 1, 1000, 41, 1, 1, false, 35, "a fire acolyte", 0));
		monstergroups.Add (new mgroupclass ("minotaurs", 150, 920, 4, 23, 800, 43, 2, 2, 300, 43, 1, 1, false, 5, "some minotaurs", 250));
		monstergroups.Add (new mgroupclass ("cute bunny", 154, 400, 2, 43, 100, 44, 1, 1, 0, 44, 0, 0, false, 85, "a cute bunny", 0));
		monstergroups.Add (new mgroupclass ("overlord", 142, 900, 4, 33, 400, 45, 1, 1, 1000, 43, 2, 2, true, 5, "a minotaur overlord", 2000));
		monstergroups.Add (new mgroupclass ("mature dragon", 2, 850, 2, 53, 220, 46, 1, 1, 0, 24, 0, 0, false, 8, "a mature dragon", 0));
		monstergroups.Add (new mgroupclass ("elder dragon", 3, 850, 3, 53, 100, 47, 1, 1, 0, 24, 0, 0, false, 5, "an elder dragon", 0));
		monstergroups.Add (new mgroupclass ("headless knight", 109, 1000, 5, 53, 0, 48, 1, 1, 1000, 49, 2, 3, true, 25, "a headless knight", 10000));
		monstergroups.Add (new mgroupclass ("skeletal beasts", 207, 920, 4, 23, 800, 49, 2, 3, 300, 49, 1, 1, false, 5, "some skeletal beasts", 0));

		monstergroups.Add (new mgroupclass ("baby floaters", 27, 720, 3, 23, 400, 50, 3, 4, 300, 50, 1, 1, false, 65, "some baby floaters", 0));
		monstergroups.Add (new mgroupclass ("floater", 28, 780, 3, 28, 220, 51, 1, 1, 0, 50, 1, 1, false, 55, "a floater", 600));
		monstergroups.Add (new mgroupclass ("master floater", 29, 850, 3, 33, 200, 52, 1, 1, 80, 51, 1, 1, false, 45, "a master floater", 1200));
		monstergroups.Add (new mgroupclass ("ancient floater", 33, 880, 3, 43, 160, 53, 1, 1, 220, 51, 1, 2, true, 35, "an ancient floater", 4200));

		monstergroups.Add (new mgroupclass ("ember orcs", 192, 980, 7, 36, 700, 58, 3, 4, 100, 59, 1, 1, false, 5, "a band of ember orcs", 100));
		monstergroups.Add (new mgroupclass ("ember orc giants", 102, 960, 6, 26, 500, 59, 2, 3, 400, 58, 1, 2, false, 2, "a band of ember orc giants", 130));
		monstergroups.Add (new mgroupclass ("ember orc king", 103, 990, 6, 53, 200, 60, 1, 1, 1000, 59, 2, 2, true, 25, "the ember orc king", 10000));
		monstergroups.Add (new mgroupclass ("mud corpses", 139, 650, 3, 8, 200, 61, 2, 3, 300, 61, 1, 1, false, 22, "a bunch of mud corpses", 10));
		monstergroups.Add (new mgroupclass ("ghouls", 21, 650, 3, 8, 200, 63, 2, 2, 300, 63, 1, 1, false, 22, "a bunch of ghouls", 10));
		monstergroups.Add (new mgroupclass ("wight", 131, 870, 5, 33, 150, 62, 1, 1, 0, 62, 1, 1, true, 90, "a wight", 0));
		monstergroups.Add (new mgroupclass ("banshee", 137, 870, 5, 33, 150, 64, 1, 1, 0, 64, 1, 1, true, 90, "a banshee", 0));
		monstergroups.Add (new mgroupclass ("dark wizard", 47, 870, 5, 63, 350, 65, 1, 1, 10000, 49, 1, 1, true, 90, "a dark wizard", 0));
		// Differs from the following "single ogre" entry only in the eighth argument and the
		// description. The two names keep them apart in lookups.
		monstergroups.Add (new mgroupclass ("pair of ogres", 11, 950, 5, 50, 760, 66, 2, 2, 0, 66, 1, 1, false, 5, "a pair of ogres", 50));
		monstergroups.Add (new mgroupclass ("single ogre", 11, 950, 5, 50, 760, 66, 1, 1, 0, 66, 1, 1, false, 5, "single ogre", 50));
		// Passes an eighteenth argument, a trailing bool, where every other entry passes
		// seventeen. mgroupclass therefore accepts it through an overload or an optional
		// parameter, and the other entries get that parameter's default.
		monstergroups.Add (new mgroupclass ("pair of winged evil", 58, 950, 7, 90, 760, 67, 2, 2, 0, 66, 1, 1, false, 35, "a pair of winged evil creatures", 450,true));
		monstergroups.Add (new mgroupclass ("crushers", 61, 500, 4, 25, 400, 18, 2, 3, 100, 18, 1, 1, false, 30, "a bunch of crushers", 0));
		monstergroups.Add (new mgroupclass ("gnomes", 155, 940, 5, 46, 800, 68, 4, 6, 400, 69, 1, 2, false, 25, "a band of gnomes", 40));
		monstergroups.Add (new mgroupclass ("gnome mages", 156, 910, 6, 50, 700, 69, 2, 3, 1000, 68, 3, 5, false, 28, "a gnome mage party", 160));
		monstergroups.Add (new mgroupclass ("gnome shaman", 157, 990, 7, 63, 500, 70, 1, 1, 1000, 69, 2, 3, true, 31, "a gnome shaman", 10000));
		monstergroups.Add (new mgroupclass ("Kratos", 38, 1000, 5, 99, 0, 71, 1, 1, 0, 18, 1, 1, true, 1, "a mystical mountain spirit", 0));
		// Shares its description string with the "angry tree" entry. Descriptions play no part in
		// lookups, so only the name tells the two apart.
		monstergroups.Add (new mgroupclass ("Deluon", 194, 0, 1, 43, 0, 57, 1, 1, 1000, 0, 8, 10, true, 10, "an angry evil tree", 10000));
		monstergroups.Add (new mgroupclass ("Ryld", 167, 940, 3, 53, 20, 54, 1, 1, 1000, 7, 4, 6, true, 5, "an evil knight", 0));
		// These three entries share one description but have distinct names, so they resolve to
		// three different indexes.
		monstergroups.Add (new mgroupclass ("mercenaries", 97, 910, 6, 50, 700, 55, 2, 3, 700, 55, 1, 1, false, 28, "a group of mercenaries", 0));
		monstergroups.Add (new mgroupclass ("mercs and archers", 97, 970, 6, 50, 700, 55, 2, 3, 1000, 7, 2, 5, false, 28, "a group of mercenaries", 0));
		monstergroups.Add (new mgroupclass ("mercs and conjurers", 97, 980, 6, 50, 700, 55, 2, 3, 1000, 56, 1, 1, false, 28, "a group of mercenaries", 1000));
		monstergroups.Add (new mgroupclass ("ancient dragon", 5, 850, 5, 63, 300, 72, 1, 1, 0, 24, 0, 0, false, 5, "an ancient dragon", 0));
		monstergroups.Add (new mgroupclass ("undead dragon", 6, 0, 5, 83, 0, 73, 1, 1, 0, 24, 0, 0, false, 5, "an undead dragon", 0));
		monstergroups.Add (new mgroupclass ("single wisp", 46, 940, 6, 73, 750, 75, 1, 1, 50, 75, 1, 1, false, 90, "a wisp", 3000));
		monstergroups.Add (new mgroupclass ("shadow beast", 190, 800, 5, 43, 400, 79, 1, 1, 100, 79, 1, 1, false, 25, "a huge shadow beast", 0));
		monstergroups.Add (new mgroupclass ("wyrm", 209, 990, 8, 63, 150, 80, 1, 1, 0, 75, 1, 1, false, 10, "a huge wyrm", 2000));
		monstergroups.Add (new mgroupclass ("arctodus", 212, 500, 4, 43, 300, 81, 1, 1, 0, 81, 0, 0, false, 25, "a gigantic bear", 0)); 
		monstergroups.Add (new mgroupclass ("bloated zombie", 101, 450, 3, 18, 200, 82, 2, 2, 200, 82, 1, 1, false, 22, "a bloated zombie", 10));
		monstergroups.Add (new mgroupclass ("bloated zombies", 101, 450, 3, 18, 200, 82, 2, 3, 300, 82, 1, 1, false, 22, "a bunch of bloated zombies", 10));
		monstergroups.Add (new mgroupclass ("shadow pixies", 213, 980, 6, 46, 900, 84, 4, 5, 400, 84, 1, 1, false, 85, "a group of shadow pixies", 1500));
		monstergroups.Add (new mgroupclass ("frost zombies", 215, 450, 3, 18, 200, 85, 2, 3, 700, 85, 1, 1, false, 22, "a pack of frost zombies", 10));
		monstergroups.Add (new mgroupclass ("golden dragon", 30, 0, 1, 83, 0, 88, 1, 1, 1000, 87, 3, 3, true, 5, "a GOLDEN DRAGON", 0));
		monstergroups.Add (new mgroupclass ("diamond dragon", 225, 0, 1, 73, 0, 90, 1, 1, 1000, 87, 3, 3, true, 5, "a DIAMOND DRAGON", 0));
		monstergroups.Add (new mgroupclass ("spectral dragon", 232, 0, 1, 83, 0, 91, 1, 1, 1000, 92, 3, 3, true, 5, "a SPECTRAL DRAGON", 0));
		// Close to the "rats" entry but under its own name. Because IndexOf returns the first
		// match, a repeated name would make any later copy unreachable; repeated descriptions are
		// harmless.
		monstergroups.Add (new mgroupclass ("few rats", 15, 980, 4, 36, 700, 1, 4, 4, 500, 1, 1, 2, false, 92, "a small pack of rats", 0));
		// Both lurker entries pass -1 as the sixth argument, the only negative value in the table.
		// Nothing in this file checks the range of that argument.
		monstergroups.Add (new mgroupclass ("dormant lurker", 242, 0, 1, 0, -1, 96, 1, 1, 0, 0, 0, 0, false, 90, "a dormant lurker", 0));
		monstergroups.Add (new mgroupclass ("moving lurker", 242, 1000, 4, 100, -1, 96, 1, 1, 0, 0, 0, 0, false, 90, "a moving lurker", 0));

		monstergroups.Add (new mgroupclass ("clay golem", 68, 870, 4, 23, 200, 104, 1, 1, 100, 104, 1, 1, false, 5, "a clay golem", 0));
		monstergroups.Add (new mgroupclass ("mutant wolves", 306, 1000, 6, 75, 800, 114, 4, 6, 300, 114, 1, 2, false, 90, "a pack of mutant wolves", 0));
		monstergroups.Add (new mgroupclass ("mutant ants", 307, 920, 3, 26, 990, 115, 7, 10, 200, 115, 1, 1, false, 72, "a pack of mutant ants", 0));
		monstergroups.Add (new mgroupclass ("dark orcs", 105, 980, 7, 36, 700, 116, 4, 6, 100, 116, 1, 1, false, 5, "a band of dark orcs", 100));
		monstergroups.Add (new mgroupclass ("mutant scorpions", 308, 960, 5, 23, 440, 117, 3, 3, 200, 117, 1, 1, false, 45, "giant mutant scorpions", 0));
		monstergroups.Add (new mgroupclass ("evil forest spirit", 299, 870, 7, 33, 350, 118, 1, 1, 200, 118, 1, 1, false, 90, "an evil forest spirit", 1500));
		monstergroups.Add (new mgroupclass ("plain nether dwarves", 245, 970, 8, 50, 700, 126, 2, 4, 1000, 127, 2, 4, false, 22, "a group of nether dwarves", 80));
		monstergroups.Add (new mgroupclass ("neth/d berserkers", 245, 970, 8, 50, 700, 129, 2, 3, 800, 129, 1, 2, false, 22, "a group of nether dwarf berserkers", 80));
		monstergroups.Add (new mgroupclass ("lava pixies", 263, 980, 6, 46, 900, 128, 4, 5, 400, 128, 1, 1, false, 85, "a group of lava pixies", 1500));
		monstergroups.Add (new mgroupclass ("vampire lord", 141, 990, 7, 93, 400, 130, 1, 1, 1000, 40, 2, 3, true, 80, "a vampire lord", 6200));
		monstergroups.Add (new mgroupclass ("neth/d shaman", 245, 970, 8, 50, 700, 131, 1, 1, 800, 129, 2, 2, false, 22, "a nether dwarf shaman and gang", 80));
		monstergroups.Add (new mgroupclass ("fire titan", 262, 470, 4, 43, 500, 120, 1, 1, 0, 34, 1, 1, true, 45, "a fire titan", 0));
		monstergroups.Add (new mgroupclass ("succubus", 304, 1000, 2, 23, 0, 132, 1, 1, 1000, 133, 3, 4, true, 10, "a succubus in a nest", 0));
		monstergroups.Add (new mgroupclass ("lesser demons", 254, 995, 6, 36, 700, 133, 4, 6, 500, 133, 1, 2, false, 92, "a pack of lesser demons", 0));
		monstergroups.Add (new mgroupclass ("Chris", 303, 990, 7, 93, 400, 134, 1, 1, 1000, 135, 2, 2, true, 10, "the crypt keeper", 6200));
		monstergroups.Add (new mgroupclass ("Chaos Demon Lord", 309, 995, 6, 36, 700, 136, 1, 1, 0, 136, 0, 0, false, 92, "the Chaos Demon Lord", 0));
		monstergroups.Add (new mgroupclass ("hellhounds", 256, 995, 6, 36, 700, 137, 2, 2, 0, 136, 0, 0, false, 92, "a pair of hellhounds", 0));
		monstergroups.Add (new mgroupclass ("chaos fiends", 54, 995, 6, 36, 700, 138, 2, 2, 0, 136, 0, 0, false, 92, "a pair of chaos fiends", 0));
		monstergroups.Add (new mgroupclass ("nether spheres", 319, 980, 4, 36, 700, 142, 6, 8, 1000, 142, 1, 2, false, 92, "a swarm of nether spheres", 0));
		monstergroups.Add (new mgroupclass ("undead knights", 290, 950, 5, 20, 760, 135, 3, 4, 400, 135, 1, 1, false, 5, "a band of undead knights", 30));
		monstergroups.Add (new mgroupclass ("Tzoahl's Mother", 270, 970, 2, 53, 0, 143, 1, 1, 1000, 36, 5, 6, true, 25, "an ancient spider queen's mother", 500));
		monstergroups.Add (new mgroupclass ("hunter spiders_lots", 149, 970, 5, 53, 880, 36, 6, 7, 750, 36, 2, 3, false, 55, "hunter spiders", 0));
		monstergroups.Add (new mgroupclass ("lost souls", 279, 940, 5, 43, 600, 144, 3, 4, 200, 144, 1, 1, false, 85, "some lost souls", 0));
		monstergroups.Add (new mgroupclass ("archlich", 220, 1000, 8, 93, 100, 95, 1, 1, 1000, 133, 2, 2, true, 30, "a powerful archlich", 10000));
		// The mimic entries reuse the rats and wolves descriptions under new names. They sit near
		// the end, so their indexes are far from those of the groups they resemble.
		monstergroups.Add (new mgroupclass ("rats mimic", 15, 980, 4, 36, 700, 145, 4, 7, 500, 145, 1, 2, false, 92, "a pack of rats", 0));
		monstergroups.Add (new mgroupclass ("wolves mimic", 19, 1000, 3, 45, 500, 146, 2, 3, 300, 146, 1, 1, false, 90, "a pack of wolves", 0));
		monstergroups.Add (new mgroupclass ("vampires", 79, 950, 5, 20, 760, 40, 3, 3, 330, 40, 1, 1, false, 5, "a band of vampires", 30));
		monstergroups.Add (new mgroupclass ("Vanedor", 91, 1000, 8, 93, 100, 148, 1, 1, 0, 148, 0, 0, true, 30, "an elf assassin", 0));
		monstergroups.Add (new mgroupclass ("undead knight guards", 290, 1000, 2, 99, 0, 135, 3, 4, 400, 135, 1, 1, false, 5, "a band of undead knights", 30));
		monstergroups.Add (new mgroupclass ("undead Ryld", 303, 940, 3, 93, 0, 159, 1, 1, 1000, 135, 4, 4, false, 5, "an evil UNDEAD knight", 0));
		monstergroups.Add (new mgroupclass ("war ogres", 326, 950, 7, 50, 760, 160, 3, 5, 300, 160, 1, 1, false, 5, "a group of war ogres", 50));
		monstergroups.Add (new mgroupclass ("Ramath", 113, 990, 2, 53, 20, 162, 1, 1, 1000, 161, 2, 2, true, 5, "a female necromancer, and two undead giants", 0));
		monstergroups.Add (new mgroupclass ("evil ranger", 342, 900, 3, 83, 700, 180, 1, 1, 1000, 81, 4, 5, false, 25, "an evil ranger with some gigantic bears", 0));
		monstergroups.Add (new mgroupclass ("frost acolyte and troll", 330, 970, 2, 63, 0, 182, 1, 1, 1000, 181, 1, 1, false, 1, "a giant frost troll protecting a frost acolyte", 0));
		monstergroups.Add (new mgroupclass ("ice titan", 59, 900, 5, 83, 300, 119, 1, 1, 1000, 35, 3, 3, false, 5, "an ice titan with some ice demons", 0));

		monstergroups.Add (new mgroupclass ("Nosos", 280, 500, 5, 83, 300, 183, 1, 1, 1000, 38, 4, 4, false, 5, "a horrible slime boss", 0));

		// The six dark invoker entries differ only in the eleventh argument and in the name's
		// numeric suffix. They are listed from 6 down to 1, so "dark invokers 6" gets a lower
		// index than "dark invokers 1". Callers must pass the full name with its suffix.
		monstergroups.Add (new mgroupclass ("dark invokers 6", 291, 980, 6, 83, 700, 191, 2, 2, 1000,197, 5, 7, true, 25, "a duo of dark invokers", 0));
		monstergroups.Add (new mgroupclass ("dark invokers 5", 291, 980, 6, 83, 700, 191, 2, 2, 1000,196, 5, 7, true, 25, "a duo of dark invokers", 0));
		monstergroups.Add (new mgroupclass ("dark invokers 4", 291, 980, 6, 83, 700, 191, 2, 2, 1000,195, 5, 7, true, 25, "a duo of dark invokers", 0));
		monstergroups.Add (new mgroupclass ("dark invokers 3", 291, 980, 6, 83, 700, 191, 2, 2, 1000,194, 5, 7, true, 25, "a duo of dark invokers", 0));
		monstergroups.Add (new mgroupclass ("dark invokers 2", 291, 980, 6, 83, 700, 191, 2, 2, 1000,193, 5, 7, true, 25, "a duo of dark invokers", 0));
		monstergroups.Add (new mgroupclass ("dark invokers 1", 291, 980, 6, 83, 700, 191, 2, 2, 1000,192, 5, 7, true, 25, "a duo of dark invokers", 0));
		// The demonic warrior entries differ only in the second, seventh and eleventh arguments
		// and in the name suffix. Unlike the invokers, they are listed in ascending suffix order.
		monstergroups.Add (new mgroupclass ("demonic warriors 1", 292, 1000, 4, 99, 850, 192, 4, 6, 800, 192, 1, 3, false, 5, "a band of demonic warriors", 30));
		monstergroups.Add (new mgroupclass ("demonic warriors 2", 293, 1000, 4, 99, 850, 193, 4, 6, 800, 193, 1, 3, false, 5, "a band of demonic warriors", 30));
		monstergroups.Add (new mgroupclass ("demonic warriors 3", 294, 1000, 4, 99, 850, 194, 4, 6, 800, 194, 1, 3, false, 5, "a band of demonic warriors", 30));
		monstergroups.Add (new mgroupclass ("demonic warriors 4", 295, 1000, 4, 99, 850, 195, 4, 6, 800, 195, 1, 3, false, 5, "a band of demonic warriors", 30));
		monstergroups.Add (new mgroupclass ("demonic warriors 5", 297, 1000, 4, 99, 850, 196, 4, 6, 800, 196, 1, 3, false, 5, "a band of demonic warriors", 30));
		monstergroups.Add (new mgroupclass ("demonic warriors 6", 298, 1000, 4, 99, 850, 197, 4, 6, 800, 197, 1, 3, false, 5, "a band of demonic warriors", 30));

		monstergroups.Add (new mgroupclass ("giant snakes", 52, 960, 5, 23, 440, 201, 3, 4, 300, 201, 1, 1, false, 45, "some giant snakes", 0));
		// Names are compared case-sensitively, so "TRAZ" must be passed in capitals. "traz" would
		// miss, log an error and resolve to index 0.
		monstergroups.Add (new mgroupclass ("TRAZ", 94, 999, 2, 83, 0, 200, 1, 1, 1000, 201, 5, 7, true, 75, "a vile snake-like boss", 0));
		monstergroups.Add (new mgroupclass ("kelpie", 320, 999, 2, 68, 200, 202, 1, 1, 0, 202, 1, 1, false, 22, "a kelpie", 0));
		monstergroups.Add (new mgroupclass ("nightmares", 311, 980, 5, 36, 700, 204, 4, 6, 600, 204, 1, 2, false, 22, "a herd of nightmares", 0));
		monstergroups.Add (new mgroupclass ("unicorn", 322, 999, 2, 68, 200, 205, 1, 1, 0, 205, 1, 1, false, 22, "a unicorn", 0));
		monstergroups.Add (new mgroupclass ("grey steed", 321, 999, 2, 68, 200, 203, 1, 1, 0, 203, 1, 1, false, 22, "a grey steed", 0));
		monstergroups.Add (new mgroupclass ("lizardmen", 338, 920, 5, 46, 500, 216, 3, 4, 1000, 217, 3, 4, false, 15, "a band of lizardmen", 0));
		monstergroups.Add (new mgroupclass ("poison drake", 275, 980, 7, 63, 350, 218, 1, 1, 1000, 217, 7, 9, true, 10, "a green glowing drake", 2000));
		monstergroups.Add (new mgroupclass ("griffins", 339, 870, 4, 45, 300, 219, 4, 5, 300, 219, 1, 1, false, 70, "a flock of griffins", 0));
		monstergroups.Add (new mgroupclass ("many griffins", 339, 870, 4, 45, 300, 219, 7, 9, 500, 219, 1, 2, false, 70, "a large flock of griffins", 0));
		monstergroups.Add (new mgroupclass ("ROC", 314, 800, 7, 83, 900, 220, 1, 1, 1000, 219, 4, 4, true, 5, "a gigantic eagle", 0));
		monstergroups.Add (new mgroupclass ("draco lich", 217, 0, 1, 83, 0, 221, 1, 1, 1000, 222, 5, 5, true, 5, "a DRACOLICH", 0));
		monstergroups.Add (new mgroupclass ("undead minotaurs", 313, 920, 4, 23, 800, 223, 3, 5, 300, 223, 1, 1, false, 5, "a gang of undead minotaurs", 0));
		monstergroups.Add (new mgroupclass ("manticore", 336, 990, 6, 83, 500, 224, 1, 1, 1000, 137, 2, 3, true, 10, "a HUGE manticore", 0));
		monstergroups.Add (new mgroupclass ("havoc the cat", 380, 900, 3, 83, 900, 231, 1, 1, 0, 231, 0, 0, false, 90, "a grumpy looking grey cat", 0));
		monstergroups.Add (new mgroupclass ("SHRAZ", 382, 700, 6, 83, 400, 232, 1, 1, 1000, 233, 1, 1, false, 20, "a shaman and knight lizardmen duo", 0));
		monstergroups.Add (new mgroupclass ("drop bear", 384, 950, 3, 50, 360, 235, 2, 2, 300, 235, 1, 1, false, 5, "drop bears!", 50));
		monstergroups.Add (new mgroupclass ("Zmaj and friends", 106, 900, 6, 83, 800, 214, 1, 1, 1000, 88, 3, 3, false, 10, "Zmaj and some golden dragons", 0));
		// This is the last entry, so its index is Count - 1. Appending new entries after it gives
		// them fresh indexes and is the one kind of change that leaves every existing index
		// intact.
		monstergroups.Add (new mgroupclass ("ROCK BAND", 314, 900, 6, 83, 800, 220, 2, 2, 1000, 203, 3, 3, false, 10, "Famous birds and horses", 0));

		// Rebuilt only after every Add above, so it covers the whole table in the same order, with
		// position i holding monstergroups[i].groupname.
		quick_monstergroupnamelookup = new List<string>();
		int q = monstergroups.Count;
		// With an empty monstergroups the loop does not run, and the lookup list stays empty.
		for (int i = 0; i < q;i++){
			quick_monstergroupnamelookup.Add(monstergroups[i].groupname);
		}



	}

	/// <summary>
	/// Returns the position of the first group whose name equals monstergroupname exactly, using
	/// List&lt;string&gt;'s default case-sensitive ordinal comparison. When no name matches, it
	/// logs an error and returns 0. For example, "rats" returns 1 because it is the second entry
	/// added. "Rats" or "wolf" instead logs an error and returns 0, the wolves entry, so a misspelt
	/// name still yields a valid index, just the wrong group. A null argument throws
	/// NullReferenceException from the Equals call before any search.
	/// </summary>
	public int give_monstergrouptype_index(string monstergroupname){
		// Maps the alternate spelling "Tzoathl" onto the catalogue's "Tzoahl", but only when the
		// list holds "Tzoahl" and lacks "Tzoathl". If a "Tzoathl" entry ever exists, the name is
		// left as given and resolves to that entry. The single & still evaluates both Contains
		// calls and gives the same boolean result as && would.
		if (monstergroupname.Equals("Tzoathl") && quick_monstergroupnamelookup.Contains("Tzoahl") & !quick_monstergroupnamelookup.Contains("Tzoathl")){monstergroupname = "Tzoahl";}
		// Contains and IndexOf each scan the list from the start, so a successful lookup makes two
		// linear passes. IndexOf returns the first match, which is why a duplicate name hides
		// every later entry with that name.
		if (quick_monstergroupnamelookup.Contains(monstergroupname)){
			return quick_monstergroupnamelookup.IndexOf(monstergroupname);
		}else{
			// Returning 0 rather than -1 gives callers an index that is in range whenever
			// monstergroups has at least one entry. If the catalogue is empty, index 0 is itself
			// out of range.
			Debug.LogError("monster groupname " + monstergroupname + " not in mon_ref data. using mgroup 0");
			return 0;
		}
	}

}
