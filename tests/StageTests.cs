/*
 * Plays stages 2 to 8 of the Game scene by script: Stage starts one through Title's startStg and
 * the Load fade, Titled also checks the title sprite at 3 s and waits 6 s more, and each story
 * test mixes setBgCollider, ctrlGetItem, icon taps and footer arrows with Play.Talk until Clears
 * checks the clear. Stg reads the StgBaseEnd component on SceneManager, so listItem,
 * strItemNameForUse, bGameOver and the typer can be checked mid-play. Using an item means tapping
 * its icon, then the target; combining taps one icon twice to zoom, then the other icon, then
 * setItemGousei N. Further tests cover skip rights, hidden items in ItemGeted, the interstitial
 * and a stage number with no stage.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
	/// <summary>Title's startStg N, the 2 s fade, Load, Game.</summary>
	private static Play Stage(int iStg, params (string, string)[] prefs)
	{
		// Prefs are saved before Title starts, so NormalEndClear, ItemGeted or noadactive are seen
		// from the stage's start.
		Play p = new Play(prefs);
		p.Do("send SceneManager startStg " + iStg, "wait 2.1");
		return p;
	}

	/// <summary>The stage, its title sprite at 3 s, then 6 s more for its first talk.</summary>
	private static Play Titled(int iStg)
	{
		Play p = Stage(iStg);
		p.Do("wait 3");
		// The title sprite is numbered from zero: stage 3 shows stagetitle02.
		Assert.Equal("stagetitle0" + (iStg - 1), Play.Active("goStgTitle").GetComponent<UISprite>().spriteName);
		p.Do("wait 6");
		return p;
	}

	/// <summary>
	/// GetComponent with the base type finds the stage's own Stg2 to Stg8 component, and gives null
	/// where the Game scene has none.
	/// </summary>
	private static StgBaseEnd Stg { get { return Play.Manager<StgBaseEnd>(); } }

	private static void Clears(Play p, int iStg, string strWait)
	{
		// strWait lets the last talk's fade lead through Load to Result; every stage then expects
		// its own number in iClearStgNum and the same StageCreared string.
		string strOut = p.Do("wait " + strWait);
		Assert.Contains("[scene] Load\n[scene] Result", strOut.Replace("\r", ""));
		Assert.Equal(iStg, PPManager.instance.iClearStgNum);
		Assert.Equal("100000", PlayerPrefs.GetString("StageCreared"));
	}

	[Fact]
	public void Stg2TitleTalkRoomsCharactersItemsDoorAndClear()
	{
		using Play p = Stage(2);
		// IsType checks the exact type, Stg2 and not only its base.
		Assert.IsType<Stg2>(Stg);
		p.Do("wait 3");
		Assert.Equal("stagetitle01", Play.Active("goStgTitle").GetComponent<UISprite>().spriteName);
		// Ten seconds after the stage opens, row 1 is printed and the title sprite is gone.
		Assert.Contains("[talk] stg2 row 1\n", p.Do("wait 7").Replace("\r", ""));
		Assert.Null(Play.Active("goStgTitle"));
		Assert.Contains("[talk] stg2 row 21", p.Talk());
		// the pen from the shoe box, used on the chalk box: the key, then the door of room 4
		p.Do("send SceneManager setBgCollider getabako", "send SceneManager ctrlGetItem item1");
		Assert.NotNull(Play.Active("ZmItem_item1(Clone)"));
		Assert.Contains("stg2 row 145", Play.Active("uilFullLabel").GetComponent<UILabel>().text);
		// The item zoom's close button comes first, then closeBgZoom for the shoe-box zoom;
		// tapping item1's icon then selects it for use.
		p.Do("tap goZmItemBgBatu", "send SceneManager closeBgZoom", "send SceneManager setBgCollider kokuban", "tap item1icon(Clone)");
		Assert.Equal("item1", Stg.strItemNameForUse);
		// Tapping tyoukuafureru twice with item1 selected uses it up; a third tap after the next
		// talk gives row 157 and item2.
		p.Do("send SceneManager setBgCollider tyoukuafureru", "send SceneManager setBgCollider tyoukuafureru");
		p.Talk();
		Assert.DoesNotContain("item1", Stg.listItem);
		p.Do("wait 2.5");
		p.Talk();
		p.Do("send SceneManager setBgCollider tyoukuafureru", "wait 1");
		Assert.Contains("stg2 row 157", p.Talk());
		p.Do("send SceneManager ctrlGetItem item2", "tap goZmItemBgBatu", "send SceneManager closeBgZoom");
		// Four left arrows from the first room reach room 4.
		for (int i = 0; i < 4; i++) p.Do("tap goFooterLeft", "wait 0.5");
		Assert.Equal("spot04", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Do("tap item2icon(Clone)", "send SceneManager setBgCollider bg04tobira", "wait 2.5");
		Assert.Contains("stg2 row 165", p.Talk());
		// The first door tap with item2 gives a talk; a second tap opens the door with hikido, and
		// setGoToRoom brings the footer back within 1.6 s.
		Assert.Contains("[sound] play hikido", p.Do("send SceneManager setBgCollider bg04tobira", "wait 2.5"));
		p.Do("send SceneManager setGoToRoom", "wait 1.6");
		Assert.NotNull(Play.Active("goFooterParrent"));
		// the locked door of room 1, then the four classmates in their order, the book and the gathering
		for (int i = 0; i < 3; i++) p.Do("tap goFooterLeft", "wait 0.5");
		// Three left arrows lead to room 1, whose locked door starts a talk.
		p.Do("send SceneManager setBgCollider bg01tobira", "wait 1.5");
		p.Talk();
		foreach (string strMove in new[] { "goFooterRight goFooterRight", "goFooterLeft goFooterLeft", "goFooterLeft goFooterLeft", "goFooterRight" })
		{
			// Each string lists the arrows to the next classmate, whose full-body tap starts that
			// classmate's talk.
			foreach (string strBtn in strMove.Split(' ')) p.Do("tap " + strBtn, "wait 0.5");
			p.Do("tap goFullBody");
			p.Talk();
		}
		p.Do("send SceneManager setBgCollider book2");
		p.Talk();
		p.Do("tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 0.5");
		Assert.NotNull(Play.Active("charasyuugou"));
		p.Do("send SceneManager setBgCollider charasyuugou");
		// The gathering's talk ends on row 174, then cancel and hitokage play in that order; 2.5 s
		// later the last talk runs to row 186.
		Assert.Contains("stg2 row 174\n[sound] play cancel\n[sound] play hitokage", p.Talk().Replace("\r", ""));
		p.Do("wait 2.5");
		Assert.Contains("stg2 row 186", p.Talk());
		Clears(p, 2, "3");
	}

	[Fact]
	public void Stg3ClassmatesSuitcaseItemsCombinedSawAndClear()
	{
		using Play p = Titled(3);
		// Stage 3 opens in room 2.
		Assert.Equal("spot02", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		Assert.Contains("stg3 row 25", p.Talk());
		// a common talk is one line: the scribble's does not run on into the stage's rows
		string strScribble = p.Do("send SceneManager setBgCollider rakugaki") + p.Talk();
		Assert.Contains("common row 33", strScribble);
		Assert.DoesNotContain("stg3 row 34", strScribble);
		foreach (string strMove in new[] { "goFooterLeft", "goFooterRight goFooterRight", "goFooterRight" })
		{
			foreach (string strBtn in strMove.Split(' ')) p.Do("tap " + strBtn, "wait 0.5");
			p.Do("tap goFullBody");
			p.Talk();
		}
		// the suitcase: its question, "no", then item4
		p.Do("send SceneManager setBgCollider suitcase");
		// The suitcase talk stops at its question; noSuitCaseGimmick answers it and leads to
		// item4's zoom.
		Assert.Contains("stg3 row 111", p.Talk());
		Assert.NotNull(Play.Active("question"));
		p.Do("send SceneManager noSuitCaseGimmick");
		Assert.Contains("stg3 row 142", p.Talk());
		Assert.NotNull(Play.Active("ZmItem_item4(Clone)"));
		Assert.Equal("stg3 row 177", Play.Active("uilFullLabel").GetComponent<UILabel>().text);
		// item4 onto item1 gives item3; item1 is used up
		p.Do("tap goZmItemBgBatu", "send SceneManager ctrlGetItem item1", "tap goZmItemBgBatu");
		// Tapping item1 twice opens its zoom, tapping item4 picks the other half, and
		// setItemGousei 1 combines them; the number is the zoomed item's, as 9 and 10 are in stage
		// 4.
		p.Do("tap item1icon(Clone)", "tap item1icon(Clone)", "tap item4icon(Clone)", "send SceneManager setItemGousei 1");
		// The list keeps item4 first and ends with item3; item1 is gone.
		Assert.Equal(new[] { "item4", "item3" }, Stg.listItem.ToArray());
		Assert.NotNull(Play.Active("ZmItem_item3(Clone)"));
		// the saw, its talk, then Reika in room 2 takes it
		p.Do("wait 2", "tap goZmItemBgBatu", "send SceneManager setBgCollider nokogiri", "tap goZmItemBgBatu");
		Assert.Contains("stg3 row 184", p.Talk());
		p.Do("tap goFooterLeft", "wait 0.5", "tap goFooterLeft", "wait 0.5");
		Assert.NotNull(Play.Active("reika"));
		p.Do("tap item6icon(Clone)", "send SceneManager setBgCollider reika");
		string strOut = p.Talk();
		// nokogiri plays during reika's talk, and 3.5 s later the last talk reaches row 215.
		Assert.Contains("[sound] play nokogiri", strOut);
		Assert.Contains("stg3 row 197", strOut);
		p.Do("wait 3.5");
		Assert.Contains("stg3 row 215", p.Talk());
		Clears(p, 3, "3");
	}

	[Fact]
	public void Stg4UpstairsReikaCricketItemsCombinedDrainDoorAndClear()
	{
		using Play p = Titled(4);
		Assert.Contains("stg4 row 21", p.Talk());
		// the first talk's end takes the class upstairs
		p.Do("wait 3");
		// Three seconds after row 21 ends the first talk, the room is spot08.
		Assert.Equal("spot08", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		Assert.Contains("stg4 row 34", p.Talk());
		p.Do("send SceneManager setBgCollider todana", "tap goFullBody");
		Assert.Contains("stg4 row 49", p.Talk());
		// the driver in the shelf's zoom, then Reika on the shelf (its still's tap): the shelf falls and gives item9
		p.Do("send SceneManager ctrlGetItem item8", "wait 2", "tap goZmItemBgBatu");
		Assert.Contains("stg4 row 126", p.Talk());
		p.Do("send SceneManager setEventTap tana 130");
		// the shelf falls (talk 139 after 2 s), is pushed over (talk 152 after 2 s more), and item9 comes out
		string strFall = p.TalkUntil("stg4 row 161");
		Assert.Contains("stg4 row 151", strFall);
		Assert.NotNull(Play.Active("ZmItem_item9(Clone)"));
		p.Do("wait 2", "tap goZmItemBgBatu");
		p.Talk();
		p.Do("send SceneManager closeBgZoom");
		// the cricket in the sink jumps out once item9 is held
		p.Do("send SceneManager setBgCollider nagasidai");
		// kamadouma shows in the sink's zoom; startKamadoumaTobi and 0.6 s start its talk, then
		// 3.5 s pass before combining.
		Assert.NotNull(Play.Active("kamadouma"));
		p.Do("send SceneManager startKamadoumaTobi", "wait 0.6");
		p.Talk();
		p.Do("wait 3.5");
		// the driver held onto item9 cracks it: item10; item12 held onto item10 gives item13, which opens the drain: item14
		p.Do("tap item9icon(Clone)", "tap item9icon(Clone)", "tap item8icon(Clone)", "send SceneManager setItemGousei 9");
		p.Talk();
		Assert.NotNull(Play.Active("ZmItem_item10(Clone)"));
		p.Do("tap goZmItemBgBatu", "send SceneManager ctrlGetItem item12", "tap goZmItemBgBatu");
		p.Do("tap item10icon(Clone)", "tap item10icon(Clone)", "tap item12icon(Clone)", "send SceneManager setItemGousei 10");
		// item8, item9, item10 and item12 are all gone: only item13 is held.
		Assert.Equal(new[] { "item13" }, Stg.listItem.ToArray());
		// item13 is selected inside the sink's zoom and used on haisuikoufuta, giving item14.
		p.Do("wait 2", "tap goZmItemBgBatu", "send SceneManager setBgCollider nagasidai", "tap item13icon(Clone)", "send SceneManager setBgCollider haisuikoufuta");
		Assert.Contains("stg4 row 215", p.Talk());
		Assert.NotNull(Play.Active("ZmItem_item14(Clone)"));
		p.Do("tap goZmItemBgBatu", "send SceneManager closeBgZoom", "tap goFooterRight", "wait 0.5");
		Assert.Equal("spot09", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		// One right arrow leads to room 9; item14 on its door gives a talk, hitokage within 4.1 s,
		// then the last talk to row 250.
		p.Do("tap item14icon(Clone)", "send SceneManager setBgCollider bg9tobira", "wait 2.1");
		Assert.Contains("stg4 row 231", p.Talk());
		Assert.Contains("[sound] play hitokage", p.Do("wait 4.1"));
		Assert.Contains("stg4 row 250", p.Talk());
		Clears(p, 4, "3");
	}

	[Fact]
	public void Stg5RoomReikaBooksShelvedGhostCharmAndClear()
	{
		using Play p = Titled(5);
		// Stage 5 opens in room 9.
		Assert.Equal("spot09", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Talk();
		// into room 9, downstairs to Reika in room 5
		p.Do("send SceneManager setBgCollider bg9tobira", "wait 2.1", "send SceneManager setGoToRoom", "wait 2.6");
		Assert.Contains("stg5 row 21", p.Talk());
		// setGoToIkkai takes 1.6 s; three right arrows then reach room 5, where reika's talk runs
		// to row 75.
		p.Do("send SceneManager setGoToIkkai", "wait 1.6");
		for (int i = 0; i < 3; i++) p.Do("tap goFooterRight", "wait 0.5");
		Assert.Equal("spot05", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Do("tap goFullBody");
		Assert.Contains("stg5 row 75", p.Talk());
		// the three books, shelved in their gaps in the library
		p.Do("send SceneManager setBgCollider book2", "tap goZmItemBgBatu", "send SceneManager setBgCollider todanabook", "tap goZmItemBgBatu");
		p.Do("send SceneManager setGoToNikai", "wait 1.6");
		for (int i = 0; i < 3; i++) p.Do("tap goFooterRight", "wait 0.5");
		Assert.Equal("spot11", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Do("send SceneManager setBgCollider hondana");
		Assert.Contains("stg5 row 146", p.Talk());
		p.Do("send SceneManager setBgCollider bookSecond", "tap goZmItemBgBatu", "send SceneManager setBgCollider tosyocard", "tap goZmItemBgBatu");
		// Items are listed in the order picked up.
		Assert.Equal(new[] { "item17", "item18", "item15", "item16" }, Stg.listItem.ToArray());
		// the library card is no book, and a gap that holds a book takes no other
		foreach (string strItem in new[] { "item16", "item17", "item15" })
			p.Do("tap " + strItem + "icon(Clone)", "send SceneManager setBgCollider hondanasukima1");
		Assert.Equal(new[] { "item18", "item15", "item16" }, Stg.listItem.ToArray());
		Assert.Equal(new[] { "item17", "0", "0" }, Play.Manager<Stg5>().hondanaListItem.ToArray());
		foreach (var (strItem, iGap) in new[] { ("item18", 3), ("item15", 2) })
			p.Do("tap " + strItem + "icon(Clone)", "send SceneManager setBgCollider hondanasukima" + iGap);
		Assert.Equal(new[] { "item16" }, Stg.listItem.ToArray());
		p.Do("wait 8.1");
		Assert.Contains("stg5 row 157", p.Talk());
		// closing the shelf brings the ghost; its torn charm gives item19, and closing that the end
		p.Do("send SceneManager closeBgZoom", "wait 2.1");
		Assert.Contains("stg5 row 173", p.Talk());
		p.Do("send SceneManager setBgCollider yaburetaofuda");
		p.Talk();
		Assert.NotNull(Play.Active("ZmItem_item19(Clone)"));
		p.Do("tap goZmItemBgBatu");
		Assert.Contains("stg5 row 211", p.Talk());
		Clears(p, 5, "3");
	}

	[Fact]
	public void Stg6MirrorScaresHandChoiceAndTheLastScareToClear()
	{
		using Play p = Titled(6);
		p.Talk();
		// Stage 6 begins with item19 held.
		Assert.Contains("item19", Stg.listItem);
		// the mirror's scare costs courage, then its talk
		p.Do("send SceneManager setBgCollider kagami", "send SceneManager setKagamiEvent");
		Assert.Contains("stg6 row 167", p.Talk());
		// The scare arrives as talks spaced by 3.6, 4.6 and 3.3 s; after the last wait the gauge
		// reads 0.8 to three decimals.
		p.Do("wait 3.6");
		Assert.Contains("stg6 row 172", p.Talk());
		p.Do("wait 4.6");
		Assert.Contains("stg6 row 173", p.Talk());
		p.Do("wait 3.3");
		Assert.Equal(0.8f, Play.Active("goEXP").GetComponent<UISprite>().fillAmount, 3);
		Assert.Contains("stg6 row 184", p.Talk());
		// Kirisima's hand in room 3: "yes", and the hand's scare
		p.Do("tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 2");
		Assert.Contains("stg6 row 188", p.Talk());
		Assert.NotNull(Play.Active("event_kirisimahand(Clone)"));
		// choiceYesKirisimaHand answers yes; 1.6 s later row 205, and 3.3 s after that the gauge
		// reads 0.3, the hand's scare having lowered it again.
		p.Do("send SceneManager choiceYesKirisimaHand");
		Assert.Contains("stg6 row 204", p.Talk());
		p.Do("wait 1.6");
		Assert.Contains("stg6 row 205", p.Talk());
		p.Do("wait 3.3");
		Assert.Equal(0.3f, Play.Active("goEXP").GetComponent<UISprite>().fillAmount, 3);
		// 3.6 s later the stage is in room 7 for the talk to row 239.
		p.Do("wait 3.6");
		Assert.Equal("spot07", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		Assert.Contains("stg6 row 239", p.Talk());
		// upstairs, room 9: the last scare and the clear
		p.Do("send SceneManager setGoToNikai", "wait 1.6", "tap goFooterRight", "wait 2");
		Assert.Contains("stg6 row 265", p.Talk());
		// The last scare's talk runs to row 265; 1.1 s later the closing talk reaches row 267.
		p.Do("wait 1.1");
		Assert.Contains("stg6 row 267", p.Talk());
		Clears(p, 6, "3");
	}

	[Fact]
	public void Stg6ScareThatEmptiesTheGaugeEndsTheGameBeforeItsTalk()
	{
		using Play p = Stage(6);
		// Nine seconds match Titled's 3 + 6 without the sprite check.
		p.Do("wait 9");
		p.Talk();
		// Set directly on the sprite so that the mirror's scare, which left 0.8 in the full run,
		// empties the gauge.
		Play.Active("goEXP").GetComponent<UISprite>().fillAmount = 0.1f;
		p.Do("send SceneManager setBgCollider kagami", "send SceneManager setKagamiEvent");
		p.Talk();
		p.Do("wait 3.6");
		p.Talk();
		p.Do("wait 4.6");
		p.Talk();
		// the gauge is empty: game over, and the talk after the scare waits for it
		p.Do("wait 3.3");
		// No talk is running once game over is set, and the gameover sound and popup follow within
		// 3.1 s.
		Assert.True(Stg.bGameOver);
		Assert.Null(Stg.ttTypingText);
		Assert.Contains("[sound] play gameover", p.Do("wait 3.1"));
		Assert.NotNull(Play.Active("GameOverPop(Clone)"));
	}

	[Fact]
	public void Stg7DreamTitleClassroomSuitcaseKirisimaAndClear()
	{
		using Play p = Stage(7);
		// the dream: talks joined by white fades, until the title
		string strOut = "";
		// At most 60 rounds of a talk and 1 s until the title sprite appears; kaisou is checked on
		// the whole run's output rather than the loop's.
		for (int i = 0; i < 60 && Play.Active("goStgTitle") == null; i++) strOut += p.Talk() + p.Do("wait 1");
		Assert.Contains("[sound] play kaisou", p.Output);
		Assert.Contains("stg7 row 63", strOut);
		Assert.Equal("stagetitle06", Play.Active("goStgTitle").GetComponent<UISprite>().spriteName);
		p.Do("wait 6.1");
		Assert.Contains("stg7 row 66", p.Talk());
		// strOut is reassigned each round, so only the third round's output must hold row 81.
		for (int i = 0; i < 3; i++) strOut = p.Do("wait 5.1") + p.Talk();
		Assert.Contains("stg7 row 81", strOut);
		// Kirisima in room 8 takes item22: the way down opens
		p.Do("tap goFooterLeft", "wait 0.5");
		Assert.Equal("spot08", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		// item22 is taken, selected and given by setCharaTap 4; the talk to row 100 makes toikkai
		// active.
		p.Do("send SceneManager ctrlGetItem item22", "tap goZmItemBgBatu", "tap item22icon(Clone)", "send SceneManager setCharaTap 4");
		Assert.Contains("stg7 row 100", p.Talk());
		Assert.NotNull(Play.Active("toikkai"));
		// downstairs to room 5: the kicked door, the classroom, the suitcase
		p.Do("send SceneManager setGoToIkkai", "wait 1.6");
		for (int i = 0; i < 3; i++) p.Do("tap goFooterRight", "wait 0.5");
		Assert.Equal("spot05", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		// The door of room 5 gives a talk within 1.1 s; 3.5 s later setGoToRoom enters the
		// classroom.
		p.Do("send SceneManager setBgCollider bg05tobira", "wait 1.1");
		Assert.Contains("stg7 row 116", p.Talk());
		p.Do("wait 3.5", "send SceneManager setGoToRoom", "wait 2.6");
		// One Talk call runs through talk 146, the cancel sound and talk 168 without a pause.
		Assert.Contains("stg7 row 146\n[sound] play cancel\n[talk] stg7 row 168", p.Talk().Replace("\r", ""));
		p.Do("send SceneManager setBgCollider bg5suitcase");
		p.Talk();
		// Kirisima waits in room 6; his talk ends the stage
		p.Do("tap goFooterRight", "wait 0.5", "tap goFullBody");
		Assert.Contains("stg7 row 204", p.Talk());
		Clears(p, 7, "3");
	}

	/// <summary>Stg8 to its door: the board with item23, the bar, then the door's question.</summary>
	private static Play Stg8ToTheDoor()
	{
		Play p = Titled(8);
		// Stage 8 opens in room 6.
		Assert.Equal("spot06", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Talk();
		// item23 is used on ita; then tukaebou and the door play chikatobira, and the door's talk
		// leaves event_bg6tobira showing.
		p.Do("send SceneManager ctrlGetItem item23", "tap goZmItemBgBatu", "tap item23icon(Clone)", "send SceneManager setBgCollider ita");
		Assert.Contains("stg8 row 19", p.Talk());
		Assert.Contains("[sound] play chikatobira", p.Do("send SceneManager setBgCollider tukaebou", "send SceneManager setBgCollider bg06tobira"));
		Assert.Contains("stg8 row 39", p.Talk());
		Assert.NotNull(Play.Active("event_bg6tobira(Clone)"));
		return p;
	}

	[Fact]
	public void Stg8DeclinedDoorKirisimaThenTheEndingEndingNumNames()
	{
		using Play p = Stg8ToTheDoor();
		// cancelEnding declines the door; Kirisima two rooms to the right upstairs is talked to,
		// and four right arrows downstairs lead back to room 6.
		p.Do("send SceneManager cancelEnding", "send SceneManager setGoToNikai", "wait 1.6");
		p.Do("tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 0.5", "tap goFullBody");
		Assert.Contains("stg8 row 43", p.Talk());
		p.Do("send SceneManager setGoToIkkai", "wait 1.6");
		for (int i = 0; i < 4; i++) p.Do("tap goFooterRight", "wait 0.5");
		Assert.Equal("spot06", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		p.Do("send SceneManager setBgCollider bg06tobira");
		p.Talk();
		// After hearing him, startEnding saves EndingNum 2 and loads NormalEnd2 through Load.
		string strOut = p.Do("send SceneManager startEnding", "wait 2.6");
		Assert.Equal("2", PlayerPrefs.GetString("EndingNum"));
		Assert.Contains("[scene] Load\n[scene] NormalEnd2", strOut.Replace("\r", ""));
	}

	[Fact]
	public void Stg8WithNoClassmateHeardLeadsToTheBadEnd()
	{
		using Play p = Stg8ToTheDoor();
		// Straight from the door, startEnding saves 3 and loads BadEnd.
		string strOut = p.Do("send SceneManager startEnding", "wait 2.6");
		Assert.Equal("3", PlayerPrefs.GetString("EndingNum"));
		Assert.Contains("[scene] Load\n[scene] BadEnd", strOut.Replace("\r", ""));
	}

	[Fact]
	public void SkipShowsOnlyWithThePaidRightAndLeavesTheTalksState()
	{
		using (Play p = Stage(2))
		{
			p.Do("wait 9", "send SceneManager setBgCollider bg01tobira", "wait 1.5");
			// Without the skip right, the door's talk runs with no skip button.
			Assert.True(Stg.bTalkingFlg);
			Assert.Null(Play.Active("goSkip"));
		}
		using Play p2 = new Play();
		// The paid flag follows the constructor, and the purchase comes before startStg so the
		// stage has the right from its start.
		UnityEngine.Purchasing.UnityPurchasing.SetPaidForTest(true);
		p2.Do("send SceneManager buyProduct activeskipbutton", "send SceneManager startStg 2", "wait 2.1", "wait 9");
		Assert.NotNull(Play.Active("goSkip"));
		// The first talk is skipped, then the door's talk 2.5 s in; the talk is gone and the
		// footer back.
		p2.Do("tap goSkip", "send SceneManager setBgCollider bg01tobira", "wait 1.5", "wait 1", "tap goSkip");
		Assert.Null(Play.Active("goTalkCommon"));
		Assert.NotNull(Play.Active("goFooterParrent"));
		// the door talk counts as heard: Reika waits in room 3
		p2.Do("tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 0.5");
		Assert.Equal("chara02", Play.Active("goFullBody").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void HiddenItemBehindTheCharmAndProfileNotebookShowTheirPanels()
	{
		using Play p = Stage(2, ("NormalEndClear", "1"));
		p.Do("wait 9");
		p.Talk();
		// without the tour the charm only talks; after a clear of the normal ending it comes off
		p.Do("send SceneManager setBgCollider jyaguti");
		p.Talk();
		// ofuda gives item38 after 4.2 s and leaves kagami showing.
		p.Do("send SceneManager setBgCollider ofuda", "wait 4.2");
		Assert.Contains("item38", Stg.listItem);
		Assert.NotNull(Play.Active("kagami"));
		// item31 is the first hidden item of a cleared record: its panel shows and ItemGeted gets
		// 1 in the first of its seven places.
		p.Do("send SceneManager ctrlGetItem item31", "tap goZmItemBgBatu");
		Assert.NotNull(Play.Active("kakusItemGetPanel(Clone)"));
		Assert.Equal("1000000", PlayerPrefs.GetString("ItemGeted"));
		// 4.1 s for the panel, then two taps open item38's zoom on common row 28.
		p.Do("wait 4.1", "tap item38icon(Clone)", "tap item38icon(Clone)");
		Assert.Equal("common row 28", Play.Active("uilFullLabel").GetComponent<UILabel>().text);
		// The desk, then its lid twice, brings out seitotetyou1; taking it shows the profile
		// panel, marks the first place in ProfileKaihou and does not add it to listItem.
		p.Do("tap goZmItemBgBatu", "send SceneManager setBgCollider tukue", "send SceneManager setBgCollider tukue_futa", "send SceneManager setBgCollider tukue_futa");
		Assert.NotNull(Play.Active("seitotetyou1"));
		p.Do("send SceneManager ctrlGetItem seitotetyou1", "tap goZmItemBgBatu");
		Assert.NotNull(Play.Active("ProfileItemGetPanel1(Clone)"));
		Assert.Equal("100000", PlayerPrefs.GetString("ProfileKaihou"));
		Assert.DoesNotContain("seitotetyou1", Stg.listItem);
	}

	[Fact]
	public void LastHiddenItemShowsTheAllCompletePanel()
	{
		using Play p = Stage(2, ("NormalEndClear", "1"), ("ItemGeted", "0111111"));
		p.Do("wait 9");
		p.Talk();
		p.Do("send SceneManager setBgCollider jyaguti");
		p.Talk();
		p.Do("send SceneManager setBgCollider ofuda", "wait 4.2", "send SceneManager ctrlGetItem item31", "tap goZmItemBgBatu");
		Assert.NotNull(Play.Active("kakusItemAllCompPanel(Clone)"));
		Assert.Equal("1111111", PlayerPrefs.GetString("ItemGeted"));
	}

	[Fact]
	public void EachStagesHiddenItemTakesItsOwnPlaceInItemGetedAndIsNotOfferedAgain()
	{
		using (Play p = Stage(5, ("NormalEndClear", "1")))
		{
			p.Do("wait 9");
			p.Talk();
			// Stage 5's item34 sets the fourth place.
			p.Do("send SceneManager ctrlGetItem item34", "tap goZmItemBgBatu");
			Assert.Equal("0001000", PlayerPrefs.GetString("ItemGeted"));
			Assert.NotNull(Play.Active("kakusItemGetPanel(Clone)"));
		}
		// kept from an earlier play: room 1 of Stg2 opens on the bare mirror, no charm to take
		using Play p2 = Stage(2, ("NormalEndClear", "1"), ("ItemGeted", "1000000"));
		p2.Do("wait 9");
		Assert.Null(Play.Active("ofuda"));
		Assert.Null(Play.Active("kagami"));
	}

	[Fact]
	public void InterstitialAtThe60thSecondOfPlayUnlessNoAdBought()
	{
		using (Play p = Stage(2))
		{
			// Counted from the stage's opening: no interstitial in the first 58.5 s, one by 59.5
			// s.
			Assert.DoesNotContain("[ad] interstitial", p.Do("wait 58.5"));
			Assert.Contains("[ad] interstitial show", p.Do("wait 1"));
		}
		using Play p2 = Stage(2, ("noadactive", "1"));
		// noadactive keeps it away for a full 70 s.
		Assert.DoesNotContain("[ad] interstitial", p2.Do("wait 70"));
	}

	[Fact]
	public void StageOneIsNotInTheseFilesSoTheGameSceneHasNoStage()
	{
		using Play p = new Play();
		// Game loads and iChallengeStgNum is 1, yet SceneManager holds no StgBaseEnd, so Manager
		// returns null.
		p.Do("send SceneManager startGame Game", "wait 2.1", "wait 3");
		Assert.Equal(1, AppManager.instance.iChallengeStgNum);
		Assert.Equal("Game", Host.strSceneName);
		Assert.Null(Play.Manager<StgBaseEnd>());
	}
}
