/*
 * Builds and drives one stage made of thirteen views, each a background prefab held in goBg plus
 * an optional zoom prefab held in goZmBg. For each view a setObjBaseBg override loads the prefab
 * and a setObjOpteBg override sets its children from progress flags. Taps arrive in setBgCollider
 * by collider name and either start talks, give items or start coroutines for the tobira, the two
 * three-wheel number locks, the hondana book puzzle and the character talks. Most of those
 * coroutines block input through goAllNotActive and the footer while they run. Talk endings and
 * skips come back through setEndTalkOption and ctrlSkip, and the stage ends in scGoToResult.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Extends StgBase with the state that only this stage keeps; shared flags such as bGoToRoom, the
/// talk flags and the item flags live in the base.
/// </summary>
public class Stg5 : StgBase
{
	private GameObject goItemUseQuestion;
	/// <summary>
	/// Talk number of the last long talk started, such as "153", "186" or "223"; ctrlSkip switches
	/// on it to pick the follow-up and then clears it to string.Empty.
	/// </summary>
	private string		strSkipNum;

	/// <summary>
	/// Set by scTobiraOpen on view 9; after that, setObjOpteBg9 destroys the BgTobira-tagged
	/// objects each time the view is rebuilt.
	/// </summary>
	private bool	bScTobira09Open = false;
	/// <summary>
	/// Same as bScTobira09Open, but for view 11 and setObjOpteBg11.
	/// </summary>
	private bool	bScTobira11Open = false;

	/// <summary>
	/// The three flags turn true only for a matching pair: item17 in gap 1, item15 in gap 2, item18
	/// in gap 3. chkHondanaComp needs all three true, and resetHondana clears them.
	/// </summary>
	public bool	bHondanaKakunou1	= false;
	public bool	bHondanaKakunou2	= false;
	public bool	bHondanaKakunou3	= false;
	/// <summary>
	/// Set only after scHondanaComp's 8 second wait; closeBgZoomOpt reads it to start the
	/// scTosyoObake event.
	/// </summary>
	private bool	bScHondanaComp	= false;
	/// <summary>
	/// Turns true once closeBgZoomOpt starts scTosyoObake. Later it shows yaburetaofuda, stops talk
	/// 142 on the hondana, and lets destroyZmItemOpt start the ending talk 186.
	/// </summary>
	private bool	bTosyoObakeTalk	= false;

	/// <summary>
	/// One entry per gap, in index order 0 to 2; "0" means empty, anything else is the item name
	/// placed there. For example, item15 placed in gap 1 gives {"item15","0","0"}, while
	/// bHondanaKakunou1 stays false because gap 1 only counts item17.
	/// </summary>
	public List<string>	hondanaListItem = new List<string>(){"0","0","0"};

	/// <summary>
	/// Holds only the book object spawned most recently by setBook or setHondana; setBottomObj
	/// writes it through ref, and earlier books are reached again by their tag or name.
	/// </summary>
	private GameObject	goHondanaBook;

	public Stg5() : base()
	{

	}

	protected override void AwakeStg()
	{

	}

	/// <summary>
	/// Runs the stage start in a fixed order: sounds are registered, saved flags restored, CSV data
	/// read, view 9 built, its footer buttons set, then the title coroutine and the item box.
	/// </summary>
	protected override void StartStg()
	{
		// Must be set before setFooterBtnParamOpt, which switches on iNowBg; with 9 the buttons go
		// to views 8 and 10.
		iNowBg	= 9;
		AudioManager.instance._SetData(	"bgm",				enumSoundType.BGM,		false,	1f,		true);
		AudioManager.instance._SetData(	"bookclose",		enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"number",			enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"gasa3",			enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"gasa2",			enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"gasa1",			enumSoundType.SE,		false,	1f,		false);
		AudioManager.instance._SetData(	"dota",			enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"hitokage",			enumSoundType.SE,		false,	0.5f,	false);
		AudioManager.instance._SetData(	"chikachika",			enumSoundType.SE,		false,	0.5f,	false);

		// Runs before any view is built so that bItem34Get and bScOfudaStart already reflect the
		// saved prefs when setObjOpteBg10 reads them.
		chkSyuukaiItem();

		setCsvData();

		// The header stays hidden until scShowTitle turns it back on after the title sprite.
		GC_GameManager.goHeader.SetActive(false);
		setObjBaseBg9();
		setObjOpteBg9();
		setFooterBtnParamOpt();
		// With this already true, the first tap on bg9tobira opens it at once; the item14 path
		// through scBg9Open is reached only while it is false.
		bBg09tobira	= true;
		// With these arguments the title sprite "stagetitle04" shows 2 seconds after start and
		// hides at 8 seconds, when talk 1 begins.
		StartCoroutine(scShowTitle(6f, "04"));
		setFirstItemBox();
	}

	/// <summary>
	/// Every setObjBaseBg override follows this pattern: it loads Bg/BgNN into goBg through ref and
	/// shows goBgTitle with sprite spotNN. The matching setObjOpteBg override reads goBg, so it
	/// depends on this call having filled it.
	/// </summary>
	protected override void setObjBaseBg1()
	{
		setBottomObj("Bg/Bg01", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot01";
	}

	protected override void setObjOpteBg1()
	{
		// Each of the four characters shows at one step of a chain: "2" on view 5 before any talk,
		// "3" on view 12 after Reika only, "4" on view 6 after Reika and Torimaki, "5" here after
		// Reika, Torimaki and Kirisima. Each condition also needs bGoToRoom, which ScGoToRoom sets
		// on view 9.
		if(bAnasakuTalk == false && bTorimakiTalk == true && bKirisimaTalk == true && bReikaTalk == true && bGoToRoom == true){
			setStandChara("5");
		}

		// showStandChara can call this method again on view 1, so these two lines reset the tobira
		// children each time it runs.
		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg2()
	{
		setBottomObj("Bg/Bg02", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot02";
	}

	protected override void setObjOpteBg2()
	{
		// View 2 gets the same child state on every build, whatever the flags.
		goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
		goBg.transform.FindChild("ita1").gameObject.SetActive(true);
		goBg.transform.FindChild("ita2").gameObject.SetActive(true);
		goBg.transform.FindChild("tonikai").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg3()
	{
		setBottomObj("Bg/Bg03", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot03";
	}

	protected override void setObjOpteBg3()
	{
	}

	protected override void setObjBaseBg4()
	{
		setBottomObj("Bg/Bg04", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot04";
	}

	protected override void setObjOpteBg4()
	{
		// Views 4 and 5 destroy BgTobira-tagged objects on every build, while views 9 and 11 do so
		// only after their tobira has been opened.
		MyLib.MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("book1").gameObject.SetActive(false);
		goBg.transform.FindChild("key").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg5()
	{
		setBottomObj("Bg/Bg05", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot05";
	}

	protected override void setObjOpteBg5()
	{
		MyLib.MyMethod.setDestroyTag("BgTobira");

		// First step of the character chain: it shows only while none of the four talk flags is
		// set.
		if(bAnasakuTalk == false && bTorimakiTalk == false && bKirisimaTalk == false && bReikaTalk == false && bGoToRoom == true){
			setStandChara("2");
		}
	}

	protected override void setObjBaseBg6()
	{
		setBottomObj("Bg/Bg06", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot06";
	}

	protected override void setObjOpteBg6()
	{
		// Third step: Reika and Torimaki are done, Kirisima and Anasaku are not.
		if(bAnasakuTalk == false && bTorimakiTalk == true && bKirisimaTalk == false && bReikaTalk == true && bGoToRoom == true){
			setStandChara("4");
		}
	}

	protected override void setObjBaseBg7()
	{
		setBottomObj("Bg/Bg07", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot07";
	}

	protected override void setObjOpteBg7()
	{
	}

	protected override void setObjBaseBg8()
	{
		setBottomObj("Bg/Bg08", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot08";
	}

	protected override void setObjOpteBg8()
	{
		// toikkai is the only child that view 8 changes.
		goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg9()
	{
		setBottomObj("Bg/Bg09", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot09";
	}

	protected override void setObjOpteBg9()
	{
		if(bScTobira09Open == true){
			MyLib.MyMethod.setDestroyTag("BgTobira");
		}
	}

	protected override void setObjBaseBg10()
	{
		setBottomObj("Bg/Bg10", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot10";
	}

	protected override void setObjOpteBg10()
	{
		// bDaiyaruLockOpen is set by scDaiyaruLockOpen, so a rebuilt view 10 keeps the opened
		// state that the coroutine first showed.
		if(bDaiyaruLockOpen == true){
			goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}

		// Three of the four flag pairs change the view. Both true hides ita only. Started without
		// item34 hides ita and shows kagami, the state scOfudaGet leaves. Neither shows ofuda. Not
		// started with item34 changes nothing. chkSyuukaiItem sets both flags together, so a
		// restored save takes the first branch.
		if(bScOfudaStart == true && bItem34Get == true){
			goBg.transform.FindChild("ita").gameObject.SetActive(false);
		}else if(bScOfudaStart == true && bItem34Get == false){
			goBg.transform.FindChild("ita").gameObject.SetActive(false);
			goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		}else if(bScOfudaStart == false && bItem34Get == false){
			goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
		}
	}

	protected override void setObjBaseBg11()
	{
		setBottomObj("Bg/Bg11", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot11";
	}

	protected override void setObjOpteBg11()
	{
		if(bScTobira11Open == true){
			MyLib.MyMethod.setDestroyTag("BgTobira");
		}

		// bBg11tobira comes from scDaiyaruLockOpenTosyo, so once the view 11 lock is solved its
		// numberrock3 and daiyarucol stay hidden on later builds.
		if(bBg11tobira == true){
			goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}

		// bDaiyaruLockOpenTosyo is set by ScGoToRoom when it runs on view 11.
		if(bDaiyaruLockOpenTosyo == true){
			goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		}

		// Once scTosyoObake has run, yaburetaofuda stays visible on rebuilds; the hondana zoom and
		// closeBgZoomOpt hide and restore it while the zoom is open.
		if(bTosyoObakeTalk == true){
			goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(true);
		}
	}

	protected override void setObjBaseBg12()
	{
		setBottomObj("Bg/Bg12", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot12";
	}

	protected override void setObjOpteBg12()
	{
		// Second step of the character chain: only bReikaTalk is set.
		if(bAnasakuTalk == false && bTorimakiTalk == false && bKirisimaTalk == false && bReikaTalk == true && bGoToRoom == true){
			setStandChara("3");
		}
	}

	protected override void setObjBaseBg13()
	{
		setBottomObj("Bg/Bg13", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName	= "spot13";
	}

	protected override void setObjOpteBg13()
	{
		// kamadouma is shown only when setLotteryGimmik(5) returns true, so it can differ between
		// builds of view 13.
		if(setLotteryGimmik(5) == true){
			goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
		}
	}

	protected override void setFooterBtnParamOpt()
	{
		// The views form two separate rings. Views 1 to 7 wrap, so view 7's right goes to 1 and
		// view 1's left goes to 7. Views 8 to 13 wrap the same way, so view 13's right goes to 8.
		// No footer button crosses between the rings; ScGoToIkkai, ScGoToNikai and the event
		// coroutines do that with moveView or autoMoveView.
		switch(iNowBg){
			case 1:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "7" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "2" },false);
				break;
			case 2:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "1" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "3" },false);
				break;
			case 3:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "2" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "4" },false);
				break;
			case 4:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "3" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "5" },false);
				break;
			case 5:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "4" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "6" },false);
				break;
			case 6:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "5" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "7" },false);
				break;
			case 7:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "6" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "1" },false);
				break;
			case 8:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "13" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "9" },false);
				break;
			case 9:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "8" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "10" },false);
				break;
			case 10:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "9" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "11" },false);
				break;
			case 11:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "10" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "12" },false);
				break;
			case 12:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "11" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "13" },false);
				break;
			case 13:
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "12" },false);
				MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[]{ "8" },false);
				break;
		}
	}

	/// <summary>
	/// strArrArg[0] is the name of the tapped collider. Cases that break fall through to
	/// chkSyuukaiKeyActive at the end; cases that return early skip it.
	/// </summary>
	protected override void setBgCollider(string[] strArrArg)
	{
		// Any tap first hides the full-body character, so a character left open does not cover a
		// talk or zoom started below.
		if(GC_GameManager.goFullBody.activeSelf == true) {
			GC_GameManager.goFullBody.SetActive(false);
		}

		switch(strArrArg[0]){
			case "mado":
				ctrlTalk(54);
				break;
			case "bg01tobira":
				StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
				break;
			case "bg9tobira":
				// Checked before the open flag, so item7 always gets talk 19, even on a tobira
				// that would otherwise open.
				if(strItemNameForUse == "item7"){
					ctrlTalk(19);
					return;
				}

				// An open tobira slides open. Using item14 unlocks it through scBg9Open, which
				// sets bBg09tobira for the next tap. Anything else plays the rattle and talk 18.
				if(bBg09tobira == true){
					StartCoroutine("scTobiraOpen", strArrArg[0]);
				}else if(strItemNameForUse == "item14"){
					StartCoroutine("scBg9Open");
				}else{
					StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
				}
				break;
			case "bg11tobira":
				// Using item14 here does nothing at all, and the early return also skips
				// chkSyuukaiKeyActive.
				if(strItemNameForUse == "item14"){
					return;
				}

				if(bBg11tobira == true){
					StartCoroutine("scTobiraOpen", strArrArg[0]);
				}else{
					StartCoroutine("scTosyusituAkanaiTalk", strArrArg[0]);
				}
				break;

			case "getabako":
				// setBgZm must fill goZmBg before the next lines, which change the new zoom's
				// children.
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
				break;
			case "kositu":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
				break;
			case "senmendai":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName	= "bg03_zoom_senmen_sen2";
				goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
				goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
				goZmBg.transform.FindChild("key").gameObject.SetActive(false);
				// The same lottery call as view 13, so the startHand effect appears on some zooms
				// only.
				if(setLotteryGimmik(5) == true){
					startHand();
				}
				break;
			case "tukue":
				setBgZm(strArrArg[0]);
				break;
			case "tukue203":
				setBgZm(strArrArg[0]);
				if(bItem15Get == false){
					goZmBg.transform.FindChild("book2_203").gameObject.SetActive(true);
				}
				if(bItem16Get == false){
					goZmBg.transform.FindChild("tosyocard").gameObject.SetActive(true);
				}
				break;
			// The zoom opens with the tyoukuireopen child showing, its tyoukukey child hidden, and
			// the tyoukuafureru sprite cleared.
			case "kokuban":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName		= string.Empty;
				goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
				goTmp2	= goZmBg.transform.FindChild("tyoukuireopen").gameObject;
				goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
				break;
			case "tyoukuafureru":
				// Tapping toggles tyoukuireopen: if it shows it is hidden with gasa3, otherwise
				// ScTyoukuireOpen shows it with input blocked for 0.5 seconds.
				if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf == true){
					AudioManager.instance._Play("gasa3");
					goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
				}else{
					StartCoroutine("ScTyoukuireOpen");
				}
				break;
			case "hikidasi1":
				goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
				AudioManager.instance._Play("open");
				// Flips between the two drawer sprites. The "_2" sprite also makes the book2 case
				// return without giving item17.
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2"){
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName	= "bg04_hikidashi1";
				}else{
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName	= "bg04_hikidashi1_2";
				}
				break;
			case "hikidasi2":
				AudioManager.instance._Play("open");
				// Toggles hikidasi2; on opening, once item17 has been got, the Item-tagged objects
				// are destroyed.
				if(goBg.transform.FindChild("hikidasi2").gameObject.activeSelf == false){
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
					if(bItem17Get == true){
						MyLib.MyMethod.setDestroyTag("Item");
					}
				}else if(goBg.transform.FindChild("hikidasi2").gameObject != null){
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
				}
				break;
			case "book2":
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2"){
					return;
				}
					
				ctrlGetItem(new string[]{ "item17" });
				break;
			case "ofuda":
				// bScOfudaStart is set just after the coroutine starts, so a second tap during its
				// 4 seconds takes the middle branch and returns. Without bSyuukaiToolOn the tap
				// only gets talk 32.
				if(bSyuukaiToolOn == true && bScOfudaStart == false){
					StartCoroutine("scOfudaGet");
					bScOfudaStart	= true;
				}else if(bSyuukaiToolOn == true){
					return;
				}else{
					ctrlTalk(32);
				}
				break;
			case "jyaguti":
				ctrlTalk(14);
				break;
			case "fusagi":
				ctrlTalk(10);
				break;
			case "ita":
				ctrlTalk(12);
				break;
			case "book1":
				ctrlTalk(13);
				break;
			case "benki":
				ctrlTalk(16);
				break;
			case "gomibako":
				if(setLotteryGimmik(5) == true){
					startKamadouma();
				}else{
					ctrlTalk(17);
				}
				break;
			case "rakugaki":
				ctrlTalk(33);
				break;
			case "tukue_futa":
				AudioManager.instance._Play("tukue");
				// Flips between tenban1 and tenban2. On view 9 only, the sprite depth also
				// changes: 4 for tenban2 and 7 for tenban1.
				if(goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1"){
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName	= "bg05_09_zoom_tenban2";
					if(iNowBg == 9){
						goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().depth	= 4;
					}
				}else{
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName	= "bg05_09_zoom_tenban1";
					if(iNowBg == 9){
						goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().depth	= 7;
					}
				}
				break;
			// The three gap cases share one body: with no item selected they give talk 7;
			// otherwise setBook places the book, chkHondanaComp tests the three pairs, and the
			// used item name is cleared.
			case "hondanasukima1":
				if(GC_GameManager.bItemSelect == false){
					ctrlTalk(7);
					return;
				}

				AudioManager.instance._Play("gasa3");
				setBook(strItemNameForUse, strArrArg[0].ToString());
				chkHondanaComp();
				strItemNameForUse	= string.Empty;
				break;
			case "hondanasukima2":
				if(GC_GameManager.bItemSelect == false){
					ctrlTalk(7);
					return;
				}

				AudioManager.instance._Play("gasa3");
				setBook(strItemNameForUse, strArrArg[0].ToString());
				chkHondanaComp();
				strItemNameForUse	= string.Empty;
				break;
			case "hondanasukima3":
				if(GC_GameManager.bItemSelect == false){
					ctrlTalk(7);
					return;
				}

				AudioManager.instance._Play("gasa3");
				setBook(strItemNameForUse, strArrArg[0].ToString());
				chkHondanaComp();
				strItemNameForUse	= string.Empty;
				break;
			case "hondanazoom":
				ctrlTalk(6);
				break;
			case "hondana":
				setBgZm(strArrArg[0]);
				// While the zoom is open, yaburetaofuda on goBg is hidden if it is still lying
				// there; closeBgZoomOpt shows it again.
				if(bItem20Get == false && bTosyoObakeTalk == true){
					goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(false);
				}
				// setHondana spawns the placed books again from hondanaListItem, because
				// closeBgZoomOpt destroys them each time the zoom closes.
				setHondana();
				if(bTosyoObakeTalk == false){
					ctrlTalk(142,true,true);
				}
				break;
			case "todana":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("driver").gameObject.SetActive(false);
				// Once item18 has been got, the book child of the todana zoom stays hidden.
				if(bItem18Get == true){
					goZmBg.transform.FindChild("book").gameObject.SetActive(false);
				}
				break;
			case "todanadoor":
				StartCoroutine("scTodanaOpen");
				break;
			case "daiyaru":
				ctrlTalk(30);
				setBgZm(strArrArg[0]);
				break;
			case "daiyarutosyo":
				// The zoom opens only when bAnasakuTalk, bReikaTalk and bKirisimaTalk are all
				// true; otherwise talk 147 plays.
				if(bAnasakuTalk == true && bReikaTalk == true && bKirisimaTalk == true && bAnasakuTalk == true){
					setBgZm(strArrArg[0]);
					return;
				}

				ctrlTalk(147,true,true);
				break;
			case "nagasidai":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("musisigai").gameObject.SetActive(false);
				break;
			case "haisuikoufuta":
				// Acts only while the sprite is non-empty, then clears it, so later taps on the
				// opened cover do nothing.
				if(goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName != string.Empty){
					goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
					AudioManager.instance._Play("gasa2");
					if(setLotteryGimmik(5) == true){
						startKamadoumaTobi();
					}
				}
				break;
			case "kagami":
				setBgZm(strArrArg[0]);
				break;
			case "todanabook":
				ctrlGetItem(new string[]{ "item18" });
				break;
			case "tenbin":
				ctrlTalk(26);
				break;
			case "garasu":
				ctrlTalk(25);
				break;
			case "kabe":
				ctrlTalk(11);
				break;
			case "jyagutibg12":
				ctrlTalk(15);
				break;
			case "bookSecond":
				// The zoom child is destroyed here, and tukue203 only shows it again while
				// bItem15Get is false.
				ctrlGetItem(new string[]{ "item15" });					
				Destroy(goZmBg.transform.FindChild("book2_203").gameObject);
				break;
			case "tosyocard":
				ctrlGetItem(new string[]{ "item16" });					
				Destroy(goZmBg.transform.FindChild("tosyocard").gameObject);
				break;
			case "harigami":
				ctrlTalk(141,true,true);
				break;
			case "yaburetaofuda":
				ctrlTalk(174,true,true);
				break;
		}

		// Runs after every case that breaks, so the key state is refreshed after each handled tap.
		chkSyuukaiKeyActive();
	}

	/// <summary>
	/// Timeline: ofuda moves for 3 seconds, then fades for 1 second. Then the tool is handled,
	/// ofuda and ita are hidden and kagami shown, which is the state setObjOpteBg10 rebuilds when
	/// bItem34Get is false. Input and footer are blocked for the full 4 seconds.
	/// </summary>
	IEnumerator scOfudaGet()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled	= true;
		AudioManager.instance._Play("kotodama");
		yield return new WaitForSeconds(3f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled	= true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled	= false;
		ctrlSyuukaiTool();
		goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
		goBg.transform.FindChild("ita").gameObject.SetActive(false);
		goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	/// <summary>
	/// Slides todanazoom to x -529.27 over 2 seconds, playing once. The collider is disabled on
	/// both paths, so a later tap on todanadoor does not reach this coroutine again.
	/// </summary>
	IEnumerator scTodanaOpen()
	{
		AudioManager.instance._Play("open");
		GC_GameManager.goAllNotActive.SetActive(true);
		if(setLotteryGimmik(5) == true) {
			goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);
		}
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration		= 2f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x			= -529.27f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style			= UITweener.Style.Once;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled		= true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// Reads the namakubi child activated by the lottery above. On that path,
		// scStartOdokasiNamakubi stops the tween after 0.2 seconds and the method leaves
		// goAllNotActive on.
		if(goZmBg.transform.FindChild("namakubi").gameObject.activeSelf == true){
			yield return new WaitForSeconds(1.5f);
			StartCoroutine("scStartOdokasiNamakubi");
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled	= false;
			yield break;
		}else{
			yield return new WaitForSeconds(2f);
			goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled	= false;
			GC_GameManager.goAllNotActive.SetActive(false);
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled	= false;
		}
	}

	/// <summary>
	/// Returns at once while bZmItemSelect is true, which also skips the goTap and goZmItemBgBatu
	/// changes at the end.
	/// </summary>
	protected override void setItemTalkCommon(string strItemName)
	{
		if(GC_GameManager.bZmItemSelect == true){
			return;
		}

		switch(strItemName){
			case "item15":
				ctrlTalk(42,false,true);
				break;
			case "item16":
				ctrlTalk(29,false,true);
				break;
			case "item17":
				ctrlTalk(31,false,true);
				break;
			case "item18":
				ctrlTalk(43,false,true);
				break;
			case "item19":
				ctrlTalk(175,false,true);
				break;
			case "item38":
				// item38's talk depends on whether every hidden item has been collected: 29 if so,
				// 28 if not.
				if(bKakusiItemAllComp == true){
					ctrlTalk(29,false,false);
				}else if(bKakusiItemAllComp == false){
					ctrlTalk(28,false,false);
				}
				break;
		}

		GC_GameManager.goTap.SetActive(false);
		GC_GameManager.goZmItemBgBatu.SetActive(true);
	}

	/// <summary>
	/// strArrArgs[0] carries the bare number, so "15" becomes "item15". Each case flips the zoomed
	/// item sprite between its _1 and _2 forms with the matching talk; a sprite matching neither
	/// form changes nothing, though bookclose still plays.
	/// </summary>
	protected override void setItemChange(string[] strArrArgs)
	{
		AudioManager.instance._Play("bookclose");
		GC_GameManager.goHeaderOff.SetActive(false);
		switch("item" + strArrArgs[0].ToString()){
			case "item15":
				if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book2_1"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book2_2";
					ctrlTalk(44,false,true);
				}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book2_2"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book2_1";
					ctrlTalk(42,false,true);
				}
				break;
			case "item16":
				if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_card_1"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_card_2";
					ctrlTalk(30,false,true);
				}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_card_2"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_card_1";
					ctrlTalk(29,false,true);
				}
				break;
			case "item17":
				if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book1_1"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book1_2";
					ctrlTalk(44,false,true);
				}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book1_2"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book1_1";
					ctrlTalk(31,false,true);
				}
				break;
			case "item18":
				if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book3_1"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book3_2";
					ctrlTalk(44,false,true);
				}else if(GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName == "item_book3_2"){
					GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName	= "item_book3_1";
					ctrlTalk(43,false,true);
				}
				break;
		}
	}

	/// <summary>
	/// strArrArg[0] is the number of the talk that just ended. For example "174", the yaburetaofuda
	/// talk, gives item19 and destroys the Item-tagged objects, and "211" starts scGoToResult.
	/// </summary>
	protected override void setEndTalkOption(string[] strArrArg)
	{
		switch(strArrArg[0].ToString()){
			case "1":
				StartCoroutine(scObakeReturn(goObake, 2));
				break;
			case "3":
				StartCoroutine("scObakeReturnNonSelf");
				break;
			case "157":
				goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
				break;
			case "174":
				ctrlGetItem(new string[]{ "item19" });
				MyLib.MyMethod.setDestroyTag("Item");
				break;
			case "211":
				StartCoroutine("scGoToResult");
				break;
			case "223":
				StartCoroutine("scYoyakuKirisima");
				break;
			case "230":
				GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scKirisima");
				break;
			case "238":
				GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scKirisimaReturn");
				break;
		}
	}

	/// <summary>
	/// Fades over 1.5 seconds with two view sounds, jumps to view 8, destroys goStill, then starts
	/// talk 22 one second later.
	/// </summary>
	IEnumerator scGoToNikaiEvent()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		autoMoveView(new string[]{"8"});
		Destroy(goStill);
		goStill	= null;

		yield return new WaitForSeconds(1f);
		ctrlTalk(22,true,true);
		strSkipNum	= "22";
	}

	IEnumerator scGoToResult()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);

		// Only raises the saved stage number, so clearing an earlier stage again cannot lower it:
		// with iClearStgNum 5 and a challenge of 4 nothing is written.
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum) {
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
		}

		upDateStringPrefs("StageCreared",0,6);

		// The Result scene is reached through the Load scene, with strLoadScene naming the target.
		AppManager.instance.strLoadScene	= "Result";
		AppManager.instance.setMoveScene("Load");
	}

	protected override void destroyZmItemOpt()
	{
		// The ending check runs first and returns, so once bTosyoObakeTalk and bItem19Get are both
		// set, closing the item zoom starts talk 186 and no item panels show.
		if(bTosyoObakeTalk == true && bItem19Get == true){
			ctrlTalk(186,true,true);
			strSkipNum	= "186";
			return;
		}

		// Each panel flag is cleared as its panel starts, so each get shows one panel: the normal
		// one for 4 seconds, or the all-complete one for 8 seconds.
		if(bKakusiItemGetCtrlFlg == true){
			if(bKakusiItemAllComp == false){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel", 4f));
				bKakusiItemGetCtrlFlg	= false;
			}else if(bKakusiItemAllComp == true){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel", 8f));
				bKakusiItemGetCtrlFlg	= false;
			}
		}

		if(bProfileItemGetCtrlFlg == true){
			StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel4", 4f));
			GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			bProfileItemGetCtrlFlg	= false;
		}
	}

	/// <summary>
	/// Input is blocked for fInterVal seconds; the footer comes back only if no background zoom is
	/// open at the end.
	/// </summary>
	IEnumerator scKakusiItemGetPanel(string strPanelPath, float fInterVal)
	{
		AudioManager.instance._Play("kaifuku");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		setMiddleObj(strPanelPath);
		yield return new WaitForSeconds(fInterVal);
		GC_GameManager.goAllNotActive.SetActive(false);
		if(GC_GameManager.bZmBgSelect == false){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}
	}

	/// <summary>
	/// Waits 2 seconds, shows the title for fInterval seconds, then restores the header, starts the
	/// bgm and talk 1. When bkakinNoAd is true, goAdButton is swapped for goAdButton2.
	/// </summary>
	protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
	{
		yield return new WaitForSeconds(2f);
		AudioManager.instance._Play("subtitle");
		GC_GameManager.goStgTitle.SetActive(true);
		GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName	= "stagetitle" + strStgTitleNum;
		yield return new WaitForSeconds(fInterval);

		GC_GameManager.goStgTitle.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.goHeader.SetActive(true);
		if(AppManager.instance.bkakinNoAd == true){
			GC_GameManager.goAdButton.SetActive(false);
			GC_GameManager.goAdButton2.SetActive(true);
		}

		AudioManager.instance._Play("bgm");
		ctrlTalk(1,true,true);
		strSkipNum	= "1";
	}

	/// <summary>
	/// Shakes the named tobira for 1 second, then gives talk 18. The footer is hidden here and not
	/// restored by this coroutine.
	/// </summary>
	IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= true;

		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18);
	}

	/// <summary>
	/// Like scTobiraAkanaiTalkTwo, but numberrock3 shakes along with the tobira.
	/// </summary>
	IEnumerator scTosyusituAkanaiTalk(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= true;
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled	= true;

		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= false;
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18);
	}

	/// <summary>
	/// Shakes todanazoom inside the current zoom, not a child of goBg.
	/// </summary>
	IEnumerator scTodanaAkanai(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled	= true;

		yield return new WaitForSeconds(1f);
		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18);
	}

	/// <summary>
	/// Shakes bg01tobira only, with no talk and no footer change.
	/// </summary>
	IEnumerator scTobiraAkanaiNextTalk()
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled	= true;

		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	/// <summary>
	/// The silent shake: no sound, no talk, no footer change.
	/// </summary>
	IEnumerator scTobiraAkanai(string strTargetTobira)
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= true;

		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	/// <summary>
	/// Slides the named tobira to x 436.63 over 2 seconds, playing once, then shows inroom. It
	/// records the opened tobira for view 9 or 11 so setObjOpteBg9 and setObjOpteBg11 keep it open
	/// on rebuilds.
	/// </summary>
	IEnumerator scTobiraOpen(string strTargetTobira)
	{
		AudioManager.instance._Play("hikido");
		// On view 11 only, once NormalEndClear is "1" and character index 5 of ProfileKaihou is
		// "0", seitotetyou4 is revealed. Substring(5, 1) needs ProfileKaihou to be at least 6
		// characters long, or it throws.
		if(iNowBg == 11 && PlayerPrefs.GetString("NormalEndClear") == "1" && PlayerPrefs.GetString("ProfileKaihou").Substring(5, 1) == "0"){
			goTmp	= goBg.transform.FindChild("bg11tobiraback").gameObject;
			goTmp.transform.FindChild("seitotetyou4").gameObject.SetActive(true);
		}
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.goHeaderOff.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().duration		= 2f;
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().to.x			= 436.63f;
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().style			= UITweener.Style.Once;
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled		= true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		goBg.transform.FindChild("inroom").gameObject.SetActive(true);
		// The same test as above, so goTmp still holds the bg11tobiraback object captured before
		// the wait; seitotetyou4 is moved to depth 18 after the slide.
		if(iNowBg == 11 && PlayerPrefs.GetString("NormalEndClear") == "1" && PlayerPrefs.GetString("ProfileKaihou").Substring(5, 1) == "0"){
			goTmp.transform.FindChild("seitotetyou4").gameObject.GetComponent<UISprite>().depth	= 18;
		}
		if(iNowBg == 9){
			bScTobira09Open	= true;
		}else if(iNowBg == 11){
			bScTobira11Open	= true;
		}
	}

	/// <summary>
	/// Shakes futa1 and nankinjyou together for 1 second, then gives talk 18 and calls tmpNull.
	/// </summary>
	IEnumerator scFutaAkanai()
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled	= true;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled	= true;
		yield return new WaitForSeconds(1f);
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled	= false;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18);
		tmpNull();
	}

	/// <summary>
	/// The locked futa5 case from openFuta, with talk 27 instead of 18.
	/// </summary>
	IEnumerator scFutaAkanaiFuda()
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled	= true;
		yield return new WaitForSeconds(1f);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(27);
		tmpNull();
	}

	/// <summary>
	/// strCharaNum[0] names the tapped character. Each case sets the talk flag for its step in the
	/// chain, which moves the next character's setObjOpteBg condition to true.
	/// </summary>
	protected override void setCharaTap(string[] strCharaNum)
	{
		setStandChara();
		switch(strCharaNum[0]){
			case "2":
				ctrlTalk(55,true,true);
				bReikaTalk	= true;
				strSkipNum	= "55";
				break;
			case "5":
				ctrlTalk(128,true,true);
				bAnasakuTalk	= true;
				strSkipNum	= "128";
				break;
			case "4":
				ctrlTalk(99,true,true);
				bKirisimaTalk	= true;
				strSkipNum	= "99";
				break;
			case "3":
				ctrlTalk(76,true,true);
				bTorimakiTalk	= true;
				strSkipNum	= "76";
				break;
		}
		ctrlAdButtonShow(true);
	}

	/// <summary>
	/// "5" always shakes through scFutaAkanaiFuda. Any other number toggles its futa sprite between
	/// empty and "bg01_zoom_getabako_futa" plus the number, so "3" goes from empty to
	/// "bg01_zoom_getabako_futa3" and back.
	/// </summary>
	protected override void openFuta(string[] strArrArgs)
	{
		switch(strArrArgs[0]){
			case "5":
				StartCoroutine("scFutaAkanaiFuda");
				break;
			default:
				AudioManager.instance._Play("tukue");
				if(goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty){
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName	= string.Empty;
				}else if(goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty){
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName	= "bg01_zoom_getabako_futa" + strArrArgs[0];
				}
				tmpNull();
				break;
		}
	}

	protected void setGoToRoom()
	{
		StartCoroutine("ScGoToRoom");
	}

	/// <summary>
	/// After the 1.5 second fade the tobira and inroom are removed. One second later view 9 starts
	/// talk 16 and sets bGoToRoom, which the character conditions need, and view 11 gets its footer
	/// back and sets bDaiyaruLockOpenTosyo.
	/// </summary>
	IEnumerator ScGoToRoom()
	{
		AudioManager.instance._Play("view");
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		yield return new WaitForSeconds(1.5f);
		MyLib.MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("inroom").gameObject.SetActive(false);
		if(iNowBg == 11){
			goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(1f);

		if(iNowBg == 9){
			ctrlTalk(16,true,true);
			strSkipNum	= "16";
			bGoToRoom	= true;
		}else if(iNowBg == 11){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
			bDaiyaruLockOpenTosyo	= true;
		}
		GC_GameManager.goHeaderOff.SetActive(false);
	}

	protected void setGoToIkkai()
	{
		StartCoroutine("ScGoToIkkai");
	}

	/// <summary>
	/// bFirstShowPlaceBg02 is set before moveView, so the move to view 2 already sees it.
	/// </summary>
	IEnumerator ScGoToIkkai()
	{
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		bFirstShowPlaceBg02	= true;
		moveView(new string[]{"2"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected void setGoToNikai()
	{
		StartCoroutine("ScGoToNikai");
	}

	/// <summary>
	/// The same 1.5 second fade and sounds as ScGoToIkkai, but to view 8, with no first-show flag.
	/// </summary>
	IEnumerator ScGoToNikai()
	{
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		moveView(new string[]{"8"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected override void setNextTalkOpt(string[] strArrArgs)
	{
	}

	/// <summary>
	/// goTap stays hidden for the 7 seconds after nokogiri starts.
	/// </summary>
	IEnumerator scNokogiriSound()
	{
		AudioManager.instance._Play("nokogiri");
		GC_GameManager.goTap.SetActive(false);
		yield return new WaitForSeconds(7f);
		GC_GameManager.goTap.SetActive(true);
	}

	/// <summary>
	/// Runs only while bCharaStandBg is set and no zoom is open. It calls the current view's
	/// setObjOpteBg again while that view's character talk is unfinished, so the character shows
	/// only under that method's own chain condition.
	/// </summary>
	protected override void showStandChara()
	{
		if(bCharaStandBg == true && GC_GameManager.bZmBgSelect == false){
			GC_GameManager.goFullBody.SetActive(true);
			if(iNowBg == 1 && bAnasakuTalk == false){
				setObjOpteBg1();
			}else if(iNowBg == 6 && bKirisimaTalk == false){
				setObjOpteBg6();
			}else if(iNowBg == 12 && bTorimakiTalk == false){
				setObjOpteBg12();
			}else if(iNowBg == 5 && bReikaTalk == false){
				setObjOpteBg5();
			}
		}
	}

	/// <summary>
	/// The switch reads strSkipNum before it is cleared. With an item zoom open, only the follow-up
	/// runs and the talk UI is left as it is. The footer stays hidden for "153" and "186" because
	/// those flows continue with bgzoom_batu or with the result scene.
	/// </summary>
	void ctrlSkip()
	{
		AudioManager.instance._Play("cancel");
		GC_GameManager.goSkip.SetActive(false);
		resetAllTalk();
		switch(strSkipNum){
			case "153":
				goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
				break;
			case "186":
				StartCoroutine("scGoToResult");
				break;
			case "223":
				StartCoroutine("scKirisimaReturn");
				break;
			default:
				break;
		}

		if(GC_GameManager.bZmItemSelect == true){
			strSkipNum	= string.Empty;
			return;
		}
		GC_GameManager.goTyperText.SetActive(false);
		GC_GameManager.goTalkCommon.SetActive(false);
		setFooterBtnParamOpt();

		if(strSkipNum != "153" && strSkipNum != "186"){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}
		GC_GameManager.goMask.SetActive(false);
		GC_GameManager.goHeaderOff.SetActive(false);
		strSkipNum	= string.Empty;
		InitFirstSeconFlg();

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// strItemNameForUse is cleared at once, and after 2 seconds item14 is removed and the item
	/// icons are rebuilt from listItem. bBg09tobira is then true, so the next tap on bg9tobira
	/// slides it open.
	/// </summary>
	IEnumerator scBg9Open()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		strItemNameForUse	= string.Empty;
		AudioManager.instance._Play("unlock");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		listItem.Remove("item14");
		MyLib.MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		bBg09tobira	= true;
		ctrlTalk(227,true,true);
		strSkipNum	= "227";
		GC_GameManager.bItemSelect	= false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	protected override void closeBgZoomOpt()
	{
		// The first zoom close on view 11 after the puzzle is solved starts the obake event once
		// and returns before InitDaiyaruCounter. Other closes on view 11 destroy the hondanabook
		// objects and put yaburetaofuda back if item20 is still there.
		if(iNowBg == 11 && bScHondanaComp == true && bTosyoObakeTalk == false){
			MyLib.MyMethod.setDestroyTag("hondanabook");
			StartCoroutine("scTosyoObake");
			bTosyoObakeTalk	= true;
			return;
		}else if(iNowBg == 11){
			MyLib.MyMethod.setDestroyTag("hondanabook");
			if(bItem20Get == false && bTosyoObakeTalk == true){
				goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(true);
			}
		}

		InitDaiyaruCounter();
	}

	/// <summary>
	/// strArrArgs[1] goes through int.Parse, so a value that is not an integer throws
	/// FormatException before any coroutine starts.
	/// </summary>
	public void setEventTap(string[] strArrArgs)
	{
		switch(strArrArgs[0]){
			case "tana":
				StartCoroutine("scReikaRideTana", int.Parse(strArrArgs[1]));
				break;
		}
	}

	/// <summary>
	/// Shows tosyoobake and yaburetaofuda, then talk 168 after 2 seconds; this coroutine does not
	/// restore the footer or input.
	/// </summary>
	IEnumerator scTosyoObake()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("tosyoobake").gameObject.SetActive(true);
		goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(true);
		AudioManager.instance._Play("hitokage");
		yield return new WaitForSeconds(2f);

		ctrlTalk(168,true,true);
		strSkipNum	= "168";
	}

	/// <summary>
	/// Each press steps one wheel and wraps 9 to 0, so a wheel at 9 shows sprite "number0" after
	/// the press. The code is checked only once all three wheels have been pressed at least once.
	/// It opens at One=3, Two=5, Three=4 through scDaiyaruLockOpenTosyo.
	/// </summary>
	public void setDaiyaruNumTosyo(string[] strArrArgs)
	{
		AudioManager.instance._Play("number");
		switch(strArrArgs[0].ToString()){
			case "3":
				iDaiyaruCounterThree++;
				if(iDaiyaruCounterThree == 10){
					iDaiyaruCounterThree	= 0;
				}
				goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterThree.ToString();
				bDaiyaruThree	= true;
				break;
			case "2":
				iDaiyaruCounterTwo++;
				if(iDaiyaruCounterTwo == 10){
					iDaiyaruCounterTwo	= 0;
				}
				goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterTwo.ToString();
				bDaiyaruTwo	= true;
				break;
			case "1":
				iDaiyaruCounterOne++;
				if(iDaiyaruCounterOne == 10){
					iDaiyaruCounterOne	= 0;
				}
				goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterOne.ToString();
				bDaiyaruOne	= true;
				break;
		}

		if(bDaiyaruThree == false || bDaiyaruTwo == false || bDaiyaruOne == false){
			return;
		}

		if(iDaiyaruCounterOne == 3 && iDaiyaruCounterTwo == 5 && iDaiyaruCounterThree == 4){
			StartCoroutine("scDaiyaruLockOpenTosyo");
		}
	}

	/// <summary>
	/// Same wheel logic as setDaiyaruNumTosyo, but it opens at One=4, Two=8, Three=9 through
	/// scDaiyaruLockOpen.
	/// </summary>
	public void setDaiyaruNum(string[] strArrArgs)
	{
		AudioManager.instance._Play("number");
		switch(strArrArgs[0].ToString()){
			case "3":
				iDaiyaruCounterThree++;
				if(iDaiyaruCounterThree == 10){
					iDaiyaruCounterThree	= 0;
				}
				goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterThree.ToString();
				bDaiyaruThree	= true;
				break;
			case "2":
				iDaiyaruCounterTwo++;
				if(iDaiyaruCounterTwo == 10){
					iDaiyaruCounterTwo	= 0;
				}
				goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterTwo.ToString();
				bDaiyaruTwo	= true;
				break;
			case "1":
				iDaiyaruCounterOne++;
				if(iDaiyaruCounterOne == 10){
					iDaiyaruCounterOne	= 0;
				}
				goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName		= "number" + iDaiyaruCounterOne.ToString();
				bDaiyaruOne	= true;
				break;
		}

		if(bDaiyaruThree == false || bDaiyaruTwo == false || bDaiyaruOne == false){
			return;
		}

		if(iDaiyaruCounterOne == 4 && iDaiyaruCounterTwo == 8 && iDaiyaruCounterThree == 9){
			StartCoroutine("scDaiyaruLockOpen");
		}
	}

	/// <summary>
	/// Destroys the zoom and clears bZmBgSelect itself, then sets bDaiyaruLockOpen so later builds
	/// of view 10 keep dooropen shown.
	/// </summary>
	IEnumerator scDaiyaruLockOpen()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		Destroy(goZmBg);
		goZmBg	= null;
		GC_GameManager.bZmBgSelect	= false;
		bDaiyaruLockOpen			= true;
		ctrlTalk(31);
	}

	/// <summary>
	/// The view 11 version: it hides numberrock3 and sets bBg11tobira, which lets bg11tobira slide
	/// open and keeps setObjOpteBg11 hiding the lock.
	/// </summary>
	IEnumerator scDaiyaruLockOpenTosyo()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		Destroy(goZmBg);
		goZmBg	= null;
		GC_GameManager.bZmBgSelect	= false;
		bBg11tobira	= true;
		ctrlTalk(31);
	}

	protected override void startYoyaku(string[] strArrArg)
	{
		StartCoroutine("ScStartYoyaku");
	}

	/// <summary>
	/// goWaku is lifted to depth 90 during the event and set back to 40 when it ends. Once
	/// bYoyakuTalk is set by scKirisimaReturn, a later start only shows the final children and
	/// bgzoom_batu and skips talk 223.
	/// </summary>
	IEnumerator ScStartYoyaku()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goWaku.GetComponent<UISprite>().depth	= 90;
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);

		setBottomObj("Bg/yoyakuStg3", ref goZmBg);
		if(bYoyakuTalk == true){
			goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
			goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
			GC_GameManager.goWaku.GetComponent<UISprite>().depth	= 40;
			yield break;
		}
		yield return new WaitForSeconds(1f);

		ctrlTalk(223,true,true);
		strSkipNum	= "223";
	}

	/// <summary>
	/// Started when talk 223 ends; it reveals the two children and starts talk 224 one second
	/// later.
	/// </summary>
	IEnumerator scYoyakuKirisima()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
		goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);

		yield return new WaitForSeconds(1f);
		ctrlTalk(224,true,true);
	}

	/// <summary>
	/// Started when talk 230 ends; it loads the event still into goStillEvent before talk 231.
	/// </summary>
	IEnumerator scKirisima()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("still/event_yoyaku4", ref goStillEvent);
		yield return new WaitForSeconds(1f);

		ctrlTalk(231,true,true);
	}

	/// <summary>
	/// Reached when talk 238 ends or when talk 223 is skipped. It destroys the zoom, background and
	/// still, moves to view 10, sets bYoyakuTalk and resets the wheel counters.
	/// </summary>
	IEnumerator scKirisimaReturn()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goWaku.GetComponent<UISprite>().depth	= 40;
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);

		Destroy(goZmBg);
		goZmBg	= null;
		Destroy(goBg);
		goBg	= null;
		Destroy(goStillEvent);
		goStillEvent	= null;
		autoMoveView(new string[]{"10"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		bYoyakuTalk	= true;
		InitDaiyaruCounter();
		StartCoroutine("scAdViewPanelYoyaku");
	}

	/// <summary>
	/// Stops the todanazoom tween 0.2 seconds in, which halts the slide started by scTodanaOpen,
	/// then shows the mask and 0.5 seconds later plays the sound, talk 1 and the vibration.
	/// </summary>
	IEnumerator scStartOdokasiNamakubi()
	{
		GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		yield return new WaitForSeconds(0.2f);
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goOdokasiMask.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("kaiki");
		ctrlTalk(1);
		goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);
		startVibe(0.02f, 0.5f);
	}

	/// <summary>
	/// Starts scHondanaComp only when all three gaps hold their matching book.
	/// </summary>
	void chkHondanaComp()
	{
		if(bHondanaKakunou1 == true && bHondanaKakunou2 == true && bHondanaKakunou3 == true){
			StartCoroutine("scHondanaComp");
		}
	}

	/// <summary>
	/// Spawns each placed book again from hondanaListItem, skipping "0" entries, and places it by
	/// index. The three positions must stay equal to those in setBook.
	/// </summary>
	void setHondana()
	{
		for(int i = 0; i < hondanaListItem.Count; i++){
			if(hondanaListItem[i].ToString() == "0"){
				continue;
			}

			if(hondanaListItem[i].ToString() == "item17"){
				setBottomObj("BgZm/hondanabook1", ref goHondanaBook);
			}else if(hondanaListItem[i].ToString() == "item15"){
				setBottomObj("BgZm/hondanabook2", ref goHondanaBook);
			}else if(hondanaListItem[i].ToString() == "item18"){
				setBottomObj("BgZm/hondanabook3", ref goHondanaBook);
			}

			if(goHondanaBook == null){
				continue;
			}

			// Index 0 goes to (16.2, 153.5), index 1 to (-46.3, -0.8) and index 2 to (63.6,
			// -150.7).
			switch(i){
				case 0:
					goHondanaBook.transform.localPosition	= new Vector3(16.2f, 153.5f, 0);
					break;
				case 1:
					goHondanaBook.transform.localPosition	= new Vector3(-46.3f, -0.8f, 0);
					break;
				case 2:
					goHondanaBook.transform.localPosition	= new Vector3(63.6f, -150.7f, 0);
					break;
			}
		}
	}

	/// <summary>
	/// Disables the three gap colliders so no book can be moved afterwards, waits 8 seconds with
	/// input blocked, then marks the puzzle done and starts talk 153.
	/// </summary>
	IEnumerator scHondanaComp()
	{
		setBottomObj("Common/FlashBlack");
		GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("chikachika");
		goZmBg.transform.FindChild("honsukima1col").gameObject.SetActive(false);
		goZmBg.transform.FindChild("honsukima2col").gameObject.SetActive(false);
		goZmBg.transform.FindChild("honsukima3col").gameObject.SetActive(false);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(8f);
		bScHondanaComp	= true;
		ctrlTalk(153,true,true);
		strSkipNum		= "153";
	}

	IEnumerator ScTyoukuireOpen()
	{
		AudioManager.instance._Play("gasa3");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		goTmp2	= goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
		tmpNull();
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	/// <summary>
	/// After the guards it spawns the book, removes it from listItem, places it by gap and records
	/// it in hondanaListItem. For example, item18 in hondanasukima2 stores "item18" at index 1 at
	/// (-46.3, -0.8), while bHondanaKakunou2 stays false, so the puzzle is not done.
	/// </summary>
	void setBook(string strItemName, string strHikidasiNum)
	{
		// Only a selected book goes in, and only into an empty gap. Otherwise goHondanaBook would keep
		// whatever object it last held, and the gap's record would lose the book already in it.
		if(GC_GameManager.bItemSelect == false ||
			(strItemName != "item17" && strItemName != "item15" && strItemName != "item18") ||
			hondanaListItem[int.Parse(strHikidasiNum.Replace("hondanasukima", string.Empty)) - 1] != "0"){
			return;
		}

		if(strItemName == "item17"){
			setBottomObj("BgZm/hondanabook1", ref goHondanaBook);
			listItem.Remove("item17");
		}

		if(strItemName == "item15"){
			setBottomObj("BgZm/hondanabook2", ref goHondanaBook);
			listItem.Remove("item15");
		}

		if(strItemName == "item18"){
			setBottomObj("BgZm/hondanabook3", ref goHondanaBook);
			listItem.Remove("item18");
		}

		// The gap positions here must match the index positions in setHondana, which rebuilds the
		// books after the zoom is closed.
		switch(strHikidasiNum){
			case "hondanasukima1":
				goHondanaBook.transform.localPosition	= new Vector3(16.2f, 153.5f, 0);
				if(strItemName == "item17"){
					bHondanaKakunou1	= true;
				}
				hondanaListItem[0]		= strItemName;
				break;
			case "hondanasukima2":
				goHondanaBook.transform.localPosition	= new Vector3(-46.3f, -0.8f, 0);
				if(strItemName == "item15"){
					bHondanaKakunou2	= true;
				}
				hondanaListItem[1]		= strItemName;
				break;
			case "hondanasukima3":
				goHondanaBook.transform.localPosition	= new Vector3(63.6f, -150.7f, 0);
				if(strItemName == "item18"){
					bHondanaKakunou3	= true;
				}
				hondanaListItem[2]		= strItemName;
				break;
		}

		// The icons are rebuilt because listItem changed above; clearing the selection stops the
		// same item from being placed twice.
		MyLib.MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		strItemNameForUse		= string.Empty;
		GC_GameManager.bItemSelect = false;
	}

	/// <summary>
	/// strArrArgs[0] is the book's item name and strArrArgs[1] the object name, found as name plus
	/// "(Clone)" when goTmp is null. It returns once all three pairs are correct, so a finished
	/// puzzle cannot be undone.
	/// </summary>
	void resetHondana(string[] strArrArgs)
	{
		if(bHondanaKakunou1 == true && bHondanaKakunou2 == true && bHondanaKakunou3 == true){
			return;
		}

		if(goTmp == null){
			goTmp	= GameObject.Find(strArrArgs[1].ToString() + "(Clone)");
		}

		switch(strArrArgs[0].ToString()){
			case "item17":
				Destroy(goTmp);
				goTmp	= null;
				ctrlGetItem(new string[]{ "item17" });
				// The gap is found by the book's item name, so the correct gap is emptied wherever
				// the book was placed; the cleared flag is the one tied to that book.
				int iTmp = hondanaListItem.IndexOf("item17");
				hondanaListItem[iTmp]		= "0";
				bHondanaKakunou1		= false;
				break;
			case "item15":
				Destroy(goTmp);
				goTmp	= null;
				ctrlGetItem(new string[]{ "item15" });
				iTmp = hondanaListItem.IndexOf("item15");
				hondanaListItem[iTmp]		= "0";
				bHondanaKakunou2		= false;
				break;
			case "item18":
				Destroy(goTmp);
				goTmp	= null;
				ctrlGetItem(new string[]{ "item18" });
				iTmp = hondanaListItem.IndexOf("item18");
				hondanaListItem[iTmp]		= "0";
				bHondanaKakunou3		= false;
				break;
		}
	}

	void chkSyuukaiItem()
	{
		// Character index 3 of ItemGeted set to "1" restores both ofuda flags together; the string
		// must be at least 4 characters long, or Substring throws.
		string strTmp	= PlayerPrefs.GetString("ItemGeted");
		if(strTmp.Substring(3, 1) == "1"){
			bItem34Get	= true;
			bScOfudaStart	= true;
		}
	}
}
