/*
 * Base MonoBehaviour for an ending scene. It runs CSV-scripted dialogue, character sprites,
 * background switching, the item bar, a gauge and random scare events, using the EndingManager and
 * ItemEndingManager components on the same GameObject for the scene layout. Subclasses plug in
 * through empty virtual hooks such as AwakeStg, StartStg, setObjBaseBgN/setObjOpteBgN and
 * setEndTalkOption, because Awake and Start here are private. Dialogue needs setCsvData or
 * setCsvDataEnding to run first; ctrlTalk then draws one CSV row per call, and tap buttons bound
 * through MyLib.MyMethod.setBm call setNextTalk or setEndTalk by name to advance. Most coroutines
 * are started by their name as a string, so renaming one breaks those calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StgBaseEnd : MonoBehaviour {

	// 汎用ゲームオブジェクト-------------------
	protected GameObject goJyubakunoKagi;

	// 各クラス------------------
	protected EndingManager GC_EndingManager;
	/// <summary>
	/// Both manager references are read from this same GameObject in Awake, so the scene object
	/// must carry an EndingManager and an ItemEndingManager component.
	/// </summary>
	protected ItemEndingManager GC_ItemManager;

	// iTween関連-------------------
	TweenPosition twpItem;

	// UIパーツオブジェクト参照用-------------------
	protected GameObject goItem;

	// カーソルのオンオフ判定------------------
	// このフラグでarrangeしてカーソルも勝手に変わる
	public bool bLeftCursorOn;
	/// <summary>
	/// chkCursor sets these flags when the matching footer arrow is active, and setFixCursor reads
	/// them back; only resetCursorFlg clears them.
	/// </summary>
	public bool bRightCursorOn;
	public bool bCenterCursorOn;

	// アイテム使用時出現トーク用-------------------
	protected GameObject goTalk;

	// ハッピートゥルーエンド判定用------------
	protected bool bTrueEnd;

	// 隠しログ（回収編とメイキング表示用）
	protected string BeforeGetKakusiStr;
	protected string AfterMakeKakusiStr;

	// セーブデータ.csv用テキスト
	public string[,] strSLoadText;

	// ステージ.csv用テキスト
	public string[,] strStgLoadText;
	/// <summary>
	/// The Tmp tables hold the parsed stage/ending and common CSV files, indexed [row, column]; for
	/// each dialogue row, ctrlTalk points strStgLoadText at one of them.
	/// </summary>
	public string[,] strStgTmpLoadText;

	// 共通.csv用テキスト
	public string[,] strCommonLoadText;
	public string[,] strCommonTmpLoadText;

	protected GameObject goStillEvent;

	/// <summary>
	/// Looked up from the "TyperManager" object whenever ctrlTalk finds it null. setEndTalk and
	/// destroyZmItem set it back to null, so each conversation looks it up again.
	/// </summary>
	public TypingTextEnd ttTypingText;

	// 1回目と2回目以降の場所表示非表示制御用-----------------
	public bool bFirstShowPlaceBg01;
	/// <summary>
	/// setObjBg sets the flag matching the background number (1–16) each time it builds that
	/// background; nothing in this class clears them.
	/// </summary>
	public bool bFirstShowPlaceBg02;
	public bool bFirstShowPlaceBg03;
	public bool bFirstShowPlaceBg04;
	public bool bFirstShowPlaceBg05;
	public bool bFirstShowPlaceBg06;
	public bool bFirstShowPlaceBg07;
	public bool bFirstShowPlaceBg08;
	public bool bFirstShowPlaceBg09;
	public bool bFirstShowPlaceBg10;
	public bool bFirstShowPlaceBg11;
	public bool bFirstShowPlaceBg12;
	public bool bFirstShowPlaceBg13;
	public bool bFirstShowPlaceBg14;
	public bool bFirstShowPlaceBg15;
	public bool bFirstShowPlaceBg16;

	// アイテム検索トーク出現時用--------------------
	protected bool bItemViewTalk;

	// 勝手に動くスクリプト----------------------
	public bool bScNextTalk;

	// アイテム選択で同じものを使ったとき用の記憶フラグ--------------------
	public string strBeforeItemNum;

	// 通常トーク動作中管理用--------------------
	public bool bTalkingFlg;

	// メニュー、ヘルプ表示用--------------------
	private GameObject goMenuPopUp;
	private GameObject goHelp;

	// 名前表示制御用(2回目のCharaでも名前が二回表示されないように)
	private int iNameControlFlg;

	/// <summary>
	/// Whether the current CSV row names a first character (column 1) and a second one (column 9).
	/// ctrlTalk sets both before any sprite setup, because setStandCharaOrFaceIcon and the
	/// name-label guards branch on them.
	/// </summary>
	private bool bFirstCharaActive;
	private bool bSecondCharaActive;
	/// <summary>
	/// Set when a row's column 12 is "1", which marks a pause before the character appears. The
	/// body or icon stays hidden until scNextTalk shows it and clears these flags.
	/// </summary>
	private bool bKankakuFullBody;
	private bool bKankakuFaceIcon;
	/// <summary>
	/// True while setStandChara(string) shows a character standing over the background; moveView,
	/// ctrlTalk and destroyZmItem check it to remove or rebuild that figure.
	/// </summary>
	protected bool bCharaStandBg;

	// 穴作が来てるかどうか
	public bool bAnasakuTalk;
	public bool bKirisimaTalk;
	public bool bReikaTalk;
	public bool bTorimakiTalk;
	protected bool bSyuugouTalk;
	/// <summary>
	/// Character numbers and stand/icon mode from the previous row; setChara compares against them
	/// to decide whether to replay the "CharaSet" tween.
	/// </summary>
	public string strBeforeCharaNum;
	public string strBeforeCharaNumSecond;
	public string strBeforeStandOrIconNum;
	protected bool bOpFlg;
	/// <summary>
	/// Name held back during a pause row; scNextTalk writes it into the name label once the wait
	/// ends.
	/// </summary>
	protected string strTmpKankakuName;
	protected GameObject goFadeInOut;

	// ゲーム管理用--------------
	public bool bGameOver;

	protected GameObject goObake;
	/// <summary>
	/// True while a random scare runs. It blocks setPowerRecovery, keeps the footer hidden at the
	/// end of a talk, and is cleared by the scObakeReturn coroutines.
	/// </summary>
	public bool bOdokasiEvent;
	protected GameObject goSinpakuUp;

	// 現在表示背景位置管理-------------------
	public int iNowBg;

	// 背景表示制御
	protected GameObject goStgTitle;
	protected GameObject goNormalBg;
	protected GameObject goZmBg;
	protected GameObject goZmBg2;

	// 立ち絵表示制御
	protected GameObject goStill;
	/// <summary>
	/// Name of the still currently built, so setStill can skip rebuilding when the same name
	/// repeats.
	/// </summary>
	protected string strStillNameTmp;

	// 背景表示制御
	protected string strBgNameTmp;

	// 動画再生用フラグ
	protected bool bUnityVideo;

	// 選択したアイテム名記録用
	public string strItemNameForGousei;
	/// <summary>
	/// Both hold "item" plus the tapped item number. selectItem fills one or the other depending on
	/// magnifier mode and clears the use pick whenever it sets the combine pick.
	/// </summary>
	public string strItemNameForUse;

	// 汎用--------------------------
	protected int iTmp;

	// GameObjectを一時的に格納する場所--------
	protected GameObject goSceneFadeOut;
	protected GameObject goAdViewPanel;
	protected GameObject goTmp;
	protected GameObject goTmp2;
	protected GameObject goTmp3;
	protected GameObject goBg;
	protected GameObject goEventBuck;

	protected BoxCollider bcTmp;
	protected TweenPosition twpTmp;
	protected TweenScale twsTmp;
	protected TweenAlpha twaTmp;
	protected TweenRotation twrTmp;
	protected UISprite uisTmp;

	/// <summary>
	/// Each entry is "item" followed by a number. setItem loads the "Item/&lt;entry&gt;icon"
	/// prefab, and chkOffSelectItemHide strips the first four characters to reach the matching
	/// "select&lt;number&gt;" highlight object.
	/// </summary>
	public List<string> listItem = new List<string>();	// アイテム格納用

	// CSVファイル参照用--------
	public TextAsset taStgCsvFile;
	public TextAsset taCommonCsvFile;
	private string strCharaNumTmp;

	/// <summary>
	/// Gauge amounts in fill units of the EXP sprite. scObakeReturn and scObakeReturnNonSelf
	/// subtract fOdokasiDownPower, and scPowerRecovery adds fRecoveryPower in five steps.
	/// </summary>
	public float fMoveDownPower = 0.002f;
	public float fOdokasiDownPower = 0.15f;
	public float fRecoveryPower = 0.2f;

	protected bool bKamadoumaTobi;

	protected int iDaiyaruCounterFour;
	protected int iDaiyaruCounterThree;
	protected int iDaiyaruCounterTwo;
	protected int iDaiyaruCounterOne;
	protected bool bDaiyaruFour;
	protected bool bDaiyaruThree;
	protected bool bDaiyaruTwo;
	protected bool bDaiyaruOne;
	protected bool bDaiyaruLockOpen;
	protected bool bDaiyaruLockOpenTosyo;
	protected bool bYoyakuTalk;

	protected bool bGoToRoom;

	protected GameObject goGameOverPopUp;

	public GameObject goPopUpObj;

	//----------------------

	private void Awake()
	{
		// If either component is missing from this GameObject, the reference stays null and later
		// calls through it throw.
		GC_EndingManager		= this.gameObject.GetComponent<EndingManager> ();
		GC_ItemManager			= this.gameObject.GetComponent<ItemEndingManager> ();

		// The subclass setup runs after both managers are cached, so AwakeStg can already use
		// them.
		AwakeStg ();
	}

	protected virtual void AwakeStg()
	{
	}

	void Start ()
	{
		// BGM, SE全停止
		AudioManager.instance._Destroy( enumSoundType.BGM, true );
		AudioManager.instance._Destroy( enumSoundType.SE, true );

		// このシーンのBGMとSE登録
		AudioManager.instance._SetData( "button", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "cancel", enumSoundType.SE, false, 0.3f, false );
		AudioManager.instance._SetData( "kaiki", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "kaifuku", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "item", enumSoundType.SE, false, 0.8f, false );
		AudioManager.instance._SetData( "akanai", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "subtitle", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "unlock", enumSoundType.SE, false, 0.8f, false );
		AudioManager.instance._SetData( "itemselect", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "hikido", enumSoundType.SE, false, 0.7f, false );
		AudioManager.instance._SetData( "open", enumSoundType.SE, false, 0.7f, false );
		AudioManager.instance._SetData( "view", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "tukue", enumSoundType.SE, false, 0.5f, false );
		AudioManager.instance._SetData( "hitokage", enumSoundType.SE, false, 0.5f, false );
		
		// Stage-specific Start work runs only after the shared sound effects are registered, so
		// subclasses can play them at once.
		StartStg();
	}

	protected virtual void StartStg()
	{
	}

	// 一時保存用を解放する汎用メソッド------------------
	protected void tmpNull()
	{
		// Clears the shared scratch references so the next helper starts from null. The objects
		// themselves are not destroyed, and twrTmp is not among the references cleared.
		goTmp 	= null;
		goTmp2 	= null;
		goTmp3 	= null;

		twpTmp 	= null;
		twaTmp 	= null;
		twsTmp 	= null;

		uisTmp 	= null;
		bcTmp 	= null;
	}

#region "背景移動"

#region "背景移動系"

	// 背景移動メソッド-------------------------------
	protected void moveView(string[] strArrArg)
	{
		// strArrArg[0] is the background number as text. int.Parse throws on non-numeric input,
		// and numbers outside 1–16 leave no background built.
		AudioManager.instance._Play( "view" );

		// A character standing over the old background is removed first, so it does not carry over
		// to the new one.
		if ( bCharaStandBg )
		{
			resetStandChara ();
			bCharaStandBg = false;
		}

		// 背景位置管理用をセット-----------------
		iNowBg = int.Parse (strArrArg[0]);
		
		// 背景を表示する
		setObjBg ();
		// The subclass hook configures the footer arrows after the new background exists.
		setFooterBtnParamOpt ();

		// Only the manual move runs scFooterBtn, which hides the footer for 0.3 s; autoMoveView
		// skips this step and otherwise does the same work.
		StartCoroutine( "scFooterBtn" );

		// 未使用Assetsの解放
		Resources.UnloadUnusedAssets();
	}

	// 自動 背景移動メソッド-------------------------------
	protected void autoMoveView(string[] strArrArg)
	{
		AudioManager.instance._Play( "view" );
		if ( bCharaStandBg )
		{
			resetStandChara ();
			bCharaStandBg = false;
		}
		
		// 背景位置管理用をセット-----------------
		iNowBg = int.Parse (strArrArg[0]);
		
		// 背景を表示する
		setObjBg ();
		setFooterBtnParamOpt ();

		// 未使用Assetsの解放
		Resources.UnloadUnusedAssets();
	}

	IEnumerator scFooterBtn()
	{
		// goAllNotActive stays on and the footer off for 0.3 s. After that the footer comes back
		// only when no scare is running, and goAllNotActive is switched off in both cases.
		GC_EndingManager.goAllNotActive.SetActive( true );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );

		yield return new WaitForSeconds( 0.3f );

		// フッドボタンパラメータセットはメソッド内でやる
		if ( !bOdokasiEvent )
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive( true );
			GC_EndingManager.goAllNotActive.SetActive( false );
		}
		else
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );
			GC_EndingManager.goAllNotActive.SetActive( false );
		}
	}

	// 背景作成メソッド--------------------------------
	protected void setBottomObj( string strPrefabPath )
	{
		// The instance is parented under goBottomObj, and then the scratch reference is cleared,
		// so this overload gives the caller no handle to it.
		goTmp = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goTmp, ref GC_EndingManager.goBottomObj );
		tmpNull ();
	}
	
	protected GameObject setBottomObj( string strPrefabPath, ref GameObject goObj )
	{
		// This overload stores the new instance in the caller's field and also returns it, so it
		// can later be destroyed through that field.
		goObj = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goObj, ref GC_EndingManager.goBottomObj );
		return goObj;
	}
	
	protected void setTopObj( string strPrefabPath, ref GameObject goObj )
	{
		// Parents the instance under goTopObj. tmpNull only clears the scratch fields, so goObj
		// keeps the instance.
		goObj = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goObj, ref GC_EndingManager.goTopObj );
		tmpNull ();
	}
	protected void setMiddleObj( string strPrefabPath )
	{
		// Same as the first setBottomObj, but under goMiddleObj; no handle to the instance
		// survives.
		goTmp = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goTmp, ref GC_EndingManager.goMiddleObj );
		tmpNull ();
	}
	protected GameObject setMiddleObj( string strPrefabPath, ref GameObject goObj )
	{
		goObj = MyLib.MyMethod.setInstantiate( strPrefabPath );
		MyLib.MyMethod.setParrent( ref goObj, ref GC_EndingManager.goMiddleObj );
		return goObj;
	}

	// 背景を作る--------------------
	protected void setObjBg()
	{
		// The previous background is destroyed first. setBg uses the same goBg field, so whichever
		// of the two ran last owns the background.
		Destroy (goBg);
		goBg = null;
		
		// Each number calls its base builder, then its option builder, then marks the place as
		// shown. For example, iNowBg 3 runs setObjBaseBg3, then setObjOpteBg3, then sets
		// bFirstShowPlaceBg03. Values outside 1–16 build nothing.
		switch (iNowBg)
		{
		case 1:
			setObjBaseBg1();
			setObjOpteBg1();
			bFirstShowPlaceBg01 = true;
			break;
		case 2:
			setObjBaseBg2();
			setObjOpteBg2();
			bFirstShowPlaceBg02 = true;
			break;
		case 3:
			setObjBaseBg3();
			setObjOpteBg3();
			bFirstShowPlaceBg03 = true;
			break;
		case 4:
			setObjBaseBg4();
			setObjOpteBg4();
			bFirstShowPlaceBg04 = true;
			break;
		case 5:
			setObjBaseBg5();
			setObjOpteBg5();
			bFirstShowPlaceBg05 = true;
			break;
		case 6:
			setObjBaseBg6();
			setObjOpteBg6();
			bFirstShowPlaceBg06 = true;
			break;
		case 7:
			setObjBaseBg7();
			setObjOpteBg7();
			bFirstShowPlaceBg07 = true;
			break;
		case 8:
			setObjBaseBg8();
			setObjOpteBg8();
			bFirstShowPlaceBg08 = true;
			break;
		case 9:
			setObjBaseBg9();
			setObjOpteBg9();
			bFirstShowPlaceBg09 = true;
			break;
		case 10:
			setObjBaseBg10();
			setObjOpteBg10();
			bFirstShowPlaceBg10 = true;
			break;
		case 11:
			setObjBaseBg11();
			setObjOpteBg11();
			bFirstShowPlaceBg11 = true;
			break;
		case 12:
			setObjBaseBg12();
			setObjOpteBg12();
			bFirstShowPlaceBg12 = true;
			break;
		case 13:
			setObjBaseBg13();
			setObjOpteBg13();
			bFirstShowPlaceBg13 = true;
			break;
		case 14:
			setObjBaseBg14();
			setObjOpteBg14();
			bFirstShowPlaceBg14 = true;
			break;
		case 15:
			setObjBaseBg15();
			setObjOpteBg15();
			bFirstShowPlaceBg15 = true;
			break;
		case 16:
			setObjBaseBg16();
			setObjOpteBg16();
			bFirstShowPlaceBg16 = true;
			break;
		}
		
		// The cursor flags are sampled after the builders have had the chance to toggle the footer
		// arrows.
		chkCursor ();
	}
	
	// 背景のカーソル表示非表示メソッド
	protected virtual void setCursorCtrl()
	{
		// カーソル非表示
		setCursorShowOff ();		
	}

	// 背景移動後のメソッド
	protected virtual void moveViewEndOption( int iBgNo )
	{
	}

	// 背景フッドボタン-------------------
	protected void setFooterBtnParam( int iNowBgNumber )
	{
		// Hands the work to the subclass hook.
		setFooterBtnParamOpt ();
	}
	
	protected virtual void setFooterBtnParamOpt()
	{
	}
	protected void ctrlFooterBtnShow( bool bShow )
	{
		if (bShow)
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive (true);
		}
		else
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive (false);
		}
	}

	/// <summary>
	/// Plain holder for a background number and its left and right neighbours; all three start at
	/// 0.
	/// </summary>
	public class FooterBtnData
	{
		public int iBgNo;
		public int iLeftBgNo;
		public int iRightBgNo;
		
		public FooterBtnData()
		{
			iBgNo		= 0;
			iLeftBgNo	= 0;
			iRightBgNo	= 0;
		}
	}

#endregion
	// 背景選択のカーソル全部非表示メソッド------------------
	protected void setCursorShowOff()
	{
	}

	// 背景を作る
	// 1
	protected virtual void setObjBaseBg1(){}
	/// <summary>
	/// Each background number has a base hook and an option hook; for numbers 1–16, setObjBg calls
	/// them in that order.
	/// </summary>
	protected virtual void setObjOpteBg1(){}

	// 背景を作る
	// 2
	protected virtual void setObjBaseBg2(){}
	protected virtual void setObjOpteBg2(){}
	
	// 背景を作る
	// 3
	protected virtual void setObjBaseBg3(){}
	protected virtual void setObjOpteBg3(){}

	// 背景を作る
	// 4
	protected virtual void setObjBaseBg4(){}
	protected virtual void setObjOpteBg4(){}

	// 背景を作る
	// 5
	protected virtual void setObjBaseBg5()
	{
		// The base version for background 5 stops the "libor" sound, so an override that does not
		// call it leaves that sound playing.
		AudioManager.instance._Destroy( "libor" );
	}
	protected virtual void setObjOpteBg5(){}

	// 背景を作る
	// 6
	protected virtual void setObjBaseBg6(){}
	protected virtual void setObjOpteBg6(){}

	// 背景を作る
	// 7
	protected virtual void setObjBaseBg7(){}
	protected virtual void setObjOpteBg7(){}

	// 背景を作る
	// 8
	protected virtual void setObjBaseBg8(){}
	protected virtual void setObjOpteBg8(){}

	// 背景を作る
	// 9
	protected virtual void setObjBaseBg9(){}
	protected virtual void setObjOpteBg9(){}

	// 背景を作る
	// 10
	protected virtual void setObjBaseBg10(){}
	protected virtual void setObjOpteBg10(){}

	// 背景を作る
	// 11
	protected virtual void setObjBaseBg11(){}
	protected virtual void setObjOpteBg11(){}
	
	// 背景を作る
	// 12
	protected virtual void setObjBaseBg12()
	{
		// The base builder for background 12 only clears the scratch references.
		tmpNull ();
	}
	protected virtual void setObjOpteBg12(){}

	// 背景を作る
	// 13
	protected virtual void setObjBaseBg13(){}
	protected virtual void setObjOpteBg13(){}
	
	// 背景を作る
	// 14
	protected virtual void setObjBaseBg14(){}
	protected virtual void setObjOpteBg14(){}
	
	// 背景を作る
	// 15
	protected virtual void setObjBaseBg15(){}
	protected virtual void setObjOpteBg15(){}
	
	// 背景を作る
	// 16
	protected virtual void setObjBaseBg16(){}
	protected virtual void setObjOpteBg16(){}

	// 背景を作る
	// 17
	protected virtual void setObjBaseBg17(){}
	protected virtual void setObjOpteBg17(){}

	// 背景を作る
	// 18
	protected virtual void setObjBaseBg18(){}
	protected virtual void setObjOpteBg18(){}

	// 背景を作る
	// 21
	protected virtual void setObjBaseBg21(){}
	protected virtual void setObjOpteBg21(){}

	// フェードアウトスタート-----------------------
	protected void startFadeOut()
	{
		// フェードイン開始
		goSceneFadeOut.GetComponent<TweenAlpha> ().enabled = true;
	}

	protected void setPowerRecovery()
	{
		// Recovery is refused, without any sound, while a video plays or a scare runs.
		if ( bUnityVideo || bOdokasiEvent )
		{
			return;
		}

		AudioManager.instance._Play( "button" );
		// AdsManager is asked to show an interstitial with these arguments before the gauge
		// animation begins.
		AdsManager.instance.ctrlShowInters( true, 9999f );
		StartCoroutine( "scPowerRecovery" );
	}

	IEnumerator scPowerRecovery()
	{
		// The ad button is hidden and goAllNotActive is on for the whole animation; scAdViewPanel
		// switches goAllNotActive back off at its end.
		ctrlAdButtonShow( false );
		setAllNotActive( true );

		// fRecoveryPower is split into five steps rounded to two decimals. With the default 0.2,
		// each step is 0.04; it prints as "0.04" (length 4), so the loop adds 0.04 five times, 0.2
		// in all.
		float tmpPower = fRecoveryPower / 5f;
		float tmpProcessedPower = setValueRounding( tmpPower );
		// The step is added only when its string form is longer than three characters; otherwise
		// the fill is left unchanged.
		if ( tmpPower.ToString().Length > 3 )
		{
			for ( int i = 0; i < 5; i++ )
			{
				yield return new WaitForSeconds( 0.02f );
				GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount += tmpProcessedPower;
			}
			// Five float additions can drift, so the final fill is rounded back to two decimals.
			GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount = setValueRounding( GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount );
		}

		// A gauge that ends at exactly 0 starts game over; the recovery panel coroutine runs
		// either way.
		chkPower( GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount );
		StartCoroutine( "scAdViewPanel" );
	}

	protected void chkPower( float fPower )
	{
		// ゲームオーバー
		if ( fPower == 0 )
		{
			// Game over triggers only on an exact 0. For example, setDownPower starting from a
			// fill of 1 reaches 0 after two calls (1 − 0.5 − 0.5).
			setGameOver ();
		}
		tmpNull ();
	}

	protected void setGameOver()
	{
		// bGameOver is set before the coroutine starts, so setEndTalk and destroyZmItem request
		// the GameOver scene if they run meanwhile.
		bGameOver = true;
		StartCoroutine( "scGameOver" );
	}

	protected IEnumerator scGameOver()
	{
		// Timeline: the fade object appears at 0 s, the audio swap and popup at 3 s, and the logo
		// and title button at 4 s.
		setMiddleObj( "Common/GameOverFadeOut", ref goFadeInOut );
		
		yield return new WaitForSeconds( 3f );
		
		AudioManager.instance._Destroy( enumSoundType.SE, true );
		AudioManager.instance._Destroy( enumSoundType.BGM, true );

		// The clip is registered here because Start cleared all audio and did not register it.
		AudioManager.instance._SetData( "gameover", enumSoundType.BGM, false, 0.5f, false );
		AudioManager.instance._Play( "gameover" );

		setMiddleObj( "Common/GameOverPop", ref goGameOverPopUp );
		GC_EndingManager.goTopObj.SetActive ( false );
		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 150;

		yield return new WaitForSeconds( 1f );

		// These child names must exist in the GameOverPop prefab; FindChild returns null
		// otherwise, and the call throws.
		goGameOverPopUp.transform.FindChild( "logo" ).gameObject.SetActive( true );
		goGameOverPopUp.transform.FindChild( "titlebtn" ).gameObject.SetActive( true );
	}

	protected IEnumerator scGoToTitle()
	{
		// Total delay is 2.5 s: 0.5 s with goAllNotActive on, then goFade shown for 2 s before the
		// move.
		GC_EndingManager.goAllNotActive.SetActive( true );
		yield return new WaitForSeconds( 0.5f );

		GC_EndingManager.goFade.SetActive ( true );
		
		yield return new WaitForSeconds( 2f );
		
		// AppManager is given the destination first and then moves to the shared "Load" scene.
		AppManager.instance.strLoadScene = "Title";
		AppManager.instance.setMoveScene( "Load" );
	}

	protected void ctrlAdButtonShow( bool bShow )
	{
		if ( bShow )
		{
			GC_EndingManager.goAdButton.SetActive ( true );
		}
		else
		{
			GC_EndingManager.goAdButton.SetActive ( false );
		}
	}

	protected void setAllNotActive( bool bShow )
	{
		if ( bShow )
		{
			GC_EndingManager.goAllNotActive.SetActive( true );
		}
		else
		{
			GC_EndingManager.goAllNotActive.SetActive( false );
		}
	}

	// 0.01未満を丸める
	private float setValueRounding( float tmpPower )
	{
		// Math.Round(double, int) uses round-half-to-even by default, and the result is cast back
		// to float.
		return (float)System.Math.Round( tmpPower, 2 );
	}

	// 移動して良い背景かチェック
	protected virtual void setBgCollider( string[] strArrAgs )
	{
	}

	public void closePopUp( string[] strArrAgs )
	{
		// strArrAgs[0] names a child of the popup, and its parent, the popup root, is destroyed.
		// GameObject.Find returns null when nothing matches, so an unknown name throws here.
		GameObject goTmp = GameObject.Find( strArrAgs[0].ToString() ).transform.parent.gameObject;
		Destroy( goTmp );
		// Resumes the pending dialogue text through ttTypingText, which must already be set.
		ttTypingText.textshow ();
	}
#endregion

	// アイテム発見時のポップアップ作成メソッド-----------------------
	public void closeHelpPopUp()
	{
		AudioManager.instance._Play( "cancel" );

		// This local goHelp hides the field of the same name, so the field is untouched. Find
		// matches the instance by its "(Clone)" name.
		GameObject goHelp = GameObject.Find ("help(Clone)");
		Destroy (goHelp);
		goHelp = null;

		GC_EndingManager.goAllNotActive.SetActive ( true );
		// goAllNotActive stays on for 0.5 s; then scCloseHelpPopUp turns it off and runs
		// closePopUpOpt. StartCoroutine by name can pass only this one argument.
		StartCoroutine( "scCloseHelpPopUp", 0.5f );
	}

	public void openHelpPopUpSetting()
	{
		setBottomObj ("Game/helpSetting");
	}
	
	public void closeHelpPopUpSetting()
	{
		AudioManager.instance._Play( "cancel" );
		
		// As in closeHelpPopUp, the local variable hides the goHelp field, and the instance is
		// found by its "(Clone)" name.
		GameObject goHelp = GameObject.Find ("helpSetting(Clone)");
		Destroy (goHelp);
		goHelp = null;
	}

	// アイテムPopUp閉じる
	protected virtual IEnumerator scCloseHelpPopUp( float fTime )
	{
		yield return new WaitForSeconds( fTime );

		GC_EndingManager.goAllNotActive.SetActive ( false );
		closePopUpOpt ();
	}

	protected virtual void closePopUpOpt()
	{
	}

	// CSVファイル先に読み込んでおく
	protected void setCsvData()
	{
		//*******************Resourcesフォルダに指定したCVSファイルを読み込む******************
		taStgCsvFile		= Resources.Load ( "CSV/stg" + AppManager.instance.iChallengeStgNum ) as TextAsset;
		// The stage file path is "CSV/stg" plus the challenge stage number (stage 3 loads
		// "CSV/stg3"); the common table is always "CSV/common".
		taCommonCsvFile		= Resources.Load ( "CSV/common" ) as TextAsset;

		// 汎用.csvはステージ時次はバックで読み込み、イベントとかで切替を表現する
		strStgTmpLoadText		= MyLib.MyCSV.CSVLoad( ref taStgCsvFile );
		// Both tables are parsed once here; ctrlTalk only switches which one strStgLoadText points
		// to.
		strCommonTmpLoadText	= MyLib.MyCSV.CSVLoad( ref taCommonCsvFile );
	}
	
	// エンディング用に読み込む
	protected void setCsvDataEnding()
	{
		//*******************Resourcesフォルダに指定したCVSファイルを読み込む******************
		taStgCsvFile		= Resources.Load ( "CSV/" + GC_EndingManager.strEndingName ) as TextAsset;
		// Same as setCsvData, except that EndingManager.strEndingName names the script file.
		taCommonCsvFile		= Resources.Load ( "CSV/common" ) as TextAsset;

		// 汎用.csvはステージ時次はバックで読み込み、イベントとかで切替を表現する
		strStgTmpLoadText		= MyLib.MyCSV.CSVLoad( ref taStgCsvFile );
		strCommonTmpLoadText	= MyLib.MyCSV.CSVLoad( ref taCommonCsvFile );
	}

#region "トーク"

		// トーク制御
		// iTalkNo = CSVのNo(番号)
		// iTalkNo はメソッド内でのみ使う前提
		protected void ctrlTalk( int iTalkNo, bool bTypeWriterOn, bool bTalkFlg )
		{
			// Columns used per row: 0 text, 1 first character, 2 its face, 3 its hand, 4 stand "1"
			// or icon "2", 5 "Next"/"End", 6 jump row, 7 still name, 9–11 second character with
			// face and hand, 12 pause flag, 13 pause seconds. bTalkFlg true reads the stage/ending
			// table, false the common table.
			strStgLoadText = null;
			// Stays true until setEndTalk, which keeps scAdViewPanel from bringing the footer back
			// in the middle of a conversation.
			bTalkingFlg = true;
			if ( bTalkFlg )
			{
				strStgLoadText = strStgTmpLoadText;
			}
			else
			{
				strStgLoadText = strCommonTmpLoadText;
			}
			
			// フッドのカーソル非表示
			ctrlFooterBtnShow ( false );
			setCursorShowOff ();
			// For every row, the mask is shown if hidden and goAllNotActive is turned off if on.
			if ( !GC_EndingManager.goMask.activeSelf )
			{
				GC_EndingManager.goMask.SetActive ( true );
			}

			if ( GC_EndingManager.goAllNotActive.activeSelf )
			{
				GC_EndingManager.goAllNotActive.SetActive ( false );
			}
			
			// ヘッダー,Bgフッド,フォーカスした背景、以外非表示にする
			if ( !GC_EndingManager.goHeaderOff.activeSelf && !GC_EndingManager.bItemSelectMode )
			{
				GC_EndingManager.goHeaderOff.SetActive ( true );
			}
			
			// 立ち絵が表示されていない場合は表示させる
			if ( !GC_EndingManager.goTalkCommon.activeSelf || bCharaStandBg )
			{
				// The talk window is (re)built when it is hidden or when a standing character
				// occupies it. In magnifier mode, the tap area is shown only for item-search
				// talks.
				GC_EndingManager.goTalkCommon.SetActive ( true );
				setStandChara ();

				if ( GC_EndingManager.bZmItemSelect && !bItemViewTalk )
				{
					GC_EndingManager.goTap.SetActive ( false );
				}
				else if ( GC_EndingManager.bZmItemSelect && bItemViewTalk )
				{
					GC_EndingManager.goTap.SetActive ( true );
				}
			}
			// アイテム検索時発生のトークでは立ち絵残したままにする
			else if ( GC_EndingManager.goTalkCommon.activeSelf && bItemViewTalk )
			{
				GC_EndingManager.goTap.SetActive ( true );
			}
			
			// 速度遅めで喋る場合
			if ( bTypeWriterOn )
			{
				// 一時的に喋るトークがある場合、一度removeして再度Addする形で実装
				if ( ttTypingText == null )
				{
					// ttTypingText is null at the start of each conversation (setEndTalk clears
					// it), so the typer object is activated and looked up again.
					GC_EndingManager.goTyperText.SetActive(true);
					ttTypingText = GameObject.Find( "TyperManager" ).GetComponent< TypingTextEnd >();
				}
				
				// A tap that arrives while text is still typing only switches to fast speed and
				// returns; the row is not advanced.
				if ( !ttTypingText.bAnimeStatus )
				{
					// 前トーク用を一度削除、そのあと表示させる
					GC_EndingManager.C_TalkObj.uilFullLabel.text = string.Empty;
					// The label is emptied first so the previous line does not linger while column
					// 0 types out.
					ttTypingText.strMessageText = strStgLoadText[ iTalkNo, 0 ].ToString();
					
					// 立ち絵が切り替わるフラグが立っていないかチェック
					setStill( strStgLoadText[ iTalkNo, 7 ] );
					//キャラが表示されているかどうか
					if ( strStgLoadText[ iTalkNo, 1 ] != string.Empty && strStgLoadText[ iTalkNo, 1 ] != null)
					{
						// Both presence flags must be set before setStandCharaOrFaceIcon runs,
						// because it branches on them.
						bFirstCharaActive = true;
					}
					else
					{
						bFirstCharaActive = false;
					}
					
					if ( strStgLoadText[ iTalkNo, 9 ] != string.Empty && strStgLoadText[ iTalkNo, 9 ] != null )
					{
						bSecondCharaActive = true;
					}
					else
					{
						bSecondCharaActive = false;
					}
					
					// キャラが表示される場合のみキャラ設定
					if ( bFirstCharaActive )
					{
						GC_EndingManager.goNamePlate.SetActive( true );
						GC_EndingManager.UilNameRabel.enabled = true;
						// テキスト.csvから取得した判定値から設定する
						setStandCharaOrFaceIcon ( strStgLoadText[ iTalkNo, 4 ], strStgLoadText[ iTalkNo, 12 ] );
						// Visibility is settled before setChara runs, because setFullBody starts
						// the eye animation only when goFullBody is already active or a pause is
						// pending.
						setChara( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 12 ], strStgLoadText[ iTalkNo, 4 ] );
						setBody ( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 4 ] );
						setHand( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 3 ], strStgLoadText[ iTalkNo, 4 ] );
						setFace( strStgLoadText[ iTalkNo, 2 ], strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 4 ] );

					}

					if ( bSecondCharaActive )
					{
						GC_EndingManager.goNamePlate.SetActive( true );
						GC_EndingManager.UilNameRabel.enabled = true;
						// テキスト.csvから取得した判定値から設定する
						setStandCharaOrFaceIcon ( "1", strStgLoadText[ iTalkNo, 12 ] );
						setCharaSecond( strStgLoadText[ iTalkNo, 9 ], strStgLoadText[ iTalkNo, 12 ], "1" );
						setBody ( strStgLoadText[ iTalkNo, 9 ], "1" );
						setHand( strStgLoadText[ iTalkNo, 9 ], strStgLoadText[ iTalkNo, 11 ], "1" );
						setFace( strStgLoadText[ iTalkNo, 10 ], strStgLoadText[ iTalkNo, 9 ], "1" );
					}

					// 表示しない場合はキャラ非表示
					if ( !bFirstCharaActive && bSecondCharaActive )
					{
						// With only a second character, the name plate is hidden and the
						// first-character memory cleared, so the next row replays the switch
						// tween.
						GC_EndingManager.goNamePlate.SetActive ( false );
						GC_EndingManager.UilNameRabel.enabled = false;
						strBeforeCharaNum = null;
					}
					
					if ( !bFirstCharaActive && !bSecondCharaActive )
					{
						// A row with no characters hides the plate, body and icon and forgets both
						// previous characters.
						GC_EndingManager.goNamePlate.SetActive ( false );
						GC_EndingManager.UilNameRabel.enabled = false;
						GC_EndingManager.goFullBody.SetActive ( false );
						GC_EndingManager.goFaceFullIcon.SetActive ( false );
						strBeforeCharaNum = null;
						strBeforeCharaNumSecond = null;
					}
				}
				else
				{
					ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
					return;
				}
			}
			// バッグログ用以下
			else
			{
				// The instant branch (bTypeWriterOn false) draws the row at once. It reuses the
				// presence flags left by the last typed row, since it does not recompute them.
				if ( ttTypingText == null )
				{
					GC_EndingManager.goTyperText.SetActive(true);
					ttTypingText = GameObject.Find( "TyperManager" ).GetComponent< TypingTextEnd >();
				}
				// すぐに表示する
				setStandCharaOrFaceIcon ( strStgLoadText[ iTalkNo, 4 ], strStgLoadText[ iTalkNo, 12 ] );
				setChara( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 12 ], strStgLoadText[ iTalkNo, 4 ] );
				setBody ( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 4 ] );
				// Hands and faces get an empty mode here, so setHand draws the hand and setFace
				// uses the icon sprite names.
				setHand( strStgLoadText[ iTalkNo, 1 ], strStgLoadText[ iTalkNo, 3 ], string.Empty );
				setFace( strStgLoadText[ iTalkNo, 2 ], strStgLoadText[ iTalkNo, 1 ], string.Empty );
				GC_EndingManager.goNamePlate.SetActive( true );
				GC_EndingManager.UilNameRabel.enabled = true;

					// そのまま表示
					GC_EndingManager.C_TalkObj.uilFullLabel.text = strStgLoadText[ iTalkNo, 0 ].ToString().Replace('@', '\n');
				}

			// Reset after both characters are drawn, so the name-control guard only spans one row.
			iNameControlFlg = 0;
				
			// 次へ表示(次、終了 をチェック)
			// 会話中は表示しない
			if ( strStgLoadText[ iTalkNo, 5 ] == "Next" && !ttTypingText.bAnimeStatus )
			{
					// The skip button appears only outside magnifier mode and only when
					// AppManager.bkakinSkipBtn is set.
					if ( !GC_EndingManager.bZmItemSelect && AppManager.instance.bkakinSkipBtn )
					{
						GC_EndingManager.goSkip.SetActive ( true );
					}

				// 次のトークへ戻るメソッド
				MyLib.MyMethod.setBm( ref GC_EndingManager.goTap, "setNextTalk", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{( iTalkNo +1 ).ToString() }, false );

				// For a row with pause flag "1", the text and tap are hidden, and scNextTalk waits
				// column 13 plus one second before showing the row; "2" gives 3 s. float.Parse
				// throws if column 13 is not numeric. The tap is already bound to the next row.
				if ( strStgLoadText[ iTalkNo, 12 ] == "1" )
				{
					GC_EndingManager.goTyperText.SetActive( false );
					GC_EndingManager.goTap.SetActive ( false );
					StartCoroutine( scNextTalk( ( float.Parse( strStgLoadText[ iTalkNo, 13 ] ) + 1 ), iTalkNo ) );
					return;
				}
				else
				{
					ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
				}
			}
			// 終了表示
			else if ( strStgLoadText[ iTalkNo, 5 ] == "End" && !ttTypingText.bAnimeStatus )
			{
				// On "End" rows the skip button is hidden. An empty column 6 binds the tap to
				// setEndTalk with this row and "0"; a filled column 6 binds it to setNextTalk for
				// that row instead of ending.
				GC_EndingManager.goSkip.SetActive ( false );
				if ( strStgLoadText[ iTalkNo, 6 ] == string.Empty || strStgLoadText[ iTalkNo, 6 ] == null )
				{
					MyLib.MyMethod.setBm( ref GC_EndingManager.goTap, "setEndTalk",
					                     MyLib.MyDT.EnumBtnTarget.SceneManager,
					                     new string[]{ iTalkNo.ToString(), "0" }, false );
				}
				else
				{
					MyLib.MyMethod.setBm( ref GC_EndingManager.goTap, "setNextTalk", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ strStgLoadText[ iTalkNo, 6 ].ToString() }, false );
				}
				ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
			}

			// Starts typing. Rows marked neither "Next" nor "End" still show their text but keep
			// whatever tap binding was set before.
			ttTypingText.textshow ();
		}

		// 立ち絵立ち絵を制御するメソッド
		protected virtual void setStill( string strStillName )
		{
			// 何も記載がなければ
			if ( strStillName == null || strStillName == string.Empty )
			{
				resetStill ();
				return;
			}
			// Empty column 7 removes any still. A new name removes the old still before
			// "Still/<name>" is built on the middle layer. The same name with a live object keeps
			// it, so a repeated still is not rebuilt.
			if ( strStillName != strStillNameTmp )
			{
				resetStill ();
			}

				if ( goStill == null )
				{
					setMiddleObj ( "Still/" + strStillName, ref goStill );
				}

			strStillNameTmp = strStillName;
		}

	// 背景立ち絵を制御するメソッド
	protected virtual void setBg( string strBgName )
	{
		// 何も記載がなければ
		if ( strBgName == null || strBgName == string.Empty )
		{
			resetBg ();
			return;
		}

		// Same rule as setStill: a new name rebuilds "Bg/<name>" on the bottom layer, and the same
		// name keeps the live background.
		if ( strBgName != strBgNameTmp )
		{
			resetBg ();
		}

			if ( goBg == null )
			{
				// This is the same field setObjBg uses, so a CSV background and a numbered
				// background replace each other.
				setBottomObj ( "Bg/" + strBgName, ref goBg );
			}

		strBgNameTmp = strBgName;
		}

	protected void resetStill()
	{
		Destroy ( goStill );
		goStill = null;
	}

	protected void resetBg()
	{
		Destroy ( goBg );
		goBg = null;
	}

	// 次のトークへ-----------------------
	protected void setNextTalk( string[] strArrArg )
	{
		// A tap while typing only speeds up the text; the row number is read only once typing has
		// finished.
		if ( ttTypingText.bAnimeStatus )
		{
			ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
			return;
		}

		if ( !ttTypingText.bAnimeStatus )
		{
			AudioManager.instance._Play( "cancel" );
		}

		// The argument is the row number as text, bound by ctrlTalk as the current row + 1 or the
		// column 6 jump. setNextTalkOpt runs before the row is drawn, and the row always comes
		// from the stage/ending table.
		int iTalkNo = int.Parse ( strArrArg[0] );
		setNextTalkOpt ( strArrArg );
		ctrlTalk ( iTalkNo, true, true );
	}

	protected virtual void setNextTalkOpt( string[] strArrArgs )
	{
	}

	IEnumerator scNextTalk( float fInterbal, int iTalkNo )
	{
		// The first pause plays the "TalkSet" tween from the start; later pauses replay it
		// forward.
		if ( !bScNextTalk )
		{
			MyLib.MyMethod.setTweenTag( "TalkSet" );
			bScNextTalk = true;
		}
		else if( bScNextTalk )
		{
			MyLib.MyMethod.setPlayForwardTweenTag( "TalkSet" );
		}

		// bWaitTalk is held for fInterbal + 0.5 s.
		ttTypingText.bWaitTalk = true;
		yield return new WaitForSeconds( fInterbal );

		// The name that setFullBody or setIcon held back for this pause row appears now.
		GC_EndingManager.UilNameRabel.GetComponent<UILabel>().text = strTmpKankakuName;
		MyLib.MyMethod.resetReverseTweenTag( "TalkSet" );

		yield return new WaitForSeconds( 0.5f );

		ttTypingText.bWaitTalk = false;
		// The body or icon hidden by the pause is shown now, and both pending flags are cleared at
		// the end of the coroutine.
		if ( bKankakuFullBody )
		{
			GC_EndingManager.goFullBody.SetActive ( true );
		}
		if ( bKankakuFaceIcon )
		{
			GC_EndingManager.goFaceFullIcon.SetActive ( true );
		}
		MyLib.MyMethod.setTweenTag( "CharaSet" );
		MyLib.MyMethod.setTweenTag( "CharaIconSet" );
		GC_EndingManager.goTap.SetActive ( true );
		GC_EndingManager.goTalkCommon.SetActive ( true );

		ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
		ttTypingText.textshow ();

		bKankakuFaceIcon = false;
		bKankakuFullBody = false;
	}

	// 最終表示RT-----------------------
	protected void setEndTalk( string[] strArrArg )
	{
		// 会話中の場合はスピードを早める
		if ( ttTypingText.bAnimeStatus )
		{
			// A tap during typing sets fast speed and the high-speed flag; the conversation ends
			// only on a tap after typing has finished.
			ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
			ttTypingText.bHighSpeed = true;
		}
		// 会話中ではない場合は会話終了が起動する
		else if ( !ttTypingText.bAnimeStatus )
		{
			// resetAllTalk writes into ttTypingText, so it has to run before the reference is
			// cleared below.
			resetAllTalk ();
			
			if ( goStill != null )
			{
				resetStill();
			}

			AudioManager.instance._Play ( "cancel" );

			// ゲームオーバー
			if ( bGameOver == true )
			{
				// The scene change is requested, but the rest of the cleanup still runs in this
				// frame.
				AppManager.instance.strLoadScene = "GameOver";
				AppManager.instance.setMoveScene( "Load" );
			}

			// HeaderとBG以外を非表示にする
			setHeaderActive( false );
			// 初期表示設定
			setInitTalk();
			// 会話終了から終了までにBGMなどを止め同時に終了コード入れる場合は以下処理を書く
			GC_EndingManager.goTyperText.SetActive( false );
			// Dropping the reference makes the next ctrlTalk reactivate and look up the typer
			// again.
			ttTypingText = null;
			
			// The footer comes back only when no background zoom is open, bOpFlg is false and no
			// scare is running.
			if ( !GC_EndingManager.bZmBgSelect && !bOpFlg && !bOdokasiEvent )
			{
				GC_EndingManager.C_FooterBtn.goParrent.SetActive ( true );
			}

			bItemViewTalk = false;

			// The subclass hook receives the arguments bound to the tap (row number and "0" from
			// ctrlTalk) before any standing character is shown again.
			setEndTalkOption ( strArrArg );
			showStandChara ();

			// Clearing the previous-character memory makes the next conversation replay the
			// character tween.
			InitFirstSeconFlg ();
			bTalkingFlg = false;
			
			// 未使用Assetsの解放
			Resources.UnloadUnusedAssets();
		}
	}
	
	protected void setInitTalk()
	{
		//Maskなど非表示にする
		GC_EndingManager.C_TalkObj.goParrent.SetActive( false );
		GC_EndingManager.goMask.SetActive ( false );
	}
	
	protected void setHeaderActive( bool bShow )
	{
		GC_EndingManager.goHeaderOff.SetActive( bShow );
	}
	
	// 会話終了後の処理
	protected virtual void setEndTalkOption( string[] strArrArg )
	{
	}

	// キャラ設定
	protected void setChara( string strCharaNum, string strKankakuNum, string strStandOrIconNum )
	{
		// An empty character number hides the name and drops every body, face, eye and hand atlas,
		// so nothing from the last character is drawn.
		if ( strCharaNum == string.Empty || strCharaNum == null )
		{
			GC_EndingManager.goNamePlate.SetActive( false );
			GC_EndingManager.UilNameRabel.enabled = false;
			GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFace.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goEye.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goHand.GetComponent< UISprite >().atlas = null;
			return;
		}
		
		// キャラ切替のiTweenを発動させる
		if ( strBeforeCharaNum != strCharaNum && strStandOrIconNum == "1" )
		{
			// The "CharaSet" tween replays when the standing character changes, unless the new one
			// is already shown as the second character. It also replays when the same character
			// switches from icon ("2") to standing ("1").
			if ( strCharaNum != strBeforeCharaNumSecond )
			{
				MyLib.MyMethod.setTweenTag( "CharaSet" );
			}
		}
		else if ( strBeforeCharaNum == strCharaNum && strBeforeStandOrIconNum == "2" && strStandOrIconNum == "1" )
		{
			MyLib.MyMethod.setTweenTag( "CharaSet" );
		}
		
		// Mode "1" draws the body, "2" the icon, and empty only sets the name; any other value
		// changes no sprites.
		if ( strStandOrIconNum == "1" )
		{
			setFullBody( strCharaNum, strKankakuNum );
		}
		else if ( strStandOrIconNum == "2" )
		{
			setIcon( strCharaNum, strKankakuNum );
		}
		else if ( strStandOrIconNum == string.Empty )
		{
			setNameLabel( strCharaNum );
		}
		
		if ( strCharaNum == string.Empty || strCharaNum == null )
		{
			GC_EndingManager.goEye.GetComponent< UISprite >().spriteName = string.Empty;
			return;
		}
		
		// キャラ判定用の現在入っているキャラ情報を記憶させる
		strBeforeCharaNum = strCharaNum;
		// Stored after drawing, so the next row compares against this one.
		strBeforeStandOrIconNum = strStandOrIconNum;
	}
	
	// キャラ設定
	protected void setCharaSecond( string strCharaNum, string strKankakuNum, string strStandOrIconNum )
	{
		// Same as setChara, but without the tween check or the name-only case; only
		// strBeforeCharaNumSecond is recorded.
		if ( strCharaNum == string.Empty || strCharaNum == null )
		{
			GC_EndingManager.goNamePlate.SetActive( false );
			GC_EndingManager.UilNameRabel.enabled = false;
			GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFace.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goEye.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = null;
			GC_EndingManager.goHand.GetComponent< UISprite >().atlas = null;
			return;
		}

		if ( strStandOrIconNum == "1" )
		{
			setFullBody( strCharaNum, strKankakuNum );
		}
		else if ( strStandOrIconNum == "2" )
		{
			setIcon( strCharaNum, strKankakuNum );
		}
		
		strBeforeCharaNumSecond = strCharaNum;
	}

	// 表情設定
	protected void setFace( string strFaceNum, string strCharaNum, string strStandOrIcon )
	{
		// Face numbers are padded to two digits. Face "3" for character "2" gives "chara02_face03"
		// when standing; otherwise it gives "charawindow02_face03", with "charawindow02" for the
		// full icon. Any mode other than "1" takes the icon names.
		if ( strFaceNum == string.Empty || strFaceNum == null )
		{
			GC_EndingManager.goFace.GetComponent< UISprite >().spriteName = string.Empty;
			return;
		}
		
		if ( strFaceNum.Length == 1 )
		{
			strFaceNum = "0" + strFaceNum;
		}

		// 立ち絵判定
		if ( strStandOrIcon == "1" )
		{
			GC_EndingManager.goFace.GetComponent< UISprite >().spriteName = "chara0" + strCharaNum + "_face" + strFaceNum;
		}
		// 初目表示キャラアイコン判定
		else
		{
			GC_EndingManager.goFaceIcon.GetComponent< UISprite >().spriteName = "charawindow0" + strCharaNum + "_face" + strFaceNum;
			GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().spriteName = "charawindow0" + strCharaNum;
		}
	}

	// キャラ構抽出メソッド
	// 引数判定は1から始まるように判定する（ユーザーが見るのは1からっぽく見える）
	// 画像名番号判定は立ち絵アトラスから引用するので0から始まるように判定
	private void setStandCharaOrFaceIcon( string strStandOrIcon, string strKankakuFlg )
	{
		// Empty mode hides body and icon. Mode "1" with pause flag "1" hides both and sets
		// bKankakuFullBody; otherwise the body shows, plus the icon when two characters are
		// present. Mode "2" works the same way with bKankakuFaceIcon, and with one character only
		// the icon shows.
		if ( strStandOrIcon == null || strStandOrIcon == string.Empty )
		{
			GC_EndingManager.goFullBody.SetActive ( false );
			GC_EndingManager.goFaceFullIcon.SetActive ( false );
			return;
		}

		switch ( strStandOrIcon )
		{
			// 立ち絵 or CG(CGはCSVで最初に見えるキャラクターに設定する)
			case "1":
				// 立ち絵の間カンカク制御
				if ( strKankakuFlg == "1" )
				{
					GC_EndingManager.goFullBody.SetActive ( false );
					GC_EndingManager.goFaceFullIcon.SetActive ( false );
					bKankakuFullBody = true;
				}
				else
				{
					// ２人立ち絵の場合は立ち絵顔表示
					if ( bFirstCharaActive && bSecondCharaActive )
					{
						GC_EndingManager.goFullBody.SetActive ( true );
						GC_EndingManager.goFaceFullIcon.SetActive ( true );
						
					}
					// １人立ち絵の場合は通常立ち絵表示
					else
					{
						GC_EndingManager.goFullBody.SetActive ( true );
						GC_EndingManager.goFaceFullIcon.SetActive ( false );
					}
				}
				break;

			// ボックス
			case "2":
				// 立ち絵の間カンカク制御
				if ( strKankakuFlg == "1" )
				{
					GC_EndingManager.goFullBody.SetActive ( false );
					GC_EndingManager.goFaceFullIcon.SetActive ( false );
					bKankakuFaceIcon = true;
				}
				else
				{
					// ２人立ち絵の場合は立ち絵顔表示
					if ( bFirstCharaActive && bSecondCharaActive )
					{
						GC_EndingManager.goFullBody.SetActive ( true );
						GC_EndingManager.goFaceFullIcon.SetActive ( true );
						
					}
					// ２人立ち絵から１人トークに切り替わるとFullBodyはActie以外からActiveに変わらないので
					// fullbodyの画像を消す
					else if ( bFirstCharaActive && !bSecondCharaActive )
					{
						GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = null;
						GC_EndingManager.goFace.GetComponent< UISprite >().atlas = null;
						GC_EndingManager.goEye.GetComponent< UISprite >().atlas = null;
						GC_EndingManager.goHand.GetComponent< UISprite >().atlas = null;
						GC_EndingManager.goFullBody.SetActive ( false );
						GC_EndingManager.goFaceFullIcon.SetActive ( true );	
					}
					// １人立ち絵の場合は通常立ち絵表示
					else
					{
						GC_EndingManager.goFullBody.SetActive ( false );
						GC_EndingManager.goFaceFullIcon.SetActive ( true );	
					}
				}
				break;

			default:
				break;
		}
	}

	// 立ち絵設定
	protected void setBody( string strCharaNum, string strStandOrIcon )
	{
		// Icon mode leaves the body sprite alone, and empty clears it. "1" uses "chara0" plus the
		// number, so character 3 gives "chara03"; other values change nothing.
		if ( strStandOrIcon == "2" )
		{
			return;
		}

		if ( strStandOrIcon == string.Empty || strStandOrIcon == null )
		{
			GC_EndingManager.goFullBody.GetComponent< UISprite >().spriteName = string.Empty;
			return;
		}

		if ( strStandOrIcon == "1" )
		{
			GC_EndingManager.goFullBody.GetComponent< UISprite >().spriteName = "chara0" + strCharaNum;
		}
	}
	
	// 手設定
	protected void setHand( string strCharaNum, string strHandNum, string strStandOrIcon )
	{
		// Icon mode returns at once. An empty hand uses hand 1 ("chara02_hand1" for character 2),
		// "6" clears the sprite, and any other value is appended as is.
		if ( strStandOrIcon == "2" )
		{
			return;
		}
		if ( strHandNum == string.Empty || strHandNum == null )
		{
			GC_EndingManager.goHand.GetComponent< UISprite >().spriteName = "chara0" + strCharaNum + "_hand1";
			return;
		}

		else if ( strHandNum == "6" )
		{
			GC_EndingManager.goHand.GetComponent< UISprite >().spriteName = string.Empty;
		}
		else
		{
			GC_EndingManager.goHand.GetComponent< UISprite >().spriteName = "chara0" + strCharaNum + "_hand" + strHandNum;
		}
	}

#endregion
	
#region "アイテム"

	// 最初のアイテムボックス生成用--------------------
	protected void setFirstItemBox()
	{
		// Builds one icon per entry in list order, each at the slot matching its index.
		for ( int index = 0; index < listItem.Count; index++ )
		{
			setItem( listItem[index].ToString(), index );
		}
	}

	// アイテムボックス生成用--------------------
	protected void setItemBox()
	{
		// The loop starts at the last index, so only the newest item is built; an empty list gives
		// -1 and returns.
		for ( int index = listItem.Count -1; index < listItem.Count; index++ )
		{
			if ( index < 0 )
			{
				return;
			}

			setItem( listItem[index].ToString(), index );
		}
	}

	// アイテムボックス削除用--------------------
	protected void setRemoveItemBox()
	{
		// Only the last entry is targeted. List.Remove deletes the first entry equal to its
		// string, so with duplicate names an earlier copy goes. An empty list returns at once.
		for ( int index = listItem.Count -1; index < listItem.Count; index++ )
		{
			// 補正
			if ( index < 0 )
			{
				return;
			}

			listItem.Remove( listItem[index].ToString() );
		}
	}

	// 所得したアイテムボックスから呼び出す-----------------------
	protected void setItem( string iconName, int iconNum )
	{
		// アイテムNoで削除などで役立てる
		// 生成場所は＋5にしてるので現在のアイコンの下5に生成		
		Vector3 v3tmp = new Vector3 ( ItemManager.v3ArrIconPosition[iconNum].x, 
		                              ItemManager.v3ArrIconPosition[iconNum].y,
		                              ItemManager.v3ArrIconPosition[iconNum].z );

		// The slot position comes from ItemManager.v3ArrIconPosition by index, so the index must
		// lie within that array. "item4" loads "Item/item4icon", parented to the top layer at
		// scale 1; goItem keeps only the latest icon.
		goItem = MyLib.MyMethod.setInstantiate( "Item/" + iconName + "icon" );
		MyLib.MyMethod.setParrent( ref goItem, ref GC_EndingManager.goTopObj );
		MyLib.MyMethod.setLocalPosition( ref goItem, v3tmp );
		MyLib.MyMethod.setLocalScale( ref goItem, Vector3.one);
	}

	// アイテム選択制御メソッド-----------------------
	public void selectItem( string[] strArrAfgs )
	{
		// 選択したアイコンから次に動かすアイコンの位置を決める
		// 現在のアイテムオブジェクトから引っ張ってくる

		// アイテムを組み合わせモードにした場合
		if ( ( "item" + strArrAfgs[0].ToString() ) == strItemNameForGousei && !GC_EndingManager.bZmItemSelect )
		{
			// Each item number N relies on a scene object named "selectN"; Find returns null
			// otherwise, and the access throws. In this branch, tapping the current combine pick
			// outside magnifier mode removes its highlight and clears the pick.
			GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = false;
			GC_EndingManager.bItemSelect = false;
			strItemNameForGousei = string.Empty;
		}

		// アイテムを組み合わせモードしている場合
		// 選択アイテムは何も選ばれていない
		else if ( GC_EndingManager.bZmItemSelect && !GC_EndingManager.bItemSelect )
		{
			// 使う前提なので、使おうとした場合は、アイテム選択したスプライトが必ず点灯する
			if ( strArrAfgs[0].ToString() == strBeforeItemNum )
			{
				// In magnifier mode with nothing selected, tapping the same item again only
				// records it again, with no sound and no highlight change.
				strBeforeItemNum = strArrAfgs[0].ToString();
				strItemNameForGousei = "item" + strArrAfgs[0].ToString();
				strItemNameForUse = string.Empty;
				return;
			}

			AudioManager.instance._Play ( "itemselect" );

			// A different item is highlighted, the previous highlight is removed, and the new item
			// becomes the combine pick; the use pick is cleared.
			GC_EndingManager.bItemSelect = true;

			// 選択したアイテム名称を組み合わせように格納する
			GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = true;
			GameObject.Find ( "select" + strBeforeItemNum ).GetComponent<UISprite>().enabled = false;
			strItemNameForGousei = "item" + strArrAfgs[0].ToString();
			strBeforeItemNum = strArrAfgs[0].ToString();
			strItemNameForUse = string.Empty;
		}

		// 組み合わせモード時に過去に選択したアイテムを選択した場合
		else if ( GC_EndingManager.bZmItemSelect && GC_EndingManager.bItemSelect && strArrAfgs[0].ToString() != strBeforeItemNum )
		{
			// In magnifier mode with a selection, tapping a different item moves the highlight and
			// makes that item the combine pick.
			AudioManager.instance._Play ( "itemselect" );

			GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = true;
			GameObject.Find ( "select" + strBeforeItemNum ).GetComponent<UISprite>().enabled = false;
			strItemNameForGousei = "item" + strArrAfgs[0].ToString();
			strBeforeItemNum = strArrAfgs[0].ToString();
			strItemNameForUse = string.Empty;
		}

		// 組み合わせモードではない状態でアイテムを選択した時
		// 選ばれている状態でない場合
		else if ( !GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled && !GC_EndingManager.bItemSelect )
		{
			// Outside magnifier mode, a first tap highlights the item, turns on selection mode and
			// records it as the item to use.
			AudioManager.instance._Play ( "itemselect" );

			GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = true;
			GC_EndingManager.bItemSelect = true;
			GC_EndingManager.bItemSelectMode = true;
			strItemNameForUse = "item" + strArrAfgs[0].ToString();
			strBeforeItemNum = strArrAfgs[0].ToString();
		}

		// 選ばれている状態である場合
		// 組み合わせモード時
		else if ( GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled && GC_EndingManager.bItemSelect )
		{
			// A second tap on the highlighted item removes the highlight, passes it to
			// ItemEndingManager.setZmItem, runs the item talk hook and enters magnifier mode.
			AudioManager.instance._Play ( "itemselect" );

			// 表示状態を戻す
			GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = false;
			GC_EndingManager.bItemSelect = false;
			// itemNと同じ意味
			GC_ItemManager.setZmItem ( "item" + strArrAfgs[0].ToString() );

			setItemTalkCommon( "item" + strArrAfgs[0].ToString() );
			// 選択から虫眼鏡表示させる
			GC_EndingManager.bZmItemSelect = true;

			// 使うアイテムを削除
			strItemNameForUse = string.Empty;
		}

		// 選ばれている状態でない場合
		// 組み合わせモード時
		else
		{
			// 他に押されたアイテムを押した場合は表示状を点灯させる
			if ( strArrAfgs[0].ToString() != strBeforeItemNum )
			{
				// Remaining case: a different item is tapped while another is selected. The new
				// one lights up, and the old highlight goes off only when more than one item
				// exists and the old icon is still in the scene.
				AudioManager.instance._Play ( "itemselect" );

				GameObject.Find ( "select" + strArrAfgs[0].ToString() ).GetComponent<UISprite>().enabled = true;
				// 一番最初に表示したアイテムは他に表示したアイテムがない状態である
				// 1点灯した状態である状態である場合以外は点灯しているものを消灯させる
				if ( listItem.Count > 1 )
				{
					goTmp = GameObject.Find ( "item" + strBeforeItemNum + "icon(Clone)");
					if ( goTmp != null )
					{
						GameObject.Find ( "select" + strBeforeItemNum ).GetComponent<UISprite>().enabled = false;
					}
				}

				// 使うアイテムを選択して情報を引っ張る
				strItemNameForUse = "item" + strArrAfgs[0].ToString();
				strBeforeItemNum = strArrAfgs[0].ToString();
			}
		}
	}

	// アイテムトーク用--------------------------
	protected virtual void setItemTalkCommon( string strItemName )
	{
	}

	// しキャラが選択したアイテムを組み合わせる引数(FindからAnyアイテム持ってる際に使用)
	// 組み合わせ呼び出す場合使用
	protected virtual void setItemGousei( string[] strArrArgs )
	{
	}

	protected virtual void setItemBunri( string[] strArrArgs )
	{
	}

	// 指定した場所にあるアイテムに変化させる
	protected virtual void setItemChange( string[] strArrArgs )
	{
	}

	protected virtual void endPhoneEffectOpt(){ tmpNull (); }
	protected virtual void openPhoneOpt() {}

	protected virtual void setPlayCameraTap( string[] strArrArgs ) {}

	protected virtual void setItemFind( string[] strArrArgs ) {}

	// カーソル制御メソッド-------------------
	protected virtual void chkCursor()
	{
		// Flags are only ever raised here, so an arrow seen active once stays remembered until
		// resetCursorFlg.
		if ( GC_EndingManager.C_FooterBtn.goLeft.activeSelf )
		{
			bLeftCursorOn = true;
		}

		if ( GC_EndingManager.C_FooterBtn.goRight.activeSelf )
		{
			bRightCursorOn = true;
		}
	}

	protected virtual void setFixCursor()
	{
		// Shows the footer again, plus any arrow remembered by chkCursor; arrows that were not
		// remembered are left as they are.
		GC_EndingManager.C_FooterBtn.goParrent.SetActive ( true );

		if ( bLeftCursorOn )
		{
			GC_EndingManager.C_FooterBtn.goLeft.SetActive ( true );
		}

		if ( bRightCursorOn )
		{
			GC_EndingManager.C_FooterBtn.goRight.SetActive ( true );
		}
	}

	protected virtual void resetCursorFlg()
	{
		bLeftCursorOn = false;
		bRightCursorOn = false;
	}

	// 虫眼鏡起動してるアイテムの削除
	public void destroyZmItem()
	{
		// Closes magnifier mode. A pending game over requests the GameOver scene first, and the
		// cleanup continues afterwards.
		AudioManager.instance._Play ( "cancel" );

		// ゲームオーバー
		if ( bGameOver == true )
		{
			AppManager.instance.strLoadScene = "GameOver";
			AppManager.instance.setMoveScene( "Load" );
		}

		// The zoomed item object is destroyed through ItemEndingManager and its reference cleared.
		Destroy ( GC_ItemManager.goZmItem );
		GC_ItemManager.goZmItem = null;

		GC_EndingManager.goZmItemBgBatu.SetActive ( false );
		GC_EndingManager.goTalkCommon.SetActive ( false );
		// The talk window is hidden. A standing character is rebuilt if one was shown and its
		// chkTalkChara flag is false outside a background zoom, or inside a zoom only for
		// background 12 of stage 4.
		if ( !bCharaStandBg )
		{
			GC_EndingManager.goTalkCommon.SetActive ( false );
		}
		else if ( bCharaStandBg && !chkTalkChara( strCharaNumTmp ) && !GC_EndingManager.bZmBgSelect )
		{
			setStandChara( strCharaNumTmp );
		}
		else if ( bCharaStandBg && GC_EndingManager.bZmBgSelect && iNowBg == 12 && AppManager.instance.iChallengeStgNum == 4 )
		{
			setStandChara( strCharaNumTmp );
		}
		GC_EndingManager.goHeaderOff.SetActive ( false );

		GC_EndingManager.goOverRay.SetActive ( false );
		GC_EndingManager.goMask.SetActive ( false );

		// Must run while bItemSelect is still true, because chkOffSelectItemHide only clears
		// highlights when it is set; the flag is reset below.
		chkOffSelectItemHide();

		if ( GC_EndingManager.bZmBgSelect )
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive ( false );
		}
		else if ( !GC_EndingManager.bZmBgSelect )
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive ( true );
		}

		GC_EndingManager.bItemSelect = false;
		GC_EndingManager.bZmItemSelect = false;
		GC_EndingManager.bItemSelectMode = false;

		// The selection strings are nulled and the typer reference dropped, as in setEndTalk.
		strItemNameForGousei = null;
		strBeforeItemNum = null;
		GC_EndingManager.goTyperText.SetActive( false );
		ttTypingText = null;
		destroyZmItemOpt();
	}
	
	protected virtual void destroyZmItemOpt(){}
	
	protected virtual bool openSNSFirstChk()
	{
		return true;
	}

	// 警告による震えメソッド----------------
	protected void startVibe( float fYure, float fTime )
	{
		// Shakes the object named "Camera" along x with amplitude fYure for fTime seconds;
		// startVibePingPong does the same but loops back and forth.
		GameObject goCamera = GameObject.Find( "Camera");
		iTween.ShakePosition ( goCamera, iTween.Hash( "x", fYure, "time", fTime ) );
	}

	// 連続して動かす
	public void startVibePingPong( float fYure, float fTime )
	{
		GameObject goCamera = GameObject.Find( "Camera");
		iTween.ShakePosition ( goCamera, iTween.Hash( "x", fYure, "time", fTime, "looptype", "pingpong") );
	}

	protected void setDownPower()
	{
		// Removes half of the gauge per call, then runs the zero check.
		GC_EndingManager.goEXP.GetComponent<UISprite> ().fillAmount -= 0.5f;
		chkPower ( GC_EndingManager.goEXP.GetComponent<UISprite> ().fillAmount );
	}

	protected void chkOffSelectItemHide()
	{
		// Entries look like "item12": Remove(0, 4) leaves "12", and the "select12" highlight is
		// turned off while a selection is active. An entry shorter than four characters throws
		// ArgumentOutOfRangeException.
		for ( int index = 0; index < listItem.Count; index++ )
		{
			// アイテムの選択を表示させる
			string strItemSelectNo = listItem[index].Remove ( 0, 4 );

			// アイテム選択未表示から外した場合（連番でRemoveされるのでカウント設定で赤チェックを外す）
			if ( strItemSelectNo != string.Empty && GC_EndingManager.bItemSelect )
			{
				GameObject.Find ( "select" + strItemSelectNo).GetComponent<UISprite>().enabled = false;
			}
		}
	}

#endregion
	// シーン移動
	public void nextScene( string[] strArry )
	{
		// strArry[0] is the target scene name; goFade shows for 2 s before AppManager moves
		// through "Load".
		StartCoroutine( "scFadeIn", strArry[0] );
	}
	
	// シーン遷移用-------------------------------
	IEnumerator scFadeIn( string nextSceneName )
	{
		GC_EndingManager.goFade.SetActive( true );
		yield return new WaitForSeconds( 2f );

		AppManager.instance.strLoadScene = nextSceneName;
		AppManager.instance.setMoveScene( "Load" );
	}	

	// プレファレンス更新用iCharaNo 0スタート int型
	public void upDateStringPrefs( string sKeyName, int iCharaNo, int iStrNo )
	{
		// Treats the stored string as a row of flags and sets position iCharaNo to '1', then
		// saves. "0000" with iCharaNo 2 becomes "0010". A missing key changes nothing, and an
		// index past the string's end throws IndexOutOfRangeException.
		if ( PlayerPrefs.HasKey( sKeyName ) )
		{
			char[] c = new char[iStrNo]; // 文字単位で扱う

			c = PlayerPrefs.GetString( sKeyName ).ToCharArray();
			c[iCharaNo] = '1';
			string strResults = new string(c);

			PlayerPrefs.SetString ( sKeyName, strResults );
			PlayerPrefs.Save();
			strResults = null;
		}
		else
		{
			return;
		}
	}

	//******* コルーチン内引数あり書き方※1つしか無理 *******
	protected virtual IEnumerator scShowTitle( float fInterval, string strStgTitleNum )
	{
		// The base version only waits fInterval seconds.
		yield return new WaitForSeconds ( fInterval );
	}

	protected virtual void closeBgZoom()
	{
		AudioManager.instance._Play ( "cancel" );

		// メモリ減らす
		Destroy( goZmBg );
		goZmBg = null;
		// goBg must still exist, since its "bgzoom_batu" child is hidden here. Reverses setBgZm:
		// the zoom is destroyed, the close mark hidden, the footer shown and bZmBgSelect cleared.
		goBg.transform.FindChild ( "bgzoom_batu" ).gameObject.SetActive( false );
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( true );
		GC_EndingManager.bZmBgSelect = false;
		showStandChara ();

		closeBgZoomOpt ();

		// 未使用Assetsの解放
		Resources.UnloadUnusedAssets();
	}

	protected virtual void closeBgZoomSecond()
	{
		AudioManager.instance._Play ( "cancel" );
		
		// メモリ減らす
		Destroy( goZmBg2 );
		goZmBg2 = null;
		// The second zoom layer closes without touching the footer; it only hides the mask.
		GC_EndingManager.goMask.SetActive ( false );
		
		closeBgZoomSecondOpt ();
		
		// 未使用Assetsの解放
		Resources.UnloadUnusedAssets();
	}

	protected virtual void closeBgZoomOpt()
	{
	}
	protected virtual void closeBgZoomSecondOpt()
	{
	}

	// スタンドキャラ表示回避判定用-----------
	protected virtual void showStandChara(){}

	// キャラタップイベント----------------
	protected virtual void setCharaTap( string[] strCharaNum ){}

	protected virtual void resetStandChara()
	{
		// Hides the talk window but leaves its four children active and the body collider disabled
		// for the next time it is shown.
		GC_EndingManager.goTalkCommon.SetActive ( false );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "WindowBack" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "Tap" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "FullLabel" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "NameLabel" ).gameObject.SetActive( true );

		GC_EndingManager.goFullBody.GetComponent<BoxCollider>().enabled = false;
	}

	protected virtual void setStandChara()
	{
		// Turns on the same child set as resetStandChara but leaves the window active; the body
		// collider is turned off.
		GC_EndingManager.goTalkCommon.SetActive ( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "WindowBack" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "Tap" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "FullLabel" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "NameLabel" ).gameObject.SetActive( true );

		GC_EndingManager.goFullBody.GetComponent<BoxCollider>().enabled = false;
	}

	protected virtual void setStandCharaZoom()
	{
		// Re-enables the four children without changing the window itself or the collider.
		GC_EndingManager.goTalkCommon.transform.FindChild ( "WindowBack" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "Tap" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "FullLabel" ).gameObject.SetActive( true );
		GC_EndingManager.goTalkCommon.transform.FindChild ( "NameLabel" ).gameObject.SetActive( true );
	}

	// 探索で派生があった場合中身を開けるメソッド
	protected virtual void openFuta( string[] strArrArgs ){}

	// トーク終了時の初期化------------------
	protected virtual void resetAllTalk()
	{
		// Returns the typer to an idle state. ttTypingText must be non-null, so setEndTalk runs
		// this before dropping the reference.
		ttTypingText.strMessageText = string.Empty;
		ttTypingText.strViewText = string.Empty;
		ttTypingText.iTextQLen = 0;
		ttTypingText.bAnimeStatus = false;
		ttTypingText.bAnimeStatusFirstLoad = false;
		ttTypingText.bHighSpeed = false;
		ttTypingText.bNormalSpeed = false;
		ttTypingText.bAnimeStart = false;
	}

	protected virtual void startOdokasi()
	{
		// No scare starts during a video or while a standing character is shown.
		if ( bUnityVideo || bCharaStandBg )
		{
			return;
		}

		// Random.Range with ints excludes the upper bound, giving 0–98, so each call starts a
		// scare with a 2 in 99 chance. A running scare is not started again, and the flag ends up
		// true either way.
		int iTmp = UnityEngine.Random.Range ( 0, 99 );
		if ( iTmp < 2 )
		{
			if ( !bOdokasiEvent )
			{
				StartCoroutine( "scStartOdokasi" );
			}
			bOdokasiEvent = true;
		}
	}

	IEnumerator scStartOdokasi()
	{
		// Timeline: the mask and a left or right ghost prefab appear at 0 s, the flicker at 0.5 s,
		// and the sound, common row 1 and camera shake at 1 s. bOdokasiEvent stays set until one
		// of the scObakeReturn coroutines clears it.
		GC_EndingManager.goOdokasiMask.SetActive( true );
		setBottomObj( "Common/" + chiceRightLeft(), ref goObake );

		yield return new WaitForSeconds ( 0.5f );

		GC_EndingManager.goTikatika.SetActive ( true );
		MyLib.MyMethod.setTweenTag( "tikatika" );

		yield return new WaitForSeconds ( 0.5f );

		AudioManager.instance._Play( "kaiki" );
		ctrlTalk( 1, true, false );
		startVibe ( 0.02f, 0.5f );
	}

	// 第三エンドの自分ではなおかった場合に戻るメソッド
	// ここでストーリー表示非表示制御をしないと再度オドカシが発生し発行されてしまう
	protected IEnumerator scObakeReturn( GameObject goTarget, int iTalkNum )
	{
		// Lowers the gauge by fOdokasiDownPower (0.15 by default) at once and shows the pinch
		// frame for 3.5 s. The ghost is destroyed after 3 s, and then common row iTalkNum starts.
		AudioManager.instance._Play ( "jyousyou" );
		setMiddleObj( "Common/sinpakuUp", ref goSinpakuUp );

		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= fOdokasiDownPower;
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( true );
		
		MyLib.MyMethod.setTweenTag("ExpTika");

		yield return new WaitForSeconds ( 3f );
		Destroy( goTarget );
		goObake = null;
		Destroy( goSinpakuUp );
		goSinpakuUp = null;

		// スタック状態を勝手に起こす
		bOdokasiEvent = false;
		// Cleared before the talk starts, so that setEndTalk can bring the footer back.
		yield return new WaitForSeconds ( 0.5f );
		ctrlTalk( iTalkNum, true, false );

		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( false );
		// The gauge is checked only after the talk has started; a zero fill starts game over then.
		chkPower ( GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount );

		GC_EndingManager.goOdokasiMask.SetActive( false );
	}

	// 第三エンドの自分ではなおかった場合に戻るメソッド
	// ここでストーリー表示非表示制御をしないと再度オドカシが発生し発行されてしまう
	protected IEnumerator scObakeReturnForStg( int iTalkNum, float fDownPower )
	{
		// Variant that takes the drop amount from the caller, hides the footer, waits 2 s, and
		// reads the row from the stage/ending table; it has no ghost object to remove.
		AudioManager.instance._Play ( "jyousyou" );
		setMiddleObj( "Common/sinpakuUp", ref goSinpakuUp );
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( true );
		
		MyLib.MyMethod.setTweenTag("ExpTika");

		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= fDownPower;

		yield return new WaitForSeconds ( 2f );

		Destroy( goSinpakuUp );
		goSinpakuUp = null;
		
		// スタック状態を勝手に起こす
		bOdokasiEvent = false;
		yield return new WaitForSeconds ( 0.5f );
		ctrlTalk( iTalkNum, true, true );
		
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( false );
		chkPower ( GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount );
		
		GC_EndingManager.goOdokasiMask.SetActive( false );
	}

	// 第三エンドの自分ではなおかった場合に戻るメソッド
	// ここでストーリー表示非表示制御をしないと再度オドカシが発生し発行されてしまう
	protected IEnumerator scObakeReturnNonSelf()
	{
		// Variant with no talk: after 3.2 s it checks the gauge, removes the mask and shows the
		// footer again.
		AudioManager.instance._Play ( "jyousyou" );

		GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );

		setMiddleObj( "Common/sinpakuUp", ref goSinpakuUp );
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( true );
		MyLib.MyMethod.setTweenTag("ExpTika");

		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= fOdokasiDownPower;

		yield return new WaitForSeconds ( 3f );

		Destroy( goSinpakuUp );
		goSinpakuUp = null;
		// スタック状態を勝手に起こす
		bOdokasiEvent = false;
		yield return new WaitForSeconds ( 0.2f );


		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);
		GC_EndingManager.goHeader.transform.FindChild( "PowerPinchFrame" ).gameObject.SetActive( false );
		chkPower ( GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount );

		GC_EndingManager.goOdokasiMask.SetActive( false );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( true );
	}

	string chiceRightLeft()
	{
		// With values 0–98, those below 50 (50 of 99) pick the right-hand prefab and the other 49
		// pick the left one.
		int iTmp = UnityEngine.Random.Range ( 0, 99 );
		if ( iTmp < 50 )
		{
			return "obake_right";
		}
		else
		{
			return "obake_left";
		}
	}

	protected IEnumerator scAdViewPanel()
	{
		// The footer is hidden; 1 s later the recovery sound plays and the panel appears, and the
		// panel is removed 2 s after that. The footer returns only if no background zoom is open
		// and no talk is running; goAllNotActive is turned off in all cases.
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		yield return new WaitForSeconds ( 1f );
		AudioManager.instance._Play ( "kaifuku" );
		
		setBottomObj( "Common/adViewset", ref goAdViewPanel );

		yield return new WaitForSeconds ( 2f );

		Destroy( goAdViewPanel );
		goAdViewPanel = null;
		if ( !GC_EndingManager.bZmBgSelect  && !bTalkingFlg )
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		}

		setAllNotActive( false );
	}

	protected IEnumerator scAdViewPanelYoyaku()
	{
		GC_EndingManager.goAllNotActive.SetActive( true );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );

		yield return new WaitForSeconds ( 1f );
		AudioManager.instance._Play ( "kaifuku" );
		
		// Adds a flat 0.2 to the gauge without rounding or the zero check, and brings the footer
		// back whenever no background zoom is open.
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount += 0.2f;
		
		setBottomObj( "Common/adViewset", ref goAdViewPanel );
		
		yield return new WaitForSeconds ( 2f );
		
		Destroy( goAdViewPanel );
		goAdViewPanel = null;
		if ( !GC_EndingManager.bZmBgSelect )
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		}

		setAllNotActive( false );
	}

	// 特殊キャラ立ち絵上書きのパターンをクリックだフルボディのキャラのみ反映する
	protected virtual void setStandChara( string strCharaNum )
	{
		// Draws the character standing with face 1 and hand 1 and makes it tappable through
		// setCharaTap. It records bCharaStandBg and strCharaNumTmp so destroyZmItem can rebuild
		// the figure.
		GC_EndingManager.goFullBody.SetActive(true);
		GC_EndingManager.goFaceFullIcon.SetActive(false);
		setChara( strCharaNum, string.Empty, "1" );
		setBody( strCharaNum, "1" );
		setHand( strCharaNum, "1", "1" );
		setFace( "1", strCharaNum, "1" );
		GC_EndingManager.goFullBody.GetComponent<BoxCollider>().enabled = true;
		MyLib.MyMethod.setBm( ref GC_EndingManager.goFullBody, "setCharaTap", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ strCharaNum }, false );
		GC_EndingManager.goTalkCommon.SetActive ( true );

		MyLib.MyMethod.setTweenTag( "CharaSet" );
		MyLib.MyMethod.setOffTag( "TalkSet" );
	
		bCharaStandBg = true;
		strCharaNumTmp = strCharaNum;
	}

	// 鎌田熊ギミックメソッド
	protected virtual void startKamadouma()
	{
		// These coroutines are started by name, so the strings must match the method names
		// exactly.
		StartCoroutine ( "ScStartKamadouma" );
	}
	protected virtual void startKamadoumaBg13()
	{
		StartCoroutine ( "ScStartKamadoumaBg13" );
	}
	protected virtual void startKamadoumaTobi()
	{
		StartCoroutine ( "ScStartKamadoumaTobi" );
	}

	protected IEnumerator ScStartKamadouma()
	{
		GC_EndingManager.goAllNotActive.SetActive( true );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive ( false );
		
		// Needs goZmBg open with "kamadouma" and "kamadomasyoumen" children. The prefab's own
		// tweens play for 0.3 s and are removed, and then a new TweenScale shrinks the figure from
		// 0.8 to 0.6 over 0.3 s.
		goZmBg.transform.FindChild( "kamadouma" ).gameObject.SetActive( true );
		twrTmp = goZmBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenRotation>();
		twsTmp = goZmBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenScale>();
		twrTmp.ResetToBeginning ();
		twsTmp.ResetToBeginning ();
		twrTmp.enabled = true;
		twsTmp.enabled = true;

		yield return new WaitForSeconds ( 0.3f );

		Destroy ( goZmBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenRotation>() );
		Destroy ( goZmBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenScale>() );

		yield return new WaitForSeconds ( 0.3f );

		twsTmp = goZmBg.transform.FindChild( "kamadouma" ).gameObject.AddComponent<TweenScale>();
		twsTmp.duration = 0.3f;
		twsTmp.from.x = 0.8f;
		twsTmp.to.x = 0.6f;
		twsTmp.from.y = 0.8f;
		twsTmp.to.y = 0.6f;
		twsTmp.enabled = true;
		
		yield return new WaitForSeconds ( 1f );

		// At about 1.6 s the figure is swapped for its front view, and the flicker follows at 1.8
		// s.
		goZmBg.transform.FindChild( "kamadouma" ).gameObject.SetActive( false );
		goZmBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( true );
		
		yield return new WaitForSeconds ( 0.2f );
		
		GC_EndingManager.goTikatika.SetActive ( true );
		MyLib.MyMethod.setTweenTag( "tikatika" );
		
		yield return new WaitForSeconds ( 0.3f );

		// The child is hidden before closeBgZoom, which destroys goZmBg; after that the zoom is
		// gone and common row 3 starts.
		goZmBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( false );

		AudioManager.instance._Play ( "kaiki" );
		
		closeBgZoom();
		ctrlTalk( 3, true, false );
		startVibe ( 0.02f, 0.5f );
		GC_EndingManager.goOdokasiMask.SetActive( true );
	}

	protected IEnumerator ScStartKamadoumaBg13()
	{
		GC_EndingManager.goAllNotActive.SetActive( true );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive ( false );
		
		// Same sequence on goBg instead of a zoom. The replacement tweens keep the scale at 0.9
		// and turn y from −180 to 0, and no zoom is closed.
		goBg.transform.FindChild( "kamadouma" ).gameObject.SetActive( true );
		twrTmp = goBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenRotation>();
		twsTmp = goBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenScale>();
		twrTmp.enabled = true;
		twsTmp.enabled = true;
		
		yield return new WaitForSeconds ( 0.3f );
		
		Destroy ( goBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenRotation>() );
		Destroy ( goBg.transform.FindChild( "kamadouma" ).gameObject.GetComponent<TweenScale>() );
		
		yield return new WaitForSeconds ( 0.3f );
		
		twrTmp = goBg.transform.FindChild( "kamadouma" ).gameObject.AddComponent<TweenRotation>();
		twsTmp = goBg.transform.FindChild( "kamadouma" ).gameObject.AddComponent<TweenScale>();
		twrTmp.duration = 0.3f;
		twsTmp.duration = 0.3f;
		twsTmp.from.x = 0.9f;
		twsTmp.to.x = 0.9f;
		twsTmp.from.y = 0.9f;
		twsTmp.to.y = 0.9f;
		twrTmp.from.y = -180;
		twrTmp.to.y = 0f;
		twrTmp.enabled = true;
		twsTmp.enabled = true;
		
		yield return new WaitForSeconds ( 1f );
		
		goBg.transform.FindChild( "kamadouma" ).gameObject.SetActive( false );
		goBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( true );
		
		yield return new WaitForSeconds ( 0.2f );
		
		GC_EndingManager.goTikatika.SetActive ( true );
		MyLib.MyMethod.setTweenTag( "tikatika" );
		
		yield return new WaitForSeconds ( 0.3f );
		
		goBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( false );
		
		AudioManager.instance._Play ( "kaiki" );
		
		ctrlTalk( 3, true, false );
		startVibe ( 0.02f, 0.5f );
		GC_EndingManager.goOdokasiMask.SetActive( true );
	}

	protected IEnumerator ScStartKamadoumaTobi()
	{
		GC_EndingManager.goAllNotActive.SetActive( true );

		// Skips the animation and goes straight to the front view. It also hides "musisigai" and
		// sets bKamadoumaTobi after closing the zoom.
		goZmBg.transform.FindChild( "kamadouma" ).gameObject.SetActive( false );
		goZmBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( true );
		
		yield return new WaitForSeconds ( 0.2f );
		
		GC_EndingManager.goTikatika.SetActive ( true );
		MyLib.MyMethod.setTweenTag( "tikatika" );
		
		yield return new WaitForSeconds ( 0.3f );

		goZmBg.transform.FindChild( "kamadomasyoumen" ).gameObject.SetActive( false );
		goZmBg.transform.FindChild ( "musisigai" ).gameObject.SetActive ( false );
		
		AudioManager.instance._Play ( "kaiki" );
		
		closeBgZoom();
		ctrlTalk( 3, true, false );
		startVibe ( 0.02f, 0.5f );
		GC_EndingManager.goOdokasiMask.SetActive( true );
		bKamadoumaTobi = true;
	}

	protected bool setLotteryGimmik( int iLotteryNum )
	{
		// Range(0, n) yields 0 to n−1 and only 1 wins, so the chance is 1 in n; an n of 1 or less
		// never wins.
		int iTmp = UnityEngine.Random.Range ( 0, iLotteryNum );
		
		if ( iTmp == 1 )
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	protected virtual void startHand()
	{
		StartCoroutine ( "ScStartHand" );
	}

	protected IEnumerator ScStartHand()
	{
		// Timeline on the zoom: hand1 at 0 s, hand2 at 0.5 s, the flicker at 1 s, then the sound,
		// common row 1 and the shake at 1.3 s. The zoom stays open.
		GC_EndingManager.goOdokasiMask.SetActive( true );

		goZmBg.transform.FindChild( "hand1" ).gameObject.SetActive( true );

		yield return new WaitForSeconds ( 0.5f );

		goZmBg.transform.FindChild( "hand1" ).gameObject.SetActive( false );
		goZmBg.transform.FindChild( "hand2" ).gameObject.SetActive( true );

		yield return new WaitForSeconds ( 0.5f );

		GC_EndingManager.goTikatika.SetActive ( true );
		MyLib.MyMethod.setTweenTag( "tikatika" );
		
		yield return new WaitForSeconds ( 0.3f );
		
		AudioManager.instance._Play ( "kaiki" );

		goZmBg.transform.FindChild( "hand2" ).gameObject.SetActive( false );

		ctrlTalk( 1, true, false );
		startVibe ( 0.02f, 0.5f );
	}

	bool chkTalkChara( string strCharaNum )
	{
		// Maps character numbers 2–5 to their talk flags; every other number returns false.
		switch ( strCharaNum )
		{
		case "2":
			return bReikaTalk;
		case "3":
			return bTorimakiTalk;
		case "4":
			return bKirisimaTalk;
		case "5":
			return bAnasakuTalk;
		default:
			return false;
		}
	}

	// アイテム調査時の調査用背景Zoom
	protected void setBgZm( string strZoomName )
	{
		// Opens "BgZm/bgzoom_<name>" on the bottom layer and shows the close mark on goBg;
		// closeBgZoom reverses each step.
		setBottomObj( "BgZm/bgzoom_" + strZoomName, ref goZmBg );
		goBg.transform.FindChild ( "bgzoom_batu" ).gameObject.SetActive( true );
		GC_EndingManager.C_FooterBtn.goParrent.SetActive( false );
		
		GC_EndingManager.bZmBgSelect = true;
	}

	// 研究所は定期的にランダムで予約などあり
	protected virtual void startYoyaku( string[] strArrArg )
	{
	}

	// 立ち絵を設定するメソッド
	protected void setFullBody( string strCharaNum, string strKankakuNum )
	{
		// Characters 1–6 share one pattern: the body, face, eye and hand sprites switch to that
		// character's atlas. On a pause row the name is held in strTmpKankakuName and the label
		// emptied. Otherwise the name is written, unless two characters share the row and a name
		// was already set for it (iNameControlFlg 1).
		switch ( strCharaNum )
		{
			case "1":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara1;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara1;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara1;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara1;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "内海 千夏";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "内海 千夏";
					
					iNameControlFlg = 1;
				}
				break;
			case "2":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara2;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara2;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara2;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara2;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "土御门 丽香";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "土御门 丽香";

					iNameControlFlg = 1;
				}
				break;
			case "3":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara3;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara3;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara3;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara3;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "取卷 泰子";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "取卷 泰子";
					
					iNameControlFlg = 1;
				}
				break;
			case "4":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara4;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara4;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara4;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara4;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "雾岛 小枝";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "雾岛 小枝";
					
					iNameControlFlg = 1;
				}
				break;
			case "5":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara5;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara5;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara5;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara5;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "穴作";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "穴作";
					
					iNameControlFlg = 1;
				}
				break;
			case "6":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFullBody.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara6;
				GC_EndingManager.goFace.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara6;
				GC_EndingManager.goEye.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara6;
				GC_EndingManager.goHand.GetComponent< UISprite >().atlas = GC_EndingManager.uiaFullBodyChara6;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "园原 彩虹";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "园原 彩虹";
					
					iNameControlFlg = 1;
				}
				break;
			// 人 以外の場合
			default:
				// Numbers outside 1–6 blank and disable the name label and leave the atlases
				// unchanged.
				GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
				GC_EndingManager.UilNameRabel.enabled = false;
				break;
		}

		// 目アニメーション自動発動（立ち絵もしくは顔アイコンが表示している場合に反映させる）
		if ( GC_EndingManager.goFullBody.activeSelf || bKankakuFullBody )
		{
			// The eye animation uses frames named "chara0<n>_eye_<k>", starting at frame 1. It is
			// set only when the body is visible or about to appear after a pause.
			GC_EndingManager.goEye.GetComponent< UISprite >().spriteName = 
				"chara0" + strCharaNum + "_eye_1";
			GC_EndingManager.goEye.GetComponent< UISpriteAnimation >().namePrefix = 
				"chara0" + strCharaNum + "_eye_";
		}
	}

	// キャラアイコンを設定するメソッド
	protected void setIcon( string strCharaNum, string strKankakuNum )
	{
		// Same pattern as setFullBody, using the window atlases for the icon, full icon and eye
		// icon. For "3" and "5" the label is written without checking or setting iNameControlFlg.
		switch ( strCharaNum )
		{
			case "1":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara1;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara1;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara1;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "内海 千夏";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "内海 千夏";
					
					iNameControlFlg = 1;
				}
				break;
			case "2":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara2;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara2;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara2;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "土御门 丽香";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "土御门 丽香";
					
					iNameControlFlg = 1;
				}
				break;
			case "3":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara3;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara3;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara3;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "取卷 泰子";
				}
				else
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "取卷 泰子";
				}
				break;
			case "4":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara4;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara4;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara4;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "雾岛 小枝";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "雾岛 小枝";
					
					iNameControlFlg = 1;
				}
				break;
			case "5":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara5;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara5;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara5;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "穴作";
				}
				else
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "穴作";
				}
				break;
			case "6":
				GC_EndingManager.C_TalkObj.uilFullLabel.color = new Color32( 255, 255, 255, 255 );
				GC_EndingManager.goFaceIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara6;
				GC_EndingManager.goFaceFullIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara6;
				GC_EndingManager.goEyeIcon.GetComponent< UISprite >().atlas = GC_EndingManager.uiaWindowChara6;
				// キャラ割判定------------------
				if ( strKankakuNum == "1" )
				{
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
					strTmpKankakuName = "园原 彩虹";
				}
				else if ( !( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 ) )
				{
					// 名前ラベルはここで入れるしかない
					GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "园原 彩虹";
					
					iNameControlFlg = 1;
				}
				break;
			// 人 以外の場合
			default:
				GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
				GC_EndingManager.UilNameRabel.enabled = false;
				break;
		}
		
		// 目アニメーション自動発動
		if ( GC_EndingManager.goFaceFullIcon.activeSelf || bKankakuFaceIcon )
		{
			// Icon eye frames follow "charawindow0<n>_eye_<k>" and are set only when the full icon
			// is visible or pending after a pause.
			GC_EndingManager.goEyeIcon.GetComponent< UISprite >().spriteName = 
				"charawindow0" + strCharaNum + "_eye_1";
			GC_EndingManager.goEyeIcon.GetComponent< UISpriteAnimation >().namePrefix = 
				"charawindow0" + strCharaNum + "_eye_";
		}
	}

	// 新しくセーブする用に足並み揃える
	protected void InitFirstSeconFlg()
	{
		// setEndTalk calls this at the end of every conversation, so each new conversation starts
		// with no remembered characters.
		bFirstCharaActive = false;
		bSecondCharaActive = false;
		strBeforeCharaNum = null;
		strBeforeCharaNumSecond = null;
	}
	
	/// <summary>
	/// Only the One, Two and Three counters are zeroed; iDaiyaruCounterFour and the bDaiyaru flags
	/// keep their values.
	/// </summary>
	protected void InitDaiyaruCounter()
	{
		// 新しくセーブする用
		iDaiyaruCounterOne = 0;
		iDaiyaruCounterTwo = 0;
		iDaiyaruCounterThree = 0;
	}

	protected void setNameLabel( string strCharaNum )
	{
		// トークにキャラ以外の文字が入っている場合が分からないので、ここで先に判定を入れる
		// キャラが１人目、２人目が両方表示されている場合、名前ラベルを切替えていたら
		// 当該モーションでひとつ前の名前が見えているので、処理を終了させる
		if ( bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1 )
		{
			return;
		}

		
		// Used when column 4 is empty. Characters 1–6 set their name and mark it as set; any other
		// value blanks and disables the label.
		switch ( strCharaNum )
		{
		case "1":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "内海 千夏";
			iNameControlFlg = 1;
			break;
		case "2":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "土御门 丽香";
			iNameControlFlg = 1;
			break;
		case "3":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "取卷 泰子";
			iNameControlFlg = 1;
			break;
		case "4":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "雾岛 小枝";
			iNameControlFlg = 1;
			break;
		case "5":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "穴作";
			iNameControlFlg = 1;
			break;
		case "6":
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = "园原 彩虹";
			iNameControlFlg = 1;
			break;
			// 人 以外の場合
		default:
			GC_EndingManager.UilNameRabel.GetComponent< UILabel >().text = string.Empty;
			GC_EndingManager.UilNameRabel.enabled = false;
			break;
		}
	}

	//設定ボタン表示
	public void setMenuPopUp()
	{
		AudioManager.instance._Play ( "button" );
		// The goMenuPopUp field holds the instance so that closeMenuPopUp can destroy it.
		setMiddleObj( "Common/menuPopUp", ref goMenuPopUp );
	}
	
	//設定ボタン非表示
	public void closeMenuPopUp()
	{
		AudioManager.instance._Play ( "cancel" );
		Destroy( goMenuPopUp );
		goMenuPopUp = null;
	}

	//ヘルプボタン表示
	void showHelp()
	{
		AudioManager.instance._Play ( "button" );
		// showHelp and closeHelp work through the goHelp field, unlike closeHelpPopUp, which finds
		// "help(Clone)" by name.
		setBottomObj( "Common/Help", ref goHelp );
	}
	
	//ヘルプボタン非表示
	void closeHelp()
	{
		AudioManager.instance._Play ( "cancel" );	
		Destroy( goHelp );
		goHelp = null;
	}

	//タイトルに戻るボタン（ポップ表示）
	public void setGoToTitle()
	{
		AudioManager.instance._Play ( "button" );
		// Plays the button sound and starts the 2.5 s return to the title scene.
		StartCoroutine( "scGoToTitle" );
	}
}
