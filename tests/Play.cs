// Test helper: a fresh run of the example's scene table, with saved records in a file of the tests'
// own, and what the run prints captured.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	private readonly StringWriter sw = new StringWriter();
	private readonly TextWriter twOut = Console.Out;

	/// <summary>Saved records as the test sets them (DeleteAll first), then Title.</summary>
	public Play(params (string strKey, string strValue)[] prefs)
	{
		PlayerPrefs.strFilePath = Path.Combine(Path.GetTempPath(), "standin-tests-playerprefs.txt");
		PlayerPrefs.Reload();
		PlayerPrefs.DeleteAll();
		foreach (var kv in prefs) PlayerPrefs.SetString(kv.strKey, kv.strValue);
		UnityEngine.Purchasing.UnityPurchasing.SetPaidForTest(false);
		Console.SetOut(sw);
		Player.Start();
	}

	/// <summary>Runs commands; returns what they printed.</summary>
	public string Do(params string[] strArrLine)
	{
		int iStart = sw.GetStringBuilder().Length;
		foreach (string strLine in strArrLine) Player.Do(strLine);
		return sw.ToString().Substring(iStart);
	}

	/// <summary>In a stage or ending: taps the talk on to its end; returns what it printed.</summary>
	public string Talk()
	{
		string strOut = "";
		// the typer is dropped at the talk's end; the tap area may be hidden for a while inside a talk
		for (int i = 0; i < 100 && Manager<StgBaseEnd>().ttTypingText != null; i++) strOut += Active("Tap") == null ? Do("wait 1") : Do("wait 2", "tap Tap");
		return strOut;
	}

	/// <summary>Plays talk after talk, as the events between them start them, until strText is printed.</summary>
	public string TalkUntil(string strText)
	{
		string strOut = "";
		for (int i = 0; i < 30 && !strOut.Contains(strText); i++) strOut += Do("wait 1") + Talk();
		return strOut;
	}

	public string Output { get { return sw.ToString(); } }
	public static GameObject Active(string strName) { return Host.FindActive(strName); }
	public static T Manager<T>() where T : Component { return Host.FindActive("SceneManager").GetComponent<T>(); }

	/// <summary>Fails the test where a script threw, which Unity would only have logged.</summary>
	public void Dispose()
	{
		Console.SetOut(twOut);
		Assert.Empty(Host.listExceptions);
	}
}
