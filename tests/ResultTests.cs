/*
 * Opens Result through Title's startGame and a 2.1 s fade, then checks its jingle, the delay
 * before its buttons, and that nextScene raises iChallengeStgNum only once while moveTitle leaves
 * it unchanged.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
	private static Play OpenResult()
	{
		Play p = new Play();
		p.Do("send SceneManager startGame Result", "wait 2.1");
		return p;
	}

	[Fact]
	public void ResultPlaysJingleThenShowsButtons()
	{
		using Play p = OpenResult();
		Assert.Contains("[sound] play libor", p.Output);
		// clear plays within 2.1 s; goBtn appears only after 2 s more.
		string strOut = p.Do("wait 2.1");
		Assert.Contains("[sound] play clear", strOut);
		Assert.Null(Play.Active("goBtn"));
		p.Do("wait 2");
		Assert.NotNull(Play.Active("goBtn"));
	}

	[Fact]
	public void NextSceneRaisesTheStageOnceEvenWhenTappedTwice()
	{
		using Play p = OpenResult();
		int iStg = AppManager.instance.iChallengeStgNum;
		p.Do("send SceneManager nextScene Title", "send SceneManager nextScene Title");
		Assert.Equal(iStg + 1, AppManager.instance.iChallengeStgNum);
		p.Do("send SceneManager moveTitle Result", "wait 2.1");
		Assert.Equal("Title", Host.strSceneName);
	}

	[Fact]
	public void MoveTitleGoesBackToTitle()
	{
		using Play p = OpenResult();
		int iStg = AppManager.instance.iChallengeStgNum;
		p.Do("send SceneManager moveTitle Title", "wait 2.1");
		Assert.Equal("Title", Host.strSceneName);
		Assert.Equal(iStg, AppManager.instance.iChallengeStgNum);
	}
}
