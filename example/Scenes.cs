// The scene table: what Unity's scenes would hold, built for the stand-in. Each scene has an object
// "SceneManager" with its manager components, and "TyperManager" with its typer where it types text.
// Everything else a scene's scripts reference is filled by the stand-in with blank placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("Title", () => {
			GameObject goApp = new GameObject("AppManager");
			goApp.AddComponent<AppManager>();
			goApp.AddComponent<AudioManager>();
			goApp.AddComponent<PPManager>();
			goApp.AddComponent<TimeManager>();
			goApp.AddComponent<AdsManager>();
			goApp.AddComponent<ClickHandler>();
			GameObject go = new GameObject("SceneManager");
			go.AddComponent<TitleManager>();
			go.AddComponent<CompleteProject.PurchaseM>();
			Hidden("goAllNonActive", "goFadeIn", "goTitleLogo", "goMenuPopUp", "goStgSelectPopUp", "goBtn");
			new GameObject("Minamo").AddComponent<UISpriteAnimation>().gameObject.AddComponent<Minamo>();
			new GameObject("annasakupuru").AddComponent<TweenPosition>().gameObject.AddComponent<annasakupuru>();
		});
		Host.AddScene("Load", () => new GameObject("SceneManager").AddComponent<LoadManager>());
		Host.AddScene("Result", () => {
			new GameObject("SceneManager").AddComponent<ResultManager>();
			Hidden("goAllNonActive", "goFadeIn", "goClearLogo", "goBtn");
		});
		Host.AddScene("Game", () => {
			GameObject go = new GameObject("SceneManager");
			GameManager gm = go.AddComponent<GameManager>();
			go.AddComponent<ItemManager>();
			Typer<TypingTextEnd>();
			// the talk window holds its parts and the talk label; its "Tap" (shown by that name) is the tap area
			GameObject goTalk = new GameObject("goTalkCommon");
			foreach (string strPart in new[] { "WindowBack", "Tap", "FullLabel", "NameLabel", "uilFullLabel" }) new GameObject(strPart).transform.SetParent(goTalk.transform);
			gm.goTap = goTalk.transform.FindChild("Tap").gameObject;
			goTalk.SetActive(false);
			GameObject goFooter = new GameObject("goFooterParrent");
			new GameObject("goFooterLeft").transform.SetParent(goFooter.transform);
			new GameObject("goFooterRight").transform.SetParent(goFooter.transform);
			new GameObject("goStgTitle").AddComponent<UISprite>().gameObject.SetActive(false);
			// the skip and the item zoom's close button
			foreach (var (strName, strMethod) in new[] { ("goSkip", "ctrlSkip"), ("goZmItemBgBatu", "destroyZmItem") })
			{
				GameObject goBtn = new GameObject(strName);
				MyLib.MyMethod.setBm(ref goBtn, strMethod, MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0]);
				goBtn.SetActive(false);
			}
			Hidden("goFade", "goAdButton2", "goMask", "goHeaderOff", "goTyperText", "goOverRay", "goOdokasiMask", "goTikatika", "goPowerGaugeEXPTika");
			// the item icons select themselves when tapped; their select mark starts off, as in their prefab
			for (int i = 1; i <= 38; i++)
			{
				GameObject goIcon = (GameObject)Resources.Load("Item/item" + i + "icon");
				goIcon.tag = "ItemIcon";
				MyLib.MyMethod.setBm(ref goIcon, "selectItem", MyLib.MyDT.EnumBtnTarget.SceneManager, new[] { i.ToString() });
				goIcon.transform.FindChild("select" + i).GetComponent<UISprite>().enabled = false;
			}
		});
		Ending<NormalEnd1>("NormalEnd1");
		Ending<NormalEnd2>("NormalEnd2");
		Ending<BadEnd>("BadEnd");
		Host.AddScene("Profile", () => {
			new GameObject("SceneManager").AddComponent<ProfileMananer>();
			Typer<TypingTextProfile>();
			Hidden("goAllNonActive", "goFadeIn");
			// the tap area sits in the talk window, which closes when the talk ends
			new GameObject("goTap").transform.SetParent(new GameObject("goTalkCommon").transform);
		});
		Host.AddScene("AfterStory", () => {
			new GameObject("SceneManager").AddComponent<AfterStoryManager>();
			Typer<TypingTextAfter>();
			Hidden("goAllNonActive", "goFadeIn");
			// the tap area sits in the talk window, which closes when the talk ends
			new GameObject("goTap").transform.SetParent(new GameObject("goTalkCommon").transform);
		});
		Host.AddScene("Gallery", () => {});
		Host.AddScene("GameOver", () => {});
	}

	private static void Ending<T>(string strScene) where T : StgBaseEnd
	{
		Host.AddScene(strScene, () => {
			GameObject go = new GameObject("SceneManager");
			EndingManager em = go.AddComponent<EndingManager>();
			go.AddComponent<ItemEndingManager>();
			go.AddComponent<T>();
			Typer<TypingTextEnd>();
			// the talk window holds its parts (its "Tap" is goTap) and the talk label; the footer holds the arrows
			GameObject goTalk = new GameObject("goTalkCommon");
			foreach (string strPart in new[] { "WindowBack", "Tap", "FullLabel", "NameLabel", "uilFullLabel" }) new GameObject(strPart).transform.SetParent(goTalk.transform);
			em.goTap = goTalk.transform.FindChild("Tap").gameObject;
			goTalk.SetActive(false);
			GameObject goFooter = new GameObject("goFooterParrent");
			new GameObject("goFooterLeft").transform.SetParent(goFooter.transform);
			new GameObject("goFooterRight").transform.SetParent(goFooter.transform);
			new GameObject("goBgTitle").AddComponent<UISprite>().gameObject.SetActive(false);
			GameObject goSkip = new GameObject("goSkip");
			MyLib.MyMethod.setBm(ref goSkip, "ctrlSkip", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
			goSkip.SetActive(false);
			GameObject goBatu = new GameObject("goZmItemBgBatu");
			MyLib.MyMethod.setBm(ref goBatu, "destroyZmItem", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
			goBatu.SetActive(false);
			Hidden("goFade", "goMask", "goHeaderOff", "goTyperText", "goOverRay", "goOdokasiMask", "goTikatika", "goEXPTika", "goPowerGaugeEXPTika");
			// the item icon selects itself when tapped; its select mark starts off, as in its prefab
			GameObject goIcon = (GameObject)Resources.Load("Item/Item24icon");
			goIcon.tag = "ItemIcon";
			MyLib.MyMethod.setBm(ref goIcon, "selectItem", MyLib.MyDT.EnumBtnTarget.SceneManager, new[] { "24" });
			goIcon.transform.FindChild("select24").GetComponent<UISprite>().enabled = false;
		});
	}

	/// <summary>Scene objects that start hidden: the fields of these names point at them.</summary>
	public static void Hidden(params string[] strArrName)
	{
		foreach (string strName in strArrName) new GameObject(strName).SetActive(false);
	}

	/// <summary>The typer on "TyperManager", at the speeds the scenes set.</summary>
	public static T Typer<T>() where T : MonoBehaviour
	{
		T tt = new GameObject("TyperManager").AddComponent<T>();
		foreach (string strField in new[] { "fNormalSpeedText", "fIntervalQ" }) typeof(T).GetField(strField).SetValue(tt, 0.05f);
		typeof(T).GetField("fFastSpeedText").SetValue(tt, 0.01f);
		return tt;
	}
}
