/*
 * Opens the Profile and AfterStory scenes from Title with a chosen number and checks their
 * timelines, taps and exits through Load. Open sets the number on AppManager.instance before
 * startGame and waits 2.1 s for the fade and Load. Typing reads the public bAnimeStatus field by
 * reflection from the first MonoBehaviour on TyperManager, and Count counts literal occurrences of
 * a log line, which shows that a repeated command still leaves through Load once.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	/// <summary>The gallery (not in these files) sets the number; the title's start button leaves through Load.</summary>
	private static Play Open(string strScene, int iNum)
	{
		Play p = new Play();
		if (strScene == "Profile") AppManager.instance.iProfileNum = iNum;
		else AppManager.instance.iAfterStory = iNum;
		p.Do("send SceneManager startGame " + strScene, "wait 2.1");
		return p;
	}

	private static bool Typing()
	{
		// GetField finds only a public field of that name; if none exists it returns null and
		// GetValue throws.
		MonoBehaviour tt = Play.Active("TyperManager").GetComponent<MonoBehaviour>();
		return (bool)tt.GetType().GetField("bAnimeStatus").GetValue(tt);
	}

	/// <summary>
	/// Regex.Escape makes the brackets in lines such as "[sound] play button" literal.
	/// </summary>
	private static int Count(string strOut, string strLine) { return Regex.Matches(strOut, Regex.Escape(strLine)).Count; }

	[Fact]
	public void ProfileShowsBackgroundCrestAtThreeTalkAtFiveAndTapEndsToGallery()
	{
		using Play p = Open("Profile", 3);
		Assert.NotNull(Play.Active("ProfileBg3(Clone)"));
		// The crest appears between 2.7 and 3.0 s under the read object, and typing starts between
		// 4.8 and 5.0 s, summing the waits 2.7 + 0.3 + 1.8 + 0.2.
		p.Do("wait 2.7");
		Assert.Null(Play.Active("monsyou"));
		p.Do("wait 0.3");
		Assert.Equal("read", Play.Active("monsyou").transform.parent.name);
		p.Do("wait 1.8");
		Assert.False(Typing());
		p.Do("wait 0.2");
		Assert.True(Typing());
		Assert.Contains("[talk] Profile3 row 1", p.Do("wait 2"));
		// A tap after the line has ended plays cancel, removes goTap and goes through Load to
		// Gallery.
		string strOut = p.Do("tap goTap", "wait 2.1");
		Assert.Contains("[sound] play cancel", strOut);
		Assert.Null(Play.Active("goTap"));
		Assert.Contains("[scene] Load\n[scene] Gallery", strOut.Replace("\r", ""));
	}

	[Fact]
	public void ProfileSetNextSceneAndStartStgLeaveThroughLoadOnce()
	{
		using (Play p = Open("Profile", 1))
		{
			int iStg = AppManager.instance.iChallengeStgNum;
			// Sent twice: both play the button sound, but the stage number rises by one and Load
			// runs once.
			string strOut = p.Do("send SceneManager setNextScene Gallery", "send SceneManager setNextScene Gallery");
			Assert.Equal(2, Count(strOut, "[sound] play button"));
			Assert.Equal(iStg + 1, AppManager.instance.iChallengeStgNum);
			Assert.NotNull(Play.Active("goFadeIn"));
			strOut = p.Do("wait 2.1");
			Assert.Equal(1, Count(strOut, "[scene] Load"));
			Assert.Contains("[scene] Gallery", strOut);
		}
		using (Play p = Open("Profile", 1))
		{
			// Two startStg one second apart: both play start, iChallengeStgNum is set to 1 and
			// Load runs once, bound for Game.
			string strOut = p.Do("send SceneManager startStg 1", "wait 1", "send SceneManager startStg 1");
			Assert.Equal(2, Count(strOut, "[sound] play start"));
			Assert.Equal(1, AppManager.instance.iChallengeStgNum);
			strOut = p.Do("wait 2.1");
			Assert.Equal(1, Count(strOut, "[scene] Load"));
			Assert.Equal("Game", AppManager.instance.strLoadScene);
		}
	}

	[Fact]
	public void AfterStoryTypesTalkAtTwoThenTapFadesToGallery()
	{
		using Play p = Open("AfterStory", 2);
		p.Do("wait 1.8");
		Assert.False(Typing());
		p.Do("wait 0.2");
		Assert.True(Typing());
		Assert.Contains("[talk] AfterStory2 row 1", p.Do("wait 2.5"));
		int iStg = AppManager.instance.iChallengeStgNum;
		p.Do("tap goTap");
		Assert.NotNull(Play.Active("goFadeIn"));
		Assert.Equal(iStg + 1, AppManager.instance.iChallengeStgNum);
		Assert.Contains("[scene] Load\n[scene] Gallery", p.Do("wait 2.1").Replace("\r", ""));
	}

	[Fact]
	public void AfterStoryFourShowsItsStillAndWaitsFiveSecondsMore()
	{
		using Play p = Open("AfterStory", 4);
		Assert.Contains("[talk] AfterStory4 row 1", p.Do("wait 4.5"));
		p.Do("tap goTap");
		Assert.Equal("goMiddleObj", Play.Active("event_gojitu(Clone)").transform.parent.name);
		// The still holds for 5 s: no fade at 4.9 s, a fade by 5.1 s, and Load once in all.
		string strOut = p.Do("wait 4.9");
		Assert.Null(Play.Active("goFadeIn"));
		p.Do("wait 0.2");
		Assert.NotNull(Play.Active("goFadeIn"));
		strOut += p.Do("wait 2");
		Assert.Equal(1, Count(strOut, "[scene] Load"));
		Assert.Contains("[scene] Gallery", strOut);
	}

	[Fact]
	public void TapWhileTypingOnlySpeedsTheLineUp()
	{
		using Play p = Open("Profile", 1);
		p.Do("wait 5.2");
		// At 5.2 s the line is typing, so the tap plays no sound and only switches the typer to
		// its fast interval; row 1 finishes within 0.6 s and the scene stays.
		string strOut = p.Do("tap goTap");
		Assert.DoesNotContain("[sound]", strOut);
		TypingTextProfile tt = Play.Active("TyperManager").GetComponent<TypingTextProfile>();
		Assert.True(tt.bHighSpeed);
		Assert.Equal(tt.fFastSpeedText, tt.fIntervalQ);
		Assert.Contains("[talk] Profile1 row 1", p.Do("wait 0.6"));
		Assert.Equal("Profile", Host.strSceneName);
	}

	[Fact]
	public void NumbersOutsideTheTablesFallBackToTheFirst()
	{
		// Numbers 0 and 5 lie outside; Profile needs 7.5 s because its typing starts near 5 s.
		using (Play p = Open("Profile", 0)) Assert.Contains("[talk] Profile1 row 1", p.Do("wait 7.5"));
		using (Play p = Open("AfterStory", 5)) Assert.Contains("[talk] AfterStory1 row 1", p.Do("wait 4.5"));
	}
}
