/*
 * Runs one stage of a tap-driven room game in Unity by overriding the StgBase hooks. It builds
 * thirteen backgrounds, routes taps on background colliders, combines and splits inventory items,
 * and chains numbered talks with timed coroutines. Each background is built in two steps:
 * setObjBaseBgN loads the prefab and sets the location sprite, then setObjOpteBgN toggles child
 * objects from progress flags so a revisited room keeps its earlier changes. setBgCollider turns
 * taps into talks, zooms or coroutines, and those coroutines usually raise goAllNotActive and hide
 * the footer while they animate. setEndTalkOption runs the follow-up when a talk ends, and
 * ctrlSkip uses strSkipNum to run the matching follow-up when a talk is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLib;
public class Stg4 : StgBase
{
	/// <summary>
	/// Id of the talk now playing that ctrlSkip acts on. It is set right after the ctrlTalk calls
	/// whose skip needs special handling, and ctrlSkip clears it to string.Empty on every exit
	/// path.
	/// </summary>
	private string strSkipNum;
	/// <summary>
	/// One-shot guard for the book1 event. Once true, setObjOpteBg4 hides book1 and setBgCollider's
	/// book1 case falls back to talk 13.
	/// </summary>
	private bool bBook1Talk;
	/// <summary>
	/// Once true, taps on todanadoor open the door with scTodanaOpen instead of trying an item or
	/// running the locked shake. Both the item7 branch and scTodanaUnlock set it.
	/// </summary>
	private bool bScTodanaOpen;
	/// <summary>
	/// One-shot guard so destroyZmItemOpt plays talk 120 only the first time a zoomed item is
	/// closed while bItem8Get is true.
	/// </summary>
	private bool bTodanaRideTalk;
	/// <summary>
	/// One-shot guard so destroyZmItemOpt plays talk 172 only once after bItem9Get, and only when
	/// the talk 120 branch did not run first.
	/// </summary>
	private bool bKesyouTalk;

	public Stg4()
	{
	}

	protected override void AwakeStg()
	{
	}

	protected override void StartStg()
	{
		// iNowBg must be set before setFooterBtnParamOpt, which chooses the left and right targets
		// from it. Setting it to 2 makes the stage open on Bg02.
		iNowBg = 2;
		// Registers every clip this stage plays through AudioManager by name. Only "bgm" is marked
		// as the looping BGM entry, and it is not played until scShowTitle finishes.
		AudioManager.instance._SetData("bgm", enumSoundType.BGM, false, 1f, true);
		AudioManager.instance._SetData("number", enumSoundType.SE, false, 0.5f);
		AudioManager.instance._SetData("gasa3", enumSoundType.SE, false, 0.5f);
		AudioManager.instance._SetData("gasa2", enumSoundType.SE, false, 0.5f);
		AudioManager.instance._SetData("gasa1", enumSoundType.SE, false, 1f);
		AudioManager.instance._SetData("dota", enumSoundType.SE, false, 0.5f);
		AudioManager.instance._SetData("kessyou", enumSoundType.SE, false, 0.5f);
		AudioManager.instance._SetData("hitokage", enumSoundType.SE, false, 0.5f);
		// Runs before the background is built because it can set bScOfudaStart and bItem33Get,
		// which setObjOpteBg2 reads on the next line but three.
		chkSyuukaiItem();
		setCsvData();
		// The header stays hidden during the title card; scShowTitle turns it back on when the
		// card ends.
		GC_GameManager.goHeader.SetActive(false);
		setObjBaseBg2();
		setObjOpteBg2();
		setFooterBtnParamOpt();
		// The title card appears after a fixed 2 s delay and stays for 6 s, so the opening talk
		// starts about 8 s after StartStg. The "03" gives the sprite name "stagetitle03".
		StartCoroutine(scShowTitle(6f, "03"));
	}

	protected override void setObjBaseBg1()
	{
		setBottomObj("Bg/Bg01", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
	}

	protected override void setObjOpteBg1()
	{
		// Shows stand character "5" only when bReikaTalk is true and the other three talk flags
		// are false. Tapping that character sets bAnasakuTalk in setCharaTap, which is the
		// condition for the next character on Bg10.
		if(!bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && bReikaTalk)
			setStandChara("5");
		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg2()
	{
		setBottomObj("Bg/Bg02", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
	}

	protected override void setObjOpteBg2()
	{
		// fusagi is hidden and both ita boards are shown first. The flag checks below then
		// override ita1 and add kagami, ofuda or tonikai.
		goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
		goBg.transform.FindChild("ita1").gameObject.SetActive(true);
		goBg.transform.FindChild("ita2").gameObject.SetActive(true);
		// tonikai appears only after ScGoToIkkai has set bFirstShowPlaceBg02.
		if(bFirstShowPlaceBg02)
			goBg.transform.FindChild("tonikai").gameObject.SetActive(true);
		// Traces the ofuda states: with started and item33, ita1 is hidden. With started and no
		// item33, ita1 is hidden and kagami shown, the same layout scOfudaGet leaves. With
		// neither, the ofuda is shown so it can be tapped. With item33 but not started, nothing is
		// added. chkSyuukaiItem sets both flags together.
		if(bScOfudaStart && bItem33Get)
			goBg.transform.FindChild("ita1").gameObject.SetActive(false);
		else if(bScOfudaStart && !bItem33Get){
			goBg.transform.FindChild("ita1").gameObject.SetActive(false);
			goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		}else if(!bScOfudaStart && !bItem33Get)
			goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg3()
	{
		setBottomObj("Bg/Bg03", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
	}

	protected override void setObjOpteBg3()
	{
	}

	protected override void setObjBaseBg4()
	{
		setBottomObj("Bg/Bg04", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
	}

	protected override void setObjOpteBg4()
	{
		// Removes any leftover objects tagged BgTobira before the room's own objects are adjusted;
		// ScGoToRoom and setObjOpteBg5 clear the same tag.
		MyMethod.setDestroyTag("BgTobira");
		// Stand character "3" needs bAnasakuTalk, bKirisimaTalk and bReikaTalk true and
		// bTorimakiTalk false, which is the state after characters 2, 5 and 4 have been tapped.
		if(bAnasakuTalk && !bTorimakiTalk && bKirisimaTalk && bReikaTalk)
			setStandChara("3");
		// book1 stays removed once its event has run, and the key stays removed once bItem7Get is
		// true, so the room matches the player's progress.
		if(bBook1Talk)
			goBg.transform.FindChild("book1").gameObject.SetActive(false);
		if(bItem7Get)
			goBg.transform.FindChild("key").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg5()
	{
		setBottomObj("Bg/Bg05", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
	}

	protected override void setObjOpteBg5()
	{
		MyMethod.setDestroyTag("BgTobira");
	}

	protected override void setObjBaseBg6()
	{
		setBottomObj("Bg/Bg06", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
	}

	protected override void setObjOpteBg6()
	{
	}

	protected override void setObjBaseBg7()
	{
		setBottomObj("Bg/Bg07", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
	}

	protected override void setObjOpteBg7()
	{
	}

	protected override void setObjBaseBg8()
	{
		setBottomObj("Bg/Bg08", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";
	}

	protected override void setObjOpteBg8()
	{
		// toikkai is shown only when bFirstShowPlaceBg08 is true.
		if(bFirstShowPlaceBg08)
			goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg9()
	{
		setBottomObj("Bg/Bg09", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";
	}

	protected override void setObjOpteBg9()
	{
	}

	protected override void setObjBaseBg10()
	{
		setBottomObj("Bg/Bg10", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";
	}

	protected override void setObjOpteBg10()
	{
		// Stand character "4" needs bAnasakuTalk and bReikaTalk true and bKirisimaTalk and
		// bTorimakiTalk false, so it follows character 5.
		if(bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk && bReikaTalk)
			setStandChara("4");
		// Rebuilds the solved dial state on later visits: scDaiyaruLockOpen sets bDaiyaruLockOpen
		// and makes the same two changes.
		if(bDaiyaruLockOpen){
			goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}
	}

	protected override void setObjBaseBg11()
	{
		setBottomObj("Bg/Bg11", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";
	}

	protected override void setObjOpteBg11()
	{
	}

	protected override void setObjBaseBg12()
	{
		setBottomObj("Bg/Bg12", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";
	}

	protected override void setObjOpteBg12()
	{
	}

	protected override void setObjBaseBg13()
	{
		setBottomObj("Bg/Bg13", ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";
	}

	protected override void setObjOpteBg13()
	{
		// The extra objects appear only when setLotteryGimmik(5) returns true. seitotetyou3
		// further needs NormalEndClear to equal "1" and the fifth character (index 4) of
		// ProfileKaihou to be "0". Substring(4, 1) throws if that pref is shorter than five
		// characters.
		if(setLotteryGimmik(5)){
			if(PlayerPrefs.GetString("NormalEndClear") == "1" && (PlayerPrefs.GetString("ProfileKaihou").Substring(4, 1) == "0"))
				goBg.transform.FindChild("seitotetyou3").gameObject.SetActive(true);
			goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
		}
	}

	protected override void setFooterBtnParamOpt()
	{
		// The footer arrows walk two separate rings. Views 1 to 7 form one loop and views 8 to 13
		// form another, wrapping at the ends. For example, case 7 sends left to 6 and right to 1,
		// and case 13 sends left to 12 and right to 8. Any other iNowBg leaves the buttons as they
		// were.
		switch(iNowBg){
			case 1:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "7" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "2" });
				break;
			case 2:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "1" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "3" });
				break;
			case 3:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "2" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "4" });
				break;
			case 4:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "3" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "5" });
				break;
			case 5:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "4" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "6" });
				break;
			case 6:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "5" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "7" });
				break;
			case 7:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "6" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "1" });
				break;
			case 8:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "13" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "9" });
				break;
			case 9:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "8" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "10" });
				break;
			case 10:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "9" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "11" });
				break;
			case 11:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "10" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "12" });
				break;
			case 12:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "11" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "13" });
				break;
			case 13:
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "12" });
				MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "8" });
				break;
			default:
				break;
		}
	}

	protected override void setBgCollider(string[] strArrArg)
	{
		// A shown full-body character is hidden on any collider tap while bCharaStandBg is true,
		// except on Bg10.
		if(GC_GameManager.goFullBody.activeSelf && iNowBg != 10 && bCharaStandBg)
			GC_GameManager.goFullBody.SetActive(false);
		// Cases that end in return skip the chkSyuukaiKeyActive call at the bottom; cases that end
		// in break reach it.
		switch(strArrArg[0]){
			case "mado":
				ctrlTalk(54, true);
				break;
			case "bg01tobira":
				StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
				break;
			case "bg9tobira":
				// The checks run in order. Holding item7 always gives talk 19, even after the door
				// is unlocked. Next, an unlocked door opens. Then holding item14 unlocks it
				// through scBg9Open. Anything else plays the locked shake and talk 18.
				if(strItemNameForUse == "item7"){
					ctrlTalk(19, true);
					return;
				}
				if(bBg09tobira){
					StartCoroutine("scTobiraOpen", strArrArg[0]);
					return;
				}
				if(strItemNameForUse == "item14"){
					StartCoroutine("scBg9Open");
					return;
				}
				StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
				break;
			case "bg11tobira":
				// While item14 is the selected item, this door ignores the tap entirely, with no
				// talk and no chkSyuukaiKeyActive.
				if(strItemNameForUse == "item14")
					return;
				if(bBg11tobira){
					StartCoroutine("scTobiraOpen", strArrArg[0]);
					return;
				}
				StartCoroutine("scTosyusituAkanaiTalk", strArrArg[0]);
				break;
			case "getabako":
				setBgZm(strArrArg[0]);
				// nankinjyou is hidden every time the zoom opens; scFutaAkanai still tweens it
				// when lid 5 is tapped.
				goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
				break;
			case "kositu":
				setBgZm(strArrArg[0]);
				if(bItem11Get)
					goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
				break;
			case "senmendai":
				setBgZm(strArrArg[0]);
				// The zoom always opens with the sirinda sprite swapped and the two mizu layers
				// and the key hidden. Then setLotteryGimmik(5) may start startHand instead of the
				// usual flow.
				goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
				goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
				goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
				goZmBg.transform.FindChild("key").gameObject.SetActive(false);
				if(setLotteryGimmik(5)){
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
				// Resets the zoom to its closed look: the chalk box sprite is cleared, the writing
				// is hidden, and the open compartment's tyoukukey child is hidden.
				goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
				goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
				goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
				break;
			case "tyoukuafureru":
				// Toggles the compartment. If it is open, it is closed at once with a sound; if it
				// is closed, ScTyoukuireOpen opens it with a short input block.
				if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf){
					AudioManager.instance._Play("gasa3");
					goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
					return;
				}
				StartCoroutine("ScTyoukuireOpen");
				break;
			case "hikidasi1":
				goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
				AudioManager.instance._Play("open");
				// Flips hikidasi1 between its two sprites on each tap. The book2 case below reads
				// which sprite is showing.
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
				else
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
				break;
			case "hikidasi2":
				AudioManager.instance._Play("open");
				// Toggles hikidasi2's active state on each tap.
				if(!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
				else if(goBg.transform.FindChild("hikidasi2").gameObject)
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
				break;
			case "book2":
				// book2 answers only while hikidasi1 shows bg04_hikidashi1; with the "_2" sprite
				// the tap does nothing.
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
					return;
				ctrlTalk(24, true);
				break;
			case "ofuda":
				// bScOfudaStart is set as soon as the coroutine starts, so a second tap during its
				// 4 s animation cannot start it again. After that, taps with bSyuukaiToolOn do
				// nothing, and taps without it give talk 32.
				if(bSyuukaiToolOn && !bScOfudaStart){
					StartCoroutine("scOfudaGet");
					bScOfudaStart = true;
					return;
				}
				if(bSyuukaiToolOn)
					return;
				ctrlTalk(32, true);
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
				// The book1 event runs once, and only after all four character talk flags are set.
				// Talk 101's end hook starts scBook1Talk, which fades the book out.
				if(!bBook1Talk && bReikaTalk && bAnasakuTalk && bKirisimaTalk && bTorimakiTalk){
					bBook1Talk = true;
					AudioManager.instance._Play("gasa2");
					ctrlTalk(101, true, true);
					return;
				}
				ctrlTalk(13, true);
				break;
			case "benki":
				ctrlTalk(16, true);
				break;
			case "gomibako":
				// setLotteryGimmik(5) decides whether the tap starts startKamadouma or gives the
				// normal talk 17.
				if(setLotteryGimmik(5)){
					startKamadouma();
					return;
				}
				ctrlTalk(17, true);
				break;
			case "kositufuda":
				// The first tap takes item11. Once bItem11Get is true, the kositu case also hides
				// kositufuda when the zoom opens, and this case gives talk 22.
				if(!bItem11Get){
					ctrlGetItem(new string[1] { "item11" });
					return;
				}
				ctrlTalk(22, true);
				break;
			case "rakugaki":
				// Only with item5 as the selected item does the tap clean the writing; otherwise
				// it gives talk 33.
				if(strItemNameForUse == "item5"){
					StartCoroutine("scRakugakiClean");
					return;
				}
				ctrlTalk(33, true);
				break;
			case "tukue_futa":
				AudioManager.instance._Play("tukue");
				// Flips the desk top between tenban1 and tenban2 on each tap.
				if(goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
				else
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
				break;
			case "hondanasukima1":
				ctrlTalk(7, true);
				break;
			case "hondanasukima2":
				ctrlTalk(7, true);
				break;
			case "hondanasukima3":
				ctrlTalk(7, true);
				break;
			case "hondanazoom":
				ctrlTalk(6, true);
				break;
			case "hondana":
				setBgZm(strArrArg[0]);
				break;
			case "todana":
				setBgZm(strArrArg[0]);
				// The driver is hidden once bItem8Get is true. Stand character "2" is placed until
				// bReikaTalk is set by tapping it or by scTodanaUnlock.
				if(bItem8Get)
					goZmBg.transform.FindChild("driver").gameObject.SetActive(false);
				if(!bReikaTalk)
					setStandChara("2");
				break;
			case "todanadoor":
				// Checks run in order: open door, then unlock with item7, then locked shake. The
				// item7 branch clears strItemNameForUse at once so the held item is not used
				// again.
				if(bScTodanaOpen){
					StartCoroutine("scTodanaOpen");
					return;
				}
				if(strItemNameForUse == "item7"){
					StartCoroutine("scTodanaUnlock");
					strItemNameForUse = string.Empty;
					bScTodanaOpen = true;
					return;
				}
				StartCoroutine("scTodanaAkanai", strArrArg[0]);
				break;
			case "daiyaru":
				// The dial cannot be opened while a stand character is shown.
				if(bCharaStandBg)
					return;
				ctrlTalk(30, true);
				setBgZm(strArrArg[0]);
				break;
			case "nagasidai":
				setBgZm(strArrArg[0]);
				// Three states: item9 taken but kamadouma not yet jumped shows the kamadouma and
				// musisigai. Both done hides musisigai. Otherwise musisigai is shown.
				if(!bKamadoumaTobi && bItem9Get){
					goZmBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
					goZmBg.transform.FindChild("musisigai").gameObject.SetActive(true);
					return;
				}
				if(bKamadoumaTobi && bItem9Get){
					goZmBg.transform.FindChild("musisigai").gameObject.SetActive(false);
					return;
				}
				goZmBg.transform.FindChild("musisigai").gameObject.SetActive(true);
				break;
			case "haisuikoufuta":
				// Traces the lid: before bKamadoumaTobi every tap gives talk 198. After it, the
				// first tap clears the lid sprite and returns. Once the lid is open, item12 gives
				// talk 211, item13 gives talk 214, and anything else gives talk 199, the last two
				// only while bItem14Get is false. Skipping or finishing talk 214 swaps item13 for
				// item14.
				if(!bKamadoumaTobi){
					ctrlTalk(198, true, true);
					return;
				}
				if(goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName != string.Empty){
					goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
					AudioManager.instance._Play("gasa2");
					return;
				}
				if(strItemNameForUse == "item12" && (goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName == string.Empty)){
					ctrlTalk(211, true, true);
					return;
				}
				if(goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName == string.Empty && strItemNameForUse != "item13" && !bItem14Get){
					ctrlTalk(199, true, true);
					strSkipNum = "199";
				}
				if(goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName == string.Empty && (strItemNameForUse == "item13") && !bItem14Get){
					ctrlTalk(214, true, true);
					strSkipNum = "214";
				}
				break;
			case "kagami":
				setBgZm(strArrArg[0]);
				break;
			case "todanabook":
				ctrlTalk(23, true);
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
			default:
				break;
		}
		// Runs after every case that breaks rather than returns.
		chkSyuukaiKeyActive();
	}

	IEnumerator scOfudaGet()
	{
		// Blocks input and hides the footer for the whole 4 s: 3 s of position tween, then 1 s of
		// alpha fade alongside it.
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = true;
		AudioManager.instance._Play("kotodama");
		yield return new WaitForSeconds(3f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = false;
		// The final layout, with ofuda and ita1 hidden and kagami shown, matches the
		// started-without-item33 branch of setObjOpteBg2, so revisiting Bg02 rebuilds it.
		ctrlSyuukaiTool();
		goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
		goBg.transform.FindChild("ita1").gameObject.SetActive(false);
		goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	IEnumerator scTodanaUnlock()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// Setting bReikaTalk here also stops the todana zoom from placing stand character "2"
		// again.
		bReikaTalk = true;
		AudioManager.instance._Play("unlock");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		ctrlTalk(117, true, true);
		// The three steps run in this order: remove from listItem, destroy every ItemIcon, then
		// rebuild with setFirstItemBox. The rebuilt box then no longer shows item7.
		// scRakugakiClean and scBg9Open use the same order.
		listItem.Remove("item7");
		MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		bScTodanaOpen = true;
	}

	IEnumerator scTodanaOpen()
	{
		AudioManager.instance._Play("open");
		GC_GameManager.goAllNotActive.SetActive(true);
		// setLotteryGimmik(5) is only consulted once item9 has been taken, through &&
		// short-circuit.
		if(bItem9Get && setLotteryGimmik(5))
			goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);
		// The door tween is reconfigured each time: a 2 s, play-once move to the x value given
		// here.
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// With the namakubi shown, the door tween is stopped early. scStartOdokasiNamakubi
		// disables it 0.2 s after this 1.5 s wait, before the 2 s move ends. In that branch
		// bScTodanaOpen is not set again and talk 118 is skipped.
		if(bItem9Get && goZmBg.transform.FindChild("namakubi").gameObject.activeSelf){
			yield return new WaitForSeconds(1.5f);
			StartCoroutine("scStartOdokasiNamakubi");
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
			GC_GameManager.goAllNotActive.SetActive(false);
			yield break;
		}else{
			yield return new WaitForSeconds(2f);
			goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
			GC_GameManager.goAllNotActive.SetActive(false);
			bScTodanaOpen = true;
			if(!bItem9Get)
				ctrlTalk(118, true, true);
			// Disabling the zoomed door's collider stops further taps from replaying the opening.
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	IEnumerator scRakugakiClean()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		listItem.Remove("item5");
		MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		goZmBg.transform.FindChild("kokubanmoji").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(1f);
		// strItemNameForUse is cleared only after the 1 s fade, so the item counts as selected
		// until then.
		strItemNameForUse = string.Empty;
		AudioManager.instance._Play("haken");
		ctrlTalk(180, true, true);
	}

	protected override void closePopUpOpt()
	{
		ctrlTalk(1, true, true);
	}

	protected override void setItemTalkCommon(string strItemName)
	{
		// While a zoomed item is being shown nothing happens, including the goTap and
		// goZmItemBgBatu changes at the end.
		if(GC_GameManager.bZmItemSelect)
			return;
		switch(strItemName){
			case "item7":
				ctrlTalk(112, false, true);
				break;
			case "item8":
				ctrlTalk(119, false, true);
				break;
			case "item9":
				ctrlTalk(171, false, true);
				break;
			case "item10":
				ctrlTalk(212, false, true);
				break;
			case "item11":
				ctrlTalk(113, false, true);
				break;
			case "item12":
				ctrlTalk(116, false, true);
				break;
			case "item13":
				ctrlTalk(213, false, true);
				break;
			case "item14":
				ctrlTalk(226, false, true);
				break;
			// item38 gives talk 29 once every kakusi item is complete and talk 28 before that;
			// unlike the other items, it does not pass true as the third argument.
			case "item38":
				if(bKakusiItemAllComp)
					ctrlTalk(29, false);
				else if(!bKakusiItemAllComp)
					ctrlTalk(28, false);
				break;
			default:
				break;
		}
		GC_GameManager.goTap.SetActive(false);
		GC_GameManager.goZmItemBgBatu.SetActive(true);
	}

	protected override void setItemGousei(string[] strArrArgs)
	{
		// A null strItemNameForGousei means no item is picked to combine, so the call returns
		// before any GameObject.Find.
		if(strItemNameForGousei == null)
			return;
		// The selection marker is found by number: for example, "item8" loses every "item"
		// substring to become "8", so "select8" is hidden.
		GameObject.Find("select" + strItemNameForGousei.Replace("item", string.Empty)).GetComponent<UISprite>().enabled = false;
		// Picking the same item as the target only closes the header-off overlay.
		if(strItemNameForGousei.Replace("item", string.Empty) == strArrArgs[0].ToString())
			GC_GameManager.goHeaderOff.SetActive(false);
		else{
			GC_GameManager.goHeaderOff.SetActive(false);
			// Only two pairs combine: item8 onto item9, which plays the kessyou break and talk 217
			// whose end hook gives item10, and item12 onto item10, which gives item13. Any other
			// pair just closes the overlay.
			switch("item" + strArrArgs[0].ToString()){
				case "item9":
					if(strItemNameForGousei == "item8"){
						listItem.Remove("item8");
						listItem.Remove("item9");
						Destroy(GameObject.Find("ZmItem_item9(Clone)"));
						AudioManager.instance._Play("kessyou");
						// bZmItemSelect is cleared before setZmItem so the new item9wareru zoom
						// starts in a clean state.
						GC_GameManager.bZmItemSelect = false;
						GC_ItemManager.setZmItem("item9wareru");
						ctrlTalk(217, false, true);
						GC_GameManager.goTap.SetActive(true);
					}
					break;
				case "item10":
					if(strItemNameForGousei == "item12"){
						GC_GameManager.goAllNotActive.SetActive(true);
						listItem.Remove("item10");
						listItem.Remove("item12");
						Destroy(GameObject.Find("ZmItem_item10(Clone)"));
						GC_GameManager.bZmItemSelect = false;
						ctrlGetItem(new string[1] { "item13" });
						// Clearing bZmItemSelect both before and after ctrlGetItem leaves it false
						// on exit whatever that call does with it.
						GC_GameManager.bZmItemSelect = false;
					}
					break;
				default:
					break;
			}
		}
	}

	protected override void setItemBunri(string[] strArrArgs)
	{
		GC_GameManager.goHeaderOff.SetActive(false);
		switch("item" + strArrArgs[0].ToString()){
			case "item11":
				// Splitting item11 hides its harigane child and disables the zoom item's collider
				// so it cannot be split again. The talk runs with bItemViewTalk set.
				GC_ItemManager.goZmItem.transform.FindChild("harigane").gameObject.SetActive(false);
				GC_ItemManager.goZmItem.GetComponent<BoxCollider>().enabled = false;
				bItemViewTalk = true;
				ctrlTalk(114, true, true);
				break;
			default:
				break;
		}
	}

	IEnumerator ScGetItem10()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// bgzoom_batu is hidden during the 2 s break only when a zoom background is open, and
		// restored at the end under the same check.
		if(GC_GameManager.bZmBgSelect)
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		listItem.Remove("item8");
		listItem.Remove("item9");
		Destroy(GameObject.Find("ZmItem_item9(Clone)"));
		AudioManager.instance._Play("kessyou");
		GC_GameManager.bZmItemSelect = false;
		GC_ItemManager.setZmItem("item9wareru");
		yield return new WaitForSeconds(2f);
		// Unlike the item8 and item9 case of setItemGousei, this version gives item10 after a
		// fixed 2 s wait instead of through talk 217.
		Destroy(GameObject.Find("ZmItem_item9wareru(Clone)"));
		ctrlGetItem(new string[1] { "item10" });
		GC_GameManager.bZmItemSelect = false;
		if(GC_GameManager.bZmBgSelect)
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
	}

	IEnumerator ScGetItem12()
	{
		// Same split as setItemBunri's item11 case, but after 1 s it directly swaps item11 for
		// item12 and then plays talk 114.
		GC_ItemManager.goZmItem.transform.FindChild("harigane").gameObject.SetActive(false);
		GC_ItemManager.goZmItem.GetComponent<BoxCollider>().enabled = false;
		if(GC_GameManager.bZmBgSelect)
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		listItem.Remove("item11");
		Destroy(GameObject.Find("ZmItem_item11(Clone)"));
		GC_GameManager.bZmItemSelect = false;
		ctrlGetItem(new string[1] { "item12" });
		GC_GameManager.bZmItemSelect = false;
		ctrlTalk(114, false, true);
		if(GC_GameManager.bZmBgSelect)
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
	}

	IEnumerator ScGetItem13()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// This variant hides bgzoom_batu without checking bZmBgSelect and gives item13 after 0.1
		// s, the same swap as the item12 onto item10 combination.
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		listItem.Remove("item10");
		listItem.Remove("item12");
		Destroy(GameObject.Find("ZmItem_item10(Clone)"));
		yield return new WaitForSeconds(0.1f);
		GC_GameManager.bZmItemSelect = false;
		ctrlGetItem(new string[1] { "item13" });
		GC_GameManager.bZmItemSelect = false;
	}

	protected override void setItemFind(string[] strArrArgs)
	{
		// Only argument "1" does anything. It replaces the zoomed item with the item2 prefab,
		// parents it under goBottomObj, and puts item3 and item2 into slots 0 and 1. listItem then
		// gains item3 and item2 and loses item1.
		if(strArrArgs[0].ToString() == "1"){
			AudioManager.instance._Play("strap");
			Destroy(GC_ItemManager.goZmItem);
			GC_ItemManager.goZmItem = MyMethod.setInstantiate("Game/ZmItem/ZmItem_item2");
			MyMethod.setParrent(ref GC_ItemManager.goZmItem, ref GC_GameManager.goBottomObj);
			Destroy(GameObject.Find("item1icon(Clone)"));
			setItem("item3", 0);
			setItem("item2", 1);
			listItem.Add("item3");
			listItem.Add("item2");
			listItem.Remove("item1");
			ctrlTalk(41, false);
		}
	}

	protected override void setEndTalkOption(string[] strArrArg)
	{
		// Maps the id of a finished talk to its follow-up. Several entries match ctrlSkip cases:
		// "21" and skip "1" both start scGoToNikaiEvent, "126" matches skip "120", "161" matches
		// "130", "187" matches "172", "215" matches "214", "250" matches "227", and "288" matches
		// "263".
		switch(strArrArg[0]){
			case "1":
				StartCoroutine(scObakeReturn(goObake, 2));
				break;
			case "3":
				StartCoroutine("scObakeReturnNonSelf");
				break;
			case "21":
				StartCoroutine("scGoToNikaiEvent");
				break;
			case "90":
				bCharaStandBg = false;
				break;
			case "101":
				StartCoroutine("scBook1Talk");
				break;
			case "115":
				listItem.Remove("item11");
				Destroy(GameObject.Find("ZmItem_item11(Clone)"));
				GC_GameManager.bZmItemSelect = false;
				ctrlGetItem(new string[1] { "item12" });
				break;
			case "126":
				// Loads the tana still into goStillEvent. Its button drives scReikaRideTana
				// through setEventTap. The zoom's close button is hidden while the still is up.
				setBottomObj("still/event_bg12zoom_tana_chara", ref goStillEvent);
				if(goBg.transform.FindChild("bgzoom_batu").gameObject.activeSelf)
					goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
				break;
			case "138":
				StartCoroutine("scTanaFallItai");
				break;
			case "151":
				StartCoroutine("scTanaFallOshitaoshi");
				break;
			case "161":
				ctrlGetItem(new string[1] { "item9" });
				break;
			case "187":
				goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
				break;
			case "215":
				listItem.Remove("item13");
				ctrlGetItem(new string[1] { "item14" });
				break;
			case "217":
				Destroy(GameObject.Find("ZmItem_item9wareru(Clone)"));
				ctrlGetItem(new string[1] { "item10" });
				break;
			case "231":
				StartCoroutine("ScStartKage");
				break;
			case "250":
				StartCoroutine("scGoToResult");
				break;
			case "263":
				StartCoroutine("scYoyakuReika");
				break;
			case "270":
				GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scSexyReika");
				break;
			case "288":
				GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scSexyReikaReturn");
				break;
			default:
				break;
		}
	}

	IEnumerator scTanaFallItai()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// Destroys the tana still and nulls the reference before the fall effect, so later null
		// checks on goStillEvent, such as ctrlSkip's "130" case, see it gone.
		Destroy(goStillEvent);
		goStillEvent = null;
		AudioManager.instance._Play("dota");
		GC_GameManager.goTikatika.SetActive(true);
		MyMethod.setTweenTag("tikatika");
		startVibe(0.02f, 0.5f);
		yield return new WaitForSeconds(2f);
		ctrlTalk(139, true, true);
	}

	IEnumerator scTanaFallOshitaoshi()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		setMiddleObj("still/event_oshitaoshi", ref goStill);
		// strStillNameTmp records which still is now in goStill.
		strStillNameTmp = "event_oshitaoshi";
		yield return new WaitForSeconds(2f);
		ctrlTalk(152, true, true);
	}

	IEnumerator scBook1Talk()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goBg.transform.FindChild("book1").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(2f);
		ctrlTalk(102, true, true);
	}

	/// <summary>
	/// Hides the footer, fades to black, plays two "view" sounds 0.5 s apart, then moves to view 8
	/// and removes goStill. Talk 22 starts 1 s later with strSkipNum "22".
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
		autoMoveView(new string[1] { "8" });
		Destroy(goStill);
		goStill = null;
		yield return new WaitForSeconds(1f);
		ctrlTalk(22, true, true);
		strSkipNum = "22";
	}

	IEnumerator ScStartKage()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("kage").gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		AudioManager.instance._Play("hitokage");
		// ResetToBeginning restarts the fade from alpha 1 even if this tween has run before.
		twaTmp = goBg.transform.FindChild("kage").gameObject.GetComponent<TweenAlpha>();
		twaTmp.from = 1f;
		twaTmp.to = 0f;
		twaTmp.ResetToBeginning();
		twaTmp.enabled = true;
		yield return new WaitForSeconds(2f);
		ctrlTalk(243, true, true);
	}

	IEnumerator scGoToResult()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);
		// The stored clear count only ever rises. If iClearStgNum is 3 and iChallengeStgNum is 4
		// it becomes 4; if it is already 5 it stays 5.
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
		upDateStringPrefs("StageCreared", 0, 6);
		// strLoadScene must be set before setMoveScene, since the Load scene is entered with the
		// destination already stored.
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
	}

	protected override void destroyZmItemOpt()
	{
		// At most one of these two talks runs per call, each only once, and either one returns
		// before any item panel below is started.
		if(bItem8Get && !bTodanaRideTalk){
			ctrlTalk(120, true, true);
			strSkipNum = "120";
			bTodanaRideTalk = true;
			return;
		}
		if(bItem9Get && !bKesyouTalk){
			ctrlTalk(172, true, true);
			strSkipNum = "172";
			bKesyouTalk = true;
			return;
		}
		// The kakusi panel and the profile panel can both start in the same call; each flag is
		// cleared as soon as its panel is started.
		if(bKakusiItemGetCtrlFlg){
			if(!bKakusiItemAllComp){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel", 4f));
				bKakusiItemGetCtrlFlg = false;
			}else if(bKakusiItemAllComp){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel", 8f));
				bKakusiItemGetCtrlFlg = false;
			}
		}
		if(bProfileItemGetCtrlFlg){
			StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel3", 4f));
			bProfileItemGetCtrlFlg = false;
		}
	}

	IEnumerator scKakusiItemGetPanel(string strPanelPath, float fInterVal)
	{
		AudioManager.instance._Play("kaifuku");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		setMiddleObj(strPanelPath);
		yield return new WaitForSeconds(fInterVal);
		GC_GameManager.goAllNotActive.SetActive(false);
		// The footer comes back only when no zoom background is open, since a zoom keeps it
		// hidden.
		if(!GC_GameManager.bZmBgSelect)
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
	{
		yield return new WaitForSeconds(2f);
		AudioManager.instance._Play("subtitle");
		GC_GameManager.goStgTitle.SetActive(true);
		GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle" + strStgTitleNum;
		yield return new WaitForSeconds(fInterval);
		GC_GameManager.goStgTitle.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.goHeader.SetActive(true);
		// When bkakinNoAd is set, goAdButton is swapped for goAdButton2.
		if(AppManager.instance.bkakinNoAd){
			GC_GameManager.goAdButton.SetActive(false);
			GC_GameManager.goAdButton2.SetActive(true);
		}
		AudioManager.instance._Play("bgm");
		ctrlTalk(1, true, true);
		// With strSkipNum "1", skipping the opening talk jumps straight to scGoToNikaiEvent.
		strSkipNum = "1";
	}

	/// <summary>
	/// Locked-door pattern shared by the Akanai coroutines: block input, run the target's position
	/// tween for 1 s, stop it, unblock, then give talk 18. The footer stays hidden.
	/// </summary>
	IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18, true);
	}

	IEnumerator scTosyusituAkanaiTalk(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		// This door also moves numberrock3 with it for the same second.
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18, true);
	}

	IEnumerator scTodanaAkanai(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		// The shake always runs on todanazoom in the zoom view, whatever name strTargetTobira
		// holds.
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18, true);
	}

	/// <summary>
	/// Variants without a closing talk: one uses the fixed bg01tobira, the other the given target;
	/// both only block input during the 1 s move.
	/// </summary>
	IEnumerator scTobiraAkanaiNextTalk()
	{
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	IEnumerator scTobiraAkanai(string strTargetTobira)
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	IEnumerator scTobiraOpen(string strTargetTobira)
	{
		AudioManager.instance._Play("hikido");
		GC_GameManager.goAllNotActive.SetActive(true);
		// goHeaderOff and the hidden footer stay that way after this coroutine. ScGoToRoom is what
		// hides goHeaderOff and shows the footer again.
		GC_GameManager.goHeaderOff.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().duration = 2f;
		// Configures a 2 s, play-once slide to the x value given here; the inroom object is shown
		// only after the slide stops.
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
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		// Lid 5 and nankinjyou shake together for 1 s, then talk 18.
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
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(27, true);
		tmpNull();
	}

	IEnumerator scTyoukuAkanai()
	{
		AudioManager.instance._Play("number");
		GC_GameManager.goAllNotActive.SetActive(true);
		// The chalk box parts shake for 1 s with a "number" sound at each end, then talk 141.
		goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<TweenPosition>().enabled = true;
		goZmBg.transform.FindChild("tyoukuire").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		AudioManager.instance._Play("number");
		goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<TweenPosition>().enabled = false;
		goZmBg.transform.FindChild("tyoukuire").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(141, true, true);
		tmpNull();
	}

	protected override void setCharaTap(string[] strCharaNum)
	{
		// setStandChara is called with no argument before the branch; each character id then plays
		// its talk, sets its talk flag and sets strSkipNum.
		setStandChara();
		switch(strCharaNum[0]){
			case "2":
				ctrlTalk(35, true, true);
				bReikaTalk = true;
				strSkipNum = "35";
				break;
			case "5":
				ctrlTalk(50, true, true);
				bAnasakuTalk = true;
				strSkipNum = "50";
				break;
			case "4":
				ctrlTalk(85, true, true);
				bKirisimaTalk = true;
				strSkipNum = "85";
				break;
			case "3":
				ctrlTalk(68, true, true);
				bTorimakiTalk = true;
				strSkipNum = "68";
				break;
			default:
				break;
		}
		// Clearing bCharaStandBg re-enables the dial and yoyaku, which are blocked while a stand
		// character is shown.
		bCharaStandBg = false;
		ctrlAdButtonShow(true);
	}

	void openSirinda()
	{
		StartCoroutine("ScOpenSirinda");
	}

	protected override void openFuta(string[] strArrArgs)
	{
		switch(strArrArgs[0]){
			case "5":
				StartCoroutine("scFutaAkanaiFuda");
				break;
			default:
				AudioManager.instance._Play("tukue");
				// Lids other than 5 toggle between no sprite and "bg01_zoom_getabako_futa" plus
				// the id. For example, argument "3" flips futa3 between empty and
				// "bg01_zoom_getabako_futa3".
				if(goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				else if(goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
				tmpNull();
				break;
		}
	}

	protected void setGoToRoom()
	{
		StartCoroutine("ScGoToRoom");
	}

	IEnumerator ScGoToRoom()
	{
		AudioManager.instance._Play("view");
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		// Object removal waits 1.5 s so it happens behind the black fade.
		yield return new WaitForSeconds(1.5f);
		MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("inroom").gameObject.SetActive(false);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		GC_GameManager.goHeaderOff.SetActive(false);
	}

	protected void setGoToIkkai()
	{
		StartCoroutine("ScGoToIkkai");
	}

	IEnumerator ScGoToIkkai()
	{
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		// The flag is set before moveView so it is already true for the Bg02 build, where
		// setObjOpteBg2 shows tonikai.
		bFirstShowPlaceBg02 = true;
		moveView(new string[] { "2" });
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected void setGoToNikai()
	{
		StartCoroutine("ScGoToNikai");
	}

	IEnumerator ScGoToNikai()
	{
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		// Same fade-and-sound sequence as ScGoToIkkai, but it moves to view 8 and sets no flag.
		moveView(new string[] { "8" });
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	protected override void setNextTalkOpt(string[] strArrArgs)
	{
		switch(strArrArgs[0]){
			case "243":
				AudioManager.instance._Play("haken");
				break;
			case "265":
				// Talk 265 reveals the same two zoom objects that ScStartYoyaku shows on repeat
				// visits.
				goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
				goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
				break;
			case "285":
				Destroy(goStillEvent);
				goStillEvent = null;
				break;
			default:
				break;
		}
	}

	IEnumerator scNokogiriSound()
	{
		AudioManager.instance._Play("nokogiri");
		// goTap is hidden for the 7 s sound so taps cannot advance the talk meanwhile.
		GC_GameManager.goTap.SetActive(false);
		yield return new WaitForSeconds(7f);
		GC_GameManager.goTap.SetActive(true);
	}

	protected override void showStandChara()
	{
		// Only views 1, 6, 7 and 10 rebuild a stand character here, each while its talk flag is
		// still false. setObjOpteBg6 and setObjOpteBg7 add nothing in this class.
		if(bCharaStandBg && !GC_GameManager.bZmBgSelect){
			GC_GameManager.goFullBody.SetActive(true);
			if(iNowBg == 1 && !bAnasakuTalk)
				setObjOpteBg1();
			else if(iNowBg == 6 && !bKirisimaTalk)
				setObjOpteBg6();
			else if(iNowBg == 7 && !bTorimakiTalk)
				setObjOpteBg7();
			else if(iNowBg == 10 && !bKirisimaTalk)
				setObjOpteBg10();
		}
		// In the Bg12 zoom, stand character "2" returns only while bReikaTalk is false, no zoomed
		// item is open and todanazoom is active.
		if(bCharaStandBg && GC_GameManager.bZmBgSelect && !GC_GameManager.bZmItemSelect && (iNowBg == 12) && !bReikaTalk && goZmBg.transform.FindChild("todanazoom").gameObject.activeSelf)
			setStandChara("2");
	}

	void ctrlSkip()
	{
		AudioManager.instance._Play("cancel");
		GC_GameManager.goSkip.SetActive(false);
		resetAllTalk();
		// Each case runs the consequence the skipped talk would have led to, for example item14
		// for "214" and the result scene for "227".
		switch(strSkipNum){
			case "1":
				StartCoroutine("scGoToNikaiEvent");
				break;
			case "85":
				bCharaStandBg = false;
				break;
			case "120":
				setBottomObj("still/event_bg12zoom_tana_chara", ref goStillEvent);
				if(goBg.transform.FindChild("bgzoom_batu").gameObject.activeSelf)
					goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
				break;
			case "130":
				if(goStillEvent != null){
					Destroy(goStillEvent);
					goStillEvent = null;
				}
				ctrlGetItem(new string[1] { "item9" });
				break;
			case "172":
				goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
				break;
			case "214":
				listItem.Remove("item13");
				ctrlGetItem(new string[1] { "item14" });
				break;
			case "227":
				StartCoroutine("scGoToResult");
				break;
			// "263" fully restores the talk UI and returns early. It leaves the footer to
			// scSexyReikaReturn and skips the asset unload.
			case "263":
				StartCoroutine("scSexyReikaReturn");
				GC_GameManager.goTyperText.SetActive(false);
				GC_GameManager.goTalkCommon.SetActive(false);
				setFooterBtnParamOpt();
				GC_GameManager.goMask.SetActive(false);
				GC_GameManager.goHeaderOff.SetActive(false);
				strSkipNum = string.Empty;
				return;
			default:
				break;
		}
		// During a zoomed item view only strSkipNum is cleared; the talk UI is left as it is.
		if(GC_GameManager.bZmItemSelect){
			strSkipNum = string.Empty;
			return;
		}
		GC_GameManager.goTyperText.SetActive(false);
		GC_GameManager.goTalkCommon.SetActive(false);
		setFooterBtnParamOpt();
		// These skip ids leave the footer hidden, and this check must run before strSkipNum is
		// cleared. For example, "85" shows the footer, while "1" does not because scGoToNikaiEvent
		// hides it.
		if(strSkipNum != "1" && strSkipNum != "35" && strSkipNum != "120" && strSkipNum != "130" && strSkipNum != "172" && strSkipNum != "227")
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		GC_GameManager.goMask.SetActive(false);
		GC_GameManager.goHeaderOff.SetActive(false);
		strSkipNum = string.Empty;
		Resources.UnloadUnusedAssets();
	}

	IEnumerator scBg9Open()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		// The item is deselected at once so the door tap is not reused during the 2 s unlock.
		strItemNameForUse = string.Empty;
		AudioManager.instance._Play("unlock");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		listItem.Remove("item14");
		MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		// With bBg09tobira set, the next bg9tobira tap without item7 selected opens the door
		// through scTobiraOpen.
		bBg09tobira = true;
		ctrlTalk(227, true, true);
		strSkipNum = "227";
		GC_GameManager.bItemSelect = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	protected override void closeBgZoomOpt()
	{
		if(iNowBg == 12 && GC_GameManager.goFullBody.activeSelf){
			GC_GameManager.goFullBody.SetActive(false);
		}
		// When the dial zoom on Bg10 has been closed, the three counters return to 0; the
		// bDaiyaruOne, Two and Three flags keep their values.
		if(iNowBg == 10 && goZmBg == null){
			iDaiyaruCounterOne = 0;
			iDaiyaruCounterTwo = 0;
			iDaiyaruCounterThree = 0;
		}
	}

	public void setEventTap(string[] strArrArgs)
	{
		switch(strArrArgs[0]){
			case "tana":
				// strArrArgs[1] must be an integer string; int.Parse throws otherwise.
				StartCoroutine("scReikaRideTana", int.Parse(strArrArgs[1]));
				break;
			default:
				break;
		}
	}

	IEnumerator scReikaRideTana(int iTalkNum)
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("gasa1");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		MyMethod.setTweenPTag("ridereika");
		yield return new WaitForSeconds(0.5f);
		// The ride tween keeps running only for talk 130; other talks stop it after 0.5 s.
		if(iTalkNum != 130)
			MyMethod.stopTweenPTag("ridereika");
		strSkipNum = "130";
		ctrlTalk(iTalkNum, true, true);
		// Rebinds the still's button to the next talk id, so each tap advances one step. A tap
		// that passed 126 makes the next tap pass "127".
		MyMethod.setBm(ref goStillEvent, "setEventTap", MyDT.EnumBtnTarget.SceneManager, new string[] { "tana", (iTalkNum + 1).ToString() });
	}

	public void setDaiyaruNum(string[] strArrArgs)
	{
		AudioManager.instance._Play("number");
		switch(strArrArgs[0].ToString()){
			case "3":
				// Each tap moves a wheel up by one and wraps from 9 back to 0, so a tenth tap
				// returns to 0.
				iDaiyaruCounterThree += 1;
				if(iDaiyaruCounterThree == 10)
					iDaiyaruCounterThree = 0;
				goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterThree.ToString();
				bDaiyaruThree = true;
				break;
			case "2":
				iDaiyaruCounterTwo += 1;
				if(iDaiyaruCounterTwo == 10)
					iDaiyaruCounterTwo = 0;
				goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterTwo.ToString();
				bDaiyaruTwo = true;
				break;
			case "1":
				iDaiyaruCounterOne += 1;
				if(iDaiyaruCounterOne == 10)
					iDaiyaruCounterOne = 0;
				goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterOne.ToString();
				bDaiyaruOne = true;
				break;
			default:
				break;
		}
		// The combination is checked only once each wheel has been touched at least once since the
		// flags were set.
		if(!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
			return;
		// The lock opens when wheel one reads 4, wheel two reads 8 and wheel three reads 9. From
		// reset counters that takes 4, 8 and 9 taps on those wheels.
		if(iDaiyaruCounterOne == 4 && iDaiyaruCounterTwo == 8 && iDaiyaruCounterThree == 9)
			StartCoroutine("scDaiyaruLockOpen");
	}

	IEnumerator scDaiyaruLockOpen()
	{
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		// Destroying the zoom and clearing bZmBgSelect closes the dial view; setObjOpteBg10
		// reapplies the door change on later visits through bDaiyaruLockOpen.
		Destroy(goZmBg);
		goZmBg = null;
		GC_GameManager.bZmBgSelect = false;
		bDaiyaruLockOpen = true;
		ctrlTalk(31, true);
	}

	protected override void startYoyaku(string[] strArrArg)
	{
		// Yoyaku cannot start while a stand character is shown.
		if(bCharaStandBg)
			return;
		StartCoroutine("ScStartYoyaku");
	}

	IEnumerator ScStartYoyaku()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// goWaku is raised to depth 90 during the sequence and returned to 40 either on the repeat
		// path below or in scSexyReikaReturn.
		GC_GameManager.goWaku.GetComponent<UISprite>().depth = 90;
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		setBottomObj("Bg/yoyakuStg3", ref goZmBg);
		// After the first visit, which scSexyReikaReturn marks with bYoyakuTalk, the view opens
		// directly with its objects and close button and no talk.
		if(bYoyakuTalk){
			goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
			goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
			GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
			yield break;
		}else{
			yield return new WaitForSeconds(1f);
			ctrlTalk(263, true, true);
			strSkipNum = "263";
		}
	}

	IEnumerator scYoyakuReika()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
		goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		ctrlTalk(264, true, true);
	}

	IEnumerator scSexyReika()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("still/event_yoyaku3", ref goStillEvent);
		yield return new WaitForSeconds(1f);
		ctrlTalk(282, true, true);
	}

	IEnumerator scSexyReikaReturn()
	{
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		// Removes the zoom, the base background and the event still behind the fade, then lets
		// autoMoveView build view 10 again.
		Destroy(goZmBg);
		goZmBg = null;
		Destroy(goBg);
		goBg = null;
		Destroy(goStillEvent);
		goStillEvent = null;
		autoMoveView(new string[] { "10" });
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		bYoyakuTalk = true;
		StartCoroutine("scAdViewPanelYoyaku");
	}

	IEnumerator scStartOdokasiNamakubi()
	{
		GC_GameManager.goTikatika.SetActive(true);
		MyMethod.setTweenTag("tikatika");
		// The door tween is stopped 0.2 s in, then the mask shows and after 0.5 s the sound, talk
		// 1, namakubi removal and vibration follow.
		yield return new WaitForSeconds(0.2f);
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goOdokasiMask.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("kaiki");
		ctrlTalk(1, true);
		goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);
		startVibe(0.02f, 0.5f);
	}

	IEnumerator ScTyoukuireOpen()
	{
		AudioManager.instance._Play("gasa3");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		// Opens the compartment with tyoukukey hidden, the same state the kokuban case sets on
		// open, and blocks input for 0.5 s.
		goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
		tmpNull();
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	void chkSyuukaiItem()
	{
		string strTmp = PlayerPrefs.GetString("ItemGeted");
		// Reads the third character (index 2) of the ItemGeted pref; a "1" sets both ofuda flags.
		// Substring throws if the string is shorter than three characters.
		if(strTmp.Substring(2, 1) == "1"){
			bItem33Get = true;
			bScOfudaStart = true;
		}
	}
}
