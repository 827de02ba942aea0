/*
 * Writes a generated dungeon's tile grids into the SpriteTile level at the dungeon's start offset.
 * The public method sends five named layer grids to the private one. That method decodes each cell
 * into a set and tile number, places the tile, and assigns a trigger that depends on the layer.
 * Cells that are empty or fail decoding have their tile deleted.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

public class DgnBuilder : MonoBehaviour
{
	/// <summary>
	/// Inclusive bounds a decoded set or tile number must fall within to be placed.
	/// </summary>
	public int max_setid;
	public int min_setid;
	public int max_tileid;
	public int min_tileid;

  public void overwrite_Tile_from_dgn_data (created_rdm_mapClass dgn)
  {
		overwrite_one_layer_with_data (0, dgn.tiledata["layer0_tiledata"], dgn.start_x, dgn.start_y);
		overwrite_one_layer_with_data (1, dgn.tiledata["layer1_tiledata"], dgn.start_x, dgn.start_y);
		overwrite_one_layer_with_data (4, dgn.tiledata["layer4_tiledata"], dgn.start_x, dgn.start_y);
		overwrite_one_layer_with_data (6, dgn.tiledata["layer6_tiledata"], dgn.start_x, dgn.start_y);
		overwrite_one_layer_with_data (7, dgn.tiledata["layer7_tiledata"], dgn.start_x, dgn.start_y);
	}

  private void overwrite_one_layer_with_data (int layerid, List<List<int>> thedata, int start_x, int start_y)
  {
    // The outer list index is the x offset and the inner is y, so inner lists may differ in
    // length.
    int data_x_count = thedata.Count;
    for (int i = 0; i < data_x_count; i++)
		{
			int level_x = i + start_x;
      int data_y_count = thedata[i].Count;

      for (int j = 0; j < data_y_count; j++)
      {
        int level_y = j + start_y;
        var delete_this = true;

        var data_right_here = thedata[i][j];

        if (data_right_here > 1000000)
        {
          // Keeps the last three digits as the tile number; for 1002045 the tile is 45 and the set
          // is (1002045-1000000)/1000 = 2.
          int newtilenum = data_right_here - ((data_right_here / 1000) * 1000);
          int newsetnum = (data_right_here - 1000000) / 1000;
          // Out-of-range values are logged and then fall through to deletion.
          if (newsetnum < min_setid || newsetnum > max_setid || newtilenum < min_tileid || newtilenum > max_tileid)
          {
            Debug.LogError("invalid set/tile values in dgn assembly: " + newsetnum + "," + newtilenum + ". layerid " + layerid + ", real level coords " + level_x + "," + level_y + ", content: " + data_right_here);
          } else
          {
          delete_this = false; // can't delete if this is an active one

					Tile.SetTile(new Int2(level_x, level_y), layerid, newsetnum, newtilenum);
					switch (layerid)
		      {
		        case 4: 
							Tile.SetTrigger(new Int2(level_x, level_y), layerid, newtilenum+1);
							break;
		        case 5: 
							Tile.SetTrigger(new Int2(level_x, level_y), layerid, newtilenum-159);
							break;
		        case 6:
		          Tile.SetTrigger(new Int2(level_x, level_y), layerid, newtilenum-139);
		          break;
		        case 7:
		          // Tiles 100–107 map to triggers 1–8, tiles 120–126 to 101–107, any other tile to
		          // 1; e.g. 121 gives 102.
		          int thetrig = 1;
		          if (newtilenum > 99 && newtilenum < 108)
		          {
		            thetrig = newtilenum-99;
		          } else
		          if (newtilenum > 119 && newtilenum < 127)
		          {
		            thetrig = newtilenum-119+100;
		          }

		          Tile.SetTrigger(new Int2(level_x, level_y), layerid, thetrig);
		          break;
		        case 8:
		          break;
		        case 9:
		          break;
		        case 10:
		          break;
		      }
          }
        } else
        if (data_right_here != -1)
        {
          // Only -1 counts as silently empty; other values at or below 1000000 are logged, and
          // both cases are deleted below.
          Debug.LogWarning("un-empty but unparseable layerdata. layerid " + layerid + ", real level coords " + level_x + "," + level_y + ", content: " + data_right_here);
        }

        // Deleting clears any earlier tile so a cell without valid data is left empty.
        if (delete_this)
        {
		  		Tile.DeleteTile(new Int2 (level_x, level_y), layerid);
        } 
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
