/*
 * Builds and serves a fixed lookup table of per-tile properties for 13 tilesets of 400 tiles each:
 * a text description, a walkable flag, a bridge flag and an integer see-through value.
 * initiate_my_stuff fills the table in four passes, in this order: descriptions, see-through
 * values, walkable flags and bridge flags. It uses direct index writes, range loops and two
 * private helpers that write runs of consecutive tiles. The four public give_ methods each read
 * one property for a (tileset, tileid) pair, and log an error and return a default value when
 * either index is out of range. The table exists only after initiate_my_stuff has run, so it must
 * be called before any give_ method.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start and Update are empty, so Unity's component lifecycle never fills the table; whoever owns
/// this component has to call initiate_my_stuff explicitly.
/// </summary>
public class TileParameters : MonoBehaviour {

	//the overall collection list for all the tiles
	List<List<Tileproperties>> tile_data;


	/// <summary>
	/// Does nothing, so tile_data stays null until initiate_my_stuff runs.
	/// </summary>
	public TileParameters(){

	}

	/// <summary>
	/// Rebuilds tile_data from scratch on every call and replaces any earlier table. Within each
	/// pass the writes run top to bottom and a later write wins, so where a range loop and a
	/// single-index write touch the same tile, the line that runs last decides the value;
	/// reordering lines can change results. No write is bounds-checked, so every set index must be
	/// below 13 and every tile index below 400. An out-of-range write throws
	/// ArgumentOutOfRangeException partway through and leaves the table half filled.
	/// </summary>
	public void initiate_my_stuff(){

		// The outer index is the tileset (0..12) and the inner index is the tile id (0..399),
		// matching the two loop bounds below.
		tile_data = new List<List<Tileproperties>> ();

		//initialize every tile
		for (int i = 0; i < 13; i++) {
			List<Tileproperties> tempTilelist = new List<Tileproperties>();
			for (int j = 0; j < 400; j++) {
				// Each tile gets its own object: empty description, not walkable, not a bridge,
				// see-through 0. A tile keeps these values unless a later line changes it. For
				// example, every tile of sets 6 and 9 stays not walkable, because no walkable
				// write in this method targets those sets.
				tempTilelist.Add (new Tileproperties (string.Empty, false, false, 0));
			}
			tile_data.Add (tempTilelist);
		}

		//add the actual properties to the tiles
		//0000000000000000000000000000
		for (int k = 0; k < 16; k++) {
			// Tiles 0..15 get a shared description first. The single writes below then overwrite
			// 2, 8, 11 and 14, so those four read "a river mouth" and the other twelve keep the
			// coastline text.
			tile_data [0] [k].lookdescription = "grassy coastline";
		}
		tile_data[0][2].lookdescription = "a river mouth";
		tile_data[0][8].lookdescription = "a river mouth";
		tile_data[0][11].lookdescription = "a river mouth";
		tile_data[0][14].lookdescription = "a river mouth";
		tile_data[0][18].lookdescription = "a lair";
		tile_data[0][19].lookdescription = "a lair";
		// Set 0 receives descriptions only up to tile 107, so every later tile in this set keeps
		// the empty string, and give_tile_description returns that empty string as is.
		tile_data[0][44].lookdescription = "a river";
		tile_data[0][47].lookdescription = "a river";
		tile_data[0][50].lookdescription = "a river";
		tile_data[0][54].lookdescription = "a river mouth";
		tile_data[0][60].lookdescription = "a river mouth";
		tile_data[0][63].lookdescription = "a river mouth";
		tile_data[0][66].lookdescription = "a river mouth";
		tile_data[0][70].lookdescription = "sandy ground";
		tile_data[0][72].lookdescription = "sandy ground";
		tile_data[0][79].lookdescription = "sandy ground";
		tile_data[0][81].lookdescription = "sandy ground";
		tile_data[0][84].lookdescription = "a paved road";
		tile_data[0][85].lookdescription = "a paved road";
		tile_data[0][86].lookdescription = "a paved road";
		tile_data[0][87].lookdescription = "a paved road";
		tile_data[0][90].lookdescription = "a desert road";
		tile_data[0][92].lookdescription = "a desert road";
		tile_data[0][99].lookdescription = "a desert road";
		tile_data[0][101].lookdescription = "a desert road";
		tile_data[0][104].lookdescription = "a paved road";
		tile_data[0][105].lookdescription = "a paved road";
		tile_data[0][106].lookdescription = "a paved road";
		tile_data[0][107].lookdescription = "a paved road";

		//1111111111111111111111111111111111111111111111111111
		tile_data [1] [0].lookdescription = "a window";
		tile_data [1] [5].lookdescription = "a barred window";
		tile_data [1] [6].lookdescription = "a window";
		tile_data [1] [8].lookdescription = "stairs leading up";
		tile_data [1] [9].lookdescription = "stairs leading down";
		tile_data [1] [10].lookdescription = "swinging doors";
		tile_data [1] [11].lookdescription = "a door";
		tile_data [1] [12].lookdescription = "an opening";
		tile_data [1] [13].lookdescription = "a broken door";
		tile_data [1] [14].lookdescription = "decorative armor";
		tile_data[1][15].lookdescription = "a decorative water fountain";
		tile_data[1][16].lookdescription = "a barred window";
		tile_data[1][18].lookdescription = "stairs leading up";
		tile_data[1][19].lookdescription = "stairs leading down";
		tile_data[1][24].lookdescription = "a door";
		tile_data[1][25].lookdescription = "a door";
		tile_data[1][26].lookdescription = "an opening";
		tile_data[1][27].lookdescription = "a broken door";
		tile_data[1][28].lookdescription = "a temple front";
		tile_data[1][32].lookdescription = "a door";
		tile_data[1][33].lookdescription = "a stone arch";
		tile_data[1][34].lookdescription = "a broken door";
		tile_data[1][35].lookdescription = "a steelbar door with a skull";
		tile_data[1][36].lookdescription = "a stone arch with a skull";
		tile_data[1][37].lookdescription = "a broken steel skull door";
		tile_data[1][38].lookdescription = "a door";
		tile_data[1][39].lookdescription = "a wooden opening";
		tile_data[1][40].lookdescription = "a broken door";
		tile_data[1][41].lookdescription = "a door";
		tile_data[1][42].lookdescription = "a stone opening";
		tile_data[1][43].lookdescription = "a broken door";
		tile_data[1][44].lookdescription = "stairs leading up";
		tile_data[1][45].lookdescription = "stairs leading down";
		tile_data[1][46].lookdescription = "a walled up doorway";
		tile_data[1][47].lookdescription = "stairs leading up";
		tile_data[1][48].lookdescription = "stairs leading down";
		tile_data[1][49].lookdescription = "a walled up doorway";
		tile_data[1][50].lookdescription = "stairs leading up";
		tile_data[1][51].lookdescription = "stairs leading down";
		tile_data[1][52].lookdescription = "a walled up doorway";
		tile_data[1][58].lookdescription = "skeletal remains";
		tile_data[1][88].lookdescription = "a door";
		tile_data[1][90].lookdescription = "a stone doorway";
		tile_data[1][92].lookdescription = "a stone doorway";
		tile_data[1][94].lookdescription = "a stone doorway";
		tile_data[1][96].lookdescription = "a stone doorway";
		tile_data[1][98].lookdescription = "a stone doorway";
		tile_data[1][100].lookdescription = "a stone doorway";
		// Indices do not need to be ascending. These four tiles sit far above their neighbours in
		// the listing, and order only matters when the same tile is written twice.
		tile_data[ 1 ][ 301 ].lookdescription = "a crude rusty engraving";
		tile_data[ 1 ][ 302 ].lookdescription = "a crude rusty engraving";
		tile_data[ 1 ][ 303 ].lookdescription = "a crude rusty engraving";
		tile_data[ 1 ][ 304 ].lookdescription = "a crude rusty engraving";
		tile_data[1][114].lookdescription = "a stone doorway";
		tile_data[1][116].lookdescription = "a stone doorway";
		tile_data[1][145].lookdescription = "skeletal remains";
		tile_data[1][165].lookdescription = "skeletal remains";
		// Writes the five strings to consecutive tiles starting at 7 * 32 = 224, so tiles 224..228
		// become carved walls.
		this.add_descr_to_tiles (1, 7 * 32, new string[]{ "a carved wall", "a carved wall", "a carved wall", "a carved wall", "a carved wall" });

		//22222222222222222222222222222222222222
		tile_data [2] [0].lookdescription = "a mine";
		tile_data [2] [1].lookdescription = "a mine";
		tile_data [2] [2].lookdescription = "a mine";
		tile_data [2] [3].lookdescription = "a tomb";
		tile_data [2] [4].lookdescription = "a fortress";
		tile_data [2] [5].lookdescription = "a castle";
		tile_data [2] [6].lookdescription = "a castle";
		tile_data [2] [7].lookdescription = "a tower";
		tile_data[2][8].lookdescription = "a hut";
		tile_data[2][9].lookdescription = "a hut";
		tile_data[2][10].lookdescription = "a hut";
		tile_data[2][11].lookdescription = "a hut";
		tile_data[2][12].lookdescription = "a tunnel";
		tile_data[2][13].lookdescription = "a tunnel";
		tile_data[2][14].lookdescription = "a city";
		tile_data[2][15].lookdescription = "a settlement";
		tile_data[2][16].lookdescription = "a narrow hole or lair";
		tile_data[2][17].lookdescription = "a narrow hole or lair";
		tile_data[2][18].lookdescription = "a narrow hole or lair";
		tile_data[2][19].lookdescription = "a castle";
		tile_data[2][20].lookdescription = "an eery skull";
		tile_data[2][21].lookdescription = "an eery skull";
		tile_data[2][22].lookdescription = "an eery skull";
		tile_data[2][23].lookdescription = "a castle";
		tile_data[2][24].lookdescription = "a sandstone house";
		tile_data[2][25].lookdescription = "a ladder";
		tile_data[2][26].lookdescription = "a ladder";
		tile_data[2][27].lookdescription = "a tower";
		tile_data[2][28].lookdescription = "a mine shaft";
		tile_data[2][29].lookdescription = "a mine shaft";
		tile_data[2][30].lookdescription = "stairs leading down";
		tile_data[2][31].lookdescription = "stairs leading up";
		tile_data[2][32].lookdescription = "stairs leading down";
		tile_data[2][33].lookdescription = "stairs leading up";
		tile_data[2][34].lookdescription = "stairs leading down";
		tile_data[2][35].lookdescription = "a door";
		tile_data[2][36].lookdescription = "a barricaded door";
		tile_data[2][37].lookdescription = "a steelbar door";
		tile_data[2][38].lookdescription = "a door";
		tile_data[2][39].lookdescription = "a door with a skull";
		tile_data[2][40].lookdescription = "an eery skull";
		tile_data[2][41].lookdescription = "an eery skull";
		tile_data[2][42].lookdescription = "an eery skull";
		tile_data[2][43].lookdescription = "a heavy door";
		tile_data[2][44].lookdescription = "a passageway";
		tile_data[2][45].lookdescription = "a minotaur door";
		tile_data[2][46].lookdescription = "a fortified door";
		tile_data[2][47].lookdescription = "a minotaur door";
		tile_data[2][48].lookdescription = "a door";
		tile_data[2][49].lookdescription = "a broken door";
		tile_data[2][50].lookdescription = "a door";
		tile_data[2][51].lookdescription = "a steelbar door";
		tile_data[2][52].lookdescription = "a door";
		tile_data[2][53].lookdescription = "a broken door";
		tile_data[2][54].lookdescription = "an icy cave";
		tile_data[2][55].lookdescription = "a group of huts";
		tile_data[2][56].lookdescription = "a small door";
		tile_data[2][57].lookdescription = "a magic portal";
		// Six entries starting at 58 cover tiles 58..63 and fill the gap before the next single
		// write at 72.
		this.add_descr_to_tiles (2, 58, new string[]{ "stairs down", "stairs up", "stairs", "an archway", 
			"stairs", "an entrance" });
		tile_data[2][72].lookdescription = "a collapsed hut";
		tile_data[2][73].lookdescription = "a stone hut";
		tile_data[2][74].lookdescription = "a dimly glowing red door";
		tile_data[2][80].lookdescription = "a skull that acts like a lever";
		tile_data[2][81].lookdescription = "a skull that acts like a lever";
		tile_data[2][82].lookdescription = "a lever";
		tile_data[2][83].lookdescription = "a lever";
		tile_data[2][84].lookdescription = "a pulsating heart, acting like a button";
		tile_data[2][85].lookdescription = "a pulsating heart, acting like a button";
		tile_data[2][100].lookdescription = "a power node";
		// The upper bound is exclusive, so tiles 107..118 become spheres and tile 119 keeps an
		// empty description.
		for (int i = 107; i < 119; i++) {
			tile_data[2] [i].lookdescription = "a magical sphere";
		}
		tile_data[2][120].lookdescription = "a door";
		tile_data[2][121].lookdescription = "a passage";
		tile_data[2][122].lookdescription = "a door";
		tile_data[2][123].lookdescription = "a gate";
		tile_data[2][124].lookdescription = "a broken door";
		tile_data[2][125].lookdescription = "a magical barrier";
		tile_data[2][140].lookdescription = "a heavy door";
		tile_data[2][141].lookdescription = "a heavy door";
		tile_data[2][142].lookdescription = "a heavy door";
		tile_data[2][143].lookdescription = "an iron bar door";
		tile_data[2][144].lookdescription = "a heavy gate";
		tile_data[2][145].lookdescription = "an ancient icy temple";
		tile_data[2][146].lookdescription = "an enforced wooden door";
		tile_data[2][147].lookdescription = "a decoartive iron door";
		tile_data[2][148].lookdescription = "a strange set of stairs";

		//33333333333333333333333333333333333333
		for (int i = 0; i < 15; i++) {
			tile_data [3] [i].lookdescription = "a river";
		}
		for (int i = 20; i < 35; i++) {
			tile_data [3][i].lookdescription = "a paved road";
		}
		for (int i = 40; i < 55; i++) {
			tile_data [3][i].lookdescription = "sandy ground";
		}
		for (int i = 55; i < 60; i++) {
			tile_data [3][i].lookdescription = "a rope bridge";
		}
		for (int i = 60; i < 66; i++) {
			tile_data [3] [i].lookdescription = "a stone bridge";
		}
		for (int i = 66; i < 78; i++) {
			tile_data [3] [i].lookdescription = "a wood fence";
		}
		// These run after the 66..77 fence loop and overwrite two of its tiles, so 68 and 69 end
		// as gates. Moving them above the loop would lose the gate text.
		tile_data [3] [68].lookdescription = "a fence gate";
		tile_data [3] [69].lookdescription = "a fence gate";
		tile_data [3] [79].lookdescription = "a rope bridge";
		for (int i = 80; i < 86; i++) {
			tile_data [3] [i].lookdescription = "a bridge";
		}
		for (int i = 86; i < 92; i++) {
			tile_data [3] [i].lookdescription = "a bar";
		}
		for (int i = 92; i < 98; i++) {
			tile_data [3] [i].lookdescription = "a wooden bridge";
		}
		tile_data [3] [98].lookdescription = "an iron fence";
		tile_data [3] [99].lookdescription = "an iron fence";
		// 392..399 are the last eight tiles of the set; 399 is the highest valid tile id.
		tile_data[3][392].lookdescription = "a hut";
		tile_data[3][393].lookdescription = "a hut";
		tile_data[3][394].lookdescription = "a hut";
		tile_data[3][395].lookdescription = "a hut";
		tile_data[3][396].lookdescription = "a lair";
		tile_data[3][397].lookdescription = "a lair";
		tile_data[3][398].lookdescription = "a lair";
		tile_data[3][399].lookdescription = "a barricaded mine";

		//44444444444444444444444
		tile_data [4] [0].lookdescription = "a broken chest";
		tile_data [4] [1].lookdescription = "a small wooden chest";
		tile_data [4] [2].lookdescription = "a large wooden chest";
		tile_data [4] [3].lookdescription = "a small iron chest";
		tile_data [4] [4].lookdescription = "a large iron chest";
		tile_data [4] [5].lookdescription = "a small steel chest";
		tile_data [4] [6].lookdescription = "a large steel chest";
		tile_data [4] [7].lookdescription = "a tiny ornate chest";
		tile_data [4] [8].lookdescription = "a big shimmering chest";
		tile_data [4] [9].lookdescription = "a sturdy blue chest";
		tile_data [4] [10].lookdescription = "a ring under a glass cloche";
		tile_data [4] [11].lookdescription = "a necklace under a glass cloche";
		tile_data [4] [12].lookdescription = "a neat wooden chest";
		tile_data [4] [13].lookdescription = "a bulky mithril chest";
		tile_data [4] [14].lookdescription = "a bulky iron chest";
		tile_data [4] [15].lookdescription = "a bulky wooden chest";
		tile_data [4] [16].lookdescription = "a bulky golden chest";
		tile_data [4] [20].lookdescription = "an alchemy table";
		tile_data [4] [21].lookdescription = "a stove";
		tile_data [4] [22].lookdescription = "a table with utensils";
		tile_data [4] [23].lookdescription = "a bookshelf";
		// Eight entries starting at 3 * 8 = 24 fill 24..31, directly after the single writes that
		// end at 23. The next call starts at 4 * 8 = 32, seven entries covering 32..38.
		this.add_descr_to_tiles (4, 3 * 8, new string[]{ "an eery bookshelf", "a secretary table", "a dark marble table", 
			"shelf with pots", "a shelf with metal objects", "an empty shelf", "a shelf with tools", "a shelf with food" });
		this.add_descr_to_tiles (4, 4 * 8, new string[]{ "a broken shelf", "a rack of melee weapons", "a rack of ranged weapons", "an armor rack", 
			"a market stall", "a broken weapon stand", "a broken weapon stand" });
		// Seventeen entries starting at 5 * 8 = 40 fill 40..56. Tile 55 here is the forge that
		// later gets see-through 100.
		this.add_descr_to_tiles (4, 5 * 8, new string[]{ "a wooden bench", "a wooden table", "a wooden stool", "a big wooden table", "a round wooden table", 
			"a chair", "a chair", "a chair", "a chair", "a bed", "a bedside table", "a wardrobe", "a bed", "a chest of drawers", 
			"a bed", "a forge", "a dark table" });
		// Twenty entries starting at 60 cover 60..79. The next call starts at 10 * 8 = 80, so the
		// two runs meet with no gap.
		this.add_descr_to_tiles (4, 60, new string[]{ "a big sign", "waymarkers", "waymarkers", "a water fountain", "ruins", 
			"a well", "an axe in a log", "a crude sign", "a sign", "a map", "a skull on a stick", "a pole with a sign", 
			"a large bell with a sign", "a merchant's stall", "a merchant's stall", 
			"a merchant's stall", "a merchant's stall", "crates", "pot", "pots" });
		// Sixteen entries starting at 10 * 8 = 80 cover 80..95.
		this.add_descr_to_tiles (4, 10 * 8, new string[]{ "a statue of the One", "a statue of Zomok", "a statue of VAR", "a religious statue", "an altar", "a broken statue", 
			"an altar", "a pool of blood", "a mana pool", "a red glyph", "a yellow glyph", "a green glyph", 
			"a restrained skeleton", "a trophy altar", "a divine aura", "a statue depicting an archmage" });
		// Exactly 100 entries starting at 100 cover tiles 100..199, so the stone-wall loop that
		// begins at 200 follows with no gap or overlap. Inserting or removing an entry shifts
		// every later description in this list. A longer list would have its tail overwritten by
		// the loop at 200 onward, because that loop runs afterwards.
		this.add_descr_to_tiles (4, 100, new string[]{ "a humanoid skeleton", "a humanoid skeleton", "a large skeleton", "a broken skeleton", 
			"skeletal remains", "a small animal skeleton", "a large animal skeleton", "a broken stick", "a skull", "a broken bone", 
			"bone fragments", "a pile of bones", "a pile of skulls","a grave", "a tombstone", "a stone coffin", 
			"pots and vases", "a wooden cross", "a tombstone", "a tombstone", "a tombstone", "a tombstone", "a broken tombstone", 
			"a water source", "a mana source",
			"a blood source", "a drain", "decorative armor", "a water fountain", "a barred window", "columns", "a drain", "deep scratches", 
			"deep scratches", "a banner", "tapestry", "tapestry", "tapestry", "tapestry", "tapestry", "a portrait", "a portrait", 
			"a portrait", "a portrait", "a banner", "a banner", "a banner", "a banner", "a decorative weapon", "a parchment",
			"notes", "a note", "a scroll", "a letter", "a plaque", "a note", "a window", "a broken structure", "decorative weapons",
			"decorative shield", "a drain", "blood stains", "a metal ring", "spiderwebs", "an alcove with candles", "an alcove of bones", 
			"an alcove", "a lantern", "a torch", "a lit torch", "candles", "a candle holder", "a campfire", "a former campfire", 
			"a lot candelabra", "a candelabra", "a lit brazier", "a brazier", "a pumpkin lantern", "a magical globe", "a fallen wall", 
			"a decorated stone grave", "a fountain", "a decorated stone grave", "strange stones", "ruins", "ruins", "ruins", "ruins",
			"a torch", "a torch", "a shrine alcove", "an alcove", "a gold-layered trophy", "a gold-layered trophy", "a water bowl", 
			"a statue of a hooded figure", "a broken statue", "a closed coffin", "an open coffin"});
		// Tiles 200..225 become stone walls; the next call picks up at 226 with seven entries
		// covering 226..232.
		for (int i = 200; i < 226; i++) {
			tile_data [4] [i].lookdescription = "a stone wall";
		}
		this.add_descr_to_tiles (4, 226, new string[]{ "window", "window", "window", "window", "a pillar", "a pillar", "window" });
		for (int i = 240; i < 248; i++) {
			tile_data [4] [i].lookdescription = "a painting";
		}
		for (int i = 248; i < 252; i++) {
			tile_data [4] [i].lookdescription = "a rug";
		}
		tile_data [4] [252].lookdescription = "a throne";
		tile_data [4] [253].lookdescription = "a chalice";
		tile_data [4] [254].lookdescription = "a trophy.  THIS MEANS YOU REACHED A PART OF THE MAP YOU SHOULDN'T HAVE!";
		tile_data [4] [256].lookdescription = "a painting";
		// Thirty-one entries starting at 260 fill 260..290. The next call starts at 36 * 8 + 3 =
		// 291, directly after.
		this.add_descr_to_tiles (4, 260, new string[]{ "a crate", "a cart", "a well", "an anvil", 
			"a barrel", "a pot", "a pot", "a pot", "a crate", "a crate", "a water barrel", "provisions", "an anvil",
			"a training dummy", "bags", "a well", "a bucket", "a water bucket", "hay", "a decorative vase",
			"alcohol", "a mug", "a candle", "food", "a pot", "a flask", "a plate", "a plate", "a plate", "a pot", 
			"a cooking pot" });
		this.add_descr_to_tiles (4, 36 * 8 + 3, new string[]{ "a weatherproof lantern", "a banner", "a burnt banner", 
			"a burnt banner", "a burnt banner", "shield and sword" });
		// Thirteen entries starting at 37 * 8 + 4 = 300 cover 300..312. The following call at 40 *
		// 8 = 320 covers 320..326, and tile 321 there is the "logs" entry that later gets
		// see-through 100.
		this.add_descr_to_tiles (4, 37 * 8 + 4, new string[]{ "a box filled with ore", "a box filled with ore", "a box filled with ore", 
			"metal bars", "metal bars", "metal bars", "a mine cart", "an archery target",
			"a fishernet", "bottles", "a broken bottle", "an anchor", "a submerged anchor" });
		this.add_descr_to_tiles (4, 40 * 8, new string[]{ "a spikey barrier", "logs", "a ship's wheel",
			"a hammock", "a steel grate", "a ship", "a wrecked ship" });
		tile_data [4] [340].lookdescription = "a large fire pit";
		tile_data [4] [43 * 8 + 4].lookdescription = "a contraption depicting time";
		tile_data [4] [45 * 8].lookdescription = "a strange monument";
		tile_data [4] [45 * 8 + 4].lookdescription = "an activated monument";
		// 49 * 8 = 392 plus eight entries ends exactly at 399, the last valid tile. One more entry
		// would throw ArgumentOutOfRangeException.
		this.add_descr_to_tiles (4, 49 * 8, new string[]{ "a hut", "a hut", "a hut", "a hut", "a narrow hole or lair", 
			"a narrow hole or lair", "a narrow hole or lair", "a barricaded mine" });

		//55555555555555555555555555555555555555555555555
		this.add_descr_to_tiles (5, 0, new string[]{ "a light coloured tree", "a snowy tree", "a dead tree", 
			"a cactus", "a palmtree", "a tree", "a bright green tree", 
			"a fruit tree", "a pine tree", "a snowy pine tree", "a bushy tree", "a hollow tree",
			"a dead tree", "a snapped tree", "a snowy dead tree", "a big web", "solid ice", "a thorny tree", "a tree stump",
			"an old tree stump", "icicles", "a bushy tree", "a jungle tree",
			"a bush", "a bush",
			"a flower", "a flower", "a flower", "flowers",
			"a decorated cross", "a cross", "burned ground",
			"a burned tree", "a burned tree",
			"a mountain", "an old volcano", "an active volcano", "boulders",
			"a mountain", "rocks",
			"a puddle", "a puddle", "a puddle", "a puddle", "a puddle", "a puddle", "a puddle", "a puddle",
			"a puddle", "debris", "debris", "debris", "debris", "debris", "debris", "debris", "debris",
			"lilypads", "shrubs", "flowers", "a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle",
			"a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle",
			"leafy plants", "leafy plants", "leafy plants", "leafy plants", "leafy plants", "leafy plants",
			"leafy plants", "leafy plants", "leafy plants", "leafy plants",
			"faintly glowing mushrooms", "a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle",
			"a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle", "a murky puddle",
			"mushrooms", "mushrooms", "mushrooms", "a boulder", "leafy plants", "leafy plants", "a rock", "moss", "a boulder" });
		// Eighteen entries from 100 cover 100..117. The later calls at 126, 140 and 148 cover
		// 126..131, 140..144 and 148..150.
		this.add_descr_to_tiles (5, 100, new string[] { "rocks", "rocks", "rocks", "rocks", "rocks",
			"rocks", "rocks", "rocks", "rocks", "rocks", "rocks", "rocks", "rocks", "rocks", "rocks", "rocks",
			"an old log", "an old log" });
		this.add_descr_to_tiles (5, 126, new string[] { "a crystal", "a crystal", "a crystal", "a crystal", "a crystal", "a crystal" });
		this.add_descr_to_tiles (5, 140, new string[] { "a cactus", "a cactus", "a cactus", "a cactus", "a cactus" });
		this.add_descr_to_tiles (5, 148, new string[] { "skeletal remains", "skeletal remains", "skeletal remains" });
		// Fourteen entries starting at 161 cover 161..174. Of these, the walkable pass later marks
		// 161..164 and 169..174 walkable, while 165..168 stay not walkable.
		this.add_descr_to_tiles (5, 161, new string[] { "a larva", "wooden rubble", "wooden rubble", "scratch marks",
			"a mysteriously carved column", "a mysteriously carved column", "a damaged wall", "a badly damaged wall",
			"a piked skull", "rubble", "rubble", "rubble", "a skull", "rubble" });
		// Twelve entries starting at 180 cover 180..191.
		this.add_descr_to_tiles (5, 180, new string[] { "a pillar", "a pillar", "a pillar", "a pillar", "a pillar",
			"a pillar", "a pillar", "a pillar", "an ugly statue", "an ugly statue", "fruit graffiti", "a graffiti tag" });
		tile_data [5] [203].lookdescription = "a statue of a god-like dragon";
		tile_data [5] [210].lookdescription = "a statue of a god-like dragon";
		tile_data [5] [211].lookdescription = "a statue of a god-like dragon";

		//66666666666666666666666666666666
		tile_data [6] [29].lookdescription = "a floater frozen in ice";
		tile_data [6] [68].lookdescription = "a clay golem";
		tile_data [6] [92].lookdescription = "a frost beast frozen in ice";
		tile_data [6] [145].lookdescription = "a bear frozen in ice";

		//77777777777777777777777777777777777777
		tile_data [7] [160].lookdescription = "a rare shield frozen in ice";

		//12121212121212121212121212121212121212
		for (int i = 379; i < 400; i++) {
			// Covers 379..399, the last 21 tiles of set 12. It sits ahead of the set 9 line, but
			// order does not matter because no other description write touches these tiles. They
			// also end up not walkable, since the walkable ranges for set 12 stop at 351.
			tile_data [12] [i].lookdescription = "the forest floor far down";
		}

		//99999999999999999999999999999999999
		tile_data [9] [196].lookdescription = "a lama";

		//1212
		tile_data [12] [6].lookdescription = "dunes";
		tile_data [12] [7].lookdescription = "a dry water hole";
		tile_data [12] [8].lookdescription = "a water hole";
		// Five entries starting at 2 * 10 = 20 cover 20..24.
		this.add_descr_to_tiles (12, 2 * 10, new string[] { "crops", "crops", "crops", "crops", "crops" });
		// Ten entries starting at 8 * 10 + 5 = 85 cover 85..94. The walkable pass below covers
		// 53..90 and resumes at 95, so the rock-and-lava tiles 85..90 are walkable and the four
		// plain lava tiles 91..94 are not.
		this.add_descr_to_tiles (12, 8 * 10 + 5, new string[] { "rocks with hints of lava", "rocks with hints of lava",
			"rocks with hints of lava", "lava and rocks", "lava and rocks", "lava and rocks", "lava",
			"lava", "lava", "lava" });
		// Eight entries starting at 30 * 10 = 300 fill 300..307. The walkable ranges 280..303 and
		// 308..351 make the four magic circles walkable and leave the four sarcophagus tiles
		// 304..307 not walkable.
		this.add_descr_to_tiles (12, 30 * 10, new string[]{ "a magic circle", "a magic circle",
			"a magic circle", "a magic circle", "an old stone sarcophagus", "an old stone sarcophagus",
			"an old stone sarcophagus", "an old stone sarcophagus"
		});


		//the "transparency" lists

		//default the entire tileset to 100
		for (int i = 0; i < 400; i++) {
			// Set 1 is the only set given a blanket see-through default; in every other set a tile
			// starts at 0 and only the listed tiles change. This loop must run before the list
			// call below, which overrides tiles 0..43.
			tile_data [1][i].lookthrough = 100;
		}
		// Forty-four values applied to tiles 0..43 in order. For example, tile 0 (a window) gets 0
		// and tile 1 gets 100. Tiles 44 onward keep the 100 from the loop above unless a later
		// line sets them.
		this.add_lookthrough_to_tiles (1, 0, new int[] { 0, 100, 100, 100, 100, 0, 0, 0, 100, 100, 0, 0, 0, 0, 100, 100, 0, 100, 100, 100,
			100, 100, 100, 0, 100, 0, 0, 0, 100, 100, 100, 100, 0, 0, 0, 0, 0, 0, 0, 0, 0, 100, 0, 0 });
		tile_data [1][24].lookthrough = 100;
		// The stone-doorway tiles that got their descriptions one by one get see-through 0 here
		// and are marked walkable in the walkable pass.
		tile_data [1][90].lookthrough = 0;
		tile_data [1][92].lookthrough = 0;
		tile_data [1][94].lookthrough = 0;
		tile_data [1][96].lookthrough = 0;
		tile_data [1][98].lookthrough = 0;
		tile_data [1][100].lookthrough = 0;
		tile_data [1][114].lookthrough = 0;
		tile_data [1][116].lookthrough = 0;
		// Tiles 132..139 have no description but get see-through 0 here and are made walkable
		// further down.
		for (int i = 132; i < 140; i++) {
			tile_data [1] [i].lookthrough = 0;
		}


		// Set 2 has no blanket default, so every tile not listed in this block keeps the
		// constructor's 0.
		tile_data [2] [0].lookthrough = 100;
		tile_data [2] [1].lookthrough = 100;
		tile_data [2] [2].lookthrough = 100;
		tile_data [2] [36].lookthrough = 100;
		tile_data [2] [37].lookthrough = 0;
		tile_data [2] [38].lookthrough = 0;
		tile_data [2] [39].lookthrough = 100;
		tile_data [2] [43].lookthrough = 100;
		tile_data [2] [45].lookthrough = 100;
		tile_data [2] [46].lookthrough = 100;
		tile_data [2] [47].lookthrough = 100;
		tile_data [2] [50].lookthrough = 100;
		tile_data [2] [52].lookthrough = 100;
		tile_data [2] [54].lookthrough = 100;
		tile_data [2] [56].lookthrough = 100;
		tile_data [2] [64].lookthrough = 100;
		tile_data [2] [74].lookthrough = 100;
		tile_data [2] [122].lookthrough = 100;
		tile_data [2] [140].lookthrough = 100;
		tile_data [2] [141].lookthrough = 100;
		tile_data [2] [142].lookthrough = 100;
		tile_data [2] [146].lookthrough = 100;
		tile_data [2] [147].lookthrough = 100;
		tile_data [2] [148].lookthrough = 0;

		tile_data [4] [55].lookthrough = 100;
		// Tile 111 of set 4 is the "a pile of bones" entry from the 100..199 list. 50 is the only
		// value in set 4 that is neither 0 nor 100.
		tile_data [4] [111].lookthrough = 50;
		tile_data [4] [321].lookthrough = 100;

		// Twenty-three values for tiles 0..22 of set 5, such as tile 22 (a jungle tree) getting
		// 65. Tiles 23..31 keep 0.
		this.add_lookthrough_to_tiles (5, 0, new int[] { 35, 50, 20, 15, 20,
			50, 35, 50, 34, 40, 20, 15, 10, 20, 10, 10, 25, 25, 0, 0, 20, 35, 65 });
		// Eight values for 32..39. Together with the single value at 92 and the list above, these
		// are the only see-through writes for set 5.
		this.add_lookthrough_to_tiles (5, 32, new int[]{ 20, 20, 100, 100, 100, 50, 100, 0 });
		this.add_lookthrough_to_tiles (5, 92, new int[] { 100 });

		// Set 12 tiles 51 and 52 have no description and are not walkable, yet they get
		// see-through 100.
		tile_data [12] [6].lookthrough = 50;
		tile_data [12] [51].lookthrough = 100;
		tile_data [12] [52].lookthrough = 100;



		//the "walked-on" list//

		for (int i = 0; i < 173; i++) {
			// The three ranges skip tile 173 and tiles 227..239, so those stay not walkable in set
			// 0.
			tile_data [0] [i].walkable = true;
		}
		for (int i = 174; i < 227; i++) {
			tile_data [0] [i].walkable = true;
		}
		for (int i = 240; i < 400; i++) {
			tile_data [0] [i].walkable = true;
		}



		for (int i = 7; i < 14; i++) {
			// The ranges in set 1 track the door, stair and opening descriptions. Tiles 14..17,
			// 20..22, 29..31, 46, 49 and 52 stay not walkable.
			tile_data [1] [i].walkable = true;
		}
		for (int i = 18; i < 20; i++) {
			tile_data [1] [i].walkable = true;
		}
		for (int i = 23; i < 29; i++) {
			tile_data [1] [i].walkable = true;
		}
		for (int i = 32; i < 46; i++) {
			tile_data [1] [i].walkable = true;
		}
		for (int i = 47; i < 49; i++) {
			tile_data [1] [i].walkable = true;
		}
		for (int i = 50; i < 52; i++) {
			tile_data [1] [i].walkable = true;
		}
		// Tile 88 and the stone doorways 90..116 match the tiles that got descriptions and
		// see-through values individually above.
		tile_data [1][88].walkable = true;
		tile_data [1][90].walkable = true;
		tile_data [1][92].walkable = true;
		tile_data [1][94].walkable = true;
		tile_data [1][96].walkable = true;
		tile_data [1][98].walkable = true;
		tile_data [1][100].walkable = true;
		tile_data [1][114].walkable = true;
		tile_data [1][116].walkable = true;
		for (int i = 132; i < 140; i++) {
			tile_data [1] [i].walkable = true;
		}
		for (int i = 353; i < 400; i++) {
			// Tiles 353..399 of set 1 are walkable with no description, apart from the carved
			// walls and engravings, which lie below 353.
			tile_data [1] [i].walkable = true;
		}


		//2222222222222222222222222222222222222222
		for (int i = 0; i < 20; i++) {
			// The ranges for set 2 leave tiles 20..22, 40 and 42 not walkable. Tiles 100..106 are
			// written false explicitly, and then 107..399 are made walkable.
			tile_data [2] [i].walkable = true;
		}
		for (int i = 23; i < 40; i++) {
			tile_data [2] [i].walkable = true;
		}
		tile_data [2] [41].walkable = true;
		for (int i = 43; i < 100; i++) {
			tile_data [2] [i].walkable = true;
		}
		for (int i = 100; i < 107; i++) {
			// Tile 100 is the power node; 101..106 have no description.
			tile_data [2] [i].walkable = false;
		}
		for (int i = 107; i < 400; i++) {
			tile_data [2] [i].walkable = true;
		}

		//3333333333333333333333333333333333333333333333333
		for (int i = 0; i < 66; i++) {
			// 0..65 covers the river, road, sandy ground and both bridge kinds. The fences 66..77
			// stay not walkable except for the gates 68 and 69. Tiles 86..91 and the iron fences
			// 98..99 also stay not walkable.
			tile_data [3] [i].walkable = true;
		}
		for (int i = 68; i < 70; i++) {
			tile_data [3] [i].walkable = true;
		}
		for (int i = 78; i < 86; i++) {
			tile_data [3] [i].walkable = true;
		}
		for (int i = 92; i < 98; i++) {
			tile_data [3] [i].walkable = true;
		}

		//44444444444444444444444444444444444444444444
		for (int i = 0; i < 23; i++) {
			// Tiles 0..22 cover the chests and the first three furnishings.
			tile_data [4] [i].walkable = true;
		}
		for (int i = 45; i < 49; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 64; i < 71; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 73; i < 77; i++) {
			tile_data [4] [i].walkable = false;
		}
		for (int i = 89; i < 92; i++) {
			tile_data [4] [i].walkable = false;
		}
		tile_data [4] [94].walkable = true;
		for (int i = 100; i < 132; i++) {
			tile_data [4] [i].walkable = true;
		}

		// This runs after the 100..131 loop and overrides it, so tile 127 (the "decorative armor"
		// entry of the 100 list) ends up not walkable.
		tile_data [4] [127].walkable = false;
		for (int i = 132; i < 172; i++) {
			tile_data [4] [i].walkable = true;
		}
		tile_data [4] [172].walkable = true;
		tile_data [4] [173].walkable = true;
		for (int i = 185; i < 191; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 191; i < 199; i++) {
			tile_data [4] [i].walkable = false;
		}
		tile_data [4] [206].walkable = true;
		tile_data [4] [220].walkable = true;
		tile_data [4] [221].walkable = true;
		tile_data [4] [222].walkable = true;
		tile_data [4] [224].walkable = true;
		tile_data [4] [234].walkable = true;
		for (int i = 240; i < 252; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 263; i < 268; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 270; i < 291; i++) {
			tile_data [4] [i].walkable = true;
		}
		for (int i = 300; i < 307; i++) {
			tile_data [4] [i].walkable = true;
		}
		tile_data [4] [307].walkable = false;
		tile_data [4] [308].walkable = false;
		for (int i = 323; i < 327; i++) {
			tile_data [4] [i].walkable = true;
		}
		// The exclusive bound stops at 398; tile 399 is written false on the next line.
		for (int i = 350; i < 399; i++) {
			tile_data [4] [i].walkable = true;
		}
		tile_data [4] [399].walkable = false;

		//55555555555555555555555555555555555555555555555555555
		for (int i = 0; i < 16; i++) {
			// Among the set 5 tiles that have descriptions, those left out of every range stay not
			// walkable, such as 16, 17, 20 and 34..38.
			tile_data [5] [i].walkable = true;
		}
		for (int i = 18; i < 20; i++) {
			tile_data [5] [i].walkable = true;
		}
		for (int i = 21; i < 34; i++) {
			tile_data [5] [i].walkable = true;
		}
		for (int i = 39; i < 92; i++) {
			tile_data [5] [i].walkable = true;
		}
		for (int i = 93; i < 97; i++) {
			tile_data [5] [i].walkable = true;
		}
		for (int i = 100; i < 118; i++) {
			tile_data [5] [i].walkable = true;
		}
		tile_data [5] [124].walkable = true;
		for (int i = 143; i < 160; i++) {
			tile_data [5] [i].walkable = true;
		}
		for (int i = 162; i < 165; i++) {
			tile_data [5] [i].walkable = true;
		}
		// Tile 161 is set after the 162..164 loop. Tiles 165 and 166 are written false, and 167
		// and 168 are never written, so 165..168 end not walkable.
		tile_data [5] [161].walkable = true;
		tile_data [5] [165].walkable = false;
		tile_data [5] [166].walkable = false;
		tile_data [5] [169].walkable = true;
		for (int i = 170; i < 175; i++) {
			tile_data [5] [i].walkable = true;
		}

		//77777777777777777777777777777777777777777777777777
		for (int i = 0; i < 400; i++) {
			// Sets 7, 8, 10 and 11 are made walkable in full; only set 11 then gets an exception.
			tile_data [7] [i].walkable = true;
		}
		//88888888888888888888888888888888888888888888888888
		for (int i = 0; i < 400; i++) {
			tile_data [8] [i].walkable = true;
		}
		//AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA
		for (int i = 0; i < 400; i++) {
			tile_data [10] [i].walkable = true;
		}
		//BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB
		for (int i = 0; i < 400; i++) {
			tile_data [11] [i].walkable = true;
		}
		// This runs after the full-set loop and therefore wins, so tile 80 is the only
		// non-walkable tile in set 11.
		tile_data [11] [80].walkable = false;

		//121212121212121212121212121212121212121212
		tile_data [12] [0].walkable = true;
		for (int i = 5; i < 51; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 53; i < 91; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 95; i < 235; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 235; i < 239; i++) {
			tile_data [12] [i].walkable = false;
		}
		for (int i = 240; i < 251; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 252; i < 260; i++) {
			tile_data [12] [i].walkable = false;
		}
		for (int i = 260; i < 277; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 277; i < 280; i++) {
			tile_data [12] [i].walkable = false;
		}
		for (int i = 280; i < 304; i++) {
			tile_data [12] [i].walkable = true;
		}
		for (int i = 308; i < 352; i++) {
			tile_data [12] [i].walkable = true;
		}
			
		//bridges//
		for (int i = 55; i < 66; i++) {
			// Bridge flags are set only in set 3. 55..65 spans the rope and stone bridges, 79..85
			// the rope bridge and plain bridges, and 92..97 the wooden bridges. Each of these
			// tiles was also marked walkable above, while tile 78 is walkable but not a bridge.
			tile_data [3] [i].bridge = true;
		}
		for (int i = 79; i < 86; i++) {
			tile_data [3] [i].bridge = true;
		}
		for (int i = 92; i < 98; i++) {
			tile_data [3] [i].bridge = true;
		}
			
	}

	/// <summary>
	/// Checks the set index against tile_data.Count and then the tile id against that set's Count,
	/// each with a lower bound of 0. For example, (13, 0) fails the first check because there are
	/// only 13 sets, logs an error and returns false. That is the same value a real non-walkable
	/// tile returns, so only the log shows the difference. If initiate_my_stuff has not run,
	/// tile_data is null and the Count access throws.
	/// </summary>
	public bool give_tile_walkproperty(int tileset, int tileid){
		bool valid = true;
		bool toreturn = false;
		if (tile_data.Count > tileset & tileset > -1) {
			List<Tileproperties> temptility = tile_data[tileset];
			if (temptility.Count > tileid & tileid > -1) {
				toreturn = temptility [tileid].walkable;
			} else {
				valid = false;
			}
		} else {
			valid = false;
		}
		if (!valid) {
			Debug.LogError ("trying to access walkable property for invalid tileset/tileid: " + tileset 
				+ " , " + tileid);
		}
		return toreturn;

	}

	/// <summary>
	/// Uses the same two-level check as give_tile_walkproperty. An invalid pair logs and returns 0,
	/// which is also the value most tiles outside set 1 hold.
	/// </summary>
	public int give_tile_lookthrough(int tileset, int tileid){
		bool valid = true;
		int toreturn = 0;
		if (tile_data.Count > tileset & tileset > -1) {
			List<Tileproperties> temptility = tile_data[tileset];
			if (temptility.Count > tileid & tileid > -1) {
				toreturn = temptility [tileid].lookthrough;
			} else {
				valid = false;
			}
		} else {
			valid = false;
		}
		if (!valid) {
			Debug.LogError ("trying to access lookthrough property for invalid tileset/tileid: " + tileset 
				+ " , " + tileid);
		}
		return toreturn;
	}

	/// <summary>
	/// Returns true only for the set 3 ranges flagged at the end of initiate_my_stuff. An invalid
	/// pair logs and returns false.
	/// </summary>
	public bool give_tile_bridgeproperty(int tileset, int tileid){
		bool valid = true;
		bool toreturn = false;
		if (tile_data.Count > tileset & tileset > -1) {
			List<Tileproperties> temptility = tile_data[tileset];
			if (temptility.Count > tileid & tileid > -1) {
				toreturn = temptility [tileid].bridge;
			} else {
				valid = false;
			}
		} else {
			valid = false;
		}
		if (!valid) {
			Debug.LogError ("trying to access bridge property for invalid tileset/tileid: " + tileset 
				+ " , " + tileid);
		}
		return toreturn;
	}


	//helpers//

	void add_lookthrough_to_tiles(int set, int starttile, params int[] factors){
		// Writes factors[0] to starttile, factors[1] to starttile + 1, and so on. An empty array
		// writes nothing. A run past tile 399 throws ArgumentOutOfRangeException after the
		// in-range tiles are already written.
		int i = starttile;
		foreach (int j in factors) {
			tile_data [set] [i].lookthrough = j;
			i++;
		}
	}
	void add_descr_to_tiles(int set, int starttile, params string[] descriptions){
		// Uses the same consecutive write for text. For example, (4, 392) with eight strings fills
		// 392..399 exactly, and a ninth string would throw.
		int i = starttile;
		foreach (string j in descriptions) {
			tile_data [set] [i].lookdescription = j;
			i++;
		}
	}
	/// <summary>
	/// Returns the stored text, which is an empty string both for a tile never given a description
	/// and for an invalid pair. Only the invalid case also logs.
	/// </summary>
	public string give_tile_description(int tileset, int tileid){
		bool valid = true;
		string toreturn = string.Empty;
		if (tile_data.Count > tileset & tileset > -1) {
			List<Tileproperties> temptility = tile_data[tileset];
			if (temptility.Count > tileid & tileid > -1) {
				toreturn = temptility [tileid].lookdescription;
			} else {
				valid = false;
			}
		} else {
			valid = false;
		}
		if (!valid) {
			Debug.LogError ("trying to access lookdescription for invalid tileset/tileid: " + tileset 
				+ " , " + tileid);
		}
		return toreturn;
	}



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//the actual data class

	private class Tileproperties {
		/// <summary>
		/// Holds the text returned by give_tile_description; it is empty unless initiate_my_stuff
		/// assigns it.
		/// </summary>
		public string lookdescription;
		public bool walkable;
		/// <summary>
		/// Holds the flag read by give_tile_bridgeproperty; only set 3 tiles ever have it set to
		/// true.
		/// </summary>
		public bool bridge;
		/// <summary>
		/// Holds the value read by give_tile_lookthrough; every value written to it in
		/// initiate_my_stuff lies between 0 and 100.
		/// </summary>
		public int lookthrough;
		/// <summary>
		/// Every instance is created with empty, false, false, 0 during table construction. It is
		/// then changed in place through its public fields, so each list slot keeps the same object
		/// for the table's lifetime.
		/// </summary>
		public Tileproperties(string ld, bool wa, bool br, int lt){
			lookdescription = ld;
			walkable = wa;
			bridge = br;
			lookthrough = lt;
		}
	}

}
