//what happens when the party USEs a tile next to it: a lever (leverid = the map's trigger id) or a tile with an effect of its own
public class Usable_Tile_Specs {

	public string effect;
	public int leverid;
	public bool once_only;
	public bool needs_daily_reset;
	public string successtext;
	public string nosuccesstext;

	/// <summary>
	/// Values are stored as given, with no checks; either text may be null.
	/// </summary>
	public Usable_Tile_Specs(string the_effect, int lever_id, bool only_once, bool daily_reset, string text_success, string text_nosuccess) {
		effect = the_effect;
		leverid = lever_id;
		once_only = only_once;
		needs_daily_reset = daily_reset;
		successtext = text_success;
		nosuccesstext = text_nosuccess;
	}
}
