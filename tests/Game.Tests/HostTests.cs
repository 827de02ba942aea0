using Host;
using Xunit;
using static Play;

// The host as a player uses it: typed text reaches the handler bound to its field (names, sliders: MenuTests); the
// printout holds only what is on screen.
public class HostTests
{
	/// <summary>
	/// Each Send is one keypress, so n of 0 sends nothing.
	/// </summary>
	static void send_times(GameScene s, string key, int n) { for (int i = 0; i < n; i++) s.Send(key); }

	[Fact]
	public void typing_a_name_into_carving_names_the_item_and_a_one_letter_name_is_refused()
	{
		GameScene s = new_game("host");
		send(s, "click WorldInput.enter_tilemap 94 100 150 true false", "");
		send_times(s, "up", 5);
		send_times(s, "left", 3);   // below Biltog (map 94, NPC 19), who carves names
		send(s, "t", "s", "click InventoryScreenHandler.invstash_click 1", "v");
		Assert.Equal("carve naming interface", key_state(s));
		Itemclass item = party(s).partyinvitems[0];
		int gold = party(s).partygold;
		// A one-letter name is refused: no gold is taken and the item keeps its empty name.
		send(s, "type ItemProposedNameEntryField X", "click InventoryScreenHandler.execute_item_naming");
		Assert.Equal(gold, party(s).partygold);
		Assert.Equal("", item.overwritten_name);
		send(s, "type ItemProposedNameEntryField Moon-fang", "click InventoryScreenHandler.execute_item_naming");
		// The stored name is upper-cased and the hyphen dropped: "Moon-fang" is kept as
		// "MOONFANG".
		Assert.Equal("MOONFANG", item.overwritten_name);
		Assert.True(party(s).partygold < gold);
	}

	[Fact]
	public void a_hidden_follow_on_label_is_not_printed()
	{
		GameScene s = new_game("host");
		send(s, "click WorldInput.enter_tilemap 69 162 85 true false", "", "up", "up");
		send_times(s, "right", 9);   // below Vidmuel (NPC 11 of Tartessos)
		Assert.Contains("[FollowonBtnTexts[1]] Lord Aldrich", s.Send("t"));
		send(s, "escape", "");
		send_times(s, "left", 16);   // below Prakhan (NPC 3), who offers one follow-on topic
		// The earlier talk filled slot 1. This NPC has only one topic, so slot 1 is hidden and its
		// old label must not reach the printout.
		string said = s.Send("t");
		Assert.Contains("[FollowonBtnTexts[0]] job", said);
		Assert.DoesNotContain("Lord Aldrich", said);
	}
}
