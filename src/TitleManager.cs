/*
 * Drives the title screen. Start registers the title and stage-select sounds, turns on AppManager
 * purchase flags from saved purchase values, shows banner 1 unless bkakinNoAd is set, and starts
 * coroutines that reveal the logo and buttons, add titlelogotenmetu to the logo after 36 seconds
 * and may pop up the kakinCM prefab. The menu and stage-select popups then open and close with
 * their sounds, and startGame or startStg picks the stage to play and fades into the Load scene.
 * setStgSelect hides the lock sprites on stage buttons up to the next uncleared stage. Debug
 * methods rewrite saved progress and purchase keys or jump to an ending scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TitleManager : MonoBehaviour {

	public GameObject goBottomObj;
	/// <summary>
	/// Seconds btnActOn waits before setting bBtnActFlg again, so setStgSelect ignores repeat calls
	/// within 0.21 seconds.
	/// </summary>
	private float fBtnWait = 0.21f;
	
	/// <summary>
	/// Scratch references for setBottomObj and setItemPricePanel.
	/// </summary>
	private GameObject goTmp;
	private GameObject goTmp2;
	private GameObject goTmp3;

	/// <summary>
	/// Stage buttons 1 to 8; each needs a child named LockN, N being its stage, with a UISprite
	/// that setStgSelect disables to show the stage as open.
	/// </summary>
	public  GameObject goStg1Btn;
	public  GameObject goStg2Btn;
	public  GameObject goStg3Btn;
	public  GameObject goStg4Btn;
	public  GameObject goStg5Btn;
	public  GameObject goStg6Btn;
	public  GameObject goStg7Btn;
	public  GameObject goStg8Btn;

	[SerializeField]
	private  GameObject goAllNonActive;
	[SerializeField]
	private  GameObject goFadeIn;
	public BtnMng bNextBtnBtm;

	/// <summary>
	/// Set by startGame so a second press returns at once; startStg neither reads nor sets it.
	/// </summary>
	public bool    bNextBtnUsed;

	[SerializeField]
	private  GameObject goTitleLogo;
	[SerializeField]
	private  GameObject goMenuPopUp;
	[SerializeField]
	private  GameObject goStgSelectPopUp;
	[SerializeField]
	private  GameObject goBtn;

	/// <summary>
	/// Gate for setStgSelect: set by setStgSelectPopUp, cleared when setStgSelect runs its body,
	/// and set again by btnActOn after fBtnWait.
	/// </summary>
	private bool bBtnActFlg;
	/// <summary>
	/// Instances of Common prefabs created under goBottomObj; null while not shown.
	/// </summary>
	private GameObject goHelp;
	private GameObject goKakinMenu;
	private GameObject goKakinCM;
	
	/******************************
	音楽を再生して、ロゴを表示する
	*******************************/
	private void Start ()
	{
		// Clears BGM and SE left registered by the previous scene before registering this screen's
		// sounds; title plays at once, stagebgm waits for the stage-select popup.
		AudioManager.instance._Destroy(enumSoundType.BGM,true);
		AudioManager.instance._Destroy(enumSoundType.SE ,true);
		AudioManager.instance._SetData("title",enumSoundType.BGM ,false,0.7f,true);
		AudioManager.instance._SetData("clear",enumSoundType.SE ,false,0.5f,false);
		AudioManager.instance._SetData("button",enumSoundType.SE  ,false,0.5f,false);
		AudioManager.instance._SetData("stagebgm",enumSoundType.BGM ,false,0.5f,true);
		AudioManager.instance._SetData("start",enumSoundType.SE ,false,0.5f,false);
		AudioManager.instance._SetData("cancel",enumSoundType.SE ,false,0.5f,false);
		AudioManager.instance._Play("title");
		// A saved value of "1" turns flags on: allactive sets both, skipactive and noadactive one
		// each. These checks only set flags true; none clears one.
		if(PPManager.instance.getPPPurchase("allactive") == "1"){
			 AppManager.instance.bkakinNoAd = true;
			 AppManager.instance.bkakinSkipBtn = true;
		}
		if(PPManager.instance.getPPPurchase("skipactive") == "1"){
			 AppManager.instance.bkakinSkipBtn = true;
		}
		if(PPManager.instance.getPPPurchase("noadactive") == "1"){
			 AppManager.instance.bkakinNoAd = true;
		}
		// Shows banner 1 and hides banner 2, the reverse of ResultManager.
		if( ! AppManager.instance.bkakinNoAd ){
			AdsManager.instance.ctrlShowBanner( 2, false );
			AdsManager.instance.ctrlShowBanner( 1, true );
		}

		goAllNonActive.SetActive( true );
		// With 3 seconds, the logo shows at 3 seconds and the buttons at 6; finishAllEffect shows
		// both at once.
		StartCoroutine( "scTitlLogo" , 3f );
		StartCoroutine("scTenmetuStart");

		StartCoroutine("scRandumKakinCM");

	}

	/// <summary>
	/// After one second, creates Common/kakinCM under goBottomObj with a 1 in 5 chance;
	/// setLotteryGimmik is drawn even when bkakinNoAd is set, and then nothing is shown.
	/// </summary>
	private IEnumerator scRandumKakinCM(){
		yield return new WaitForSeconds(1f);
		if( setLotteryGimmik( 5 )  && ! AppManager.instance.bkakinNoAd ){
			setBottomObj("Common/kakinCM" ,ref goKakinCM);
		}
	}
	/******************************
	各種抽選処理
	*******************************/
	protected bool setLotteryGimmik( int iLotteryNum ){
		// The int overload of Random.Range excludes the upper bound, so iRnd runs from 0 to
		// iLotteryNum-1 and hitting 1 has chance 1/iLotteryNum: 5 gives 20%. An iLotteryNum of 1
		// or less always yields 0 and so false.
		int iRnd = Random.Range(0 , iLotteryNum );
		if( iRnd == 1){
			return true;
		}else{
			return false;
		}
	}

	public void closeKakinCM(){
		// Clearing the reference lets showKakinMenu's null check skip a second Destroy.
		Destroy( goKakinCM );
		goKakinCM = null;
	}

	// スクリーンネイティブ広告呼び出し
	private IEnumerator scScreenNativeAD(){
		yield return new WaitForSeconds(0.2f);
		ClickHandler.Instance.onShowBtnClick();
	}
	/******************************
	tenmetu.csを待機起動の為にコルーチン化
	*******************************/
	private IEnumerator scTenmetuStart(){
	 	// After 36 seconds the component is added; GetComponent<tenmetu> then needs a tenmetu on
	 	// the logo, such as the component just added if it derives from tenmetu.
	 	yield return new WaitForSeconds(36f);
		goTitleLogo.gameObject.AddComponent<titlelogotenmetu>();
		goTitleLogo.gameObject.GetComponent<tenmetu>().tenmetuEffect();

	}

	/****************************
	 アロータッチ可否
	*****************************/
	public void touchAvailable (){
		goAllNonActive.SetActive(false);
	}

	/****************************
	ゲームスタート
	*****************************/
	public void startGame(string[] strArry){
		// bNextBtnUsed stays true after the first press, so later presses return before any sound
		// or fade.
		if(bNextBtnUsed)return;
		goAllNonActive.SetActive(false);
		AudioManager.instance._Play("start");
		// Starts at the stage after the last cleared one: iClearStgNum 3 gives stage 4.
		AppManager.instance.iChallengeStgNum = PPManager.instance.iClearStgNum +1;
		//シーン遷移
		StartCoroutine( "scFadeIn" , strArry[0] );
		bNextBtnUsed = true;
	}

	private IEnumerator scFadeIn ( string nextSceneName ){
		// Shows the fade object and waits two seconds for it before handing the scene name to
		// AppManager and moving to the Load scene.
		goFadeIn.SetActive( true );
		yield return  new WaitForSeconds( 2f );
		AppManager.instance.strLoadScene =  nextSceneName;
		AppManager.instance.setMoveScene("Load");
	}

	private IEnumerator scTitlLogo( float fTime ){
		
		yield return new WaitForSeconds( fTime );
		goTitleLogo.SetActive(true);
		yield return new WaitForSeconds( fTime  );
		goBtn.SetActive(true);

	}

	public void finishAllEffect(){
		// scTitlLogo keeps running and later sets both active again, which changes nothing once
		// they are shown.
		goTitleLogo.SetActive(true);
		goBtn.SetActive(true);
	}

	/****************************
	ポップアップを閉じる
	*****************************/
	public void closePopUp(){
		AudioManager.instance._Play("cancel");
		goMenuPopUp.SetActive(false);
	}

	/****************************
	メニューボタンをクリックした時の処理
	*****************************/
	public void setMenuPopUp(){
		AudioManager.instance._Play("button");
		goMenuPopUp.SetActive(true);
	}
	/****************************
	ポップアップ表示用
	*****************************/
	public void setStgSelectPopUp(){
		// Swaps title music for stagebgm and sets bBtnActFlg so the setStgSelect call below
		// updates the lock sprites.
		AudioManager.instance._Stop(new string[]{"title"});
		AudioManager.instance._Play("button");
		AudioManager.instance._Play("stagebgm");
		bBtnActFlg = true;
		goStgSelectPopUp.SetActive(true);
		setStgSelect();
	}
	/****************************
	ポップアップを閉じる
	*****************************/
	public void closeStgSelectPopUp(){
		// Undoes setStgSelectPopUp: stagebgm is stopped over 0.5 seconds and title plays again.
		AudioManager.instance._StopEffect("stagebgm",0.5f);
		AudioManager.instance._Play("cancel");
		AudioManager.instance._Play("title");
		goStgSelectPopUp.SetActive(false);
	}

	/******************************
	ボタンアクトオンコルーチン
	*******************************/
	private IEnumerator btnActOn(){
		yield return new WaitForSeconds(fBtnWait);
		bBtnActFlg = true;
	}

	/****************************
	ゲームスタート
	*****************************/
	public void startStg(string[] strArry){
		AudioManager.instance._Play("start");
		// strArry[0] must be a stage number as text, since int.Parse throws on anything else; the
		// target scene is always Game, and each press starts another fade.
		AppManager.instance.iChallengeStgNum = int.Parse(strArry[0]);
		//シーン遷移
		StartCoroutine( "scFadeIn" , "Game" );
	}
	/****************************
	デバック用処理(早く終わらすときにSTG1から10のボタンに設定して使う)
	*****************************/
	public void debugNormalEnd( string[] strArrArgs ){
		// Cases 1 and 4 both go to NormalEnd1 and differ only in the ItemGeted string written; 2
		// goes to NormalEnd2, 3 to BadEnd, and any other value does nothing.
		switch(strArrArgs[0].ToString()){
			case "1":
				PlayerPrefs.SetString("EndingNum","1");
				PlayerPrefs.SetString("ItemGeted","0000000");
				StartCoroutine( "scDebugNormalEnd" );
				break;
			case "2":
				PlayerPrefs.SetString("EndingNum","2");
				StartCoroutine( "scDebugNormalEnd2" );
				break;
			case "3":
				PlayerPrefs.SetString("EndingNum","3");
				StartCoroutine( "scDebugBadEnd" );
				break;
			case "4":
				PlayerPrefs.SetString("EndingNum","1");
				PlayerPrefs.SetString("ItemGeted","1111111");
				StartCoroutine( "scDebugNormalEnd" );
				break;
			default:
				break;
		}
	}
	public void debugResetAll(){
		AudioManager.instance._Play("button");
		// GameObject.Find needs an active object named resetAll carrying a TweenAlpha, or this
		// line throws before any key is deleted.
		GameObject.Find("resetAll").GetComponent<TweenAlpha>().enabled = true;
		PlayerPrefs.DeleteKey("skipactive");
		PlayerPrefs.DeleteKey("noadactive");
		PlayerPrefs.DeleteKey("allactive");
		PlayerPrefs.DeleteKey("ItemGeted");
		PlayerPrefs.DeleteKey("ProfileKaihou");
		PlayerPrefs.DeleteKey("EndingNum");
		PlayerPrefs.DeleteKey("TrueEndClear");
		PlayerPrefs.DeleteKey("NormalEndClear");
		PlayerPrefs.DeleteKey("ClearStgNum");
		PlayerPrefs.DeleteKey("Review");
		// Zeroes the in-memory stage counters so the deleted progress takes effect now; the
		// AppManager bkakin flags are left untouched.
		PPManager.instance.iClearStgNum = 0;
		AppManager.instance.iChallengeStgNum = 0;
	}

	public void debugSetComp(){
		AudioManager.instance._Play("button");
		// Needs an active object named setComp carrying a TweenAlpha; ClearStgNum goes through
		// PPManager.setPP while the other keys go straight to PlayerPrefs.
		GameObject.Find("setComp").GetComponent<TweenAlpha>().enabled = true;
		PlayerPrefs.SetString("ItemGeted","1111110");
		PlayerPrefs.SetString("ProfileKaihou","111111");
		PlayerPrefs.SetString("EndingNum","1");
		PlayerPrefs.SetString("TrueEndClear","1");
		PlayerPrefs.SetString("NormalEndClear","1");
		// If iClearStgNum becomes 7, setStgSelect reaches case 8 and opens all eight buttons.
		PPManager.instance.setPP("ClearStgNum" , 7);
		PlayerPrefs.SetString("skipactive","1");
		PlayerPrefs.SetString("noadactive","1");
		PlayerPrefs.SetString("allactive","1");
	}
	public void debugSetNormalEndClear(){
		PPManager.instance.setPP("ClearStgNum" , 7);
		PlayerPrefs.SetString("NormalEndClear","1");
	}
	/******************************
	デバック用（１）NormalENDクリア
	*******************************/
	protected IEnumerator scDebugNormalEnd(){
		//タッチ禁止
		goAllNonActive.SetActive(true);
		// Same steps as scFadeIn, with touch blocked first, a 2.5-second wait and a fixed scene
		// name.
		goFadeIn.SetActive( true );
		yield return  new WaitForSeconds( 2.5f );
		AppManager.instance.strLoadScene =  "NormalEnd1";
		AppManager.instance.setMoveScene("Load");
	}
	protected IEnumerator scDebugNormalEnd2(){
		//タッチ禁止
		goAllNonActive.SetActive(true);
		goFadeIn.SetActive( true );
		yield return  new WaitForSeconds( 2.5f );
		AppManager.instance.strLoadScene =  "NormalEnd2";
		AppManager.instance.setMoveScene("Load");
	}
	/******************************
	デバック用②BadENDクリア
	*******************************/
	protected IEnumerator scDebugBadEnd(){
		goAllNonActive.SetActive(true);
		goFadeIn.SetActive( true );
		yield return  new WaitForSeconds( 2.5f );
		AppManager.instance.strLoadScene =  "BadEnd";
		AppManager.instance.setMoveScene("Load");
	}

	/******************************
	ヘルプを開く
	*******************************/
	private void showHelp(){
		AudioManager.instance._Play("button");
		// Keeps the new instance in goHelp so closeHelp can destroy it.
		setBottomObj("Common/Help" , ref goHelp);
	}
	private void closeHelp(){
		AudioManager.instance._Play("cancel");
		Destroy( goHelp );
		goHelp = null;
	}

	/* 汎用関数===========================
	ボトムオブジェクトの配下にオブジェクトの作成
	===================================*/
	protected void setBottomObj( string strPrefabPath){
		// Instantiates the prefab at strPrefabPath, parents it under goBottomObj and then drops
		// goTmp, so the caller keeps no handle; use the ref overload when the object must be
		// destroyed later.
		goTmp = MyLib.MyMethod.setInstantiate( strPrefabPath  );
		MyLib.MyMethod.setParrent( ref goTmp , ref goBottomObj);
		tmpNull();
	}
	protected GameObject setBottomObj( string strPrefabPath , ref GameObject goObj ){
		// Stores the new object in goObj and returns it too; an instance already held in goObj is
		// overwritten without being destroyed.
		goObj = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goObj , ref goBottomObj);
		return goObj;
	}
	/****************************
	ステージ選択ポップアップの表示内容を設定する。
	*****************************/
	public void setStgSelect(){
		// Runs on every call, even when bBtnActFlg blocks the rest.
		goAllNonActive.SetActive(false);
		if(bBtnActFlg){
			bBtnActFlg = false;
			StartCoroutine("btnActOn");
			// Opens buttons 1 through the next stage to play: iClearStgNum 2 gives case 3, hiding
			// Lock1 to Lock3. Values outside 1 to 8 hide nothing, and this code only disables
			// sprites, never re-enables them.
			switch(PPManager.instance.iClearStgNum+1){
				case 1:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 2:

					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 3:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 4:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg4Btn.transform.FindChild("Lock4").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 5:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg4Btn.transform.FindChild("Lock4").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg5Btn.transform.FindChild("Lock5").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 6:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg4Btn.transform.FindChild("Lock4").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg5Btn.transform.FindChild("Lock5").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg6Btn.transform.FindChild("Lock6").gameObject.GetComponent< UISprite >().enabled = false ;
				break;
				case 7:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg4Btn.transform.FindChild("Lock4").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg5Btn.transform.FindChild("Lock5").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg6Btn.transform.FindChild("Lock6").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg7Btn.transform.FindChild("Lock7").gameObject.GetComponent< UISprite >().enabled = false ;
				break;	
				case 8:
					goStg1Btn.transform.FindChild("Lock1").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg2Btn.transform.FindChild("Lock2").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg3Btn.transform.FindChild("Lock3").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg4Btn.transform.FindChild("Lock4").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg5Btn.transform.FindChild("Lock5").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg6Btn.transform.FindChild("Lock6").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg7Btn.transform.FindChild("Lock7").gameObject.GetComponent< UISprite >().enabled = false ;
					goStg8Btn.transform.FindChild("Lock8").gameObject.GetComponent< UISprite >().enabled = false ;					
				break;	
				default:
				break;
			}			
		}
	}

	/* 汎用関数===========================
	GameObjectTemporaryにNullを代入する。
	===================================*/
	protected void tmpNull(){
		goTmp = null;
	}
	/******************************
	プロフィール解放演出
	*******************************/
	private IEnumerator scProfileKaihou (){
		// Creates Common/profileKaihou under goBottomObj without keeping a reference; the 4-second
		// wait only delays the end of the coroutine.
		setBottomObj( "Common/profileKaihou");
		AudioManager.instance._Play("kaifuku");
		yield return new WaitForSeconds( 4f );
	}
	/******************************
	課金メニューを開く
	*******************************/
	private void showKakinMenu(){
		// Removes any kakinCM popup before the menu opens.
		if(goKakinCM != null) Destroy( goKakinCM );
		goKakinCM = null;
		AudioManager.instance._Play("button");
		setBottomObj("Common/kakinMenu" ,ref goKakinMenu);
		// Each kakinbuttonN needs a price child holding a kakakuLabel UILabel; the price strings
		// come from AppManager.
		setItemPricePanel("kakinbutton1" , AppManager.instance.strItem1Price);
		setItemPricePanel("kakinbutton2" , AppManager.instance.strItem2Price);
		setItemPricePanel("kakinbutton3" , AppManager.instance.strItem3Price);
		// && binds tighter than ||, so this means allactive, or both skipactive and noadactive;
		// then all three kakinbuttonkabuse covers show. Otherwise skipactive shows cover 2 and
		// noadactive cover 3 below.
		if(PPManager.instance.getPPPurchase("allactive") == "1" || 
		   PPManager.instance.getPPPurchase("skipactive") == "1" && PPManager.instance.getPPPurchase("noadactive") == "1"){
			goKakinMenu.transform.FindChild("kakinbuttonkabuse1").gameObject.SetActive(true);			
			goKakinMenu.transform.FindChild("kakinbuttonkabuse2").gameObject.SetActive(true);			
			goKakinMenu.transform.FindChild("kakinbuttonkabuse3").gameObject.SetActive(true);
		}
		if(PPManager.instance.getPPPurchase("skipactive") == "1"){
			goKakinMenu.transform.FindChild("kakinbuttonkabuse2").gameObject.SetActive(true);			
		}
		if(PPManager.instance.getPPPurchase("noadactive") == "1"){
			goKakinMenu.transform.FindChild("kakinbuttonkabuse3").gameObject.SetActive(true);
		}
	}

	private void setItemPricePanel(string strTarget ,string strItemPrice ){
		// Walks kakinbuttonN, then price, then kakakuLabel; if FindChild finds no child of a name
		// it returns null, and reading gameObject from it throws.
		goTmp = goKakinMenu.transform.FindChild(strTarget).gameObject;
		goTmp2 = goTmp.transform.FindChild("price").gameObject;
		goTmp2.transform.FindChild("kakakuLabel").gameObject.GetComponent<UILabel>().text = strItemPrice ;
	}
	/******************************
	課金メニューを閉じる
	*******************************/
	private void closeKakinMenu(){
		AudioManager.instance._Play("cancel");
		Destroy( goKakinMenu );
		goKakinMenu = null;
	}
	/******************************
	課金状態をリセットする
	*******************************/
	public void resetKakin(){
		// Deletes only the three saved purchase keys; AppManager flags already set stay set.
		PlayerPrefs.DeleteKey("skipactive");
		PlayerPrefs.DeleteKey("noadactive");
		PlayerPrefs.DeleteKey("allactive");
	}


}
