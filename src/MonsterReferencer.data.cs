/*
 * Builds the monster type table and the actions each type can take in a fight.
 * initiate_monstertype_data starts a fresh monstertypes list and adds every type in ascending id
 * order. add_monster_type pads any gap in the ids with unused slots, so a type's index in the list
 * equals its id. A type's stats, melee damage, resistances and learnable details all follow from
 * its level and kind. add_monster_actions runs only after every type exists, because it looks
 * types up by id and copies the accuracy of the melee action at index 1 of each type's action
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MonsterReferencer : MonoBehaviour {

	//what the party learns about a monster after enough kills of its kind
	public class monsterdetail {
		/// <summary>
		/// True marks a strength; the resistance details added below set it, while the
		/// undead-weapon detail leaves it false.
		/// </summary>
		public bool is_it_a_strength;
		/// <summary>
		/// The number of kills of this kind needed before the detail is known.
		/// add_detail_for_resistance numbers these 1, 2, 3... in the order the details are added.
		/// </summary>
		public int threshold;
		public string detail_text;

		/// <summary>
		/// Stores the three values exactly as given, with no checks.
		/// </summary>
		public monsterdetail(bool strength, int kills_needed, string text) {
			is_it_a_strength = strength;
			threshold = kills_needed;
			detail_text = text;
		}
	}

	/// <summary>
	/// Runs the monster group setup first, then rebuilds the monster types and their actions.
	/// </summary>
	public void initiate_my_stuff() {
		initiate_mgroup_data ();
		initiate_monstertype_data ();
	}

	//the monster types, by the ids the monster groups, summons, arenas and quests name.
	//stats follow from a level (1 to 30) and a kind; ids no one names stay as undefined slots
	private void initiate_monstertype_data() {
		// A new list, not a cleared one: the index-equals-id rule needs it to start empty, and a
		// second call discards every earlier type.
		monstertypes = new List<monsterclass>();

		// Ids must rise from call to call. add_monster_type only pads up to id, so an id below the
		// current count would land at the end of the list, at the wrong index, and add_action
		// would then find another type under that id.
		add_monster_type (0, "wolf", "wolves", 19, 3, "beast", false);
		add_monster_type (1, "rat", "rats", 15, 1, "beast", false);
		add_monster_type (2, "orc", "orcs", 7, 4, "humanoid", false);
		add_monster_type (3, "orc mage", "orc mages", 13, 5, "caster", false);
		add_monster_type (4, "skeleton", "skeletons", 74, 3, "undead", false);
		add_monster_type (5, "skeleton warrior", "skeleton warriors", 77, 5, "undead", false);
		add_monster_type (6, "spider", "spiders", 50, 3, "insect", false);
		add_monster_type (7, "archer", "archers", 83, 5, "humanoid", false);
		add_monster_type (8, "huge spider", "huge spiders", 99, 7, "insect", true);
		// A name that starts with a capital letter is used as it is in sentences, with no "the" in
		// front (see add_monster_type).
		add_monster_type (9, "Tzoahl", "Tzoahl", 51, 12, "insect", true);
		add_monster_type (10, "ghost", "ghosts", 76, 7, "spirit", true);
		add_monster_type (11, "zombie", "zombies", 75, 4, "undead", false);
		add_monster_type (12, "undead wizard", "undead wizards", 78, 9, "undead", true);
		add_monster_type (13, "giant scorpion", "giant scorpions", 100, 6, "insect", false);
		add_monster_type (14, "rat king", "rat kings", 16, 4, "beast", true);
		add_monster_type (15, "angry tree", "angry trees", 95, 8, "plant", true);
		add_monster_type (16, "vampire bat", "vampire bats", 416, 4, "beast", false);
		add_monster_type (17, "giant bat", "giant bats", 49, 7, "beast", true);
		add_monster_type (18, "crusher", "crushers", 61, 6, "beast", false);
		add_monster_type (19, "giant ant", "giant ants", 26, 3, "insect", false);
		add_monster_type (20, "orc warrior", "orc warriors", 9, 6, "humanoid", true);
		add_monster_type (21, "orc warlord", "orc warlords", 14, 9, "humanoid", true);
		add_monster_type (22, "spectre", "spectres", 23, 10, "spirit", true);
		add_monster_type (23, "Xerxe", "Xerxe", 32, 15, "undead", true);
		add_monster_type (24, "young dragon", "young dragons", 1, 12, "dragon", false);
		add_monster_type (25, "chaos worm", "chaos worms", 62, 9, "beast", false);
		add_monster_type (26, "small chaos worm", "small chaos worms", 426, 6, "beast", false);
		add_monster_type (27, "chaos kempa", "chaos kempas", 55, 11, "demon", false);
		add_monster_type (28, "chaos spawn", "chaos spawns", 428, 7, "demon", false);
		add_monster_type (29, "apparition", "apparitions", 56, 10, "spirit", false);
		// Ids 30 to 32 are never named, so the padding loop fills them with unused slots marked
		// forbidden for god summons. The same happens for every other gap below.
		add_monster_type (33, "troll", "trolls", 148, 10, "humanoid", false);
		add_monster_type (34, "ice beast", "ice beasts", 92, 11, "ice", true);
		add_monster_type (35, "ice demon", "ice demons", 119, 13, "ice", true);
		add_monster_type (36, "hunter spider", "hunter spiders", 149, 9, "insect", false);
		add_monster_type (37, "stone golem", "stone golems", 69, 10, "golem", false);
		add_monster_type (38, "pest slime", "pest slimes", 152, 8, "slime", false);
		add_monster_type (40, "vampire", "vampires", 79, 13, "undead", true);
		add_monster_type (41, "fire drake", "fire drakes", 166, 12, "fire", false);
		add_monster_type (42, "fire acolyte", "fire acolytes", 171, 12, "fire", false);
		add_monster_type (43, "minotaur", "minotaurs", 150, 11, "beast", false);
		add_monster_type (44, "cute bunny", "cute bunnies", 154, 1, "beast", false);
		add_monster_type (45, "minotaur overlord", "minotaur overlords", 142, 14, "beast", true);
		add_monster_type (46, "mature dragon", "mature dragons", 2, 16, "dragon", false);
		add_monster_type (47, "elder dragon", "elder dragons", 3, 20, "dragon", false);
		add_monster_type (48, "headless knight", "headless knights", 109, 14, "undead", true);
		add_monster_type (49, "skeletal beast", "skeletal beasts", 207, 10, "undead", false);
		add_monster_type (50, "baby floater", "baby floaters", 27, 5, "aberration", false);
		add_monster_type (51, "floater", "floaters", 28, 8, "aberration", false);
		add_monster_type (52, "master floater", "master floaters", 29, 11, "aberration", false);
		add_monster_type (53, "ancient floater", "ancient floaters", 33, 14, "aberration", true);
		add_monster_type (54, "Ryld", "Ryld", 167, 14, "humanoid", true);
		add_monster_type (55, "mercenary", "mercenaries", 97, 8, "humanoid", false);
		add_monster_type (56, "conjurer", "conjurers", 456, 9, "caster", false);
		add_monster_type (57, "Deluon", "Deluon", 194, 16, "plant", true);
		add_monster_type (58, "ember orc", "ember orcs", 192, 10, "fire", false);
		add_monster_type (59, "ember orc giant", "ember orc giants", 102, 13, "fire", false);
		add_monster_type (60, "ember orc king", "ember orc kings", 103, 16, "fire", true);
		add_monster_type (61, "mud corpse", "mud corpses", 139, 6, "undead", false);
		add_monster_type (62, "wight", "wights", 131, 12, "undead", true);
		add_monster_type (63, "ghoul", "ghouls", 21, 7, "undead", false);
		add_monster_type (64, "banshee", "banshees", 137, 13, "spirit", true);
		add_monster_type (65, "dark wizard", "dark wizards", 47, 14, "caster", true);
		add_monster_type (66, "ogre", "ogres", 11, 12, "humanoid", false);
		add_monster_type (67, "winged evil", "winged evils", 58, 15, "demon", false);
		add_monster_type (68, "gnome", "gnomes", 155, 7, "humanoid", false);
		add_monster_type (69, "gnome mage", "gnome mages", 156, 9, "caster", false);
		add_monster_type (70, "gnome shaman", "gnome shamans", 157, 12, "caster", true);
		add_monster_type (71, "Kratos", "Kratos", 38, 20, "spirit", true);
		add_monster_type (72, "ancient dragon", "ancient dragons", 5, 25, "dragon", false);
		add_monster_type (73, "undead dragon", "undead dragons", 6, 26, "undead", false);
		add_monster_type (75, "wisp", "wisps", 46, 12, "spirit", false);
		add_monster_type (76, "warrior ant", "warrior ants", 208, 6, "insect", false);
		add_monster_type (77, "ant queen", "ant queens", 210, 10, "insect", false);
		add_monster_type (78, "royal ant", "royal ants", 478, 7, "insect", false);
		add_monster_type (79, "shadow beast", "shadow beasts", 190, 14, "beast", false);
		add_monster_type (80, "wyrm", "wyrms", 209, 18, "dragon", false);
		add_monster_type (81, "gigantic bear", "gigantic bears", 212, 12, "beast", false);
		add_monster_type (82, "bloated zombie", "bloated zombies", 101, 8, "undead", false);
		add_monster_type (84, "shadow pixie", "shadow pixies", 213, 12, "aberration", false);
		add_monster_type (85, "frost zombie", "frost zombies", 215, 10, "undead", false);
		add_monster_type (86, "baby dragon", "baby dragons", 486, 8, "dragon", false);
		add_monster_type (87, "dragonling", "dragonlings", 487, 14, "dragon", false);
		add_monster_type (88, "golden dragon", "golden dragons", 30, 28, "dragon", true);
		add_monster_type (89, "heavenly ally", "heavenly allies", 489, 18, "celestial", false);
		add_monster_type (90, "diamond dragon", "diamond dragons", 225, 29, "dragon", true);
		add_monster_type (91, "spectral dragon", "spectral dragons", 232, 30, "undead", true);
		add_monster_type (92, "spectral dragonling", "spectral dragonlings", 492, 15, "undead", false);
		add_monster_type (93, "undead archmage", "undead archmages", 493, 20, "undead", false);
		add_monster_type (94, "skeleton champion", "skeleton champions", 494, 16, "undead", false);
		add_monster_type (95, "archlich", "archliches", 220, 24, "undead", true);
		add_monster_type (96, "lurker", "lurkers", 242, 15, "aberration", false);
		add_monster_type (97, "decoy", "decoys", 497, 1, "golem", false);
		add_monster_type (98, "animated cupboard", "animated cupboards", 498, 6, "golem", false);
		add_monster_type (99, "animated chair", "animated chairs", 499, 3, "golem", false);
		add_monster_type (100, "animated stool", "animated stools", 500, 3, "golem", false);
		add_monster_type (101, "animated bucket", "animated buckets", 501, 3, "golem", false);
		add_monster_type (102, "animated broom", "animated brooms", 502, 3, "golem", false);
		add_monster_type (104, "clay golem", "clay golems", 68, 8, "golem", false);
		add_monster_type (105, "mithril golem", "mithril golems", 505, 14, "golem", false);
		add_monster_type (106, "diamond golem", "diamond golems", 506, 18, "golem", false);
		add_monster_type (107, "Ben", "Ben", 507, 22, "golem", false);
		add_monster_type (108, "Michelle", "Michelle", 508, 24, "golem", false);
		add_monster_type (110, "giant toad", "giant toads", 510, 8, "beast", false);
		add_monster_type (114, "mutant wolf", "mutant wolves", 306, 12, "beast", false);
		add_monster_type (115, "mutant ant", "mutant ants", 307, 10, "insect", false);
		add_monster_type (116, "dark orc", "dark orcs", 105, 13, "humanoid", false);
		add_monster_type (117, "mutant scorpion", "mutant scorpions", 308, 13, "insect", false);
		add_monster_type (118, "evil forest spirit", "evil forest spirits", 299, 14, "plant", false);
		add_monster_type (119, "ice titan", "ice titans", 59, 22, "ice", false);
		add_monster_type (120, "fire titan", "fire titans", 262, 22, "fire", true);
		add_monster_type (126, "nether dwarf", "nether dwarves", 245, 16, "humanoid", false);
		add_monster_type (127, "nether dwarf guard", "nether dwarf guards", 527, 17, "humanoid", false);
		add_monster_type (128, "lava pixie", "lava pixies", 263, 16, "fire", false);
		// Uses the same picture id as the nether dwarf at id 126, as the shaman at id 131 does.
		// Only the level and, for the shaman, the kind differ.
		add_monster_type (129, "nether dwarf berserker", "nether dwarf berserkers", 245, 18, "humanoid", false);
		add_monster_type (130, "vampire lord", "vampire lords", 141, 20, "undead", true);
		add_monster_type (131, "nether dwarf shaman", "nether dwarf shamans", 245, 19, "caster", false);
		add_monster_type (132, "succubus", "succubi", 304, 20, "demon", true);
		add_monster_type (133, "lesser demon", "lesser demons", 254, 16, "demon", false);
		add_monster_type (134, "Chris", "Chris", 303, 22, "undead", true);
		add_monster_type (135, "undead knight", "undead knights", 290, 18, "undead", false);
		add_monster_type (136, "Chaos Demon Lord", "Chaos Demon Lords", 309, 30, "demon", false);
		add_monster_type (137, "hellhound", "hellhounds", 256, 19, "demon", false);
		add_monster_type (138, "chaos fiend", "chaos fiends", 54, 21, "demon", false);
		add_monster_type (142, "nether sphere", "nether spheres", 319, 17, "aberration", false);
		add_monster_type (143, "Tzoahl's mother", "Tzoahl's mothers", 270, 22, "insect", true);
		add_monster_type (144, "lost soul", "lost souls", 279, 16, "spirit", false);
		// The mimics reuse the rat's and the wolf's picture ids (15 and 19) but are of the
		// aberration kind and of a higher level.
		add_monster_type (145, "rat mimic", "rat mimics", 15, 12, "aberration", false);
		add_monster_type (146, "wolf mimic", "wolf mimics", 19, 14, "aberration", false);
		add_monster_type (148, "Vanedor", "Vanedor", 91, 24, "humanoid", true);
		add_monster_type (149, "demon", "demons", 549, 20, "demon", false);
		add_monster_type (150, "greater demon", "greater demons", 550, 24, "demon", false);
		add_monster_type (159, "undead Ryld", "undead Ryld", 303, 24, "undead", false);
		add_monster_type (160, "war ogre", "war ogres", 326, 20, "humanoid", false);
		add_monster_type (161, "undead giant", "undead giants", 561, 20, "undead", false);
		add_monster_type (162, "Ramath", "Ramath", 113, 24, "caster", true);
		add_monster_type (180, "evil ranger", "evil rangers", 342, 22, "humanoid", false);
		add_monster_type (181, "giant frost troll", "giant frost trolls", 581, 23, "ice", false);
		add_monster_type (182, "frost acolyte", "frost acolytes", 330, 22, "ice", false);
		add_monster_type (183, "Nosos", "Nosos", 280, 24, "slime", false);
		add_monster_type (191, "dark invoker", "dark invokers", 291, 24, "caster", true);
		add_monster_type (192, "demonic warrior", "demonic warriors", 292, 20, "demon", false);
		add_monster_type (193, "demonic guard", "demonic guards", 293, 21, "demon", false);
		add_monster_type (194, "demonic champion", "demonic champions", 294, 22, "demon", false);
		add_monster_type (195, "demonic knight", "demonic knights", 295, 23, "demon", false);
		add_monster_type (196, "demonic lord", "demonic lords", 297, 24, "demon", false);
		add_monster_type (197, "demonic master", "demonic masters", 298, 25, "demon", false);
		add_monster_type (200, "TRAZ", "TRAZ", 94, 24, "beast", true);
		add_monster_type (201, "giant snake", "giant snakes", 52, 14, "beast", false);
		add_monster_type (202, "kelpie", "kelpies", 320, 18, "beast", false);
		add_monster_type (203, "grey steed", "grey steeds", 321, 18, "beast", false);
		add_monster_type (204, "nightmare", "nightmares", 311, 20, "demon", false);
		add_monster_type (205, "unicorn", "unicorns", 322, 20, "celestial", false);
		add_monster_type (214, "Zmaj", "Zmaj", 106, 30, "dragon", false);
		add_monster_type (216, "lizardman", "lizardmen", 338, 18, "humanoid", false);
		add_monster_type (217, "lizardman shaman", "lizardman shamans", 617, 19, "caster", false);
		add_monster_type (218, "poison drake", "poison drakes", 275, 24, "dragon", true);
		add_monster_type (219, "griffin", "griffins", 339, 18, "beast", false);
		add_monster_type (220, "ROC", "ROCs", 314, 25, "beast", true);
		add_monster_type (221, "dracolich", "dracoliches", 217, 30, "undead", true);
		add_monster_type (222, "lich servant", "lich servants", 622, 22, "undead", false);
		add_monster_type (223, "undead minotaur", "undead minotaurs", 313, 19, "undead", false);
		add_monster_type (224, "manticore", "manticores", 336, 25, "beast", true);
		add_monster_type (231, "Havoc", "Havoc", 380, 25, "beast", false);
		add_monster_type (232, "Shraz", "Shraz", 382, 24, "caster", false);
		add_monster_type (233, "lizardman knight", "lizardman knights", 633, 23, "humanoid", false);
		add_monster_type (235, "drop bear", "drop bears", 384, 15, "beast", false);
		add_monster_type (236, "giant rat", "giant rats", 636, 6, "beast", false);
		add_monster_type (237, "snake", "snakes", 637, 5, "beast", false);
		add_monster_type (238, "animated wardrobe", "animated wardrobes", 638, 10, "golem", false);
		add_monster_type (239, "angel", "angels", 639, 22, "celestial", false);

		// Must come after the last add_monster_type: every add_action indexes monstertypes[id] and
		// reads the melee action that add_monster_type puts at index 1.
		add_monster_actions ();
	}

	//what some monster types do beyond advancing and hitting, as their names say: archers shoot and step back,
	//acolytes and shamans cast and heal, trolls regenerate, the ant queen summons, floaters and griffins move foes...
	//the actions that an ally can't take go to types that no player's skill or spell summons as an ally
	private void add_monster_actions() {
		// One variable reused for each new action, so any field settings must follow the
		// add_action call they belong to.
		monsteraction act;

		// Damage entries have the form type@min@max, the same form as the melee attack built in
		// add_monster_type. Here an arrow does 12 to 24 pierce.
		act = add_action (7, "shoot", 2, 8, 0, "shoots an arrow at", "bow");   //archer
		act.damages.Add("pierce@12@24");
		// Taken only when a foe is adjacent, and only after a recharge of 100. Its output fields
		// are set the same way as the griffin's fly below.
		act = add_action (7, "retreat", 1, 1, 100, "steps back", "");
		act.output_min = 1; act.output_max = 2; act.output_id = 2;
		// Same reach as the archer's shot, but with a spellcaster target condition and a
		// dam_range_max of 8.
		act = add_action (180, "targeted shoot", 2, 8, 0, "aims an arrow at", "bow");   //evil ranger: spellcasters first
		act.other_condition = "SPELLCASTER"; act.dam_range_max = 8;
		act.damages.Add("pierce@46@92");

		act = add_action (42, "ball", 1, 6, 200, "hurls a fire ball at", "fire");   //fire acolyte
		// dam_range_max 1 and "hit optimal tile:false" go with a fire ball, so the hit spreads to
		// the tiles around the target rather than only the one foe.
		act.dam_range_max = 1; act.playerimpactshown = true;
		act.output_type.Add("hit optimal tile:false"); act.output_type.Add("fire ball");
		act.damages.Add("fire@26@52");
		act = add_action (182, "cross", 1, 4, 200, "sends out a cross of frost at", "freeze");   //frost acolyte
		act.dam_range_max = 4; act.playerimpactshown = true;
		act.output_type.Add("frost");
		// The trailing @0 is the same cold suffix that add_monster_type adds to cold melee damage,
		// commented there as no freeze.
		act.damages.Add("cold@46@92@0");
		act = add_action (82, "blast", 1, 1, 200, "sprays poison at", "spit");   //bloated zombie
		act.dam_range_max = 1; act.playerimpactshown = true;
		act.output_type.Add("poison");
		act.damages.Add("poison@18@36");

		// Reach 1 to 99 means any foe within 99 tiles allows it. It fires only below half health
		// and restores 50 to 100.
		act = add_action (33, "heal self", 1, 99, 300, "regenerates", "blessing");   //troll
		act.other_condition = "half of health left"; act.output_min = 50; act.output_max = 100;
		act = add_action (217, "heal other", 1, 99, 300, "heals an ally", "blessing");   //lizardman shaman
		// The "any_" prefix tests the allies' health rather than the caster's own. Healing reaches
		// allies up to 6 tiles away.
		act.other_condition = "any_half of health left"; act.dam_range_max = 6; act.output_min = 150; act.output_max = 300;
		act = add_action (131, "heal all", 1, 99, 300, "heals", "blessing");   //nether dwarf shaman
		act.other_condition = "any_half of health left"; act.dam_range_max = 6; act.output_min = 150; act.output_max = 300;
		act = add_action (232, "heal all other", 1, 99, 300, "heals an ally", "blessing");   //Shraz
		act.other_condition = "any_half of health left"; act.dam_range_max = 6; act.output_min = 200; act.output_max = 400;
		act = add_action (21, "buff self", 1, 99, 500, "roars with fury", "ogre");   //orc warlord
		act.target_condition_displaytext = "Fury"; act.output_min = 300; act.output_max = 500;
		// A buff's damage entry carries a stat change, here accuracy +20 to +30. output_min/max
		// are set alongside the condition's display text.
		act.damages.Add("accuracy@20@30");
		act = add_action (70, "buff all", 1, 99, 500, "blesses its allies", "blessing");   //gnome shaman
		act.target_condition_displaytext = "Shaman's blessing"; act.output_min = 300; act.output_max = 500;
		act.damages.Add("accuracy@20@30");
		act = add_action (64, "debuff enemies", 1, 6, 500, "wails", "ghost shout");   //banshee
		act.target_condition_displaytext = "Banshee's wail"; act.output_min = 300; act.output_max = 500;
		act.output_type.Add("ALL");
		// Negative bounds turn the same accuracy entry into a penalty of 20 to 30. "ALL" is put in
		// output_type for the enemies.
		act.damages.Add("accuracy@-30@-20");
		act = add_action (95, "dispel holychant", 1, 99, 300, "dispels the holy chant", "undead spell");   //archlich
		act.other_condition = "holychant active";

		act = add_action (77, "summon", 1, 99, 300, "summons a royal ant", "summoning");   //ant queen
		// output_id 78 is the royal ant type added above with id 78. action_limit caps this action
		// at 4.
		act.output_id = 78; act.output_min = 1; act.output_max = 1; act.action_limit = 4;
		act.output_type.Add("close by");

		act = add_action (44, "move randomly", 1, 99, 0, "hops around", "");   //cute bunny
		act.output_min = 1; act.output_max = 2;
		act = add_action (235, "jump", 2, 5, 200, "drops down next to its prey", "");   //drop bear
		// Reach 2 to 5 with an "adjacent" condition; the two output_type entries fill slots by
		// position, the first left empty.
		act.other_condition = "adjacent"; act.output_min = 2; act.output_max = 5;
		act.output_type.Add(""); act.output_type.Add("false");
		act = add_action (219, "fly", 1, 1, 300, "snatches a foe and flies off", "");   //griffin
		act.output_min = 3; act.output_max = 5; act.output_id = 2;
		act = add_action (15, "whipaway", 1, 1, 300, "lashes out and hurls a foe away", "impact");   //angry tree
		act.output_min = 3; act.output_max = 5;
		// The returned action is not needed: add_action has already appended it with all its
		// settings.
		add_action (27, "wobblearound", 1, 3, 300, "twists the space around it", "swirl");   //chaos kempa
		add_action (51, "teleport player", 2, 6, 300, "drags", "teleport");   //floater
		// Reach 1 to 99 and no recharge: the apparition fades as soon as it is down to a fourth of
		// its health.
		act = add_action (29, "die", 1, 99, 0, "fades away", "");   //apparition
		act.other_condition = "fourth of health left";
		add_action (54, "tell", 1, 99, 500, "laughs: your quest ends here!", "");   //Ryld
	}

	//one more action of monster type id (after "advance" and its melee attack), taken when the nearest foe is dist_min
	//to dist_max away and the action has recharged; as likely as the others, aimed as well as the melee attack
	private monsteraction add_action(int id, string type, int dist_min, int dist_max, int recharge, string text, string sound) {
		// Builds the action on top of the defaults that every field not set here keeps.
		monsteraction act = new monsteraction();
		act.type = type;
		act.distance_to_any_enemy_min = dist_min;
		act.distance_to_any_enemy_max = dist_max;
		// Every added action gets a chance of 100, the same as advance and melee, so no action is
		// favoured over another when several are possible.
		act.chance_if_possible = 100;
		act.recharge_needed = recharge;
		act.actiontext = text;
		act.soundid = sound;
		// id must name a type made by add_monster_type, whose action list holds advance at 0 and
		// melee at 1. The extra action then aims as well as that melee attack, for example 60 +
		// 12*7 = 144 for the level 7 fire acolyte... no: 60 + 12*12 = 204 for the level 12 fire
		// acolyte.
		act.accuracy = monstertypes[id].actions[1].accuracy;
		// Appended after advance and melee, so a type's extra actions keep the order of the
		// add_action calls.
		monstertypes[id].actions.Add(act);
		return act;
	}

	private void add_monster_type(int id, string name, string pluralname, int picid, int level, string kind, bool boss) {
		// Padding: with 30 types present (ids 0 to 29), id 33 first adds unused slots 30, 31 and
		// 32, so the new type lands at index 33.
		while (monstertypes.Count < id) {
			monsterclass unused = new monsterclass();
			unused.forbidden_for_god_summon = true;
			monstertypes.Add(unused);
		}
		monsterclass mon = new monsterclass();
		mon.mon_name = name;
		mon.mon_pluralname = pluralname;
		// "wolf" gives "the wolf" and "The wolf"; a capitalised name such as "Tzoahl" or "TRAZ" is
		// kept as it is in both. name must not be empty, since name[0] is read.
		mon.sentencename = "the " + name;
		mon.bigsentencename = "The " + name;
		mon.thirdpersonname = "it";
		if (char.IsUpper(name[0])) {
			mon.sentencename = name;
			mon.bigsentencename = name;
		}
		mon.picture_id = picid;

		// Health grows with the square of the level. At level 3: min 8 + 5*9 = 53, max 12 + 7*9 =
		// 75.
		mon.hp_min = 8 + 5 * level * level;
		mon.hp_max = 12 + 7 * level * level;
		// Bosses get double health and a flee chance of 0. For example, the level 12 Tzoahl has
		// 728..1020, doubled to 1456..2040.
		if (boss) {
			mon.hp_min *= 2;
			mon.hp_max *= 2;
			mon.flee_chance = 0;
		}
		// The stats below grow linearly with level. At level 10: str 18, speed 100, evade 120,
		// each armour value 20, tremor push resistance 50, gold 20 to 80.
		mon.hp_read_difficulty = 10 + 3 * level;
		mon.str = 8 + level;
		mon.speed = 90 + level;
		mon.evade = 60 + 6 * level;
		mon.AC_slice = 2 * level;
		mon.AC_pierce = 2 * level;
		mon.AC_bludg = 2 * level;
		mon.resistance_to_tremorpush = 5 * level;
		// exp_gain_constant is 5 + 3*level², so 305 at level 10.
		mon.exp_gain_constant = 5 + 3 * level * level;
		mon.gold_min = 2 * level;
		mon.gold_max = 8 * level;
		mon.loot_mincount = 0;
		mon.loot_maxcount = 1;
		mon.loot_chancebyitem = 25;
		// One random loot entry whose ninth argument grows with level squared: 20 + 30*9 = 290 at
		// level 3. With loot_maxcount 1, at most one item drops.
		mon.loot.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 1, 20 + 30 * level * level, 100));

		string damagetype = "slice";
		string verb = "hits";
		// Only the crit resistance floor at the end of the method uses this.
		int resist = 3 * level;
		// Any kind that is not matched here, humanoid included, keeps slice damage and the verb
		// "hits", and gets no extra resistances.
		switch (kind) {
		case "beast":
			damagetype = "pierce"; verb = "bites";
			break;
		case "insect":
			damagetype = "pierce"; verb = "bites";
			mon.mon_respoison = 50;
			break;
		case "humanoid":
			break;
		case "caster":
			damagetype = "magic"; verb = "casts a spell at";
			mon.mon_resmagic = 50;
			mon.sp_min = 10 * level; mon.sp_max = 15 * level; mon.sp_regen = 100;
			break;
		case "undead":
			verb = "claws";
			mon.is_it_an_undead = true; mon.does_it_bleed = false;
			mon.mon_resdrain = 75; mon.mon_respoison = 100; mon.mon_ressleep = 100; mon.mon_resparal = 50;
			break;
		case "spirit":
			damagetype = "drain"; verb = "touches";
			mon.is_it_an_undead = true; mon.does_it_bleed = false;
			mon.mon_resdrain = 100; mon.mon_respoison = 100; mon.mon_ressleep = 100; mon.mon_resstone = 100;
			break;
		case "celestial":
			damagetype = "magic"; verb = "smites";
			mon.does_it_bleed = false;
			mon.mon_resmagic = 50; mon.mon_resdrain = 100;
			break;
		case "fire":
			damagetype = "fire"; verb = "burns";
			mon.mon_resfire = 90;
			break;
		case "ice":
			damagetype = "cold"; verb = "freezes";
			mon.mon_rescold = 90;
			break;
		case "demon":
			verb = "claws";
			mon.mon_resfire = 50; mon.mon_resmagic = 30;
			break;
		case "dragon":
			damagetype = "fire"; verb = "breathes fire at";
			mon.mon_resfire = 60; mon.mon_rescold = 30; mon.mon_reselec = 30; mon.mon_resmagic = 30;
			break;
		case "golem":
			damagetype = "bludgeon"; verb = "pounds";
			mon.does_it_bleed = false;
			mon.mon_resstone = 100; mon.mon_respoison = 100; mon.mon_resdrain = 100; mon.mon_ressleep = 100; mon.mon_resparal = 100;
			break;
		case "slime":
			damagetype = "poison"; verb = "dissolves";
			mon.does_it_bleed = false;
			mon.mon_respoison = 90; mon.mon_rescrit = 50;
			break;
		case "plant":
			damagetype = "bludgeon"; verb = "lashes";
			mon.does_it_bleed = false;
			mon.mon_respoison = 50; mon.mon_ressleep = 50;
			break;
		case "aberration":
			damagetype = "magic"; verb = "zaps";
			mon.mon_resmagic = 40; mon.mon_resparal = 40;
			break;
		}
		// Crit resistance is the larger of the kind's value and 3*level capped at 50. A level 5
		// humanoid gets 15, a level 20 gets 50, and a level 8 slime keeps its 50 (not 24).
		mon.mon_rescrit = Mathf.Max(mon.mon_rescrit, Mathf.Min(50, resist));

		//move up to the nearest foe, and attack it when adjacent
		monsteraction advance = new monsteraction();
		// Taken whenever the nearest foe is 2 to 99 tiles away. At distance 1, melee applies
		// instead.
		advance.type = "advance";
		advance.distance_to_any_enemy_min = 2;
		advance.distance_to_any_enemy_max = 99;
		advance.chance_if_possible = 100;
		advance.recharge_needed = 0;
		advance.actiontext = "moves";
		mon.actions.Add(advance);

		monsteraction attack = new monsteraction();
		attack.type = "melee";
		attack.distance_to_any_enemy_min = 1;
		attack.distance_to_any_enemy_max = 1;
		attack.chance_if_possible = 100;
		attack.recharge_needed = 0;
		// Accuracy is 60 + 12*level, for example 120 at level 5. add_action copies this value into
		// the type's extra actions.
		attack.accuracy = 60 + 12 * level;
		attack.actiontext = verb;
		attack.soundid = "physical";
		// Damage is (2 + 2*level) to (4 + 4*level) of the kind's type. A level 4 beast gets
		// "pierce@10@20", and the level 11 ice beast gets "cold@24@48@0".
		attack.damages.Add(damagetype + "@" + (2 + 2 * level) + "@" + (4 + 4 * level) + (damagetype.Equals("cold") ? "@0" : ""));   //cold: no freeze
		mon.actions.Add(attack);

		//the party learns its resistances by fighting it; undead fear weapons against the undead
		add_detail_for_resistance(mon, mon.mon_resfire, "fire");
		add_detail_for_resistance(mon, mon.mon_rescold, "cold");
		add_detail_for_resistance(mon, mon.mon_reselec, "lightning");
		add_detail_for_resistance(mon, mon.mon_resmagic, "magic");
		add_detail_for_resistance(mon, mon.mon_respoison, "poison");
		add_detail_for_resistance(mon, mon.mon_resdrain, "lifedrain");
		add_detail_for_resistance(mon, mon.mon_ressleep, "sleep");
		// Set for the undead and spirit kinds. This detail needs 2 kills and is not a strength.
		if (mon.is_it_an_undead) {
			mon.strengths_and_weaknesses.Add(new monsterdetail(false, 2, "vs. undead weapons"));
		}
		// Added after any padding, so the type sits at index id. Anything that reads
		// monstertypes[id] must come after this.
		monstertypes.Add(mon);

		//casters cast their spell from a distance too
		if (kind.Equals("caster")) {
			// Casters also get a ranged shot at 2 to 6 tiles, with the same verb and damage string
			// as their melee attack. It has to follow the Add above, since add_action looks the
			// type up by id.
			add_action (id, "shoot", 2, 6, 0, verb, "magicmissile").damages.Add(attack.damages[0]);
		}
	}

	private void add_detail_for_resistance(monsterclass mon, int resistance, string element) {
		// The threshold is the number of details already present plus one, so a second resistance
		// needs 2 kills.
		if (resistance >= 50) {
			mon.strengths_and_weaknesses.Add(new monsterdetail(true, mon.strengths_and_weaknesses.Count + 1, "resists " + element));
		}
	}
}
