/*
 * Converts save-game data between in-memory lists and flat string arrays stored through
 * PreviewLabs.PlayerPrefs, and tracks which save slot, backup slot and random maps are in use.
 * Each save method flattens a list into strings, putting '#' between values and '$' between rows,
 * and passes '@' to SetStringArray as the array separator. The matching load method splits the
 * same way and appends to the list the caller passes in. The methods share class-level scratch
 * fields such as static_stringparts, static_thearray_otherstrings and static_longstring, so each
 * call overwrites what the previous call left there. Stored values must not contain '#', '$' or
 * '@', because those characters split them again on load.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

public partial class SaveLoadScript : XML_Parser {

       /// <summary>
       /// Adds a map id at most once, so the list works as a set of the random maps touched since
       /// the last loaded state.
       /// </summary>
       public void take_note_of_rdm_map_being_used( int mapid )
       {
         if ( ! rdm_mapids_that_changed_since_loaded_state.Contains( mapid ) )
           rdm_mapids_that_changed_since_loaded_state.Add( mapid );
       }

       public void clear_rdm_map_used_list()
       {
         // Assigns a new list instead of clearing the old one, so anything still holding the
         // previous list keeps its ids.
         rdm_mapids_that_changed_since_loaded_state = new List<int>();
       }

       /// <summary>
       /// Packs a random map into one string array. Index 0 holds width#height#start_x#start_y,
       /// indexes 1 to 5 hold the five tile layers, and indexes 6 to 9 hold the light sources,
       /// teleport points, monster spawners and tile dangers. load_rdm_mapdata_from_stringarray
       /// reads the same indexes, so the two methods must change together.
       /// </summary>
       private void save_rdm_mapdata_as_stringarray( string refkey, created_rdm_mapClass dgn )
       {
         // Fifteen entries are allocated, and this method fills indexes 0 to 9; the rest stay
         // null.
         static_thearray_for_rdmmap = new string[ 15 ];


         static_thearray_for_rdmmap[ 0 ] = "" + dgn.mapwidth + "#" + dgn.mapheight + "#" + dgn.start_x + "#" + dgn.start_y;

         // make_string_out_of_2dim_intlist leaves its result in static_stringbuilder, so each
         // layer has to be copied out before the next layer is built.
         make_string_out_of_2dim_intlist( dgn.tiledata[ "layer0_tiledata" ], '#', '$' );
         static_thearray_for_rdmmap[ 1 ] = "" + static_stringbuilder.ToString();

         make_string_out_of_2dim_intlist( dgn.tiledata[ "layer1_tiledata" ], '#', '$' );
         static_thearray_for_rdmmap[ 2 ] = "" + static_stringbuilder.ToString();

         make_string_out_of_2dim_intlist( dgn.tiledata[ "layer4_tiledata" ], '#', '$' );
         static_thearray_for_rdmmap[ 3 ] = "" + static_stringbuilder.ToString();

         make_string_out_of_2dim_intlist( dgn.tiledata[ "layer6_tiledata" ], '#', '$' );
         static_thearray_for_rdmmap[ 4 ] = "" + static_stringbuilder.ToString();

         make_string_out_of_2dim_intlist( dgn.tiledata[ "layer7_tiledata" ], '#', '$' );
         static_thearray_for_rdmmap[ 5 ] = "" + static_stringbuilder.ToString();

         static_thearray_for_rdmmap[ 6 ] = "" + make_a_string_out_of_lightsource_list( dgn.lightsources, '#', '$' );

         static_thearray_for_rdmmap[ 7 ] = "" + make_a_string_out_of_teleportpoint_list( dgn.teleportpoints, '#', '$' );

         static_thearray_for_rdmmap[ 8 ] = "" + make_a_string_out_of_monsterspawner_list( dgn.monsterspawners, '#', '$' );

         static_thearray_for_rdmmap[ 9 ] = "" + make_a_string_out_of_tiledanger_list( dgn.tiledangers, '#', '$' );


         // Stores the whole array under refkey, with '@' as the element separator.
         PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_thearray_for_rdmmap, "@" );

       }

       /// <summary>
       /// Rebuilds a random map from the array written by save_rdm_mapdata_as_stringarray. Each
       /// layer and object list of dgn gets a new list before it is filled, so no data from the
       /// map's earlier state is carried over.
       /// </summary>
       private void load_rdm_mapdata_from_stringarray( string refkey, created_rdm_mapClass dgn )
       {
          static_thearray_for_rdmmap = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

          // Entry 0 is expected to hold four '#'-separated numbers: width, height, start_x and
          // start_y.
          static_2nd_stringparts = static_thearray_for_rdmmap[ 0 ].Split('#');

          int number_a = 250;
          int number_b = 250;
          int number_c = 0;
          int number_d = 0;


          // The single & runs all four TryParse calls even when an earlier one fails, and a failed
          // parse sets its out variable to 0.
          if ( int.TryParse( static_2nd_stringparts[ 0 ], out number_a ) & int.TryParse( static_2nd_stringparts[ 1 ], out number_b ) & int.TryParse( static_2nd_stringparts[ 2 ], out number_c ) & int.TryParse( static_2nd_stringparts[ 3 ], out number_d ) )
          {
          }
          else
          {
            Debug.LogError( "loading rdm dgn data but entry 0 is not INT parse-able: " + static_thearray_for_rdmmap[ 0 ] );
          }

          // The start position is assigned even when the error above was logged.
          dgn.start_x = number_c;
          dgn.start_y = number_d;


          // The list handed to make_2dim_intlist_out_of_string is the one just stored under the
          // key, so whatever it adds ends up in dgn.
          dgn.tiledata[ "layer0_tiledata" ] = new List<List<int>>();
          make_2dim_intlist_out_of_string(
            static_thearray_for_rdmmap[ 1 ],
            '#',
            '$',
            dgn.tiledata[ "layer0_tiledata" ]
            );


          dgn.tiledata[ "layer1_tiledata" ] = new List<List<int>>();
          make_2dim_intlist_out_of_string(
            static_thearray_for_rdmmap[ 2 ],
            '#',
            '$',
            dgn.tiledata[ "layer1_tiledata" ]
            );


          dgn.tiledata[ "layer4_tiledata" ] = new List<List<int>>();
          make_2dim_intlist_out_of_string(
            static_thearray_for_rdmmap[ 3 ],
            '#',
            '$',
            dgn.tiledata[ "layer4_tiledata" ]
            );


          dgn.tiledata[ "layer6_tiledata" ] = new List<List<int>>();
          make_2dim_intlist_out_of_string(
            static_thearray_for_rdmmap[ 4 ],
            '#',
            '$',
            dgn.tiledata[ "layer6_tiledata" ]
            );


          dgn.tiledata[ "layer7_tiledata" ] = new List<List<int>>();
          make_2dim_intlist_out_of_string(
            static_thearray_for_rdmmap[ 5 ],
            '#',
            '$',
            dgn.tiledata[ "layer7_tiledata" ]
            );



          // Indexes 6 to 9 are decoded into new lists, in the same order the save method wrote
          // them.
          dgn.lightsources = new List<LightsourceClass>();
          make_a_lightsource_list_out_of_string(
            static_thearray_for_rdmmap[ 6 ],
            '#',
            '$',
            dgn.lightsources
            );


          dgn.teleportpoints = new List<TeleportpointClass>();
          make_a_teleportpoint_list_out_of_string(
            static_thearray_for_rdmmap[ 7 ],
            '#',
            '$',
            dgn.teleportpoints
            );


          dgn.monsterspawners = new List<MonsterSpawnerClass>();
          make_a_monsterspawner_list_out_of_string(
            static_thearray_for_rdmmap[ 8 ],
            '#',
            '$',
            dgn.monsterspawners
            );


          dgn.tiledangers = new List<TiledangerClass>();
          make_a_tiledanger_list_out_of_string(
            static_thearray_for_rdmmap[ 9 ],
            '#',
            '$',
            dgn.tiledangers
            );

       }




       /// <summary>
       /// Returns the slot most recently chosen through select_savegameslot.
       /// </summary>
       public int tell_me_last_slot_used()
       {
         return last_used_savegameslot;
       }

       public int tell_me_savegame_slot_selected()
       {
         return savegameslot;
       }


       /// <summary>
       /// Scans slots 8 down to 0 and overwrites result at each free slot, so the last hit, which
       /// is the lowest free slot, wins. A slot counts as free only if it is not flagged in
       /// savegameslot_in_use and neither its normal nor its old save file exists. Example: with
       /// slots 2 and 5 free, result becomes 5 and then 2, so 2 is returned. When no slot is free,
       /// the result stays 0, which is the same value returned when slot 0 is free.
       /// </summary>
       public int tell_me_first_free_slot()
       {
         int result = 0;

         for ( int nr = 8; nr > -1; nr-- )
         {
           if ( ! savegameslot_in_use[ nr ] )
           {
             if ( ! File.Exists( give_normal_filepath_for_savegame( nr ) ) )
             {
               if ( ! File.Exists( give_old_filepath_for_savegame( nr ) ) )
               {
                 result = nr;
               }
             }
           }
         }

         return result;
       }


       /// <summary>
       /// Sets both the current slot and the last used slot, so tell_me_last_slot_used reports this
       /// value until the next selection.
       /// </summary>
       public void select_savegameslot( int slot )
       {
         savegameslot = slot;

         last_used_savegameslot = slot;

       }

       public int tell_me_backup_slot_used()
       {
         return backupslot;
       }

       /// <summary>
       /// The backup slot is stored separately from the save slot, and select_savegameslot does not
       /// change it.
       /// </summary>
       public void select_backupslot( int slot )
       {
         backupslot = slot;
       }




       /// <summary>
       /// Inverse of give_string_version_of_item: a new Itemclass is filled in by
       /// turn_string_to_itemdata.
       /// </summary>
       public Itemclass give_item_made_from_string( string theitemstring )
       {
         Itemclass restoreditem = new Itemclass();

         turn_string_to_itemdata( theitemstring, restoreditem );

         return restoreditem;
       }


       public string give_string_version_of_item( Itemclass theitem   )
       {
         // A new builder per call keeps earlier results out of the returned string. result_gsvoi
         // is a class field, so it holds this item's text until the next call.
         result_gsvoi = new StringBuilder();

         turn_itemdata_to_string_to_append( theitem, result_gsvoi, false );

         return result_gsvoi.ToString();
       }






       /// <summary>
       /// Stores one string per item under refkey, in list order.
       /// </summary>
       private void save_Itemclasslist_as_array( string refkey, List<Itemclass> thelist )
       {
         int laenge = thelist.Count;

         static_thearray_items = new string[ laenge ];

         for ( int zaehler = 0; zaehler < laenge; zaehler++ ) {

            // A new builder per item keeps each entry from carrying the text of the items before
            // it.
            static_stringbuilder = new StringBuilder( "" );

            turn_itemdata_to_string_to_append( thelist[ zaehler ], static_stringbuilder, false );

           static_thearray_items[ zaehler ] = static_stringbuilder.ToString();
          }

          PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_thearray_items, "@" );
       }


       /// <summary>
       /// Appends to result instead of replacing it, so any items already in the list are kept.
       /// </summary>
       private void load_Itemclasslist_from_array( string refkey, List<Itemclass> result )
       {
         static_thearray_items = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         if ( static_thearray_items.Length > 0 ) {

              foreach ( string itemstring in static_thearray_items )
              {
                 // Empty entries are skipped and add no item.
                 if ( itemstring.Length > 0 ) {

                     // The item is added first and then filled in place through the last index.
                     result.Add( new Itemclass() );

                     turn_string_to_itemdata( itemstring, result[ result.Count - 1 ] );

                  }
              }
           }
       }


       /// <summary>
       /// Each quick action becomes actionname#actiontype#skillspellnumber#skillspelllevel, which
       /// is the four-field layout load_quickactionlist_from_array checks for.
       /// </summary>
       private void save_quickactionlist_as_array( string refkey, List<quickaction> thelist )
       {
         int count = thelist.Count;

         static_thearray_otherstrings = new string[ count ];

         for ( int nr = 0; nr < count; nr++ ) {

            qa_sqaaa = thelist[ nr ];


            static_thearray_otherstrings[ nr ] = ""
            + qa_sqaaa.actionname + "#"
            + qa_sqaaa.actiontype + "#"
            + qa_sqaaa.skillspellnumber + "#"
            + qa_sqaaa.skillspelllevel;
          }

         //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
         PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_thearray_otherstrings, "@" );

       }

       /// <summary>
       /// Every non-empty entry adds exactly one quickaction, so slot positions survive a bad
       /// entry. An entry that does not split into four parts, or whose last two parts are not
       /// integers, is logged and stored as a '--free--' action with -1 as number and level.
       /// Example: 'Heal#spell#3#2' loads as number 3, level 2, while 'Heal#spell#x#2' loads as
       /// '--free--'.
       /// </summary>
       private void load_quickactionlist_from_array( string refkey, List<quickaction> result )
       {
        static_thearray_otherstrings = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

        int count = static_thearray_otherstrings.Length;
        if ( count > 0 ) {

             foreach ( string qastring in static_thearray_otherstrings )
             {
                if ( qastring.Length > 0 ) {

                   qa_lqafa = new quickaction();

                   static_stringparts = qastring.Split( '#' );

                   if ( static_stringparts.Length == 4 )
                   {

                     int myint = -1;
                     int myint2 = -1;

                     // The single & runs both parses before the check.
                     if ( int.TryParse( static_stringparts[ 2 ], out myint ) & int.TryParse( static_stringparts[ 3 ], out myint2 ) ) {

                         qa_lqafa.actionname = static_stringparts[ 0 ];
                         qa_lqafa.actiontype = static_stringparts[ 1 ];
                         qa_lqafa.skillspellnumber = myint;
                         qa_lqafa.skillspelllevel = myint2;

                       }
                       else
                       {
                         Debug.LogError( "loading quickactionlist '" + refkey + "' from array but the last two are no both INT parse-able: " + qastring );

                         qa_lqafa.actionname = "--free--";
                         qa_lqafa.actiontype = "--free--";
                         qa_lqafa.skillspellnumber = -1;
                         qa_lqafa.skillspelllevel = -1;
                       }

                   }
                   else
                   {
                     Debug.LogError( "loading quickactionlist '" + refkey + "' from array but one element does not have exactly 4 elements: " + qastring );

                     qa_lqafa.actionname = "--free--";
                     qa_lqafa.actiontype = "--free--";
                     qa_lqafa.skillspellnumber = -1;
                     qa_lqafa.skillspelllevel = -1;
                   }

                   result.Add( qa_lqafa );

               }
             }

         }

       }

       /// <summary>
       /// Writes one string per inner list, with '#' between values and none at the end. Example:
       /// [[1,2],[],[3]] becomes '1#2', '' and '3', and the empty middle row is kept as an empty
       /// string.
       /// </summary>
       private void save_2dim_intlist_as_array( string refkey, List<List<int>> thelist )
       {
         static_thearray_otherstrings = new string[ thelist.Count ];

         static_longstring = "";
         for ( int a = thelist.Count, b = 0; b < a; b++ ) {

           static_longstring = "";

           for ( int c = thelist[ b ].Count, d = 0; d < c; d++ )
           {
             static_longstring += "" + thelist[ b ][ d ];

             // The separator goes only between values, so a row of n ints has n-1 '#' characters.
             if ( d < thelist[ b ].Count - 1 )
               static_longstring += "#";
           }

           static_thearray_otherstrings[ b ] = "" + static_longstring;
          }

          //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
          PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_thearray_otherstrings, "@" );

       }

       /// <summary>
       /// Appends one inner list per stored entry, including empty entries, so the row count
       /// matches what was saved. Within a row, empty tokens are skipped. Tokens that cannot be
       /// parsed are logged and stored as 0, which keeps later values in their positions.
       /// </summary>
       private void load_2dim_intlist_from_array( string refkey, List<List<int>> result )
       {
         static_thearray_otherstrings = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         static_stringparts = new string[ 1 ];

         int count = static_thearray_otherstrings.Length;
         if ( count > 0 ) {


             int myint;
             foreach ( string subliststring in static_thearray_otherstrings )
             {

               // The row is added before its string is checked, so an empty string still gives an
               // empty row.
               result.Add( new List<int>() );

                if ( subliststring.Length > 0 ) {


                   static_stringparts = subliststring.Split( '#' );
                   foreach ( string intasastring in static_stringparts )
                   {
                     if ( intasastring.Length > 0 ) {

                       myint = 0;
                       if ( int.TryParse( intasastring, out myint ) )
                       {
                         result[ result.Count - 1 ].Add( myint );
                         }
                         else
                         {
                           Debug.LogError( "loading 2dim-intlist '" + refkey + "' from array but one element can't be parsed to int: " + intasastring );
                           result[ result.Count - 1 ].Add( 0 );
                         }
                     }
                   }
                 }

               }
             }

       }

       /// <summary>
       /// Uses the same layout as the int version and writes each string as is. A string containing
       /// '#' splits into several values on load.
       /// </summary>
       private void save_2dim_stringlist_as_array( string refkey, List<List<string>> thelist )
       {
         static_thearray_otherstrings = new string[ thelist.Count ];

         static_longstring = "";
         for ( int a = thelist.Count, b = 0; b < a; b++ ) {

           static_longstring = "";
           for ( int c = thelist[ b ].Count, d = 0; d < c; d++ )
           {
               static_longstring += "" + thelist[ b ][ d ];

               if ( d < thelist[ b ].Count - 1 )
                 static_longstring += '#';

           }

           static_thearray_otherstrings[ b ] = "" + static_longstring;
          }

          //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
          PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_thearray_otherstrings, "@" );

       }

       /// <summary>
       /// Keeps one inner list per entry, as the int loader does, but drops empty tokens within a
       /// row. An empty string inside a saved row therefore does not come back.
       /// </summary>
       private void load_2dim_stringlist_from_array( string refkey, List<List<string>> result )
       {
         static_thearray_otherstrings = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         static_stringparts = new string[ 1 ];

         int count = static_thearray_otherstrings.Length;
         for ( int a = 0; a < count; a++ )
         {

             string subliststring = static_thearray_otherstrings[ a ];

             result.Add( new List<string>() );

              if ( subliststring.Length > 0 ) {

                 static_stringparts = subliststring.Split( '#' );
                 int count2 = static_stringparts.Length;
                 for ( int b = 0; b < count2; b++ )
                 {
                   string onestring = static_stringparts[ b ];

                   if ( onestring.Length > 0 ) {

                     result[ result.Count - 1 ].Add( onestring );
                     }
                   }
               }

            }

       }

       /// <summary>
       /// Reads rows saved by save_2dim_boollist_as_array: one inner list per entry, with
       /// '#'-separated tokens. 'T' or 'TRUE' gives true and 'F' or 'FALSE' gives false, matched
       /// case-sensitively. Any other token is logged and stored as false so later positions hold.
       /// </summary>
       private void load_2dim_boollist_from_array( string refkey, List<List<bool>> result )
       {
         static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         int count = static_stringparts.Length;
         for ( int a = 0; a < count; a++ )
         {

             string subliststring = static_stringparts[ a ];

             result.Add( new List<bool>() );

              if ( subliststring.Length > 0 ) {

                 static_2nd_stringparts = subliststring.Split( '#' );

                 int count2 = static_2nd_stringparts.Length;
                 for ( int b = 0; b < count2; b++ )
                 {

                   string onestring = static_2nd_stringparts[ b ];

                   if ( onestring.Length > 0 ) {

                     // The single | evaluates both comparisons, giving the same result as ||.
                     if ( onestring.Equals( "T" ) | onestring.Equals( "TRUE" ) ) {

                         result[ result.Count - 1 ].Add( true );

                      }
                       else if ( onestring.Equals( "F" ) | onestring.Equals( "FALSE" ) )
                       {
                         result[ result.Count - 1 ].Add( false );
                       }
                        else
                        {
                          Debug.LogError( "loading 2dim boollist '" + refkey + "' from array but one element can't be parsed to bool: " + onestring );
                          result[ result.Count - 1 ].Add( false );
                        }

                     }
                   }

               }

             }
       }

       /// <summary>
       /// Adds one bool per non-empty entry, using the same token rules as the 2-dim loader. Empty
       /// entries add nothing, so the 'T' and 'F' entries written by save_boollist_as_array load
       /// back one to one.
       /// </summary>
       private void load_boollist_from_array( string refkey, List<bool> result )
       {
         static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         int count = static_stringparts.Length;
         for ( int a = 0; a < count; a++ )
         {

             string onestring = static_stringparts[ a ];

             if ( onestring.Length > 0 ) {

               if ( onestring.Equals( "T" ) | onestring.Equals( "TRUE" ) ) {

                   result.Add( true );

                }
                 else if ( onestring.Equals( "F" ) | onestring.Equals( "FALSE" ) )
                 {
                   result.Add( false );
                  }
                  else
                  {
                    Debug.LogError( "loading boollist '" + refkey + "' from array but one element can't be parsed to bool: " + onestring );
                    result.Add( false );
                  }

               }

             }

       }


       /// <summary>
       /// Unlike the other loaders, this one writes straight into the party's mapknowledge, taken
       /// from the Gamedata component on the same object, and replaces the existing list. Entries
       /// come from splitting on '@', then on '$' into sublists, then on '#' into bools.
       /// </summary>
       private void load_mapknowledge_a_3dim_boollist_from_array( string refkey )
       {
         Debug.Log( "doing lmk load" );
         static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         theparty = GetComponent<Gamedata>().party_data;

         theparty.mapknowledge = new List<List<List<bool>>>();

         string childstring;

         int countA = static_stringparts.Length;
         for ( int a = 0; a < countA; a++ ) {

             childstring = static_stringparts[ a ];

             midlist_lmk = new List<List<bool>>();

             // An empty entry adds a middle list with no sublists. A saved middle list holding one
             // empty sublist also writes an empty string, so it loads back with zero sublists
             // instead of one.
             if ( childstring.Length > 0 ) {

                  static_2nd_stringparts = childstring.Split( '$' );

                  string childstring_2nd;
                  int countB = static_2nd_stringparts.Length;
                  for ( int b = 0; b < countB; b++ )
                  {
                      childstring_2nd = static_2nd_stringparts[ b ];

                      sublist_lmk = new List<bool>();

                      // An empty '$' segment still adds an empty sublist, which keeps the sublist
                      // positions.
                      if ( childstring_2nd.Length > 0 ) {

                          static_3rd_stringparts  = childstring_2nd.Split( '#' );

                          string bottomstring;

                          int countC = static_3rd_stringparts.Length;
                          for ( int c = 0; c < countC; c++ )
                          {
                             bottomstring = static_3rd_stringparts[ c ];

                             // Empty tokens are skipped instead of being read as false.
                             if ( bottomstring.Length == 0 ) continue;

                                 if ( bottomstring.Equals( "T" ) | bottomstring.Equals( "TRUE" ) ) {

                                     sublist_lmk.Add( true );

                                  }
                                   else if ( bottomstring.Equals( "F" ) | bottomstring.Equals( "FALSE" ) )
                                   {
                                     sublist_lmk.Add( false );
                                    }
                                    else
                                    {
                                      Debug.LogError( "loading 3dim boollist '" + refkey + "' from array but one element can't be parsed to bool: " + bottomstring );
                                      sublist_lmk.Add( false );
                                    }

                          }
                      }

                       midlist_lmk.Add( sublist_lmk );

                  }
             }

               theparty.mapknowledge.Add( midlist_lmk );

           }
       }

       /// <summary>
       /// Mirrors load_mapknowledge_a_3dim_boollist_from_array: '#' goes between bools, '$' between
       /// sublists, and each outer entry becomes one array element. Example:
       /// [[[true,false],[true]]] gives the single element 'T#F$T'.
       /// </summary>
       private void save_3dim_boollist_as_array( string refkey, List<List<List<bool>>> thelist )
       {
         static_stringparts = new string[ thelist.Count ];

         for ( int c = thelist.Count, d = 0; d < c; d++ )
         {

             static_longstring = "";
             for ( int a = thelist[ d ].Count, b = 0; b < a; b++ )
             {
                 string midstring = "";
                 for ( int e = thelist[ d ][ b ].Count, f = 0; f < e; f++ )
                 {
                   if ( thelist[ d ][ b ][ f ] ) {
                     midstring += "T";
                   }
                   else
                   {
                     midstring += "F";
                   }

                   if ( f < thelist[ d ][ b ].Count - 1 )
                     midstring += '#';

                 }

                 static_longstring += midstring;

                 if ( b < thelist[ d ].Count - 1 )
                   static_longstring += '$';
               }

             static_stringparts[ d ] = "" + static_longstring;
            }

            //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
            PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_stringparts, "@" );
       }

       /// <summary>
       /// Writes 'T' or 'F' per value with '#' between them, one element per row. Example:
       /// [[true],[false,true]] gives 'T' and 'F#T'.
       /// </summary>
       private void save_2dim_boollist_as_array( string refkey, List<List<bool>> thelist )
       {
         static_stringparts = new string[ thelist.Count ];

         for ( int a = thelist.Count, b = 0; b < a; b++ )
         {

             static_longstring = "";
             for ( int c = thelist[ b ].Count, d = 0; d < c; d++ )
             {
               if ( thelist[ b ][ d ] ) {
                 static_longstring += "T";
               }
               else
               {
                 static_longstring += "F";
               }

               if ( d < thelist[ b ].Count - 1 )
                 static_longstring += '#';
             }

             static_stringparts[ b ] = "" + static_longstring;
            }

            //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
            PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_stringparts, "@" );
       }

       /// <summary>
       /// Writes one element per value, 'T' or 'F', with no inner separator.
       /// </summary>
       private void save_boollist_as_array( string refkey, List<bool> thelist )
       {
         static_stringparts = new string[ thelist.Count ];

         for ( int a = thelist.Count, b = 0; b < a; b++ )
         {
               if ( thelist[ b ] ) {
                 static_stringparts[ b ] = "T";
               }
               else
               {
                 static_stringparts[ b ] = "F";
               }
             }

            //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
            PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_stringparts, "@" );
       }


       /// <summary>
       /// Each int is written in its default string form, which load_intlist_from_array reads back
       /// with int.TryParse.
       /// </summary>
       private void save_intlist_as_array( string refkey, List<int> thelist )
       {
         static_stringparts = new string[ thelist.Count ];
         for ( int a = thelist.Count, b = 0; b < a; b++ )
         {
           static_stringparts[ b ] = "" + thelist[ b ];
          }

          //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
          PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_stringparts, "@" );

       }

       /// <summary>
       /// Appends the parsed ints in order. Empty entries are skipped, and entries that cannot be
       /// parsed are logged and added as 0 so later values keep their index.
       /// </summary>
       private void load_intlist_from_array( string refkey, List<int> result )
       {
         static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         int count = static_stringparts.Length;
         if ( count > 0 ) {

             int nr;
             foreach ( string intasastring in static_stringparts )
             {

                if ( intasastring.Length > 0 ) {

                  nr = 0;
                  if ( int.TryParse( intasastring, out nr ) )
                  {
                    result.Add( nr );
                    }
                    else
                    {
                      Debug.LogError( "loading intlist '" + refkey + "' from array but one element can't be parsed to int: " + intasastring );
                      result.Add( 0 );
                    }

                  }

                }

           }

       }


       /// <summary>
       /// Strings are stored as given with '@' passed as the separator, so they must not contain
       /// '@'.
       /// </summary>
       private void save_stringlist_as_array( string refkey, List<string> thelist )
       {
         static_stringparts = new string[ thelist.Count ];
         for ( int a = thelist.Count, b = 0; b < a; b++ )
         {
           static_stringparts[ b ] = thelist[ b ];
          }

          //MAKE SURE YOU USE THE PREVIEWPLAYERPREFS HERE!
          PreviewLabs.PlayerPrefs.SetStringArray( refkey, static_stringparts, "@" );

       }

       /// <summary>
       /// Empty entries are dropped, so a saved list that contains empty strings loads back
       /// shorter.
       /// </summary>
       private void load_stringlist_from_array( string refkey, List<string> result )
       {
         static_stringparts = PreviewLabs.PlayerPrefs.GetStringArray( refkey, "@" );

         int count = static_stringparts.Length;
         for ( int a = 0; a < count; a++ )
         {

             string onestring = static_stringparts[ a ];

             if ( onestring.Length > 0 ) {

                 result.Add( onestring );

               }

             }

       }
}
