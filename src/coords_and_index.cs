//a map position with an id: a door, chest or NPC next to the party, or a monument and its map
public class coords_and_index {

	public int x;
	public int y;
	public int id;

	/// <summary>
	/// Values are stored as given; position and id are not checked here.
	/// </summary>
	public coords_and_index(int posx, int posy, int theid) {
		x = posx;
		y = posy;
		id = theid;
	}
}
