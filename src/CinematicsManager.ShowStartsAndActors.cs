/*
 * Sets up and runs the building blocks of scripted cinematics: each show_ method prepares one
 * cinematic, and the later public methods are steps a timed sequence calls while it plays. A
 * starter hides extra panels, sets the header and skip controls, loads a tile level, positions the
 * camera, resets the step counter and arms the timed sequence. It then replaces the actors and
 * effects lists and fills actors in a fixed order. The draw, move and hide helpers address entries
 * by their index in those lists, so they only make sense after a starter has run. The talk helpers
 * size and show the speech panels. Position changes go through current_pos and tiles on layer 2,
 * and sequence_instructions labels every out-of-range log message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class CinematicsManager : ManagersThatResizeStuff {

		/// <summary>
		/// Starts the first-node cinematic on the chapter 3 chaos level; each starter below repeats
		/// these same steps with its own header, camera spot, script name and cast.
		/// </summary>
		public void show_first_node() {
			hide_extra_panels ();
			movietype = "first node";

			HeaderText.GetComponent<Text>().text = "A DUNGEON OF CHAOS";
			// The skip button and the skip key are turned off first and turned back on together
			// only when the save data has ever_finished_ch3_2ndnodecinematics set, so until then
			// neither control can skip this cinematic.
			SkipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", false);
			if (DM.GetComponent<SaveLoadScript> ().ever_finished_ch3_2ndnodecinematics) {
				SkipBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);
			
			}


			// The camera is set up before the level is loaded, and layer visibility and tile
			// animations are set after the load; the camera is moved to the scene's spot only once
			// all of that is done.
			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();
			

			//need to set camera in new position
			set_tileposition (142, 100);

			// Resetting the step counter makes the timed sequence begin again from its first step
			// rather than carry on from the last cinematic's position.
			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			// Arming the trigger at Time.time + 0.1 seconds means the first timed step comes about
			// a tenth of a second after this call, once the level and actors are in place.
			sequencetrigger = Time.time + 0.1f;
			// This string names the script for this cinematic and is also what the actor and
			// effect helpers print when they get an index they can't find.
			sequence_instructions = "first node";

			//needed for say stuff
			actors = new List<protagonist>{}; 
			// Both lists are replaced with new ones, so actors from an earlier cinematic are
			// dropped; every starter shown leaves effects empty, so while it stays empty the
			// effect helpers only log errors.
			effects = new List<protagonist> {};

			//actors   Chaos:286 and the party: 284 and the player 4

			actors.Add(new protagonist(new Int2(143, 101),new Int2(9,125), 286, "chaos imp"));//chaos imp
			// The order of these Add calls fixes the indices the timed steps use: 0 is the chaos
			// imp, 1 the party, and 2 to 7 are six player tiles in a block at x 138 to 140, y 99
			// to 100.
			actors.Add(new protagonist(new Int2(221, 61),new Int2(9,198), 284, "party"));//the party
			actors.Add(new protagonist(new Int2(138, 100),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(139, 100),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(140, 100),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(138, 99),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(139, 99),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(140, 99),new Int2(6,112), 4, "player"));//the player

			// The switch to the cinematics key state comes last, after the level, camera, timing
			// fields and cast are all ready.
			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		/// <summary>
		/// Same setup as show_first_node, with the camera at 181,100 and a ten-entry cast.
		/// </summary>
		public void show_first_node_corruption() {
			hide_extra_panels ();

			movietype = "first node corruption";
			HeaderText.GetComponent<Text>().text = "A DUNGEON OF CHAOS";
			SkipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", false);
			if (DM.GetComponent<SaveLoadScript> ().ever_finished_ch3_2ndnodecinematics) {
				SkipBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);

			}


			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (181, 100);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "first node corruption";

			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   Lord:142  Imp:287 party:284(two) player:4  Ceritae and Loherna

			actors.Add(new protagonist(new Int2(162, 100),new Int2(6,234), 142, "Chaos Lord"));//Lord
			// Indices here: 0 Chaos Lord, 1 Demon, 2 to 7 the player tiles in a block at x 181 to
			// 182, y 99 to 101, then 8 Ceritae and 9 Loherna, both placed at y 104 with x 219 and
			// 223, away from the rest.
			actors.Add(new protagonist(new Int2(179, 100),new Int2(6,93), 287, "Demon"));//imp
			actors.Add(new protagonist(new Int2(181, 101),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(181, 100),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(181, 99),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(182, 101),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(182, 100),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(182, 99),new Int2(6,112), 4, "player"));//the player

			actors.Add(new protagonist(new Int2(219, 104),new Int2(9,377), 165, "Ceritae"));//ceritae
			actors.Add(new protagonist(new Int2(223, 104),new Int2(9,198), 284, "Loherna"));//loherna

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		/// <summary>
		/// Uses the same ten-entry index order as show_first_node_corruption (Lord, Demon, six
		/// player tiles, Ceritae, Loherna), with the first eight placed around the camera spot
		/// 101,98.
		/// </summary>
		public void show_second_node_corruption() {
			hide_extra_panels ();
			movietype = "second node corruption";


			HeaderText.GetComponent<Text>().text = "A DUNGEON OF CHAOS";
			SkipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", false);
			// Same gating as the other node cinematics; the button and key are just switched on in
			// the opposite order, which makes no difference to the result.
			if (DM.GetComponent<SaveLoadScript> ().ever_finished_ch3_2ndnodecinematics) {
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);
				SkipBtn.SetActive (true);
			}


			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (101, 98);

			movie_step = 0;


			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "second node corruption";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   Lord:142  Imp:287 party:284(two) player:4  Ceritae and Loherna

			actors.Add(new protagonist(new Int2(105,109),new Int2(6,234), 142, "Chaos Lord"));//Lord
			actors.Add(new protagonist(new Int2(101,96),new Int2(6,93), 287, "Demon"));//imp
			actors.Add(new protagonist(new Int2(100,94),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(101,94),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(102,94),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(100,93),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(101,93),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(102,93),new Int2(6,112), 4, "player"));//the player

			actors.Add(new protagonist(new Int2(219, 104),new Int2(9,377), 165, "Ceritae"));//ceritae
			actors.Add(new protagonist(new Int2(223, 104),new Int2(9,198), 284, "Loherna"));//loherna

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		/// <summary>
		/// Sets up the archmage meeting on the chaos level, gated for skipping by the same
		/// second-node save flag.
		/// </summary>
		public void show_druid_meets_archmage() {
			hide_extra_panels ();

			movietype = "druid meets archmage";
			HeaderText.GetComponent<Text>().text = "ENLISTING THE ARCHMAGES' HELP";
			SkipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", false);
			if (DM.GetComponent<SaveLoadScript> ().ever_finished_ch3_2ndnodecinematics) {
				SkipBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);

			}


			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();

			//need to set camera in new position
			set_tileposition (222, 60);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "druid meets archmage";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   Ceritae and loherna  and player

			actors.Add(new protagonist(new Int2(221,68),new Int2(9,377), 165, "Ceritae"));//Ceritae
			// Index 0 Ceritae and the six player entries (2 to 7) all start on cell 221,68, so
			// when they are drawn on layer 2 only the last tile set there shows; Loherna, index 1,
			// starts at 221,61.
			actors.Add(new protagonist(new Int2(221, 61),new Int2(9,198), 284, "Loherna"));//loherna
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));
			actors.Add(new protagonist(new Int2(221, 68),new Int2(6,112), 4, "player"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

//Travel cinematics:


		public void show_travel_Bracya_to_Tartessos() {
			// The travel starters load Ch3Travel_Tile_level instead of the chaos level and switch
			// skipping on every time, without checking any save flag.
			hide_extra_panels ();

			movietype = "Bracya to Tartessos";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);


			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();

			//need to set camera in new position
			set_tileposition (51, 42);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Bracya to Tartessos";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			// The ship is the only actor, index 0, and it starts on the same cell the camera is
			// moved to, here 51,42; every travel starter below follows the same rule with its own
			// cell.
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (51, 42),new Int2(4,325), 283, "SHIP"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		public void show_travel_Tartessos_to_Bracya() {
			hide_extra_panels ();

			// Moves the camera and ship to 150,135.
			movietype = "Tartessos to Bracya";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);

			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (150, 135);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Tartessos to Bracya";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (150, 135),new Int2(4,325), 283, "SHIP"));
						
			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}



		public void show_travel_Tartessos_to_castle() {
			hide_extra_panels ();
			
			// Matches show_travel_Tartessos_to_Bracya cell for cell, camera and ship both at
			// 150,135; only the movietype and sequence_instructions strings differ.
			movietype = "Tartessos to castle";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);


			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (150, 135);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Tartessos to castle";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (150, 135),new Int2(4,325), 283, "SHIP"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		public void show_travel_Tartessos_to_sandy_isles() {
			hide_extra_panels ();

			// Another voyage from 150,135, the same as the other two Tartessos departures apart
			// from its two name strings.
			movietype = "Tartessos to sandy isles";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);


			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (150, 135);
		
			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Tartessos to sandy isles";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (150, 135),new Int2(4,325), 283, "SHIP"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		public void show_travel_Sandy_isles_to_Tartessos() {
			hide_extra_panels ();
			
			// Camera and ship start at 168,100.
			movietype = "Sandy isles to Tartessos";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);


			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();



			//need to set camera in new position
			set_tileposition (168, 100);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Sandy isles to Tartessos";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (168, 100),new Int2(4,325), 283, "SHIP"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}


		public void show_travel_castle_to_Tartessos() {
			hide_extra_panels ();


			// Camera and ship start at 119,150.
			movietype = "castle to Tartessos";
			HeaderText.GetComponent<Text>().text = "SEA VOYAGE";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);


			Tile.SetCamera();
			Tile.LoadLevel(Ch3Travel_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();


			//need to set camera in new position
			set_tileposition (119, 150);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "castle to Tartessos";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   SHIP:283

			actors.Add(new protagonist(new Int2 (119, 150),new Int2(4,325), 283, "SHIP"));

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}

		public void show_Zalaan_monologue() {
			// The monologue loads the chaos level but, like the travel starters, leaves skipping
			// on every time.
			hide_extra_panels ();
			movietype = "Zalaan monologue";

			HeaderText.GetComponent<Text>().text = "ZALAAN";
			SkipBtn.SetActive (true);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);
		

			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();

			//need to set camera in new position
			set_tileposition (182, 60);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Zalaan monologue";


			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   zalaan: 10090 and the player 4

			actors.Add(new protagonist(new Int2(183, 63),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(184, 63),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(185, 63),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(183, 62),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(184, 62),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(185, 62),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2(184, 65),new Int2(9,90), 10090, "ZALAAN"));//ZALAAN

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}


		public void show_to_Wortasarrival() {
			hide_extra_panels ();
			movietype = "Wortasarrival";

			HeaderText.GetComponent<Text>().text = "BACK IN THE REALM";
			SkipBtn.SetActive (false);
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", false);
			// Skipping here depends on ever_finished_ch3_startcinematics, a different save flag
			// from the one the node cinematics check.
			if (DM.GetComponent<SaveLoadScript> ().ever_finished_ch3_startcinematics) {
				SkipBtn.SetActive (true);
				SceneMgr.GetComponent<SceneManagement> ().change_key_active ("skip cinematics", true);

			}


			Tile.SetCamera();
			Tile.LoadLevel(ChaosCh3_Tile_level);
			set_proper_tilelayer_visibility ();
			set_tile_animations ();

			//need to set camera in new position
			set_tileposition (180, 20);

			movie_step = 0;

			//sequence of things
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "Wortasarrival";

			//needed for say stuff
			actors = new List<protagonist>{}; 
			effects = new List<protagonist> {};

			//actors   Wortas:5  Asquoar:281 player:4 and uh imperial guard:280 junior guard:147

			actors.Add(new protagonist(new Int2 (162,24),new Int2(9,46), 5, "Wortas"));//Wortas
			actors.Add(new protagonist(new Int2 (162,23),new Int2(9,40), 281, "Asquoar"));//Asquoar
			actors.Add(new protagonist(new Int2 (180, 24),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2 (180, 22),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2 (181, 24),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2 (182, 23),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2 (182, 25),new Int2(6,112), 4, "player"));//the player
			actors.Add(new protagonist(new Int2 (183, 23),new Int2(6,112), 4, "player"));//the player

			actors.Add(new protagonist(new Int2 (163,22),new Int2(9,52), 280, "an imperial guard"));//imperial guard
			actors.Add(new protagonist(new Int2 (163,25),new Int2(9,52), 280, "an imperial guard"));//imperial guard
			actors.Add(new protagonist(new Int2 (179,9),new Int2(9,52), 280, "an imperial guard"));//imperial guard

			actors.Add(new protagonist(new Int2 (181,10),new Int2(9,110), 147, "a junior guard"));//junior guard
			actors.Add(new protagonist(new Int2 (183,8), new Int2(9,110), 147, "a junior guard"));//junior guard
			actors.Add(new protagonist(new Int2 (182,8), new Int2(9,110), 147, "a junior guard"));//junior guard

			SceneMgr.GetComponent<SceneManagement> ().slow_change_key_state ("cinematics");
		}



//functions used in timed sequences in updatetime():

		public void draw_all_effects() {
			// The count is read once, and every effect is drawn at its current_pos on layer 2
			// without clearing anything first; with the empty list the starters create, the loop
			// does nothing.
			int size = effects.Count;
			for (int i = 0; i < size; i++) {
				Tile.SetTile (effects [i].current_pos, 2, new SpriteTile.TileInfo(effects[i].picture.x, effects[i].picture.y));
			}
		}

		public void draw_effect(int effect) {
			// An index at or beyond the list size logs an error naming the current script and
			// draws nothing.
			if (effects.Count > effect) {
				Tile.SetTile (effects [effect].current_pos, 2, new SpriteTile.TileInfo(effects[effect].picture.x, effects[effect].picture.y));
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		/// <summary>
		/// When remove_from_current is false the old cell keeps its tile, leaving a copy behind;
		/// otherwise the old cell on layer 2 is cleared before current_pos is updated.
		/// </summary>
		public void move_effect(int effect, bool remove_from_current, Int2 newpos) {
			if (effects.Count > effect) {
				if (remove_from_current) {
					Tile.DeleteTile (effects [effect].current_pos, 2);
				}
				// The new position is built from newpos's x and y, and then the tile is drawn at
				// that cell using the entry's picture.
				effects [effect].current_pos = new Int2 (newpos.x, newpos.y);
				Tile.SetTile (effects [effect].current_pos, 2, new SpriteTile.TileInfo(effects[effect].picture.x, effects[effect].picture.y));
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		public void move_effect_left(int effect) {
			if (effects.Count > effect) {
				// This guard has to come before the position is read, because current_pos is used
				// here before move_effect runs its own check; an effect at 10,5 moves to 9,5 and
				// its tile at 10,5 is cleared.
				Int2 newpos = new Int2 (effects [effect].current_pos.x - 1, effects [effect].current_pos.y);
				move_effect (effect, true, newpos);
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		public void move_effect_right(int effect) {
			if (effects.Count > effect) {
				// Right adds one to x: 10,5 becomes 11,5.
				Int2 newpos = new Int2 (effects [effect].current_pos.x + 1, effects [effect].current_pos.y);
				move_effect (effect, true, newpos);
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		public void move_effect_down(int effect) {
			if (effects.Count > effect) {
				// Down lowers y by one, so 10,5 becomes 10,4; up, below, raises it.
				Int2 newpos = new Int2 (effects [effect].current_pos.x, effects [effect].current_pos.y - 1);
				move_effect (effect, true, newpos);
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		public void move_effect_up(int effect) {
			if (effects.Count > effect) {
				Int2 newpos = new Int2 (effects [effect].current_pos.x, effects [effect].current_pos.y + 1);
				move_effect (effect, true, newpos);
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}

		public void hide_effect(int effect) {
			if (effects.Count > effect) {
				// Hiding is a plain move to 220,220 with the old tile removed, so the tile is
				// still drawn at that cell and current_pos becomes 220,220; a later
				// move_effect_left would start from there and go to 219,220.
				Int2 newpos = new Int2 (220, 220);
				move_effect (effect, true, newpos);
			} else {
				Debug.LogError ("no effect " + effect + " in " + sequence_instructions);
			}
		}


		public void hide_actor(int actor) {
			if (actors.Count > actor) {
				// Works like hide_effect but on the actors list, through move_actor.
				Int2 newpos = new Int2 (220, 220);
				move_actor (actor, true, newpos);
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}

//actors

		public void draw_actors(List<int> the_actors) {
			// Each index is checked separately: a bad one is logged and the loop carries on
			// drawing the rest.
			foreach (int actor in the_actors) {
				if (actors.Count > actor) {
					Tile.SetTile (actors [actor].current_pos, 2, new SpriteTile.TileInfo(actors[actor].picture.x, actors[actor].picture.y));
				} else {
					Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
				}
			}
		}

		public void draw_actor(int actor) {
			if (actors.Count > actor) {
				// Draws the actor at its current_pos on layer 2 without clearing any other cell,
				// so drawing after a move that kept the old tile leaves both showing.
				Tile.SetTile (actors [actor].current_pos, 2, new SpriteTile.TileInfo(actors[actor].picture.x, actors[actor].picture.y));
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}
	
		/// <summary>
		/// Works like move_effect but on the actors list; with remove_from_current true, an actor
		/// at 180,24 moved to 181,24 leaves 180,24 empty on layer 2.
		/// </summary>
		public void move_actor(int actor, bool remove_from_current, Int2 newpos) {
			if (actors.Count > actor) {
				if (remove_from_current) {
					Tile.DeleteTile (actors [actor].current_pos, 2);
				}
				actors [actor].current_pos = new Int2 (newpos.x, newpos.y);
				Tile.SetTile (actors [actor].current_pos, 2, new SpriteTile.TileInfo(actors[actor].picture.x, actors[actor].picture.y));
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}



		public void move_actor_left(int actor) {
			if (actors.Count > actor) {
				// The guard comes first for the same reason as in move_effect_left; moving left
				// lowers x by one, so 183,23 becomes 182,23.
				Int2 newpos = new Int2 (actors [actor].current_pos.x - 1, actors [actor].current_pos.y);
				move_actor (actor, true, newpos);
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}

		public void move_actor_right(int actor) {
			if (actors.Count > actor) {
				// 180,24 becomes 181,24.
				Int2 newpos = new Int2 (actors [actor].current_pos.x + 1, actors [actor].current_pos.y);
				move_actor (actor, true, newpos);
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}


		public void move_actor_down(int actor) {
			if (actors.Count > actor) {
				// Down lowers y: 180,24 becomes 180,23.
				Int2 newpos = new Int2 (actors [actor].current_pos.x, actors [actor].current_pos.y - 1);
				move_actor (actor, true, newpos);
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}

		public void move_actor_up(int actor) {
			if (actors.Count > actor) {
				// Up raises y: 180,24 becomes 180,25.
				Int2 newpos = new Int2 (actors [actor].current_pos.x, actors [actor].current_pos.y + 1);
				move_actor (actor, true, newpos);
			} else {
				Debug.LogError ("no actor " + actor + " in " + sequence_instructions);
			}
		}

	//text talking:
		public void talk_NORMAL_left(int protagonist_id, string message) {
			// Multiplying by 3 / 3 in integer arithmetic keeps the base size, so 30 stays 30; the
			// size is set before talk_left so the message appears at this size.
			SpeechLeftText.GetComponent<Text>().fontSize = left_fontsize * 3 / 3;

			talk_left (protagonist_id, message);
		}

		public void talk_NORMAL_bottom(string message) {
			// Normal bottom text takes its size from right_fontsize.
			SpeechBottomText.GetComponent<Text>().fontSize = right_fontsize * 3 / 3;

			talk_bottom (message);
		}


		public void talk_NORMAL_right(int protagonist_id, string message) {
			SpeechRightText.GetComponent<Text>().fontSize = right_fontsize * 3 / 3;

			talk_right (protagonist_id, message);
		}


		public void talk_LOTS_bottom(string message) {
			// The multiplication happens before the integer division, so a base of 30 gives 90 / 4
			// = 22; dividing 3 by 4 first would give 0.
			SpeechBottomText.GetComponent<Text>().fontSize = left_fontsize * 3 / 4;

			talk_bottom (message);
		}

		public void talk_LOTS_left(int protagonist_id, string message) {
			// The reduced size lets a longer message fit, for example 30 scaled down to 22.
			SpeechLeftText.GetComponent<Text>().fontSize = left_fontsize * 3 / 4;

			talk_left (protagonist_id, message);
		}


		public void talk_LOTS_right(int protagonist_id, string message) {
			// Same three-quarter scaling on the right panel, using right_fontsize.
			SpeechRightText.GetComponent<Text>().fontSize = right_fontsize * 3 / 4;

			talk_right (protagonist_id, message);
		}



		void talk_bottom(string message) {
			// Joining the message to the empty literal gives empty text when the message is null.
			SpeechBottomText.GetComponent<Text> ().text = "" + message;



			// The panel is switched on only after its text is set, so it opens showing the new
			// message.
			SpeechBottomPanel.SetActive (true);
		}
}
