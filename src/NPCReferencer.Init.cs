/*
 * Builds lists from argument values and exposes one entry point that sets up NPC data, then guild
 * data; Start and Update are empty, so nothing here starts setup automatically.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class NPCReferencer : MonoBehaviour
{
    /// <summary>
    /// Copies the arguments into a new list in their given order; with no arguments it returns an
    /// empty list.
    /// </summary>
    private List<string> create_list(params string[] stringlist)
    {
       List<string> returned_list = new List<string>();
       foreach (string substring in stringlist)
        {
            returned_list.Add(substring);
        }
        return returned_list;
    }

    private List<int> create_intlist(params int[] intlist)
    {
        List<int> returned_list = new List<int>();
        foreach (int subint in intlist)
        {
            returned_list.Add(subint);
        }
        return returned_list;
    }

    /// <summary>
    /// Runs NPC setup before guild setup.
    /// </summary>
    public void initiate_my_stuff()
    {
        initiate_NPC_data();
        initiate_guild_data();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
