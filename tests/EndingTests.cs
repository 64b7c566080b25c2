/*
 * Drives the three endings through the Play helper by sending SceneManager commands, taps and
 * timed waits, then asserts on the printed log, on which objects are active, on manager fields and
 * on saved PlayerPrefs. Open, ToRoom6 and ToTalk103End build on each other: each later helper
 * starts from Open and adds the skips and waits that reach a later point, so a timing change
 * inside a scene shifts every test that uses them. Each test holds its Play in a using block,
 * whose Dispose restores the console and fails the test if any script threw.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class EndingTests
{
	// Title's debug button fades for 2.5 s, the ending shows its title for 4 s, then talk 1 types
	private static Play Open(string strEnding, bool bBuySkip = false, params (string, string)[] prefs)
	{
		// Play clears every saved record and writes prefs before Title starts, so a preset such as
		// ClearStgNum is in place from the first frame.
		Play p = new Play(prefs);
		if (bBuySkip)
		{
			// Play's constructor resets the paid flag to false, so it is set here, after the
			// constructor and before buyProduct; an unpaid purchase grants nothing and goSkip
			// would never show.
			UnityPurchasing.SetPaidForTest(true);
			p.Do("send SceneManager buyProduct activeskipbutton");
		}
		// Nine seconds covers the fade and the title and leaves time for row 1 to finish typing,
		// which the theory checks in the log; the typing test waits only 7 s to catch the line
		// half typed.
		p.Do("send SceneManager debugNormalEnd " + strEnding, "wait 9");
		return p;
	}

	// NormalEnd2 as far as room 6: skips 1, 5 and 12 hand over Item24, which opens the door to talk 20,
	// whose skip leads into room 6 with the footer and the time limit running
	private static Play ToRoom6(params (string, string)[] prefs)
	{
		Play p = Open("2", true, prefs);
		// Each wait lets the next event start before the next skip; tapping Item24icon selects it,
		// so the following setBgCollider inKousyacol uses it, as the item test checks by the
		// chikatobira sound and the emptied list.
		p.Do("tap goSkip", "wait 6", "tap goSkip", "wait 6", "tap goSkip",
			"tap Item24icon(Clone)", "send SceneManager setBgCollider inKousyacol", "wait 1", "tap goSkip", "wait 3");
		return p;
	}

	// NormalEnd1 to the end of talk 103: skips 1, 3 and 103; with every hidden item found ("4") it asks
	// the true-end question, else talk 106 starts 3 s later
	private static Play ToTalk103End(string strEnding)
	{
		Play p = Open(strEnding, true);
		p.Do("tap goSkip", "wait 8", "tap goSkip", "wait 3", "tap goSkip");
		return p;
	}

	/// <summary>
	/// The label holds the text typed so far, so it equals a whole row only once typing has
	/// finished.
	/// </summary>
	private static string Label() { return Play.Active("uilFullLabel").GetComponent<UILabel>().text; }

	/// <summary>
	/// iEndRow is the last row of talk 1: for NormalEnd2 the loop taps three times, reaching rows
	/// 2, 3 and 4 with 3 s each to type, and one tap more ends the talk and removes goTalkCommon
	/// and Tap.
	/// </summary>
	[Theory]
	[InlineData("1", "NormalEnd1", 2)]
	[InlineData("2", "NormalEnd2", 4)]
	[InlineData("3", "BadEnd", 2)]
	public void EachEndingOpensInRoom14WithItsTitleThenTalkOneRunsToItsEndRow(string strNum, string strScene, int iEndRow)
	{
		using Play p = Open(strNum);
		// Carriage returns are stripped so the expected newlines match on any platform; the order
		// is scene load, the title music stopping, then libor starting.
		Assert.Contains("[scene] " + strScene + "\n[sound] stop title\n[sound] play libor", p.Output.Replace("\r", ""));
		Assert.NotNull(Play.Active("Bg14(Clone)"));
		Assert.Equal("spot14", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		Assert.Contains("[talk] " + strScene + " row 1", p.Output);
		for (int i = 2; i <= iEndRow; i++) p.Do("tap Tap", "wait 3");
		Assert.Equal(strScene + " row " + iEndRow, Label());
		p.Do("tap Tap");
		Assert.Null(Play.Active("goTalkCommon"));
		Assert.Null(Play.Active("Tap"));
	}

	[Fact]
	public void TapWhileALineTypesFinishesItFastInsteadOfMovingOn()
	{
		using Play p = new Play();
		// Without the skip purchase and with 7 s instead of 9, row 1 is still typing: the label
		// starts with "Norm" but is not yet the whole row.
		p.Do("send SceneManager debugNormalEnd 1", "wait 7");
		Assert.StartsWith("Norm", Label());
		Assert.NotEqual("NormalEnd1 row 1", Label());
		// The first tap only finishes the line within 0.7 s and leaves row 1 shown; the second tap
		// moves on to row 2.
		p.Do("tap Tap", "wait 0.7");
		Assert.Equal("NormalEnd1 row 1", Label());
		p.Do("tap Tap", "wait 3");
		Assert.Equal("NormalEnd1 row 2", Label());
	}

	[Fact]
	public void FooterArrowsMoveRoomsZoomOpensAndClosesAndCharactersTalk()
	{
		using Play p = ToRoom6();
		Assert.Equal("spot06", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		// Each arrow tap gets 0.5 s for the room change; left from room 6 gives room 5, with
		// background and title sprite swapped.
		p.Do("tap goFooterLeft", "wait 0.5");
		Assert.NotNull(Play.Active("Bg05(Clone)"));
		Assert.Null(Play.Active("Bg06(Clone)"));
		Assert.Equal("spot05", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
		// Opening a background zoom hides the footer; closeBgZoom destroys the zoom and brings the
		// footer back.
		p.Do("send SceneManager setBgCollider getabako");
		Assert.NotNull(Play.Active("bgzoom_getabako(Clone)"));
		Assert.NotNull(Play.Active("bgzoom_batu"));
		Assert.Null(Play.Active("goFooterParrent"));
		p.Do("send SceneManager closeBgZoom");
		Assert.Null(Play.Active("bgzoom_getabako(Clone)"));
		Assert.NotNull(Play.Active("goFooterParrent"));
		p.Do("send SceneManager setBgCollider reika", "wait 3");
		Assert.Equal("NormalEnd2 row 24", Label());
		Assert.Null(Play.Active("reika"));
		Assert.Null(Play.Active("torimaki"));
	}

	[Fact]
	public void PickedUpItemEntersTheBoxAndIsSelectedZoomedCombinedClosedAndUsed()
	{
		using Play p = Open("2", true);
		p.Do("tap goSkip", "wait 6", "tap goSkip", "wait 6", "tap goSkip");
		Assert.NotNull(Play.Active("Item24icon(Clone)"));
		UISprite uisSelect = Play.Active("select24").GetComponent<UISprite>();
		Assert.False(uisSelect.enabled);
		// One tap selects the icon and turns on select mode; a second tap on the selected icon
		// opens its zoom under goBottomObj with the zoom's single line.
		p.Do("tap Item24icon(Clone)");
		Assert.True(uisSelect.enabled);
		Assert.True(Play.Manager<EndingManager>().bItemSelectMode);
		p.Do("tap Item24icon(Clone)");
		Assert.NotNull(Play.Active("ZmItem_item24(Clone)"));
		Assert.Same(Play.Active("goBottomObj").transform, Play.Active("ZmItem_item24(Clone)").transform.parent);
		Assert.Equal("NormalEnd2 row 41", Label());
		// the zoom's line is the whole talk: no skip that would replay the last skipped event
		Assert.Null(Play.Active("goSkip"));
		Assert.NotNull(Play.Active("goZmItemBgBatu"));
		// A tap on the icon while its zoom is open records it as the item to combine.
		p.Do("tap Item24icon(Clone)");
		Assert.Equal("item24", Play.Manager<NormalEnd2>().strItemNameForGousei);
		// The close button removes the zoom and its talk and clears bZmItemSelect, so the next
		// icon tap selects again and inKousyacol uses the item up.
		p.Do("tap goZmItemBgBatu");
		Assert.Null(Play.Active("ZmItem_item24(Clone)"));
		Assert.Null(Play.Active("goTalkCommon"));
		Assert.False(Play.Manager<EndingManager>().bZmItemSelect);
		string strOut = p.Do("tap Item24icon(Clone)", "send SceneManager setBgCollider inKousyacol");
		Assert.Contains("[sound] play chikatobira", strOut);
		Assert.Null(Play.Active("Item24icon(Clone)"));
		Assert.Empty(Play.Manager<NormalEnd2>().listItem);
	}

	[Fact]
	public void SkipButtonShowsOnlyWhereTheSkipRightWasBoughtAndSkipsToTheNextEvent()
	{
		// Two separate runs: Play resets records and the paid flag, so the first run has no skip
		// right and shows no skip button.
		using (Play p = Open("1"))
		{
			Assert.Null(Play.Active("goSkip"));
		}
		using (Play p = Open("1", true))
		{
			Assert.NotNull(Play.Active("goSkip"));
			// A skip plays sen and drops both the skip button and the talk; the next event's talk
			// reaches row 3 within 8 s.
			string strOut = p.Do("tap goSkip");
			Assert.Contains("[sound] play sen", strOut);
			Assert.Null(Play.Active("goSkip"));
			Assert.Null(Play.Active("goTalkCommon"));
			p.Do("wait 8");
			Assert.Equal("NormalEnd1 row 3", Label());
		}
	}

	[Fact]
	public void MenuAndHelpPopUpsOpenAndClose()
	{
		using Play p = Open("3");
		p.Do("send SceneManager setMenuPopUp");
		Assert.NotNull(Play.Active("menuPopUp(Clone)"));
		p.Do("send SceneManager closeMenuPopUp", "send SceneManager showHelp");
		Assert.Null(Play.Active("menuPopUp(Clone)"));
		Assert.NotNull(Play.Active("Help(Clone)"));
		p.Do("send SceneManager closeHelp");
		Assert.Null(Play.Active("Help(Clone)"));
	}

	[Fact]
	public void TimeLimitDrainsTheGaugeToGameOverWhoseTitleButtonReturnsToTitle()
	{
		using Play p = ToRoom6();
		UISprite uisGauge = Play.Active("goEXP").GetComponent<UISprite>();
		// After 10 s the gauge must be partly drained with no game over yet; 50 s more must empty
		// it, play the game-over sound and show the popup with its titlebtn child.
		p.Do("wait 10");
		Assert.InRange(uisGauge.fillAmount, 0.7f, 0.9f);
		Assert.Null(Play.Active("GameOverPop(Clone)"));
		string strOut = p.Do("wait 50");
		Assert.Equal(0f, uisGauge.fillAmount);
		Assert.Contains("[sound] play gameover", strOut);
		Assert.NotNull(Play.Active("GameOverPop(Clone)").transform.FindChild("titlebtn"));
		Assert.True(Play.Manager<NormalEnd2>().bGameOver);
		p.Do("send SceneManager setGoToTitle", "wait 2.6");
		Assert.Equal("Title", Host.strSceneName);
	}

	[Fact]
	public void NormalEnd2WritesItsClearRecordsAndLoadsResultWithoutLoweringClearStgNum()
	{
		using Play p = ToRoom6(("ClearStgNum", "6"));
		// Left to room 5 for reika's talk, which one tap ends, then three right arrows to room 1,
		// whose door starts talk 25 within 12 s.
		p.Do("tap goFooterLeft", "wait 0.5", "send SceneManager setBgCollider reika", "wait 3", "tap Tap",
			"tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 0.5", "tap goFooterRight", "wait 0.5");
		Assert.NotNull(Play.Active("Bg01(Clone)"));
		p.Do("send SceneManager setBgCollider bg01tobira", "wait 12");
		Assert.Equal("NormalEnd2 row 25", Label());
		// Skipping talk 25 writes NormalEndClear and shows jyubakunokagi; startEnding then loads
		// Result after its fade.
		p.Do("tap goSkip", "wait 5");
		Assert.Equal("1", PlayerPrefs.GetString("NormalEndClear"));
		Assert.NotNull(Play.Active("jyubakunokagi(Clone)"));
		p.Do("send SceneManager setProfileKaihouPanel", "wait 5", "send SceneManager startEnding", "wait 2.6");
		Assert.Equal("Result", Host.strSceneName);
		Assert.Equal("100000", PlayerPrefs.GetString("StageCreared"));
		Assert.Equal(6, PlayerPrefs.GetInt("ClearStgNum"));
		Assert.Equal("2", PlayerPrefs.GetString("EndingNum"));
		Assert.Equal("000000", PlayerPrefs.GetString("ProfileKaihou"));
	}

	[Fact]
	public void BadEndPlaysThroughToItsLogoWritesNoClearRecordAndLeadsBackToTitle()
	{
		using Play p = Open("3");
		// talk 13 runs on to the fire's close (row 16), talk 17 to the logo (row 20)
		p.TalkUntil("BadEnd row 20");
		// Five seconds after row 20 the logo shows; setProfileKaihouPanel leads back to Title
		// within 6.6 s without writing NormalEndClear.
		p.Do("wait 5");
		Assert.NotNull(Play.Active("BadEndLogo(Clone)"));
		p.Do("send SceneManager setProfileKaihouPanel", "wait 6.6");
		Assert.Equal("Title", Host.strSceneName);
		Assert.Equal("000000", PlayerPrefs.GetString("StageCreared"));
		Assert.False(PlayerPrefs.HasKey("NormalEndClear"));
	}

	[Fact]
	public void NormalEnd1SkipsFromTalks110And120LeadToTheNurseThenTheSiteWhoseTalkRunsOnToTheSearch()
	{
		using Play p = ToTalk103End("1");
		p.Do("wait 3");
		// talk 106 ends as the suitcase is thrown, and talk 110 starts 1.5 s later
		p.TalkUntil("NormalEnd1 row 108");
		p.Do("wait 3");
		Assert.Equal("NormalEnd1 row 110", Label());
		// Skipping talk 110 plays unlock and talk 120 is on its first row six seconds later; that
		// skip hides the footer within 1 s and talk 125 starts within 5 s more.
		Assert.Contains("[sound] play unlock", p.Do("tap goSkip", "wait 6"));
		Assert.Equal("NormalEnd1 row 120", Label());
		p.Do("tap goSkip", "wait 1");
		Assert.Null(Play.Active("goFooterParrent"));
		p.Do("wait 5");
		Assert.Equal("NormalEnd1 row 125", Label());
		Assert.Contains("[sound] play view", p.TalkUntil("NormalEnd1 row 133") + p.Do("wait 3"));
		Assert.Equal("spot06", Play.Active("goBgTitle").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void NormalEnd1AsksTheTrueEndQuestionOnlyWhenEveryHiddenItemWasFoundAndItsTrueEndWritesTrueEndClear()
	{
		// Ending number 4 marks every hidden item as found, so talk 103's end asks the question
		// instead of going on to talk 106.
		using (Play p = ToTalk103End("4"))
		{
			Assert.NotNull(Play.Active("trueEndQuestion(Clone)"));
			// yes, then each event's talk skipped (talk 275 is one End row, tapped)
			p.Do("send SceneManager setTrueEndQuestionYes", "tap goSkip", "wait 11", "tap goSkip", "wait 3", "tap goSkip", "wait 3",
				"tap goSkip", "wait 13", "tap Tap", "wait 3", "tap goSkip", "wait 15", "tap goSkip", "wait 9", "tap goSkip", "wait 10");
			Assert.NotNull(Play.Active("TrueEndLogo(Clone)"));
			// TrueEndClear is not written when the logo shows but only after setSeecLogo and 13 s,
			// together with the review popup.
			Assert.False(PlayerPrefs.HasKey("TrueEndClear"));
			p.Do("send SceneManager setSeecLogo", "wait 13");
			Assert.Equal("1", PlayerPrefs.GetString("TrueEndClear"));
			Assert.NotNull(Play.Active("ReviewPopUp(Clone)"));
		}
		using (Play p = ToTalk103End("1"))
		{
			p.Do("wait 3");
			Assert.Null(Play.Active("trueEndQuestion(Clone)"));
			Assert.Equal("NormalEnd1 row 106", Label());
		}
	}
}
