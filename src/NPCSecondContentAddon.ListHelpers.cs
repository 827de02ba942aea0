/*
 * Copies a params array of strings or ints into a new List in the given order; a call with no
 * arguments gives an empty list.
 */
using System.Collections.Generic;

public partial class NPCSecondContentAddon {
	private List<string> create_list(params string[] stringlist) {
		List<string> thelist = new List<string>();
		foreach (string str in stringlist) {
			thelist.Add(str);
		}
		return thelist;
	}

	private List<int> create_intlist(params int[] intlist) {
		List<int> thelist = new List<int>();
		foreach (int i in intlist) {
			thelist.Add(i);
		}
		return thelist;
	}
}
