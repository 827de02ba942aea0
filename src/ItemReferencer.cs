/*
 * Part of a Unity component that holds, hidden from the inspector, three tiers of integer rarity
 * data and a list of item types.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ItemReferencer : MonoBehaviour {

	[HideInInspector]
	public int cum_rarity_low, cum_rarity_med, cum_rarity_high;
	[HideInInspector]
	public List<int> rarities_low, rarities_mid, rarities_high;
	[HideInInspector]
	public List<Itemtypeclass> itemtypes = new List<Itemtypeclass> ();
}
