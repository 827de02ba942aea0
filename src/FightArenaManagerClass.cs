using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using SpriteTile;

/// <summary>
/// Runs arena challenges inside a fight scene: spawn tables per arena, wave progression, hindrances
/// and rewards. f_scene must be assigned before any method is used.
/// </summary>
public class FightArenaManagerClass {
    public List<arena_details> arenas;
	public FightSceneManagement f_scene;
	
	public int arena_arenaowner_NPCID;
	public int arena_challengeID;
	
	public int arena_current_waveID;
	
	//hindrance flags:
	
    private bool give_back_mana;
    private bool prevent_heal_spells	;
    private bool prevent_all_summon_skills;
	
    private List<int> mana_scores;
	
    /// <summary>
    /// Both lists are indexed by player slot 0 to 5 and rebuilt for each challenge.
    /// </summary>
    public List<bool> players_alive_at_start_of_challenge = new List<bool>();
    public List<bool> players_involved_in_challenge = new List<bool>();
		
    public NPCArenaAddon.arenastats arena_thestats;
	
	public int special_arena_ID;
	/// <summary>
	/// Holds "left", "right" or "centre"; an empty value is read as "left".
	/// </summary>
	public string special_arena_partyspawnarea; //left, right, centre
	
	/// <summary>
	/// 0 for a normal challenge. 1, 2 and 3 are the god arena modes whose records are kept as
	/// normal, bots and terminators; their waves come from the generated tables, not the challenge.
	/// </summary>
	private int godarena_challenge;
	
	
	/// <summary>
	/// The index in arenas is the arena_map_id used by the spawn lookups. The headings count from
	/// 1, so "arena 1" is arenas[0].
	/// </summary>
	public FightArenaManagerClass () {
		arenas = new List<arena_details>();
		
		
		//arena 1: bethority graveyard   main: 3/8 , bosses: 3/1
		arenas.Add(new arena_details());
		arenas[0].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[0].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[0].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[0].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[0].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		// "everywhere" is "edges" plus the left column x=1, y 2..9: 12 + 12 + 8 + 8 = 40 spots,
		// none listed twice.
		arenas[0].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[0].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		// 5 + 12 + 5 + 5 = 27 ally spots. Only arenas 0 to 3, 6 and 8 define an ally "centre"
		// area.
		arenas[0].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[0].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		
		//arena 2: espenwood  main: 4,5/8 , bosses: 3/1
		arenas.Add(new arena_details());
		arenas[1].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[1].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[1].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[1].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[1].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		arenas[1].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[1].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		arenas[1].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[1].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		//arena 3: mines  main: 5,7/8, bosses: 3/1
		arenas.Add(new arena_details());
		arenas[2].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[2].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[2].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[2].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[2].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		arenas[2].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[2].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		arenas[2].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[2].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		//arena 4: castle cellar  main: 9/8, bosses: 0
		arenas.Add(new arena_details());
		arenas[3].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[3].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[3].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[3].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[3].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		arenas[3].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[3].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		arenas[3].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[3].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		//arena 5: ugra ruin     main: 3/7, bosses: 2
		arenas.Add(new arena_details());
		// Arenas 4, 5, 7 and 9 to 12 have no ally "centre" area, so an ally asking for it gets an
		// empty list and is not placed.
		arenas[4].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[4].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[4].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[4].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[4].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[4].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[4].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[4].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		
		//arena 6: ugra city     main: 3/7, bosses: 2
		arenas.Add(new arena_details());
		arenas[5].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[5].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[5].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[5].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[5].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[5].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[5].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[5].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		
		//arena 7: dragons cave   main: 5,7/8 , bosses: 2
		arenas.Add(new arena_details());
		arenas[6].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[6].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[6].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[6].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[6].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		arenas[6].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[6].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		arenas[6].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[6].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		//arena 8: temples right   main: 3,7/8 , bosses: 0
		arenas.Add(new arena_details());
		arenas[7].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[7].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[7].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[7].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[7].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[7].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[7].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[7].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		
		//arena 9: temples left   main: 3,7/8 , bosses: 1
		arenas.Add(new arena_details());
		arenas[8].party_positioncentre_by_type["left"] = new Int2(3,5);
		arenas[8].party_positioncentre_by_type["centre"] = new Int2(7,5);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[8].mob_positions_by_areatype["right"] = create_Int2arraylist_from_corners(11,2, 14,9);
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[8].mob_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[8].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9));
		arenas[8].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(14,2, 14,9), create_Int2arraylist_from_corners(1,2, 1,9));
		
		////2 for allies
		arenas[8].ally_positions_by_areatype["left"] = create_Int2arraylist_from_corners(1,2, 4,9);
		arenas[8].ally_positions_by_areatype["centre"] = merge_Int2lists(create_Int2arraylist_from_corners(5,9, 9,9), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(9,4, 9,8), create_Int2arraylist_from_corners(4,4, 4,8));
		arenas[8].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(2,10, 13,10), create_Int2arraylist_from_corners(2,1, 13,1), create_Int2arraylist_from_corners(1,2, 1,9));
		
		//arena 10: cave bugs   main: 3,7/8 , bosses: 0
		arenas.Add(new arena_details());
		arenas[9].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[9].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[9].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[9].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[9].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[9].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[9].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[9].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		
		
		//arena 11: castle dungeon   main: 3,7/8 , bosses: 2
		arenas.Add(new arena_details());
		arenas[10].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[10].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[10].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[10].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[10].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[10].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[10].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[10].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
			
		//arena 12: the station   main: 3,5,7/8 , bosses: 1:88/90
		arenas.Add(new arena_details());
		arenas[11].party_positioncentre_by_type["left"] = new Int2(3,6);
		arenas[11].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[11].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[11].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[11].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		arenas[11].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[11].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[11].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
	
		//arena 13: the factory   main: 4,7/8 , bosses: 1:113/116  but will use 200 as boss
		//special arena: PARTY STARTS SLIGHTLY LEFTCENTER, AND MOBS SPAWN ALL OVER, BUT NOT FAR RIGHT. ONLY COLUMN 8
		arenas.Add(new arena_details());
		// Here the party starts at x=4, and the mob "right" area begins at column 8 instead of 11.
		arenas[12].party_positioncentre_by_type["left"] = new Int2(4,6);
		arenas[12].party_positioncentre_by_type["centre"] = new Int2(7,6);
		
		////1 start position zone right - the one furthest away - is 11/2 to 14/9 for mobs
		arenas[12].mob_positions_by_areatype["right"] = merge_Int2lists(create_Int2arraylist_from_corners(8,2, 12,9), create_Int2arraylist_from_corners(13,3, 13,8));
		////2 start position zone left - the one furthest away - is 1/2 to 4/9 for mobs
		arenas[12].mob_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		////2 start position zone edges - all around 2 to 13, both x and y. for mobs: merge boths 2-13-beings, so it really is everywhere around
		arenas[12].mob_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		// Unlike the other arenas, "everywhere" here also takes the inner blocks at x 11-12 and
		// x=2, so mobs can start close to the party.
		arenas[12].mob_positions_by_areatype["everywhere"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(11,2, 12,9), create_Int2arraylist_from_corners(2,2, 2,9), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8), create_Int2arraylist_from_corners(1,3, 1,8));
		
		////2 for allies
		arenas[12].ally_positions_by_areatype["left"] = merge_Int2lists(create_Int2arraylist_from_corners(1,3, 1,8), create_Int2arraylist_from_corners(2,2, 2,9));
		arenas[12].ally_positions_by_areatype["edges"] = merge_Int2lists(create_Int2arraylist_from_corners(3,10, 11,10), create_Int2arraylist_from_corners(3,1, 11,1), create_Int2arraylist_from_corners(13,3, 13,8));
		
	}

	public bool is_the_arenafight_without_any_summons() {
		return (prevent_all_summon_skills);
	}
	
	public bool is_the_arenafight_without_heal_spells() {
		return (prevent_heal_spells);
	}
	
	/// <summary>
	/// Returns give_back_mana, which the "*** no mana ***" hindrance sets: mana is zeroed before
	/// the fight and given back afterwards.
	/// </summary>
	public bool is_the_arenafight_without_players_mana() {
		return (give_back_mana);
	}

	public void show_arena_wave_intro() {
		// The fight log button shows only once a wave has been fought.
		f_scene.ArenaResultFightLogBtn.SetActive(arena_current_waveID > 0);
		
		if (arena_current_waveID > 0) {
			f_scene.ArenaWaveSuccessText.GetComponent<Text>().text = "WAVE "+arena_current_waveID+" COMPLETED!";
		} else {
			f_scene.ArenaWaveSuccessText.GetComponent<Text>().text = "READY FOR THE FIRST WAVE...";
			
			// Auto choices start only before the first wave, not between waves.
			f_scene.set_startautochoices(); //if in bot match mode, they will do their job now
			f_scene.show_fightintroautochoice();
		}
		
		
		f_scene.ArenaWaveIntro_ChallengeNameText.GetComponent<Text>().text = string.Empty + arena_thestats.the_challenges[arena_challengeID].thetitle.ToUpper();
		
		if (godarena_challenge < 1) {
			// waves[arena_current_waveID] needs the index below waves.Count. record_wave_success
			// keeps that by advancing only while another wave exists. The count shown is 1-based.
			f_scene.ArenaWaveIntro_WaveCounterText.GetComponent<Text>().text = string.Empty + (arena_current_waveID + 1) + " OF " + arena_thestats.the_challenges[arena_challengeID].waves.Count;
			f_scene.ArenaWaveIntro_WaveShorttext.GetComponent<Text>().text = "( " + arena_thestats.the_challenges[arena_challengeID].waves[arena_current_waveID].wavetext.ToUpper() + " )";
			
			// True only when the stored best equals the full wave count.
			f_scene.this_challenge_was_already_complete = (f_scene.party.how_many_waves_beat_in_arenachallenge(f_scene.party.currentmap, arena_arenaowner_NPCID, arena_challengeID) == arena_thestats.the_challenges[arena_challengeID].waves.Count); //so no item will be put into inventory without space, and wont be identified
		} else { //godchallenge mode
			f_scene.ArenaWaveIntro_WaveCounterText.GetComponent<Text>().text = string.Empty + (arena_current_waveID + 1) + " OF THE INFINITE CHALLENGE...";
			f_scene.ArenaWaveIntro_WaveShorttext.GetComponent<Text>().text = string.Empty;
			
			f_scene.this_challenge_was_already_complete = false; //so no item will be put into inventory without space, and wont be identified
		}
		
		
		f_scene.ArenaChallengeDonePanel.SetActive(false);
		f_scene.ArenaChallengeFailedPanel.SetActive(false);
		
		f_scene.ArenaWaveAnnouncementPanel.SetActive(true);
		f_scene.ArenaWaveIntroPanel.SetActive(true);
	}
	
	
	public void show_challenge_fail_screen() {
		// The wave number is shown 1-based.
		f_scene.ArenaChallengeFailedText.GetComponent<Text>().text = "YOU WERE DEFEATED ON WAVE " + (arena_current_waveID + 1);
		f_scene.ArenaResultFightLogBtn.SetActive(true);
		
		f_scene.Music_mgr.stop_music();
		f_scene.Music_mgr.play_gameover_sound();
		
		f_scene.ArenaChallengeDonePanel.SetActive(false);
		f_scene.ArenaChallengeFailedPanel.SetActive(true);

		f_scene.ArenaWaveAnnouncementPanel.SetActive(false);
		f_scene.ArenaWaveIntroPanel.SetActive(true);
	}
	
	
	public void return_party_stats_after_whatever_result() {
		// Assumes six player slots and that record_pre_challenge_partystats has filled both flag
		// lists with six entries. Call it only after that.
		for (int i = 0; i < 6; i++) {
			if (players_involved_in_challenge[i] == true && players_alive_at_start_of_challenge[i] == true) {
				if (f_scene.players[i].plhp <= 0) {
					// Fallen players come back at 10 plus 39% of max hp, capped at max: max(-35,4)
					// is 4, so min(100, 39) is 39. Example: plhpmax 200 gives 10 + 78 = 88;
					// plhpmax 10 gives 10 + 3 = 13, capped to 10. Integer division truncates.
					f_scene.players[i].plhp = Mathf.Min(10 + (f_scene.players[i].plhpmax * Mathf.Min (100, 35 + Mathf.Max (-35, 4)) / 100), f_scene.players[i].plhpmax);
				}
				if (give_back_mana == true && players_involved_in_challenge[i] == true && players_alive_at_start_of_challenge[i] == true) {
					// Restores the mana stored before execute_pre_fight_hindrance_effects set it
					// to 0.
					f_scene.players[i].plsp = mana_scores[i];
				}
			}			
		}
	}
	
	public void execute_pre_fight_hindrance_effects() {
		//- rest mana
		if (give_back_mana) {
			// Must come after record_pre_challenge_partystats has stored mana_scores; otherwise
			// the zeroed mana could not be restored afterwards.
			for (int i = 0; i < 6; i++) {
				if (players_involved_in_challenge[i] == true && players_alive_at_start_of_challenge[i] == true) {
					f_scene.players[i].plsp = 0;
				}			
			}
		}
	}
	
	public void record_pre_challenge_partystats(int howmany, List<int> theplayers_if_restricted) {
		// Both lists are rebuilt with exactly six entries, one per player slot, whatever howmany
		// is.
		players_alive_at_start_of_challenge = new List<bool>();
		players_involved_in_challenge = new List<bool>();
		
		for (int i = 0; i < 6; i++) {
			// With six players, a player at 0 hp is neither alive nor involved. They get no exp
			// and are not revived afterwards.
			if (howmany == 6) {
				players_alive_at_start_of_challenge.Add(f_scene.players[i].plhp > 0);
				players_involved_in_challenge.Add(f_scene.players[i].plhp > 0);
			} else if (howmany == 1) {
				if (theplayers_if_restricted.Contains(i)) { //in that case, every player will be added to the list because all players will reside in f_scene.players[]
					players_alive_at_start_of_challenge.Add(true);
					players_involved_in_challenge.Add(true);
				} else {
					players_alive_at_start_of_challenge.Add(true);
					players_involved_in_challenge.Add(false);
				}
			} else {
				// Any other count logs an error and treats all six as alive and involved.
				Debug.LogError("not expected to have exactly "+howmany+" players required to enter a challenge");
				players_alive_at_start_of_challenge.Add(true);
				players_involved_in_challenge.Add(true);
			}
			
		}
		
		//setting the hindrance flags:
		give_back_mana = false;
		// Hindrance names must match exactly, case included. Each flag is reset before its scan,
		// so nothing carries over from an earlier challenge.
		for (int i = 0; i < arena_thestats.the_challenges[arena_challengeID].hindrances.Count; i++) {
			if (arena_thestats.the_challenges[arena_challengeID].hindrances[i].Equals("*** no mana ***")) {
				give_back_mana = true;
			}
		}
		
		// Mana is stored for all six slots here, before execute_pre_fight_hindrance_effects zeroes
		// it. Entries are 0 when the hindrance is absent and are then not read.
		mana_scores = new List<int>();
		for (int i = 0; i < 6; i++) {
			if (give_back_mana) {
				mana_scores.Add(f_scene.players[i].plsp);
			} else {
				mana_scores.Add(0);
			}
		}
		
	    prevent_heal_spells	= false;
		for (int i = 0; i < arena_thestats.the_challenges[arena_challengeID].hindrances.Count; i++) {
			if (arena_thestats.the_challenges[arena_challengeID].hindrances[i].Equals("*** no heal spells ***")) {
				prevent_heal_spells = true;
			}
		}
		
	    prevent_all_summon_skills = false;
		for (int i = 0; i < arena_thestats.the_challenges[arena_challengeID].hindrances.Count; i++) {
			if (arena_thestats.the_challenges[arena_challengeID].hindrances[i].Equals("*** no summoning ***")) {
				prevent_all_summon_skills = true;
			}
		}
	}


	public void record_wave_success() {
		// Read before record_arenachallenge_result below replaces it, so the reward step can tell
		// a first clear from a repeat.
		int how_many_beat_previously = f_scene.party.how_many_waves_beat_in_arenachallenge(f_scene.party.currentmap, arena_arenaowner_NPCID, arena_challengeID);
		
		//recording the "most waves ever beat" for this challenge, to be able to give the correct reward only
		f_scene.party.record_arenachallenge_result(f_scene.party.currentmap, arena_arenaowner_NPCID, arena_challengeID, (arena_current_waveID + 1));
		
		string aftertherecord = f_scene.DM.GetComponent<SaveLoadScript>().check_after_arena_wave_done(f_scene.party.currentmap, arena_arenaowner_NPCID, arena_challengeID, false, (arena_current_waveID + 1));
		
		//New GOD Arena Record was accomplished
		if (godarena_challenge == 1) {
			// Each god mode keeps its own best, counted as waves finished (index + 1). Overarching
			// data is saved only when that best rises.
			if (arena_current_waveID + 1 > f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_normal) {
				f_scene.SceneMgr.GetComponent<PopupManager>().popup_MapMood("NEW GOD ARENA RECORD:\nFINISHED WAVE "+ (arena_current_waveID + 1) + " ON NORMAL !", false, "gold");
				f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_normal = arena_current_waveID + 1;
				f_scene.DM.GetComponent<SaveLoadScript>().save_overarching_data(false);
			}
		} else
		if (godarena_challenge == 2) {
			if (arena_current_waveID + 1 > f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_bots) {
				f_scene.SceneMgr.GetComponent<PopupManager>().popup_MapMood("NEW GOD ARENA RECORD:\nFINISHED WAVE "+ (arena_current_waveID + 1) + " WITH BOTS !", false, "gold");
				f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_bots = arena_current_waveID + 1;
				f_scene.DM.GetComponent<SaveLoadScript>().save_overarching_data(false);
			}
		} else
		if (godarena_challenge == 3) {
			if (arena_current_waveID + 1 > f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_terminators) {
				f_scene.SceneMgr.GetComponent<PopupManager>().popup_MapMood("NEW GOD ARENA RECORD:\nFINISHED WAVE "+ (arena_current_waveID + 1) + " WITH TERMINATORS !", false, "gold");
				f_scene.DM.GetComponent<SaveLoadScript>().god_unlimitedarenawavecount_terminators = arena_current_waveID + 1;
				f_scene.DM.GetComponent<SaveLoadScript>().save_overarching_data(false);
			}
		}
		
		
		// An empty string from check_after_arena_wave_done means no achievement.
		if (!aftertherecord.Equals(string.Empty)) {
			f_scene.SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+aftertherecord, false, "gold");
		}
		
		f_scene.party.check_common_questtrackers(f_scene.difficulty);
		
		// The | evaluates both sides. A god arena (mode above 0) never ends by success, so it
		// never reaches the reward branch. Example with 3 waves: after index 1, 3 > 2 continues;
		// after index 2, 3 > 3 is false and rewards follow.
		if ( (arena_thestats.the_challenges[arena_challengeID].waves.Count > (arena_current_waveID + 1)) | godarena_challenge > 0) {
			arena_current_waveID++;
			show_arena_wave_intro();
		} else {
			string thegainedprices_text = string.Empty;
			
			f_scene.ArenaResultFightLogBtn.SetActive(true);
			
			// At this point arena_current_waveID + 1 equals the wave count. A previous best equal
			// to it means the full clear was already rewarded.
			if (how_many_beat_previously == (arena_current_waveID + 1)) {
				f_scene.ArenaChallengePriceText.GetComponent<Text>().text = "\nALREADY RECEIVED\n";
				f_scene.ArenaChallengeItemFrame.SetActive(false);
			} else {
				thegainedprices_text = string.Empty;
				
				if (arena_thestats.the_challenges[arena_challengeID].special_rewards.Contains("10_summondragon_for_dragonblood")) {
					//*special_rewards are only 10_summondragon_for_dragonblood and beat_to_learn_scorpion_AA till now
					bool something_was_done = false;
					for (int i = 0; i < 6; i++) {
						if (f_scene.players[i].playerfeats.Contains("DRAGON BLOOD") || f_scene.players[i].playerfeats.Contains("ZOMOK APPRENTICE")) {
							something_was_done = true;
							f_scene.players[i].increase_skilllevel(54, 10);
							f_scene.party.check_all_quickactions__for_updates(i);
						}
					}
					if (something_was_done) {
						thegainedprices_text += "DRAGON BLOOD / ZOMOK PLAYERS RECEIVE SKILL+10 !!\n";
					} else {
						thegainedprices_text += "[NO DRAGON BLOOD PLAYERS PRESENT TO RECEIVE SKILL INCREASE]\n";
					}
					
					
				} else {
					thegainedprices_text += "\n";
				}
				
				if (arena_thestats.the_challenges[arena_challengeID].gold_reward > 0) {
					thegainedprices_text += arena_thestats.the_challenges[arena_challengeID].exp_reward + " EXP PER PARTICIPANT,\nAND " + arena_thestats.the_challenges[arena_challengeID].gold_reward + " GOLD";	
					f_scene.party.partygold = f_scene.party.partygold + arena_thestats.the_challenges[arena_challengeID].gold_reward;
				} else {
					thegainedprices_text = "\n" + arena_thestats.the_challenges[arena_challengeID].exp_reward + " EXP PER PARTICIPANT\n";
				}
				

				//deciding on the exp treats for players IN the challenge...
				for (int i = 0; i < 6; i++) {
					// Exp goes to every involved player, including those who fell during the
					// fight. Gold was added once for the party above.
					if (players_involved_in_challenge[i] == true) {
						f_scene.players[i].gain_exp(arena_thestats.the_challenges[arena_challengeID].exp_reward, f_scene.difficulty, false);
					}
				}
				
				// -2 means no reward. Only the first of insignia, item and spellbook is granted,
				// in that order, and its name goes in front of the text.
				if (arena_thestats.the_challenges[arena_challengeID].loot_insignia_reward.insigniaitemID != -2) {
					Itemclass theinsigniaitem = f_scene.insignia_creator.create_insignia(arena_thestats.the_challenges[arena_challengeID].loot_insignia_reward, false);
					thegainedprices_text = "ITEM: " + theinsigniaitem.fullname.ToUpper() + thegainedprices_text;
					f_scene.party.partyinvitems.Add(theinsigniaitem);
					f_scene.ArenaChallengeItemImage.GetComponent<Image>().sprite = f_scene.pic_ref.give_item_pic(theinsigniaitem.item_ID);
					f_scene.ArenaChallengeItemFrame.SetActive(true);
				} else if (arena_thestats.the_challenges[arena_challengeID].loot_reward.itemID != -2) {
					Itemclass anitem = f_scene.item_creator.give_identified_item(arena_thestats.the_challenges[arena_challengeID].loot_reward);
					thegainedprices_text = "ITEM: " + anitem.fullname.ToUpper() + thegainedprices_text;
					f_scene.party.partyinvitems.Add(anitem);
					f_scene.ArenaChallengeItemImage.GetComponent<Image>().sprite = f_scene.pic_ref.give_item_pic(anitem.item_ID);
					f_scene.ArenaChallengeItemFrame.SetActive(true);

				} else if (arena_thestats.the_challenges[arena_challengeID].spellbook_reward.x != -1 | arena_thestats.the_challenges[arena_challengeID].spellbook_reward.y != -1) {
					// x is the spell ID and y the book strength. -1 in both means no spellbook.
					thegainedprices_text = "SPELLBOOK: " + give_spellbook_name(arena_thestats.the_challenges[arena_challengeID].spellbook_reward.x, arena_thestats.the_challenges[arena_challengeID].spellbook_reward.y) + thegainedprices_text;
					f_scene.party.record_new_spell_discovered(arena_thestats.the_challenges[arena_challengeID].spellbook_reward.x);
					f_scene.party.record_new_spellbook(arena_thestats.the_challenges[arena_challengeID].spellbook_reward.x, arena_thestats.the_challenges[arena_challengeID].spellbook_reward.y);
					f_scene.ArenaChallengeItemFrame.SetActive(false);
				} else {
					f_scene.ArenaChallengeItemFrame.SetActive(false);
				}
				
				

				f_scene.ArenaChallengePriceText.GetComponent<Text>().text = string.Empty + thegainedprices_text;
				
			}
			
			f_scene.ArenaWaveAnnouncementPanel.SetActive(false);
			f_scene.ArenaChallengeFailedPanel.SetActive(false);
			
			f_scene.ArenaChallengeDonePanel.SetActive(true);
			
			f_scene.ArenaWaveIntroPanel.SetActive(true);
		}
	}
	
	public void set_partyspawnarea() {
		if (godarena_challenge < 1) {
			// Concatenating string.Empty turns a null party_spawnarea into "", which
			// where_does_party_spawn reads as "left".
			special_arena_partyspawnarea = arena_thestats.the_challenges[arena_challengeID].waves[arena_current_waveID].party_spawnarea+string.Empty;
		} else {
			// God arenas always put the party on the left.
			special_arena_partyspawnarea = "left";
		}
	}
	
	public void roll_wave_monsters_and_allies() {
		if (arena_current_waveID == 0) {
			f_scene.party.record_arenachallenge_result(f_scene.party.currentmap, arena_arenaowner_NPCID, arena_challengeID, 0); //when first wave_success is recorded later, this will be the "previous amount"
		}
		
		// Monster and ally lists are replaced each wave, so nothing from the previous wave stays
		// in the calculator lists.
		f_scene.calculator.all_monsters = new List<fightmonsterclass>();
		f_scene.calculator.active_monsters_and_their_ID = new List<int>();
		f_scene.bossmonsters_spawned = 0;
		List<Int2> mobs_avail;
		
		int mobavail_curi = 0;
		bool foundone = false;
		
		////beginning of arena wave mob rolling
		f_scene.calculator.all_allies = new List<fightallyclass>();
		f_scene.calculator.active_allies_and_their_ID = new List<int>();
		
		
		if (godarena_challenge < 1) {
			//- adding mobs
			foreach (NPCArenaAddon.arenaparticipant ap in arena_thestats.the_challenges[arena_challengeID].waves[arena_current_waveID].enemies) {

				foundone = false;
				// where_can_I_spawn_mobs returns a fresh copy for every participant, so removals
				// here never shrink the arena table. Reuse of a spot taken by an earlier spawn is
				// prevented only by what fight_movement_possible returns.
				mobs_avail = where_can_I_spawn_mobs(arena_thestats.arena_map_id, ap.start_area);
				// Random pick without repeats: a rejected spot is removed and another drawn, until
				// one passes or the list is empty. A spot is removed only when rejected, so
				// mobavail_curi still points at the accepted one after the loop.
				while (mobs_avail.Count > 0 && !foundone) {
					mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
					foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
					if (!foundone) {
						mobs_avail.RemoveAt(mobavail_curi);
					}
				}
				// With no usable spot the participant is skipped with a warning, and the wave goes
				// on with fewer enemies.
				if (!foundone) {
					Debug.LogWarning("not a single spot anymore to spawn a mob into area '"+ap.start_area+"' in challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_mobs(arena_thestats.arena_map_id, ap.start_area).Count);
				} else {
					if (mobs_avail.Count > mobavail_curi) {
						f_scene.add_monster(ap.part_ID, false, false, mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y, 1, true, false, false);
						mobs_avail.RemoveAt(mobavail_curi);
					} else {
						Debug.LogError("foundone is true but spotindex not valid: "+mobavail_curi+" vs mobs_avail.count of "+mobs_avail.Count);
					}
				}
			}
			
			//- adding allies
			foreach (NPCArenaAddon.arenaparticipant ap in arena_thestats.the_challenges[arena_challengeID].waves[arena_current_waveID].allies) {
				
				foundone = false;
				// Same search for allies. The accepted spot is not removed afterwards, since the
				// list is fetched anew for each ally.
				mobs_avail = where_can_I_spawn_allies(arena_thestats.arena_map_id, ap.start_area);
				while (mobs_avail.Count > 0 && !foundone) {
					mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
					foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
					if (!foundone) {
						mobs_avail.RemoveAt(mobavail_curi);
					}
				}
				if (!foundone) {
					Debug.LogWarning("not a single spot anymore to spawn an ally into area '"+ap.start_area+"' in challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_allies(arena_thestats.arena_map_id, ap.start_area).Count);
				} else {
					f_scene.register_new_ally(ap.part_ID, mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
				}
			}
		} else {//only to use in godly arenas
			List<int> theenemies_right = new List<int>();
			List<int> theenemies_left = new List<int>();
			// Grows by 6 per wave: 22 + 5w + 13 + w = 35 + 6w, so wave 0 gives 35, wave 10 gives
			// 95 and wave 28 gives 203.
			int enemy_counter = 22 + (5 * arena_current_waveID) + (13 + arena_current_waveID);
			
			List<godly_mob_right> god_mob_rightside = new List<godly_mob_right>();
			List<godly_mob_left> god_mob_leftside = new List<godly_mob_left>();
			
			//mobid, interval numbers       trice x, beginning at x, maximum until x, reduce from, reduce increment, step increment
			
			//left side mobs are NOT part of the max mob limit
			
			//SOP0
			god_mob_leftside.Add(new godly_mob_left( 138, 2 )); // A hunting crab:    0   2   4   6   8   10              and story mobs
			god_mob_leftside.Add(new godly_mob_left( 181, 3 )); // A zakrul raider:  3   6   9   12  15   18   21   24
			god_mob_leftside.Add(new godly_mob_left( 172, 3 )); // A starv scout:    3   6   9   12  15   18   21   24
			god_mob_leftside.Add(new godly_mob_left( 235, 4 )); // A ugra advocate:  4    8    12   16   20    24    
			god_mob_leftside.Add(new godly_mob_left( 88, 4 )); // A lansanarb stationarb:    4    8    12   16   20    24    
			god_mob_leftside.Add(new godly_mob_left( 214, 5 )); // A starv arms mercer
			god_mob_leftside.Add(new godly_mob_left( 207, 6 )); // A cmbt secretary
			god_mob_leftside.Add(new godly_mob_left( 143, 6 )); // A cmbt host
			// Each of these four identical rows adds one copy, so waves that are multiples of 7
			// get four of this mob.
			god_mob_leftside.Add(new godly_mob_left( 223, 7 )); // A cma techn
			god_mob_leftside.Add(new godly_mob_left( 223, 7 ));
			god_mob_leftside.Add(new godly_mob_left( 223, 7 ));
			god_mob_leftside.Add(new godly_mob_left( 223, 7 ));
			
			god_mob_leftside.Add(new godly_mob_left( 190, 8 )); // A zakrul dealer
			god_mob_leftside.Add(new godly_mob_left( 208, 9 )); // A cmbt agent
			god_mob_leftside.Add(new godly_mob_left( 130, 9 )); // A galcee do
			god_mob_leftside.Add(new godly_mob_left( 141, 10 )); // A lecan t rex       10   20
			god_mob_leftside.Add(new godly_mob_left( 141, 10 ));
			god_mob_leftside.Add(new godly_mob_left( 141, 10 ));
			god_mob_leftside.Add(new godly_mob_left( 141, 10 ));
			
			
			//SOP 1 - 11 crossquest mobs
			god_mob_leftside.Add(new godly_mob_left( 233, 11 )); // A ugra bando?
			god_mob_leftside.Add(new godly_mob_left( 232, 11 )); // A ugra toughboy?
			
			//SOP 2
			god_mob_leftside.Add(new godly_mob_left( 231, 12 )); // A ugra readyfight ?
			god_mob_leftside.Add(new godly_mob_left( 90, 12 )); // A lansanarb agent
			god_mob_leftside.Add(new godly_mob_left( 220, 13 )); // A voklyr ambusher ?
			
			//SOP 3
			god_mob_leftside.Add(new godly_mob_left( 162, 14 )); // enrm rengakari
			//SOP 4
			god_mob_leftside.Add(new godly_mob_left( 199, 15 )); // A zak- hag
			//SOP 5
			god_mob_leftside.Add(new godly_mob_left( 159, 16 )); // A enrm shadow warr
			
			//SOP 6
			god_mob_leftside.Add(new godly_mob_left( 229, 17 )); // A ugra kickfist ?
			
			//SOP 7
			god_mob_leftside.Add(new godly_mob_left( 134, 18 )); // A kamadoom
			//SOP 8
			god_mob_leftside.Add(new godly_mob_left( 183, 19 )); // A lansanarb garrison commander
			
			god_mob_leftside.Add(new godly_mob_left( 226, 23 )); // A lansanarb sentinel - now a mod
			
			//SOP STANDALONE
			god_mob_leftside.Add(new godly_mob_left( 188, 10 )); // A ekrystion
			// These three rows with intervals 10, 5 and 20 stack: wave 5 gets one, wave 10 two,
			// wave 20 three.
			god_mob_leftside.Add(new godly_mob_left( 188, 5 )); // A ekrystion
			god_mob_leftside.Add(new godly_mob_left( 188, 20 )); // A ekrystion
			
			
			
			////from map 13 MIAMONARCHY
			//only up to 200. put little count and continuously growing onces for the beginning, to fill the game a little less boring in the beginning
			
			//settles in
			god_mob_rightside.Add(new godly_mob_right( 234, 0, 200, 60, 35, 5 )); // A gollubite
			god_mob_rightside.Add(new godly_mob_right( 198, 20, 100, 40, 15, 4 )); // An MIA spider
			god_mob_rightside.Add(new godly_mob_right( 177, 40, 180, 30, 25, 3 )); // A rothol shavak
			god_mob_rightside.Add(new godly_mob_right( 161, 50, 180, 60, 45, 3 )); // A yaroo advance squad general
			god_mob_rightside.Add(new godly_mob_right( 137, 56, 200, 40, 35, 2 )); // A town guard scout
			// Rows with reduces_by_one_in_step 0 all pair it with reduces_from_counter 999999. The
			// counter only reaches that at wave 166661, so the reduction, which divides by that
			// step, is not entered for them before then.
			god_mob_rightside.Add(new godly_mob_right( 210, 30, 999999, 0, 10, 1 )); // A spark repair drone XL
			
			
			//basics
			god_mob_rightside.Add(new godly_mob_right( 230, 180, 200, 20, 20, 2 )); // A mia laserbot
			god_mob_rightside.Add(new godly_mob_right( 228, 120, 150, 20, 20, 2 )); // A mia locksecurity
			god_mob_rightside.Add(new godly_mob_right( 225, 90, 110, 20, 20, 2 )); // A mia labtechn
			god_mob_rightside.Add(new godly_mob_right( 150, 80, 999999, 0, 33, 5 )); // A kario rhino
			
			
			//special
			god_mob_rightside.Add(new godly_mob_right( 224, 210, 999999, 0, 55, 5 )); // A mia trialagent
			god_mob_rightside.Add(new godly_mob_right( 221, 240, 999999, 0, 66, 5 )); // A mia trialresponder
			god_mob_rightside.Add(new godly_mob_right( 95, 130, 999999, 0, 76, 2 )); // A kario styrai
			god_mob_rightside.Add(new godly_mob_right( 203, 155, 999999, 0, 46, 3 )); // A zak begger
			
			god_mob_rightside.Add(new godly_mob_right( 124, 105, 999999, 0, 96, 3 )); // A mia creature
			
			
			//durable
			god_mob_rightside.Add(new godly_mob_right( 120, 118, 999999, 0, 99, 3 )); // A mia assasin
			god_mob_rightside.Add(new godly_mob_right( 119, 128, 999999, 0, 107, 3 )); // A mia slayer
			god_mob_rightside.Add(new godly_mob_right( 200, 160, 999999, 0, 76, 5 )); // A report commander of mia
			
			god_mob_rightside.Add(new godly_mob_right( 191, 80, 999999, 0, 26, 3 )); // A zak trader
			
			
			//filling transition until real god stages:
			god_mob_rightside.Add(new godly_mob_right( 158, 60, 80, 10, 10, 1 )); // A questmit field officer
			god_mob_rightside.Add(new godly_mob_right( 158, 90, 110, 10, 10, 1 )); // A questmit tank operator
			god_mob_rightside.Add(new godly_mob_right( 158, 125, 145, 10, 10, 1 )); // A questmit command corrector
			god_mob_rightside.Add(new godly_mob_right( 158, 160, 180, 10, 10, 1 )); // A questmit major cmdr.
			
			god_mob_rightside.Add(new godly_mob_right( 73, 79, 95, 10, 10, 1 )); // A guard scout
			
			god_mob_rightside.Add(new godly_mob_right( 91, 70, 90, 10, 10, 1 )); // A lansanarb legionary
			god_mob_rightside.Add(new godly_mob_right( 91, 99, 120, 10, 10, 1 )); // A lansanarb rider
			god_mob_rightside.Add(new godly_mob_right( 91, 135, 155, 10, 10, 1 )); // A lansanarb tactician
			god_mob_rightside.Add(new godly_mob_right( 91, 170, 999999, 0, 150, 3 )); // A lansanarb nightstinger
			
			
			
			//checking if any left mobs shall come in and adding them
			foreach (godly_mob_left agml in god_mob_leftside) {
				// A left entry fires on every wave that is a positive multiple of interval_num.
				// Wave 0 is excluded because 0 % n is 0 for every n. Example: interval 3 gives
				// waves 3, 6, 9 and so on. interval_num must not be zero. Left mobs ignore
				// enemy_counter and have no cap.
				if ( ((arena_current_waveID % agml.interval_num) == 0) & arena_current_waveID > 0) {
					theenemies_left.Add(agml.mobid);
				}
			}
			//checking and counting how many right mobs shall come in and adding them the right amount of times
			foreach (godly_mob_right agmr in god_mob_rightside) {
				
				// A right-side entry counts only once the counter passes starts_at_counter. Its
				// count grows by one every divide_counter_to_get_count points above that start and
				// is capped at maxcount.
				if (enemy_counter > agmr.starts_at_counter) {
					// Integer division, so divide_counter_to_get_count must not be zero and a
					// partial step adds nothing.
					int mob_amount = Mathf.Min(agmr.maxcount,(enemy_counter - agmr.starts_at_counter)/agmr.divide_counter_to_get_count);
					if (mob_amount > 0) {
						// Same as enemy_counter >= reduces_from_counter. Example for 198 (start
						// 20, reduce from 100, step 40, divide 15, max 4): at wave 20 the counter
						// is 155, (155-20)/15 = 9 is capped to 4, then 4 - (155-100)/40 = 4 - 1 =
						// 3.
						if (enemy_counter + 1 > agmr.reduces_from_counter) {
							mob_amount = Mathf.Max(0, mob_amount - ((enemy_counter - agmr.reduces_from_counter) / agmr.reduces_by_one_in_step));
						}
						// Adds mob_amount copies of the same mob ID; the spawn loop below places
						// each one separately.
						for (int si = mob_amount; si > 0; si--) {
							theenemies_right.Add(agmr.mobid);
						}
					}
				}
			}
			
			//now adding mobs in amounts to the arena spots
			foreach (int enemy in theenemies_right) {
				foundone = false;
				mobs_avail = where_can_I_spawn_mobs(arena_thestats.arena_map_id, "right");
				while (mobs_avail.Count > 0 && !foundone) {
					mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
					foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
					if (!foundone) {
						mobs_avail.RemoveAt(mobavail_curi);
					}
				}
				if (!foundone) {
					Debug.LogWarning("not a single spot anymore to spawn a mob into area 'right' in challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_mobs(arena_thestats.arena_map_id, "right").Count);
				} else {
					if (mobs_avail.Count > mobavail_curi) {
						f_scene.add_monster(enemy, false, false, mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y, 1, true, false, false);
						mobs_avail.RemoveAt(mobavail_curi);
					} else {
						Debug.LogError("foundone is true but spotindex not valid: "+mobavail_curi+" vs mobs_avail.count of "+mobs_avail.Count);
					}
				}
			}	
			
			//now adding mobs in amounts to the arena spots
			foreach (int enemy in theenemies_left) {
				foundone = false;
				mobs_avail = where_can_I_spawn_mobs(arena_thestats.arena_map_id, "left");
				while (mobs_avail.Count > 0 && !foundone) {
					mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
					foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
					if (!foundone) {
						mobs_avail.RemoveAt(mobavail_curi);
					}
				}
				if (!foundone) {
					Debug.LogWarning("not a single spot anymore to spawn a mob into area 'left' in challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_mobs(arena_thestats.arena_map_id, "left").Count);
				} else {
					if (mobs_avail.Count > mobavail_curi) {
						f_scene.add_monster(enemy, false, false, mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y, 1, true, false, false);
						mobs_avail.RemoveAt(mobavail_curi);
					} else {
						Debug.LogError("foundone is true but spotindex not valid: "+mobavail_curi+" vs mobs_avail.count of "+mobs_avail.Count);
					}
				}
			}
		}
	}
	
	public Int2 ally_edge_position_for_arena() {
		// (-1,-1) means no usable edge spot; callers must check for it.
		Int2 giveallyspot = new Int2(-1,-1);
		
		int mobavail_curi = 0;
		bool foundone = false;
		
		List<Int2> mobs_avail = where_can_I_spawn_allies(arena_thestats.arena_map_id, "edges");
		while (mobs_avail.Count > 0 && !foundone) {
			mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
			foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
			if (!foundone) {
				mobs_avail.RemoveAt(mobavail_curi);
			}
		}
		if (!foundone) {
			Debug.LogWarning("not a single spot anymore to spawn an ally into EDGES area during challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_allies(arena_thestats.arena_map_id, "edges").Count);
		} else {
			giveallyspot = mobs_avail[mobavail_curi];
		}
			
		return giveallyspot;
	}
	
	public Int2 mob_edge_position_for_arena(bool everywhere_Even_left) {
		Int2 givemonsterspot = new Int2(-1,-1);
		
		int mobavail_curi = 0;
		bool foundone = false;
		
		List<Int2> mobs_avail = where_can_I_spawn_mobs(arena_thestats.arena_map_id, "edges");
		// "everywhere" replaces the edges list and adds the left column.
		if (everywhere_Even_left) {
			mobs_avail = where_can_I_spawn_mobs(arena_thestats.arena_map_id, "everywhere");
		}
		while (mobs_avail.Count > 0 && !foundone) {
			mobavail_curi = UnityEngine.Random.Range(0, mobs_avail.Count);
			foundone = f_scene.calculator.fight_movement_possible(mobs_avail[mobavail_curi].x, mobs_avail[mobavail_curi].y);
			if (!foundone) {
				mobs_avail.RemoveAt(mobavail_curi);
			}
		}
		if (!foundone) {
			Debug.LogWarning("not a single spot anymore to spawn an ally into EDGES area during challenge "+arena_challengeID+". initially there were "+where_can_I_spawn_allies(arena_thestats.arena_map_id, "edges").Count);
		} else {
			givemonsterspot = mobs_avail[mobavail_curi];
		}
			
		return givemonsterspot;
	}
	
	public void prepare_arena_challenge(int NPC_ID, NPCArenaAddon.arenastats thearenastats, int challenge_ID, List<int> theplayers_if_restricted, int godarenachallenge) {
		// Set first: show_arena_wave_intro and the later wave steps branch on it.
		godarena_challenge = godarenachallenge;
		
		f_scene.this_is_MIN_based_specialarena = true;
		
		f_scene.ArenaWaveAnnouncementPanel.SetActive(false);
		f_scene.ArenaChallengeFailedPanel.SetActive(false);
		f_scene.ArenaChallengeDonePanel.SetActive(false);
		
		f_scene.ArenaWaveIntroPanel.SetActive(true);
		
		// Only the upper bound is checked; challenge_ID must not be negative.
		if (thearenastats.the_challenges.Count > challenge_ID) {
			arena_arenaowner_NPCID = NPC_ID;
			// arena_challengeID and arena_thestats must be set before
			// record_pre_challenge_partystats, which reads this challenge's hindrances.
			arena_challengeID = challenge_ID;
			arena_current_waveID = 0;
			arena_thestats = thearenastats;
			
			// An arena_map_id without a special arena falls back to 0 for special_arena_ID. The
			// spawn lookups still use arena_map_id itself.
			if (f_scene.special_arenas.Count > thearenastats.arena_map_id) {
				special_arena_ID = thearenastats.arena_map_id;
			} else {
				Debug.LogWarning("no arena map found for ID "+thearenastats.arena_map_id);
				special_arena_ID = 0;
			}
			
			record_pre_challenge_partystats(thearenastats.the_challenges[challenge_ID].how_many_players, theplayers_if_restricted);
			
			// With the |, a god arena opens even when the challenge lists no waves.
			if (thearenastats.the_challenges[challenge_ID].waves.Count > 0 | godarena_challenge > 0) {
				f_scene.ArenaWaveSuccessText.GetComponent<Text>().text = string.Empty;
				show_arena_wave_intro();
			} else {
				Debug.LogError("not a single wave included in the arenastats for challenge "+thearenastats.the_challenges[challenge_ID].thetitle.ToUpper());
			}
		} else {
			Debug.LogError("arenastats do not support a challenge index of "+challenge_ID+". array.count says "+thearenastats.the_challenges.Count);
		}
	}
	
	public Int2 where_does_party_spawn(int arenaID, string define_area) {
		Int2 thecentre = new Int2(3,6);
		
		// define_area must not be null, because Equals is called on it. An empty name means "left"
		// here.
		if (define_area.Equals(string.Empty)) {
			define_area = "left";
		}
		if (arenas.Count > arenaID) {
			if (arenas[arenaID].party_positioncentre_by_type.ContainsKey(define_area)) {
				Int2 getstart = arenas[arenaID].party_positioncentre_by_type[define_area];
				return(new Int2(getstart.x, arenas[arenaID].party_positioncentre_by_type[define_area].y));
			} else {
				Debug.LogError("invalivid partyspawn area name '"+define_area+"' for arenaID "+arenaID);
			}
		} else {
			Debug.LogError("invalivid arenaID: "+arenaID);
		}
		
		// On an unknown arena or area, (3,6) is returned after logging an error, so a bad ID still
		// yields a position.
		return thecentre;
	}
	
	public List<Int2> where_can_I_spawn_mobs(int arenaID, string define_area) {
		List<Int2> empty = new List<Int2>();

		if (define_area.Equals(string.Empty)) {
			define_area = "right";
		}
		if (arenas.Count > arenaID) {
			if (arenas[arenaID].mob_positions_by_areatype.ContainsKey(define_area)) {
				// Passing one list to merge_Int2lists returns a copy, so callers may remove
				// entries without changing the arena layout.
				return merge_Int2lists(arenas[arenaID].mob_positions_by_areatype[define_area]);
			} else {
				Debug.LogError("invalivid mobspawnarea name '"+define_area+"' for arenaID "+arenaID);
			}
		} else {
			Debug.LogError("invalivid arenaID: "+arenaID);
		}
		
		// An unknown arena or area gives an empty list, which makes every spawn search skip its
		// participant.
		return empty;		
	}
	
	public List<Int2> where_can_I_spawn_allies(int arenaID, string define_area) {
		List<Int2> empty = new List<Int2>();
		
		if (define_area.Equals(string.Empty)) {
			define_area = "left";
		}
		if (arenas.Count > arenaID) {
			if (arenas[arenaID].ally_positions_by_areatype.ContainsKey(define_area)) {
				return merge_Int2lists(arenas[arenaID].ally_positions_by_areatype[define_area]);
			} else {
				Debug.LogError("invalivid allyspawnarea name '"+define_area+"' for arenaID "+arenaID);
			}
		} else {
			Debug.LogError("invalivid arenaID: "+arenaID);
		}
		
		return empty;		
	}
	

	
	
	private List<Int2> create_Int2arraylist_from_corners(int xmin, int ymin, int xmax, int ymax) {
		List<Int2> create = new List<Int2>();
		
		// Corners are inclusive and points go column by column: (11,2)-(14,9) yields 4 x 8 = 32
		// spots, starting (11,2), (11,3).
		for (int xt = xmin; xt < xmax + 1; xt++) {
			for (int yt = ymin; yt < ymax + 1; yt++) {
				create.Add(new Int2(xt,yt));
			}
		}
		return create;
	}

	/// <summary>
	/// Concatenates in argument order and keeps duplicates. A tile listed twice would be drawn
	/// twice as often by the random spawn search.
	/// </summary>
	private List<Int2> merge_Int2lists(params List<Int2>[] lists) {
		List<Int2> create = new List<Int2>();
		
		foreach (List<Int2> litem in lists) {
			foreach (Int2 subitem in litem) {
				create.Add(subitem);
			}
		}
		return create;
	}

	/// <summary>
	/// Reads the values as x,y pairs: (1,2,3,4) gives (1,2) and (3,4). An odd last value is
	/// dropped.
	/// </summary>
	private List<Int2> create_Int2list(params int[] intlist) {
		List<Int2> create = new List<Int2>();
		int temp = 0;
		bool then_its_x = true;
		foreach (int item in intlist) {
			if (then_its_x) {
				temp = item;
			} else {
				create.Add(new Int2(temp,item));
			}
			then_its_x = !then_its_x;
		}
		return create;
	}
	
	private string give_spellbook_name(int the_spellID, int bookstrength) {
		string gb_name = string.Empty;
		// A strength outside spellbooknames yields the bare spell name. the_spellID is not
		// range-checked here.
		if (bookstrength < f_scene.spell_ref.spellbooknames.Count) {
			gb_name = f_scene.spell_ref.spellbooknames[bookstrength];
		}
		gb_name += f_scene.spell_ref.spells_data[the_spellID].displayname_nobreak;
		return gb_name;
	}
	

	/// <summary>
	/// One right-side spawn rule for god arenas. The loop in roll_wave_monsters_and_allies shows
	/// how the fields combine into a count per wave.
	/// </summary>
	public class godly_mob_right {
		public int mobid;
		public int starts_at_counter;
		public int reduces_from_counter;
		public int reduces_by_one_in_step;
		public int divide_counter_to_get_count;
		public int maxcount;
		/// <summary>
		/// Parameter order differs from field order: start, reduce_from, reduce_step, divide, max.
		/// The table rows above follow this parameter order.
		/// </summary>
		public godly_mob_right (int mob, int start, int reduce_from, int reduce_step, int divide_counter, int maxc) {
			mobid = mob;
			starts_at_counter = start;
			reduces_from_counter = reduce_from;
			reduces_by_one_in_step = reduce_step;
			divide_counter_to_get_count = divide_counter;
			maxcount = maxc;
		}
	}

	/// <summary>
	/// A left-side mob that joins on every interval_num-th wave, except wave 0.
	/// </summary>
	public class godly_mob_left {
		public int mobid;
		public int interval_num;
		public godly_mob_left (int mob, int intervalnum) {
			mobid = mob;
			interval_num = intervalnum;
		}
	}

	/// <summary>
	/// Spot tables for one arena, keyed by area name ("left", "right", "centre", "edges",
	/// "everywhere"). A missing key makes the lookups log an error and return nothing.
	/// </summary>
	public class arena_details {
		public Dictionary<string, List<Int2>> mob_positions_by_areatype;
		public Dictionary<string, List<Int2>> ally_positions_by_areatype;
		
		public Dictionary<string, Int2> party_positioncentre_by_type;
		
		public arena_details () {
			mob_positions_by_areatype = new Dictionary<string, List<Int2>>();
			ally_positions_by_areatype =   new Dictionary<string, List<Int2>>();
		
			party_positioncentre_by_type = new Dictionary<string, Int2>();
			
		}
	}
}
