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
