//what one button of the multichoice panel does: type ("door", "chest", "NPC", "trigger"), action ("open", "talk", "use") and the index in the list of that type
public class multichoice_reactionClass {

	public string type;
	public string action;
	/// <summary>
	/// Position within the list of that type, so that list's order decides which entry is meant.
	/// </summary>
	public int index;

	public multichoice_reactionClass(string thetype, string theaction, int theindex) {
		type = thetype;
		action = theaction;
		index = theindex;
	}
}
