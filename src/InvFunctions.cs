/*
 * Sorts the shop, party inventory or stash item lists by up to two numeric criteria chosen in the
 * inventory screen's sort view, and keeps that view's tick marks in step with the choice. The
 * selection handlers set primary_sort, secondary_sort and sort_reversed, then refresh the ticks
 * through update_sort_selection. SortNow_clicked hands the chosen list to sort_by_the_two_things,
 * which scores each item with get_value_for_criteria and places it using index_to_put_in_by_value.
 * Results come out highest score first, runs of equal primary scores are reordered by the
 * secondary criterion, and the whole list is flipped when reversed. Intermediate values live in
 * fields shared by these calls rather than in locals.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvFunctions {
    public InventoryScreenHandler InvMgr;
    public GameObject DM;
    
    [HideInInspector]
    public Partyclass party;
    
    /// <summary>
    /// Chooses which list SortNow_clicked sorts: "shop", "loot", "inv" or "stash". Any other value
    /// sorts nothing.
    /// </summary>
    public string sort_target;
	/// <summary>
	/// Criterion numbers index both the tick lists and the switch in get_value_for_criteria. A
	/// value of -1 means none is selected.
	/// </summary>
	public int primary_sort;
	public int secondary_sort;
	public bool sort_reversed;

    int theprimaryvalue;
    int thesecondaryvalue;
    int criteriaresult;

    /// <summary>
    /// Kept parallel to the list built in sort_by_the_two_things, so entry k holds the scores of
    /// item k in descending primary order.
    /// </summary>
    List<int> primaryresult = new List<int>();
    List<int> secondaryresult = new List<int>();

    /// <summary>
    /// These hold indices, not values. biggest starts at 0, where the largest value sits in the
    /// descending list, and smallest starts at the last index.
    /// </summary>
    int biggest;
    int smallest;
    int checkindex;

	/// <summary>
	/// Picking a criterion that is already the secondary one clears the secondary slot, so one
	/// criterion never fills both slots.
	/// </summary>
	public void primary_sort_selected(int sorttype){
		if (secondary_sort==sorttype) {
			secondary_sort = -1;
		}
		primary_sort = sorttype;
		update_sort_selection();
	}
	
	public void secondary_sort_selected(int sorttype){
		if (primary_sort==sorttype) {
			primary_sort = -1;
		}
		secondary_sort = sorttype;
		update_sort_selection();
	}
	
	/// <summary>
	/// Tick i is shown only when criterion i is selected. The Sort Now button appears only once a
	/// primary criterion is set.
	/// </summary>
	public void update_sort_selection(){
		for (int i=0; i<InvMgr.SortPrimaryTick.Count;i++) {
			InvMgr.SortPrimaryTick[i].SetActive(primary_sort==i);
		}
		for (int i=0; i<InvMgr.SortSecondaryTick.Count;i++) {
			InvMgr.SortSecondaryTick[i].SetActive(secondary_sort==i);
		}
		InvMgr.SortReverseTick.SetActive(sort_reversed);
		
		InvMgr.SortNowBtn.SetActive(primary_sort>(-1));
	}
	
	/// <summary>
	/// Sorted lists replace the originals because sort_by_the_two_things empties the list it is
	/// given. The view is exited even for loot or an unknown target, where nothing is sorted.
	/// </summary>
	public void SortNow_clicked(){
		if (sort_target.Equals("shop")) {
			InvMgr.shopitems = sort_by_the_two_things(InvMgr.shopitems);
			InvMgr.do_the_advanced_sort_shop_procedures();
		}else if (sort_target.Equals("loot")) {
			Debug.LogWarning("loot not intended for advanced sort!");
		}else if (sort_target.Equals("inv")) {
			party.partyinvitems = sort_by_the_two_things(party.partyinvitems);
			InvMgr.do_the_advanced_sort_invstash_procedures();
		}else if (sort_target.Equals("stash")) {
			party.partystashitems = sort_by_the_two_things(party.partystashitems);
			InvMgr.do_the_advanced_sort_invstash_procedures();
		}
		InvMgr.exit_sorting_view();
	}

	/// <summary>
	/// Scores an item for one criterion. Items whose identified is null or not "YES", and criterion
	/// -1, keep the default score: 0 normally and 999999999 when reversed. After the descending
	/// sort and the final flip, this puts them at the end in both directions, as long as real
	/// scores lie between those bounds.
	/// </summary>
	int get_value_for_criteria(Itemclass theitem, int criteria){
		criteriaresult=0;
		if (sort_reversed) {
			criteriaresult=999999999;
		}
		
		if (theitem.identified==null) {
		}else if (criteria>-1 & theitem.identified.Equals("YES")) {
			switch (criteria) {
			case 0:
                criteriaresult = (theitem.dam_bludg_max + theitem.dam_bludg_min + theitem.dam_cold_max + theitem.dam_cold_min + theitem.dam_drain_max + theitem.dam_drain_min +
                theitem.dam_elec_max + theitem.dam_elec_min + theitem.dam_fire_max + theitem.dam_fire_min + theitem.dam_magic_max + theitem.dam_magic_min + theitem.dam_pierce_max + theitem.dam_pierce_min +
                theitem.dam_poison_max + theitem.dam_poison_min + theitem.dam_slice_max + theitem.dam_slice_min);
				break;
			case 1:
                criteriaresult = (theitem.dam_bludg_max + theitem.dam_bludg_min + theitem.dam_pierce_max + theitem.dam_pierce_min + theitem.dam_slice_max + theitem.dam_slice_min);
				break;
			case 2:
                criteriaresult = (theitem.dam_cold_max + theitem.dam_cold_min + theitem.dam_drain_max + theitem.dam_drain_min + theitem.dam_elec_max + theitem.dam_elec_min + theitem.dam_fire_max + theitem.dam_fire_min + theitem.dam_magic_max + theitem.dam_magic_min + theitem.dam_poison_max + theitem.dam_poison_min);
				break;
			case 3:
                criteriaresult = (theitem.dam_fire_max + theitem.dam_fire_min);
				break;
			case 4:
                criteriaresult = (theitem.dam_cold_max+theitem.dam_cold_min);
				break;
			case 5:
                criteriaresult = (theitem.dam_elec_max+theitem.dam_elec_min);
				break;
			case 6:
                criteriaresult = (theitem.dam_poison_max+theitem.dam_poison_min);
				break;
			case 7:
                criteriaresult = (theitem.dam_magic_max+theitem.dam_magic_min);
				break;
			case 8:
                criteriaresult = (theitem.dam_drain_max+theitem.dam_drain_min);
				break;
			case 9:
				criteriaresult = (theitem.undead_boost);
				break;
			case 10:
				criteriaresult = (theitem.str_plus+theitem.dex_plus);
				break;
			case 11:
                criteriaresult = (theitem.str_plus);
				break;
			case 12:
                criteriaresult = (theitem.dex_plus);
				break;
			case 13:
				criteriaresult = (theitem.str_req);
				break;
			case 14:
                criteriaresult = (theitem.dex_req);
				break;
			case 15:
                criteriaresult = (theitem.speed_plus);
				break;
			case 16:
                criteriaresult = (theitem.evade_plus);
				break;
			case 17:
                criteriaresult = (theitem.hit_boost);
				break;
			case 18:
				// Multiplying by 10000 makes the boost dominate. A boost of 3 with regen 25 scores
				// 30025 and outranks a boost of 2 with regen 9999, which scores 29999, provided
				// regen stays under 10000.
				criteriaresult = (theitem.hp_boost*10000 + theitem.hp_regboost);
				break;
			case 19:
				criteriaresult = (theitem.sp_boost*10000 + theitem.sp_regboost);
				break;
			case 20:
                criteriaresult = (theitem.AC_bludg + theitem.AC_pierce + theitem.AC_slice);
				break;
			case 21:
                criteriaresult = (theitem.res_cold + theitem.res_crit + theitem.res_drain + theitem.res_elec + theitem.res_fire + theitem.res_magic + theitem.res_paral + theitem.res_poison + theitem.res_sleep + theitem.res_stone);
				break;
			case 22:
                criteriaresult = (theitem.res_fire);
				break;
			case 23:
                criteriaresult = (theitem.res_cold);
				break;
			case 24:
                criteriaresult = (theitem.res_elec);
				break;
			case 25:
                criteriaresult = (theitem.res_poison);
				break;
			case 26:
                criteriaresult = (theitem.res_magic);
				break;
			case 27:
                criteriaresult = (theitem.res_drain);
				break;
			case 28:
                criteriaresult = (theitem.res_crit);
				break;
			case 29:
                criteriaresult = (theitem.res_paral);
				break;
			case 30:
				// A basespeed below 1 is scored as 10000.
				if (theitem.basespeed>=1) {
                    criteriaresult = (theitem.basespeed);
				}else{
					criteriaresult = 10000;
				}
				break;
			case 31:
                criteriaresult = (theitem.cut_chance);
				break;
			case 32:
                criteriaresult = (theitem.stun_chance);
				break;
			case 33:
				criteriaresult = (theitem.range);
				break;
			case 34:
                criteriaresult = (theitem.hp_perkill + theitem.sp_perkill + theitem.speed_perkill);
				break;
			case 35:
                criteriaresult = (theitem.crit_chance);
				break;
			case 36:
                criteriaresult = (theitem.lifesteal_perc);
				break;
			case 37:
                criteriaresult = (theitem.price);
				break;
            case 38:
                criteriaresult = (theitem.res_dontuse2);
				break;
			case 39:
				criteriaresult=0;
				// Scores 100 when overwritten_name is non-empty, otherwise 0.
				if (!theitem.overwritten_name.Equals(string.Empty)) {
					criteriaresult+=100;
				}
				break;
			default:
				break;
			}
		}
		return criteriaresult;
	}
	
	/// <summary>
	/// Returns a new list sorted by primary score, highest first, and empties inputlist along the
	/// way. Each step removes the item at index 0, and the i-- keeps i at 0. primaryresult and
	/// secondaryresult are rebuilt alongside so the later passes can read scores by position.
	/// </summary>
	List<Itemclass> sort_by_the_two_things(List<Itemclass> inputlist){
		primaryresult = new List<int>();
	    secondaryresult = new List<int>();

		List<Itemclass> resultinglist = new List<Itemclass>();

		for (int i=0; i<inputlist.Count; i++) {

			theprimaryvalue = get_value_for_criteria(inputlist[i], primary_sort);
			thesecondaryvalue = get_value_for_criteria(inputlist[i], secondary_sort);

			// A result of -1 means the score is no larger than the current last entry, so it is
			// appended. Otherwise the score is inserted before a smaller or equal entry.
			int otherindex = index_to_put_in_by_value(primaryresult, theprimaryvalue);

			if (otherindex==-1) {
				primaryresult.Add(theprimaryvalue);
				secondaryresult.Add(thesecondaryvalue);
				resultinglist.Add(inputlist[i]);
				inputlist.RemoveAt(i);
				i--;
			}else{
				primaryresult.Insert(otherindex,theprimaryvalue);
				secondaryresult.Insert(otherindex,thesecondaryvalue);
				resultinglist.Insert(otherindex,inputlist[i]);
				inputlist.RemoveAt(i);
				i--;
			}
		}

		//secondary sorting part
		if (secondary_sort>-1) {
			int i=0;
			int valuecomp;
			int howmuch = 0;
			int index = 0;
			// Walks runs of equal primary scores. For primary [5,5,5,2] with secondary [1,3,2,0],
			// the run at index 0 has howmuch 3 and is re-sorted to secondary [3,2,1]. It is
			// written back over positions 0 to 2 and i jumps to 3, while the lone 2 just advances
			// i.
			while (i<resultinglist.Count) {
				valuecomp = primaryresult[i];
				if (i+1<resultinglist.Count) {
					if (valuecomp==primaryresult[i+1]) {
						howmuch=2;
						index = i;

						List<int> secondarylist = new List<int>();
						List<Itemclass> intermediatelist = new List<Itemclass>();
						secondarylist.Add(secondaryresult[index]);
						intermediatelist.Add(resultinglist[index]);
						secondarylist.Add(secondaryresult[index+1]);
						intermediatelist.Add(resultinglist[index+1]);

						bool running=true;
						// Extends the run while the following entries share the primary score.
						// Equal scores are adjacent after the primary pass, so the first different
						// one ends the run.
						for (int j = 2; secondaryresult.Count>index+j & running; j++) {
							if (valuecomp==primaryresult[index+j]) {
								secondarylist.Add(secondaryresult[index+j]);
								intermediatelist.Add(resultinglist[index+j]);
								howmuch++;
							}else{
								running=false;
							}
						}
						List<int> putsecondaryback = new List<int>();
						List<Itemclass> putintermediateback = new List<Itemclass>();

						// Uses the same insertion approach as the primary pass, taking items from
						// the front of secondarylist and intermediatelist until both are empty.
						for (int j = 0; j < intermediatelist.Count; j++) {

							int otherindex = index_to_put_in_by_value(putsecondaryback, secondarylist[j]);

							if (otherindex==-1) {
								putsecondaryback.Add(secondarylist[j]);
								putintermediateback.Add(intermediatelist[j]);
								secondarylist.RemoveAt(j);
								intermediatelist.RemoveAt(j);
								j--;
							}else{
								putsecondaryback.Insert(otherindex,secondarylist[j]);
								putintermediateback.Insert(otherindex,intermediatelist[j]);
								secondarylist.RemoveAt(j);
								intermediatelist.RemoveAt(j);
								j--;
							}
						}
						// Writes the reordered run back in place. primaryresult needs no update
						// because every entry in the run has the same value.
						for (int j = 0; j < howmuch; j++) {
							resultinglist[j+index] = putintermediateback[j];
							secondaryresult[j+index] = putsecondaryback[j];
						}
						i+=howmuch;
					}else{
						i++;
					}
				}else{
					i++;
				}
			}
		}
		//end of secondary sorting part

		if (sort_reversed) {
			int count = resultinglist.Count;
			List<Itemclass> resultinglist2 = new List<Itemclass>();
			for (int i=count-1; i>-1; i--) {
				resultinglist2.Add(resultinglist[i]);
			}
			resultinglist = new List<Itemclass>();
			resultinglist = resultinglist2;
		}
		return resultinglist;
	}

    /// <summary>
    /// Returns where to insert thisvalue into a list kept in descending order, or -1 to append; an
    /// empty list gives 0. On [9,5,2], the value 1 is at or below 2, so it gets index 3, which
    /// becomes -1. The value 7 narrows the range to indices 0 and 1 and, since 9 &gt; 7, returns 1,
    /// giving [9,7,5,2]. The value 5 hits the equal middle entry and returns 1.
    /// </summary>
    int index_to_put_in_by_value(List<int> listsofar, int thisvalue){
        if (listsofar.Count == 0) {
            return 0;
        }
        biggest = 0;
        smallest = listsofar.Count - 1;

        bool ready = false;
        while (!ready) {
            if (thisvalue <= listsofar[smallest]) {
                checkindex = smallest + 1;
                ready = true;
            }else if (thisvalue >= listsofar[biggest]) {
                checkindex = biggest;
                ready = true;
            }else if( (smallest-biggest) > 1){
                checkindex = (biggest+smallest)/2;
                if (listsofar[checkindex] < thisvalue) {
                    smallest = checkindex;
                }else if (listsofar[checkindex] > thisvalue) {
                    biggest = checkindex;
                }else{
                    ready = true;
                }
            }else if(listsofar[biggest]>thisvalue){
                checkindex = smallest;
                ready = true;
            }else{
                checkindex = biggest;
                ready = true;
            }
        }
        // Only the first branch can push checkindex past the end. Turning it into -1 tells callers
        // to Add rather than Insert.
        if (listsofar.Count <= checkindex) {
            checkindex = -1;
        }
        return checkindex;
    }

	/// <summary>
	/// Resets both criteria and the direction, which also hides the Sort Now button.
	/// </summary>
	public void SortClear_clicked(){
		primary_sort=-1;
		secondary_sort=-1;
		sort_reversed = false;
		update_sort_selection();
	}
	
	/// <summary>
	/// Updates only the reverse tick and leaves the criterion ticks as they are.
	/// </summary>
	public void SortReverse_clicked(){
		sort_reversed = true;
		InvMgr.SortReverseTick.SetActive(true);
	}
	
	public void SortUnReverse_clicked(){
		sort_reversed = false;
		InvMgr.SortReverseTick.SetActive(false);
	}
}
