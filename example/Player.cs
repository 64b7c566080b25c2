// Plays Unity's part for one player: loads the first scene, passes on taps and messages, steps time,
// and prints what the game shows.
using System;
using System.Linq;
using UnityEngine;

public static class Player
{
	private static bool bTyping;

	public static void Start()
	{
		Scenes.Register();
		Host.Reset();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
		Host.Flush();
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public static bool Do(string strLine)
	{
		string[] strArr = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (strArr.Length == 0) return true;
		switch (strArr[0])
		{
		case "tap":
			Tap(strArr[1]);
			break;
		case "send":
			GameObject go = Host.FindActive(strArr[1]);
			if (go == null) Console.WriteLine("no active object " + strArr[1]);
			else go.SendMessage(strArr[2], strArr.Skip(3).ToArray());
			break;
		case "wait":
			int iFrames = (int)Math.Round(float.Parse(strArr[1], System.Globalization.CultureInfo.InvariantCulture) / Host.fFrameTime);
			for (int i = 0; i < iFrames; i++) { Host.Frame(); ReportTalk(); }
			break;
		case "show":
			Show();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: tap NAME | send NAME METHOD [ARG...] | wait SECONDS | show | quit");
			break;
		}
		Host.Flush();
		ReportTalk();
		return true;
	}

	/// <summary>Clicks the BtnMng of the active object, as NGUI's click does: not where its collider is off.</summary>
	public static void Tap(string strName)
	{
		GameObject go = Host.FindActive(strName);
		BoxCollider bc = go == null ? null : go.GetComponents<BoxCollider>().FirstOrDefault();
		if (go == null || go.GetComponents<BtnMng>().Length == 0) Console.WriteLine("nothing to tap: " + strName);
		else if (bc != null && !bc.enabled) Console.WriteLine("not tappable now: " + strName);
		else go.SendMessage("OnClick");
	}

	/// <summary>Prints the talk label once its line has finished typing.</summary>
	private static void ReportTalk()
	{
		GameObject goTyper = Host.FindActive("TyperManager");
		object tt = goTyper?.GetComponents<MonoBehaviour>().FirstOrDefault();
		bool bNow = tt != null && (bool)tt.GetType().GetField("bAnimeStatus").GetValue(tt);
		if (bTyping && !bNow)
		{
			UILabel uil = Host.FindActive("uilFullLabel")?.GetComponents<UILabel>().FirstOrDefault();
			if (uil != null) Console.WriteLine("[talk] " + uil.text.Replace("\n", " / "));
		}
		bTyping = bNow;
	}

	public static void Show()
	{
		foreach (GameObject go in Host.Objects.Where(o => o.activeInHierarchy))
		{
			string strPath = go.name;
			for (Transform tr = go.transform.parent; tr != null; tr = tr.parent) strPath = tr.name + "/" + strPath;
			UILabel uil = go.GetComponents<UILabel>().FirstOrDefault();
			UISprite uis = go.GetComponents<UISprite>().FirstOrDefault();
			Console.WriteLine("  " + strPath
				+ (uil != null && uil.text != "" ? " label \"" + uil.text.Replace("\n", " / ") + "\"" : "")
				+ (uis != null && uis.spriteName != "" ? " sprite " + uis.spriteName : "")
				+ (uis != null && !uis.enabled ? " (sprite off)" : ""));
		}
	}
}
