/*
 * Holds two kinds of rune recipe data. One is a fixed table of recipe names, types, prices,
 * level-2 XP costs and effect texts. It is built lazily into parallel lists the first time any
 * state_recipe_ getter is called. The other is a digit string, rseeder, which set_rune_seeds fills
 * with 100 encoded six-rune combinations and give_rune_recipe_strings decodes into rdata text
 * lines and rdatanum number lists. rseeder must hold a seed before any decoding call, and rune
 * lookups answer only for IDs listed in known_recipes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Runesclass {

	//SECTION DOES RUNE RECIPE STRING CREATION FROM 0 RUNE

	System.Text.StringBuilder temp_stringbuilder;

	/// <summary>
	/// give_runes_in_recipe checks this flag before decoding, and give_rune_recipe_strings parses
	/// only while it is false.
	/// </summary>
	public bool have_runes_been_read = false;

	/// <summary>
	/// These six recipe_ lists are parallel: the same index in each describes one recipe, because
	/// add_new_recipe appends to all of them together.
	/// </summary>
	List<string> recipe_names;
	List<int> recipe_type;
	List<int> recipe_basegoldprice;
	List<int> recipe_basexpforlevel2;
	List<List<string>> recipe_effects;
	List<string> recipe_effectsnarrative;
	/// <summary>
	/// Set to true just before initiate_rune_recipe_data runs, so the getters build the table at
	/// most once.
	/// </summary>
	public bool have_runes_been_defined = false;
	
	/// <summary>
	/// The decoded seed: rdata holds one display line per recipe and rdatanum holds its six rune
	/// numbers, both at the recipe ID's index.
	/// </summary>
	List<string> rdata;
	List<List<int>> rdatanum;
	public string rseeder = string.Empty;

	/// <summary>
	/// Recipe IDs the player knows. They index rdatanum, while check_recipe_for_rune_match returns
	/// a position in this list.
	/// </summary>
	public List<int> known_recipes = new List<int>();

	//SECTION HAVE RECIPE NAMES, PRICES AND EFFECT STRINGS 
	// THAT GAIN POWER AS RECIPIENT TRINKET GAINS IN LEVEL

	public Runesclass () {
	}

	/// <summary>
	/// Each state_recipe_ getter builds the table on first use, then returns the entry for
	/// recipeID. Past the end it logs an error and returns a default, which here is a placeholder
	/// text.
	/// </summary>
	public string state_recipe_effectsnarrative (int recipeID) {
		string returney = "\nUNDEFINED, TELL THE DEVELOPER\n";
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_effectsnarrative.Count > recipeID) {
			return recipe_effectsnarrative[recipeID];
		} else {
			Debug.LogError("unsupported recipe ID for effects narrative: "+recipeID);
			return returney;
		}
	}

	/// <summary>
	/// Past the end this returns a fresh empty list. In range it returns the stored list itself, so
	/// changes made to it persist.
	/// </summary>
	public List<string> state_recipe_effects (int recipeID) {
		List<string> returney = new List<string>();
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_effects.Count > recipeID) {
			return recipe_effects[recipeID];
		} else {
			Debug.LogError("unsupported recipe ID for effects list: "+recipeID);
			return returney;
		}
	}

	/// <summary>
	/// The level-2 base is doubled once for each level above 2. With base 2000, level 2 or lower
	/// gives 2000, level 3 gives 4000 and level 5 gives 16000. Unknown IDs give 2000.
	/// </summary>
	public int state_recipe_xp_to_reach_level (int recipeID, int level) {
		int returneyint = 2000;
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_basexpforlevel2.Count > recipeID) {
			int basexp = recipe_basexpforlevel2[recipeID];
			for (int i = 2; i < level; i++) {
				basexp *= 2;
			}
			returneyint = basexp;
		} else {
			Debug.LogError("unsupported recipe ID for xpneeded: "+recipeID);
		}
		return returneyint;
	}

	public int state_recipe_price (int recipeID) {
		int returneyint = 0;
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_basegoldprice.Count > recipeID) {
			return recipe_basegoldprice[recipeID];
		} else {
			Debug.LogError("unsupported recipe ID for price: "+recipeID);
			return returneyint;
		}
	}

	public int state_recipe_type (int recipeID) {
		int returney = 0;
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_type.Count > recipeID) {
			return recipe_type[recipeID];
		} else {
			Debug.LogError("unsupported recipe ID for type: "+recipeID);
			return returney;
		}
	}

	public string state_recipe_name (int recipeID){
		string returney = "undefined";
		if (!have_runes_been_defined) {
			have_runes_been_defined = true;
			initiate_rune_recipe_data();
		}
		if (recipe_names.Count > recipeID) {
			return recipe_names[recipeID];
		} else {
			Debug.LogError("unsupported recipe ID for names: "+recipeID);
			return returney;
		}
	}

	/// <summary>
	/// Builds rseeder in this order: one digit giving the filler length (10 minus a draw of 3 to 6,
	/// so 4 to 7), then that many minus one filler digits, then 100 records of twelve digits each
	/// followed by filler, then 10-minus-filler trailing digits.
	/// </summary>
	public void set_rune_seeds(){
		int divideyrand = Random.Range(3,7);
		int divideyrand_inverted = 10-divideyrand;
		temp_stringbuilder = new System.Text.StringBuilder (string.Empty + divideyrand_inverted);
		for (int i = 0; i < divideyrand_inverted-1; i++) {
			temp_stringbuilder.Append(string.Empty+Random.Range(1,10));
		}
		// A tuple whose text already appears anywhere in the string is redrawn. Decrementing
		// tryerr keeps the count of appended records at exactly 100.
		for (int tryerr = 0; tryerr < 100; tryerr++) {
		List<int> tuple = create_intlist (Random.Range(0,34), Random.Range(0,34), Random.Range(0,34), Random.Range(0,34), Random.Range(0,34), Random.Range(0,34));
		// Each rune from 0 to 33 is shifted by 10 plus three times the filler length, which keeps
		// it at two digits. With filler 5 the offset is 25, so rune 7 becomes "32".
		string saitonit = string.Empty+((tuple[0]+10+3*divideyrand_inverted))+((tuple[1]+10+3*divideyrand_inverted))+((tuple[2]+10+3*divideyrand_inverted))+((tuple[3]+10+3*divideyrand_inverted))+((tuple[4]+10+3*divideyrand_inverted))+((tuple[5]+10+3*divideyrand_inverted));
			if (temp_stringbuilder.ToString().Contains(saitonit)) {
				tryerr--;
				continue;
			}
		temp_stringbuilder.Append(saitonit);
			for (int i = 0; i < divideyrand_inverted; i++) {
				temp_stringbuilder.Append(string.Empty+Random.Range(1,10));
			}
		}
		// This tail is shorter than a full record, so the decoder's length check stops before
		// reaching it.
		for (int i = 0; i < divideyrand; i++) {
			temp_stringbuilder.Append(string.Empty+Random.Range(1,10));
		}
		rseeder = temp_stringbuilder.ToString();
	}

	/// <summary>
	/// Compares the chosen runes in order against each known recipe's runes and returns the
	/// known_recipes position of the last exact match, or -1. A length mismatch, including the
	/// empty list returned for an undecodable ID, logs an error and skips that recipe.
	/// </summary>
	public int check_recipe_for_rune_match(List<int> runeschosen){
	 	int returney = -1;
		List<int> recipe = new List<int>();
		for (int k = 0; k < known_recipes.Count; k++) {
			recipe = give_runes_in_recipe(known_recipes[k]);
			if (runeschosen.Count == recipe.Count) {
				bool itsnotit = false;
				for (int i = 0; i < recipe.Count; i++) {
					if (recipe[i] != runeschosen[i]) {
						itsnotit = true;
					}
				}
				if (!itsnotit) {
					returney = k;
				}
			} else {
				Debug.LogError("not valid recipe data, has length of "+runeschosen.Count+" while known_recipe checked has "+recipe.Count);
			}
		}
		return returney;
	}

	public List<int> give_list_of_known_recipeIDs(){
		return known_recipes;
	}

	/// <summary>
	/// Returns the six decoded runes for a known recipe ID. It returns an empty list if the ID is
	/// not in known_recipes or lies outside the decoded range.
	/// </summary>
	public List<int> give_runes_in_recipe(int recipeID){
		if (!known_recipes.Contains(recipeID)) {
			Debug.LogWarning("odd. recipe not known ...");
			return new List<int>();
		}
		if (!have_runes_been_read) {
			give_rune_recipe_strings();
		}
		if (rdatanum.Count > recipeID & recipeID > -1) {
			return rdatanum[recipeID];
		} else {
			Debug.LogError("unsupported recipe #" + recipeID + ", count is " + rdatanum.Count);
			return new List<int>();
		}
	}

	/// <summary>
	/// Reverses set_rune_seeds. The first digit gives both the count of leading characters to drop
	/// and the filler length. Each pass reads six two-digit pairs, subtracts 10 plus three times
	/// that digit, and drops 12 plus that digit characters. With digit 5, "32" decodes to rune 7.
	/// </summary>
	public List<string> give_rune_recipe_strings() {
		if (!have_runes_been_read) {
		rdata = new List<string>();
		rdatanum = new List<List<int>>();
		string tempo = string.Empty + rseeder;
		int cutter = 1;
			if (int.TryParse(string.Empty + tempo [0], out cutter)) {
				tempo = tempo.Remove (0, cutter);
				int tryroulette = 0;
				// Continues only while a full record plus its filler remains, and reads at most
				// 100 records.
				while (tempo.Length > 11 + cutter & tryroulette < 100) {
					tryroulette++;
					List<string> pares = new List<string> ();
					List<int> paren = new List<int> ();
					int paresint = 0;
					for (int i = 0; i < 6; i++) {
						pares.Add (string.Empty + tempo [i * 2] + tempo [i * 2 + 1]);
						if (int.TryParse (pares [i], out paresint)) {
							paren.Add (paresint - 10 - cutter * 3);
						}
					}
					// A pair that is not a number leaves fewer than six values. That record is
					// then logged and not added, which shifts every later recipe ID down by one.
					if (paren.Count == 6) {
						rdata.Add (string.Empty + paren [0] + " * " + paren [1] + " * " + paren [2] + " * " + paren [3] + " * " + paren [4] + " * " + paren [5]);
						rdatanum.Add (paren);
					} else {
						Debug.LogWarning ("rune text not transcribable: " + tempo [0] + tempo [1] + tempo [2] + tempo [3] + tempo [4] + tempo [5]
						+ tempo [6] + tempo [7] + tempo [8] + tempo [9] + tempo [10] + tempo [11]);
					}
					tempo = tempo.Remove (0, 12 + cutter);
				}
				Debug.Log("rune tracker at "+tryroulette+" and residual length of "+(tempo.Length));
			} else {
				Debug.LogError ("can't parse cutter counter: " + tempo [0]);
			}
		}
		return rdata;
	}

	/// <summary>
	/// Logs every decoded recipe line with its index.
	/// </summary>
	public void state_rune_recipes (){
		List<string> recipes = give_rune_recipe_strings();
		Debug.Log("starting recipe dump, count is "+recipes.Count);
		int i = 0;
		foreach (string para in recipes) {
			Debug.Log("recipe #"+i+": "+para);
			i++;
		}
	}

	/// <summary>
	/// Appends one recipe to all six parallel lists at once, so its ID is its position in the call
	/// order inside initiate_rune_recipe_data. The narrative gets a fixed suffix about trinket
	/// levels.
	/// </summary>
	void add_new_recipe(string thename, int thetype, int basegoldprice, int xptolevel2, string effectsnarrative, params string[] effectlist){
		recipe_names.Add(thename);
		recipe_type.Add(thetype);
		recipe_basegoldprice.Add(basegoldprice);
		recipe_basexpforlevel2.Add(xptolevel2);
		recipe_effectsnarrative.Add(effectsnarrative+"\n(TRINKET GAINS MORE LEVELS THROUGH EXPERIENCE, INCREASING EFFECTS)");
		recipe_effects.Add(create_list(effectlist));
	}

	/// <summary>
	/// Creates the parallel lists anew and fills them. Recipe 0 is the only one defined, and its
	/// effects list is empty.
	/// </summary>
	void initiate_rune_recipe_data(){
recipe_names   = new List<string>();
recipe_type    = new List<int>();
recipe_basegoldprice = new List<int>();
recipe_basexpforlevel2 = new List<int>();
recipe_effects = new List<List<string>>();
recipe_effectsnarrative = new List<string>();

add_new_recipe("KROM'S SCORN", 2, 500000, 2000, "STR+++, DEX-, HP++, SP----, EVASION---, 2H AXE++, 2H BLUNT++, RAGE++",
	new string[]{
	});
	}

	/// <summary>
	/// Copies the arguments, in order, into a new list.
	/// </summary>
	public List<int> create_intlist(params int[] intlist){
		List<int> inty = new List<int>();
		foreach (int combo in intlist) {
			inty.Add(combo);
		}
		return inty;
	}

	public List<string> create_list(params string[] stringlist){
		List<string> stringy = new List<string>();
		foreach (string combo in stringlist) {
			stringy.Add(combo);
		}
		return stringy;
	}
}
