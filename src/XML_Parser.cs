/*
 * Serializes game state into a delimiter-based text format and parses it back. Writers append to
 * the shared XMLData builder, ending each list element with '|' and each list with '~', while
 * nested structures use '#', '@', '`', '*', '-', '!' and '$' as deeper separators. Readers walk
 * the pre-split token array static_stringparts, where each tag token sits at file_tag_counter and
 * its value at the next index. Each check_tag_and_read_* call checks the tag, parses the value and
 * normally advances the counter by two, so reads must follow the exact order in which the data was
 * written. Most problems are logged and recorded in any_error (whole load) or specific_error (one
 * random map) rather than thrown, and bad values fall back to defaults.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using UnityEngine.UI;
using System.Collections.Generic;

public class XML_Parser : MonoBehaviour {
	/// <summary>
	/// Output buffer for every append_xmldata_* writer; nothing in this class creates it, so the
	/// caller must set it before any append. HideInInspector on these public fields keeps them out
	/// of the Unity inspector while leaving them reachable from other scripts.
	/// </summary>
	[HideInInspector]
	public StringBuilder XMLData;
	[HideInInspector]
	public StringBuilder SecondaryXMLData;
	/// <summary>
	/// Holds the result of make_string_out_of_2dim_intlist, which replaces it with a new builder on
	/// every call, so its text must be copied out before the next call.
	/// </summary>
	[HideInInspector]
	public StringBuilder static_stringbuilder;
	/// <summary>
	/// Set by the readers when a tag or value fails; this class only ever sets it to true, so it
	/// accumulates across a whole load.
	/// </summary>
	[HideInInspector]
	public bool any_error;
	/// <summary>
	/// Error flag for a single random map; check_tag_and_read_randommaps clears it before each map
	/// and ORs the earlier value back in afterwards.
	/// </summary>
	[HideInInspector]
	public bool specific_error;
	/// <summary>
	/// Reset at the start of read_rdm_level_from_string and cleared on structure or dimension
	/// errors; it gates each later section parse.
	/// </summary>
	[HideInInspector]
	public bool procedure_worked_fine;
	/// <summary>
	/// Shared out target for int.TryParse; TryParse writes 0 into it when parsing fails.
	/// </summary>
	[HideInInspector]
	public int helperresult;
	/// <summary>
	/// Side output of check_tag_and_read_shopdata: the last-visit value per shop key, rebuilt on
	/// each call and read by the caller afterwards.
	/// </summary>
	[HideInInspector]
	public Dictionary<string,int> helper_shoplastvisit;
	[HideInInspector]
	public string[] static_thearray_for_rdmmap = new string[15];
	[HideInInspector]
	public string[] static_thearray_items = new string[1];
	[HideInInspector]
	public string[] static_thearray_otherstrings = new string[1];
	/// <summary>
	/// Read cursor into static_stringparts: the index of the next expected tag token. Readers
	/// compare the tag here, read its value at the next index, then normally add two.
	/// </summary>
	[HideInInspector]
	public int file_tag_counter;
	[HideInInspector]
	public string static_longstring;
	/// <summary>
	/// The loaded data split into tokens that alternate tag and value; every check_tag_* reader
	/// reads from it.
	/// </summary>
	[HideInInspector]
	public string[] static_stringparts = new string[1];
	/// <summary>
	/// Scratch arrays reused by the parsers. Each nested parse uses different arrays from its
	/// caller, because the caller's loops re-read the field on every iteration and would go wrong
	/// if a nested call replaced it.
	/// </summary>
	[HideInInspector]
	public string[] static_item_stringparts = new string[1];
	[HideInInspector]
	public string[] static_2nd_stringparts = new string[1];
	[HideInInspector]
	public string[] static_3rd_stringparts = new string[1];
	[HideInInspector]
	public string[] static_4th_stringparts = new string[1];
	[HideInInspector]
	public string[] static_5th_stringparts = new string[1];
	[HideInInspector]
	public Playerclass thepl = new Playerclass();
	/// <summary>
	/// Result holders: each reader assigns a fresh collection here at its start and returns it, so
	/// a collection returned earlier is not altered by later calls.
	/// </summary>
	Dictionary<int, created_rdm_mapClass> therdmdungeons_ctarr;
	Dictionary<string, List<Itemclass>> theitems_by_shop_ctrs;
	List<Itemclass> theresult_ctaricl;
	List<quickaction> theresult_ctarqal;
	List<string> theresult_ctarstl;
	List<List<string>> theresult_ctar2dstl;
	List<List<int>> theresult_ctar2dil;
	List<int> theresult_ctaril;
	List<List<List<bool>>> theresult_map_ctbl;
	List<bool> theresult_ctarbl;
	[HideInInspector]
	public string[] static_3dim_2nd_stringparts = new string[1];
	[HideInInspector]
	public string[] static_3dim_3rd_stringparts = new string[1];
	[HideInInspector]
	public string[] static_3dim_4th_stringparts = new string[1];
	[HideInInspector]
	public string[] static_3rditem_stringparts = new string[1];
	[HideInInspector]
	public string[] static_4thitem_stringparts = new string[1];
	[HideInInspector]
	public string[] safe_2nd_stringparts = new string[1];
	[HideInInspector]
	public string[] static_2dim_stringparts = new string[1];
	[HideInInspector]
	public string[] safe2nd_2dim_stringparts = new string[1];


	
	
	/// <summary>
	/// Writes each string followed by '|' and closes the list with '~', so ["a","b"] becomes
	/// "a|b|~" and an empty list becomes just "~". Strings must not contain these separators, as
	/// check_tag_and_read_stringlist splits on '|' without escaping.
	/// </summary>
	public void append_xmldata_by_stringlist(List<string> thelist){
		for (int i=0;i<thelist.Count;i++) {
			XMLData.Append(thelist[i]);
			XMLData.Append("|");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Same layout as the string writer, with ints in their default text form: [3,-1] gives
	/// "3|-1|~".
	/// </summary>
	public void append_xmldata_by_intlist(List<int> thelist){
		for (int i=0;i<thelist.Count;i++) {
			XMLData.Append(thelist[i]);
			XMLData.Append("|");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Writes 'T' or 'F' per value; [true,false] gives "T|F|~", which check_tag_and_read_boollist
	/// reads back.
	/// </summary>
	public void append_xmldata_by_boollist(List<bool> thelist){
		for (int i=0;i<thelist.Count;i++) {
			if (thelist[i]) {
				XMLData.Append("T");
			} else {
				XMLData.Append("F");
			}
			XMLData.Append("|");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Each quickaction becomes name#type#number#level, so name and type must not contain '#' or
	/// '|'; check_tag_and_read_quickactionlist expects exactly these four fields.
	/// </summary>
	public void append_xmldata_with_quickactionlist (List<quickaction> thelist){
		for (int i=0;i<thelist.Count;i++) {
			XMLData.Append(thelist[i].actionname+"#"+thelist[i].actiontype+"#"+thelist[i].skillspellnumber+"#"+thelist[i].skillspelllevel);
			XMLData.Append("|");
		}
		XMLData.Append("~");
	}

	/// <summary>
	/// Each shop is written as key`items`visits` where items is the full item-list encoding
	/// including its own '~'. Shops missing from the visit dictionary get -100000. Two shops give
	/// "k`i`v`k`i`v`~", which splits on '`' into 3*2+1 parts, the count check_tag_and_read_shopdata
	/// verifies.
	/// </summary>
	public void append_xmldata_by_shopkeydata_dictionary_and_visits(Dictionary<string,List<Itemclass>> the_dict, Dictionary<string,int> the_visists){
		foreach(KeyValuePair<string, List<Itemclass>> thekvp in the_dict){
			XMLData.Append(thekvp.Key);
			XMLData.Append("`");
			this.append_xmldata_by_itemclasslist(thekvp.Value, false);
			XMLData.Append("`");
			if (the_visists.ContainsKey(thekvp.Key)){
				XMLData.Append(the_visists[thekvp.Key]);
			} else {
				XMLData.Append(-100000);
			}
			XMLData.Append("`");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Delegates each item to turn_itemdata_to_string_to_append and terminates it with '|'; log_it
	/// is passed through so each item's base fields can be logged.
	/// </summary>
	public void append_xmldata_by_itemclasslist(List<Itemclass> thelist, bool log_it){
		for (int i=0;i<thelist.Count;i++) {
			this.turn_itemdata_to_string_to_append(thelist[i], XMLData, log_it);
			XMLData.Append("|");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Writes a single T or F with no terminator; any separator after it must be added by the
	/// caller.
	/// </summary>
	public void append_xmldata_by_bool(bool input){
		if (input) {
			XMLData.Append("T");
		} else {
			XMLData.Append("F");
		}
	}
	/// <summary>
	/// Three nesting levels use three separators: values end with '|', rows with '#', blocks with
	/// '@', and the whole list with '~'. [[[true],[false,true]]] gives "T|#F|T|#@~", which
	/// check_tag_and_read_3dim_boollist reverses.
	/// </summary>
	public void append_xmldata_by_3dim_boollist(List<List<List<bool>>> thelist){
		for (int i0=0; i0<thelist.Count; i0++) {
			for (int i1=0; i1<thelist[i0].Count; i1++) {
				for (int i2=0; i2<thelist[i0][i1].Count; i2++) {
					if (thelist[i0][i1][i2]) {
						XMLData.Append("T");
					} else {
						XMLData.Append("F");
					}
					XMLData.Append("|");
				}
				XMLData.Append("#");
			}
			XMLData.Append("@");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Writes one random map as ten '!'-separated sections: dimensions, five tile layers, light
	/// sources, teleport points, monster spawners and tile dangers. read_rdm_level_from_string
	/// requires exactly ten sections, so no written text may contain '!' and sections must be added
	/// or removed on both sides together. tiledata must hold all five layer keys.
	/// </summary>
	public void append_xmldata_with_rdm_mapdata(created_rdm_mapClass dgn){
		XMLData.Append(""+dgn.mapwidth+"#"+dgn.mapheight+"#"+dgn.start_x+"#"+dgn.start_y);
		XMLData.Append("!");
		// Each layer is rendered into static_stringbuilder and copied out at once, since the next
		// call replaces that builder.
		this.make_string_out_of_2dim_intlist(dgn.tiledata["layer0_tiledata"],'#','$');
		XMLData.Append(static_stringbuilder.ToString()+"!");
		this.make_string_out_of_2dim_intlist(dgn.tiledata["layer1_tiledata"],'#','$');
		XMLData.Append(static_stringbuilder.ToString()+"!");
		this.make_string_out_of_2dim_intlist(dgn.tiledata["layer4_tiledata"],'#','$');
		XMLData.Append(static_stringbuilder.ToString()+"!");
		this.make_string_out_of_2dim_intlist(dgn.tiledata["layer6_tiledata"],'#','$');
		XMLData.Append(static_stringbuilder.ToString()+"!");
		this.make_string_out_of_2dim_intlist(dgn.tiledata["layer7_tiledata"],'#','$');
		XMLData.Append(static_stringbuilder.ToString()+"!");
		XMLData.Append(""+this.make_a_string_out_of_lightsource_list(dgn.lightsources, '#', '$')+"!");
		XMLData.Append(""+this.make_a_string_out_of_teleportpoint_list(dgn.teleportpoints, '#', '$')+"!");
		XMLData.Append(""+this.make_a_string_out_of_monsterspawner_list(dgn.monsterspawners, '#', '$')+"!");
		// The last section has no trailing '!', so splitting the result on '!' yields exactly ten
		// parts.
		XMLData.Append(""+this.make_a_string_out_of_tiledanger_list(dgn.tiledangers, '#', '$'));
	}
	/// <summary>
	/// Values end with '#' and rows with '@': [[1,2],[]] gives "1#2#@@~", and
	/// check_tag_and_read_2dim_intlist turns that back into [[1,2],[]].
	/// </summary>
	public void append_xmldata_with__2dim_intlist (List<List<int>> thelist){
		for (int i=0; i<thelist.Count; i++) {
			for (int i2=0; i2<thelist[i].Count; i2++) {
				XMLData.Append(""+thelist[i][i2]);
				XMLData.Append("#");
			}
			XMLData.Append("@");
		}
		XMLData.Append("~");
	}
	/// <summary>
	/// Same layout as the 2D int writer; strings containing '#' or '@' would shift the row and
	/// column boundaries when read back.
	/// </summary>
	public void append_xmldata_with_2dim_stringlist (List<List<string>> thelist){
		for (int i=0; i<thelist.Count; i++) {
			for (int i2=0; i2<thelist[i].Count; i2++) {
				XMLData.Append(""+thelist[i][i2]);
				XMLData.Append("#");
			}
			XMLData.Append("@");
		}
		XMLData.Append("~");
	}
	
	
	
	/// <summary>
	/// Parses one map written by append_xmldata_with_rdm_mapdata. The map starts as a 250x250
	/// object, so on failure the caller still gets an object with the constructor's defaults, and
	/// specific_error is set for the caller to detect.
	/// </summary>
	public created_rdm_mapClass read_rdm_level_from_string(string thetext){
		created_rdm_mapClass resultdgn = new created_rdm_mapClass(250,250);
		// Reset for this map; only the section-count and dimension checks below set it false.
		procedure_worked_fine = true;
		static_4th_stringparts = thetext.Split('!');
		// Ten sections are required; any other count skips all parsing and leaves the map at its
		// defaults.
		if (static_4th_stringparts.Length != 10) {
			Debug.LogWarning("unexplained randommap structure, has "+static_4th_stringparts.Length+" entries which should be 10: dimensions,layer 0,1,4,6,7,light,teleports,monsterspawner,tiledanger");
			procedure_worked_fine = false;
		}else{
			static_5th_stringparts = static_4th_stringparts[0].Split('#');
			if (static_5th_stringparts.Length == 4) {
				// The single '&' evaluates all four TryParse calls, so every field is attempted
				// even after one fails; each failing TryParse writes 0 into its field.
				if (
					int.TryParse(static_5th_stringparts[0], out resultdgn.mapwidth) &
					int.TryParse(static_5th_stringparts[1], out resultdgn.mapheight) &
					int.TryParse(static_5th_stringparts[2], out resultdgn.start_x) &
					int.TryParse(static_5th_stringparts[3], out resultdgn.start_y)
					) {
					//fine
				}else{
					Debug.LogError("loading rdm dgn data but dimensions not INT parse-able: "+static_4th_stringparts[0]);
					procedure_worked_fine = false;
				}
			}else{
				// With the wrong field count the dimensions are forced to 250x250 with start 0,0,
				// and the rest of the map is skipped.
				Debug.LogWarning("unexplained dimensions data for randommap: "+static_4th_stringparts[0]);
				procedure_worked_fine = false;
				resultdgn.mapwidth = 250;
				resultdgn.mapheight = 250;
				resultdgn.start_x = 0;
				resultdgn.start_y = 0;
			}
			// Each section is parsed only while procedure_worked_fine holds. The section parsers
			// log bad values but never clear the flag, so once the dimensions pass, every later
			// section is read.
			if (procedure_worked_fine) {
				// A fresh list replaces whatever the constructor placed under this key, and the
				// parser appends into it.
				resultdgn.tiledata["layer0_tiledata"] = new List<List<int>>();
				make_2dim_intlist_out_of_string(static_4th_stringparts[1],'#','$',resultdgn.tiledata["layer0_tiledata"]);
			}
			if (procedure_worked_fine) {
				resultdgn.tiledata["layer1_tiledata"] = new List<List<int>>();
				make_2dim_intlist_out_of_string(static_4th_stringparts[2],'#','$',resultdgn.tiledata["layer1_tiledata"]);
			}
			if (procedure_worked_fine) {
				resultdgn.tiledata["layer4_tiledata"] = new List<List<int>>();
				make_2dim_intlist_out_of_string(static_4th_stringparts[3],'#','$',resultdgn.tiledata["layer4_tiledata"]);
			}
			if (procedure_worked_fine) {
				resultdgn.tiledata["layer6_tiledata"] = new List<List<int>>();
				make_2dim_intlist_out_of_string(static_4th_stringparts[4],'#','$',resultdgn.tiledata["layer6_tiledata"]);
			}
			if (procedure_worked_fine) {
				resultdgn.tiledata["layer7_tiledata"] = new List<List<int>>();
				make_2dim_intlist_out_of_string(static_4th_stringparts[5],'#','$',resultdgn.tiledata["layer7_tiledata"]);
			}
			if (procedure_worked_fine) {
				resultdgn.lightsources = new List<LightsourceClass>();
				make_a_lightsource_list_out_of_string(static_4th_stringparts[6],'#','$',resultdgn.lightsources);
			}
			if (procedure_worked_fine) {
				resultdgn.teleportpoints = new List<TeleportpointClass>();
				make_a_teleportpoint_list_out_of_string(static_4th_stringparts[7],'#','$',resultdgn.teleportpoints);
			}
			if (procedure_worked_fine) {
				resultdgn.monsterspawners = new List<MonsterSpawnerClass>();
				make_a_monsterspawner_list_out_of_string(static_4th_stringparts[8],'#','$',resultdgn.monsterspawners);
			}
			if (procedure_worked_fine) {
				resultdgn.tiledangers = new List<TiledangerClass>();
				make_a_tiledanger_list_out_of_string(static_4th_stringparts[9],'#','$',resultdgn.tiledangers);
			}
		}
		// Hand the local result on through specific_error, which the caller clears and reads
		// around each map.
		if (procedure_worked_fine == false) {
			this.specific_error = true;
		}
		return resultdgn;
	}
	/// <summary>
	/// Reads a tag whose value lists maps as number|mapdata@number|mapdata@...; the part after the
	/// last '@' is ignored. Maps whose data is f, F or FALSE are left out of the dictionary, and a
	/// map that fails to parse is stored as null under its number.
	/// </summary>
	public Dictionary<int, created_rdm_mapClass> check_tag_and_read_randommaps(string thetag, bool progress_file_tag_counter_twice = true){
		therdmdungeons_ctarr = new Dictionary<int, created_rdm_mapClass>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					// A value shorter than two characters holds no maps and produces an empty
					// dictionary.
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('@');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							static_3rd_stringparts = static_2nd_stringparts[i].Split('|');
							// A part count other than two is only logged; parsing continues with
							// parts 0 and 1.
							if (static_3rd_stringparts.Length != 2) {
								Debug.LogWarning("unexplained randommap structure: "+static_3rd_stringparts.Length +" entries which should be 2 (entered_before, then data.");
							}
							if (static_3rd_stringparts[1].Equals("f") ||
							    static_3rd_stringparts[1].Equals("F") ||
							    static_3rd_stringparts[1].Equals("FALSE")){
								continue;
							}
							// Keep the outer error state and clear it, so the map read below
							// reports only its own problems; both are merged again after the map.
							bool earlier_specific_error = specific_error;
							specific_error = false;
							// On success the map is stored under its number;
							// read_rdm_level_from_string signals failure through specific_error,
							// not its return value.
							if (int.TryParse(static_3rd_stringparts[0], out helperresult)){
								therdmdungeons_ctarr[helperresult] = read_rdm_level_from_string(static_3rd_stringparts[1]);
							}else{
								Debug.LogWarning("could not parse map number: "+static_3rd_stringparts[0]);
								specific_error = true;
							}
							// Because TryParse writes 0 on failure, an unparseable map number
							// makes this store null under key 0.
							if (specific_error){
								therdmdungeons_ctarr[helperresult] = null;
								Debug.LogWarning("could not read rdm dgn data for dgn "+static_3rd_stringparts[1]);
							}
							// True if this map or any earlier one failed.
							specific_error = specific_error || earlier_specific_error;
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			// Together with the two steps below, an exhausted token array moves the counter by
			// three in total.
			this.file_tag_counter += 1;
			any_error = true;
		}
		// By default the tag and its value are consumed together; passing false leaves the counter
		// on the tag so another reader can inspect the same position.
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return therdmdungeons_ctarr;
	}


	/// <summary>
	/// Reads the shop encoding from append_xmldata_by_shopkeydata_dictionary_and_visits: key, item
	/// list and visit count in groups of three '`'-separated parts. Items go into the returned
	/// dictionary and visit counts into helper_shoplastvisit, both rebuilt on every call.
	/// </summary>
	public Dictionary<string, List<Itemclass>> check_tag_and_read_shopdata(string thetag, bool progress_file_tag_counter_twice = true){
		theitems_by_shop_ctrs = new Dictionary<string, List<Itemclass>>();
		helper_shoplastvisit = new Dictionary<string, int>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('`');
						// For N shops the split yields 3N+1 parts; other counts are logged, but
						// parsing still runs over whole groups.
						if (static_2nd_stringparts.Length % 3 != 1) {
							Debug.LogWarning("unexplained shopdatakeys structure: "+static_2nd_stringparts.Length +" entries which should be a multiple of 3 + 1 for the ~");
						}
						// The bound Length-3 visits whole groups only: with 7 parts i takes 0 and
						// 3, the two shops, and the trailing part is skipped.
						for (int i=0;i<static_2nd_stringparts.Length-3;i+=3) {
							theitems_by_shop_ctrs[""+static_2nd_stringparts[i]] = new List<Itemclass>();
							// An item list shorter than two characters is treated as empty,
							// leaving the shop with an empty list.
							if (static_2nd_stringparts[i+1].Length < 2) {
								//nothing in it? just ignore it
							} else {
								static_3rd_stringparts = static_2nd_stringparts[i+1].Split('|');
								// Items end with '|', so the last split part holds only the list
								// terminator and is skipped.
								for (int i2=0;i2<static_3rd_stringparts.Length-1;i2++) {
									theitems_by_shop_ctrs[static_2nd_stringparts[i]].Add(new Itemclass());
									// Parses into the item just added, found again through the key
									// as that list's last element.
									this.turn_string_to_itemdata(static_3rd_stringparts[i2], theitems_by_shop_ctrs[static_2nd_stringparts[i]][theitems_by_shop_ctrs[static_2nd_stringparts[i]].Count-1]);
								}
							}
							// A visit count that is not an int is replaced by -10000 and flags
							// any_error.
							if (int.TryParse(static_2nd_stringparts[i+2], out helperresult)){
								helper_shoplastvisit[static_2nd_stringparts[i]] = helperresult;
							} else {
								Debug.LogError("loading int from string but element can't be parsed to int: "+static_2nd_stringparts[i+2]);
								helper_shoplastvisit[static_2nd_stringparts[i]] = -10000;
								any_error = true;
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theitems_by_shop_ctrs;
	}

	/// <summary>
	/// Reads a '|'-terminated item list into new Itemclass objects; an empty value, including a
	/// lone "~", gives an empty list. Here an exhausted token array adds no extra step to the
	/// counter beyond the usual two.
	/// </summary>
	public List<Itemclass> check_tag_and_read_itemclasslist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctaricl = new List<Itemclass> ();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2 ||
					    this.static_stringparts[this.file_tag_counter+1].Equals("~")) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('|');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							theresult_ctaricl.Add(new Itemclass());
							// Each item string is decoded into the object just appended; a string
							// that fails validation leaves that object at its constructor
							// defaults.
							this.turn_string_to_itemdata(static_2nd_stringparts[i], theresult_ctaricl[theresult_ctaricl.Count-1]);
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctaricl;
	}
	/// <summary>
	/// Reads name#type#number#level entries written by append_xmldata_with_quickactionlist. Every
	/// entry adds a quickaction, even a malformed one, so the list length matches the number of
	/// written entries.
	/// </summary>
	public List<quickaction> check_tag_and_read_quickactionlist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctarqal = new List<quickaction> ();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('|');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							theresult_ctarqal.Add(new quickaction());
							static_3rd_stringparts = static_2nd_stringparts[i].Split('#');
							if (static_3rd_stringparts.Length == 4) {
								theresult_ctarqal[theresult_ctarqal.Count-1].actionname = ""+static_3rd_stringparts[0];
								theresult_ctarqal[theresult_ctarqal.Count-1].actiontype = ""+static_3rd_stringparts[1];
								// Both TryParse calls run because of the single '&'; if either
								// fails, the pair is replaced by the fixed fallback values below.
								if (
									int.TryParse(static_3rd_stringparts[2], out theresult_ctarqal[theresult_ctarqal.Count-1].skillspellnumber) &
									int.TryParse(static_3rd_stringparts[3], out theresult_ctarqal[theresult_ctarqal.Count-1].skillspelllevel)
									){
								}else{
									Debug.LogError("loading quickaction but one element can't be parsed to int: "+static_2nd_stringparts[i]);
									theresult_ctarqal[theresult_ctarqal.Count-1].skillspellnumber = 14;
									theresult_ctarqal[theresult_ctarqal.Count-1].skillspelllevel = 1;
									any_error = true;
								}
							} else {
								// With the wrong field count, the appended quickaction keeps its
								// defaults.
								Debug.LogError("not 4 elements like a quickaction should have: "+static_2nd_stringparts[i]);
								any_error = true;
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctarqal;
	}
	/// <summary>
	/// Returns 0 when the tag, value or number is missing. A wrong tag or missing value is only
	/// logged; any_error is set on a failed parse or when the counter is past the end.
	/// </summary>
	public int check_tag_and_read_int(string thetag, bool progress_file_tag_counter_twice = true){
		int resultintvalue = 0;
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					int helperint = 0;
					if(int.TryParse(static_stringparts[this.file_tag_counter+1], out helperint)){
						resultintvalue = helperint;
					}else{
						any_error = true;
						Debug.Log("could not parse to int '"+static_stringparts[this.file_tag_counter+1]);
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return resultintvalue;
	}
	/// <summary>
	/// Checks the tag at the cursor without consuming anything or logging; false when the tokens
	/// are exhausted.
	/// </summary>
	public bool is_next_tag_as_expected(string thetag){
		bool resultbool = false;
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				resultbool = true;
			}
		}
		return resultbool;
	}
	/// <summary>
	/// Reads one bool value. The value is upper-cased before comparison, so t, true and True give
	/// true and f, false and False give false; anything else returns false with an error log. A
	/// wrong tag or missing value is logged without setting any_error.
	/// </summary>
	public bool check_tag_and_read_bool(string thetag, bool progress_file_tag_counter_twice = true){
		bool resultboolvalue = false;
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (static_stringparts[this.file_tag_counter+1].ToUpper().Equals("T") ||
					     static_stringparts[this.file_tag_counter+1].ToUpper().Equals("t") ||
					    static_stringparts[this.file_tag_counter+1].ToUpper().Equals("TRUE")){
					    resultboolvalue = true;
					}else if (static_stringparts[this.file_tag_counter+1].ToUpper().Equals("F") ||
					          static_stringparts[this.file_tag_counter+1].ToUpper().Equals("f") ||
					          static_stringparts[this.file_tag_counter+1].ToUpper().Equals("FALSE")){
						resultboolvalue = false;
					}else{
						resultboolvalue = false;
						Debug.LogError("bool tag: "+thetag+" is not bool "+static_stringparts[this.file_tag_counter+1]);
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return resultboolvalue;
	}
	/// <summary>
	/// Same check as is_next_tag_as_expected: true only when the token at the cursor equals the
	/// tag, with no side effects.
	/// </summary>
	public bool test_for_tag(string thetag){
		bool resultbool = false;
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				resultbool = true;
			}
		}
		return resultbool;
	}
	/// <summary>
	/// Returns the raw value token; when the tag or value is missing the result is the string
	/// "invalid", and any_error is set only when the counter is past the end.
	/// </summary>
	public string check_tag_and_return_string(string thetag, bool progress_file_tag_counter_twice = true){
		string resultvalue = "invalid";
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					resultvalue = ""+static_stringparts[this.file_tag_counter+1];
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return resultvalue;
	}
	/// <summary>
	/// Reads a '|'-terminated string list; the last split part, which holds the terminator, is
	/// dropped, so "a|b|~" gives [a, b].
	/// </summary>
	public List<string> check_tag_and_read_stringlist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctarstl = new List<string> ();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('|');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							theresult_ctarstl.Add(""+static_2nd_stringparts[i]);
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctarstl;
	}
	/// <summary>
	/// Reverses append_xmldata_with_2dim_stringlist: rows split on '@', values on '#', dropping the
	/// trailing part at each level. A row shorter than two characters still adds an empty list, so
	/// row positions match the written data.
	/// </summary>
	public List<List<string>> check_tag_and_read_2dim_stringlist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctar2dstl = new List<List<string>>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('@');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							theresult_ctar2dstl.Add(new List<string>());
							if (static_2nd_stringparts[i].Length < 2) {
								continue;
							}
							static_3rd_stringparts = static_2nd_stringparts[i].Split('#');
							for (int i2=0;i2<static_3rd_stringparts.Length-1;i2++) {
								theresult_ctar2dstl[theresult_ctar2dstl.Count-1].Add(""+static_3rd_stringparts[i2]);
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctar2dstl;
	}
	/// <summary>
	/// Same row and column layout as the 2D string reader; unparseable values become 0 and flag
	/// any_error, so row lengths are kept.
	/// </summary>
	public List<List<int>> check_tag_and_read_2dim_intlist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctar2dil = new List<List<int>>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('@');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							theresult_ctar2dil.Add(new List<int>());
							if (static_2nd_stringparts[i].Length < 2) {
								continue;
							}
							static_3rd_stringparts = static_2nd_stringparts[i].Split('#');
							for (int i2=0;i2<static_3rd_stringparts.Length-1;i2++) {
								if (int.TryParse(static_3rd_stringparts[i2], out this.helperresult)){
									theresult_ctar2dil[theresult_ctar2dil.Count-1].Add(this.helperresult);
								} else {
									Debug.LogError("loading 2dim intlist from string but one element can't be parsed to int: "+static_3rd_stringparts[i2]);
									theresult_ctar2dil[theresult_ctar2dil.Count-1].Add(0);
									any_error = true;
								}
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctar2dil;
	}
	/// <summary>
	/// Reads a '|'-terminated int list in which bad elements become 0. A wrong tag consumes nothing
	/// here: the counter stays on that token and an empty list is returned.
	/// </summary>
	public List<int> check_tag_and_read_intlist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctaril = new List<int>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('|');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							if (int.TryParse(static_2nd_stringparts[i], out this.helperresult)){
								theresult_ctaril.Add(this.helperresult);
							} else {
								Debug.LogError("loading intlist from string but one element can't be parsed to int: "+static_2nd_stringparts[i]);
								theresult_ctaril.Add(0);
								any_error = true;
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]+", will skip it and return empty INT list");
				any_error = true;
				// Disable the advance below so the mismatched token can still be read by a
				// following call.
				progress_file_tag_counter_twice = false;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctaril;
	}
	/// <summary>
	/// Moves the cursor past every token that is not the wanted tag, logging each one. Returns true
	/// when the tokens ran out, false when the cursor now sits on the tag, which stays unconsumed
	/// for the next reader.
	/// </summary>
	public bool skip_tags_until_you_find(string tag_I_wait_for){
		bool foundit = false;
		bool run_out_of_tags = false;
		while (static_stringparts.Length > this.file_tag_counter && foundit == false) {
			if (static_stringparts[this.file_tag_counter].Equals(tag_I_wait_for)) {
				foundit = true;
			}else{
				Debug.LogWarning("not the right ("+tag_I_wait_for+") tag, instead has: "+static_stringparts[this.file_tag_counter]+", skipping it.");
				this.file_tag_counter += 1;
			}
		}
		if (static_stringparts.Length <= this.file_tag_counter) {
			Debug.LogError("no content space left for tag: "+tag_I_wait_for);
			run_out_of_tags = true;
		}
		return run_out_of_tags;
	}
	/// <summary>
	/// Reverses append_xmldata_by_3dim_boollist: blocks split on '@', rows on '#', values on '|',
	/// each level dropping its trailing part. Empty blocks or rows become empty lists.
	/// </summary>
	public List<List<List<bool>>> check_tag_and_read_3dim_boollist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_map_ctbl = new List<List<List<bool>>>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_3dim_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('@');
						for (int i0=0;i0<static_3dim_2nd_stringparts.Length-1;i0++) {
							theresult_map_ctbl.Add(new List<List<bool>>());
							// Reset for each block; it becomes true only when the block-wide scan
							// below finds a character outside the boolean format.
							bool therewasacorruptinitem = false;
							if (static_3dim_2nd_stringparts[i0].Length < 2) {
								continue;
							}
							if (therewasacorruptinitem == false) {
								static_3dim_3rd_stringparts = static_3dim_2nd_stringparts[i0].Split('#');
								for (int i1=0;i1<static_3dim_3rd_stringparts.Length-1;i1++) {
									theresult_map_ctbl[theresult_map_ctbl.Count-1].Add(new List<bool>());
									if (static_3dim_3rd_stringparts[i1].Length < 2) {
										continue;
									}
									static_3dim_4th_stringparts = static_3dim_3rd_stringparts[i1].Split('|');
									for (int i2=0;i2<static_3dim_4th_stringparts.Length-1;i2++) {
										if (static_3dim_4th_stringparts[i2].Equals ("t") ||
										    static_3dim_4th_stringparts[i2].Equals ("T") ||
										    static_3dim_4th_stringparts[i2].Equals ("TRUE")) {
											theresult_map_ctbl [theresult_map_ctbl.Count - 1] [theresult_map_ctbl [theresult_map_ctbl.Count - 1].Count - 1].Add (true);
										} else if (static_3dim_4th_stringparts[i2].Equals ("f") ||
										           static_3dim_4th_stringparts[i2].Equals ("F") ||
										           static_3dim_4th_stringparts[i2].Equals ("FALSE")) {
											theresult_map_ctbl [theresult_map_ctbl.Count - 1] [theresult_map_ctbl [theresult_map_ctbl.Count - 1].Count - 1].Add (false);
										} else {
											// An unrecognised value is stored as true, flags
											// any_error and triggers a scan of this block's raw
											// text.
											Debug.LogError ("loading boollist from string but in lot " + (theresult_map_ctbl.Count - 1) + " one element can't be parsed to bool: " + static_3dim_4th_stringparts [i2] + ".  running full integrity check for the map now.");
											theresult_map_ctbl [theresult_map_ctbl.Count - 1] [theresult_map_ctbl [theresult_map_ctbl.Count - 1].Count - 1].Add (true);
											any_error = true;
											string helperteststring = "";
											// Scans every character of the block except the last
											// two and accepts only T, t, F, f, '|' and '#'. For
											// "T|X|#" the scan reaches X and clears the block,
											// while a bad token made only of accepted characters,
											// such as "TT", keeps its stored true.
											for (int bletcount=0; bletcount<static_3dim_2nd_stringparts[i0].Length-2 && therewasacorruptinitem == false; bletcount++) {
												helperteststring = static_3dim_2nd_stringparts [i0] [bletcount] + "";
												if (helperteststring.Equals ("F") ||
												    helperteststring.Equals ("f") ||
												    helperteststring.Equals ("|") ||
												    helperteststring.Equals ("#") ||
												    helperteststring.Equals ("T") ||
												    helperteststring.Equals ("t")) {
													//everything fine
												} else {
													therewasacorruptinitem = true;
													Debug.LogError ("found corrupt map data in map "+(theresult_map_ctbl.Count-1)+" and have deleted visual map knowledge to be safe. data element was: "+helperteststring);
													// The whole block is replaced by an empty list,
													// discarding all its rows.
													theresult_map_ctbl [theresult_map_ctbl.Count - 1] = new List<List<bool>> ();
													//abort mission:
													i2 = 999999;
													i1 = 999999999;
													continue;
												}

											}
										}
									}
								}
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_map_ctbl;
	}
	/// <summary>
	/// Reads a '|'-terminated bool list that accepts t, T, TRUE, f, F and FALSE; anything else is
	/// stored as true and flags any_error.
	/// </summary>
	public List<bool> check_tag_and_read_boollist(string thetag, bool progress_file_tag_counter_twice = true){
		theresult_ctarbl = new List<bool>();
		if (static_stringparts.Length > this.file_tag_counter) {
			if (static_stringparts[this.file_tag_counter].Equals(thetag)) {
				if (static_stringparts.Length > this.file_tag_counter+1) {
					if (this.static_stringparts[this.file_tag_counter+1].Length < 2) {
						//nothing in it? just ignore it
					} else {
						static_2nd_stringparts = this.static_stringparts[this.file_tag_counter+1].Split('|');
						for (int i=0;i<static_2nd_stringparts.Length-1;i++) {
							if (static_2nd_stringparts[i].Equals ("t") ||
							    static_2nd_stringparts[i].Equals ("T") ||
							    static_2nd_stringparts[i].Equals ("TRUE")) {
								theresult_ctarbl.Add(true);
							} else if (static_2nd_stringparts[i].Equals ("f") ||
							           static_2nd_stringparts[i].Equals ("F") ||
							           static_2nd_stringparts[i].Equals ("FALSE")) {
								theresult_ctarbl.Add(false);
							}else {
								Debug.LogError("loading boollist from string but one element can't be parsed to bool: "+static_2nd_stringparts[i]);
								theresult_ctarbl.Add(true);
								any_error = true;
							}
						}
					}
				} else {
					Debug.LogError ("no content left after tag: "+thetag);
					any_error = true;
				}
			} else {
				Debug.LogError("no tag for "+thetag+", instead has: "+static_stringparts[this.file_tag_counter]);
				any_error = true;
			}
		} else {
			Debug.LogError("no content space for tag: "+thetag);
			this.file_tag_counter += 1;
			any_error = true;
		}
		if (progress_file_tag_counter_twice) {
			this.file_tag_counter += 1;
			this.file_tag_counter += 1;
		}
		return theresult_ctarbl;
	}
	
	
	/// <summary>
	/// Encodes one item as '#'-separated fields: 68 base fields in fixed order, then boosts,
	/// overwritten name, runes and other effects. An item with str_req 0 is written as the single
	/// word empty, dropping all its other data. Text fields must not contain '#', '|' or '*', and
	/// boost types no '-', since turn_string_to_itemdata splits on them without escaping.
	/// </summary>
	public void turn_itemdata_to_string_to_append(Itemclass theitem, StringBuilder result, bool log_it){
		if (theitem.str_req == 0) {
			result.Append("empty");
		} else {
			// This order defines the indexes turn_string_to_itemdata reads: item_class is 0,
			// item_ID 9, str_req 11 and speed_perkill 67, so both methods must change together.
			result.Append(""+theitem.item_class+"#"+theitem.condition+"#"+theitem.prefix+"#"+theitem.suffix+"#"+theitem.fullname+"#"+theitem.identified+"#"+theitem.unid_fulltext+"#"+theitem.curse+"#"+theitem.fulltext+"#"+theitem.item_ID+"#"+theitem.price+"#"+theitem.str_req+"#"+theitem.dex_req+"#"+theitem.str_plus+"#"+theitem.dex_plus+"#"+theitem.speed_plus+"#"+theitem.speed_malus+"#"+theitem.hp_boost+"#"+theitem.hp_regboost+"#"+theitem.sp_boost+"#"+theitem.sp_regboost+"#"+theitem.res_elec+"#"+theitem.res_fire+"#"+theitem.res_cold+"#"+theitem.res_magic+"#"+theitem.res_poison+"#"+theitem.res_drain+"#"+theitem.res_stone+"#"+theitem.res_crit+"#"+theitem.res_sleep+"#"+theitem.res_paral+"#"+theitem.res_dontuse1+"#"+theitem.res_dontuse2+"#"+theitem.AC_slice+"#"+theitem.AC_pierce+"#"+theitem.AC_bludg+"#"+theitem.evade_plus+"#"+theitem.dam_slice_min+"#"+theitem.dam_slice_max+"#"+theitem.dam_pierce_min+"#"+theitem.dam_pierce_max+"#"+theitem.dam_bludg_min+"#"+theitem.dam_bludg_max+"#"+theitem.dam_fire_min+"#"+theitem.dam_fire_max+"#"+theitem.dam_cold_min+"#"+theitem.dam_cold_max+"#"+theitem.dam_cold_slow+"#"+theitem.dam_elec_min+"#"+theitem.dam_elec_max+"#"+theitem.dam_magic_min+"#"+theitem.dam_magic_max+"#"+theitem.dam_poison_min+"#"+theitem.dam_poison_max+"#"+theitem.dam_drain_min+"#"+theitem.dam_drain_max+"#"+theitem.cut_chance+"#"+theitem.stun_chance+"#"+theitem.stone_chance+"#"+theitem.crit_chance+"#"+theitem.lifesteal_perc+"#"+theitem.undead_boost+"#"+theitem.basespeed+"#"+theitem.range+"#"+theitem.hit_boost+"#"+theitem.hp_perkill+"#"+theitem.sp_perkill+"#"+theitem.speed_perkill);
			if (log_it) {
				Debug.Log ("item string'd before boosts: " + theitem.item_class + "#" + theitem.condition + "#" + theitem.prefix + "#" + theitem.suffix + "#" + theitem.fullname + "#" + theitem.identified + "#" + theitem.unid_fulltext + "#" + theitem.curse + "#" + theitem.fulltext + "#" + theitem.item_ID + "#" + theitem.price + "#" + theitem.str_req + "#" + theitem.dex_req + "#" + theitem.str_plus + "#" + theitem.dex_plus + "#" + theitem.speed_plus + "#" + theitem.speed_malus + "#" + theitem.hp_boost + "#" + theitem.hp_regboost + "#" + theitem.sp_boost + "#" + theitem.sp_regboost + "#" + theitem.res_elec + "#" + theitem.res_fire + "#" + theitem.res_cold + "#" + theitem.res_magic + "#" + theitem.res_poison + "#" + theitem.res_drain + "#" + theitem.res_stone + "#" + theitem.res_crit + "#" + theitem.res_sleep + "#" + theitem.res_paral + "#" + theitem.res_dontuse1 + "#" + theitem.res_dontuse2 + "#" + theitem.AC_slice + "#" + theitem.AC_pierce + "#" + theitem.AC_bludg + "#" + theitem.evade_plus + "#" + theitem.dam_slice_min + "#" + theitem.dam_slice_max + "#" + theitem.dam_pierce_min + "#" + theitem.dam_pierce_max + "#" + theitem.dam_bludg_min + "#" + theitem.dam_bludg_max + "#" + theitem.dam_fire_min + "#" + theitem.dam_fire_max + "#" + theitem.dam_cold_min + "#" + theitem.dam_cold_max + "#" + theitem.dam_cold_slow + "#" + theitem.dam_elec_min + "#" + theitem.dam_elec_max + "#" + theitem.dam_magic_min + "#" + theitem.dam_magic_max + "#" + theitem.dam_poison_min + "#" + theitem.dam_poison_max + "#" + theitem.dam_drain_min + "#" + theitem.dam_drain_max + "#" + theitem.cut_chance + "#" + theitem.stun_chance + "#" + theitem.stone_chance + "#" + theitem.crit_chance + "#" + theitem.lifesteal_perc + "#" + theitem.undead_boost + "#" + theitem.basespeed + "#" + theitem.range + "#" + theitem.hit_boost + "#" + theitem.hp_perkill + "#" + theitem.sp_perkill + "#" + theitem.speed_perkill);
			}
			// Index 68: boosts as type-ID-impact joined by '*', or noboosts when there are none.
			result.Append("#");
			if (theitem.boosts.Count > 0) {
				for(int i=0; i<theitem.boosts.Count; i++){
					result.Append(""+theitem.boosts[i].boost_type +"-"+theitem.boosts[i].boost_ID +"-"+theitem.boosts[i].boost_impact);
					if (i < theitem.boosts.Count-1) {
						result.Append ("*");
					}
				}
			} else {
				result.Append("noboosts");
			}
			// Index 69 is the overwritten name; the runes follow at index 70.
			result.Append("#"+theitem.overwritten_name);
			result.Append("#");
			// A null runes list is written the same as an empty one, so it reads back as an empty
			// list.
			if (theitem.runes != null) {
				if (theitem.runes.Count > 0) {
					for (int i = 0; i < theitem.runes.Count; i++) {
						result.Append (""+ theitem.runes [i]);
						if (i < theitem.runes.Count - 1) {
							result.Append ("*");
						}
					}
				} else {
					result.Append ("norunes");
				}
			} else {
				Debug.LogWarning ("warning: item.runes was NULL not a list");
				result.Append ("norunes");
			}
			result.Append("#");
			// Index 71: other effects joined by '*', with noothereffects for a null or empty list.
			if (theitem.other_effects != null) {
				if (theitem.other_effects.Count > 0) {
					for (int i = 0; i < theitem.other_effects.Count; i++) {
						result.Append (""+ theitem.other_effects [i]);
						if (i < theitem.other_effects.Count - 1) {
							result.Append ("*");
						}
					}
				} else {
					result.Append ("noothereffects");
				}
			} else {
				Debug.LogWarning ("warning: item.other_Effects was NULL not a list");
				result.Append ("noothereffects");
			}

		}
	}
	/// <summary>
	/// Decodes the format of turn_itemdata_to_string_to_append into an existing item; "empty"
	/// leaves the item untouched. Fields 9 to 67 are checked as ints first, and nothing is assigned
	/// unless all pass. Parts after 67 are optional: missing ones leave boosts, runes and effects
	/// as empty lists and the name as an empty string.
	/// </summary>
	public void turn_string_to_itemdata(string thestring, Itemclass theitem){
		if (thestring.Equals("empty")) {
			//it is an empty itemclass, so nothing is left to init
		} else {
			static_item_stringparts = thestring.Split('#');
			// Starts true and turns false when any checked field fails to parse; fields are
			// assigned only while it stays true.
			bool oneintisnotvalid = true;
			// At least 68 parts are needed for the base fields; fewer logs an error and assigns
			// nothing.
			if (static_item_stringparts.Length > 67) {
				// Mathf.Min caps the check at index 67; indexes 0 to 8, which include the text
				// fields, are not checked here.
				for (int i=9;i<Mathf.Min(static_item_stringparts.Length, 68);i++) {
					int ablehintparse = 0;
					if (int.TryParse (static_item_stringparts [i], out ablehintparse)) {
						//everything fine
					} else {
						oneintisnotvalid = false;
						Debug.LogError("loading itemclass string from array but entry "+i+" is not INT parse-able: "+static_item_stringparts[i]+". full string: "+thestring);
					}
				}
				if (oneintisnotvalid) {
					theitem.item_class = static_item_stringparts[0];
					theitem.condition = static_item_stringparts[1];
					theitem.prefix = static_item_stringparts[2];
					theitem.suffix = static_item_stringparts[3];
					theitem.fullname = static_item_stringparts[4];
					theitem.identified = static_item_stringparts[5];
					theitem.unid_fulltext = static_item_stringparts[6];
					theitem.curse = int.Parse (static_item_stringparts [7]);
					theitem.fulltext = static_item_stringparts[8];
					theitem.item_ID = int.Parse (static_item_stringparts [9]);
					theitem.price = int.Parse (static_item_stringparts [10]);
					theitem.str_req = int.Parse (static_item_stringparts [11]);
					theitem.dex_req = int.Parse (static_item_stringparts [12]);
					theitem.str_plus = int.Parse (static_item_stringparts [13]);
					theitem.dex_plus = int.Parse (static_item_stringparts [14]);
					theitem.speed_plus = int.Parse (static_item_stringparts [15]);
					theitem.speed_malus = int.Parse (static_item_stringparts [16]);
					theitem.hp_boost = int.Parse (static_item_stringparts [17]);
					theitem.hp_regboost = int.Parse (static_item_stringparts [18]);
					theitem.sp_boost = int.Parse (static_item_stringparts [19]);
					theitem.sp_regboost = int.Parse (static_item_stringparts [20]);
					theitem.res_elec = int.Parse (static_item_stringparts [21]);
					theitem.res_fire = int.Parse (static_item_stringparts [22]);
					theitem.res_cold = int.Parse (static_item_stringparts [23]);
					theitem.res_magic = int.Parse (static_item_stringparts [24]);
					theitem.res_poison = int.Parse (static_item_stringparts [25]);
					theitem.res_drain = int.Parse (static_item_stringparts [26]);
					theitem.res_stone = int.Parse (static_item_stringparts [27]);
					theitem.res_crit = int.Parse (static_item_stringparts [28]);
					theitem.res_sleep = int.Parse (static_item_stringparts [29]);
					theitem.res_paral = int.Parse (static_item_stringparts [30]);
					theitem.res_dontuse1 = int.Parse (static_item_stringparts [31]);
					theitem.res_dontuse2 = int.Parse (static_item_stringparts [32]);
					theitem.AC_slice = int.Parse (static_item_stringparts [33]);
					theitem.AC_pierce = int.Parse (static_item_stringparts [34]);
					theitem.AC_bludg = int.Parse (static_item_stringparts [35]);
					theitem.evade_plus = int.Parse (static_item_stringparts [36]);
					theitem.dam_slice_min = int.Parse (static_item_stringparts [37]);
					theitem.dam_slice_max = int.Parse (static_item_stringparts [38]);
					theitem.dam_pierce_min = int.Parse (static_item_stringparts [39]);
					theitem.dam_pierce_max = int.Parse (static_item_stringparts [40]);
					theitem.dam_bludg_min = int.Parse (static_item_stringparts [41]);
					theitem.dam_bludg_max = int.Parse (static_item_stringparts [42]);
					theitem.dam_fire_min = int.Parse (static_item_stringparts [43]);
					theitem.dam_fire_max = int.Parse (static_item_stringparts [44]);
					theitem.dam_cold_min = int.Parse (static_item_stringparts [45]);
					theitem.dam_cold_max = int.Parse (static_item_stringparts [46]);
					theitem.dam_cold_slow = int.Parse (static_item_stringparts [47]);
					theitem.dam_elec_min = int.Parse (static_item_stringparts [48]);
					theitem.dam_elec_max = int.Parse (static_item_stringparts [49]);
					theitem.dam_magic_min = int.Parse (static_item_stringparts [50]);
					theitem.dam_magic_max = int.Parse (static_item_stringparts [51]);
					theitem.dam_poison_min = int.Parse (static_item_stringparts [52]);
					theitem.dam_poison_max = int.Parse (static_item_stringparts [53]);
					theitem.dam_drain_min = int.Parse (static_item_stringparts [54]);
					theitem.dam_drain_max = int.Parse (static_item_stringparts [55]);
					theitem.cut_chance = int.Parse (static_item_stringparts [56]);
					theitem.stun_chance = int.Parse (static_item_stringparts [57]);
					theitem.stone_chance = int.Parse (static_item_stringparts [58]);
					theitem.crit_chance = int.Parse (static_item_stringparts [59]);
					theitem.lifesteal_perc = int.Parse (static_item_stringparts [60]);
					theitem.undead_boost = int.Parse (static_item_stringparts [61]);
					theitem.basespeed = int.Parse (static_item_stringparts [62]);
					theitem.range = int.Parse (static_item_stringparts [63]);
					theitem.hit_boost = int.Parse (static_item_stringparts [64]);
					theitem.hp_perkill = int.Parse (static_item_stringparts [65]);
					theitem.sp_perkill = int.Parse (static_item_stringparts [66]);
					theitem.speed_perkill = int.Parse (static_item_stringparts [67]);
					// The optional collections are replaced before the tail is read, so boosts,
					// runes or effects already on this item object are discarded.
					theitem.boosts = new List<Itemclass.insignia_boosts> ();
					theitem.overwritten_name = "";
					theitem.runes = new List<string> ();
					theitem.other_effects = new List<string> ();
					if (static_item_stringparts.Length > 68) {
						if (!static_item_stringparts [68].Equals ("noboosts")) {
							// Each boost is type-ID-impact; an entry whose ID or impact is not an
							// int is skipped with a warning.
							static_3rditem_stringparts = static_item_stringparts [68].Split ('*');
							for (int i = 0; i < static_3rditem_stringparts.Length; i++) {
								static_4thitem_stringparts = static_3rditem_stringparts [i].Split ('-');
								int helperint = 0;
								int helperint2 = 0;
								// '&&' here stops at the first failure, unlike the single '&'
								// checks elsewhere.
								if (int.TryParse (static_4thitem_stringparts [1], out helperint) && int.TryParse (static_4thitem_stringparts [2], out helperint2)) {
									theitem.boosts.Add (new Itemclass.insignia_boosts (static_4thitem_stringparts [0], helperint, helperint2));
								} else {
									Debug.LogWarning ("unparseable boost detail in saved item: " + static_3rditem_stringparts [i]);
								}
							}
						}
					}
					if (static_item_stringparts.Length > 69) {
						theitem.overwritten_name = ""+ static_item_stringparts [69];
					}
					if (static_item_stringparts.Length > 70) {
						if (!static_item_stringparts [70].Equals ("norunes")) {
							static_3rditem_stringparts = static_item_stringparts [70].Split ('*');
							for (int i = 0; i < static_3rditem_stringparts.Length; i++) {
								theitem.runes.Add (""+ static_3rditem_stringparts [i]);
							}
						}
					}
					if (static_item_stringparts.Length > 71) {
						// Both noeffects and noothereffects mean an empty list.
						if (!static_item_stringparts [71].Equals ("noeffects") && !static_item_stringparts [71].Equals ("noothereffects")) {
							static_3rditem_stringparts = static_item_stringparts [71].Split ('*');
							for (int i = 0; i < static_3rditem_stringparts.Length; i++) {
								theitem.other_effects.Add (""+ static_3rditem_stringparts [i]);
							}
						}
					}
				}
			} else {
				oneintisnotvalid = false;
				Debug.LogError("loading itemclass string from array but array is not 68 entries long: "+thestring);
			}
		}
	}
	
	
	
	/// <summary>
	/// Renders a 2D int list into static_stringbuilder with separators only between items, not
	/// after them: [[1,2],[3]] with '#' and '$' gives "1#2$3". Callers read the text from
	/// static_stringbuilder afterwards.
	/// </summary>
	public void make_string_out_of_2dim_intlist(List<List<int>> intlist, char separator_inner, char separator_outer){
		static_stringbuilder = new StringBuilder("");
		int outercount = intlist.Count;
		for (int outer=0;outer<outercount;outer++) {
			int innercount = intlist[outer].Count;
			for (int inner=0;inner<innercount;inner++) {
				static_stringbuilder.Append(""+intlist[outer][inner]);
				if (inner < intlist [outer].Count - 1) {
					static_stringbuilder.Append (separator_inner);
				}
			}
			if (outer < intlist.Count - 1) {
				static_stringbuilder.Append (separator_outer);
			}
		}
	}
	/// <summary>
	/// Appends rows parsed from the format above into result, which the caller supplies. An empty
	/// part becomes an empty row, so "$5" gives [[],[5]], and an empty string gives one empty row
	/// rather than none.
	/// </summary>
	public void make_2dim_intlist_out_of_string(string thesourcestring, char separator_inner, char separator_outer, List<List<int>> result){
		static_2dim_stringparts = thesourcestring.Split(separator_outer);
		int outerlength = static_2dim_stringparts.Length;
		if (outerlength > 0) {
			for (int outer = 0; outer < outerlength; outer++) {
				string helperinner0 = static_2dim_stringparts [outer];
				result.Add (new List<int>());
				if (helperinner0.Length == 0) {
					continue;
				}
				safe2nd_2dim_stringparts = helperinner0.Split (separator_inner);
				int innerlength = safe2nd_2dim_stringparts.Length;
				for (int inner = 0; inner < innerlength; inner++) {
					string helperinner1 = safe2nd_2dim_stringparts [inner];
					// Empty values, such as from doubled separators, are skipped rather than
					// stored as 0.
					if (helperinner1.Length == 0) {
						continue;
					}
					int helperint = 0;
					if (int.TryParse (helperinner1, out helperint)) {
						result [result.Count - 1].Add (helperint);
					} else {
						Debug.LogError ("loading rdm dgn layer related 2dim intlist from string but one element can't be parsed to int: " + helperinner1);
						// Unparseable values become 0 so row lengths still match the written data;
						// any_error is not touched here.
						result [result.Count - 1].Add (0);
					}
				}
			}
		}
	}
	/// <summary>
	/// Parses x#y#intensity entries separated by the outer character and appends each to result;
	/// entries with a bad int are dropped with an error log. An empty string adds nothing, so an
	/// empty list round-trips.
	/// </summary>
	public void make_a_lightsource_list_out_of_string(string thesourcestring, char separator_inner, char separator_outer, List<LightsourceClass> result){
		static_item_stringparts = thesourcestring.Split(separator_outer);
		int outerlength = static_item_stringparts.Length;
		if (outerlength > 0) {
			for (int outer = 0; outer < outerlength; outer++) {
				string helperinner0 = static_item_stringparts [outer];
				if (helperinner0.Length == 0) {
					continue;
				}
				safe_2nd_stringparts = helperinner0.Split (separator_inner);
				int helperint0 = 0;
				int helperint1 = 0;
				int helperint2 = 0;
				// The single '&' runs all three TryParse calls before the combined result is
				// checked.
				if (int.TryParse (safe_2nd_stringparts [0], out helperint0) &
				   	int.TryParse (safe_2nd_stringparts [1], out helperint1) &
				   	int.TryParse (safe_2nd_stringparts [2], out helperint2)) {
					result.Add (new LightsourceClass(helperint0, helperint1, helperint2));
				} else {
					Debug.LogError ("loading rdm dgn lightsources but one element can't be parsed to int: " + helperinner0);
				}
			}
		}
	}
	/// <summary>
	/// Inverse of the parser above; with '#' and '$' two lights give "1#2#3$4#5#6", and an empty
	/// list gives an empty string.
	/// </summary>
	public string make_a_string_out_of_lightsource_list(List<LightsourceClass> lslist, char separator_inner, char separator_outer){
		string helpstring = "";
		int cs = lslist.Count;
		for (int i = 0; i < cs; i++) {
			string helpstring2 = ""+lslist[i].posx+separator_inner+lslist[i].posy+separator_inner+lslist[i].intensity;
			helpstring += helpstring2;
			if (i < lslist.Count-1) {
				helpstring += separator_outer;
			}
		}
		return helpstring;
	}
	
	
	
	/// <summary>
	/// Parses seven-field teleport entries in the writer's order: outgoing flag, button text, posx,
	/// posy, targetmap, targetx, targety. The flag is true only for T, t or TRUE, and entries with
	/// a bad int are dropped.
	/// </summary>
	public void make_a_teleportpoint_list_out_of_string(string thesourcestring, char separator_inner, char separator_outer, List<TeleportpointClass> result){
		static_item_stringparts = thesourcestring.Split(separator_outer);
		if (static_item_stringparts.Length > 0) {
			foreach (string s in static_item_stringparts) {
				if (s.Length == 0) {
					continue;
				}
				safe_2nd_stringparts = s.Split (separator_inner);
				bool helperbool0 = safe_2nd_stringparts [0].Equals ("T") || safe_2nd_stringparts [0].Equals ("t") || safe_2nd_stringparts [0].Equals ("TRUE");
				string helperstring1 = ""+safe_2nd_stringparts [1];
				int helperint2 = 0;
				int helperint3 = 0;
				int helperint4 = 0;
				int helperint5 = 0;
				int helperint6 = 0;
				if (
					int.TryParse (safe_2nd_stringparts [2], out helperint2) &
					int.TryParse (safe_2nd_stringparts [3], out helperint3) &
					int.TryParse (safe_2nd_stringparts [4], out helperint4) &
					int.TryParse (safe_2nd_stringparts [5], out helperint5) &
					int.TryParse (safe_2nd_stringparts [6], out helperint6)
					) {
					// String fields 5, 6 and 4 (targetx, targety, targetmap in the writer) are
					// passed after the text, so this argument order follows the constructor, not
					// the string.
					result.Add (new TeleportpointClass(helperint2, helperint3, helperbool0, helperstring1, helperint5, helperint6, helperint4));
				} else {
					Debug.LogError ("loading rdm dgn teleportpoint but one element can't be parsed to int: " + s);
				}
			}
		}
	}
	/// <summary>
	/// Button text is written raw, so it must contain neither separator nor the '!' that divides
	/// map sections.
	/// </summary>
	public string make_a_string_out_of_teleportpoint_list(List<TeleportpointClass> tplist, char separator_inner, char separator_outer){
		string helpstring = "";
		int cs = tplist.Count;
		for (int i = 0; i < cs; i++) {
			string helpstring1 = "T";
			if (tplist[i].outgoing == false) {
				helpstring1 = "F";
			}
			string helpstring2 = ""+helpstring1+separator_inner+tplist[i].buttontext+separator_inner+tplist[i].posx+separator_inner+tplist[i].posy+separator_inner+tplist[i].targetmap+separator_inner+tplist[i].targetx+separator_inner+tplist[i].targety;
			helpstring += helpstring2;
			if (i < tplist.Count-1) {
				helpstring += separator_outer;
			}
		}
		return helpstring;
	}
	
	
	/// <summary>
	/// Writes twenty fields per spawner in the order of the trailing notes; the parser below reads
	/// them back by the same indexes, with the group name at 8 and the tag at 19.
	/// </summary>
	public string make_a_string_out_of_monsterspawner_list(List<MonsterSpawnerClass> mslist, char separator_inner, char separator_outer){
		string helpstring = "";
		int cs = mslist.Count;
		for (int i = 0; i < cs; i++) {
			string helpstring01 = "T"; //bool spawner_active
			if (mslist[i].spawner_active == false) {
				helpstring01 = "F";
			}
			string helpstring02 = ""+helpstring01+separator_inner+ //bool spawner_active
				mslist[i].despawn_DAY_chance+separator_inner+ //int despawn_DAY_chance
				mslist[i].despawn_min_distance_party_to_mgroup+separator_inner+ //int despawn_min_distance_party_to_mgroup
				mslist[i].despawn_min_distance_party_to_spawn+separator_inner+ //int despawn_min_distance_party_to_spawn
				mslist[i].despawn_NIGHT_chance+separator_inner+ //int despawn_NIGHT_chance
				mslist[i].max_around_at_one_time_DAY+separator_inner+ //int max_around_at_one_time_DAY
				mslist[i].max_around_at_one_time_NIGHT+separator_inner+ //int max_around_at_one_time_NIGHT
				mslist[i].maxever_spawnedgroups+separator_inner+ //int maxever_spawnedgroups
				mslist[i].monstergroupname+separator_inner+ //string monstergroupname
				mslist[i].posx+separator_inner+ //int posx
				mslist[i].posy+separator_inner+ //int posy
				mslist[i].spawn_change_DAY+separator_inner+ //int spawn_change_DAY
				mslist[i].spawn_change_NIGHT+separator_inner+ //int spawn_change_NIGHT
				mslist[i].spawn_radius_DAY+separator_inner+ //int spawn_radius_DAY
				mslist[i].spawn_radius_NIGHT+separator_inner+ //int spawn_radius_NIGHT
				mslist[i].spawn_too_close_to_spawn_DAY+separator_inner+ //int spawn_too_close_to_spawn_DAY
				mslist[i].spawn_too_close_to_spawn_NIGHT+separator_inner+ //int spawn_too_close_to_spawn_NIGHT
				mslist[i].spawn_too_far_to_spawn_DAY+separator_inner+ //int spawn_too_far_to_spawn_DAY
				mslist[i].spawn_too_far_to_spawn_NIGHT+separator_inner+ //int spawn_too_far_to_spawn_NIGHT
				mslist[i].tag //string tag
				;
			helpstring += helpstring02;
			if (i < mslist.Count-1) {
				helpstring += separator_outer;
			}
		}
		return helpstring;
	}
	/// <summary>
	/// Parses twenty-field spawner entries: field 0 is the active flag, 8 and 19 are text, the rest
	/// ints, all parsed before checking. Entries with any bad int are dropped. Each value is passed
	/// to the constructor by its field index, since the argument order differs from the string
	/// order.
	/// </summary>
	public void make_a_monsterspawner_list_out_of_string(string thesourcestring, char separator_inner, char separator_outer, List<MonsterSpawnerClass> result){
		static_item_stringparts = thesourcestring.Split(separator_outer);
		if (static_item_stringparts.Length > 0) {
			foreach (string s in static_item_stringparts) {
				if (s.Length == 0) {
					continue;
				}
				safe_2nd_stringparts = s.Split (separator_inner);
				bool helperbool0 = safe_2nd_stringparts [0].Equals ("t") || safe_2nd_stringparts [0].Equals ("T") || safe_2nd_stringparts [0].Equals ("TRUE");
				int helperint2 = 0;
				int helperint3 = 0;
				int helperint4 = 0;
				int helperint5 = 0;
				int helperint6 = 0;
				int helperint7 = 0;
				int helperint8 = 0;
				string helperstring8 = safe_2nd_stringparts [8];
				int helperint9 = 0;
				int helperint10 = 0;
				int helperint11 = 0;
				int helperint12 = 0;
				int helperint13 = 0;
				int helperint14 = 0;
				int helperint15 = 0;
				int helperint16 = 0;
				int helperint17 = 0;
				int helperint18 = 0;
				string helperstring19 = safe_2nd_stringparts [19];
				
				
				if (
					int.TryParse (safe_2nd_stringparts [1], out helperint2) & //int despawn_DAY_chance
					int.TryParse (safe_2nd_stringparts [2], out helperint3) & //int despawn_min_distance_party_to_mgroup
					int.TryParse (safe_2nd_stringparts [3], out helperint4) & //int despawn_min_distance_party_to_spawn
					int.TryParse (safe_2nd_stringparts [4], out helperint5) & //int despawn_NIGHT_chance
					int.TryParse (safe_2nd_stringparts [5], out helperint6) & //int max_around_at_one_time_DAY
					int.TryParse (safe_2nd_stringparts [6], out helperint7) & //int max_around_at_one_time_NIGHT
					int.TryParse (safe_2nd_stringparts [7], out helperint8) & //int maxever_spawnedgroups
					int.TryParse (safe_2nd_stringparts [9], out helperint9) & //int posx
					int.TryParse (safe_2nd_stringparts [10], out helperint10) & //int posy
					int.TryParse (safe_2nd_stringparts [11], out helperint11) & //int spawn_change_DAY
					int.TryParse (safe_2nd_stringparts [12], out helperint12) & //int spawn_change_NIGHT
					int.TryParse (safe_2nd_stringparts [13], out helperint13) & //int spawn_radius_DAY
					int.TryParse (safe_2nd_stringparts [14], out helperint14) & //int spawn_radius_NIGHT
					int.TryParse (safe_2nd_stringparts [15], out helperint15) & //int spawn_too_close_to_spawn_DAY
					int.TryParse (safe_2nd_stringparts [16], out helperint16) & //int spawn_too_close_to_spawn_NIGHT
					int.TryParse (safe_2nd_stringparts [17], out helperint17) & //int spawn_too_far_to_spawn_DAY
					int.TryParse (safe_2nd_stringparts [18], out helperint18) //int spawn_too_far_to_spawn_NIGHT
					) {
					result.Add (new MonsterSpawnerClass(helperstring19, helperint9, helperint10, helperstring8, helperint2, helperint5, helperint4, helperint3, helperint6, helperint7, helperint8, helperint15, helperint16, helperint17, helperint18, helperint11, helperint13, helperint12, helperint14));
					// The active flag is not a constructor argument and is copied in after
					// construction.
					result[result.Count-1].spawner_active = helperbool0;
				} else {
					Debug.LogError ("loading rdm dgn teleportpoint but one element can't be parsed to int: " + s);
				}
			}
		}
	}
	
	/// <summary>
	/// Writes seven fields per tile danger: spregen_forbidden as T or F, applicable_resistance,
	/// hploss_absolute, hploss_permill, narrative, sploss_absolute, sploss_permill. The two text
	/// fields must not contain either separator or '!'.
	/// </summary>
	public string make_a_string_out_of_tiledanger_list(List<TiledangerClass> tdlist, char separator_inner, char separator_outer){
		string helpstring = "";
		int cs = tdlist.Count;
		for (int i = 0; i < cs; i++) {
			string helpstring01 = "T";
			if (tdlist[i].spregen_forbidden == false) {
				helpstring01 = "F";
			}
			string helpstring02 = ""+helpstring01+separator_inner+
				tdlist[i].applicable_resistance+separator_inner+
					tdlist[i].hploss_absolute+separator_inner+
					tdlist[i].hploss_permill+separator_inner+
					tdlist[i].narrative+separator_inner+
					tdlist[i].sploss_absolute+separator_inner+
					tdlist[i].sploss_permill;
			helpstring += helpstring02;
			if (i < tdlist.Count-1) {
				helpstring += separator_outer;
			}
		}
		return helpstring;
	}
	/// <summary>
	/// Reads the seven tile-danger fields by index: 0 is the flag, 1 and 4 are text, and the four
	/// ints are all parsed before checking. Entries with a bad int are dropped; the constructor
	/// takes the narrative first and the flag last.
	/// </summary>
	public void make_a_tiledanger_list_out_of_string(string thesourcestring, char separator_inner, char separator_outer, List<TiledangerClass> result){
		static_item_stringparts = thesourcestring.Split(separator_outer);
		if (static_item_stringparts.Length > 0) {
			foreach (string s in static_item_stringparts) {
				if (s.Length == 0) {
					continue;
				}
				safe_2nd_stringparts = s.Split (separator_inner);
				bool helperbool0 = safe_2nd_stringparts [0].Equals ("t") || safe_2nd_stringparts [0].Equals ("T") || safe_2nd_stringparts [0].Equals ("TRUE");
				string helperstring1 = safe_2nd_stringparts [1];
				int helperint2 = 0;
				int helperint3 = 0;
				string helperstring4 = safe_2nd_stringparts [4];
				int helperint5 = 0;
				int helperint6 = 0;
				if (
					int.TryParse (safe_2nd_stringparts [2], out helperint2) & //int hploss_absolute
					int.TryParse (safe_2nd_stringparts [3], out helperint3) & //int hploss_permill
					int.TryParse (safe_2nd_stringparts [5], out helperint5) & //int sploss_absolute
					int.TryParse (safe_2nd_stringparts [6], out helperint6) //int sploss_permill
					) {
					result.Add (new TiledangerClass(helperstring4, helperstring1, helperint2, helperint3, helperint5, helperint6, helperbool0));
				} else {
					Debug.LogError ("loading rdm dgn tiledanger but one element can't be parsed to int: " + s);
				}
			}
		}
	}

}
