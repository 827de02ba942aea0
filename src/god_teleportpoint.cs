//a place the god mode teleport can send the party to
public class god_teleportpoint {

	public int mapid;
	public int posx;
	public int posy;
	public string label;

	/// <summary>
	/// Stores the values as given, with no check against map bounds.
	/// </summary>
	public god_teleportpoint(int map_id, int pos_x, int pos_y, string thelabel) {
		mapid = map_id;
		posx = pos_x;
		posy = pos_y;
		label = thelabel;
	}
}
