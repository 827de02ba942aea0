/*
 * Walks every NPC on every map, logs each follow-on tag (plus two seed tags) that none of that
 * NPC's topics defines, and each topic whose tag is in the unwanted list, then logs the error
 * total.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataValidator : MonoBehaviour {

	public GameObject DM;

	public void validate_all_datareferences()
	{
		int errors = 0;
		NPCclass npc= new NPCclass();
		List<string> tags = create_list ("hellonew", "hello");
		List<string> wanted_tag_missings = create_list ("hellownew");
		for (int i = 0; i < DM.GetComponent<NPCReferencer>().max_maps(); i++) 
		{
			// NPC ids start at 1 and include the maximum, so a maximum of 3 visits t = 1, 2, 3.
			for(int t=1;t<DM.GetComponent<NPCReferencer>().max_NPCid_in_map(i)+1;t++)
			{
				npc=DM.GetComponent<NPCReferencer>().give_NPC(i,t);
				// Rebuilt for each NPC so one NPC's tags never carry into the next.
				tags=create_list("hellonew", "hello");
				wanted_tag_missings=create_list ("hellownew");
				foreach(NPCclass.topic top in npc.topics)
				{
					foreach(string tag in top.flowon_topic_tags)
					{
						if(!tags.Contains (tag))
						{tags.Add (tag);}
					}
					if (wanted_tag_missings.Contains (top.topictag))
						{Debug.LogError("data validation finding: map "+i+", npc "+t+", topic followon '"+top.topictag+"' unwanted."); errors++;}
				}
				// Runs after all follow-on tags are gathered, so a topic still counts as defined
				// when it comes before the topic that references it.
				foreach(NPCclass.topic top in npc.topics)
				{
					if (tags.Contains(top.topictag))
						{tags.RemoveAt(tags.IndexOf(top.topictag));}
				}
				foreach(string tag in tags)
					{Debug.LogError("data validation finding: map "+i+", npc "+t+", required topic '"+tag+"' NOT GIVEN."); errors++;}
			}
		}
		Debug.Log ("DATA VALIDATION COMPLETE:  " +errors+" errors.");
	}

	private List<string> create_list(params string[] stringlist)
	{
		List<string> returnlist = new List<string> ();
		foreach (string s in stringlist) 
			{returnlist.Add(s);}
		return returnlist;
	}

}
