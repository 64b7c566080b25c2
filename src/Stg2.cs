/*
 * Runs one stage of a point-and-click room puzzle built on StgBase: seven backgrounds form a ring
 * walked with the footer arrows, taps on scene objects arrive as string keys in setBgCollider, and
 * item use, item combining and talk endings are handled by further overrides. Progress is kept in
 * boolean fields that the setObjOpteBgN methods read whenever a background is laid out, so one
 * flag change alters what later screens show. Most timed effects are coroutines that turn on
 * goAllNotActive to block taps, run a tween or sound, then either restore input or open a talk
 * with ctrlTalk. A talk's id drives what comes next through setEndTalkOption and setNextTalkOpt,
 * and strSkipNum lets ctrlSkip apply a skipped talk's effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLib;

public class Stg2 : StgBase{

	int iOsiireTouchCouter;
	TweenPosition twpPhoneTalk;
	bool bFirstSNSFinished;
	GameObject goItemUseQuestion;
	/// <summary>
	/// Set by the first tap on bg01tobira or by skipping talk 33; it gates every standing-character
	/// condition in setObjOpteBg1, 3, 6 and 7.
	/// </summary>
	bool bBg01TobiraAkanaiTalk;
	/// <summary>
	/// Set only at the end of ScOpenSirinda; setBgCollider's senmendai case then rebuilds the zoom
	/// in its opened state.
	/// </summary>
	bool bScOpenSirinda;
	/// <summary>
	/// Set by scTobiraOpen when iNowBg is 4 (and the 05 flag when it is 5), so the next layout of
	/// that background removes objects tagged BgTobira.
	/// </summary>
	bool bScTobira04Open;
	bool bScTobira05Open;
	/// <summary>
	/// Set when item1 is used on tyoukuafureru; afterwards tapping it opens the inner panel instead
	/// of shaking it, and the kokuban zoom is drawn opened.
	/// </summary>
	bool bTyoukuOpen;
	/// <summary>
	/// Set by tapping book2; it is one of the five flags setObjOpteBg2 needs before charasyuugou
	/// appears.
	/// </summary>
	bool bBookLook;
	/// <summary>
	/// Holds the id of the last skippable talk as text; ctrlSkip reads it to set the matching flag,
	/// then clears it to string.Empty.
	/// </summary>
	string strSkipNum;

	//初期化処理
	protected override void AwakeStg(){

	}
	/// <summary>
	/// Order matters here: chkSyuukaiItem must run before setObjOpteBg1, because the Bg1 layout
	/// reads bItem31Get and bScOfudaStart, which it may set from saved data.
	/// </summary>
	protected override void StartStg(){
		//------------
		iNowBg = 1;
		// Marks Bg01 as seen; setObjOpteBg1 opens the real door only when all seven of these
		// seen-flags are true.
		bFirstShowPlaceBg01 = true;
		//-------------
		AudioManager.instance._SetData("bgm",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("sen",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("number",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa2",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa3",enumSoundType.SE,false,0.5f,false);

		chkSyuukaiItem();
		setCsvData();
		// The header stays hidden during the title card and is shown again at the end of
		// scShowTitle.
		GC_GameManager.goHeader.SetActive(false);
		setObjBaseBg1();
		setObjOpteBg1();
		// Waits 2 s, then shows "stagetitle01" for 6 s before the first talk starts.
		StartCoroutine(scShowTitle(6.0f,"01"));
		setFooterBtnParamOpt();
	}

	//背景の表示
	protected override void setObjBaseBg1(){
		setBottomObj("Bg/Bg01",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
	}
	protected override void setObjOpteBg1(){

		// Standing character "5" appears here only in the second step of the talk chain: the door
		// talk is done, the bReikaTalk flag is set and the other three talk flags are still false.
		if(bBg01TobiraAkanaiTalk && !bAnasakuTalk && bReikaTalk && !bTorimakiTalk && !bKirisimaTalk){
			setStandChara("5");
		}

		// Once all seven backgrounds have been seen, the door object is swapped in for its
		// door-less version and bFirstPlaceComp is set.
		if(bFirstShowPlaceBg01 && bFirstShowPlaceBg02 && bFirstShowPlaceBg03 && bFirstShowPlaceBg04 && bFirstShowPlaceBg05 && bFirstShowPlaceBg06 && bFirstShowPlaceBg07){
			goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
			goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
			bFirstPlaceComp = true;
		}

		// Three layouts of the ita/kagami/ofuda objects; the combination of !bScOfudaStart with
		// bItem31Get changes nothing. The middle branch matches the end state of scOfudaGet, so
		// returning to Bg1 redraws what that coroutine left.
		if(bScOfudaStart && bItem31Get){
			goBg.transform.FindChild("ita").gameObject.SetActive(false);
		}
		else if(bScOfudaStart && !bItem31Get){
			goBg.transform.FindChild("ita").gameObject.SetActive(false);
			goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		}else if(!bScOfudaStart && !bItem31Get){
			//鏡のままお札を貼り付けていない状態
			goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
		}

		tmpNull();
	}
	protected override void setObjBaseBg2(){
		setBottomObj("Bg/Bg02",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
	}
	protected override void setObjOpteBg2(){

		// Last step of the chain: charasyuugou shows only after all four character talks and the
		// book2 look; tapping it starts talk 166.
		if(bReikaTalk && bKirisimaTalk && bTorimakiTalk && bAnasakuTalk && bBookLook){
			goBg.transform.FindChild("charasyuugou").gameObject.SetActive(true);
		}
	}
	protected override void setObjBaseBg3(){
		setBottomObj("Bg/Bg03",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
	}
	protected override void setObjOpteBg3(){

		// First step of the chain: character "2" stands here once the door talk has happened and
		// no character has been talked to yet.
		if(bBg01TobiraAkanaiTalk && !bReikaTalk && !bKirisimaTalk && !bTorimakiTalk && !bAnasakuTalk){
			setStandChara("2");
		}

	}
	protected override void setObjBaseBg4(){
		setBottomObj("Bg/Bg04",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
	}
	protected override void setObjOpteBg4(){
		// Checked at layout time because the Bg04 objects are rebuilt on each visit; without this
		// the opened door would come back.
		if(bScTobira04Open){
			MyMethod.setDestroyTag("BgTobira");
		}

	}
	protected override void setObjBaseBg5(){
		setBottomObj("Bg/Bg05",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
	}
	protected override void setObjOpteBg5(){
		if(bScTobira05Open){
			MyMethod.setDestroyTag("BgTobira");
		}

	}
	protected override void setObjBaseBg6(){
		setBottomObj("Bg/Bg06",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
	}
	protected override void setObjOpteBg6(){

		// Third step: character "4" appears after the bAnasakuTalk and bReikaTalk flags are set
		// and before the other two.
		if(bBg01TobiraAkanaiTalk && bAnasakuTalk && bReikaTalk && !bTorimakiTalk && !bKirisimaTalk){
			setStandChara("4");
		}

	}

	protected override void setObjBaseBg7(){
		setBottomObj("Bg/Bg07",ref goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
	}
	protected override void setObjOpteBg7(){
		// Fourth step: character "3" appears once three talk flags are set and bTorimakiTalk is
		// still false.
		if(bBg01TobiraAkanaiTalk && bAnasakuTalk && bReikaTalk && !bTorimakiTalk && bKirisimaTalk){
			setStandChara("3");
		}

	}
	//矢印ボタンの表示、非表示
	protected override void setFooterBtnParamOpt(){
		// Wires the two footer arrows to moveView with the neighbouring background numbers on a
		// ring of 1 to 7. For example at iNowBg 1 left goes to "7" and right to "2"; at 7 right
		// wraps to "1". An iNowBg outside 1 to 7 leaves the buttons as they were.
		switch(iNowBg){
		case 1:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
			break;
		case 2:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
			break;
		case 3:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
			break;
		case 4:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
			break;
		case 5:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
			break;
		case 6:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
			break;
		case 7:
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
			MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
			break;
		}
	}
	//拡大したものをタップした際の処理
	protected override void setBgCollider(string[] strArrArg){
		// A standing-character picture left open would cover the zoom or talk about to appear, so
		// it is closed first. Cases that return skip chkSyuukaiKeyActive at the end; cases that
		// break reach it.
		if(GC_GameManager.goFullBody.activeSelf){
				GC_GameManager.goFullBody.SetActive(false);
		}
		switch(strArrArg[0]){
		case "kositu":
			setBgZm(strArrArg[0]);
			break;
		case "senmendai":
			setBgZm(strArrArg[0]);
			// After the cylinder has been opened, the zoom is redrawn in the opened sprite with
			// both water layers hidden. The key shows until bItem3Get is true, and from then the
			// cylinder's collider is off, so it no longer reacts.
			if(bScOpenSirinda){
				if(!bItem3Get){
					goZmBg.transform.FindChild("key").gameObject.SetActive(true);
				}else if(bItem3Get){
					goZmBg.transform.FindChild("key").gameObject.SetActive(false);
					goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<BoxCollider>().enabled = false;
				}
				goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
				goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
				goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
				return;
			}
			break;
		case "sirinda":
			// Only the first tap does anything; once bScOpenSirinda is true this case only breaks.
			if(!bScOpenSirinda){
				openSirinda();
			}
			break;
		case "tukue":
			setBgZm(strArrArg[0]);
			break;
		case "kokuban":
			setBgZm(strArrArg[0]);
			// Rebuilds the opened state: the tyoukuafureru sprite name is emptied, and the key
			// inside the open panel is hidden if item2 was already taken.
			if(bTyoukuOpen){
				goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
				if(bItem2Get){
					goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
				}
			}
			break;
		case "getabako":
			setBgZm(strArrArg[0]);
			break;
		case "bg01tobira":
			// The first tap plays talk one and sets the flag; every later tap plays the shorter
			// talk two and returns early.
			if(bBg01TobiraAkanaiTalk){
				StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
				return;
			}else{
				StartCoroutine("scTobiraAkanaiTalkOne",strArrArg[0]);
				bBg01TobiraAkanaiTalk = true;
			}
			break;
		case "bg01tobiraNasi":
			ctrlTalk(22,true,true);
			break;
		case "bg04tobira":
			// The selected item is checked before the unlock flag: item2 unlocks through
			// scBg4Open, item3 gives talk 19, an unlocked door slides open, and otherwise the
			// locked shake plays.
			if(strItemNameForUse == "item2"){
				StartCoroutine("scBg4Open");
				return;
			}else if(strItemNameForUse == "item3"){
				ctrlTalk(19,true,false);
				return;
			}else if(bBg04tobira){
				StartCoroutine("scTobiraOpen",strArrArg[0]);
				return;
			}else{
				StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
			}
			break;
		case "bg05tobira":
			// Same pattern as bg04tobira but item3 is the key here; no other item gets its own
			// reply.
			if(strItemNameForUse == "item3"){
				StartCoroutine("scBg5Open");
				return;
			}else if(bBg05tobira){
				StartCoroutine("scTobiraOpen",strArrArg[0]);
				return;
			}else{
				StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
			}
			break;
		case "tyoukuafureru":
			// Four states in order: an open panel is closed; using item1 consumes it, empties the
			// item box selection and sets bTyoukuOpen; once open, a tap reopens the panel;
			// otherwise the locked shake plays. Talk 149's ending leads to scTyoukuOpenWaitSound,
			// then talk 150, which empties this sprite.
			if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf){
				AudioManager.instance._Play("gasa3");
				goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
				return;
			}else if(strItemNameForUse == "item1"){
				ctrlTalk(149,true,true);
				listItem.Remove("item1");
				MyMethod.setDestroyTag("ItemIcon");
				setFirstItemBox();
				bTyoukuOpen = true;
				GC_GameManager.bItemSelect = false;
				strItemNameForUse = string.Empty;
				tmpNull();
				return;
			}else if(bTyoukuOpen){
				StartCoroutine("ScTyoukuireOpen");
				return;
			}else{
				StartCoroutine("scTyoukuAkanai");
			}
			break;
		case "hikidasi1":
			StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
			break;
		case "hikidasi2":
			AudioManager.instance._Play("open");
			// Tapping toggles the hikidasi2 child on and off, with the open sound each time.
			if(!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf){
				goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
			}else if(goBg.transform.FindChild("hikidasi2").gameObject){
				goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
			}
			break;
		case "book2":
			ctrlTalk(24,true,false);
			bBookLook = true;
			break;
		// Talk 166 is recorded in strSkipNum, so skipping it still sets bSyuugouTalk and goes to
		// the result through ctrlSkip.
		case "charasyuugou":
			goBg.transform.FindChild("charasyuugou").gameObject.SetActive(false);
			ctrlTalk(166,true,true);
			strSkipNum = "166";
			bSyuugouTalk = true;
			break;
		case "ofuda":
			// Needs bSyuukaiToolOn: the first use starts scOfudaGet and sets bScOfudaStart at
			// once, so further taps return without action; without the tool talk 32 plays.
			if(bSyuukaiToolOn && !bScOfudaStart){
				StartCoroutine("scOfudaGet");
				bScOfudaStart = true;
				return;
			}else if(bSyuukaiToolOn){
				return;
			}else{
				ctrlTalk(32,true,false);
			}
			break;
			//普通
		case "jyaguti":
			ctrlTalk(14,true,false);
			break;
		case "fusagi":
			ctrlTalk(10,true,false);
			break;
		case "ita":
			ctrlTalk(12,true,false);
			break;
		case "book1":
			ctrlTalk(13,true,false);
			break;
		case "benki":
			ctrlTalk(16,true,false);
			break;
		case "gomibako":
			//ゴミ箱ガチャあり
			if(setLotteryGimmik(5)){
				startKamadouma();
				return;
			}else{
				//ガチャ無し
				ctrlTalk(17,true,false);
			}

			break;
		case "kositufuda":
			ctrlTalk(22,true,false);
			break;
		case "rakugaki":
			ctrlTalk(33,true,false);
			break;
		case "tukue_futa":
			AudioManager.instance._Play("tukue");
			// Toggles the desk lid between the tenban1 and tenban2 sprites. seitotetyou1 is shown
			// or hidden with it only when PlayerPrefs has NormalEndClear equal to "1" and
			// ProfileKaihou starting with "0"; Substring(0,1) needs ProfileKaihou to hold at least
			// one character.
			if(goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1"){
				if(UnityEngine.PlayerPrefs.GetString("NormalEndClear") == "1" && UnityEngine.PlayerPrefs.GetString("ProfileKaihou").Substring(0,1) == "0"){
					goZmBg.transform.FindChild("seitotetyou1").gameObject.SetActive(true);
				}
				goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
			}else{
				if(UnityEngine.PlayerPrefs.GetString("NormalEndClear") == "1" && UnityEngine.PlayerPrefs.GetString("ProfileKaihou").Substring(0,1) == "0"){
					goZmBg.transform.FindChild("seitotetyou1").gameObject.SetActive(false);
				}
				goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
			}
			break;
		}

		chkSyuukaiKeyActive();

	}
	/// <summary>
	/// Blocks taps and hides the footer, slides the ofuda for 3 s, fades it for 1 s, then calls
	/// ctrlSyuukaiTool and replaces ofuda and ita with kagami, about 4 s in all before input
	/// returns.
	/// </summary>
	private IEnumerator scOfudaGet(){
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = true;
		AudioManager.instance._Play("kotodama");

		yield return new WaitForSeconds(3.0f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = false;

		ctrlSyuukaiTool();
		goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
		goBg.transform.FindChild("ita").gameObject.SetActive(false);
		goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	/// <summary>
	/// Opens the chalk-box panel; the key inside is visible only while bItem2Get is false. After
	/// 0.5 s talk 154 plays if the key is still there, otherwise input is simply unblocked.
	/// </summary>
	private IEnumerator ScTyoukuireOpen(){
		AudioManager.instance._Play("gasa3");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;


		if(!bItem2Get){
			goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(true);
			tmpNull();
		}else if(bItem2Get){
			goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
			tmpNull();
		}

		yield return new WaitForSeconds(0.5f);
		if(!bItem2Get){
			ctrlTalk(154,true,true);
		}else if(bItem2Get){
			GC_GameManager.goAllNotActive.SetActive(false);
		}


	}
	//ポップアップを表示しての出題終了後の処理
	protected override void closePopUpOpt(){
		// After a popup question closes the stage goes back to talk 1.
		ctrlTalk(1,true,true);
	}

	//アイテムをタップした際の処理----------------
	protected override void setItemTalkCommon(string strItemName){

		// Item descriptions are ignored while a zoomed item is selected, which keeps them from
		// overlapping.
		if(GC_GameManager.bZmItemSelect){
			return;
		}
		switch(strItemName){


		case "item1":
			ctrlTalk(145,false,true);
			break;
		case "item2":
			ctrlTalk(158,false,true);
			break;
		case "item3":
			ctrlTalk(133,false,true);
			break;
		case "item38":
			// The reply for item38 depends on whether every hidden item has been collected: talk
			// 29 if so, talk 28 if not.
			if(bKakusiItemAllComp){
				ctrlTalk(29,false,false);
			}
			else if(!bKakusiItemAllComp){
				ctrlTalk(28,false,false);
			}
			break;

		}

		// After any item talk the tap prompt is hidden and goZmItemBgBatu is shown.
		GC_GameManager.goTap.SetActive(false);
		GC_GameManager.goZmItemBgBatu.SetActive(true);
	}
	//アイテム組合せ
	protected override void setItemGousei(string[] strArrArgs){

		// strItemNameForGousei is the item picked first; with nothing picked there is nothing to
		// combine.
		if(strItemNameForGousei == null){
			return;
		}

		// The highlight sprite is found by number, e.g. "item4" gives "select4". Picking the same
		// item twice only clears goHeaderOff.
		GameObject.Find("select" + strItemNameForGousei.Replace("item","")).GetComponent<UISprite>().enabled = false;
		if(strItemNameForGousei.Replace("item","") == strArrArgs[0].ToString()){
			GC_GameManager.goHeaderOff.SetActive(false);
		}else{
			GC_GameManager.goHeaderOff.SetActive(false);
			switch("item" + strArrArgs[0].ToString()){
			// The only recipe: argument "1" with item4 picked plays talk 26, destroys item1's icon
			// and zoom clones, adds item3 to listItem and shows it as the selected zoom item.
			case "item1":
				if(strItemNameForGousei == "item4"){
					ctrlTalk(26,true,true);
					Destroy(GameObject.Find("item1icon(Clone)"));
					Destroy(GameObject.Find("ZmItem_item1(Clone)"));
					listItem.Add("item3");
					setItem("item3",0);
					GC_GameManager.bZmItemSelect = false;
					GC_ItemManager.setZmItem("item3");
				}
				break;
			}
		}
	}
	//アイテムを見つける
	protected override void setItemFind(string[] strArrArgs){
		// For argument "1" the zoom view is replaced by the item2 prefab, item1's icon is
		// destroyed, item3 and item2 are set with indexes 0 and 1, and listItem gets both while
		// losing item1.
		if(strArrArgs[0].ToString() == "1"){
			AudioManager.instance._Play("strap");
			Destroy(GC_ItemManager.goZmItem);
			GC_ItemManager.goZmItem = MyMethod.setInstantiate ("Game/ZmItem/ZmItem_item2");
			MyMethod.setParrent(ref GC_ItemManager.goZmItem,ref GC_GameManager.goBottomObj);
			Destroy(GameObject.Find("item1icon(Clone)"));
			setItem("item3",0);
			setItem("item2",1);
			listItem.Add("item3");
			listItem.Add("item2");
			listItem.Remove("item1");
			ctrlTalk(41,false,false);
		}
	}
	//アイテムを手に入れた後の処理
	protected override void setEndTalkOption(string[] strArrArg){
		// Dispatches on the id of the talk that just ended. Ids 149 and 150 finish the chalk-box
		// sequence, 174 starts the shadow scene and 186 ends the stage.
		switch(strArrArg[0].ToString()){
		case "1":
			AudioManager.instance._Play("jyousyou");
			StartCoroutine(scObakeReturn(goObake,2));
			break;
		case "3":
			AudioManager.instance._Play("jyousyou");
			setMiddleObj("Common/sinpakuUp", ref goSinpakuUp);
			StartCoroutine("scObakeReturnNonSelf");
			break;
		case "149":
			StartCoroutine("scTyoukuOpenWaitSound");
			break;
		case "150":
			goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			break;
		case "174":
			StartCoroutine("ScStartKage");
			goBg.transform.FindChild("kage").gameObject.SetActive(true);
			break;
		case "186":
			StartCoroutine("scGoToResult");
			break;
		}
	}
	/// <summary>
	/// Keeps input blocked for the 2 s sound before talk 150, so nothing can be tapped between the
	/// two talks.
	/// </summary>
	private IEnumerator scTyoukuOpenWaitSound(){
		GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("gasa2");
		yield return new WaitForSeconds(2.0f);
		ctrlTalk(150,true,true);
	}

	/// <summary>
	/// Blocks input, plays the sound and shows kage, then after 2 s starts talk 178.
	/// </summary>
	private IEnumerator ScStartKage(){
		GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("hitokage");
		goBg.transform.FindChild("kage").gameObject.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		ctrlTalk(178,true,true);
	}

	/// <summary>
	/// Blocks input and hides the footer, fades after 0.5 s and waits 2 s more. The clear count
	/// only grows: with iClearStgNum 1 and iChallengeStgNum 2 it saves 2, and with 3 already saved
	/// it stays 3. strLoadScene is set to Result before the Load scene is requested.
	/// </summary>
	private IEnumerator scGoToResult(){
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		GC_GameManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum){
			PPManager.instance.setPP("ClearStgNum",AppManager.instance.iChallengeStgNum);
		}
		upDateStringPrefs("StageCreared",0,6);
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");

	}

	//透明アイテム取得時のポップアップ表示-----------------------------------------------
	//アイテム取得時に動作する
	protected override void destroyZmItemOpt(){
		// Each control flag is reset as soon as its panel starts, so a panel appears once per
		// raised flag. The all-complete panel stays 8 s, the others 4 s.
		if(bKakusiItemGetCtrlFlg){
			if(!bKakusiItemAllComp){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel",4.0f));
				bKakusiItemGetCtrlFlg = false;
			}else if(bKakusiItemAllComp){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel",8.0f));
				bKakusiItemGetCtrlFlg = false;
			}
		}

		if(bProfileItemGetCtrlFlg){
			StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel1",4.0f));
			bProfileItemGetCtrlFlg = false;
		}
	}
	/// <summary>
	/// Input comes back after fInterVal, but the footer is restored only when no zoomed background
	/// is open.
	/// </summary>
	IEnumerator scKakusiItemGetPanel(string strPanelPath,float fInterVal){
		AudioManager.instance._Play("kaifuku");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		setMiddleObj(strPanelPath);
		yield return new WaitForSeconds(fInterVal);
		GC_GameManager.goAllNotActive.SetActive(false);
		if(!GC_GameManager.bZmBgSelect){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}

	}

	//問題出題前にタイトルを表示する
	protected override IEnumerator scShowTitle(float fInterval,string strStgTitleNum){
		// Builds the title sprite name from the number, e.g. "01" gives "stagetitle01". After
		// fInterval it unblocks input, shows the header and, when bkakinNoAd is true, swaps
		// goAdButton for goAdButton2, then starts the BGM and talk 1.
		yield return new WaitForSeconds(2.0f);
		AudioManager.instance._Play("subtitle");
		GC_GameManager.goStgTitle.SetActive(true);
		GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle" + strStgTitleNum;
		yield return new WaitForSeconds(fInterval);
		GC_GameManager.goStgTitle.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.goHeader.SetActive(true);
		if(AppManager.instance.bkakinNoAd){
			GC_GameManager.goAdButton.SetActive(false);
			GC_GameManager.goAdButton2.SetActive(true);
		}

		AudioManager.instance._Play("bgm");
		ctrlTalk(1,true,true);
	}
	//扉をタップする------------------------------------
	IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira){
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18,true,false);
	}
	/// <summary>
	/// Same shake, then talk 33; strSkipNum is set so a skip of talk 33 still sets
	/// bBg01TobiraAkanaiTalk.
	/// </summary>
	IEnumerator scTobiraAkanaiTalkOne(string strTargetTobira){
		AudioManager.instance._Play("akanai");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(33,true,true);
		strSkipNum = "33";
	}
	/// <summary>
	/// Shake only, used during talks 36 and 42 by setNextTalkOpt; it does not start a talk.
	/// </summary>
	IEnumerator scTobiraAkanaiNextTalk(){
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	IEnumerator scTobiraAkanai(string strTargetTobira){
		GC_GameManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
	}

	IEnumerator scTobiraOpen(string strTargetTobira){

		// The collider is turned off first, so the door cannot be tapped again while it slides.
		goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<BoxCollider>().enabled = false;

		AudioManager.instance._Play("hikido");
		GC_GameManager.goAllNotActive.SetActive(true);
		GC_GameManager.goHeaderOff.SetActive(true);
		// The shake tween is reused for the slide: 2 s, style Once so it does not repeat, to x
		// 436.63.
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().duration = 2.0f;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().to.x = 436.63f;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().style = UITweener.Style.Once;
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

		yield return new WaitForSeconds(2f);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		// After the slide inroom is shown, and the flag for the current background records that
		// this door is open.
		goBg.transform.FindChild("inroom").gameObject.SetActive(true);
		if(iNowBg == 4){
			bScTobira04Open = true;
		}else if(iNowBg == 5){
			bScTobira05Open = true;
		}

	}

	/// <summary>
	/// Shakes futa1 and nankinjyou together for 1 s, then talk 18.
	/// </summary>
	IEnumerator scFutaAkanai(){
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled = true;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled = false;
		goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(18,true,false);
		tmpNull();
	}

	/// <summary>
	/// Shakes futa5 for 1 s, then talk 27 instead of the generic talk 18.
	/// </summary>
	IEnumerator scFutaAkanaiFuda(){
		AudioManager.instance._Play("akanai");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(27,true,false);
		tmpNull();
	}

	/// <summary>
	/// Shakes the lid and box for 1 s with the number sound at start and end, then talk 141.
	/// </summary>
	IEnumerator scTyoukuAkanai(){

		AudioManager.instance._Play("number");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<TweenPosition>().enabled = true;
		goZmBg.transform.FindChild("tyoukuire").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance._Play("number");
		goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<TweenPosition>().enabled = false;
		goZmBg.transform.FindChild("tyoukuire").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(141,true,true);
		tmpNull();
	}
	//キャラをタップする-----------------------------------------------
	protected override void setCharaTap(string[] strCharaNum){
		// Each case sets the character's talk flag and copies the talk id into strSkipNum so
		// ctrlSkip can set the same flag. The flags move the chain: "2", then "5", then "4", then
		// "3" appear in turn.
		setStandChara();
		switch(strCharaNum[0]){
		case "2":
			bReikaTalk = true;
			ctrlTalk(65,true,true);
			strSkipNum = "65";
			break;
		case "3":
			bTorimakiTalk = true;
			ctrlTalk(99,true,true);
			strSkipNum = "99";
			break;
		case "4":
			bKirisimaTalk = true;
			ctrlTalk(92,true,true);
			strSkipNum = "92";
			break;
		case "5":
			bAnasakuTalk = true;
			ctrlTalk(117,true,true);
			strSkipNum = "117";
			break;
		}
		ctrlAdButtonShow(true);
	}

	private void openSirinda(){
		StartCoroutine("ScOpenSirinda");
	}

	/// <summary>
	/// The sprite swap and collider disable happen at the start, so the cylinder cannot restart the
	/// effect; the water layers fade over about 4 s before talk 129 and bScOpenSirinda.
	/// </summary>
	private IEnumerator ScOpenSirinda(){
		AudioManager.instance._Play("sen");
		GC_GameManager.goAllNotActive.SetActive(true);
		goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
		goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<BoxCollider>().enabled = false;
		goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(true);
		goZmBg.transform.FindChild("bgzoom_mizu1").GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goZmBg.transform.FindChild("bgzoom_mizu2").GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		ctrlTalk(129,true,true);
		bScOpenSirinda = true;
		tmpNull();
	}
	//机の扉をタップした時--------
	protected override void openFuta(string[] strArrArgs){
		// An empty spriteName marks a lid as open. For lid "2" the pen appears on opening only
		// while bItem1Get is false. Closing restores "bg01_zoom_getabako_futa" plus the number,
		// e.g. "3" gives "bg01_zoom_getabako_futa3". Lids "1" and "5" never open.
		switch(strArrArgs[0]){
		case "1":
			StartCoroutine("scFutaAkanai");
			break;
		case "2":
			AudioManager.instance._Play("tukue");
			if(goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty){
				goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				if(!bItem1Get){
					goZmBg.transform.FindChild("pen").gameObject.SetActive(true);
				}else if(bItem1Get){
					goZmBg.transform.FindChild("pen").gameObject.SetActive(false);
				}
			}else if(goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty){
				goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
				goZmBg.transform.FindChild("pen").gameObject.SetActive(false);
			}
			tmpNull();
			break;
		case "5":
			StartCoroutine("scFutaAkanaiFuda");
			break;
		default:
			AudioManager.instance._Play("tukue");
			if(goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty){
				goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			}else if(goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty){
				goZmBg.transform.FindChild("futa"+ strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
			}
			tmpNull();
			break;
		}
	}

	protected void setGoToRoom(){
		StartCoroutine("ScGoToRoom");
	}
	/// <summary>
	/// Plays a fade, and after 1.5 s removes the BgTobira objects and inroom and brings back the
	/// footer.
	/// </summary>
	private IEnumerator ScGoToRoom(){
		AudioManager.instance._Play("view");
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		yield return new WaitForSeconds(1.5f);
		MyMethod.setDestroyTag("BgTobira");
		goBg.transform.FindChild("inroom").gameObject.SetActive(false);
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		GC_GameManager.goHeaderOff.SetActive(false);
	}
	protected override void setNextTalkOpt(string[] strArrArgs){
		// Talks 36 and 42 both make the door shake while their text is shown.
		switch(strArrArgs[0]){
		case "36":
			StartCoroutine("scTobiraAkanaiNextTalk");
			break;
		case "42":
			StartCoroutine("scTobiraAkanaiNextTalk");
			break;
		}
	}

	//立ち絵イメージを表示する
	protected override void showStandChara(){
		// Shows the standing picture only outside a zoom, and re-runs the layout for the current
		// background only if that background's character has not yet been talked to, e.g. iNowBg 3
		// with bReikaTalk false re-runs setObjOpteBg3.
		if(bCharaStandBg && !GC_GameManager.bZmBgSelect){
			GC_GameManager.goFullBody.SetActive(true);
			if(iNowBg == 3 && !bReikaTalk){
				setObjOpteBg3();
			}else if(iNowBg == 1 && !bAnasakuTalk){
				setObjOpteBg1();
			}else if(iNowBg == 6 && !bKirisimaTalk){
				setObjOpteBg6();
			}else if(iNowBg == 7 && !bTorimakiTalk){
				setObjOpteBg7();
			}
		}
	}

	private void ctrlSkip(){
		AudioManager.instance._Play("cancel");
		// Applies the effect the skipped talk would have had on its flag; for "166" it also starts
		// scGoToResult, and the footer is left hidden so it stays off during the ending.
		switch(strSkipNum){
		case "33":
			bBg01TobiraAkanaiTalk = true;
			break;
		case "65":
			bReikaTalk= true;
			break;
		case "99":
			bTorimakiTalk= true;
			break;
		case "92":
			bKirisimaTalk= true;
			break;
		case "117":
			bAnasakuTalk= true;
			break;
		case "166":
			bSyuugouTalk = true;
			StartCoroutine("scGoToResult");
			break;
		}
		resetAllTalk();
		GC_GameManager.goTyperText.SetActive(false);
		GC_GameManager.goTalkCommon.SetActive(false);
		setFooterBtnParamOpt();
		if(strSkipNum != "166"){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}
		GC_GameManager.goMask.SetActive(false);
		GC_GameManager.goHeaderOff.SetActive(false);
		strSkipNum = string.Empty;
		// Closes all talk UI, restores the arrows, clears strSkipNum and unloads unused assets.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The unlock flag is set and the selected item cleared at once; after 2 s item2 is removed,
	/// the item box rebuilt and talk 162 starts.
	/// </summary>
	private IEnumerator scBg4Open(){
		GC_GameManager.goAllNotActive.SetActive(true);
		bBg04tobira = true;
		strItemNameForUse = string.Empty;
		AudioManager.instance._Play("unlock");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		listItem.Remove("item2");
		MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		ctrlTalk(162,true,true);
		GC_GameManager.bItemSelect = false;
	}

	/// <summary>
	/// Same as scBg4Open for the Bg05 door, with item3 removed and talk 137.
	/// </summary>
	private IEnumerator scBg5Open(){
		GC_GameManager.goAllNotActive.SetActive(true);
		bBg05tobira = true;
		strItemNameForUse = string.Empty;
		AudioManager.instance._Play("unlock");
		GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		listItem.Remove("item3");
		MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		ctrlTalk(137,true,true);
		GC_GameManager.bItemSelect = false;
	}

	private void chkSyuukaiItem(){
		//鏡から始まっているかをチェック
		//鏡から始まっている場合、お札を取った状態にして最初から鏡の状態にしておく
		string strItemGeted = UnityEngine.PlayerPrefs.GetString("ItemGeted");
		// The first character of ItemGeted is read as a saved flag; when it is "1" both flags are
		// set, so setObjOpteBg1 hides ita from the start. The stored string must hold at least one
		// character for Substring to succeed.
		if(strItemGeted.Substring(0,1) == "1"){
			bItem31Get = true;
			bScOfudaStart = true;
		}
	}
}
