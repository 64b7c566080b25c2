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
			Hidden("goAllNonActive", "goFadeIn", "goMenuPopUp", "goStgSelectPopUp", "goBtn");
			HiddenSprite("goTitleLogo");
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
			Stage(go.AddComponent<GameManager>());
			go.AddComponent<ItemManager>();
			HiddenSprite("goStgTitle");
			Hidden("goAdButton2", "goFadeIn");
			for (int i = 1; i <= 38; i++) ItemIcon("Item/item" + i + "icon", i.ToString());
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
			Stage(go.AddComponent<EndingManager>());
			go.AddComponent<ItemEndingManager>();
			go.AddComponent<T>();
			HiddenSprite("goBgTitle");
			ItemIcon("Item/Item24icon", "24");
		});
	}

	/// <summary>What a stage or ending scene holds beside its managers: the typer, the talk window with its
	/// parts (its "Tap" is goTap) and the talk label, the footer with its arrows, the skip and the item
	/// zoom's close button, and what starts hidden.</summary>
	private static void Stage(EndingManager em)
	{
		Typer<TypingTextEnd>();
		GameObject goTalk = new GameObject("goTalkCommon");
		foreach (string strPart in new[] { "WindowBack", "Tap", "FullLabel", "NameLabel", "uilFullLabel" }) new GameObject(strPart).transform.SetParent(goTalk.transform);
		em.goTap = goTalk.transform.FindChild("Tap").gameObject;
		goTalk.SetActive(false);
		GameObject goFooter = new GameObject("goFooterParrent");
		new GameObject("goFooterLeft").transform.SetParent(goFooter.transform);
		new GameObject("goFooterRight").transform.SetParent(goFooter.transform);
		foreach (var (strName, strMethod) in new[] { ("goSkip", "ctrlSkip"), ("goZmItemBgBatu", "destroyZmItem") })
		{
			GameObject goBtn = new GameObject(strName);
			MyLib.MyMethod.setBm(ref goBtn, strMethod, MyLib.MyDT.EnumBtnTarget.SceneManager, new string[0], false);
			goBtn.SetActive(false);
		}
		Hidden("goFade", "goMask", "goHeaderOff", "goTyperText", "goOverRay", "goOdokasiMask", "goTikatika", "goEXPTika", "goPowerGaugeEXPTika");
	}

	/// <summary>An item icon's prefab: it selects its item when tapped, and its select mark starts off.</summary>
	private static void ItemIcon(string strPrefab, string strNum)
	{
		GameObject goIcon = (GameObject)Resources.Load(strPrefab);
		goIcon.tag = "ItemIcon";
		MyLib.MyMethod.setBm(ref goIcon, "selectItem", MyLib.MyDT.EnumBtnTarget.SceneManager, new[] { strNum });
		goIcon.transform.FindChild("select" + strNum).GetComponent<UISprite>().enabled = false;
	}

	/// <summary>Scene objects that start hidden: the fields of these names point at them.</summary>
	public static void Hidden(params string[] strArrName)
	{
		foreach (string strName in strArrName) new GameObject(strName).SetActive(false);
	}

	/// <summary>Sprites that start hidden: the titles and the logo, whose alpha the scripts fade or blink.</summary>
	public static void HiddenSprite(string strName)
	{
		new GameObject(strName).AddComponent<UISprite>().gameObject.SetActive(false);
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
