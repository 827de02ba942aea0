/*
 * Holds a fixed catalogue of dungeon room templates and lets callers pull out the rooms of chosen
 * categories. Each template is a grid of character rows tagged with a category, an integer weight,
 * an entry-point flag and a boss flag. Nothing is loaded when the component is created: dgn_rooms
 * and categories start empty and the empty Start does not fill them, so initiate_my_stuff must run
 * before advise_possible_rooms can return anything. Loading rebuilds dgn_rooms from the literal
 * table and then derives categories from it, so the two lists agree only after that method has
 * run. Queries return the stored room objects themselves, in catalogue order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

/// <summary>
/// The catalogue belongs to this component instance, so each GameObject carrying it holds its own
/// copy once initiate_my_stuff has run on it.
/// </summary>
public class DgnRoomReferencer : MonoBehaviour {
    /// <summary>
    /// Every room template, in the order initiate_dgn_room_data adds them; advise_possible_rooms
    /// keeps this order. Each load assigns a new list rather than clearing this one, so a reference
    /// taken before a reload still points at the old list.
    /// </summary>
    public List<Dgn_room_Class> dgn_rooms = new List<Dgn_room_Class>();
    /// <summary>
    /// Distinct category names in first-seen order of dgn_rooms. It is filled only by
    /// initiate_dgn_room_data, after the rooms are in place.
    /// </summary>
    public List<string> categories = new List<string>();

    /// <summary>
    /// One room template. Both constructors set every field and always give matrix a new list, so
    /// matrix is never null on a constructed room, though it can be empty.
    /// </summary>
    public class Dgn_room_Class {
        /// <summary>
        /// Grouping key, compared by exact, case-sensitive string equality in advise_possible_rooms
        /// and collected into categories.
        /// </summary>
        public string category;
        /// <summary>
        /// Integer weight compared among rooms of the same category. The catalogue uses values from
        /// 1 to 20; for example, the seven 'plain' rooms carry 10, 10, 10, 10, 14, 7 and 7.
        /// </summary>
        public int probability_within_category;
        /// <summary>
        /// Entry-point flag. Every room in 'plain', 'secret treasures', 'secret tunnels' and 'cave
        /// plain' sets it, while 'god location' sets it only on its first room.
        /// </summary>
        public bool ok_for_entrypoint;
        /// <summary>
        /// Boss flag, set on exactly five catalogue rooms: one 'god location' room and the single
        /// rooms of 'vaults with boss', 'secret tunnel boss', 'grave specials' and 'mine
        /// boss-like'.
        /// </summary>
        public bool contains_boss;
        /// <summary>
        /// Room layout, one string per row with the top row first. Rows are stored verbatim,
        /// including leading and trailing spaces, and the code does not check their lengths or
        /// characters.
        /// </summary>
        public List<string> matrix;
        /// <summary>
        /// Scratch weight. Both constructors set it to zero and nothing in this file writes it
        /// again.
        /// </summary>
        public int temp_weighted_probability;

        /// <summary>
        /// Copies each row string into a new matrix list in argument order. With no row strings,
        /// matrix is left empty. The list is separate from the params array, so adding or removing
        /// rows later does not change the caller's array.
        /// </summary>
        public Dgn_room_Class(string cat, int prob, bool entrypoint, bool boss, params String[] stringlist) {
            category = cat;
            probability_within_category = prob;
            ok_for_entrypoint = entrypoint;
            contains_boss = boss;
            matrix = new List<string>();
            temp_weighted_probability = 0;
            foreach (string s in stringlist) {
                matrix.Add(s);
            }
        }

        /// <summary>
        /// Builds a room with no rows. matrix is still a new empty list, so rows can be added to it
        /// directly without a null check.
        /// </summary>
        public Dgn_room_Class(string cat, int prob, bool entrypoint, bool boss) {
            category = cat;
            probability_within_category = prob;
            ok_for_entrypoint = entrypoint;
            contains_boss = boss;
            temp_weighted_probability = 0;
            matrix = new List<string>();
        }
    }

    /// <summary>
    /// Returns the rooms whose category equals one of the requested names, keeping their order in
    /// dgn_rooms. Matching goes through List.Contains and is exact, so 'plain' returns the seven
    /// plain rooms but none of the 'plainwithstuff' ones. Repeating a name or naming an unknown
    /// category changes nothing. Passing no names, or calling before initiate_my_stuff, yields an
    /// empty list. Each call returns a new list, but its elements are the same room objects held in
    /// dgn_rooms, so editing a field on one edits the catalogue.
    /// </summary>
    public List<Dgn_room_Class> advise_possible_rooms(params string[] categories_wanted) {
        // Copies the requested names into a list so each room's category can be tested with
        // Contains.
        List<string> categories_listed = new List<string>();
        foreach (string s in categories_wanted) {
            categories_listed.Add(s);
        }
        List<Dgn_room_Class> acceptable_rooms = new List<Dgn_room_Class>();
        // Single pass over the catalogue. A room has one category, so it is added at most once
        // however the request is phrased.
        for (int i = 0; i < dgn_rooms.Count; i++) {
            if (categories_listed.Contains(dgn_rooms[i].category)) {
                acceptable_rooms.Add(dgn_rooms[i]);
            }
        }
        return acceptable_rooms;
    }

    /// <summary>
    /// Fills the catalogue from the literal table and then derives categories. The order matters,
    /// because categories is computed by scanning the dgn_rooms list built just before it.
    /// </summary>
    void initiate_dgn_room_data() {
        // A new list replaces the old one, so calling this again gives a fresh set of room objects
        // instead of appending duplicates.
        dgn_rooms = new List<Dgn_room_Class>();
    // Each Add passes the category, weight, entry-point flag and boss flag, then the grid rows
    // from top to bottom. This 'test' room has 7 rows of 8 characters.
    dgn_rooms.Add(new Dgn_room_Class("test", 10, true, false, "........", ".NNWWWN.", ".WFEFFW.", ".OFFFXO.", ".#@FF*#.", ".NWWOWN.", "........"));
// 'god location' holds 13 rooms. This first one is the only one among them with weight 2 and the
// entry-point flag; the following twelve all use weight 20 with the flag cleared.
dgn_rooms.Add(new Dgn_room_Class("god location", 2, true, false, " ..................... ", "..NWWW#WWWW#WWWW#WWWN..", ".NWWWFFFWWFFFWWWFFFWWN.", ".NWWFFFFFFFFFFFFFFFFF#.", ".NWFFFFFFFFFFFFFFFFFFN.", ".NWFFFFFFFFFFFFFFFFWWN.", ".#FFFFFFWWFFFWWFFFFFWN.", ".NWFFFFFWWWFWWWFFFFFFN.", ".#FFFFFFFWFFFWFFFFFFFN.", ".NFFFFFFFFFEFFFFFFFFFN.", ".#FFFFFFFWFFFWFFFFFFWN.", ".NWFFFFFWWWFWWWFFFFFWN.", ".NWFFFFFWWFFFWWFFFFFFN.", ".NWFFFFFFFFFFFFFFFFFFN.", ".NWFFFFFFFFFFFFFFFFFFN.", ".NWWFFFFFFFFFFFFFFFFF#.", ".NWWFFFWWWFFFWWFFFWWWN.", "..NWWWWWWW#WWWWW#WWWN..", " ..................... "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ..................... ", "..NWWWWWWWW#WWWWWWWWN..", ".NWWWWWWFFFFFFFWWWWWWN.", ".NWFFFFFFFFFFFFFF*FFWN.", ".NWFFF*FFFFFFFFFFFFFWN.", ".NFFFFFFFFFFFFXFFFFFWN.", ".NFFFFFFFFFFFFFFFFFFWN.", ".#FFFFFFF*FFFFFFFFFFF#.", ".NFFFFFFFFFF2FFFFFFFFN.", ".NFFFFF2FFFFFFFFF*FFFN.", ".NWFFFFFFFFFFFFFFFFFFN.", ".NWFFFXFFFFFFFFFFFFFF#.", ".NWFFFFFFFFF*FFFFFFFWN.", ".NWF*FFFFFFFFFFFFFFFWN.", ".NWWWWWWWWFFFFFFFFWWWN.", ".NWWWWWWWWWWFFFFFWWWWN.", "..NWWWWWWWWWWW#WWWWWN..", " ..................... "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ..................... ", "..NWWWWWW#WWW#WWWW#WN..", ".NWWFF*FFFFFFFFFFFFWWN.", ".NWFFFFFFFFFFFXFFFFFWN.", ".NWFFFFFFFFFFFFFF*FFFN.", ".NFFFFYFFFF*FFFFFFFFF#.", ".#FFFFFFFFFFFFFFFFFFWN.", ".NFFF*FFFFFFFFFFF1FFWN.", ".NWFFFFFFFF1FF*FFFFFWN.", ".NWFFFFFFFFFFFFFFFFFWN.", ".NWWWWFFF*FFFFFFFWWWWN.", "..NWWWWW#WWWWWWW#WWWN..", " ..................... "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ................      ", "..NWWWWWWW#WWWWN...    ", ".NWFFF*FFFFFFFFWWN..   ", ".#FFFFFFFFXFFFFFWWN..  ", ".NFFFFFFFFFFFF*FFFWN.. ", ".NW*FFFFFFFFFFFFFFFWN..", ".NWFFFFFFFF3FFFFFFFFWN.", "..NWFFFFFFFFFFFFFFFFFN.", " ..NWFFXFFFFFFFFFFFFF#.", "  ..NWWFFFFFF*FFFFFFWN.", "   ..NWWWFFFFFFFFFFFWN.", "    ...NWW#WWWWWW#WWN..", "      ................ "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ........      ", "..NWW#WN...    ", ".NWFFFFWWN..   ", ".#FFFFFFFWN..  ", ".NWFFF*FFWWN.. ", ".NWFFFFFFFWWN..", ".NWWFFYFFFFWWN.", ".NWWFFFFFFFFF#.", ".NW*FFFFFFFFFN.", ".NWFFFFFFFFFFN.", ".NWWFFFFF1FFF#.", ".NWFFFFFFFFFFN.", "..NWFFFFFFF*FN.", " ..NWFF1FFFFWN.", "  ..NWFFFFFFWN.", "   ..NWWFFFWWN.", "    ...NW#WWN..", "      ........ "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ........    ......... ", "..NWW#WN.    .NWWWWWN..", ".NW*FFFW.    .#FFFFFWN.", ".NFFFFF#.    .WFFFFFF#.", ".NFF1FFW......WFF2FFFN.", ".NFFFFFNWWW#WWNFFFF*FN.", ".NFFFFFFFFFFFFFFFFFFFN.", ".N#WWNFFFZFFFFFFFNWW#N.", ".....WFFFFF*FFFFFW.....", "    .WFFFFFFFF1FF#.    ", "    .#FFFFFFFFFFFW.    ", "    .NWWWWW#WWWWWN.    ", "    ...............    "));
// Rooms differ in height: this one has 5 rows, while the first 'god location' room has 19.
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, "..................... ", ".NWWWWWWWWW#WWWW#WWN..", ".#FFFFFF*FF3FFF3FFFWN.", ".N#WWWWWWWWW#WWWWWWN..", "..................... "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ..................... ", " .NWWWWWWWWWWWWW#WWWNN.", " .#FFFFFFFFFFFFFFFFFFN.", " .WFFFFFXFFFF*FFFFFFF#.", " .NWWNFFNWWWWWWWWWWWWN.", " ....WFFW............. ", "    .NFFNWWWWWWWWWWWNN.", "    .WFFFFFFFFFF*FFFF#.", "    .WWFFFFFF2FFFFWWWN.", "    .NWWWWNFNWWWWWWWN..", " .........WFW......... ", "..NWWWWWWWNFN.         ", ".NWFFFYFFFFFW.         ", ".NWFFFF*FFFF#.         ", "..NWW#WWWWWWW.         ", " .............         "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, ".................. ", ".NWWW#WWWWWWWWWWWN.", ".WFFFFF*WWFFFFFFWN.", ".WFFWWFF1FFFWWFFF#.", ".NFNWWWWWWWWWWWWWN.", ".W1FW............. ", ".NFFNWWWWWWWWWWWN..", ".#FFFFFF1FFFFFWWWN.", ".WWWFWWWWWWWF*FWWN.", ".WWFFFFFFF1FFFFWWN.", ".NWWWWNFNWWWWWWWN..", "......WFW......... ", "     .NFNWWWWWWWN..", "     .WFFFFFXFFWWN.", "     .#FF*FFFFFWWN.", "     .WWWWWWW#WWWN.", "     ............. "));
// The only 'god location' room with the boss flag set.
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, true, "  ............   ", " ..NWWWWWWW#N..  ", "..NWFFFF*FFFWN.  ", ".NWFFF1FFFFFFWN. ", "..NWWNFFNWWWWWWN.", " ....WFFW........", "    .NFFNWWWWN...", "    .#FFF!FF$WN. ", "    .WFFYFFFFWW. ", "    .NWWWNFFNWN. ", "    .....WFFW... ", "     .WWWNFF#.   ", "     .WFFFFFW.   ", "    .WWFFFFFW.   ", "    .WWWWWWWW.   ", "    ..........   "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ................    ", "..NWWW#WWWWWWWWW.    ", "..WWFFFFFFFFFFWW.    ", "..WFFFFF3FFFFFF#.    ", "..NWWNFFFNWWWWWW.    ", " ....WFFFW.......    ", "    .WFFFNWWWN..     ", "    .#F*FF1FWN..     ", "    .NWWWWWFFWW.     ", "    .....WWFFWW.     ", "        .NNFFF#.     ", "        ..WFFFW......", "        .WWNFFFNWWWN.", "        .WWFFFFF*FFW.", "        .#FFFF3FFFF#.", "        .WWWWW#WWWWW.", "        ............."));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, "................      ", ".NWWWWW#WWWWWWN...    ", ".NWWWFFFFFFFFWWWN..   ", "..NWFFFFFFF*FFFFWN..  ", " ..NWFFFFXFFFFFFFWN.. ", "  ..NFFFFFFFFFF1FFWN..", "   .#FFFFFFFFFFFFFFWN.", "  ..NFFF*FFF*FFFFFFF#.", " ..NWFFFFFFFFFFZFFFWN.", "..NWFFFF2FFFF*FFFFWN..", ".NWFFF*FFFFFFFFFFWN.. ", ".NFFFFFFFFF*FFFFF#..  ", ".NWFFFFFFFFFFFFFFWN.. ", "..NWFFFF*FFFYFFFFFWN. ", " ..NWFFFFFFFFFFFFFFW. ", "  ..NWWWFFFFFF*FFFWW. ", "   ...NWW#WWWWWWW#WN. ", "     ................ "));
dgn_rooms.Add(new Dgn_room_Class("god location", 20, false, false, " ................      ", "..NWWWW#WWWWWWWN...    ", ".NWFFFFFF1FFFFFWWN..   ", ".#FFF*FFFFFFFFFFFWN..  ", ".NWFFFFFFFFFF*FFFFWN...", "..NWFFFFFFFFFFFFFFFWWN.", " ..NWFFFXFFFFFFFFFFFFN.", "  ..NWFFFFFF*FFFFFFFF#.", "   ..NWWFFFFFFFFFXFFWN.", "    ...NWWWWWW#WWWWWN..", "      ................ "));
// Seven 'plain' rooms, all allowed as entry points, with weights summing to 68.
dgn_rooms.Add(new Dgn_room_Class("plain", 10, true, false, "........", ".NNWWWN.", ".WFEFFW.", ".O1FF1O.", ".NWWOWN.", "........"));
dgn_rooms.Add(new Dgn_room_Class("plain", 10, true, false, " .......", "..NWWWN.", ".NW1EFW.", ".OFF@WN.", ".NWWON..", "....... "));
dgn_rooms.Add(new Dgn_room_Class("plain", 10, true, false, " ..... ", "..N#N..", ".NWFWN.", ".#FEF#.", ".NWOWN.", "......."));
dgn_rooms.Add(new Dgn_room_Class("plain", 10, true, false, "...... ", ".N##N..", ".#F@WN.", ".WFFF#.", ".NWFWN.", "..N#N..", " ..... "));
dgn_rooms.Add(new Dgn_room_Class("plain", 14, true, false, ".......", ".NW#WN.", ".W1@FW.", ".#FEF#.", ".WFF1W.", ".NW#WN.", "......."));
dgn_rooms.Add(new Dgn_room_Class("plain", 7, true, false, "........", ".NN#N#N.", ".#FFFEN.", ".NFWWF#.", ".#FFFFN.", ".NN#N#N.", "........"));
dgn_rooms.Add(new Dgn_room_Class("plain", 7, true, false, ".......", ".NN#NN.", ".#FFE#.", ".NFWFN.", ".#FFF#.", ".N#N#N.", "......."));
// 'plainwithstuff' is a category of its own, separate from 'plain', because categories are matched
// as whole strings.
dgn_rooms.Add(new Dgn_room_Class("plainwithstuff", 10, false, false, " ...... ", "..NONN..", ".NWFFWN.", ".OF1SFO.", ".WFFEFW.", ".NWNOWN.", "........"));
dgn_rooms.Add(new Dgn_room_Class("plainwithstuff", 7, false, false, "........", ".NWWN#N.", ".#FFFFW.", ".WFXFFW.", ".WSFFE#.", ".NWWOWN.", "........"));
dgn_rooms.Add(new Dgn_room_Class("plainwithstuff", 3, true, false, "......      ", ".NONON.     ", ".WFFFW.     ", ".WFFWN.     ", ".WFF#.......", ".WFFWWWWWWN.", ".#FFFFFWFFN.", ".WEFFFF?FF#.", ".NW#WWWWWWN.", "............"));
dgn_rooms.Add(new Dgn_room_Class("plainwithstuff", 2, true, false, ".............      ", ".NWWWOWOWWWN.      ", ".WFFFFFFF@FW.      ", ".WF@FFFFFFF#.      ", ".#FFFFFFFFFW.......", ".WFFF*FFFFFNWWWWWN.", ".WFFFFFFFFFFFFFFFW.", ".WEFFFFFF@FFFFFFF#.", ".NWWWW#WWWW#WWWWWN.", "..................."));
dgn_rooms.Add(new Dgn_room_Class("plainwithstuff", 3, true, false, "......    ", ".NWWN.....", ".WFFWWOWN.", ".OF1FEF@O.", ".WFF@F1FW.", ".NWWWFFFO.", "....NWOWN.", "   ......."));
// Eleven 'structures' rooms with weights 5, 8, 4, 4, 6, 6, 4, 8, 4, 8 and 3. Only the second and
// fourth are entry points.
dgn_rooms.Add(new Dgn_room_Class("structures", 5, false, false, ".........", ".NNOWWWN.", ".NFFDFSW.", ".O2FWSSW.", ".NNOWWWN.", "........."));
dgn_rooms.Add(new Dgn_room_Class("structures", 8, true, false, ".........", ".NNOWLWN.", ".NFFFFSW.", ".OEIFFFW.", ".NNOWWWN.", "........."));
dgn_rooms.Add(new Dgn_room_Class("structures", 4, false, false, ".......", "..NON..", "..ODO..", ".NNFNN.", ".NNDNN.", ".NSSSN.", ".NNSNN.", "..NNN..", " ..... "));
dgn_rooms.Add(new Dgn_room_Class("structures", 4, true, false, ".......", ".NN#NN.", ".#FFE#.", ".NFLFN.", ".#FFF#.", ".N#N#N.", "......."));
dgn_rooms.Add(new Dgn_room_Class("structures", 6, false, false, " ........", "..NNONWN.", ".NWF@FFN.", ".N*FFF2O.", ".NWLFX2N.", ".N*1FF3O.", ".NWFESWN.", "..NONON..", " ....... "));
dgn_rooms.Add(new Dgn_room_Class("structures", 6, false, false, " ......... ", "..NON.NON..", ".NWEWNWFWN.", ".WFFFWSFFW.", ".O@FS?FXFO.", ".WFFFW*F*W.", ".NWFFWFFWN.", "..NWONWON..", " ......... "));
dgn_rooms.Add(new Dgn_room_Class("structures", 4, false, false, " ......... ", "..NNNONNN..", ".NWFFFFFWN.", ".WFFF*FFFW.", ".OFXXFYYFO.", ".WFF*F*FFW.", ".NWFFFFFWN.", "..NWONWON..", " ......... "));
dgn_rooms.Add(new Dgn_room_Class("structures", 8, false, false, "   .......   ", "   .NNONN.   ", "....WFFFW....", ".NWWNFFFNWWN.", ".WFFF22FFFFW.", ".#FE@WDW1FF#.", ".WFFFWSWFFFW.", ".NWOWNNNWOWN.", "............."));
dgn_rooms.Add(new Dgn_room_Class("structures", 4, false, false, "...........", ".NNNWOWNWN.", ".WFDFYFDF#.", ".#FWWWWWFW.", ".W2F*WF*F#.", ".NWEFWFF2W.", "..NWONWOWN.", " .........."));
dgn_rooms.Add(new Dgn_room_Class("structures", 8, false, false, "    ......    ", "   ..NOON.    ", "....NWFFW.....", ".NWWWSYFNNNNN.", ".WFFFFFNNFF*N.", ".OF*F1FDFSIFO.", ".WFFFF@N*FFEN.", ".NWWOWWNNONNN.", ".............."));
// This grid shares most of its rows with the first 'structures with nasties' grid that follows,
// but the two sit in different categories. A query returns only one of them unless both category
// names are requested.
dgn_rooms.Add(new Dgn_room_Class("structures", 3, false, false, " ...............", "..NWWONNLNNWWWN.", ".NWF2FFFEFFFFEO.", ".OF@IZF@I1FNWWN.", ".WFFFFFFFFFDFFW.", ".NWDWNWDWNFWYFW.", ".WFFFWFFFWFWFFW.", ".WFXFWFXFWFWFSW.", ".WFFFWFFFWFWSSW.", ".NWWWNWWWNONWWN.", "................"));
dgn_rooms.Add(new Dgn_room_Class("structures with nasties", 3, false, false, " ...............", "..NWWONNLNNWWWN.", ".NWF2FFFEFFFFEO.", ".OF@IZF@I1FNDWN.", ".WFFFFFFFFFWFFW.", ".NWFWNWDWNFWYFW.", ".WFFFWFFFWFWFFW.", ".WFYFDFYFWFWFSW.", ".NWFFWFFFWFWSSW.", "..NWWNWWWNONWWN.", " ..............."));
dgn_rooms.Add(new Dgn_room_Class("structures with nasties", 2, false, false, " ...... ", "..NOWN..", ".NWFFWN.", ".W@Z1SW.", ".NW23WN.", ".WS2Y@W.", ".NWY3WN.", ".W@FESW.", ".NWWOWN.", "........"));
dgn_rooms.Add(new Dgn_room_Class("structures with nasties", 2, true, false, "...........", ".N#NN#NN#N.", ".WFWWFWWFW.", ".#F3FEY1F#.", ".N?WWFWZFN.", ".WSNN#NFF#.", ".NWN..NW#N.", "..........."));
dgn_rooms.Add(new Dgn_room_Class("secret structures", 3, false, false, " ......... ", "..NON.NON..", ".NWFWNWFWN.", ".WFFFWSFFW.", ".OF*S?FXFO.", ".WFFFW*F*W.", ".NWFFWFFWN.", "..NWONOWN..", " ......... "));
dgn_rooms.Add(new Dgn_room_Class("secret structures", 2, false, false, "................", "..NNNNWLWWOWN...", ".NNNNWSFFFFFWN..", ".NNNLS@FZFFFXWN.", ".NS?F@FFFFFFFFO.", ".NNNFFFF@NWDWNN.", "...OFFF@NNFFFN..", "...NFFFNNF2FFO..", "..NNWDWNFF@FFW..", "..OFFF3FYFFSFW..", "..NWFFFXFF@FLN..", "...NWFFFFFFWN...", "....NWOWWLWN....", "................"));
// The 'vaults' rooms are split around 'vaults with boss' in the table.
// advise_possible_rooms("vaults") still returns all three, in table order: this one, the next one,
// and the one after the boss vault.
dgn_rooms.Add(new Dgn_room_Class("vaults", 5, false, false, " ........", "..NOWOWN.", ".NW12X3W.", ".OE1111O.", ".NNOWWWN.", "........."));
dgn_rooms.Add(new Dgn_room_Class("vaults", 4, false, false, " ...... ", "..NOWN..", ".NWFFWN.", ".W@X1SW.", ".NW23WN.", ".WS2Y@W.", ".NWY3WN.", ".W@FESW.", ".NWWOWN.", "........"));
// The single 'vaults with boss' room. Its boss flag is set, unlike the 'vaults with super' room
// two entries later.
dgn_rooms.Add(new Dgn_room_Class("vaults with boss", 2, false, true, "   .......   ", "....NNONN....", ".N#NWSXSWN#N.", ".#FL1*$*1LFN.", ".#FDFY2!FDF#.", ".NFL3*F*FLFN.", ".N#NWSXSWN#N.", "....NNONN....", "   .......   "));
dgn_rooms.Add(new Dgn_room_Class("vaults", 4, false, false, "    .......  ", "  ...NWOWN.. ", "  .NWWFFFWN..", "...WSIFX2FWN.", "..NWFF*F*IFW.", ".NWFFXFF1FFO.", ".OFF3FF*YFFW.", ".NWWSFI1F1FW.", "...NWWEFFFWN.", "  ...NWWOWN..", "    ........ "));
dgn_rooms.Add(new Dgn_room_Class("vaults with super", 2, false, false, ".............", "....NWW#N....", "...NWF1FW....", "...WXIZ*WW#N.", ".N#W3FF*FF@#.", ".WFFFFF2FWNN.", ".N#W*1FYWNN..", "...WXF*I?$N..", "..NWFFFWNNN..", "..WFIZ2WN....", "..#@FFFFW....", "..NWWNE@#....", ".....W#WN....", "............."));
// Six 'secret treasures' rooms, all entry points, with weights 1, 3, 3, 3, 3 and 1.
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 1, true, false, ".....", ".NNN.", ".NXN.", ".N?N.", ".#E#.", ".N#N.", "....."));
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 3, true, false, ".....", ".NNN.", ".NSN.", ".N?N.", ".#E#.", ".N#N.", "....."));
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 3, true, false, "    .....", ".....NNN.", ".NWWNNSN.", ".#FFNN?N.", ".WFEFFF#.", ".NW#WWWN.", "........."));
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 3, true, false, " ......", "..NNNN.", "..NSSN.", ".NN?NN.", ".#FFE#.", ".NN#NN.", "......."));
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 3, true, false, ".......", ".NOWWN.", ".OFEF#.", ".WFNNN.", ".NF?SN.", ".N#NNN.", "......."));
dgn_rooms.Add(new Dgn_room_Class("secret treasures", 1, true, false, ".........", ".NONNNON.", ".#ENF?FN.", ".N?NNN?N.", ".NFNF?FN.", ".N?N?NNN.", ".NF?F?FO.", ".NNNONNN.", "........."));
// Eleven 'secret tunnels' rooms, all entry points, with weights totalling 38.
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 4, true, false, " ..... ", " .W#N. ", "..WFWN.", ".NN1?#.", ".WFEWN.", ".N#WN..", "...... "));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 4, true, false, " .....", " .W#N.", "..WF#.", ".NN?N.", ".WEF#.", ".N#WN.", "......"));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 4, true, false, "........ ", ".NWW#WN. ", ".#FFEFW..", ".WFWWFWN.", ".WFWW1F#.", ".N#NN#WN.", "........."));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 2, true, false, "   .....   ", "   .N#N... ", "   .WEWWN. ", "   .WF2F#. ", "  ..NW?WN..", "  .NWWFWWN.", "...WF?F?FW.", ".NWW?WWW?N.", ".WS?F?FWFW.", ".NWWWWWNWN.", "..........."));
// The largest weight among the secret tunnels: 8 out of the category's 38.
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 8, true, false, ".....", ".N#N.", ".#F#.", ".WEW.", ".N#N.", "....."));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 3, true, false, ".....", ".N#N.", ".#E#.", ".W?W.", ".N#N.", "....."));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 4, true, false, ".........", ".NWW#WWN.", ".#F?F1E#.", ".NWW?WWN.", "...WFW...", "  .N#N.  ", "  .....  "));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 4, true, false, "...........", ".NWWWW#WWN.", ".#EFF?2FF#.", ".NW?WW?WWN.", "..WFWWFW...", " .N#NN#N.  ", " ........  "));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 2, true, false, ".........", ".NWW#WWN.", ".#F?1FE#.", ".NWWW?WN.", "....WSW..", "   .NWN. ", "   ..... "));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 2, true, false, "...........", ".N#NN#NN#N.", ".WFWWFWWFW.", ".#F2FEFXF#.", ".NWWWFWWWN.", "....N#N....", "   .....   "));
dgn_rooms.Add(new Dgn_room_Class("secret tunnels", 1, true, false, "...........", ".N#NN#NN#N.", ".WFWWFWWFW.", ".#F3FEY1F#.", ".N?WWFWWWN.", ".WSNN#N....", ".NWN....   ", ".....      "));
// A category with a single boss room, so requesting 'secret tunnels' never returns it.
dgn_rooms.Add(new Dgn_room_Class("secret tunnel boss", 1, false, true, ".........", ".N#WWW#N.", ".WFFFZFW.", ".#FW?WF#.", ".NWN?NWN.", "..WFF*W..", " .W*!FW. ", " .WFF*W. ", " .NWWWN. ", " ....... "));
// Four 'cave plain' rooms, each with weight 5 and allowed as an entry point.
dgn_rooms.Add(new Dgn_room_Class("cave plain", 5, true, false, " .....  ", "..N#N.  ", ".NWFN...", ".WEFWWN.", ".WFF1FW.", ".NWWFFW.", "..WFFWN.", " .N#NN..", " ...... "));
dgn_rooms.Add(new Dgn_room_Class("cave plain", 5, true, false, "...... ", ".NW#N..", ".W1FWN.", ".#FFF#.", ".#FEWN.", ".WFWN..", ".N#N.. ", ".....  "));
dgn_rooms.Add(new Dgn_room_Class("cave plain", 5, true, false, " ........", "..NW#WWN.", ".NWFEFF#.", ".#FFN1FW.", ".NWFFFF#.", "..N#WFWN.", " ...NWN..", "   ..... "));
dgn_rooms.Add(new Dgn_room_Class("cave plain", 5, true, false, " .....   ", " .N#N.   ", "..WFW..  ", ".NWFWN.  ", ".WFEF#...", ".WFWFWWN.", ".WFW1FFW.", ".#FNWFFW.", ".NWNN#WN.", "........."));
// Six 'cave nests' rooms with weights 5, 5, 5, 4, 4 and 4, none of them an entry point.
dgn_rooms.Add(new Dgn_room_Class("cave nests", 5, false, false, " ......  ", " .N#NN.. ", "..WFFWN. ", ".NW@F1W..", ".WFFXFWN.", ".#F1FF@W.", ".NWWFXF#.", "...NW#WN.", "  ......."));
dgn_rooms.Add(new Dgn_room_Class("cave nests", 5, false, false, ".......   ", ".N#WWN... ", ".WFFFWWN..", ".NWWFXFWN.", "...NWW@F#.", "  .NW@FWN.", "  .WFFWN..", "  .#FWN.. ", "  .NWN..  ", "  .....   "));
dgn_rooms.Add(new Dgn_room_Class("cave nests", 5, false, false, "  ......", " ..NWWN.", " .NW@@W.", "..WSFYW.", ".NNWFWN.", ".#FFFF#.", ".NWW#WN.", "........"));
dgn_rooms.Add(new Dgn_room_Class("cave nests", 4, false, false, "......    ", ".N#NN...  ", ".#FFWWN.. ", ".NWFFFWN..", "..NWWFFW..", ".NWWFFFWN.", ".WSYFFF@N.", ".W2*@FWWN.", ".NW@F@FF#.", "..NWWWW#N.", " ........."));
dgn_rooms.Add(new Dgn_room_Class("cave nests", 4, false, false, "  ......  ", " ..N##N...", "..NWF@WWN.", "..W@12FEW.", ".NWF@1WW#.", ".#@1@11WN.", ".#F@12F#..", ".NWF1@F#..", "..#F@FWN..", " .NW##N.. ", " .......  "));
dgn_rooms.Add(new Dgn_room_Class("cave nests", 4, false, false, ".........", ".NW#N....", ".WF@W#N..", ".#@F1@WN.", ".NWWF1E#.", "...W2FWN.", "..NW1@#..", ".NW@FFW..", ".W@FFWN..", ".NW#WN...", "........."));
// 'huge cave' and 'huge cave with nasties' each hold seven rooms, all with weight 2 and none an
// entry point.
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WEFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".WF@FFFFFWN.", ".#FFFFFFFF#.", ".NWFFFFFFFW.", "..WFFF@FFWN.", " .WWFFFFFW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".WFFWW@FFWN.", ".#FFWWWFFE#.", ".NWFFFWFFFW.", "..WFF@FFFWN.", " .WWFFFFFW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".W@FFFFWWN..", ".WFFWFFFFWN.", ".#EFWFFWFF#.", ".NWFFFFFFFW.", "..WFFFWFFWN.", " .WWFFF@FW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ........   ", " .N#WWWN....", "..WFFFFWWWN.", ".NWFFFFFFFW.", ".WFFFFFFFE#.", ".WFFFFFFWWN.", ".#FFFFFFW...", ".NWFFFFFWN. ", "..WFFF@FFW. ", " .WWFFFFFW. ", " ..N#WW#WN. ", "  ......... "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".NWFFWFFFWN.", "..NWFFFFFF#.", "...#EFFFFFW.", ".NWWFFF@FWN.", ".WFFFFFFFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".NWFFFFFFWN.", "..NWFF@WFF#.", "...#FFWWFFW.", ".NWWFFFFFWN.", ".WFFFFFEFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".#EFW@FWWN..", ".NWFFFFFFWN.", "..NWFFWFFF#.", "...#FFWWFFW.", ".NWWFFWFFWN.", ".WFFFFFFFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WEFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".WF@FFFFFWN.", ".#FFFFFFFF#.", ".NWFFFFFZFW.", "..WFFF@FFWN.", " .WWFFFFFW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WFZWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".WFFWW@FFWN.", ".#FFWWWFFE#.", ".NWFFFWFFFW.", "..WFF@FFFWN.", " .WWFFFFFW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".W@FFFFWWN..", ".WFFWFFFFWN.", ".#EFWFFWFF#.", ".NWFFFFFFFW.", "..WFFFWFZWN.", " .WWFFF@FW. ", " ..#FFW#WN. ", "  .N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ........   ", " .N#WWWN....", "..WFFFFWWWN.", ".NWFFFFFFFW.", ".WFFFZFFFE#.", ".WFFFFFFWWN.", ".#FFFFFFW...", ".NWFFFFFWN. ", "..WFFF@FFW. ", " .WWFFFFFW. ", " ..N#WW#WN. ", "  ......... "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".WFFFFFWWN..", ".NWFFWFFFWN.", "..NWFFFFYF#.", "...#EFFFFFW.", ".NWWFFF@FWN.", ".WZFFFFFFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFFF#... ", ".WFZFFFWWN..", ".NWFFFFFFWN.", "..NWFF@WFF#.", "...#FFWWFFW.", ".NWWFFFFFWN.", ".WFFFFFEFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
dgn_rooms.Add(new Dgn_room_Class("huge cave with nasties", 2, false, false, " ......     ", " .N#WN...   ", "..WFFWWN.   ", ".NWFFYF#... ", ".#EFW@FWWN..", ".NWFFFFFFWN.", "..NWFFWFFF#.", "...#FFWWFFW.", ".NWWZFWFFWN.", ".WFFFFFFFW..", ".NWWFFW#WN. ", "...N#WN.... ", "  ......    "));
// Five 'dead ends' rooms; every one except the second is allowed as an entry point.
dgn_rooms.Add(new Dgn_room_Class("dead ends", 5, true, false, ".......", "..N#N..", "..#F#..", ".NWFWN.", ".W@EF#.", ".NFFWN.", ".NWWN..", "......."));
dgn_rooms.Add(new Dgn_room_Class("dead ends", 3, false, false, "   .....  ", "   .N#N.  ", "....WFW...", ".NW#W1WWN.", ".#F1F@F@#.", ".#F@FF1F#.", ".NWFWW@FW.", "..WFWNWFW.", " .N#N.N#N.", " ........."));
dgn_rooms.Add(new Dgn_room_Class("dead ends", 5, true, false, "......", ".N#N..", ".WFW..", ".#EWN.", ".WF@W.", ".NWNN.", "......"));
dgn_rooms.Add(new Dgn_room_Class("dead ends", 4, true, false, "......", ".N#NN.", ".#FF#.", ".NFWN.", ".WE@W.", ".N#NN.", "......"));
dgn_rooms.Add(new Dgn_room_Class("dead ends", 5, true, false, "..........", "...N#NW#N.", ".NWWFWFF#.", ".WFFFW1WN.", ".#FW@EFW..", ".N#NWFWN..", "....N#N...", ".........."));
// 'grave specials' has one room, with the boss flag set and weight 7.
dgn_rooms.Add(new Dgn_room_Class("grave specials", 7, false, true, "   .......   ", "....NNONN....", ".N#NWSXSWN#N.", ".#FL1*$*1LFN.", ".#FFFY2!FFF#.", ".NFL3*F*FLFN.", ".N#NWSXSWN#N.", "....NNONN....", "   .......   "));
// 'mine boss-like' is a separate category from 'mine specials', so this boss room, with weight 15,
// is returned only when that exact name is requested.
dgn_rooms.Add(new Dgn_room_Class("mine boss-like", 15, false, true, "   .......   ", "....NNONN....", ".N#NW*Y*WN#N.", ".#F@Y*S*Y@FN.", ".#FFFYF$FFF#.", ".NF@!*F*F@FN.", ".N#NWSYYWN#N.", "....NNONN....", "   .......   "));
// The three 'mine specials' rooms have weights 3, 18 and 12; none is an entry point or a boss
// room.
dgn_rooms.Add(new Dgn_room_Class("mine specials", 3, false, false, "   .......   ", "....NNONN....", ".N#NW*Y*WN#N.", ".#F@Y*S*Y@FN.", ".#FFFY*SFFF#.", ".NF@3*F*F@FN.", ".N#NWSYYWN#N.", "....NNONN....", "   .......   "));
dgn_rooms.Add(new Dgn_room_Class("mine specials", 18, false, false, "........     ", ".NWW#WN..    ", ".#EFFFNN.....", ".NWWFF*NNNNN.", "...NYFYFFFF#.", ".NWW@FFF*NNN.", ".#FFFNNNNN...", ".NN#NN.....  ", ".......      "));
dgn_rooms.Add(new Dgn_room_Class("mine specials", 12, false, false, "........           ", ".NN#NNN..........  ", ".#FFFFNNNN..N#NN...", ".NNNFFFFFNNNNFFNNN.", "...NNNFFFF@FFZFFFN.", "....NNF*FFFFF*FFF#.", "..NNNFFFZFFFFFFFNN.", ".NNF@FFNNNNSFF@FNN.", ".#FFFFFN.NN*FFFF#..", ".NNNFFFN..NNFFFFN..", "...NFFNN...NNNFFNN.", "  .NFFN.. ...NNFF#.", "  .N#NN.    ..N#NN.", "  ......     ......"));
// Rebuilt after the table, so it always matches the rooms just loaded. With this table it ends up
// with 21 names, running from 'test' to 'mine specials'.
categories = new List<string>();
for (int i = 0; i<dgn_rooms.Count; i++) {
    // Contains keeps each name once, in the order of its first room. For example, 'vaults' is
    // listed before 'vaults with boss', and the third vault room, which comes after the boss
    // vault, adds nothing.
    if (!categories.Contains(dgn_rooms[i].category)) {
        categories.Add(dgn_rooms[i].category);
    }
}
    }


    /// <summary>
    /// Public entry point for loading. It only forwards to initiate_dgn_room_data, so every call
    /// rebuilds both lists from scratch.
    /// </summary>
    public void initiate_my_stuff() {
        initiate_dgn_room_data();
    }

    /// <summary>
    /// Packs its arguments into a new list in the given order; calling it with no arguments gives
    /// an empty list.
    /// </summary>
    private List<string> create_stringlist(params string[] stringlist) {
        List<string> new_list = new List<string>();
        foreach (string s in stringlist) {
            new_list.Add(s);
        }
        return new_list;
    }

    /// <summary>
    /// Follows the same steps as create_stringlist: a new list of the arguments, in order.
    /// </summary>
    private List<string> create_list(params string[] stringlist) {
        List<string> new_list = new List<string>();
        foreach (string s in stringlist) {
            new_list.Add(s);
        }
        return new_list;
    }

    /// <summary>
    /// Integer form of the same copy: each argument becomes one element in order, and no arguments
    /// give an empty list.
    /// </summary>
    private List<int> create_intlist(params int[] intlist) {
        List<int> new_list = new List<int>();
        foreach (int s in intlist) {
            new_list.Add(s);
        }
        return new_list;
    }

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
