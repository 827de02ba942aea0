// === CinematicsManager.cs ===

using SpriteTile;
using UnityEngine;
using UnityEngine.UI;

public partial class CinematicsManager : ManagersThatResizeStuff
{
    
	public partial class protagonist
	{
		/// <summary>
		/// Stores where the protagonist starts, which set and tile its picture uses, and its
		/// speech-bubble image and name.
		/// </summary>
		public protagonist(SpriteTile.Int2 starting_coords, SpriteTile.Int2 set_and_tile, int image_in_speaker_bubble, string name_in_speech)
		{
			start_pos = new SpriteTile.Int2(starting_coords.x, starting_coords.y);
			picture = new SpriteTile.Int2(set_and_tile.x, set_and_tile.y);
			// A separate Int2 from start_pos, so moving current_pos later leaves the starting
			// point unchanged.
			current_pos = new SpriteTile.Int2(starting_coords.x, starting_coords.y);
			speaker_image = image_in_speaker_bubble;
			// Concatenating with string.Empty turns a null name into an empty string.
			speaker_name = string.Empty + name_in_speech;
			
		}
	}
}
