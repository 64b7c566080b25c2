/*
 * Runs one stage on top of StgBase. The stage has thirteen background views. Each view is built by
 * a setObjBaseBgN, which loads its prefab into goBg, and then a setObjOpteBgN, which shows or
 * hides children of that prefab according to the stage's flags. Background taps arrive through
 * setBgCollider, item choices through setCharaTap, setItemTalkCommon and setItemChange, and the
 * end of each numbered talk through setEndTalkOption. That last one starts coroutines, and those
 * coroutines start the next talk, so a scene runs as a chain of talk ids. strSkipNum holds the id
 * being played, so that ctrlSkip can run the same follow-up when the player skips it. State is
 * shared through boolean flags and the inherited goBg, goZmBg, goStill and goStillEvent objects,
 * which coroutines destroy and rebuild.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Stg6 : StgBase
{
	private GameObject goItemUseQuestion;
	
	/// <summary>
	/// Id of the talk currently playing, set right after each ctrlTalk that has a skip follow-up.
	/// ctrlSkip switches on it to replay the step the talk would have triggered, and then sets it
	/// back to an empty string.
	/// </summary>
	private string strSkipNum;
	
	/// <summary>
	/// 本棚かけらフラグ1
	/// </summary>
	public bool bHondanaKakunou1;
	/// <summary>
	/// 本棚かけらフラグ2
	/// </summary>
	public bool bHondanaKakunou2;
	/// <summary>
	/// 本棚かけらフラグ3
	/// </summary>
	public bool bHondanaKakunou3;
	
	/// <summary>
	/// 鏡イベント用フラグ
	/// </summary>
	public bool bKagamiEvent;
	/// <summary>
	/// 手イベント用フラグ
	/// </summary>
	public bool bKirisimaHandEvent;
	
	public Stg6 ()
	{
	}
	
	
	/// <summary>
	/// The three hondana slots in order, slot 0 to 2. setHondana places a book prefab for each
	/// entry. resetHondana writes "0" into a slot when its book is taken out, so the slot is then
	/// skipped.
	/// </summary>
	public List<string> hondanaListItem = new List<string>(){"item17","item15","item18"};
	/// <summary>
	/// 本棚に並べる本の表示に使用
	/// </summary>
	private GameObject goHondanaBook;
	
	/// <summary>
	/// One-shot guard, so talk 60 plays only the first time an item zoom is closed on view 7.
	/// </summary>
	private bool bItem20GetTalk;
	
	/// <summary>
	/// Set once item20 has been handed over in setCharaTap case "5". It hides bg5anasaku on view 1
	/// for good and unlocks the item21 hand-over on view 6.
	/// </summary>
	private bool bItem20Use;
	
	/// <summary>
	/// Set when item21 is handed over in setCharaTap case "4". It gates the tinatu and hansya
	/// children in the kagami zoom and hides bg6Kirisima.
	/// </summary>
	public bool bItem21Use;
	
	/// <summary>
	/// True once the scripted getabako lid sequence has played. A later tap on lid 5 then replays
	/// talk 137 without needing item19.
	/// </summary>
	private bool bScStartOfudaEvent;
	
	/// <summary>
	/// While true, taps on getabako lids other than 5 are treated as answer input rather than plain
	/// toggles. closeBgZoomOpt clears it on view 1 until the puzzle is solved.
	/// </summary>
	private bool bScStartOfudaEventMode;
	
	/// <summary>
	/// Player's lid presses joined with "_", for example "1_3_9". It is null before the first
	/// press, so no leading separator is added. A wrong press leaves a string that can't equal the
	/// answer again until closeBgZoomOpt sets it back to null.
	/// </summary>
	private string strOfudaEventAnswer;
	
	/// <summary>
	/// Set when the lid order matches. After that, lid 5 toggles normally and reveals ofuda and
	/// mitorizu.
	/// </summary>
	private bool bScStartOfudaEventClear;
	
	// ★------ Awake ------ ★	
	protected override void AwakeStg ()
	{
	}
	

	
	// ★------ Start ------ ★
	protected override void StartStg ()
	{
		// iNowBg has to be set before setFooterBtnParamOpt below, which picks the left and right
		// targets from it.
		iNowBg = 1;
		
		// The bgm entry is the only one registered with the last flag true. Playback starts later,
		// in scShowTitle.
		AudioManager.instance._SetData ("bgm",enumSoundType.BGM,false,1f,true);
		AudioManager.instance._SetData ("kotodama",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData ("kuzure",enumSoundType.SE,false,0.8f,false);
		AudioManager.instance._SetData ("number",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData ("gasa3",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData ("gasa2",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData ("gasa1",enumSoundType.SE,false,1f,false);
		AudioManager.instance._SetData ("dota",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData ("chikachika",enumSoundType.SE,false,0.5f,false);
		
		// Reads the saved item state before any view is built, because setBgCollider's nagasidai
		// case branches on the two flags it may set.
		chkSyuukaiItem();
		
		setCsvData();
		
		// The header stays hidden during the stage title. scShowTitle turns it back on.
		GC_GameManager.goHeader.SetActive(false);
		
		// Base before option: setObjOpteBg1 looks up children of the goBg that setObjBaseBg1 has
		// just loaded.
		setObjBaseBg1();
		setObjOpteBg1();
		setFooterBtnParamOpt();
		
		// Shows sprite "stagetitle05" after a 2 s wait, keeps it for 6 s, and then starts the
		// first talk.
		StartCoroutine(scShowTitle(6f, "05"));
		
		// All three hondana flags start true, which matches hondanaListItem starting with all
		// three books in their slots. resetHondana clears one flag for each book it takes back.
		bHondanaKakunou1 = true;
		bHondanaKakunou2 = true;
		bHondanaKakunou3 = true;
		
	}
	
	
	// ★------ オブジェクト配置 ------ ★
	protected override void setObjBaseBg1 ()
	{
		setBottomObj("Bg/Bg01",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
	}
	protected override void setObjOpteBg1 ()
	{		
		// Stand character "5" appears here only when bReikaTalk is the only one of the four talk
		// flags that is set.
		if(!bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && bReikaTalk)
		{
			setStandChara("5");
		}
		
		// Once item20 is held but not yet handed over, bg5anasaku is shown and bAnasakuTalk is
		// cleared. This is what lets setCharaTap case "5" run again to take the item.
		if (bItem20Get && !bItem20Use) {
			goBg.transform.FindChild("bg5anasaku").gameObject.SetActive(true);
			bAnasakuTalk = false;
		}
		// The door is forced visible and its open variant hidden on every rebuild of view 1.
		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);

		
	}
	protected override void setObjBaseBg2 ()
	{
		setBottomObj("Bg/Bg02",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
	}
	protected override void setObjOpteBg2 ()
	{
		
		// View 2 always opens with fusagi hidden and the two ita and the tonikai children shown.
		goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
		goBg.transform.FindChild("ita1").gameObject.SetActive(true);
		goBg.transform.FindChild("ita2").gameObject.SetActive(true);
		goBg.transform.FindChild("tonikai").gameObject.SetActive(true);
	}
	protected override void setObjBaseBg3 ()
	{
		setBottomObj("Bg/Bg03",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
	}
	protected override void setObjOpteBg3 ()
	{
		// Plays once, on the first entry to view 3 after the kagami event. bKirisimaHandEvent is
		// set at once, so a rebuild does not restart the coroutine.
		if(bKagamiEvent && !bKirisimaHandEvent)
		{
			goBg.transform.FindChild("hand").gameObject.SetActive(true);
			
			// bOdokasiEvent makes setBgCollider ignore taps until the scene clears it again,
			// through talk 239 or the skip of talk 230.
			bOdokasiEvent = true;
			GC_GameManager.goAllNotActive.SetActive(true);
			StartCoroutine("scKirisimaNisemonoEvent");	
			
			bKirisimaHandEvent = true;
		}
	}
	protected override void setObjBaseBg4 ()
	{
		setBottomObj("Bg/Bg04",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
	}
	protected override void setObjOpteBg4 ()
	{		
		// Removes every object tagged BgTobira on this view, together with the book1 and key
		// children.
		MyLib.MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("book1").gameObject.SetActive(false);
		goBg.transform.FindChild("key").gameObject.SetActive(false);
		
		// Stand character "2" needs all four talk flags to be clear, so it shows only before the
		// first conversation.
		if(!bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && !bReikaTalk)
		{
			setStandChara("2");
		}
	}
	protected override void setObjBaseBg5 ()
	{
		setBottomObj("Bg/Bg05",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";	
	}
	protected override void setObjOpteBg5 ()
	{
		// After the hand event, view 5 keeps its BgTobira objects. Otherwise they are destroyed.
		if(bKirisimaHandEvent)
			return;
		
		MyLib.MyMethod.setDestroyTag("BgTobira");
	}
	protected override void setObjBaseBg6 ()
	{
		setBottomObj("Bg/Bg06",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";	
	}
	protected override void setObjOpteBg6 ()
	{

		// Stand character "4" shows when anasaku and reika have been talked to but kirisima and
		// torimaki have not.
		if(bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && bReikaTalk)
		{
			setStandChara("4");
		}
		
		// bg6Kirisima waits for item21 only after item20 has been used. bKirisimaTalk is cleared
		// so that setCharaTap case "4" can run again.
		if (bItem21Get && bItem20Use && !bItem21Use) {
			goBg.transform.FindChild("bg6Kirisima").gameObject.SetActive(true);
			bKirisimaTalk = false;
		}
	}
	protected override void setObjBaseBg7 ()
	{
		setBottomObj("Bg/Bg07",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
	}
	protected override void setObjOpteBg7 ()
	{
		// Stand character "3" on view 7 needs three of the talk flags set, with bTorimakiTalk
		// still clear.
		if(bAnasakuTalk && !bTorimakiTalk && bKirisimaTalk && bReikaTalk)
		{
			setStandChara("3");
		}
	}
	protected override void setObjBaseBg8 ()
	{
		setBottomObj("Bg/Bg08",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";
	}
	protected override void setObjOpteBg8 ()
	{
		goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
	}
	protected override void setObjBaseBg9 ()
	{
		setBottomObj("Bg/Bg09",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";	
	}
	protected override void setObjOpteBg9 ()
	{
		// BgTobira objects are always removed on view 9. The event after the hand scene starts
		// only after that.
		MyLib.MyMethod.setDestroyTag("BgTobira");
		
		if(bKirisimaHandEvent)
		{
			// Starts the scDarekairu chain: talk 264 follows, and ends either in scObakeOsowareru
			// (talk-end 265) or at the result screen.
			bOdokasiEvent = true;
			GC_GameManager.goAllNotActive.SetActive(true);
			StartCoroutine("scDarekairu");
		}
	}
	protected override void setObjBaseBg10 ()
	{
		setBottomObj("Bg/Bg10",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";	
	}
	protected override void setObjOpteBg10 ()
	{
		// Keeps the dial-lock door open on rebuilds once scDaiyaruLockOpen has set
		// bDaiyaruLockOpen.
		if(bDaiyaruLockOpen)
		{
			goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}
	}
	protected override void setObjBaseBg11 ()
	{
		setBottomObj("Bg/Bg11",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";	
	}
	protected override void setObjOpteBg11 ()
	{
		// View 11 always loses its BgTobira objects, and numberrock1, numberrock3 and daiyarucol
		// are hidden on every rebuild.
		MyLib.MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
	}
	protected override void setObjBaseBg12 ()
	{
		setBottomObj("Bg/Bg12",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";	
	}
	protected override void setObjOpteBg12 ()
	{
		// The extra bGoToRoom check means this stand character appears only after ScGoToRoom has
		// run from view 9.
		if(!bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && bReikaTalk && bGoToRoom)
		{
			setStandChara("3");
		}
	}
	protected override void setObjBaseBg13 ()
	{
		setBottomObj("Bg/Bg13",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";
	}
	protected override void setObjOpteBg13 ()
	{		
		// A random scare with a 5 argument to setLotteryGimmik.
		if(setLotteryGimmik(5))
		{
			// Returning here keeps the kamadouma child visible for this build of the view only.
			// The next rebuild draws again.
			goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
			return;
		}		
	}
	
	// ★------ フッターの左右ボタンオプション ------ ★
	protected override void setFooterBtnParamOpt ()
	{
		// Views form two rings. Views 1 to 7 wrap, so left of 1 is 7 and right of 7 is 1. Views 8
		// to 13 wrap the same way, 8 to 13 on the left and 13 to 8 on the right. Each button calls
		// moveView on the scene manager with the target view as a string.
		switch (iNowBg) {
		case 1:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
			break;
		case 2:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
			break;
		case 3:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
			break;
		case 4:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
			break;
		case 5:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
			break;
		case 6:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
			break;
		case 7:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
			break;
		case 8:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"13"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"9"},false);
			break;
		case 9:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"8"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"10"},false);
			break;
		case 10:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"9"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"11"},false);
			break;
		case 11:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"10"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"12"},false);
			break;
		case 12:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"11"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"13"},false);
			break;
		case 13:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"12"},false);
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"8"},false);
			break;
		}
	}

	
	protected override void setBgCollider (string[] strArrArg)
	{
		// Every tap on the background is dropped while a scripted scare or event holds
		// bOdokasiEvent.
		if(bOdokasiEvent)
			return;
		
		// The full-body stand character is hidden before any tap is handled, so zooms and talks
		// open over an empty view.
		if(GC_GameManager.goFullBody.activeSelf)
		{
			GC_GameManager.goFullBody.SetActive(false);
		}
		
		// strArrArg[0] is the name of the tapped collider, and it doubles as the zoom prefab name
		// passed to setBgZm. Cases that return skip the chkSyuukaiKeyActive call at the end.
		switch (strArrArg[0]) {
		case "mado":
			ctrlTalk(54, true);
			break;
		case "bg01tobira":
			StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
			break;
		case "bg05tobira":
			StartCoroutine("scTobiraAkanaiTalkBg5",strArrArg[0]);
			break;
		case "getabako":
			setBgZm(strArrArg[0]);
			// nankinjyou is hidden on each opening of the getabako zoom. ofuda is shown again once
			// the lid sequence has played.
			goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
			if(bScStartOfudaEvent)
			{
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			}
			break;
		case "kositu":
			setBgZm(strArrArg[0]);
			goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
			break;
		case "senmendai":
			setBgZm(strArrArg[0]);
			goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
			goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
			goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
			goZmBg.transform.FindChild("key").gameObject.SetActive(false);
			// When the draw hits, startHand runs and the return skips chkSyuukaiKeyActive. The
			// zoom has already been opened above.
			if(setLotteryGimmik(5))
			{
				startHand();
				return;
			}	
			break;
		case "tukue":
			setBgZm(strArrArg[0]);
			break;
		case "tukue203":
			setBgZm(strArrArg[0]);			
			break;
		case "kokuban":
			setBgZm(strArrArg[0]);
			// Clearing the sprite name leaves the object in place with nothing drawn. The
			// tyoukuafureru case below then toggles tyoukuireopen.
			goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
			
			goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
			goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
			break;
		case "tyoukuafureru":
			// Works as a toggle. If tyoukuireopen is showing, a tap closes it with gasa3.
			// Otherwise ScTyoukuireOpen opens it.
			if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf)
			{
				AudioManager.instance._Play ("gasa3");
				goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
				return;
			}
			
			StartCoroutine("ScTyoukuireOpen");
			
			break;
		case "hikidasi1":
			goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
			AudioManager.instance._Play ("open");
			// Flips the drawer between its two sprites. book2 below reads this sprite to decide
			// whether it can be taken.
			if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
			{
				goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
			}else{
				goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
			}
			break;
		case "hikidasi2":
			AudioManager.instance._Play ("open");
			// Opening the drawer destroys every object tagged Item. A second tap only hides it.
			if(!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
			{
				goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
				MyLib.MyMethod.setDestroyTag("Item");
			}else if(goBg.transform.FindChild("hikidasi2").gameObject != null){
				goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
			}
			break;
		case "book2":
			// item17 can be taken only while hikidasi1 is not showing bg04_hikidashi1_2.
			if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
			{
				return;
			}
			
			ctrlGetItem(new string[]{"item17"});
			break;
		case "ofuda":
			// With the tool on, the first tap starts scOfudaGet and sets bScOfudaStart so that
			// later taps do nothing. Without the tool it plays talk 32.
			if(bSyuukaiToolOn && !bScOfudaStart)
			{
				StartCoroutine("scOfudaGet");
				bScOfudaStart = true;
				return;
			}else if(bSyuukaiToolOn){
				return;
			}else{
				ctrlTalk(32, true);
			}
			
			break;
		case "jyaguti":
			ctrlTalk(14, true);
			break;
		case "fusagi":
			ctrlTalk(10, true);
			break;
		case "ita":
			ctrlTalk(12, true);
			break;
		case "book1":
			ctrlTalk(13, true);
			break;
		case "benki":
			ctrlTalk(16, true);
			break;
		case "gomibako":
			// When the draw hits, a kamadouma scare replaces talk 17 entirely.
			if(setLotteryGimmik(5))
			{
				startKamadouma();
				return;
			}
			ctrlTalk(17, true);
			break;
		case "rakugaki":
			ctrlTalk(33, true);
			break;
		case "tukue_futa":
			AudioManager.instance._Play ("tukue");
			// Flips between tenban1 and tenban2. Any other sprite name also flips to tenban1.
			if(goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
			{
				goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
			}else{
				goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
			}
			break;
		case "hondanazoom":
			ctrlTalk(6, true);
			break;
		case "hondana":
			// setHondana has to run after setBgZm, because the book clones go into the freshly
			// opened zoom.
			setBgZm(strArrArg[0]);
			setHondana();
			break;
		case "todana":
			setBgZm(strArrArg[0]);
			goZmBg.transform.FindChild("driver").gameObject.SetActive(false);
			goZmBg.transform.FindChild("book").gameObject.SetActive(false);
			break;
		case "todanadoor":
			StartCoroutine("scTodanaOpen");
			break;
		case "daiyaru":
			ctrlTalk(30, true);
			setBgZm(strArrArg[0]);
			break;
		case "daiyarutosyo":
			// The zoom opens only after all four characters have been talked to. Otherwise talk
			// 147 plays.
			if(bAnasakuTalk && bReikaTalk && bKirisimaTalk && bTorimakiTalk)
			{
				setBgZm(strArrArg[0]);				
				return;
			}
			ctrlTalk(147, true, true);
			break;
		case "nagasidai":
			setBgZm(strArrArg[0]);
			// Three of the four flag pairs are handled. Saved progress from chkSyuukaiItem sets
			// both flags together, which takes the first branch. The case where bItem35Get is set
			// without bScOfudaStart leaves the prefab's defaults.
			if(bScOfudaStart && bItem35Get)
			{
				goZmBg.transform.FindChild("tairu").gameObject.SetActive(false);
			}else if(bScOfudaStart && !bItem35Get){
				goZmBg.transform.FindChild("tairu").gameObject.SetActive(false);
				goZmBg.transform.FindChild("kagami").gameObject.SetActive(true);
			}else if(!bScOfudaStart && !bItem35Get){
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			}
			goZmBg.transform.FindChild("musisigai").gameObject.SetActive(false);
			break;
		case "haisuikoufuta":
			// Only the first tap clears the sprite and draws for a kamadouma jump, and then
			// returns. Once the sprite is empty, taps fall through to chkSyuukaiKeyActive.
			if(goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName != string.Empty)
			{
				goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName = string.Empty;	
				AudioManager.instance._Play ("gasa2");
				
				if(setLotteryGimmik(5))
				{
					startKamadoumaTobi();
				}
				return;
			}
			break;
		case "kagami":
			setBgZm(strArrArg[0]);
			// tinatu and hansya appear only between the item21 hand-over and the kagami event.
			if(bItem21Use && !bKagamiEvent)
			{
				goZmBg.transform.FindChild("tinatu").gameObject.SetActive(true);
				goZmBg.transform.FindChild("hansya").gameObject.SetActive(true);
			}
			break;
		case "todanabook":
			ctrlGetItem(new string[]{"item18"});
			break;
		case "tenbin":
			ctrlTalk(26, true);
			break;
		case "garasu":
			ctrlTalk(25, true);
			break;
		case "kabe":
			ctrlTalk(11, true);
			break;
		case "jyagutibg12":
			ctrlTalk(15, true);
			break;
		case "bookSecond":
			ctrlGetItem(new string[]{"item15"});
			// The book object is destroyed right after the pickup, so this collider can't give
			// item15 twice while the zoom stays open.
			Destroy(goZmBg.transform.FindChild("book2_203").gameObject);
			break;
		case "tosyocard":
			ctrlGetItem(new string[]{"item16"});
			Destroy(goZmBg.transform.FindChild("tosyocard").gameObject);
			break;
		case "harigami":
			ctrlTalk(143, true, true);
			break;
		case "yaburetaofuda":
			break;
		}
		
		chkSyuukaiKeyActive();
	}
	IEnumerator scOfudaGet()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// The footer is hidden here and is not shown again in this coroutine.
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		goZmBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = true;
		AudioManager.instance._Play ("kotodama");
		
		yield return new WaitForSeconds(3F);
		
		goZmBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled = true;
		
		yield return new WaitForSeconds(1F);
		
		goZmBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = false;
		ctrlSyuukaiTool();
		// The same children are switched as in the nagasidai case for bScOfudaStart without
		// item35, so the zoom already looks right if it is reopened.
		goZmBg.transform.FindChild("ofuda").gameObject.SetActive(false);
		goZmBg.transform.FindChild("tairu").gameObject.SetActive(false);
		goZmBg.transform.FindChild("kagami").gameObject.SetActive(true);
		GC_GameManager.goAllNotActive.SetActive(false);
	}
	
	/// <summary>
	/// Starts the kagami event. Talk 165 is skippable, and ctrlSkip's "165" case jumps straight to
	/// scKagamiObakeRetrun. bOdokasiEvent blocks background taps until that chain ends.
	/// </summary>
	void setKagamiEvent()
	{
		ctrlTalk(165, true,true);
		bOdokasiEvent = true;
		strSkipNum = "165";
		bKagamiEvent = true;
	}
	
	/// <summary>
	/// Started by the end of talk 167 while the tinatu tween plays forward. The close button is
	/// hidden, so the zoom can't be left during the 3.5 s wait.
	/// </summary>
	IEnumerator scKagamiEventAfterDown()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		
		yield return new WaitForSeconds(3.5f);
		
		startVibe(0.02f, 0.5f);
		
		ctrlTalk(168, true, true);		
	}
	/// <summary>
	/// Started by the end of talk 172 while tinatu tweens back. After 3.5 s obake appears, and 1 s
	/// later comes the flash, sound and shake. The zoom is then closed under talk 173, whose end
	/// starts scKagamiObakeRetrun.
	/// </summary>
	IEnumerator scKagamiEventAfterUp()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		
		yield return new WaitForSeconds(3.5f);
		
		goZmBg.transform.FindChild("obake").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		
		GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		AudioManager.instance._Play ("kaiki");
		startVibe(0.02f, 0.5f);
		
		ctrlTalk(173, true, true);
		
		closeBgZoom();				
		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
	}
	
	IEnumerator scTodanaOpen()
	{
		AudioManager.instance._Play ("open");
		GC_GameManager.goAllNotActive.SetActive(true);
		
		// The draw decides whether the namakubi scare plays inside this opening.
		if(setLotteryGimmik(5))
		{
			goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);

			
			// On top of the scare, seitotetyou5 is shown only when NormalEndClear is "1" and the
			// second character of ProfileKaihou is "0".
			if(PlayerPrefs.GetString("NormalEndClear")=="1" && PlayerPrefs.GetString("ProfileKaihou").Substring(1,1)=="0")
			{
				goZmBg.transform.FindChild("seitotetyou5").gameObject.SetActive(true);
			}
		}
		
		// The cupboard door slides once over 2 s to x = -529.27. With the scare it waits only 1.5
		// s and hands over to scStartOdokasiNamakubi, which stops the tween.
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		// namakubi's active state is the branch test, so the draw above decides which timing
		// follows.
		if(goZmBg.transform.FindChild("namakubi").gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1.5f);
			
			StartCoroutine("scStartOdokasiNamakubi");
			
			// The BoxCollider is switched off in both branches, so the todanazoom door opens only
			// once per zoom.
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
			GC_GameManager.goAllNotActive.SetActive(false);
			yield break;
		}
		
		yield return new WaitForSeconds(2f);
		
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	protected override void setItemTalkCommon (string strItemName)
	{
		// Item descriptions are skipped while an item is already zoomed for selection.
		if(GC_GameManager.bZmItemSelect)
			return;
		
		switch (strItemName) {
		case "item19":
			ctrlTalk(175, false,true);
			break;
		case "item20":
			ctrlTalk(49, false,true);
			break;
		case "item21":
			ctrlTalk(140, false,true);
			break;
		case "item38":
			// Both branches test the same flag, so exactly one of talk 29 or talk 28 plays.
			if(bKakusiItemAllComp)
			{
				ctrlTalk(29, false);
			}else if(!bKakusiItemAllComp){
				ctrlTalk(28, false);
			}
			break;
		}
		
		GC_GameManager.goTap.SetActive(false);
		GC_GameManager.goZmItemBgBatu.SetActive(true);	
	}
	
	protected override void setItemChange (string[] strArrArgs)
	{
		AudioManager.instance._Play ("bookclose");
		GC_GameManager.goHeaderOff.SetActive(false);
		
		// strArrArgs[0] holds only the number, so "15" becomes "item15". Each book or card flips
		// between its _1 and _2 sprite and plays a different talk for each side. A sprite matching
		// neither side is left as it is.
		switch ("item"+strArrArgs[0].ToString()) {
		case "item15":
			if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book2_1")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book2_2";
				ctrlTalk(44, false, true);
			}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book2_2")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book2_1";
				ctrlTalk(42, false, true);
			}
			break;
		case "item16":
			if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_card_1")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_card_2";
				ctrlTalk(30, false, true);
			}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_card_2")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_card_1";
				ctrlTalk(29, false, true);
			}
			break;
		case "item17":
			if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book1_1")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book1_2";
				ctrlTalk(44, false, true);
			}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book1_2")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book1_1";
				ctrlTalk(31, false, true);
			}
			break;
		case "item18":
			if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book3_1")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book3_2";
				ctrlTalk(44, false, true);
			}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book3_2")
			{
				GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName = "item_book3_1";
				ctrlTalk(43, false, true);
			}
			break;
		}
	}
	
	/// <summary>
	/// Dispatches on the id of the talk that just ended and starts the next step of its chain. Ids
	/// not listed do nothing here.
	/// </summary>
	protected override void setEndTalkOption (string[] strArrArg)
	{
		switch (strArrArg[0].ToString()) {
		case "1":
			StartCoroutine(scObakeReturn(goObake, 2));
			break;
		case "3":
			StartCoroutine("scObakeReturnNonSelf");
			break;
		case "48":
			ctrlGetItem(new string[]{"item20"});			
			break;
		// Reloads the getabako zoom from scratch. The old goZmBg is destroyed first, so the new
		// one can be set through the same ref. bZmBgSelect is set and the footer hidden, as an
		// opened zoom would leave them.
		case "137":
			Destroy(goZmBg);
			goZmBg = null;
			setBottomObj("BgZm/bgzoom_getabako",ref goZmBg);
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
			GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			GC_GameManager.bZmBgSelect = true;
			goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
			
			StartCoroutine("scStartOfudaEvent");
			break;
		case "167":
			// The tween plays forward here, and talk-end 172 plays it in reverse, so tinatu ends
			// where it started.
			goZmBg.transform.FindChild("tinatu").gameObject.GetComponent<TweenPosition>().enabled = true;
			StartCoroutine("scKagamiEventAfterDown");
			break;
		case "172":
			
			goZmBg.transform.FindChild("tinatu").gameObject.GetComponent<TweenPosition>().PlayReverse();
			StartCoroutine("scKagamiEventAfterUp");
			break;
		case "173":
			StartCoroutine("scKagamiObakeRetrun");
			break;
		case "188":
			// Loads the hand still. Its question child routes to choiceYesKirisimaHand or
			// choiceNoKirisimaHand.
			setBottomObj("still/event_kirisimahand",ref goStill);
			break;
		case "204":
			setBottomObj("still/event_kirisimahandbg",ref goStillEvent);
			StartCoroutine("scKirisimaHandKurau");
			break;
		case "205":
			StartCoroutine("scKirisimaHandRetrun");
			break;
		case "219":
			StartCoroutine("ScGoToRouka");
			break;
		case "239":
			// Ends the locked state raised by the hand or kagami scenes, giving back the footer
			// and background taps.
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
			bOdokasiEvent = false;
			break;
		case "265":
			setBottomObj("still/FadeInBgOnly",ref goStillEvent);
			StartCoroutine("scObakeOsowareru");
			break;
		case "267":
			StartCoroutine("scGoToResult");
			break;
		case "279":
			StartCoroutine("scYoyakuTorimaki");
			break;
		case "285":
			GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			StartCoroutine("scTorimaki");
			break;
		case "293":
			GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			StartCoroutine("scTorimakiReturn");
			break;
		}
	}
	
	IEnumerator scObakeOsowareru()
	{
		setBottomObj("still/event_obakeosowareru",ref goStillEvent);
		yield return new WaitForSeconds(1f);
		
		GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		
		AudioManager.instance._Play ("kaiki");
		
		startVibe(0.02f, 0.5f);
		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		ctrlTalk(266, true,true);
	}
	
	IEnumerator scKirisimaHandKurau()
	{		
		yield return new WaitForSeconds(1f);
				
		goStillEvent.transform.FindChild("obakeface").gameObject.SetActive(true);		
		yield return new WaitForSeconds(0.5f);
		
		GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		
		AudioManager.instance._Play ("kaiki");
		
		startVibe(0.02f, 0.5f);
		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		goBg.transform.FindChild("hand").gameObject.SetActive(false);
		Destroy (goStillEvent);
		goStillEvent = null;
		ctrlTalk(205, true,true);
	}
	
	IEnumerator scKagamiObakeRetrun()
	{		
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
						
		AudioManager.instance._Play ("jyousyou");
		
		setMiddleObj("Common/sinpakuUp",ref goSinpakuUp);		
		GC_GameManager.goPowerGaugeEXPTika.SetActive(true);
		GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);		
		MyLib.MyMethod.setTweenTag("ExpTika");		
		GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount -= 0.2f;		
		
		yield return new WaitForSeconds(3f);
		
		Destroy (goSinpakuUp);
		goSinpakuUp = null;
		yield return new WaitForSeconds(0.2f);
		
		GC_GameManager.goPowerGaugeEXPTika.SetActive(false);
		
		GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);
		chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
		
		GC_GameManager.goOdokasiMask.SetActive(false);
		
		// Both branches play talk 174. The game-over branch first waits an extra 3 s.
		if(!GC_GameManager.bGameOver)
		{
			ctrlTalk(174, true,true);
			strSkipNum = "174";
			
		}else if(GC_GameManager.bGameOver){
			yield return new WaitForSeconds(3f);
			ctrlTalk(174, true,true);
			strSkipNum = "174";
		}
		
		// These flags are cleared only after the talk has started, so background taps stay blocked
		// until this point.
		bOdokasiEvent = false;
		GC_GameManager.bZmBgSelect = false;
	}
	
	IEnumerator scKirisimaHandRetrun()
	{		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
						
		AudioManager.instance._Play ("jyousyou");		
		
		setMiddleObj("Common/sinpakuUp",ref goSinpakuUp);		
		GC_GameManager.goPowerGaugeEXPTika.SetActive(true);
		GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);		
		MyLib.MyMethod.setTweenTag("ExpTika");		
		GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount -= 0.5f;		
		
		yield return new WaitForSeconds(3f);
		
		Destroy (goSinpakuUp);
		goSinpakuUp = null;
		yield return new WaitForSeconds(0.2f);
		
		GC_GameManager.goPowerGaugeEXPTika.SetActive(false);
		
		GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);
		chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
		
		GC_GameManager.goOdokasiMask.SetActive(false);
		
		// If the game goes on, ScGoToRouka moves to view 7. On game over, view 7 is rebuilt by
		// hand after 3 s, without its option step, and talk 230 starts right away.
		if(!GC_GameManager.bGameOver)
		{
			StartCoroutine("ScGoToRouka");		
			
		}else if(GC_GameManager.bGameOver){
			yield return new WaitForSeconds(3f);
			Destroy(goBg);
			goBg = null;
			setBottomObj("Bg/Bg07",ref goBg);
			iNowBg = 7;
			ctrlTalk(230, true,true);
			// Recomputes the footer targets for the new iNowBg of 7.
			setFooterBtnParamOpt();
		}
	}
	IEnumerator scGoToNikaiEvent()//1F逃亡イベント
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
						
		// The fade prefab isn't kept in a field. The view changes to 8 about 1.5 s in, behind the
		// fade.
		setBottomObj("Common/BlackFadeInOut");		
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds(0.5f);
		
		autoMoveView(new string[]{"8"});
		
		Destroy (goStill);
		goStill = null;
		
		yield return new WaitForSeconds(1f);
		
		ctrlTalk(22, true,true);
		strSkipNum = "22";
	}
	IEnumerator scGoToResult() 
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		
		GC_GameManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);
		
		
		// The stored cleared-stage number only ever rises. If 5 is stored and stage 6 is being
		// played, it becomes 6. Replaying stage 3 leaves 5.
		if(PPManager.instance.iClearStgNum< AppManager.instance.iChallengeStgNum)
		{
			PPManager.instance.setPP("ClearStgNum",AppManager.instance.iChallengeStgNum);
		}
		
		upDateStringPrefs("StageCreared",0,6);
		
		// The Load scene is entered first. strLoadScene tells it to continue on to Result.
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
	}

	
	protected override void destroyZmItemOpt ()
	{
		// Runs when an item zoom is closed. On view 7 the first close plays talk 60 once, guarded
		// by bItem20GetTalk.
		if(iNowBg == 7 && !bItem20GetTalk)
		{
			ctrlTalk(60, true,true);
			strSkipNum = "60";
			bItem20GetTalk = true;
		}
		
		if(iNowBg == 1 && GC_GameManager.bZmBgSelect)
		{
			GC_GameManager.goFullBody.SetActive(false);
		}
		// A pending hidden-item reward shows for 4 s, or 8 s for the all-complete panel. The flag
		// is cleared so the panel shows once per pickup.
		if(bKakusiItemGetCtrlFlg)
		{
			if(!bKakusiItemAllComp)
			{
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel", 4f));
			}else if(bKakusiItemAllComp)
			{
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel", 8f));
			}
			bKakusiItemGetCtrlFlg = false;
		}
		
		if(bProfileItemGetCtrlFlg)
		{
			StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel5", 4f));
			bProfileItemGetCtrlFlg = false;
		}
		
	}
	/// <summary>
	/// Shows a reward panel for fInterVal seconds. Afterwards the footer comes back only if no
	/// background zoom is open, since a zoom keeps the footer hidden.
	/// </summary>
	IEnumerator scKakusiItemGetPanel(string strPanelPath, float fInterVal)
	{
		AudioManager.instance._Play ("kaifuku");
		
		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
				
		setMiddleObj(strPanelPath);
		yield return new WaitForSeconds(fInterVal);
		GC_GameManager.goAllNotActive.SetActive(false);
		if(!GC_GameManager.bZmBgSelect)
		{
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}
	}

	protected override IEnumerator scShowTitle (float fInterval, string strStgTitleNum)
	{
		// The 2 s before the title plus fInterval, which is 6 s from StartStg, give 8 s before the
		// first talk.
		yield return new WaitForSeconds(2f);
		
		AudioManager.instance._Play ("subtitle");
		GC_GameManager.goStgTitle.SetActive(true);
		
		GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle" + strStgTitleNum;
		
		yield return new WaitForSeconds(fInterval);
		
		
		
		GC_GameManager.goStgTitle.SetActive(false);
		
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.goHeader.SetActive(true);
		// With bkakinNoAd set, goAdButton2 is shown instead of goAdButton.
		if(AppManager.instance.bkakinNoAd)
		{	
			GC_GameManager.goAdButton.SetActive(false);
			GC_GameManager.goAdButton2.SetActive(true);
		}

		
		AudioManager.instance._Play ("bgm");		
		ctrlTalk(1, true,true);
		// item19 is added to the list before setFirstItemBox rebuilds the item icons. It is the
		// item that lid 5 of the getabako later takes.
		listItem.Add("item19");
		setFirstItemBox();
		
		strSkipNum = "1";
	}
	
	IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
	{
		AudioManager.instance._Play ("akanai");		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18, true);
	}
	
	IEnumerator scTobiraAkanaiTalkBg5(string strTargetTobira)
	{
		AudioManager.instance._Play ("akanai");		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(250, true,true);
	}
	
	IEnumerator scTosyusituAkanaiTalk(string strTargetTobira)
	{
		AudioManager.instance._Play ("akanai");		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18, true);
	}
	
	IEnumerator scTodanaAkanai(string strTargetTobira)
	{
		AudioManager.instance._Play ("akanai");		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18, true);
	}	
	
	IEnumerator scTobiraAkanaiNextTalk()
	{
		AudioManager.instance._Play ("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}
	
	IEnumerator scTobiraAkanai(string strTargetTobira)
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}
	IEnumerator scTobiraOpen(string strTargetTobira)
	{
		AudioManager.instance._Play ("hikido");
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.goHeaderOff.SetActive(true);
		
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().duration = 2f;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().to.x = 436.63f;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().style = UITweener.Style.Once;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		yield return new WaitForSeconds(2f);

		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		goBg.transform.FindChild("inroom").gameObject.SetActive(true);	
	}
	
	IEnumerator scFutaAkanai()
	{
		AudioManager.instance._Play ("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled = true;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled = false;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18, true);
		
		tmpNull();
	}
	
	IEnumerator scFutaAkanaiFuda()
	{
		AudioManager.instance._Play ("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(27, true);
		
		tmpNull();
	}

	
	protected override void setCharaTap (string[] strCharaNum)
	{
		// setStandChara with no argument runs before the switch, and the cases below then hide
		// their own background figures.
		setStandChara();
		switch (strCharaNum[0]) {
		case "2":
			ctrlTalk(90, true,true);
			bReikaTalk = true;
			strSkipNum = "90";
			break;
		case "5":
			// Three outcomes. With item20 held but not selected, talk 123 plays and the selection
			// is dropped. With item20 selected, it is taken from the list, the icons are rebuilt
			// and bItem20Use is set. Without item20, the first talk 21 plays.
			if(bItem20Get && strItemNameForUse != "item20")
			{
				ctrlTalk(123, true,true);
				chkOffSelectItemHide();
				break;
			}else if(bItem20Get && strItemNameForUse == "item20"){
				goBg.transform.FindChild("bg5anasaku").gameObject.SetActive(false);
				GC_GameManager.bItemSelectMode = false;
				ctrlTalk(124, true,true);
				listItem.Remove("item20");
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				setFirstItemBox();
				
				bItem20Use = true;
				bAnasakuTalk = true;
				break;
			}else{
				goBg.transform.FindChild("bg5anasaku").gameObject.SetActive(false);
				ctrlTalk(21, true,true);
				bAnasakuTalk = true;
				strSkipNum = "21";
				break;
			}
		case "4":
			// Mirrors case "5" for item21, but the hand-over also needs bItem20Use. Without that,
			// the third branch plays talk 73, even if item21 is held.
			if(bItem21Get && bItem20Use && strItemNameForUse != "item21")
			{
				ctrlTalk(141, true,true);
				chkOffSelectItemHide();
				break;
			}else if(bItem21Get && bItem20Use && strItemNameForUse == "item21"){
				goBg.transform.FindChild("bg6Kirisima").gameObject.SetActive(false);
				GC_GameManager.bItemSelectMode = false;
				ctrlTalk(152, true,true);
				listItem.Remove("item21");
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				setFirstItemBox();
				
				bItem21Use = true;
				bKirisimaTalk = true;
				break;
			}else{
				goBg.transform.FindChild("bg6Kirisima").gameObject.SetActive(false);
				ctrlTalk(73, true,true);
				bKirisimaTalk = true;
				strSkipNum = "73";
				break;
			}
		case "3":
			ctrlTalk(41, true,true);
			bTorimakiTalk = true;
			strSkipNum = "41";
			break;
		}
		// Runs after every case, including taps that match no case.
		ctrlAdButtonShow(true);
	}


	protected override void openFuta (string[] strArrArgs)
	{
		// strArrArgs[0] is the lid number. Lid 5 has its own gate, and every other lid either
		// answers the puzzle or just toggles.
		switch(strArrArgs[0])
		{
		case "5":
			// Once the puzzle is solved, lid 5 toggles like any other lid, and openFutaDefult
			// reveals ofuda and mitorizu.
			if(bScStartOfudaEventClear)
			{
				openFutaDefult(strArrArgs[0].ToString());
				break;
			}
			
			// During answer mode, taps on lid 5 are ignored and don't count toward the answer.
			if(bScStartOfudaEventMode)
				break;
			
			// Either item19 is selected now or the sequence has already played once. Item19 is
			// removed if present, and talk 137 follows, whose end restarts scStartOfudaEvent.
			if(strItemNameForUse == "item19" || bScStartOfudaEvent)
			{
				listItem.Remove("item19");
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				setFirstItemBox();
				
				ctrlTalk(137, true, true);
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
				
			}else{
				StartCoroutine("scFutaAkanaiFuda");
			}
			break;
		default:
			// In answer mode the lid is toggled inside scOfudaEventAnswer, which also records the
			// press. Otherwise it just opens or shuts.
			if(bScStartOfudaEventMode)
			{
				StartCoroutine("scOfudaEventAnswer",strArrArgs[0].ToString());
				break;
			}else{
				
				openFutaDefult(strArrArgs[0].ToString());
				break;	
			}
			
			
		}
		
	}
	
	IEnumerator scStartOfudaEvent()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		
		AudioManager.instance._Play ("kuzure");
		AudioManager.instance._Play ("kotodama");
		
		startVibe(0.02f, 6f);
		
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("1");
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult("1");
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("3");
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult("3");
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("9");
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult("9");
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("7");
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult("7");
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("6");
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult("6");
		yield return new WaitForSeconds(0.5f);
		
		openFutaDefult("4");
		yield return new WaitForSeconds(0.3f);
		AudioManager.instance._StopEffect ("kuzure", 1f);
		openFutaDefult("4");
		// Answer mode starts only after the full demonstration, so taps made during it are not
		// recorded.
		bScStartOfudaEvent = true;
		bScStartOfudaEventMode = true;
		
		yield return new WaitForSeconds(1f);
		
		ctrlTalk(138,true,true);
	}
	
	IEnumerator scOfudaEventAnswer(string strFutaNum)
	{
		// Presses still running after a solve are dropped, so the answer string can't grow after
		// the match.
		if(bScStartOfudaEventClear)
			yield break;
		
		// The separator goes in before every press except the first. The presses 1 then 3 give
		// "1", then "1_3".
		if(strOfudaEventAnswer != null)
		{
			strOfudaEventAnswer += "_";
		}
		GC_GameManager.goAllNotActive.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		openFutaDefult(strFutaNum);
		yield return new WaitForSeconds(0.3f);
		
		openFutaDefult(strFutaNum);
		strOfudaEventAnswer += strFutaNum;
		
		yield return new WaitForSeconds(0.3f);
		GC_GameManager.goAllNotActive.SetActive(false);
		// The answer is checked after every press, so the match fires on the sixth correct press.
		chkGetabakoOpen(strOfudaEventAnswer);
	}
	
	IEnumerator scOfudaEventClear()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		setBottomObj("Common/FlashBlack");		
		AudioManager.instance._Play ("chikachika");
		
		yield return new WaitForSeconds(9.5f);
		
		GC_GameManager.goAllNotActive.SetActive(false);
		AudioManager.instance._Play ("unlock");
	}
	
	void chkGetabakoOpen(string strOfudaAnswer)
	{
		// Must match the order played in scStartOfudaEvent. Answer mode ends at once, so later lid
		// taps toggle normally.
		if(strOfudaAnswer == "1_3_9_7_6_4")
		{
			StartCoroutine("scOfudaEventClear");
			bScStartOfudaEventClear = true;
			bScStartOfudaEventMode = false;
		}
	}
	
	protected void setGoToRoom()
	{
		StartCoroutine("ScGoToRoom");
	}
	
	IEnumerator ScGoToRoom()
	{
		AudioManager.instance._Play ("view");
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		yield return new WaitForSeconds(1.5f);
		
		MyLib.MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild ("inroom").gameObject.SetActive (false);
		
		if(iNowBg == 11)
		{
			goBg.transform.FindChild ("numberrock1").gameObject.SetActive (false);
		}
		
		
		
		yield return new WaitForSeconds(1f);
		// From view 9 this plays talk 16 and sets bGoToRoom. From view 11 it gives back the footer
		// and sets bDaiyaruLockOpenTosyo. Other views just clear goHeaderOff.
		if(iNowBg == 9)
		{
			ctrlTalk(16, true,true);
			strSkipNum = "16";
			bGoToRoom = true;
		}else if(iNowBg == 11)
		{
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
			bDaiyaruLockOpenTosyo = true;
		}
		GC_GameManager.goHeaderOff.SetActive(false);
	}
	protected void setGoToIkkai()
	{
		StartCoroutine("ScGoToIkkai");
	}
	
	IEnumerator ScGoToIkkai()
	{
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play ("view");
		
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play ("view");
		
		yield return new WaitForSeconds(0.5f);
		
		bFirstShowPlaceBg02 = true;
		moveView(new string[]{"2"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}
	
	protected void setGoToNikai()
	{
		StartCoroutine("ScGoToNikai");
	}
	
	IEnumerator ScGoToNikai()
	{
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds(0.5f);
		moveView(new string[]{"8"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected override void setNextTalkOpt (string[] strArrArgs)
	{
		switch (strArrArgs[0].ToString()) {
		case "266":
			break;
		default:
			break;
		}
	}
	
	IEnumerator scNokogiriSound()//ノコギリの音
	{
		AudioManager.instance._Play("nokogiri");		
		
		GC_GameManager.goTap.SetActive(false);
		yield return new WaitForSeconds(7f);
		GC_GameManager.goTap.SetActive(true);		
	}

	
	protected override void showStandChara ()
	{
		// Only with a stand-character background and no open zoom. Each branch reruns one view's
		// option step, which holds the conditions for that view's character.
		if(bCharaStandBg && !GC_GameManager.bZmBgSelect)
		{
			GC_GameManager.goFullBody.SetActive(true);
			if(iNowBg == 1 && !bAnasakuTalk)
			{
				setObjOpteBg1();	
			}else if(iNowBg == 6 && !bKirisimaTalk){
				setObjOpteBg6();
			}else if(iNowBg == 7 && !bTorimakiTalk){
				setObjOpteBg7();
			}else if(iNowBg == 4 && !bReikaTalk){
				setObjOpteBg4();
			}else if(iNowBg == 1 && bAnasakuTalk && bItem20Get){
				setObjOpteBg1();
			}
		}
	}
	
	void ctrlSkip()
	{
		AudioManager.instance._Play ("cancel");
		
		GC_GameManager.goSkip.SetActive(false);
		resetAllTalk();
		switch (strSkipNum) {
		case "41":
			ctrlGetItem(new string[]{"item20"});
			break;
		case "165":
			// Skipping talk 165 cuts straight to the kagami aftermath: the zoom is destroyed and
			// scKagamiObakeRetrun runs.
			Destroy(goZmBg);
			goZmBg = null;
			StartCoroutine("scKagamiObakeRetrun");
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
			GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			break;
		case "185":
			setBottomObj("still/event_kirisimahand",ref goStill);
			break;
		case "200":
			// goStill may already be gone if the player chose through the still, so it is
			// destroyed only when present.
			if(goStill != null)
			{
				Destroy (goStill);
				goStill = null;
			}
			
			setBottomObj("still/event_kirisimahandbg",ref goStillEvent);
			StartCoroutine("scKirisimaHandKurau");
			break;
		case "217":
			if(goStill != null)
			{
				Destroy (goStill);
				goStill = null;
			}			
			
			StartCoroutine("ScGoToRouka");	
			break;
		case "230":
			bOdokasiEvent = false;
			break;
		case "264":
			StartCoroutine("scGoToResult");	
			break;
		case "280":
			StartCoroutine("scTorimakiReturn");
			break;
		default:
			break;
		}
		
		// During an item-zoom selection the talk UI is left in place and only strSkipNum is
		// cleared.
		if(GC_GameManager.bZmItemSelect)
		{
			strSkipNum = string.Empty;
			return;
		}
		
		GC_GameManager.goTyperText.SetActive(false);
		GC_GameManager.goTalkCommon.SetActive(false);
		setFooterBtnParamOpt();
		// These ids start a coroutine or still that hides the footer or gives it back, so it isn't
		// shown here. strSkipNum is read before it is cleared two lines down.
		if(strSkipNum != "165" && strSkipNum != "185" && strSkipNum != "200" && strSkipNum != "217" && strSkipNum != "264" && strSkipNum != "280") 
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		
		GC_GameManager.goMask.SetActive(false);
		GC_GameManager.goHeaderOff.SetActive(false);
		strSkipNum = string.Empty;
		InitFirstSeconFlg();
		
		Resources.UnloadUnusedAssets();
	}
	
	IEnumerator scBg9Open()
	{		
		GC_GameManager.goAllNotActive.SetActive(true);
		strItemNameForUse = string.Empty;
		AudioManager.instance._Play ("unlock");
		
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		
		listItem.Remove("item14");
		MyLib.MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		
		
		
		bBg09tobira = true;
		ctrlTalk(227, true,true);
		strSkipNum = "227";
		GC_GameManager.bItemSelect = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}
	
	protected override void closeBgZoomOpt ()
	{
		// Closing the getabako zoom before the solve drops answer mode and the partial answer. The
		// next try needs lid 5 again, which replays the sequence. On view 11 the hondana book
		// clones are destroyed with the zoom.
		if(iNowBg == 1 && !bScStartOfudaEventClear)
		{
			bScStartOfudaEventMode = false;
			strOfudaEventAnswer = null;
		}else if(iNowBg == 11)
		{
			MyLib.MyMethod.setDestroyTag("hondanabook");
		}
		// Every zoom close sets the dial counters back, so a half-set lock starts again the next
		// time it is opened.
		InitDaiyaruCounter();
	}
	
	public void setEventTap(string[] strArrArgs)
	{
		switch (strArrArgs[0]) {
		case "tana":
			// strArrArgs[1] must parse as an int, since int.Parse has no fallback.
			StartCoroutine("scReikaRideTana", int.Parse(strArrArgs[1]));
			break;
		}
	}
	
	IEnumerator scTosyoObake()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("tosyoobake").gameObject.SetActive(true);
		goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(true);
		
		AudioManager.instance._Play ("hitokage");
		yield return new WaitForSeconds(2f);
		
		ctrlTalk(168, true,true);
		strSkipNum = "168";
	}
	
	public void setDaiyaruNumTosyo(string[] strArrArgs)
	{
		
		AudioManager.instance._Play ("number");
		
		switch(strArrArgs[0].ToString())
		{
		case "3":
			// Each tap moves a dial up by one and wraps from 9 to 0. Starting at 0, four taps on
			// dial "1" show number4.
			iDaiyaruCounterThree++;
			if(iDaiyaruCounterThree == 10)
			{
				iDaiyaruCounterThree = 0;
			}
			goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterThree.ToString();
			bDaiyaruThree = true;
			break;
		case "2":
			iDaiyaruCounterTwo++;
			if(iDaiyaruCounterTwo == 10)
			{
				iDaiyaruCounterTwo = 0;
			}
			goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterTwo.ToString();
			bDaiyaruTwo = true;
			break;
		case "1":
			iDaiyaruCounterOne++;
			if(iDaiyaruCounterOne == 10)
			{
				iDaiyaruCounterOne = 0;
			}
			goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterOne.ToString();
			bDaiyaruOne = true;
			break;
		}
		
		// Every dial must have been turned at least once since the counters were last reset before
		// the combination counts. This stops a starting value from opening the lock by itself.
		if(!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
		{
			return;
		}
			
		if(iDaiyaruCounterOne == 3 && iDaiyaruCounterTwo == 5 && iDaiyaruCounterThree == 4)
		{
			StartCoroutine("scDaiyaruLockOpenTosyo");
		}
	}
	
	public void setDaiyaruNum(string[] strArrArgs)
	{
		
		AudioManager.instance._Play ("number");
		
		switch(strArrArgs[0].ToString())
		{
		case "3":
			iDaiyaruCounterThree++;
			if(iDaiyaruCounterThree == 10)
			{
				iDaiyaruCounterThree = 0;
			}
			goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterThree.ToString();
			bDaiyaruThree = true;
			break;
		case "2":
			iDaiyaruCounterTwo++;
			if(iDaiyaruCounterTwo == 10)
			{
				iDaiyaruCounterTwo = 0;
			}
			goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterTwo.ToString();
			bDaiyaruTwo = true;
			break;
		case "1":
			iDaiyaruCounterOne++;
			if(iDaiyaruCounterOne == 10)
			{
				iDaiyaruCounterOne = 0;
			}
			goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number"+iDaiyaruCounterOne.ToString();
			bDaiyaruOne = true;
			break;
		}
		
		if(!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
		{
			return;
		}
			
		if(iDaiyaruCounterOne == 4 && iDaiyaruCounterTwo == 8 && iDaiyaruCounterThree == 9)
		{
			StartCoroutine("scDaiyaruLockOpen");
		}
	}
	
	IEnumerator scDaiyaruLockOpen()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("unlock");
		goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		
		Destroy(goZmBg);
		goZmBg = null;
		GC_GameManager.bZmBgSelect = false;
		
		// Persists the open door for setObjOpteBg10 on later rebuilds.
		bDaiyaruLockOpen = true;
		ctrlTalk(31, true,false);
	}
	
	IEnumerator scDaiyaruLockOpenTosyo()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("unlock");
		goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		
		Destroy(goZmBg);
		goZmBg = null;
		GC_GameManager.bZmBgSelect = false;
		
		bBg11tobira = true;
		ctrlTalk(31, true, false);
	}

	protected override void startYoyaku (string[] strArrArg)
	{
		StartCoroutine("ScStartYoyaku");
	}
	
	
	IEnumerator ScStartYoyaku()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goWaku.GetComponent<UISprite>().depth = 90;
		
		setBottomObj("Common/BlackFadeInOut");		
		yield return new WaitForSeconds(1.5f);
		
		setBottomObj("Bg/yoyakuStg3",ref goZmBg);
		
		
		
		if(bYoyakuTalk)
		{
			goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
			goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);			
			
			GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
			
			yield break;
		}
		
		
		yield return new WaitForSeconds(1f);
		ctrlTalk(279, true,true);
		strSkipNum = "279";
	}
	IEnumerator scYoyakuTorimaki()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
		goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		
		ctrlTalk(280, true,true);
		strSkipNum = "280";
	}
	IEnumerator scTorimaki()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		setBottomObj("still/event_yoyaku5",ref goStillEvent);
		
		yield return new WaitForSeconds(1f);
		ctrlTalk(286, true,true);
	}
	
	IEnumerator scTorimakiReturn()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
		
		setBottomObj("Common/BlackFadeInOut");		
		yield return new WaitForSeconds(1.5f);
		
		Destroy(goZmBg);
		goZmBg = null;
		Destroy(goBg);
		goBg = null;
		Destroy(goStillEvent);
		goStillEvent = null;
		
		autoMoveView(new string[]{"10"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		
		bYoyakuTalk = true;
		
		InitDaiyaruCounter();
		
		StartCoroutine("scAdViewPanelYoyaku");
	}
	
	IEnumerator scStartOdokasiNamakubi()
	{
		GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		yield return new WaitForSeconds(0.2f);
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goOdokasiMask.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play ("kaiki");
		ctrlTalk(1, true,false);
		goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);
		startVibe(0.02f, 0.5f);
	}
	
	void chkHondanaComp()
	{
		// Starts scHondanaComp only while all three slots hold their books.
		if(bHondanaKakunou1 && bHondanaKakunou2 && bHondanaKakunou3)
		{
			StartCoroutine("scHondanaComp");
		}
	}
	
	void setHondana()
	{
		// Loops over slots by index, skipping "0" entries. For the list item17, "0", item18, book1
		// goes to slot 0 and book3 to slot 2, and slot 1 stays empty.
		for (int i = 0; i < hondanaListItem.Count; i++) {
			if(hondanaListItem[i].ToString() == "0")
			{
				continue;
			}
			if(hondanaListItem[i].ToString() == "item17")
			{
				setBottomObj("BgZm/hondanabook1",ref goHondanaBook);
			}else if(hondanaListItem[i].ToString() == "item15")
			{
				setBottomObj("BgZm/hondanabook2",ref goHondanaBook);
			}else if(hondanaListItem[i].ToString() == "item18")
			{
				setBottomObj("BgZm/hondanabook3",ref goHondanaBook);
			}
			
			if(goHondanaBook == null)
			{
				continue;
			}
			
			// Slot index, not item name, picks the position, so moving an item within
			// hondanaListItem moves its book.
			switch (i) {
			case 0:
				goHondanaBook.transform.localPosition = new Vector3(16.2f, 153.5f,0f);
				break;
			case 1:
				goHondanaBook.transform.localPosition = new Vector3(-46.3f, -0.8f,0f);
				break;
			case 2:
				goHondanaBook.transform.localPosition = new Vector3(63.6f, -150.7f,0f);
				break;
			}
		}
	}
	
	IEnumerator scHondanaComp()
	{
		setBottomObj("Common/FlashBlack");
		GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play ("chikachika");
		
		goZmBg.transform.FindChild("honsukima1col").gameObject.SetActive(false);
		goZmBg.transform.FindChild("honsukima2col").gameObject.SetActive(false);
		goZmBg.transform.FindChild("honsukima3col").gameObject.SetActive(false);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		
		yield return new WaitForSeconds(5f);
		
		ctrlTalk(153, true,true);
		strSkipNum = "153";
	}
	
	IEnumerator ScTyoukuireOpen()
	{
		AudioManager.instance._Play ("gasa3");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		
		goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
		
		tmpNull();
		
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goAllNotActive.SetActive(false);
	}
	void setBook(string strItemName, string strHikidasiNum)
	{
		
		goZmBg.transform.FindChild("honsukima1col").gameObject.GetComponent<BoxCollider>().enabled = false;
		goZmBg.transform.FindChild("honsukima2col").gameObject.GetComponent<BoxCollider>().enabled = false;
		goZmBg.transform.FindChild("honsukima3col").gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	void resetHondana(string[] strArrArgs)
	{
		// Nothing is taken back while all three slots are full.
		if(bHondanaKakunou1 && bHondanaKakunou2 && bHondanaKakunou3)
		{
			return;
		}
			
		// Reuses goTmp if it is set; otherwise the clone is looked up by the prefab name in
		// strArrArgs[1] with "(Clone)" added.
		if(goTmp == null)
		{
			goTmp = GameObject.Find(strArrArgs[1].ToString()+"(Clone)");
		}
		// Each case destroys the clone, returns the item, marks its slot "0" so setHondana skips
		// it, and clears that slot's flag. chkHondanaComp then no longer fires.
		int iTemp;		
		switch (strArrArgs[0].ToString()) {
		case "item17":
			Destroy (goTmp);
			goTmp = null;
			ctrlGetItem(new string[]{"item17"});
			iTemp = hondanaListItem.IndexOf("item17");
			hondanaListItem[iTemp] = "0";
			bHondanaKakunou1 = false;
			break;
		case "item15":
			Destroy (goTmp);
			goTmp = null;
			ctrlGetItem(new string[]{"item15"});
			iTemp = hondanaListItem.IndexOf("item15");
			hondanaListItem[iTemp] = "0";
			bHondanaKakunou2 = false;
			break;
		case "item18":
			Destroy (goTmp);
			goTmp = null;
			ctrlGetItem(new string[]{"item18"});
			iTemp = hondanaListItem.IndexOf("item18");
			hondanaListItem[iTemp] = "0";
			bHondanaKakunou3 = false;
			break;
		}
		iTemp = 0;
	}
	
	void openFutaDefult(string strFutaNum)
	{
		AudioManager.instance._Play ("tukue");
		if(goZmBg.transform.FindChild("futa" + strFutaNum).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
		{
			goZmBg.transform.FindChild("futa" + strFutaNum).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			
			// After the solve, lid 5's first toggle hides ofuda and, while item21 is missing,
			// plays talk 139 and shows mitorizu. The second toggle undoes both.
			if(strFutaNum == "5" && bScStartOfudaEventClear)
			{
				
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(false);
				
				if(!bItem21Get)
				{
					ctrlTalk(139, true,true);
					goZmBg.transform.FindChild("mitorizu").gameObject.SetActive(true);
				}				
			}
		}else if(goZmBg.transform.FindChild("futa" + strFutaNum).gameObject.GetComponent<UISprite>().spriteName == string.Empty){
			goZmBg.transform.FindChild("futa" + strFutaNum).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strFutaNum;
			
			if(strFutaNum == "5" && bScStartOfudaEventClear)
			{
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
				
				if(!bItem21Get)
				{
					goZmBg.transform.FindChild("mitorizu").gameObject.SetActive(false);
				}				
			}
		}
		
		tmpNull();
	}
	
	// ★------ 鏡の裏から入り直す時のキルケー ------ ★
	IEnumerator scKirisimaNisemonoEvent()
	{
		// Plays talk 185 after 1.5 s. Skipping it loads the hand still in ctrlSkip, the same still
		// that talk-end 188 loads.
		yield return new WaitForSeconds(1.5f);
		ctrlTalk(185, true,true);
		strSkipNum = "185";
	}
	
	public void choiceNoKirisimaHand()
	{
		goStill.transform.FindChild("question").gameObject.SetActive(false);
		Destroy(goStill);
		goStill = null;
		
		ctrlTalk(217, true,true);
		strSkipNum = "217";
	}
	
	public void choiceYesKirisimaHand()
	{
		AudioManager.instance._Play ("tukue");
		goStill.transform.FindChild("question").gameObject.SetActive(false);
		ctrlTalk(200, true,true);
		strSkipNum = "200";
	}
	
	IEnumerator ScGoToRouka()
	{
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds(1.5f);
		Destroy (goStillEvent);
		goStillEvent = null;
		
		moveView(new string[]{"7"});
		
		yield return new WaitForSeconds(2f);
		
		ctrlTalk(230, true,true);
		strSkipNum = "230";		
	}
	
	IEnumerator scDarekairu()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(1.5f);
		ctrlTalk(264, true,true);
		strSkipNum = "264";	
		
		AudioManager.instance._Play ("gasa2");
	}
	
	private void chkSyuukaiItem(){
		// The fifth character of the ItemGeted save string marks item35. When it is "1", both
		// bItem35Get and bScOfudaStart are set, so the ofuda step counts as done.
		string strWork =  PlayerPrefs.GetString ("ItemGeted");	
		
		if(strWork.Substring(4,1) == "1")
		{
			bItem35Get = true;
			bScOfudaStart = true;
		}
	}
}
