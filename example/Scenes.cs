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
		Ending<NormalEnd1>("NormalEnd1");
		Ending<NormalEnd2>("NormalEnd2");
		Ending<BadEnd>("BadEnd");
		Host.AddScene("Profile", () => {
			new GameObject("SceneManager").AddComponent<ProfileMananer>();
			Typer<TypingTextProfile>();
		});
		Host.AddScene("AfterStory", () => {
			new GameObject("SceneManager").AddComponent<AfterStoryManager>();
			Typer<TypingTextAfter>();
		});
		Host.AddScene("Gallery", () => {});
		Host.AddScene("GameOver", () => {});
	}

	private static void Ending<T>(string strScene) where T : StgBaseEnd
	{
		Host.AddScene(strScene, () => {
			GameObject go = new GameObject("SceneManager");
			go.AddComponent<EndingManager>();
			go.AddComponent<ItemEndingManager>();
			go.AddComponent<T>();
			Typer<TypingTextEnd>();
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
