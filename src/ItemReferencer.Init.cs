/*
 * Copies params arrays into new lists and exposes one public call that starts item-type data
 * setup; the Unity Start and Update hooks are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ItemReferencer : MonoBehaviour
{
    /// <summary>
    /// Copies the arguments in order into a new list, so calling it with no arguments returns an
    /// empty list.
    /// </summary>
    private List<string> create_list(params string[] stringlist) {
        List<string> ourlist = new List<string>();
        foreach (string str in stringlist) {
            ourlist.Add(str);
        }
        return ourlist;
    }
    private List<int> create_intlist(params int[] intlist) {
        List<int> ourlist = new List<int>();
        foreach (int i in intlist) {
            ourlist.Add(i);
        }
        return ourlist;
    }

    /// <summary>
    /// Only forwards to initiate_itemtype_data.
    /// </summary>
    public void initiate_my_stuff() {
        initiate_itemtype_data();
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
