/*
 * Drives the visual side of a tile-based fight and several of its settings screens, working almost
 * entirely through the FightSceneManagement reference f_scene. It hides or shows action controls,
 * spawns short-lived particle prefabs and pooled projectiles at arena tiles, fills the
 * quick-action help and book-found panels, edits and redraws each player's automatic-tactics
 * choices, and paints the arena floor and scattered obstacles onto SpriteTile layers 0 and 1. A
 * tile becomes a UI position by converting both the tile and ArenaCenter to screen space,
 * subtracting, and parenting under ArenaClickCatcher. Lookup tables for floor groups, redirects,
 * fire and snow swaps and obstacle pools are filled on first use and kept for the life of the
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// Plain class rather than a MonoBehaviour, so DM, f_scene and players must be assigned by its
/// owner before any method runs; most methods dereference f_scene on their first line.
/// </summary>
public class FightVisualClass
{

	/// <summary>
	/// Floor tiles, as (set, tile) pairs, that stand in for one another; when the map's floor tile
	/// falls in a group, create_obstacles picks a random member of that group for each arena cell.
	/// Filled once by initiate_background_lists, and a tile repeated inside a group is
	/// proportionally more likely to be picked.
	/// </summary>
	private List<List<Int2>> arena_background_groups=new List<List<Int2>>();
	/// <summary>
	/// Maps a "set@tile" key of a map floor tile to the tile used instead as the arena's starting
	/// floor; the redirect is applied before the group lookup, so the redirect target decides which
	/// group, if any, randomises the floor.
	/// </summary>
	private Dictionary<string,Int2> arena_background_redirects=new Dictionary<string, Int2>();
	/// <summary>
	/// Maps the "set@tile" key of a layer-1 tile to its burned replacement; read by
	/// turn_arena_tile_to_ashes, and a key missing here leaves the tile untouched.
	/// </summary>
	private Dictionary<string,Int2> arena_fire_transformations=new Dictionary<string, Int2>();
	/// <summary>
	/// Maps the "set@tile" key of a layer-1 tile to its snowed replacement; read by
	/// turn_arena_tile_to_snow, with the same missing-key rule as the fire table.
	/// </summary>
	private Dictionary<string,Int2> arena_snow_transformations=new Dictionary<string, Int2>();
	/// <summary>
	/// Obstacle pools for layer 1, all filled together by initiate_obstacle_lists; create_obstacles
	/// sprinkles from them at rates taken from map_feature, and check_triggered_arena_obstacles
	/// also matches a highlighted tile against them.
	/// </summary>
	private List<Int2> obstacles_rubble=new List<Int2>();
	private List<Int2> obstacles_bones=new List<Int2>();
	private List<Int2> obstacles_orange_stones=new List<Int2>();
	private List<Int2> obstacles_skeletons=new List<Int2>();
	private List<Int2> obstacles_mushrooms=new List<Int2>();
	/// <summary>
	/// Single tiles that, when one equals a highlighted feature tile, are repeated across the arena
	/// at factor 500; this pool is only searched after obstacles_repeat_from_map_lots finds no
	/// match.
	/// </summary>
	private List<Int2> obstacles_repeat_from_map_scarce=new List<Int2>();
	/// <summary>
	/// Single tiles that, when one equals a highlighted feature tile, are repeated at factor 1000;
	/// this is the first pool check_triggered_arena_obstacles searches.
	/// </summary>
	private List<Int2> obstacles_repeat_from_map_lots=new List<Int2>();

	/// <summary>
	/// Object holding the SaveLoadScript; its fightpatricles_surpressed flag turns off nearly every
	/// particle effect spawned here.
	/// </summary>
	public GameObject DM;
	/// <summary>
	/// Scene controller that owns the UI objects, prefabs, calculator data and settings this class
	/// reads and writes.
	/// </summary>
	public FightSceneManagement f_scene;

	// the list of players in this fight
	[HideInInspector]
	public List<Playerclass> players;

	/// <summary>
	/// Spell id last shown in the autotactics magic-attack slot; written only by
	/// display_autotactics and read by autochoices_choose_magicattack, so pressing the magic-attack
	/// choice applies whatever spell the panel most recently displayed. It starts at 0, which
	/// autochoices_choose_magicattack rejects, so display_autotactics must run at least once before
	/// that choice can take effect.
	/// </summary>
	private int spellid_magicattack_chosen;

	// next particle effect to be shown is delayed for creating a ripple effect (bigger delay towards tile distance)
	public bool next_particle_effect_is_delayed;

	#region PREP AND UTILITY FUNCTIONS

	public void hide_playeractionchoices(){
		// Input acceptance is switched off before any panel is hidden, so the scene stops taking
		// player choices at the same moment the controls vanish.
		f_scene.accepting_player_input=false;

		f_scene.QuickActionsPanel.SetActive(false);
		f_scene.SelectOrAbortPanel.SetActive(false);
		f_scene.WAITactionBtn.SetActive(false);
		f_scene.FLEEactionBtn.SetActive(false);
		f_scene.FightLogBtn.SetActive(false);
		f_scene.SurrenderBtn.SetActive(false);

		// hide the highlighted players
		for (int pl_i=0;pl_i<6;pl_i++){
			// Walks a fixed six slots, matching the six entries of overlay_highlight and
			// fight_playerdata; every highlight overlay is hidden, but only players whose status
			// is exactly "alive" have their tile on layer 8 deleted, so other players keep
			// whatever layer 8 holds under them.
			f_scene.overlay_highlight[pl_i].SetActive(false);
		
			if (f_scene.calculator.fight_playerdata [pl_i].status.Equals ("alive")) {
				Tile.DeleteTile (new Int2 (f_scene.calculator.fight_playerdata [pl_i].posx, f_scene.calculator.fight_playerdata [pl_i].posy), 8); // this should hide the colour tile (8), or at least make it black again
			} 
		} // playerloop

		// Finishes by removing the clickable-tile graphics and resetting the clickable set, so no
		// target tiles from the abandoned choice remain drawn or reactive.
		clear_clickable_tiles_and_related_graphics();
	}

	public void clear_clickable_tiles_and_related_graphics(){
		// Keys of clickable_tiles are "x,y" strings; the tile is deleted from the layer the
		// reaction says it is drawn in, and a layer of -1 or lower means nothing was drawn, so the
		// entry is skipped.
		foreach (KeyValuePair<string,FightSceneManagement.TileClickReaction> kvp in f_scene.clickable_tiles) {

			if (kvp.Value.tilelayer_I_am_visible_in > -1) {
				string[] coords = kvp.Key.Split (',');
				int x=0;
				int y=0;
				// The single & evaluates both TryParse calls; a key such as "3,7" yields x=3 and
				// y=7, while a part that isn't an integer logs an error and leaves that tile on
				// screen.
				if (int.TryParse (coords [0], out x) & int.TryParse (coords [1], out y)){
					Tile.DeleteTile (new Int2 (x, y), kvp.Value.tilelayer_I_am_visible_in);
				} else {
					Debug.LogError("unparseable position in tileclickreaction: "+kvp.Key);
				}
			}
		}

		// make sure this procedure is used whenever clickable tiles are cleared
		f_scene.clickable_tiles = new Dictionary<string, FightSceneManagement.TileClickReaction> ();
		// Both collections are replaced with new instances rather than cleared, so any code still
		// holding the old dictionary or list keeps its old contents; all places that drop
		// clickable tiles should go through this method so the graphics are removed with them.
		f_scene.whichplayerisavalidspelltarget = new List<int> ();
	}

	public void show_fightspeed(){
		// Label reads "speed" then the step on a second line, e.g. "speed\n4"; callers change
		// fightspeedstep first and call this to redraw.
		f_scene.FightSpeedLabel.GetComponent<Text> ().text = "speed\n"+f_scene.fightspeedstep;
	}

	public void increase_fightspeed(){
		// Step is capped at 10; at 10 another press leaves it at 10 and only redraws the label.
		f_scene.fightspeedstep = Mathf.Min (10, f_scene.fightspeedstep + 1);
		show_fightspeed ();
	}

	public void decrease_fightspeed(){
		// Step never drops below 1; at 1 another press leaves it at 1 and only redraws.
		f_scene.fightspeedstep = Mathf.Max (1, f_scene.fightspeedstep - 1);
		show_fightspeed ();
	}

	public void show_fighthelp(int pl){

		// Header uses the player's name in upper case, so players must hold at least pl+1 entries.
		f_scene.FightHelpHeaderText.GetComponent<Text> ().text = ""+players [pl].playername.ToUpper()+"'s QUICKACTIONS ARE:";

		// Always reads nine quick-action slots, so each player's plquickactions needs at least
		// nine entries and the help panel arrays at least nine objects each.
		for (int i = 0; i < 9; i++) { 
			quickaction curr_qa = players [pl].plquickactions [i];
			// A slot marked "--free--" shows the empty overlay picture and a hint about changing
			// quick actions, instead of spell or skill data.
			if (curr_qa.actiontype.Equals ("--free--")) { 
				f_scene.FightHelpQAImages [i].GetComponent<Image> ().sprite = f_scene.pic_ref.give_EMPTY_overlaypic ();
				f_scene.FightHelpQANames [i].GetComponent<Text> ().text = "EMPTY SLOT";
				f_scene.FightHelpQAShortDescriptions [i].GetComponent<Text> ().text = "YOU CAN CHANGE QUICKACTIONS IN PARTY VIEW\n  --> SPELLS OR SKILLS --> QUICKACTIONS";
			} else {
				if (curr_qa.actiontype.Equals ("spell")) {
					// For spells the shown level is the highest allowed by the player's
					// proficiency, and the mana cost is the cost at exactly that level, so the
					// text reflects the strongest castable version rather than the one a cast
					// might use.
					int qa_speID = curr_qa.skillspellnumber;
					f_scene.FightHelpQAImages [i].GetComponent<Image> ().sprite = f_scene.pic_ref.spell_pics [qa_speID];
					int prof = players [pl].what_is_spell_prof (qa_speID, true);
					int max_available_level = f_scene.spell_ref.max_spelllevel_at_prof (qa_speID, prof);
					int max_mana_cost = f_scene.spell_ref.manacost_by_level(qa_speID, max_available_level);
					string roman_number = f_scene.skill_ref.what_is_roman_number (max_available_level);
					f_scene.FightHelpQANames [i].GetComponent<Text> ().text = f_scene.spell_ref.spells_data [qa_speID].displayname_nobreak + " " + roman_number + "\n(MANA COST: " + max_mana_cost + ")";
					f_scene.FightHelpQAShortDescriptions [i].GetComponent<Text> ().text = f_scene.spell_ref.spells_data [qa_speID].spellshortdescription;
				} else if (curr_qa.actiontype.Equals ("cooldown") | curr_qa.actiontype.Equals ("daily")) {
					// skill (cooldown or daily)
					int qa_speID = curr_qa.skillspellnumber;
					// Cooldown and daily skills share picture, level and description lookups; only
					// the name line differs, showing "(COOLDOWN)" or the per-day count from
					// cooldailynumber_for_skillprof at the player's proficiency.
					f_scene.FightHelpQAImages [i].GetComponent<Image> ().sprite = f_scene.pic_ref.skill_pics [qa_speID];
					int prof = players [pl].what_is_skill_prof (qa_speID, true);
					int max_available_level = f_scene.skill_ref.max_skilllevel_at_prof (qa_speID, prof);
					string roman_number = f_scene.skill_ref.what_is_roman_number (max_available_level);
					f_scene.FightHelpQAShortDescriptions [i].GetComponent<Text> ().text = f_scene.skill_ref.skills_data [qa_speID].skillshortdescription;
					if (curr_qa.actiontype.Equals ("cooldown")) {
						f_scene.FightHelpQANames [i].GetComponent<Text> ().text = f_scene.skill_ref.skills_data [qa_speID].displayname_nobreak + " " + roman_number + "\n(COOLDOWN)";
					} else {
						// The per-day count comes from the same proficiency used for the level,
						// e.g. a value of 2 renders as "(2x PER DAY)".
						int max_cd = f_scene.skill_ref.cooldailynumber_for_skillprof (qa_speID, prof);
						f_scene.FightHelpQANames [i].GetComponent<Text> ().text = f_scene.skill_ref.skills_data [qa_speID].displayname_nobreak + " " + roman_number + "\n(" + max_cd + "x PER DAY)";
					}
				} else {
					// An unknown action type logs an error but leaves that slot's image and texts
					// as they were, and the button below is still switched on.
					Debug.LogError ("unsupported quickaction type: " + curr_qa.actiontype);
				}
				// Buttons are only ever switched on here; a free slot leaves its quick-action
				// button in whatever state it already had.
				f_scene.QuickActionButtons [i].SetActive (true);
			}
		} // qaloop

	}

	// sprint effect
	public void show_sprintgraphics(int fromx,int fromy,int tox, int toy){
		// The whole sprint effect is skipped while fight particles are suppressed. Only
		// single-step orthogonal moves match a branch: fromx equal to tox+1 uses the LEFT prefab,
		// fromx equal to tox-1 the RIGHT prefab, fromy equal to toy-1 the UP prefab and fromy
		// equal to toy+1 the DOWN prefab; the effect appears at the destination tile.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// from left to right?
			if (fromx == (tox + 1) & fromy == toy) {
				// camera coordinates of target tile
				Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tox, toy)));
			
				// correct depending on arena center
				Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
				// Subtracting ArenaCenter's screen point turns the tile's screen point into an
				// offset from the arena centre, which is then used as localPosition under
				// ArenaClickCatcher; e.g. a tile at screen (600,400) with the centre at (512,384)
				// lands at local (88,16).
				screenpos = screenpos - centercorrection;
			
				// The instantiate position is overwritten two lines below once the object is
				// parented, so only the localPosition assignment decides where the effect appears.
				GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_sprint_LEFT, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_sprint_LEFT.transform.rotation) as GameObject;
				// Parenting under ArenaClickCatcher puts the effect in the same space as the click
				// catcher, which is why the centre-relative offset is used.
				fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
				fightparticleinstance.transform.localPosition = screenpos;
				// Each effect instance removes itself after one second, so no other cleanup is
				// needed.
				GameObject.Destroy (fightparticleinstance, 1.0f);
			} else if (fromx == (tox-1) & fromy == toy) {
				// camera coordinates of target tile
				Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tox, toy)));
			
				// correct depending on arena center
				Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
				// Same centre-relative conversion as the LEFT branch; only the prefab differs.
				screenpos = screenpos - centercorrection;
			
				GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_sprint_RIGHT, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_sprint_RIGHT.transform.rotation) as GameObject;
				fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
				fightparticleinstance.transform.localPosition = screenpos;
				GameObject.Destroy (fightparticleinstance, 1.0f);
			} else if (fromx == tox & fromy == (toy - 1)) {
				// camera coordinates of target tile
				Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tox, toy)));
			
				// correct depending on arena center
				Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
				// Same conversion again, used when the target tile is one step higher in y than
				// the start.
				screenpos = screenpos - centercorrection;
			
				GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_sprint_UP, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_sprint_UP.transform.rotation) as GameObject;
				fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
				fightparticleinstance.transform.localPosition = screenpos;
				GameObject.Destroy (fightparticleinstance, 1.0f);
			} else if (fromx == tox & fromy == (toy + 1)) {
				// camera coordinates of target tile
				Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tox, toy)));
			
				// correct depending on arena center
				Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
				// Same conversion again, used when the target tile is one step lower in y than the
				// start.
				screenpos = screenpos - centercorrection;
			
				GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_sprint_DOWN, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_sprint_DOWN.transform.rotation) as GameObject;
				fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
				fightparticleinstance.transform.localPosition = screenpos;
				GameObject.Destroy (fightparticleinstance, 1.0f);
			} else {
				// Diagonal moves, steps longer than one tile or a zero step reach here and show
				// nothing besides the log line.
				Debug.Log ("unexpected direction or stepwidth for SPRINT: from "+fromx+","+fromy+" to "+tox+","+toy);
			}
		}
	}

	// fireball effect
	public void show_fireball_impacts_except_visual_where_playershit(Int2 target, List<int> playershit, List<Int2> tiles_hit, bool absolute_tiles_advised){

			// Offsets in tiles_hit are relative to target unless absolute_tiles_advised is true,
			// in which case they are used as arena coordinates directly.
			foreach (Int2 tilecenter in tiles_hit) {
				Int2 corrected_tilehit=tilecenter;
				if (!absolute_tiles_advised) {
					// E.g. target (4,5) with offset (-1,2) gives tile (3,7); with
					// absolute_tiles_advised the entry (3,7) would be used as it stands.
					corrected_tilehit=new Int2 (target.x + tilecenter.x, target.y + tilecenter.y);
				}
				// Arena cells run from 1 to arenasize inclusive on each axis, so with arenasize_x
				// 8 a column of 0 or 9 is dropped silently while 1 to 8 pass.
				if (corrected_tilehit.x > 0 & corrected_tilehit.y > 0 & corrected_tilehit.x < (f_scene.calculator.arenasize_x + 1) & corrected_tilehit.y < (f_scene.calculator.arenasize_y + 1)) { // fightfield  for cylinder display

					// player_on_spot stays false, so the particle step below runs for every tile
					// that passes the bounds check.
					bool player_on_spot = false; // defunct
					
					// The floor is scorched before particles are spawned; turn_arena_tile_to_ashes
					// repeats the bounds check and builds its tables on first use.
					turn_arena_tile_to_ashes(corrected_tilehit);

					if (!player_on_spot) {
						// Whether the fire shows at once or delayed depends on
						// next_particle_effect_is_delayed as it stands at this call.
						show_particles_fire_timing_per_previous_instructions (corrected_tilehit.x, corrected_tilehit.y);
					}
				} //checking if tile exists
			}// looping targeted fields
	}


	public void show_smokeball_impacts_nomatter_if_playershit(Int2 target, List<Int2> tiles_hit, bool absolute_tiles_advised){

		// Uses the same offset and bounds rules as the fireball but only spawns smoke particles,
		// leaving the floor tiles unchanged.
		foreach (Int2 tilecenter in tiles_hit) {
			Int2 corrected_tilehit=tilecenter;
			if (!absolute_tiles_advised) {
				corrected_tilehit=new Int2 (target.x + tilecenter.x, target.y + tilecenter.y);
			}
			if (corrected_tilehit.x > 0 & corrected_tilehit.y > 0 & corrected_tilehit.x < (f_scene.calculator.arenasize_x + 1) & corrected_tilehit.y < (f_scene.calculator.arenasize_y + 1)) { // fightfield  for cylinder display
				
				// Timing follows next_particle_effect_is_delayed, like the other elemental
				// impacts.
				show_particles_smoke_timing_per_previous_instructions(corrected_tilehit.x, corrected_tilehit.y);

			} //checking if tile exists
		}// looping targeted fields
	}

	// poisonball effect
	public void show_poisonball_impacts_except_visual_where_playershit(Int2 target, List<int> playershit, List<Int2> tiles_hit, bool absolute_tiles_advised){

		// Poison impacts use the fireball's offset and bounds rules but leave the floor unchanged.
		foreach (Int2 tilecenter in tiles_hit) {
			Int2 corrected_tilehit=tilecenter;
			if (!absolute_tiles_advised) {
				corrected_tilehit=new Int2 (target.x + tilecenter.x, target.y + tilecenter.y);
			}
			// Same 1..arenasize inclusive window as the other impacts; tiles outside it are
			// skipped without a message.
			if (corrected_tilehit.x > 0 & corrected_tilehit.y > 0 & corrected_tilehit.x < (f_scene.calculator.arenasize_x + 1) & corrected_tilehit.y < (f_scene.calculator.arenasize_y + 1)) { // fightfield  for cylinder display
					
				// With player_on_spot false, poison particles appear on every in-bounds tile of
				// tiles_hit.
				bool player_on_spot=false; // defunct

				// deactivated player on spot check
				if (!player_on_spot) {
					show_particles_poison_timing_per_previous_instructions(corrected_tilehit.x, corrected_tilehit.y);
				}
			} //checking if tile exists
		}// looping targeted fields
	}

	// lightningball effect
	public void show_lightningball_impacts_except_visual_where_playershit(Int2 target, List<int> playershit, List<Int2> tiles_hit, bool absolute_tiles_advised){

		// Lightning impacts follow the same offset and bounds rules and, like poison and smoke,
		// change no tiles.
		foreach (Int2 tilecenter in tiles_hit) {
			Int2 corrected_tilehit=tilecenter;
			if (!absolute_tiles_advised) {
				corrected_tilehit=new Int2 (target.x + tilecenter.x, target.y + tilecenter.y);
			}

			if (corrected_tilehit.x > 0 & corrected_tilehit.y > 0 & corrected_tilehit.x < (f_scene.calculator.arenasize_x + 1) & corrected_tilehit.y < (f_scene.calculator.arenasize_y + 1)) { // fightfield  for cylinder display

				// With player_on_spot false, every in-bounds tile gets electric particles.
				bool player_on_spot=false; // defunct

				if (!player_on_spot) {
					show_particles_elec_timing_per_previous_instructions(corrected_tilehit.x, corrected_tilehit.y);
				}
			} //checking if tile exists
		}// looping targeted fields
	}

	// frostball effect
	public void show_frostball_impacts_except_visual_where_playershit(Int2 target, List<int> playershit, List<Int2> tiles_hit, bool absolute_tiles_advised){

		// Frost impacts follow the fireball pattern, turning the floor to snow where the snow
		// table has an entry and then spawning cold particles.
		foreach (Int2 tilecenter in tiles_hit) {
			Int2 corrected_tilehit=tilecenter;
			if (!absolute_tiles_advised) {
				corrected_tilehit=new Int2 (target.x + tilecenter.x, target.y + tilecenter.y);
			}
			if (corrected_tilehit.x > 0 & corrected_tilehit.y > 0 & corrected_tilehit.x < (f_scene.calculator.arenasize_x + 1) & corrected_tilehit.y < (f_scene.calculator.arenasize_y + 1)) { // fightfield  for cylinder display

				bool player_on_spot = false; // defunct
				
				// Snow is applied before the particles; a tile already burned to (5,31) becomes
				// (0,129), since the snow table maps "5@31" that way.
				turn_arena_tile_to_snow(corrected_tilehit);

				if (!player_on_spot) {
					// Cold particle timing follows next_particle_effect_is_delayed.
					show_particles_cold_timing_per_previous_instructions(corrected_tilehit.x, corrected_tilehit.y);
				}

			} //checking if tile exists
		}// looping targeted fields
	}

	public void turn_arena_tile_to_ashes(Int2 spot){
		// Called on every use but only builds the fire and snow tables while they are empty, so
		// the first scorch of an instance pays the build cost.
		initiate_transformation_lists ();
		
		// Repeats the 1..arenasize window check so this method is safe to call with any spot, not
		// only from the fireball loop.
		if (spot.x > 0 & spot.y > 0 & spot.x < (f_scene.calculator.arenasize_x + 1) & spot.y < (f_scene.calculator.arenasize_y + 1)) {
			// Only layer 1, the obstacle layer, is read and rewritten; the floor on layer 0 is
			// never burned.
			TileInfo existing=Tile.GetTile (spot, 1);
				
			// calculate look up key
			string tilekey = ""+existing.set+"@"+existing.tile;

			// The key is "set@tile" of the existing tile, e.g. set 5 tile 3 gives "5@3", which
			// becomes (5,31); tiles with no entry stay as they are.
			if (arena_fire_transformations.ContainsKey (tilekey)) {
				// Burning can be repeated: "5@32" maps to (5,32) and "5@33" to (5,33), so a second
				// fireball on a scorched tile leaves it unchanged.
				Tile.SetTile (spot, 1, arena_fire_transformations [tilekey].x, arena_fire_transformations [tilekey].y);
			}
		}
	}

	public void turn_arena_tile_to_snow(Int2 spot){
		// Builds both transformation tables on first use, like turn_arena_tile_to_ashes.
		initiate_transformation_lists ();
		
		if (spot.x > 0 & spot.y > 0 & spot.x < (f_scene.calculator.arenasize_x + 1) & spot.y < (f_scene.calculator.arenasize_y + 1)) {
			// Reads the existing layer-1 tile to build the same "set@tile" key used by the fire
			// table.
			TileInfo existing=Tile.GetTile (spot, 1);
				
			// calculate look up key
			string tilekey = ""+existing.set+"@"+existing.tile;

			// E.g. "5@8" becomes (5,9) and "5@5" becomes (5,1); any key without an entry leaves
			// the tile unchanged.
			if (arena_snow_transformations.ContainsKey (tilekey)) {
				Tile.SetTile (spot, 1, arena_snow_transformations [tilekey].x, arena_snow_transformations [tilekey].y);
			}
		}
	}

	// healing effect
	public void show_particles_holycross(int tilex,int tiley){
		// Healing effect at one tile, skipped while particles are suppressed; it uses the
		// immediate prefab only and ignores next_particle_effect_is_delayed.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset, as in the sprint effect.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_holycross_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_holycross_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			// Removed after one second like every particle instance here.
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}

	// effect when monster is vanquished
	public void show_particles_death(int tilex,int tiley){
		
		// camera coordinates of target tile
		Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
		// correct depending on arena center
		Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
		// This death effect has no suppression check, so it appears even when
		// fightpatricles_surpressed is set.
		screenpos = screenpos - centercorrection;
		
		// Parented and positioned with the same centre-relative offset as the other effects.
		GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_death, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_death.transform.rotation) as GameObject;
		fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
		fightparticleinstance.transform.localPosition = screenpos;
		// Destroyed after one second regardless of the prefab's own duration.
		GameObject.Destroy (fightparticleinstance, 1.0f);
	}

	// particle showcase timing management: delayed display of particles
	#region electricity management: decide whether to call for immediate or delayed particles

	public void show_particles_elec_timing_per_previous_instructions(int tilex,int tiley){
		// Dispatch helper: picks the delayed or immediate electric prefab from
		// next_particle_effect_is_delayed, which is read but never reset here, so whoever sets it
		// must clear it for later effects to be immediate again.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// True selects the half-second prefab, giving the ripple described on the field; false
			// selects the immediate one.
			if (next_particle_effect_is_delayed) {
				show_particles_elec_halfsecond (tilex, tiley);
			} else {
				show_particles_elec_immediate (tilex, tiley);
			}
		}
		// else do nothing
	}
			
	// particles indicating electric damage (for static or timed usage)
	public void show_particles_elec_immediate(int tilex,int tiley){
		// Checks the suppression flag again so code that calls this directly, skipping the
		// dispatch helper, still respects it.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset, as in the other effects.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_elec_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_elec_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}

	// particles indicating electric damage delayed by 1/2 sec (for bigger tile-distance use)
	public void show_particles_elec_halfsecond(int tilex,int tiley){
		// Differs from the immediate version only in the prefab, so any delay lives in
		// ParticlePrefab_elec_halfsecond itself; the object is still destroyed one second after it
		// is created.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Same centre-relative conversion as the immediate version.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_elec_halfsecond, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_elec_halfsecond.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	#endregion

	#region poison damage: decide about immediate or delayed display
	public void show_particles_poison_timing_per_previous_instructions(int tilex,int tiley){
		// Poison dispatch helper; like the electric one it reads next_particle_effect_is_delayed
		// without resetting it.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// True gives the half-second prefab, false the immediate one.
			if (next_particle_effect_is_delayed) {
				show_particles_poison_halfsecond (tilex, tiley);
			} else {
				show_particles_poison_immediate (tilex, tiley);
			}
		}
		// else do nothing
	}
			
	// particles indicating poison damage (for static or timed usage)
	public void show_particles_poison_immediate(int tilex,int tiley){
		// Also checks suppression itself, so direct callers are covered.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_poison_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_poison_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}

	// particles indicating poison damage delayed by 1/2 sec (for bigger tile-distance use)
	public void show_particles_poison_halfsecond(int tilex,int tiley){
		// Same steps as the immediate poison effect, using the half-second prefab and the same
		// one-second lifetime.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_poison_halfsecond, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_poison_halfsecond.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	#endregion

	#region fire damage: decide about immediate or delayed display

	public void show_particles_fire_timing_per_previous_instructions(int tilex,int tiley){
		// Fire dispatch helper used by the fireball impacts; the flag is read, not cleared.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {

			// True selects show_particles_fire_halfsecond, false show_particles_fire_immediate.
			if (next_particle_effect_is_delayed) {
				show_particles_fire_halfsecond (tilex, tiley);
			} else {
				show_particles_fire_immediate (tilex, tiley);
			}
		}
		// else do nothing
	}

	public void show_particles_smoke_timing_per_previous_instructions(int tilex,int tiley){
		// Smoke dispatch helper used by the smokeball impacts, following the same flag.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
			
			// True selects the half-second smoke prefab, false the immediate one.
			if (next_particle_effect_is_delayed) {
				show_particles_smoke_halfsecond (tilex, tiley);
			} else {
				show_particles_smoke_immediate (tilex, tiley);
			}
		}
		// else do nothing
	}


	public void show_particles_smoke_immediate(int tilex,int tiley){
		// Immediate smoke effect at one tile; it repeats the suppression check for direct callers.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
			
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
			
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
			
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_smoke_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_smoke_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	
	public void show_particles_smoke_halfsecond(int tilex,int tiley){
		// Half-second smoke effect; only the prefab differs from the immediate one.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
			
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
			
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
			
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
			
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_smoke_halfsecond, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_smoke_halfsecond.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	#endregion

	#region cold damage: decide about immediate or delayed display
	public void show_particles_cold_timing_per_previous_instructions(int tilex,int tiley){
		// Cold dispatch helper used by the frostball impacts.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {

			// True selects the half-second cold prefab, false the immediate one.
			if (next_particle_effect_is_delayed) {
				show_particles_cold_halfsecond (tilex, tiley);
			} else {
				show_particles_cold_immediate (tilex, tiley);
			}
		}
		// else do nothing
	}

	// particles indicating cold damage (for static or timed usage)
	public void show_particles_cold_immediate(int tilex,int tiley){
		// Immediate cold effect; repeats the suppression check.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_cold_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_cold_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	
	// particles indicating cold damage delayed by 1/2 sec (for bigger tile-distance use)
	public void show_particles_cold_halfsecond(int tilex,int tiley){
		// Half-second cold effect; only the prefab differs.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_cold_halfsecond, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_cold_halfsecond.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	#endregion
	
	// particles indicating fire damage (for static or timed usage)
	public void show_particles_fire_immediate(int tilex,int tiley){
		// Immediate fire effect; repeats the suppression check.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_fire_immediate, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_fire_immediate.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}
	
	// particles indicating fire damage delayed by 1/2 sec (for bigger tile-distance use)
	public void show_particles_fire_halfsecond(int tilex,int tiley){
		// Half-second fire effect; only the prefab differs.
		if (!DM.GetComponent<SaveLoadScript> ().fightpatricles_surpressed) {
		
			// camera coordinates of target tile
			Vector3 screenpos = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition (new Int2 (tilex, tiley)));
		
			// correct depending on arena center
			Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (f_scene.ArenaCenter.transform.position);
		
			// Centre-relative offset.
			screenpos = screenpos - centercorrection;
		
			GameObject fightparticleinstance = GameObject.Instantiate (f_scene.ParticlePrefab_fire_halfsecond, new Vector3 (screenpos.x, screenpos.y, 0), f_scene.ParticlePrefab_fire_halfsecond.transform.rotation) as GameObject;
			fightparticleinstance.transform.parent = f_scene.ArenaClickCatcher.transform;
			fightparticleinstance.transform.localPosition = screenpos;
			GameObject.Destroy (fightparticleinstance, 1.0f);
		}
	}

	// to make spells fly from caster location to target location, and delete themselves when arrived
	// projectiletype: magicmissile / fireball / lightningball / poisonball / frostball
	// speed in seconds to get from tile to tile
	public void send_projectile(int tilex,int tiley,int tarx,int tary,string projtype, float speed, bool rotate){
	
		// camera x, y from tile x, y
		Vector3 cam_caster = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition(new Int2(tilex, tiley)));
		// Start and end are converted like particle positions, so the projectile moves between
		// centre-relative offsets; projtype, speed and rotate are passed through to
		// FightProjectileBehaviour untouched, and unlike the particle effects this path has no
		// suppression check.
		Vector3 cam_target = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint (Tile.MapToWorldPosition(new Int2(tarx, tary)));
	
		// correct depending on arena center
		Vector3 centercorrection = f_scene.TheCamera.GetComponent<Camera> ().WorldToScreenPoint(f_scene.ArenaCenter.transform.position);
	
		// Both points get the same centre correction, so the path's direction and length are those
		// of the screen positions themselves.
		cam_caster=cam_caster-centercorrection;
		cam_target=cam_target-centercorrection;
	
		// Projectiles come from a pool used round robin; nothing is instantiated, so the pool must
		// already hold at least one object.
		f_scene.FightProjectileObjects[f_scene.next_to_use_fightprojectileobject].GetComponent<FightProjectileBehaviour>().move_from_to(cam_caster, cam_target, projtype, speed, rotate);
	
		// The index advances after every send, whether or not the previous object finished moving.
		f_scene.next_to_use_fightprojectileobject++;
	
		//for GFX Performance, only
		if (Mathf.Min(f_scene.FightProjectileObjects.Count, f_scene.restriction_FightTexts) <= f_scene.next_to_use_fightprojectileobject){
			// Wraps at the smaller of the pool size and restriction_FightTexts; e.g. 8 objects
			// with a restriction of 5 cycle through indices 0 to 4, and 3 objects with a
			// restriction of 5 cycle through 0 to 2.
			f_scene.next_to_use_fightprojectileobject=0;
		}
	}

	// utility function
	public void determine_right_fightmessagefield(){
		
		// Flags recording which arena edges have players or monsters near them; they decide
		// whether the fight message should move to the other text field.
		bool any_player_near_top = false;
		bool any_player_near_bottom = false;
		bool any_monster_near_bottom = false;
		bool any_monster_near_top = false;
		// Stays false unless one of the rules below says the currently used field is wrong.
		bool chosen_field_must_be_changed_now = false;
		
		// All six player slots are checked whatever their status, so fallen players still count.
		for (int pl = 0; pl < 6; pl = pl + 1) {
			// posy below 3 counts a player as near the top.
			if (f_scene.calculator.fight_playerdata [pl].posy < 3) {
				any_player_near_top = true;
			}
			// posy above arenasize_y - 3 counts as near the bottom; with arenasize_y 10 that is
			// posy 8 or more.
			if (f_scene.calculator.fight_playerdata [pl].posy > f_scene.arenasize_y - 3) {
				any_player_near_bottom = true;
			}
		}

		// Only monsters in active_monsters_and_their_ID are checked, each looked up in
		// all_monsters by id.
		for (int i=0,lepos=f_scene.calculator.active_monsters_and_their_ID.Count; i<lepos; i++) {
			int mon_Id=f_scene.calculator.active_monsters_and_their_ID[i];
			// For monsters, posy below 3 sets any_monster_near_bottom.
			if (f_scene.calculator.all_monsters [mon_Id].posy < 3) {
				any_monster_near_bottom = true;
			}
			// And posy above arenasize_y - 3 sets any_monster_near_top.
			if (f_scene.calculator.all_monsters [mon_Id].posy > f_scene.arenasize_y - 3) {
				any_monster_near_top = true;
			}
		}
		
		// Players at both edges: the message only moves when exactly one monster flag is set.
		if (any_player_near_bottom == true & any_player_near_top == true) {
			if (any_monster_near_top == false & any_monster_near_bottom == true) {
				// With only any_monster_near_bottom set, the message must end at the top, so a
				// change is needed when it is at the bottom.
				chosen_field_must_be_changed_now = f_scene.message_at_top == false;
			} else if (any_monster_near_top == true & any_monster_near_bottom == false) {
				// With only any_monster_near_top set, the message must end at the bottom.
				chosen_field_must_be_changed_now = f_scene.message_at_top == true;
			}
		} else if (any_player_near_bottom == false & any_player_near_top == false) {
			// No player near either edge: move the message when it sits on the side whose monster
			// flag is set, unless both monster flags are set, in which case it stays.
			chosen_field_must_be_changed_now = ((any_monster_near_top == true & f_scene.message_at_top == true) | (any_monster_near_bottom == true & f_scene.message_at_top == false)) & !(any_monster_near_top == true & any_monster_near_bottom == true);
		} else if (any_player_near_bottom == false & any_player_near_top == true) {
			// Only any_player_near_top: the message ends at the top.
			chosen_field_must_be_changed_now = f_scene.message_at_top == false;
		} else if (any_player_near_bottom == true & any_player_near_top == false) {
			// Only any_player_near_bottom: the message ends at the bottom; e.g. arenasize_y 10,
			// one player at posy 9 and the message at the top gives a change to the bottom.
			chosen_field_must_be_changed_now = f_scene.message_at_top == true;
		}
		
		// On a change the text moves to the other field and the old one is blanked; message_at_top
		// then records which field holds it.
		if (chosen_field_must_be_changed_now == true) {
			// invert which field is visible
			if (f_scene.message_at_top == false) {
				// messagetext is copied as it is now, so later changes to messagetext need their
				// own redraw.
				f_scene.FightmessageChoice_TopText.GetComponent<Text> ().text = "" + f_scene.messagetext;
				f_scene.FightmessageChoice_BottomText.GetComponent<Text> ().text = "";
				f_scene.message_at_top = true;
			} else {
				f_scene.FightmessageChoice_BottomText.GetComponent<Text> ().text = "" + f_scene.messagetext;
				f_scene.FightmessageChoice_TopText.GetComponent<Text> ().text = "";
				f_scene.message_at_top = false;
			}
		}
	}

	#endregion

	#region FIGHTRESULTS UI FUNCTIONS
	/// <summary>
	/// Shows the spell book at spellbookshown_index among the books rolled for the fight result; an
	/// index at or past the end only logs an error and leaves the panel as it was.
	/// </summary>
	public void show_spellbook_found(){

		// see if the shown index was set to within normal array range before using
		if (f_scene.spellbooks_rolled.Count > f_scene.spellbookshown_index) {

			// The header counts from 1 for display, e.g. index 1 of 3 books reads "BOOKS FOUND
			// 2/3:"; a single book reads "BOOK FOUND:" without numbers.
			int showindex=f_scene.spellbookshown_index+1;
			int showmax=f_scene.spellbooks_rolled.Count;

			if (f_scene.spellbooks_rolled.Count==1){
				f_scene.FightResult_bookheader.GetComponent<Text> ().text="BOOK FOUND:";
			} else {
				f_scene.FightResult_bookheader.GetComponent<Text> ().text="BOOKS FOUND "+showindex+"/"+showmax+":";
			}
		
			// The plus button is shown only when a later book exists and the minus button only
			// when the index is above 0, so paging can't leave the list.
			f_scene.FightResult_bookPlusBtn.SetActive(f_scene.spellbooks_rolled.Count>f_scene.spellbookshown_index+1);
			f_scene.FightResult_bookMinusBtn.SetActive(f_scene.spellbookshown_index>0);

			// Keyboard bindings are enabled by the same two conditions as the buttons, so keys and
			// buttons stay in step.
			f_scene.SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result next book",(f_scene.spellbooks_rolled.Count>f_scene.spellbookshown_index+1)  );
			f_scene.SceneMgr.GetComponent<SceneManagement>().change_key_active("fight result prev book",(f_scene.spellbookshown_index>0));

			// extract current spellbook data
			int sp=f_scene.spellbooks_rolled[f_scene.spellbookshown_index].x;
			// Each rolled entry holds the spell id in x and the book index in y.
			int bo=f_scene.spellbooks_rolled[f_scene.spellbookshown_index].y;
		
			// get its text and spell
			string spellbooktext="";
			// The book's name is prefixed only when the index is inside spellbooknames; otherwise
			// the title is just the spell name.
			if (bo<f_scene.spell_ref.spellbooknames.Count){spellbooktext=f_scene.spell_ref.spellbooknames[bo];}
			string spellname =""+f_scene.spell_ref.spells_data[sp].displayname_nobreak;
			f_scene.FightResult_booktitle.GetComponent<Text> ().text=""+spellbooktext+""+spellname;

			// The picture is chosen by book index, not by spell id.
			f_scene.show_bookpic_in_fightresult(f_scene.pic_ref.give_spellbook_pic(bo));
			f_scene.FightResult_bookpic.SetActive(true);

		} else {
			Debug.LogError ("not a valid book index: " + f_scene.spellbookshown_index);
		}
	}
	#endregion

	#region AUTOTACTICS FUNCTIONS

	public void display_tacticsplayerhighlight(){
		// Exactly one of the six highlights is shown, the one for autochoice_playershown; a value
		// outside 0 to 5 hides them all.
		for (int i=0;i<6;i++){
			if ( f_scene.autochoice_playershown==i ){
				f_scene.AutoTactics_playerhighlights[i].SetActive(true);
			} else {
				f_scene.AutoTactics_playerhighlights[i].SetActive(false);
			}
		}
	}

	// called from click catcher objects above the player portraits
	public void autochoices_playerclicked(int pl){
		// Selecting a player redraws both the highlight and the tactics panel, so the panel always
		// shows the selected player.
		f_scene.autochoice_playershown=pl;
		
		// update markings
		display_tacticsplayerhighlight();
	
		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_MagicCapMinus_clicked(){
		// Magic cap steps down by 10 and stops at 0; e.g. 5 goes to 0, and 0 stays 0.
		players [f_scene.autochoice_playershown].plautomatic_magic_cap = Mathf.Max(0, players [f_scene.autochoice_playershown].plautomatic_magic_cap-10);
		
		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_MagicCapPlus_clicked(){
		// Magic cap steps up by 10 and stops at 90; e.g. 85 goes to 90, and 90 stays 90.
		players [f_scene.autochoice_playershown].plautomatic_magic_cap = Mathf.Min(90, players [f_scene.autochoice_playershown].plautomatic_magic_cap+10);
			
		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_interruptMinus_clicked(){
		// Within each scope the minus button cycles "HP < 50%" to "HP < 25%" to "never" and back
		// to "HP < 50%"; the "any" or "own" prefix is never changed here.
		if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any never";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 50%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own never";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 50%";
		} else {
			// An unrecognised value only logs a warning; the value is kept and the panel still
			// redraws.
			Debug.LogWarning("invalid autointerrut prior to minus: "+players[f_scene.autochoice_playershown].plautomaticinterrupt);
		}

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_interruptPlus_clicked(){
		// The plus button swaps "HP < 50%" and "HP < 25%" and turns "never" into "HP < 25%", again
		// keeping the scope prefix.
		if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 50%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 50%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 25%";
		} else {
			// Unrecognised values are logged and kept, as in the minus handler.
			Debug.LogWarning("invalid autointerrupt prior to plus: "+players[f_scene.autochoice_playershown].plautomaticinterrupt);
		}

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_choose_attack(){

		// Tactic strings set by these choice handlers are compared exactly by display_autotactics,
		// so their spelling must match there.
		players[f_scene.autochoice_playershown].plautomatic_main_tactic="attack";

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_choose_manafunnel(){
		// "mana funnel" is set without checking the player's mana funnel skill;
		// display_autotactics only controls whether the button is offered.
		players[f_scene.autochoice_playershown].plautomatic_main_tactic="mana funnel";

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_choose_passive(){
		// Passive tactic, set as the literal string "passive".
		players[f_scene.autochoice_playershown].plautomatic_main_tactic="passive";

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_choose_magicattack(){

		// Only these ten spell ids are accepted; any other value in spellid_magicattack_chosen,
		// including its initial 0, leaves the tactic unchanged and only redraws.
		if (spellid_magicattack_chosen==9 | spellid_magicattack_chosen==15 | spellid_magicattack_chosen==12 | spellid_magicattack_chosen==11 | spellid_magicattack_chosen==19 | spellid_magicattack_chosen==34 | spellid_magicattack_chosen==61 | spellid_magicattack_chosen==26 | spellid_magicattack_chosen==51 | spellid_magicattack_chosen==42){
			// Stored as "magicattack#" followed by the id, e.g. "magicattack#12", which
			// display_autotactics and rotate_autoattack_spell split on '#'.
			players[f_scene.autochoice_playershown].plautomatic_main_tactic="magicattack#"+spellid_magicattack_chosen;
		}

		// display the autotactics of player with new pl index
		display_autotactics();
	}

	public void autochoices_activate_sprint(){
		// These toggle handlers each set one flag on the shown player and redraw; none of them
		// checks whether the player can actually use the option.
		players[f_scene.autochoice_playershown].plautomatic_use_sprint=true;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_deactivate_sprint(){
		players[f_scene.autochoice_playershown].plautomatic_use_sprint=false;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_activate_QArestriction(){
		// The flag set here drives the QArestriction tick in display_autotactics.
		players[f_scene.autochoice_playershown].plautomatic_QArestriction=true;
	
		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_deactivate_QArestriction(){
		players[f_scene.autochoice_playershown].plautomatic_QArestriction=false;
	
		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_activate_cooldown(){
		// Cooldown use is stored as a plain flag.
		players[f_scene.autochoice_playershown].plautomatic_use_cooldowns=true;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_deactivate_cooldown(){
		players[f_scene.autochoice_playershown].plautomatic_use_cooldowns=false;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_activate_heal(){
		// Heal can be switched on here, but display_autotactics switches it back off when spells
		// 14, 47 and 49 all have proficiency below 1.
		players[f_scene.autochoice_playershown].plautomatic_heal=true;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_deactivate_heal(){
		// Turning heal off needs no checks.
		players[f_scene.autochoice_playershown].plautomatic_heal=false;

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_choose_ownHP(){
		// Switches the interrupt to the "own" scope while keeping its threshold, e.g. "any HP <
		// 25%" becomes "own HP < 25%".
		if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 50%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("any never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="own never";
		} else {
			// A value already in the "own" scope, or any unknown value, only logs a warning and
			// stays.
			Debug.LogWarning("invalid autointerrut prior to changing to own HP: "+players[f_scene.autochoice_playershown].plautomaticinterrupt);
		}

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void autochoices_choose_anyHP(){
		// Switches the interrupt to the "any" scope while keeping its threshold, e.g. "own never"
		// becomes "any never".
		if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 50%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 50%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own HP < 25%") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any HP < 25%";
		} else if (players[f_scene.autochoice_playershown].plautomaticinterrupt.Equals("own never") ){
			players[f_scene.autochoice_playershown].plautomaticinterrupt ="any never";
		} else {
			// A value already in the "any" scope only logs a warning and stays.
			Debug.LogWarning("invalid autointerrut prior to changing to any HP: "+players[f_scene.autochoice_playershown].plautomaticinterrupt);
		}

		// display the autotactics of player with new pl index
		display_autotactics();	}

	public void rotate_autoattack_spell(){
		// Moves the magic-attack spell to the next one the player knows, in the fixed cycle 9, 11,
		// 12, 15, 19, 34, 42, 61, 26, 51 and back to 9.
		int the_pl=f_scene.autochoice_playershown;
		string tactic=players[the_pl].plautomatic_main_tactic;
		// The tactic must look like "magicattack#<id>"; a tactic without '#' logs a warning and
		// returns without changes.
		string[] splitted=tactic.Split('#');
		if (splitted.Length<2){
			Debug.LogWarning("can't action specific magicattack: "+tactic);
			return;
		}

		// Each branch tries the ids after the current one in cycle order, ending just before
		// itself, and takes the first with proficiency above 0; e.g. current 15 with only 42 and
		// 11 known gives 42.
		if (splitted[1].Equals("9")){
			// Proficiency above 0 is the only availability test; the current spell is never
			// re-selected, so with no other known spell the tactic stays and a warning is logged.
			if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else {
				// Reached only when the player knows none of the other spells, in which case
				// display_autotactics would have hidden the plus button.
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("11")){
			// From 11 the search starts at 12 and wraps round to 9 last.
			if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("12")){
			// From 12 the search runs 15 through 51 and then wraps to 9 and 11.
			if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("15")){
			// From 15 the search runs 19 through 51 and then wraps to 9, 11 and 12.
			if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("19")){
			// From 19 the search continues with 34, wrapping after 51.
			if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("34")){
			// From 34 the search continues with 42.
			if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("42")){
			// From 42 the search continues with 61.
			if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("61")){
			// From 61 the search continues with 26.
			if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		} else if (splitted[1].Equals("26")){
			// From 26 the search continues with 51, then wraps.
			if (players[the_pl].what_is_spell_prof(51, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#51";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}
		}  else if (splitted[1].Equals("51")){
			// From 51, the last id in the cycle, the search starts again at 9.
			if (players[the_pl].what_is_spell_prof(9, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#9";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(11, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#11";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(12, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#12";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(15, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#15";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(19, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#19";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(34, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#34";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(42, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#42";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(61, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#61";
				display_autotactics();
			} else if (players[the_pl].what_is_spell_prof(26, true)>0){
				players[the_pl].plautomatic_main_tactic="magicattack#26";
				display_autotactics();
			} else {
				Debug.LogWarning("invalivid availability of + button on magicattack spell choice");				
			}

		} else {
			// An id outside the cycle logs an error and leaves the tactic as it was.
			Debug.LogError("invalid spellid for auto attack: "+splitted[1]);
		}					
	}

	public void display_autotactics(){
	
		// Redraws the whole autotactics panel for the player selected in autochoice_playershown,
		// and records in spellid_magicattack_chosen which spell the magic-attack choice would use.
		int pl = f_scene.autochoice_playershown;
		
		// The player's own sanitise_autotactics runs first, so every value read below is whatever
		// it leaves behind.
		players[pl].sanitise_autotactics();
		
		string re_tactic = players [pl].plautomatic_main_tactic;
		bool re_acceptheal = players [pl].plautomatic_heal;
		// Heal is switched off on the player, not only on screen, when spells 14, 47 and 49 all
		// have proficiency below 1, so opening the panel can change the saved setting.
		if (players [pl].what_is_spell_prof (14, true) < 1 & players [pl].what_is_spell_prof (47, true) < 1 & players [pl].what_is_spell_prof (49, true) < 1) {
			players [pl].plautomatic_heal = false;
			re_acceptheal=false;
		}
		bool re_acceptspecial = players [pl].plautomatic_use_cooldowns;
		bool re_noqarestriction = players [pl].plautomatic_QArestriction;
		bool re_trysprint = players [pl].plautomatic_use_sprint;
		int re_magic = players [pl].plautomatic_magic_cap;
		string re_interrupt = players [pl].plautomaticinterrupt;
	
		// Each choice uses a Btn and Tick pair: the chosen option shows its tick and hides its
		// button, the others show the button.
		if (re_tactic.Equals ("attack")) {
			f_scene.auto_attackchoiceBtn.SetActive(false);
			f_scene.auto_attackchoiceTick.SetActive(true);
		} else {
			f_scene.auto_attackchoiceBtn.SetActive(true);
			f_scene.auto_attackchoiceTick.SetActive(false);
		}
	
		if (re_tactic.Equals ("passive")) {
			f_scene.auto_passivechoiceBtn.SetActive(false);
			f_scene.auto_passivechoiceTick.SetActive(true);
		} else {
			f_scene.auto_passivechoiceBtn.SetActive(true);
			f_scene.auto_passivechoiceTick.SetActive(false);
		}

		// Any tactic containing "magicattack" counts as a magic attack; its red cross is hidden
		// because the choice is already made.
		if (re_tactic.Contains("magicattack")) {
			f_scene.auto_magicattackchoiceBtn.SetActive(false);
			f_scene.auto_magicattackchoiceTick.SetActive(true);
			f_scene.auto_magicattackchoiceRedcross.SetActive(false);

			// The id after '#' selects which spell picture and label are shown; a tactic of just
			// "magicattack" with no '#' has no second part to read.
			string[] splitted = re_tactic.Split ('#'); 

			// see which spell is chosen
			if (splitted [1].Equals ("9")) {
				// Each branch shows the spell, offers the plus button only when the sum of the
				// player's proficiencies in the other nine cycle spells is above 0, and records
				// the id.
				show_attackspell (9, "POI/DART\n(+advance)");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (42, true))>0);
				// This recorded id is what autochoices_choose_magicattack will store when pressed.
				spellid_magicattack_chosen=9;
			} else if (splitted [1].Equals ("11")) {
				show_attackspell (11, "MAGIC\nMISSILE");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (42, true))>0);
				spellid_magicattack_chosen=11;
			} else if (splitted [1].Equals ("12")) {
				show_attackspell (12, "LIGHTN/\nSTRIKE");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (42, true))>0);
				spellid_magicattack_chosen=12;
			} else if (splitted [1].Equals ("15")) {
				show_attackspell (15, "HOT\nSPOT");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (42, true))>0);
				spellid_magicattack_chosen=15;
			} else if (splitted [1].Equals ("19")) {
				show_attackspell (19, "IGNITE\n");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (42, true))>0);
				spellid_magicattack_chosen=19;
			} else if (splitted [1].Equals ("34")) {
				show_attackspell (34, "MAGIC\nRUPTURE");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (42, true))>0);
				spellid_magicattack_chosen=34;
			} else if (splitted [1].Equals ("42")) {
				show_attackspell (42, "METEOR\n");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (15, true))>0);
				spellid_magicattack_chosen=42;
			} else if (splitted [1].Equals ("61")) {
				show_attackspell (61, "WITHER\nRAY");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (42, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (15, true))>0);
				spellid_magicattack_chosen=61;
			} else if (splitted [1].Equals ("26")) {
				show_attackspell (26, "CRYO\nCHARGE");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (42, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (15, true))>0);
				spellid_magicattack_chosen=26;
			} else if (splitted [1].Equals ("51")) {
				show_attackspell (51, "HELL\nPLASMA");
				f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (42, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (15, true))>0);
				spellid_magicattack_chosen=51;
			} else {
				// An id outside the ten known ones logs an error and records 15 without changing
				// the picture or the plus button.
				Debug.LogError("invalid spellid for auto attack: "+splitted [1]);
				spellid_magicattack_chosen=15;
			}
		} else {
			// Not a magic attack: the tick is hidden and the panel instead previews the spell that
			// pressing the button would choose.
			f_scene.auto_magicattackchoiceTick.SetActive(false);
		
			//magicattack choice can be switched
			if ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (34, true) + players [pl].what_is_spell_prof (42, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (26, true))>0) {
				// The button is offered when the player has any proficiency among the ten cycle
				// spells.
				f_scene.auto_magicattackchoiceRedcross.SetActive(false);
				f_scene.auto_magicattackchoiceBtn.SetActive(true);
			
				// prefer lightning storm instead
				if (players [pl].what_is_spell_prof (12, true) > players [pl].what_is_spell_prof (11, true) & players [pl].what_is_spell_prof (12, true) > players [pl].what_is_spell_prof (15, true)) {
					// Spell 12 is preferred when its proficiency is strictly above both 11 and 15,
					// then 15 when strictly above both 11 and 12, then 11, 9 and 61 if known; e.g.
					// proficiencies 11=2, 12=3, 15=3 match neither strict test, so 11 is shown.
					show_attackspell (12, "LIGHTN/\nSTRIKE");
					f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (34, true)+ players [pl].what_is_spell_prof (42, true))>0);
					spellid_magicattack_chosen=12;
				} else if (players [pl].what_is_spell_prof (15, true) > players [pl].what_is_spell_prof (11, true) & players [pl].what_is_spell_prof (15, true) > players [pl].what_is_spell_prof (12, true)) {
					show_attackspell (15, "HOT\nSPOT");
					f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (34, true)+ players [pl].what_is_spell_prof (42, true))>0);
					spellid_magicattack_chosen=15;
				} else if (players [pl].what_is_spell_prof (11, true) > 0) {
					// Magic missile is the fallback once neither 12 nor 15 strictly leads.
					show_attackspell (11, "MAGIC\nMISSILE");
					f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (34, true)+ players [pl].what_is_spell_prof (42, true))>0);
					spellid_magicattack_chosen=11;
				} else if (players [pl].what_is_spell_prof (9, true) > 0) {
					show_attackspell (9, "POI/DART\n(+advance)");
					f_scene.auto_magicattackSpellPlusBtn.SetActive ((players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (61, true) + players [pl].what_is_spell_prof (34, true)+ players [pl].what_is_spell_prof (42, true))>0);
					spellid_magicattack_chosen=9;
				} else if ( players [pl].what_is_spell_prof (61, true) > 0) {
					show_attackspell ( 61, "WITHER\nRAY");
					f_scene.auto_magicattackSpellPlusBtn.SetActive((players [pl].what_is_spell_prof (11, true) + players [pl].what_is_spell_prof (12, true) + players [pl].what_is_spell_prof (15, true) + players [pl].what_is_spell_prof (19, true) + players [pl].what_is_spell_prof (26, true) + players [pl].what_is_spell_prof (51, true) + players [pl].what_is_spell_prof (9, true) + players [pl].what_is_spell_prof (34, true)+ players [pl].what_is_spell_prof (42, true))>0);
					spellid_magicattack_chosen=61;
				} else {
					// Reached when the player knows only spells outside 9, 11, 12, 15 and 61, e.g.
					// only 19; nothing is shown and spellid_magicattack_chosen keeps its previous
					// value.
					Debug.LogWarning("no real valid SIMPLE attack spell with spell prof > 0 !");
				}
			} else {
				// No cycle spell known at all: the red cross replaces the button, the picture,
				// plus button and name are cleared and the recorded id is set to 15.
				f_scene.auto_magicattackchoiceRedcross.SetActive(true);
				f_scene.auto_magicattackchoiceBtn.SetActive(false);
				spellid_magicattack_chosen=15;
				f_scene.auto_magicattackSpellImage.SetActive(false);
				f_scene.auto_magicattackSpellPlusBtn.SetActive(false);
				f_scene.auto_magicattackSpellNameText.GetComponent<Text>().text="";
			}
		}
	
		// Mana funnel is offered only when skill 31 has proficiency above 0; otherwise the red
		// cross shows.
		if (re_tactic.Equals ("mana funnel")) {
			f_scene.auto_manafunnelchoiceBtn.SetActive(false);
			f_scene.auto_manafunnelchoiceTick.SetActive(true);
			f_scene.auto_manafunnelchoiceRedcross.SetActive(false);
		} else {
			// The tick is hidden first, then either the button or the red cross is shown.
			f_scene.auto_manafunnelchoiceTick.SetActive(false);
			if (players [pl].what_is_skill_prof (31, true) > 0) {
				f_scene.auto_manafunnelchoiceRedcross.SetActive(false);
				f_scene.auto_manafunnelchoiceBtn.SetActive(true);
			} else {
				f_scene.auto_manafunnelchoiceRedcross.SetActive(true);
				f_scene.auto_manafunnelchoiceBtn.SetActive(false);
			}
		}

		// re_acceptheal already reflects the forced switch-off above.
		if (re_acceptheal){
			f_scene.auto_healchoiceBtn.SetActive(false);
			f_scene.auto_healchoiceTick.SetActive(true);
			f_scene.auto_healchoiceRedcross.SetActive(false);
		} else {
			f_scene.auto_healchoiceTick.SetActive(false);
			// The heal button is offered when spell 14 or 47 has proficiency above 0; spell 49
			// alone keeps heal allowed above but does not offer the button here.
			if (players [pl].what_is_spell_prof (14, true) > 0 | players [pl].what_is_spell_prof (47, true) > 0) {
				f_scene.auto_healchoiceRedcross.SetActive(false);
				f_scene.auto_healchoiceBtn.SetActive(true);
			} else {
				f_scene.auto_healchoiceRedcross.SetActive(true);
				f_scene.auto_healchoiceBtn.SetActive(false);
			}
		}

		// Cooldown use is always offered; only the tick or the button shows.
		if (re_acceptspecial){
			f_scene.auto_cooldownchoiceBtn.SetActive(false);
			f_scene.auto_cooldownchoiceTick.SetActive(true);
		} else {
			f_scene.auto_cooldownchoiceBtn.SetActive(true);
			f_scene.auto_cooldownchoiceTick.SetActive(false);
		}

		// The button shows while the option is off and the tick while it is on, so exactly one of
		// each pair is visible.
		f_scene.auto_sprintchoiceBtn.SetActive(!re_trysprint);
		f_scene.auto_sprintchoiceTick.SetActive(re_trysprint);

		// Same Btn/Tick rule for the quick-action restriction flag.
		f_scene.auto_QArestrictionchoiceBtn.SetActive(!re_noqarestriction);
		f_scene.auto_QArestrictionchoiceTick.SetActive(re_noqarestriction);

		// A cap below 10 reads "NEVER" and hides the minus button; e.g. 0 reads "NEVER" and 40
		// reads "MANA < 40%".
		if (re_magic < 10) {
			f_scene.auto_magicthresholdText.GetComponent<Text>().text="NEVER";
			f_scene.auto_magicthresholdMinusBtn.SetActive(false);
			f_scene.auto_magicthresholdPlusBtn.SetActive(true);
		} else {
			f_scene.auto_magicthresholdText.GetComponent<Text>().text="MANA < "+re_magic +"%";
			f_scene.auto_magicthresholdMinusBtn.SetActive(true);
			// The plus button disappears once the cap reaches 90, matching the limit in
			// autochoices_MagicCapPlus_clicked.
			f_scene.auto_magicthresholdPlusBtn.SetActive(re_magic<90);
		}
		
		// Any of the three "own" values marks the own-HP choice; every other value, including
		// unknown ones, is shown as the "any" scope.
		if (re_interrupt.Equals("own HP < 50%") | re_interrupt.Equals("own HP < 25%") | re_interrupt.Equals("own never") ){
			f_scene.auto_OwnHPchoiceTick.SetActive(true);
			f_scene.auto_OwnHPchoiceBtn.SetActive(false);
			f_scene.auto_AnyHPchoiceTick.SetActive(false);
			f_scene.auto_AnyHPchoiceBtn.SetActive(true);
			// The threshold text drops the scope prefix, so "own HP < 25%" and "any HP < 25%" both
			// read "HP < 25%".
			if (re_interrupt.Equals("own HP < 25%") ){
				f_scene.auto_HPText.GetComponent<Text>().text="HP < 25%";
			} else if (re_interrupt.Equals("own HP < 50%") ){
				f_scene.auto_HPText.GetComponent<Text>().text="HP < 50%";
			} else {
				f_scene.auto_HPText.GetComponent<Text>().text="NEVER";
			}
		} else {
			f_scene.auto_OwnHPchoiceTick.SetActive(false);
			f_scene.auto_OwnHPchoiceBtn.SetActive(true);
			f_scene.auto_AnyHPchoiceTick.SetActive(true);
			f_scene.auto_AnyHPchoiceBtn.SetActive(false);
			// In the "any" scope, a value that is neither threshold reads "NEVER".
			if (re_interrupt.Equals("any HP < 25%") ){
				f_scene.auto_HPText.GetComponent<Text>().text="HP < 25%";
			} else if (re_interrupt.Equals("any HP < 50%") ){
				f_scene.auto_HPText.GetComponent<Text>().text="HP < 50%";
			} else {
				f_scene.auto_HPText.GetComponent<Text>().text="NEVER";
			}
		}
	}
	#endregion
	#region AUTOTACTICS HELPER FUNCTION
	private void show_attackspell(int spellid, string spellname){
		// Shows the chosen spell's picture, its short label and a numeral overlay for the highest
		// level the player can cast.
		f_scene.auto_magicattackSpellImage.SetActive(true);
		f_scene.auto_magicattackSpellImage.GetComponent<Image>().sprite=f_scene.pic_ref.give_spell_pic(spellid);
		
		// The label comes from the caller, not from spell data, which is why the labels above
		// contain their own line breaks.
		f_scene.auto_magicattackSpellNameText.GetComponent<Text>().text=""+spellname;
		
		// Proficiency is read from f_scene.players rather than this class's players field, so both
		// must refer to the same party for the overlay to match the buttons.
		int pl_spellprofi = f_scene.players[f_scene.autochoice_playershown].what_is_spell_prof(spellid, true);
		// The level shown is the maximum allowed at that proficiency, as in the quick-action help.
		int pl_spelllevel_available = f_scene.spell_ref.max_spelllevel_at_prof(spellid, pl_spellprofi);
		
		// The level is shown as an overlay picture, not as text.
		f_scene.auto_magicattackSpellLevelImage.GetComponent<Image>().sprite=f_scene.pic_ref.give_romannumber_overlay(pl_spelllevel_available);
	}

	// creatte int lists quickly
	private List<int> create_intlist(params int[] intlist)
	{
		// Copies the params values, in order, into a new list; calling it with no arguments
		// returns an empty list.
		List<int> theList = new List<int>();
		foreach (int value in intlist) {
			theList.Add (value);
		}
		
		return theList;
	}
	
	// creatte string lists quickly
	private List<string> create_list(params string[] stringlist)
	{
		// Copies the params strings, in order, into a new list; no arguments give an empty list.
		List<string> theList = new List<string>();
		foreach (string value in stringlist) {
			theList.Add (value);
		}
		
		return theList;
	}
	#endregion

	#region MAP OBSTACLE AND BACKGROUND GENERATION FUNCTIONS
	public void create_obstacles(int arenasize_x, int arenasize_y, List<int> map_feature, Int2 to_be_checked_map_floor_tile, Int2 party_highlight, Int2 monster_highlight,string mon_special_obstacles){
		// Builds the arena: fills the lookup tables, lays the floor on layer 0, then sprinkles
		// obstacles on layer 1 in stages, where each later stage can overwrite cells set by an
		// earlier one.
		initiate_background_lists ();
		initiate_obstacle_lists ();
		
		// see if Tile has a redirect
		Int2 calculated_background_tile = new Int2 (to_be_checked_map_floor_tile.x, to_be_checked_map_floor_tile.y);
		// The map's floor tile is looked up as "set@tile"; e.g. (0,125) gives "0@125", which
		// redirects to (12,54).
		string tilekey = "" + to_be_checked_map_floor_tile.x + "@" + to_be_checked_map_floor_tile.y;
		// Without a redirect the map's own floor tile is used as the starting floor.
		if (arena_background_redirects.ContainsKey (tilekey)) {
			calculated_background_tile = new Int2 (arena_background_redirects [tilekey].x, arena_background_redirects [tilekey].y);
		}
		
		// determine which background group is relevant for the starting background (for floor randomising)
		int relevant_background_group = -1;
		// Finds the group holding the starting floor; the loops don't stop at a match, so if a
		// tile sits in more than one group the last group wins, and no match leaves -1.
		for (int g=0;g<arena_background_groups.Count;g++){
			for (int ting=0;ting<arena_background_groups[g].Count;ting++){
				Int2 now_group_tile = arena_background_groups[g][ting];
				if (now_group_tile.x == calculated_background_tile.x & arena_background_groups[g][ting].y == calculated_background_tile.y ){
					// E.g. (12,54) lies in group 3, so the floor is randomised among (12,54) to
					// (12,69).
					relevant_background_group = g;
				}
			}
		}
		
		// creating background layer which actually is the floor
		int floor_index=-1;
		// Cells 1 to arenasize on each axis are filled, the same window the impact methods accept.
		for (int i=1; i<arenasize_x+1; i++){
			for (int u=1; u<arenasize_y+1; u++){
				// With no group, every cell gets the same starting tile; e.g. a set 1 floor
				// redirects to (12,12), which is in no group, giving a uniform floor.
				if (relevant_background_group==-1){
					Tile.SetTile(new Int2(i, u), 0, calculated_background_tile.x, calculated_background_tile.y);
				} else {
					// Random.Range with int arguments never returns the upper bound, so the index
					// is below Count; the Min keeps it within the list. In group 2, 24 of its 30
					// entries are (0,210), so about 80% of cells get that tile.
					floor_index = Mathf.Min(UnityEngine.Random.Range(0,arena_background_groups[relevant_background_group].Count),arena_background_groups[relevant_background_group].Count-1);
					Tile.SetTile(new Int2(i, u), 0, arena_background_groups[relevant_background_group][floor_index].x, arena_background_groups[relevant_background_group][floor_index].y);
				}
			}
		}
		
		// map decoration
		if (map_feature.Count>4){
			// map_feature needs at least five entries: 0 rubble, 1 mushrooms, 2 orange stones, 3
			// bones, 4 skeletons, each a chance factor out of 10000 per cell, with 0 meaning none;
			// fewer entries log an error and skip all five.
			if (map_feature[0]>0){
				sprinkle_tiles_using_list(arenasize_x, arenasize_y, obstacles_rubble, map_feature[0]);
			}
			if (map_feature[1]>0){
				sprinkle_tiles_using_list(arenasize_x, arenasize_y, obstacles_mushrooms, map_feature[1]);
			}
			if (map_feature[2]>0){
				sprinkle_tiles_using_list(arenasize_x, arenasize_y, obstacles_orange_stones, map_feature[2]);
			}
			if (map_feature[3]>0){
				sprinkle_tiles_using_list(arenasize_x, arenasize_y, obstacles_bones, map_feature[3]);
			}
			if (map_feature[4]>0){
				sprinkle_tiles_using_list(arenasize_x, arenasize_y, obstacles_skeletons, map_feature[4]);
			}
		} else{
			Debug.LogError ("not enough map features in array: "+map_feature.Count);
		}

		// utilising specific player position and monster shape information
		if (party_highlight.x>-1){
			// The party's highlighted tile can add extra obstacles matching it; a negative x means
			// none was given.
			check_triggered_arena_obstacles(arenasize_x, arenasize_y, party_highlight);
		}
		// The monster highlight is tested on y rather than x, so a monster highlight with a
		// negative y is skipped.
		if (monster_highlight.y>-1){
			check_triggered_arena_obstacles(arenasize_x, arenasize_y, monster_highlight);
		}

		// fight type specific background overrides
		if (!mon_special_obstacles.Equals(string.Empty)){
			// Fight-specific obstacles run last, so they overwrite earlier sprinkles; "green
			// trees" scatters (5,6) at factor 1000, roughly 10 to 15 percent of cells.
			if (mon_special_obstacles.Equals("green trees")){
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(5, 6), 1000);
			} else if (mon_special_obstacles.Equals("skeletons")){
				// Five skeleton tiles are sprinkled one after another at factor 200 each, about 2
				// to 3 percent of cells per pass, with later passes overwriting earlier ones.
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(4, 100), 200);
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(4, 101), 200);
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(4, 102), 200);
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(4, 103), 200);
				sprinkle_single_tile(arenasize_x, arenasize_y, new Int2(4, 104), 200);

			} else {
				// An unknown instruction only logs a warning; an empty string skips this whole
				// stage.
				Debug.LogWarning("trying to act on special monster fight obstacle instruction, but not known: "+mon_special_obstacles);
			}
		}
	}

	private void sprinkle_single_tile(int arenasize_x, int arenasize_y, Int2 the_tile, int the_chance){
		// The chance is raised once per call by a random amount below half of itself; e.g. 1000
		// gives 1000 to 1499 out of 10000, so each cell is set with roughly 10 to 15 percent
		// probability.
		int chance = the_chance+UnityEngine.Random.Range(0,the_chance/2);

		for (int i=1; i<arenasize_x+1; i++){
			for (int u=1; u<arenasize_y+1; u++){
				// Each cell rolls independently, so results vary between fights and the same call
				// can set many or few cells.
				if (UnityEngine.Random.Range(0,10000) < chance){
					// Writes to layer 1, replacing whatever obstacle the cell held.
					Tile.SetTile(new Int2(i, u), 1, the_tile.x, the_tile.y);
				}
			}
		}
	}

	/// <summary>
	/// Repeats a highlighted map tile across the arena when it is found in one of the pools,
	/// checked in priority order: lots (1000), scarce (500), rubble (1000), mushrooms (500), orange
	/// stones (300), bones (300). Only the first pool that matches acts.
	/// </summary>
	private void check_triggered_arena_obstacles(int arenasize_x, int arenasize_y, Int2 feature_tile){
		// see if the tile appears in one of the lists that should trigger an override to the sprinking instructions
		bool triggered = false;

		//*****single tile random ******
		for (int idx=0;idx<obstacles_repeat_from_map_lots.Count;idx++){
			Int2 onetile = obstacles_repeat_from_map_lots[idx];
			// The loop doesn't stop at a match, so a tile listed twice in this pool, such as
			// (5,24), is sprinkled once per listing.
			if (onetile.x==feature_tile.x & obstacles_repeat_from_map_lots[idx].y==feature_tile.y){
				triggered = true;
				// ignore sprinkling instruction but sprinkle the displayed tile anyway
				sprinkle_single_tile(arenasize_x,arenasize_y, feature_tile, 1000);
			}
		}
		
		//*****single tile random, only few ******
		if (!triggered) {
			// Searched only when the lots pool had no match; a match repeats just the highlighted
			// tile at factor 500.
			for (int idx = 0; idx < obstacles_repeat_from_map_scarce.Count; idx++) {
				Int2 onetile = obstacles_repeat_from_map_scarce [idx];
				// only going to consider if haven't been triggered in the loops before
				if (onetile.x == feature_tile.x & obstacles_repeat_from_map_scarce [idx].y == feature_tile.y) {
					triggered = true;
					// ignore sprinkling instruction but sprinkle the displayed tile anyway
					sprinkle_single_tile (arenasize_x, arenasize_y, feature_tile, 500);
				}
			}
		}
		
		if (!triggered) {
			// Rubble, and the pools after it, respond to a match by sprinkling from the whole pool
			// rather than repeating only the highlighted tile.
			for (int idx = 0; idx < obstacles_rubble.Count; idx++) {
				Int2 onetile = obstacles_rubble [idx];
				// only going to consider if haven't been triggered in the loops before
				if (onetile.x == feature_tile.x & obstacles_rubble [idx].y == feature_tile.y) {
					triggered = true;
					// ignore sprinkling instruction but sprinkle the displayed tile anyway
					sprinkle_tiles_using_list (arenasize_x, arenasize_y, obstacles_rubble, 1000);
				}
			}
		}
		
		if (!triggered) {
			// Mushrooms are checked only after rubble fails and repeat their pool at factor 500.
			for (int idx = 0; idx < obstacles_mushrooms.Count; idx++) {
				Int2 onetile = obstacles_mushrooms [idx];
				// only going to consider if haven't been triggered in the loops before
				if (onetile.x == feature_tile.x & obstacles_mushrooms [idx].y == feature_tile.y) {
					triggered = true;
					// ignore sprinkling instruction but sprinkle the displayed tile anyway
					sprinkle_tiles_using_list (arenasize_x, arenasize_y, obstacles_mushrooms, 500);
				}
			}
		}

		if (!triggered) {
			// Orange stones are checked next and repeat their pool at factor 300.
			for (int idx = 0; idx < obstacles_orange_stones.Count; idx++) {
				Int2 onetile = obstacles_orange_stones [idx];
				// only going to consider if haven't been triggered in the loops before
				if (onetile.x == feature_tile.x & obstacles_orange_stones [idx].y == feature_tile.y) {
					triggered = true;
					// ignore sprinkling instruction but sprinkle the displayed tile anyway
					sprinkle_tiles_using_list (arenasize_x, arenasize_y, obstacles_orange_stones, 300);
				}
			}
		}
		
		if (!triggered) {
			// Bones are checked last and repeat their pool at factor 300.
			for (int idx = 0; idx < obstacles_bones.Count; idx++) {
				Int2 onetile = obstacles_bones [idx];
				// only going to consider if haven't been triggered in the loops before
				if (onetile.x == feature_tile.x & obstacles_bones [idx].y == feature_tile.y) {
					triggered = true;
					// ignore sprinkling instruction but sprinkle the displayed tile anyway
					sprinkle_tiles_using_list (arenasize_x, arenasize_y, obstacles_bones, 300);
				}
			}
		}
	}
	
	private void sprinkle_tiles_using_list(int arenasize_x, int arenasize_y, List<Int2> the_tiles,int factor){
		// Same chance rule as sprinkle_single_tile, e.g. factor 300 gives 300 to 449 out of 10000,
		// about 3 to 4.5 percent of cells.
		int chance = factor+UnityEngine.Random.Range(0,factor/2);
	
		int index=-1;
		for (int i=1; i<arenasize_x+1; i++){
			for (int u=1; u<arenasize_y+1; u++){
				if (UnityEngine.Random.Range(0,10000) < chance){
					// Each hit picks a random member of the_tiles independently, so one pass can
					// mix all its tiles.
					index = Mathf.Min(UnityEngine.Random.Range(0,the_tiles.Count),the_tiles.Count-1);
					// Writes to layer 1, overwriting any earlier obstacle in that cell.
					Tile.SetTile(new Int2(i, u), 1, the_tiles[index].x, the_tiles[index].y);
				}
			}
		}
	}

	private void initiate_background_lists(){
		// floor randomising lists
		if (arena_background_groups.Count<1){
			// Built only while the group list is empty, so the tables are created once per
			// instance and reused by later arenas.
			arena_background_groups=new List<List<Int2>>();
		
			// Group numbers are only list positions; create_obstacles finds a group by searching
			// for the tile, not by number.
			arena_background_groups.Add(new List<Int2>()); // 0
			arena_background_groups[0].Add(new Int2(0,145));
			arena_background_groups[0].Add(new Int2(0,146));
			arena_background_groups[0].Add(new Int2(0,147));
			arena_background_groups[0].Add(new Int2(0,148));

			arena_background_groups.Add(new List<Int2>()); // 1
			arena_background_groups[1].Add(new Int2(0,170));
			arena_background_groups[1].Add(new Int2(0,201));
			arena_background_groups[1].Add(new Int2(0,202));
			arena_background_groups[1].Add(new Int2(0,203));
			arena_background_groups[1].Add(new Int2(0,204));
			arena_background_groups[1].Add(new Int2(0,205));
			arena_background_groups[1].Add(new Int2(0,206));
		
			arena_background_groups.Add(new List<Int2>()); // 2
			arena_background_groups[2].Add(new Int2(0,207));
			// (0,210) is repeated to weight the random pick: it fills 24 of group 2's 30 entries.
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,210));
			arena_background_groups[2].Add(new Int2(0,213));
			arena_background_groups[2].Add(new Int2(0,214));
			arena_background_groups[2].Add(new Int2(0,215));
			arena_background_groups[2].Add(new Int2(0,216));
			arena_background_groups[2].Add(new Int2(0,218));

				
			arena_background_groups.Add(new List<Int2>()); // 3
			// Groups 3 to 9 are runs of set 12; e.g. group 3 holds tiles 54 to 69, sixteen
			// entries.
			for (int in1x=54;in1x<70;in1x++){
				arena_background_groups[3].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 4
			for (int in1x=74;in1x<80;in1x++){
				arena_background_groups[4].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 5
			for (int in1x=100;in1x<108;in1x++){
				arena_background_groups[5].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 6
			for (int in1x=108;in1x<115;in1x++){
				arena_background_groups[6].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 7
			for (int in1x=140;in1x<144;in1x++){
				arena_background_groups[7].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 8
			for (int in1x=144;in1x<148;in1x++){
				arena_background_groups[8].Add(new Int2(12,in1x));
			}

			arena_background_groups.Add(new List<Int2>()); // 9
			for (int in1x=148;in1x<152;in1x++){
				arena_background_groups[9].Add(new Int2(12,in1x));
			}

			// tile-background redirects (must work with 0, 12 and 6... "set@tile")
			arena_background_redirects = new Dictionary<string, Int2> ();

			// Redirect keys use the same "set@tile" form built in create_obstacles; e.g. "0@5"
			// redirects to (0,16).
			for (int re_i = 0; re_i<16; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 16);
			}
			// Two assignments to the same key: the dictionary keeps the later one, so "0@18"
			// redirects to (0,17).
			arena_background_redirects [ "0@18"] = new Int2 (0, 16);
			arena_background_redirects [ "0@18"] = new Int2 (0, 17);
			for (int re_i = 20; re_i<52; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 16);
			}
			for (int re_i = 52; re_i<68; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 17);
			}
			for (int re_i = 68; re_i<84; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 16);
			}
			for (int re_i = 84; re_i<88; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (12, 12);
			}
			for (int re_i = 88; re_i<104; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 17);
			}
			for (int re_i = 104; re_i<108; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (12, 12);
			}
			// A redirect target that lies in a group leads to a randomised floor; e.g. "0@125"
			// gives (12,54), which sits in group 3.
			for (int re_i = 120; re_i<133; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (12, 54);
			}
			// E.g. "0@140" gives (0,147), which sits in group 0 and so randomises among (0,145) to
			// (0,148).
			for (int re_i = 133; re_i<145; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 147);
			}
			// Ranges 160 to 200 of set 0 all lead to (0,170), the first member of group 1; tiles
			// 170, 178 and 179 have no redirect here.
			for (int re_i = 160; re_i<170; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 170);
			}
			for (int re_i = 171; re_i<178; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 170);
			}
			for (int re_i = 180; re_i<201; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 170);
			}
			// Tiles 208 to 262 of set 0 lead to (0,207), which sits in group 2 and so mostly gives
			// (0,210).
			for (int re_i = 208; re_i<263; re_i++) {
				arena_background_redirects [ "0@" + re_i] = new Int2 (0, 207);
			}
			// set 1 generally
			for (int re_i = 0; re_i<400; re_i++) {
				// Every tile from 0 to 399 of set 1 leads to (12,12), which lies in no group, so
				// the floor comes out uniform.
				arena_background_redirects [ "1@" + re_i] = new Int2 (12, 12);
			}
			// set 12
			for (int re_i = 20; re_i<25; re_i++) {
				// E.g. "12@22" redirects to (12,9).
				arena_background_redirects [ "12@" + re_i] = new Int2 (12, 9);
			}

			// Tiles 85 to 90 of set 12 lead to (12,84), which lies in no group.
			for (int re_i = 85; re_i<91; re_i++) {
				arena_background_redirects [ "12@" + re_i] = new Int2 (12, 84);
			}
			// Tiles 108 to 114 of set 12 form group 6, but their redirect is applied first, so a
			// map floor of "12@110" gives a uniform (12,12) floor rather than a group 6 floor.
			for (int re_i = 108; re_i<115; re_i++) {
				arena_background_redirects [ "12@" + re_i] = new Int2 (12, 12);
			}
			for (int re_i = 300; re_i<304; re_i++) {
				arena_background_redirects [ "12@" + re_i] = new Int2 (12, 12);
			}
		}
	}

	private void initiate_transformation_lists(){
		// Each table is built only while it is empty, so both are created on the first scorch or
		// freeze and then reused.
		if (arena_fire_transformations.Count < 1) {
			arena_fire_transformations = new Dictionary<string, Int2> ();
			// Keys are "set@tile" of the tile currently on layer 1, e.g. "0@129" becomes (5,31).
			arena_fire_transformations [ "0@-1"] = new Int2 (5, 31);
			arena_fire_transformations [ "0@129"] = new Int2 (5, 31);
			arena_fire_transformations [ "5@0"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@1"] = new Int2 (5, 33);
			arena_fire_transformations [ "5@2"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@3"] = new Int2 (5, 31);
			arena_fire_transformations [ "5@4"] = new Int2 (5, 31);
			arena_fire_transformations [ "5@5"] = new Int2 (5, 33);
			arena_fire_transformations [ "5@6"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@7"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@8"] = new Int2 (5, 33);
			arena_fire_transformations [ "5@9"] = new Int2 (5, 33);
			arena_fire_transformations [ "5@10"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@11"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@12"] = new Int2 (5, 33);
			arena_fire_transformations [ "5@14"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@15"] = new Int2 (5, 31);
			arena_fire_transformations [ "5@17"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@21"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@22"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@32"] = new Int2 (5, 32);
			arena_fire_transformations [ "5@33"] = new Int2 (5, 33);


			// Every key from "5@49" to "5@90" burns to (5,31), which covers the rubble tiles
			// (5,49) to (5,56) and mushrooms (5,89) and (5,90).
			for (int re_i = 49; re_i < 91; re_i++) {
				arena_fire_transformations [ "5@" + re_i] = new Int2 (5, 31);
			}
			for (int re_i = 100; re_i < 112; re_i++) {
				// Tiles 100 to 111 alternate by parity: even ids give (5,110) and odd ids (5,111);
				// e.g. "5@103" gives (5,111).
				arena_fire_transformations [ "5@" + re_i] = new Int2 (5, 110 + re_i % 2);
			}
		}

		if (arena_snow_transformations.Count < 1) {
			// The snow table mirrors most fire keys; a burned (5,31) is covered by "5@31", so
			// ashes can be frozen.
			arena_snow_transformations = new Dictionary<string, Int2> ();

			// "0@129" maps to itself, so re-freezing that tile changes nothing, while fire turns
			// it into (5,31).
			arena_snow_transformations [ "0@-1"] = new Int2 (0, 129);
			arena_snow_transformations [ "0@129"] = new Int2 (0, 129);
			arena_snow_transformations [ "5@0"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@1"] = new Int2 (5, 12);
			arena_snow_transformations [ "5@2"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@3"] = new Int2 (0, 129);
			arena_snow_transformations [ "5@4"] = new Int2 (0, 129);
			arena_snow_transformations [ "5@5"] = new Int2 (5, 1);
			arena_snow_transformations [ "5@6"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@7"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@8"] = new Int2 (5, 9);
			arena_snow_transformations [ "5@9"] = new Int2 (5, 12);
			arena_snow_transformations [ "5@10"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@11"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@12"] = new Int2 (5, 12);
			arena_snow_transformations [ "5@14"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@15"] = new Int2 (0, 129);
			arena_snow_transformations [ "5@17"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@21"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@22"] = new Int2 (5, 14);
			arena_snow_transformations [ "5@32"] = new Int2 (5, 14);
			// "5@31" becomes (0,129), so a tile burned to (5,31) and then frozen ends as (0,129),
			// and burning it again gives (5,31).
			arena_snow_transformations [ "5@31"] = new Int2 (0, 129);
			arena_snow_transformations [ "5@33"] = new Int2 (5, 12);

			// Keys from "5@49" to "5@90" all freeze to (0,129).
			for (int re_i = 49; re_i < 91; re_i++) {
				arena_snow_transformations [ "5@" + re_i] = new Int2 (0, 129);
			}
			for (int re_i = 100; re_i < 112; re_i++) {
				// Tiles 100 to 111 alternate by parity: even ids give (5,104) and odd ids (5,105);
				// e.g. "5@103" gives (5,105).
				arena_snow_transformations [ "5@" + re_i] = new Int2 (5, 104 + re_i % 2);
			}
		}
	}

	private void initiate_obstacle_lists(){
		// Only the rubble pool is tested, and every pool is filled in the same block, so all pools
		// are filled together exactly once per instance.
		if (obstacles_rubble.Count < 1) {
			obstacles_rubble.Add (new Int2 (5, 49));
			obstacles_rubble.Add (new Int2 (5, 50));
			obstacles_rubble.Add (new Int2 (5, 51));
			obstacles_rubble.Add (new Int2 (5, 52));
			obstacles_rubble.Add (new Int2 (5, 53));
			obstacles_rubble.Add (new Int2 (5, 54));
			obstacles_rubble.Add (new Int2 (5, 55));
			obstacles_rubble.Add (new Int2 (5, 56));
			// One set-4 tile sits in the rubble pool among set-5 tiles, so rubble scatters can
			// include it.
			obstacles_rubble.Add (new Int2 (4, 107));

			// Mushrooms hold three tiles, each picked with roughly equal chance per hit.
			obstacles_mushrooms.Add (new Int2 (5, 89));
			obstacles_mushrooms.Add (new Int2 (5, 90));
			obstacles_mushrooms.Add (new Int2 (5, 91));

			// Orange stones hold nine consecutive set-5 tiles.
			obstacles_orange_stones.Add (new Int2 (5, 151));
			obstacles_orange_stones.Add (new Int2 (5, 152));
			obstacles_orange_stones.Add (new Int2 (5, 153));
			obstacles_orange_stones.Add (new Int2 (5, 154));
			obstacles_orange_stones.Add (new Int2 (5, 155));
			obstacles_orange_stones.Add (new Int2 (5, 156));
			obstacles_orange_stones.Add (new Int2 (5, 157));
			obstacles_orange_stones.Add (new Int2 (5, 158));
			obstacles_orange_stones.Add (new Int2 (5, 159));

			// Bones hold six set-4 tiles, all of which also appear in the skeleton pool.
			obstacles_bones.Add (new Int2 (4, 104));
			obstacles_bones.Add (new Int2 (4, 105));
			obstacles_bones.Add (new Int2 (4, 106));
			obstacles_bones.Add (new Int2 (4, 108));
			obstacles_bones.Add (new Int2 (4, 109));
			obstacles_bones.Add (new Int2 (4, 110));

			// Skeletons hold the bones' six tiles plus 100 to 103, so about 40 percent of skeleton
			// hits are tiles 100 to 103.
			obstacles_skeletons.Add (new Int2 (4, 100));
			obstacles_skeletons.Add (new Int2 (4, 101));
			obstacles_skeletons.Add (new Int2 (4, 102));
			obstacles_skeletons.Add (new Int2 (4, 103));
			obstacles_skeletons.Add (new Int2 (4, 104));
			obstacles_skeletons.Add (new Int2 (4, 105));
			obstacles_skeletons.Add (new Int2 (4, 106));
			obstacles_skeletons.Add (new Int2 (4, 108));
			obstacles_skeletons.Add (new Int2 (4, 109));
			obstacles_skeletons.Add (new Int2 (4, 110));

			// Tiles matched here are repeated at factor 1000 when the map highlight shows one of
			// them.
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 0));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 1));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 2));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 3));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 4));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 5));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 6));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 8));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 9));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 10));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 12));

			obstacles_repeat_from_map_lots.Add (new Int2 (5, 14));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 15));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 21));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 22));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 23));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 24));
			// (5,24) appears twice in this pool, so matching it triggers two separate sprinkles.
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 24));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 25));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 26));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 27));
			obstacles_repeat_from_map_lots.Add (new Int2 (5, 28));

			// Tiles matched here are repeated at factor 500; (5,31) to (5,33) are also results of
			// the fire table.
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 31));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 32));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 33));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 39));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 58));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 71));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 72));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 74));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 78));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 93));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 94));

			// Tiles 100 to 117 of set 5 are all in the scarce pool, which includes the 100 to 111
			// range that the fire and snow tables alternate over.
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 100));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 101));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 102));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 103));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 104));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 105));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 106));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 107));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 108));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 109));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 110));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 111));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 112));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 113));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 114));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 115));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 116));
			obstacles_repeat_from_map_scarce.Add (new Int2 (5, 117));


		}
	}

	#endregion
}
