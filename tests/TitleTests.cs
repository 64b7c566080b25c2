/*
 * xUnit tests that drive the title scene through a Play harness by issuing "wait" and "send
 * SceneManager ..." commands through Do, then check the logged text (Output, or the string Do
 * returns) and which named objects Play.Active finds. Alongside Play, they read and seed shared
 * state in AppManager.instance, PPManager.instance and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void TitleOpensWithBgmBannersThenLogoAndButtons()
	{
		using Play p = new Play();
		Assert.Contains("[sound] play title", p.Output);
		Assert.Contains("[ad] banner 1 show", p.Output);
		Assert.NotNull(Play.Active("goAllNonActive"));
		Assert.Null(Play.Active("goTitleLogo"));
		// Each wait stops just past the point where the next step is expected, so a null before
		// and non-null after brackets the timer.
		p.Do("wait 3.1");
		Assert.NotNull(Play.Active("goTitleLogo"));
		Assert.Null(Play.Active("goBtn"));
		p.Do("wait 3", "send SceneManager touchAvailable");
		Assert.NotNull(Play.Active("goBtn"));
		Assert.Null(Play.Active("goAllNonActive"));
		// 36秒でロゴが点滅を始める
		UISprite uisLogo = Play.Active("goTitleLogo").GetComponent<UISprite>();
		// 3.1 + 3 + 30.1 = 36.2 seconds, just past the blink start.
		p.Do("wait 30.1");
		float fAlpha = uisLogo.alpha;
		p.Do("wait 0.5");
		// Half a second later, the alpha is the complement of the earlier value: 0.3 would become
		// 0.7.
		Assert.Equal(1f - fAlpha, uisLogo.alpha);
	}

	[Fact]
	public void FinishAllEffectShowsLogoAndButtonsAtOnce()
	{
		using Play p = new Play();
		p.Do("send SceneManager finishAllEffect");
		Assert.NotNull(Play.Active("goTitleLogo"));
		Assert.NotNull(Play.Active("goBtn"));
	}

	[Fact]
	public void SavedPurchasesRestoreRightsAndHideBanners()
	{
		using Play p = new Play(("allactive", "1"));
		Assert.True(AppManager.instance.bkakinNoAd);
		Assert.True(AppManager.instance.bkakinSkipBtn);
		// With allactive saved, no banner line of any kind is logged.
		Assert.DoesNotContain("[ad] banner", p.Output);
		using Play p2 = new Play(("skipactive", "1"));
		Assert.True(AppManager.instance.bkakinSkipBtn);
		Assert.False(AppManager.instance.bkakinNoAd);
	}

	[Fact]
	public void MenuHelpAndPromoOpenAndClose()
	{
		Play p = new Play();
		p.Do("send SceneManager setMenuPopUp");
		Assert.NotNull(Play.Active("goMenuPopUp"));
		p.Do("send SceneManager closePopUp");
		Assert.Null(Play.Active("goMenuPopUp"));
		p.Do("send SceneManager showHelp");
		Assert.NotNull(Play.Active("Help(Clone)"));
		p.Do("send SceneManager closeHelp");
		Assert.Null(Play.Active("Help(Clone)"));
		// Seeds 1 through 29 are tried in turn, stopping at the first run whose draw shows the
		// promo.
		for (int i = 1; i < 30 && Play.Active("kakinCM(Clone)") == null; i++) p = Restart(p, i);
		Assert.NotNull(Play.Active("kakinCM(Clone)"));
		p.Do("send SceneManager closeKakinCM");
		Assert.Null(Play.Active("kakinCM(Clone)"));
		p.Dispose();
	}

	// the promo is drawn one time in five, a second after the title opens
	private static Play Restart(Play p, int iSeed)
	{
		p.Dispose();
		Play pNew = new Play();
		// The seed is set after the new Play is built and before the wait, so it governs the draw
		// made about a second in.
		Random.InitState(iSeed);
		pNew.Do("wait 1.1");
		return pNew;
	}

	[Fact]
	public void StageSelectUnlocksUpToClearsPlusOneAndClosingBringsBgmBack()
	{
		using Play p = new Play();
		PPManager.instance.setPP("ClearStgNum", 2);
		string strOut = p.Do("send SceneManager setStgSelectPopUp");
		Assert.Contains("[sound] stop title", strOut);
		Assert.Contains("[sound] play stagebgm", strOut);
		// ClearStgNum 2 unlocks up to stage 2 + 1 = 3, so Lock3 is hidden while Lock4 stays shown.
		Assert.False(Play.Active("Lock3").GetComponent<UISprite>().enabled);
		Assert.True(Play.Active("goStg4Btn").transform.FindChild("Lock4").GetComponent<UISprite>().enabled);
		strOut = p.Do("send SceneManager closeStgSelectPopUp", "wait 0.6");
		Assert.Contains("[sound] play title", strOut);
		Assert.Contains("[sound] stop stagebgm", strOut);
		Assert.Null(Play.Active("goStgSelectPopUp"));
	}

	[Fact]
	public void StartGameFadesThenLoadsTargetThroughLoad()
	{
		using Play p = new Play();
		PPManager.instance.setPP("ClearStgNum", 3);
		// The command is sent twice, and iChallengeStgNum must still be 3 + 1 = 4.
		p.Do("send SceneManager startGame Result", "send SceneManager startGame Result");
		Assert.NotNull(Play.Active("goFadeIn"));
		Assert.Equal(4, AppManager.instance.iChallengeStgNum);
		string strOut = p.Do("wait 2.1");
		// Removing carriage returns lets the Load-then-Result order match on any line ending.
		Assert.Contains("[scene] Load\n[scene] Result", strOut.Replace("\r", ""));
	}

	[Fact]
	public void DebugButtonsWriteRecordsAndHeadForEndings()
	{
		using Play p = new Play();
		p.Do("send SceneManager debugSetComp");
		// Only the first six characters, "111111", are expected here.
		Assert.Equal("1111111"[..6], PlayerPrefs.GetString("ProfileKaihou"));
		Assert.Equal(7, PPManager.instance.iClearStgNum);
		p.Do("send SceneManager debugResetAll");
		Assert.False(PlayerPrefs.HasKey("ItemGeted"));
		Assert.Equal(0, PPManager.instance.iClearStgNum);
		p.Do("send SceneManager debugSetNormalEndClear");
		Assert.Equal("1", PlayerPrefs.GetString("NormalEndClear"));
		PlayerPrefs.SetString("allactive", "1");
		p.Do("send SceneManager resetKakin");
		Assert.False(PlayerPrefs.HasKey("allactive"));
		p.Do("send SceneManager debugNormalEnd 4");
		// debugNormalEnd fills all seven item flags before fading out.
		Assert.Equal("1111111", PlayerPrefs.GetString("ItemGeted"));
		Assert.NotNull(Play.Active("goFadeIn"));
	}

	[Fact]
	public void MinamoAndAnnasakupuruLoopTheirAnimations()
	{
		using Play p = new Play();
		p.Do("wait 10");
		// After ten seconds, both repeating invokes are still scheduled.
		Assert.True(Play.Active("Minamo").GetComponent<Minamo>().IsInvoking("MinamoFunc"));
		Assert.True(Play.Active("annasakupuru").GetComponent<annasakupuru>().IsInvoking("annasakuDownEffect"));
	}
}
