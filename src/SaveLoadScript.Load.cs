/*
 * Loads the party data for savegameslot from the XML file at the normal path, then the old path,
 * and falls back to PlayerPrefs when neither file exists. Each XML branch reads the data, toggles
 * its mask, then reassembles it with false passed in.
 */
using UnityEngine;
using System.Text;
using System.IO;

public partial class SaveLoadScript : XML_Parser 
{
	//savegames:

	//INTERFACE-ADAPTED-FUNCITON===========================================================================

	public void loadallpartydata()
	{
		clear_dimitem_save_flag_and_reset_to_savedarray (); 

		if (System.IO.File.Exists (give_normal_filepath_for_savegame (savegameslot)) == true) 
		{ 
			read_xml_savegame_data_from_file (savegameslot);
			toggle_mask_data ();
			reassemble_and_maybe_overwrite_savegameslot_from_xmldata (false);

		} else if (System.IO.File.Exists (give_old_filepath_for_savegame (savegameslot)) == true) 
		{ 
			read_xml_savegame_data_from_file (savegameslot);
			toggle_mask_data ();
			reassemble_and_maybe_overwrite_savegameslot_from_xmldata (false);

		} else

		{
			Debug.Log ("commencing game load from slot " + savegameslot + " from Playerprefs, because no XML file found");
			loadallpartydata_from_playerprefs ();
		}


		if(SceneMgr.GetComponent<SceneManagement>().ADMIN_save_loaded_game_as_outputfile_unscrambled == true)
		{//save the game once more as unscrambled info, as separate savegame, for editing purposes and conversions
			// Rereads the normal-path file into XMLData and toggles its mask again, so the text
			// written below is the toggled form.
			XMLData = new StringBuilder(System.IO.File.ReadAllText(give_normal_filepath_for_savegame (savegameslot) ));
			toggle_mask_data();
			// The copy goes to slot number plus 100, so slot 3 is written as slot 103 and the
			// loaded slot's file is left unchanged.
			System.IO.File.WriteAllText(give_normal_filepath_for_savegame(savegameslot+100), XMLData.ToString());
		Debug.LogWarning ("savegame "+(savegameslot+100)+" saved as unscrmbled infofile");}
	}
}
