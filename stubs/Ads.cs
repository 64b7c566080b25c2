// Ad stand-ins: the ad services are not rebuilt here; these print what they would show.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance { get; private set; }

	private void Awake() { instance = this; }

	/// <summary>1: bottom banner, 2: top banner.</summary>
	public void ctrlShowBanner(int iBanner, bool bShow)
	{
		Debug.Log("[ad] banner " + iBanner + (bShow ? " show" : " hide"));
	}

	public void ctrlShowInters(bool bShow, float fTime)
	{
		Debug.Log("[ad] interstitial" + (bShow ? " show" : " hide"));
	}
}

public class ClickHandler : MonoBehaviour
{
	public static ClickHandler Instance { get; private set; }

	private void Awake() { Instance = this; }

	public void onShowBtnClick() { Debug.Log("[ad] native show"); }
	public void onHideBtnClick() { Debug.Log("[ad] native hide"); }
}
