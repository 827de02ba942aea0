/*
 * Builds a table of eleven random dungeon types on request. Each type ties together room category
 * names, boss room category names, ordinary, nasty and boss monster group names, and three tile
 * numbers. initiate_my_stuff is the only public way in: it calls initiate_dgn_type_data, which
 * replaces dgn_types with a fresh list and fills it through create_list and the Dgn_type_Class
 * constructor. Entries carry no key and are reachable only by list position, so the initialisation
 * call has to happen before any lookup.
 */
using System.Collections.Generic;
using UnityEngine;

//the kinds of random dungeon (MapClass.randommap_dgn_type): which rooms they are built of, who lives there, and their tiles
public class DgnTypeReferencer : MonoBehaviour {
    /// <summary>
    /// Empty until initiate_my_stuff runs. Afterwards the list position is the type number written
    /// above each Add call, 0 to 10, so reordering those calls renumbers the types.
    /// </summary>
    public List<Dgn_type_Class> dgn_types = new List<Dgn_type_Class>();

    /// <summary>
    /// Plain record of one dungeon type. The constructor keeps the lists it is given by reference,
    /// so each entry relies on create_list handing it lists of its own.
    /// </summary>
    public class Dgn_type_Class {
        public List<string> room_categories;
        public List<string> boss_room_categories;
        /// <summary>
        /// Duplicates are kept as written: for example "ember orcs" appears twice in entry 1 and
        /// "pair of trolls" twice in entry 4.
        /// </summary>
        public List<string> monstergroups;
        public List<string> nasty_monstergroups;
        public List<string> boss_monstergroups;
        /// <summary>
        /// Every entry uses tileset 2. Entries 2, 4 and 6 to 9 use floor 3 and wall 4, while
        /// entries 0, 1, 3, 5 and 10 use floor 1 and wall 2.
        /// </summary>
        public int tileset;
        public int floor_tile;
        public int wall_tile;

        /// <summary>
        /// Arguments map in order onto the fields, so the three trailing ints of each Add call are
        /// tileset, floor tile and wall tile.
        /// </summary>
        public Dgn_type_Class(List<string> rooms, List<string> bossrooms, List<string> groups, List<string> nasties, List<string> bosses, int set, int floor, int wall) {
            room_categories = rooms;
            boss_room_categories = bossrooms;
            monstergroups = groups;
            nasty_monstergroups = nasties;
            boss_monstergroups = bosses;
            tileset = set;
            floor_tile = floor;
            wall_tile = wall;
        }
    }

    /// <summary>
    /// A new list is assigned before adding, so a repeated call rebuilds the eleven entries instead
    /// of appending a second set.
    /// </summary>
    void initiate_dgn_type_data() {
        dgn_types = new List<Dgn_type_Class>();
        //0: orc hideout
        dgn_types.Add(new Dgn_type_Class(create_list("plain", "plainwithstuff", "structures", "structures with nasties", "secret tunnels", "dead ends"), create_list("vaults with boss"),
            create_list("orcs", "orc warriors", "orc mage party"), create_list("orc warriors"), create_list("orc warlord"), 2, 1, 2));
        //1: ember orc halls
        dgn_types.Add(new Dgn_type_Class(create_list("plain", "plainwithstuff", "structures", "structures with nasties", "vaults", "dead ends"), create_list("vaults with boss"),
            create_list("ember orcs", "ember orcs", "ember orc giants"), create_list("ember orc giants"), create_list("ember orc king"), 2, 1, 2));
        //2: abandoned mine
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "cave nests", "mine specials", "secret tunnels", "dead ends"), create_list("mine boss-like"),
            create_list("zombies", "mud corpses", "ghouls"), create_list("pest slimes"), create_list("wight"), 2, 3, 4));
        //3: gnome labyrinth
        dgn_types.Add(new Dgn_type_Class(create_list("plain", "structures", "structures with nasties", "secret structures", "secret tunnels", "dead ends"), create_list("secret tunnel boss"),
            create_list("gnomes", "gnomes", "gnome mages"), create_list("gnome mages"), create_list("gnome shaman"), 2, 1, 2));
        //4: troll cave
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "cave nests", "huge cave", "dead ends"), create_list("grave specials"),
            create_list("pair of trolls", "pair of trolls", "group of trolls"), create_list("group of trolls"), create_list("ice beast"), 2, 3, 4));
        //5: battlefield
        dgn_types.Add(new Dgn_type_Class(create_list("plain", "plainwithstuff", "structures", "structures with nasties", "dead ends"), create_list("grave specials"),
            create_list("mercenaries", "mercs and archers", "skeleton warriors"), create_list("mercs and conjurers"), create_list("headless knight"), 2, 1, 2));
        //6: vast tunnels
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "cave nests", "huge cave", "secret tunnels", "dead ends"), create_list("secret tunnel boss"),
            create_list("spiders", "hunter spiders", "giant snakes"), create_list("huge spider"), create_list("Tzoahl"), 2, 3, 4));
        //7: tunnel lair
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "cave nests", "huge cave with nasties", "secret tunnels", "dead ends"), create_list("secret tunnel boss"),
            create_list("skeletal beasts", "shadow beast", "skeletal beasts"), create_list("shadow beast"), create_list("vampire"), 2, 3, 4));
        //8: deep tunnels
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "huge cave", "huge cave with nasties", "secret treasures", "dead ends"), create_list("secret tunnel boss"),
            create_list("lost souls", "nether spheres", "lost souls"), create_list("nether spheres"), create_list("undead knights"), 2, 3, 4));
        //9: deep mine lair
        dgn_types.Add(new Dgn_type_Class(create_list("cave plain", "mine specials", "cave nests", "dead ends"), create_list("mine boss-like"),
            create_list("plain nether dwarves", "plain nether dwarves", "neth/d berserkers"), create_list("neth/d berserkers"), create_list("neth/d shaman"), 2, 3, 4));
        //10: forgotten depths
        dgn_types.Add(new Dgn_type_Class(create_list("god location", "vaults", "vaults with super", "secret treasures"), create_list("vaults with boss"),
            create_list("lesser demons", "hellhounds", "chaos fiends"), create_list("chaos fiends"), create_list("succubus"), 2, 1, 2));
    }

    /// <summary>
    /// Public entry for building the table; until it is called, dgn_types stays empty.
    /// </summary>
    public void initiate_my_stuff() {
        initiate_dgn_type_data();
    }

    /// <summary>
    /// Copies the params array into a new List, so no two entries share a list. Calling it with no
    /// arguments yields an empty list.
    /// </summary>
    private List<string> create_list(params string[] stringlist) {
        List<string> new_list = new List<string>();
        foreach (string s in stringlist) {
            new_list.Add(s);
        }
        return new_list;
    }
}
