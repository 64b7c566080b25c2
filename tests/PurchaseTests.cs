/*
 * Checks the purchase menu and what each product grants, through SceneManager's buyProduct and
 * RestorePurchases with the store's paid flag switched for the test. HideCovers changes the loaded
 * menu prefab itself, so it has to run before showKakinMenu creates the menu; Covered reads
 * whether cover i of the open menu is active.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
	// the purchase menu's prefab is missing art: its covers start hidden, as a menu's covers do
	private static void HideCovers()
	{
		Transform trMenu = ((GameObject)Resources.Load("Common/kakinMenu")).transform;
		for (int i = 1; i <= 3; i++) trMenu.FindChild("kakinbuttonkabuse" + i).gameObject.SetActive(false);
	}

	private static bool Covered(int i)
	{
		return Play.Active("kakinMenu(Clone)").transform.FindChild("kakinbuttonkabuse" + i).gameObject.activeSelf;
	}

	[Fact]
	public void KakinMenuShowsPricesAndCoversWhatIsBought()
	{
		using Play p = new Play(("skipactive", "1"));
		HideCovers();
		AppManager.instance.strItem1Price = "price1";
		p.Do("send SceneManager showKakinMenu");
		Transform trMenu = Play.Active("kakinMenu(Clone)").transform;
		Assert.Equal("price1", trMenu.FindChild("kakinbutton1/price/kakakuLabel").GetComponent<UILabel>().text);
		Assert.False(Covered(1));
		Assert.True(Covered(2));
		Assert.False(Covered(3));
		p.Do("send SceneManager closeKakinMenu");
		Assert.Null(Play.Active("kakinMenu(Clone)"));
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothing()
	{
		using Play p = new Play();
		// Each product id, left unpaid, is reported as unpaid and grants no flag and no saved
		// record.
		foreach (string strId in new[] { "skipbutton_noad", "activeskipbutton", "noad" })
			Assert.Contains("[store] purchase " + strId + ": unpaid", p.Do("send SceneManager buyProduct " + strId));
		Assert.False(AppManager.instance.bkakinNoAd || AppManager.instance.bkakinSkipBtn);
		Assert.False(PlayerPrefs.HasKey("allactive") || PlayerPrefs.HasKey("skipactive") || PlayerPrefs.HasKey("noadactive"));
	}

	[Fact]
	public void PaidPurchasesGrantWhatEachProductNamesAndCoverTheOpenMenu()
	{
		using (Play p = new Play())
		{
			// Set after new Play, whose constructor resets it to false.
			UnityPurchasing.SetPaidForTest(true);
			string strOut = p.Do("send SceneManager buyProduct activeskipbutton");
			Assert.True(AppManager.instance.bkakinSkipBtn);
			Assert.False(AppManager.instance.bkakinNoAd);
			Assert.Equal("1", PlayerPrefs.GetString("skipactive"));
			Assert.DoesNotContain("[ad]", strOut);
		}
		using (Play p = new Play())
		{
			UnityPurchasing.SetPaidForTest(true);
			string strOut = p.Do("send SceneManager buyProduct noad");
			Assert.True(AppManager.instance.bkakinNoAd);
			Assert.False(AppManager.instance.bkakinSkipBtn);
			// The no-ad product hides both banners and the native ad, in that order.
			Assert.Contains("[ad] banner 2 hide\n[ad] banner 1 hide\n[ad] native hide", strOut.Replace("\r", ""));
		}
		using (Play p = new Play())
		{
			HideCovers();
			p.Do("send SceneManager showKakinMenu");
			// The menu is open before the bundle is bought, so the purchase covers its three
			// buttons and sets allactive, skipactive and noadactive.
			UnityPurchasing.SetPaidForTest(true);
			string strOut = p.Do("send SceneManager buyProduct skipbutton_noad");
			Assert.True(AppManager.instance.bkakinNoAd && AppManager.instance.bkakinSkipBtn);
			Assert.Equal("111", PlayerPrefs.GetString("allactive") + PlayerPrefs.GetString("skipactive") + PlayerPrefs.GetString("noadactive"));
			Assert.Contains("[ad] native hide", strOut);
			Assert.True(Covered(1) && Covered(2) && Covered(3));
		}
	}

	[Fact]
	public void RestorePurchasesDoesNothingOnADesktop()
	{
		using Play p = new Play();
		UnityPurchasing.SetPaidForTest(true);
		// Even with the paid flag set, restoring prints no store line and grants nothing.
		Assert.DoesNotContain("[store]", p.Do("send SceneManager RestorePurchases"));
		Assert.False(PlayerPrefs.HasKey("allactive") || AppManager.instance.bkakinSkipBtn);
	}
}
