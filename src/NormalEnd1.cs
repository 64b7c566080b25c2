/*
 * Drives the NormalEnd1 ending stage as a chain of timed scenes. StartStg registers the sounds,
 * builds background 14 and starts scShowTitle; after that, each scene coroutine shows stills or
 * background children, waits, then opens the next talk with ctrlTalk and records that talk's
 * number in strSkipNum. When a talk sequence ends, setEndTalkOption maps its closing number to the
 * next coroutine, and when the player skips, ctrlSkip maps strSkipNum to that same coroutine, so
 * the two tables must be kept in step. Between scenes, setBgCollider, setCharaTap, openFuta and
 * setDaiyaruNum react to taps, and setFooterBtnParamOpt wires the footer arrows by iNowBg. A timed
 * phase drains the goEXP gauge through startJikanseigenFunc until a tap on the bg01tobira door
 * lifts it, and PlayerPrefs values gate the true-end branch and the first-clear popups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLib;

/// <summary>
/// Overrides the per-background and per-talk hooks of StgBaseEnd. Fields such as goBg, goZmBg,
/// goStillEvent, iNowBg and the talk flags are not declared here, so they come from that base class
/// and are read and replaced by most methods below.
/// </summary>
public class NormalEnd1 : StgBaseEnd {

	/// <summary>
	/// Talk number that ctrlSkip looks up to find the scene that follows the talk now on screen.
	/// Scene coroutines set it right after calling ctrlTalk, and ctrlSkip clears it to empty when
	/// it finishes. Because it is serialized, an Inspector value only lasts until the first scene
	/// overwrites it.
	/// </summary>
	[SerializeField]private string strSkipNum;//スキップする時のナンバー
	/// <summary>
	/// Seconds between gauge ticks in startJikanseigenFunc. Each tick removes 0.002 of fillAmount,
	/// so a full gauge of 1.0 lasts about 500 ticks, roughly 35 seconds. It is set to 0 once the
	/// limit is lifted.
	/// </summary>
	private float fJikanSeigenTime = 0.07f;//時間を減らしていく時間
	/// <summary>
	/// Holds the current effect prefab (the kick animation, then the flash) so a later step can
	/// hide its children or destroy it.
	/// </summary>
	private GameObject goEffect;//エフェクト
	/// <summary>
	/// Set by cancelEnding. While bKirisimaTalk is still false, it makes setObjOpteBg10 show stand
	/// character 4 each time background 10 is rebuilt.
	/// </summary>
	private bool bEndingQuestion;//エンディング確認
	private bool bAnasakuDown;//穴佐くん落ちてくる
	/// <summary>
	/// Set when bg01tobira is tapped after both stand-character talks. startJikanseigenFunc stops
	/// draining on its next tick, and the flag also opens the item24 branch of that same door.
	/// </summary>
	private bool bJikanSeigenTimeKaijyo;//時間制限解放
	/// <summary>
	/// Makes the item24 door branch run once. After that, taps on the door fall through to the
	/// ordinary locked-door shake.
	/// </summary>
	private bool bItem24Use;
	/// <summary>
	/// True only when the saved item string read in StartStg matches exactly. It decides whether
	/// the end of talk 103 offers the true-end question or goes straight to talk 106.
	/// </summary>
	private bool bItemAllComp;
	
	
	protected override void AwakeStg(){
		
	}
	/* ---------------------------------------------------------------- *
	 	Startメソッド
	 * ---------------------------------------------------------------- */
	protected override void StartStg () {
		// Background 14 is set before setFooterBtnParamOpt runs below. That switch has no case 14,
		// so the footer arrows are left as they were.
		iNowBg = 14;
		// Stored through the type name on the ending manager, so the value sits on that class
		// rather than on this component.
		GC_EndingManager.strEndingName = "NormalEnd1";
		// Registers each named clip with its sound type and a volume value before any _Play or
		// _StopEffect call in this class refers to that name.
		AudioManager.instance._SetData("bgm",enumSoundType.BGM,false,1.0f,true);
		AudioManager.instance._SetData("gareki",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("kuzure",enumSoundType.SE,false,0.8f,true);
		AudioManager.instance._SetData("dassyutu",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa3",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa2",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa1",enumSoundType.SE,false,1.0f,false);
		AudioManager.instance._SetData("tobira",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("fumikomi",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("clash",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("door_close",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("sen",enumSoundType.SE,false,0.5f,false);
		
		AudioManager.instance._SetData("libor",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("hand",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("normal",enumSoundType.BGM,false,0.5f,false);
		AudioManager.instance._SetData("hyoui",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("truebg",enumSoundType.SE,false,0.5f,false);		
		AudioManager.instance._SetData("niku",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("sentou",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("badend",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("endbgm",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("kaiwabgm",enumSoundType.BGM,false,0.5f,true);
		// libor is the first track. scStartTansaku fades it out, and case 229 of setNextTalkOpt
		// stops it outright.
		AudioManager.instance._Play("libor");

		// Only the exact string of seven 1 characters counts. Any other saved value, or no saved
		// value, leaves bItemAllComp false, and the true-end question is never offered.
		if(PlayerPrefs.GetString("ItemGeted") == "1111111"){
			bItemAllComp = true;
		}

		// The talk data is registered before scShowTitle can open talk 1. setObjBaseBg14 then
		// creates goBg before the option and footer steps run.
		setCsvDataEnding ();//csvデータ登録

		GC_EndingManager.goHeader.SetActive (false);//ヘッダー消す
		GC_EndingManager.goFogs.SetActive(false);
		
		setObjBaseBg14 ();//背景１４登録（デッドボディ）
		setObjOpteBg14 ();//オプション背景登録

		setFooterBtnParamOpt ();//フッターボタンパラメータ登録

		//僕の考えた名もないストーリーのタイトル表示
		StartCoroutine (this.scShowTitle(4f,"07"));
	}



	/*------------------------ 
	 * オブジェクトベースBG1
	 ------------------------*/
	protected override void setObjBaseBg1(){
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg01",ref goBg);
		// Each setObjBaseBgN loads its background prefab into goBg and points the shared title
		// sprite at the matching spotNN name. The paired setObjOpteBgN then adjusts that prefab's
		// children for this ending.
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
		//----------ここまで
	}
	/*------------------------ 
	 * オブジェクトオプションBG1
	 ------------------------*/
	protected override void setObjOpteBg1(){
		// Shows the door variant and hides the doorless one, so the bg01tobira part that
		// setBgCollider handles is present on background 1.
		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
	}
	/*------------------------ 
	 * オブジェクトベースBG2
	 ------------------------*/
	protected override void setObjBaseBg2(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg02",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
		//----------ここまで
	}
	protected override void setObjOpteBg2(){
		// Puts background 2 in one fixed state: of these four children, only ita1 is visible.
		goBg.transform.FindChild ("fusagi").gameObject.SetActive(false);
		goBg.transform.FindChild ("ita1").gameObject.SetActive (true);
		goBg.transform.FindChild ("tonikai").gameObject.SetActive(false);
		goBg.transform.FindChild ("ita2").gameObject.SetActive(false);
	}
	/*------------------------ 
	 * オブジェクトベースBG3
	 ------------------------*/
	protected override void setObjBaseBg3(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg03",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
		//----------ここまで
	}
	protected override void setObjOpteBg3(){
		 
	}
	
	/*------------------------ 
	 * オブジェクトベースBG4
	 ------------------------*/
	protected override void setObjBaseBg4(){
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg04",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
		//----------ここまで
	}
	protected override void setObjOpteBg4(){
		
		// Calls setDestroyTag for the BgTobira tag, as backgrounds 5, 9 and 11 and ScGoToRoom also
		// do, then hides the notebook and key children.
		MyMethod.setDestroyTag ("BgTobira");
		goBg.transform.FindChild("book1").gameObject.SetActive(false);//鍵手帳
		goBg.transform.FindChild("key").gameObject.SetActive(false);//鍵
	}
	/*------------------------ 
	 * オブジェクトベースBG5
	 ------------------------*/
	protected override void setObjBaseBg5(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg05",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
		//----------ここまで
	}
	protected override void setObjOpteBg5(){
		MyMethod.setDestroyTag ("BgTobira");//扉を閉める
		goBg.transform.FindChild ("suitcase").gameObject.SetActive(false);
		//立ち絵で刑事が動いていないテキストを読んだ時だけ刑事立ち絵を出すように
		if (!bAnasakuTalk) {
			// This figure stays hidden once setCharaTap case 5 has set bAnasakuTalk, so rebuilding
			// background 5 does not bring it back.
			goBg.transform.FindChild ("anasakuhikkurikaeru").gameObject.SetActive(true);
		}
	}
		
	
	/*------------------------ 
	 * オブジェクトベースBG6
	 ------------------------*/
	protected override void setObjBaseBg6(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg06",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
		//----------ここまで
	}
	protected override void setObjOpteBg6(){
		
		// Leaves only the tobira child visible among these. scStartTansaku rebuilds background 6
		// through this base-and-option pair.
		goBg.transform.FindChild("ita1").gameObject.SetActive(false);
		goBg.transform.FindChild("ita2").gameObject.SetActive (false);
		goBg.transform.FindChild("itacol").gameObject.SetActive(false);
		goBg.transform.FindChild("kusari").gameObject.SetActive(false);
		goBg.transform.FindChild("tukaebou").gameObject.SetActive (false);
		goBg.transform.FindChild("tobira").gameObject.SetActive (true);
	}
	/*------------------------ 
	 * オブジェクトベースBG7
	 ------------------------*/
	protected override void setObjBaseBg7(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg07",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
		//----------ここまで
	}
	protected override void setObjOpteBg7(){
		//ナース立ち絵で「扉に釣擬きを見つけた」などのテキストを読んでいたら
		if (!bTorimakiTalk) {
			// Same rule as background 5: torimaki shows only until setCharaTap case 3 sets
			// bTorimakiTalk.
			goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
		}
	}

	
	/*------------------------ 
	 * オブジェクトベースBG8
	 ------------------------*/
	protected override void setObjBaseBg8(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg08",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";
		//----------ここまで
	}
	protected override void setObjOpteBg8(){
		
		// Both children are forced visible whatever the story flags say.
		goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
		goBg.transform.FindChild("gareki2").gameObject.SetActive(true);//開かれるはずのフタがかかれている
	}
	
	/*------------------------ 
	 * オブジェクトベースBG9
	 ------------------------*/
	protected override void setObjBaseBg9(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg09",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";
		//----------ここまで
	}
	protected override void setObjOpteBg9(){
		
		MyMethod.setDestroyTag ("BgTobira");//扉を閉める
	}
	/*------------------------ 
	 * オブジェクトベースBG10
	 ------------------------*/
	protected override void setObjBaseBg10(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg10",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";
		//----------ここまで
	}
	protected override void setObjOpteBg10(){
		
		// Once scDaiyaruLockOpen has set bDaiyaruLockOpen, dooropen replaces daiyarucol, so a
		// rebuilt background 10 keeps the unlocked door.
		if (bDaiyaruLockOpen) {
			goBg.transform.FindChild("dooropen").gameObject.SetActive (true);
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive (false);
		}
		// Stand character 4 appears only after cancelEnding, and only until bKirisimaTalk is set.
		if (bEndingQuestion && !bKirisimaTalk) {
			setStandChara("4");
		}
	}
	/*------------------------ 
	 * オブジェクトベースBG11
	 ------------------------*/
	protected override void setObjBaseBg11(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg11",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";
		//----------ここまで
	}
	protected override void setObjOpteBg11(){
		
		MyMethod.setDestroyTag ("BgTobira");//扉を閉める
		// Hides the lock and dial children and shows ofuda, so taps on background 11 can only
		// reach the ofuda talk.
		goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
	}
	/*------------------------ 
	 * オブジェクトベースBG12
	 ------------------------*/
	protected override void setObjBaseBg12(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg12",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";
		//----------ここまで
	}
	protected override void setObjOpteBg12(){
		
	}
	
	/*------------------------ 
	 * オブジェクトベースBG13
	 ------------------------*/
	protected override void setObjBaseBg13(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg13",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";
		//----------ここまで
	}
	protected override void setObjOpteBg13(){
		
		//抽選ギミック５の時の
		if(setLotteryGimmik(5)){
			goBg.transform.FindChild("kamadouma").gameObject.SetActive (true);//かまどうま
			return;
		}
	}
	/*------------------------ 
	 * オブジェクトベースBG14
	 ------------------------*/
	protected override void setObjBaseBg14(){
		
		//---------常時使うオブジェクトをセットする
		setBottomObj ("Bg/Bg14",ref goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot14";
		//----------ここまで
	}
	protected override void setObjOpteBg14(){

	}
	
	/*------------------------ 
	 * オブジェクトベースBG18 
	 ------------------------*/
	protected override void setObjBaseBg18(){
		// Unlike backgrounds 1 to 14, this one leaves the title sprite untouched.
		setBottomObj ("Bg/Bg18",ref goBg);
		
	}
	protected override void setObjOpteBg18(){
	
	}
	/*------------------------ 
	 * オブジェクトベースBG21 
	 ------------------------*/
	protected override void setObjBaseBg21(){
		// Background 21 is also built directly by scTinatuSay and by setNextTalkOpt case 24, which
		// then look up its tobira child.
		setBottomObj ("Bg/Bg21",ref goBg);
	}
	protected override void setObjOpteBg21(){
		
		
	}

	/* ---------------------------------------------------------------- *
		フッターボタンのパラメータを設定する（今見えているシーンによって色々変わる）
	 * ---------------------------------------------------------------- */
	protected override void setFooterBtnParamOpt(){
		
		// Two separate rings: backgrounds 1 to 7, and 8 to 13. Left goes to the previous number
		// and right to the next, wrapping at both ends; for example, on 8 the left button sends
		// "13". Any other iNowBg, such as the 14 set in StartStg, matches no case and leaves both
		// buttons unchanged.
		switch(iNowBg){
			case 1:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
				break;
			case 2:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
				break;
			case 3:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"2"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
				break;
			case 4:	
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"3"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
				break;
			case 5:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"4"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
				break;
			case 6:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"5"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"7"},false);
				break;
			case 7:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"6"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"1"},false);
				break;
			case 8:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"13"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"9"},false);
				break;
			case 9:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"8"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"10"},false);
				break;
			case 10:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"9"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"11"},false);
				break;
			case 11:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"10"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"12"},false);
				break;
			case 12:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"11"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"13"},false);
				break;
			case 13:
				//----------バックボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goLeft,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"12"},false);
				//----------次へボタン-----------
				MyMethod.setBm (ref GC_EndingManager.C_FooterBtn.goRight,"moveView",MyDT.EnumBtnTarget.SceneManager,new string[]{"8"},false);
				break;
		}//switch
	}

	/* ---------------------------------------------------------------- *
	 	当たり判定が反応した時の処理
	 * ---------------------------------------------------------------- */
	protected override void setBgCollider(string[] strArrArg){
		
		//一階出現イベント中は以下の処理を実行しない
		if(bOdokasiEvent){
			return;
		}
		
		//立ち絵クリックじゃなかったら子の処理は実行させない
		if (GC_EndingManager.goFullBody.activeSelf && iNowBg != 10 && bCharaStandBg) {
			GC_EndingManager.goFullBody.SetActive(false);
		}

		
		// strArrArg[0] is the key of the tapped part. Keys with no case below do nothing.
		switch(strArrArg[0]){
			
			//店の金属扉
			case "bg06tobira"://トグロをまく刑事
				// Opens the same talk as the public setBg6Tobira.
				ctrlTalk(136,true,true);
				break;

			//窓
			case "mado":
				ctrlTalk(54,true,false);
				break;
				
			case "bg01tobira":
				
				//使うアイテム２４が選択されていて、静止画１へ実行しているか確認
				if(strItemNameForUse == "item24" && !bItem24Use && bJikanSeigenTimeKaijyo){
					AudioManager.instance._Play("gasa2");
					listItem.Remove("Item24");
					MyMethod.setDestroyTag ("ItemIcon");
					setFirstItemBox();
					ctrlTalk(148,true,true);
					strSkipNum = "148";
					bItem24Use = true;
					return;
				}
				
				//鍵を手に入れて、静止画１へ実行しているか確認
				if(bAnasakuTalk && bTorimakiTalk && !bJikanSeigenTimeKaijyo){
					
					//時間制限解除をする
					bJikanSeigenTimeKaijyo = true;
					
					//ゲージ消す
					GC_EndingManager.goEXPTika.SetActive(false);
					
					AudioManager.instance._StopEffect ("dassyutu",1.0f);
					AudioManager.instance._PlayVolume("dassyutu",0.0f,0.1f,0.1f,false);
					
					//穴佐くん登場
					ctrlTalk(142,true,true);
					strSkipNum = "142";
					return;
				}
					
				
				//上記以外
				StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
				break;
			

				

			//ゴミ箱
			case "getabako":
				// setBgZm runs before the FindChild calls, which read the zoom view through
				// goZmBg.
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);//金網
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);//お札
				
				break;
				
			//個室
			case "kositu":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
				break;

			//専門台
			case "senmendai":
				setBgZm(strArrArg[0]);
				//修理テキストを読んでいたらセンを変更
				goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
				goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);//水溜り01
				goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);//水溜り02
				goZmBg.transform.FindChild("key").gameObject.SetActive(false);//鍵
				break;
				
			//机
			case "tukue":
				setBgZm(strArrArg[0]);
				break;
				
			//１階机
			case "tukue203":
				setBgZm(strArrArg[0]);
				
				break;
			//黒板
			case "kokuban":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = "";
				goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
				// goTmp2 is a scratch reference into the open chalk box, used only to reach and
				// hide its key child.
				goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
				goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive (false);//鍵
				break;
	
			//あふれる
			case "tyoukuafureru":
				// Acts as a toggle. An open chalk box closes at once with a sound, and a closed
				// one opens through ScTyoukuireOpen.
				if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf){
					AudioManager.instance._Play("gasa3");
					goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
					return;
				}
				StartCoroutine("ScTyoukuireOpen");
				break;
				
			//引き出し１
			case "hikidasi1":
				goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
				AudioManager.instance._Play("open");
				
				// Toggles the drawer sprite between bg04_hikidashi1 and bg04_hikidashi1_2 by
				// comparing the current name.
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2"){
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
				}else{
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
				}
				break;
				
			//引き出し２
			case "hikidasi2":
				AudioManager.instance._Play("open");
				
				// Opening the second drawer also calls setDestroyTag for the Item tag; closing it
				// only hides the drawer.
				if(!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf){
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
					MyMethod.setDestroyTag ("Item");//アイテムを消す
				}else if(goBg.transform.FindChild("hikidasi2").gameObject){
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
				}
				
				break;
			case "book2":
				if(goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2"){
					return;
				}
				break;
				
			//ポスター２
			case "ofuda":
				ctrlTalk(71,true,false);
				break;
				
			//ポスター１
			case "jyaguti":
				ctrlTalk(14,true,false);
				break;
				
			//フウサギ
			case "fusagi":
				ctrlTalk(10,true,false);
				break;
				
			//ノート
			case "book1":
				ctrlTalk(13,true,false);
				break;

			//ベンキ
			case "benki":
				ctrlTalk(16,true,false);
				break;

			//ゴミ箱
			case "gomibako":
				//抽選ギミック５の時の
				if(setLotteryGimmik(5)) {
					startKamadouma();
					return;
				}
				ctrlTalk(17,true,false);
				break;

			//ラクガキ
			case "rakugaki":
				ctrlTalk(33,true,false);
				break;
				
			// 机の蓋
			case "tukue_futa":
				AudioManager.instance._Play("tukue");

				// Flips the lid on each tap. Only tenban1 becomes tenban2; any other current name
				// is treated as tenban2 and becomes tenban1.
				if(goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1"){
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
				}else{
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
				}
				break;
				
				
			//穴佐くんが手びかえる扉
			case "anasakuhikkurikaeru":
				// Passes "5" so that setCharaTap runs its case 5.
				setCharaTap(new string[1]{"5"});//穴佐くん立ち絵を手前に表示させる
				break;
		}
	}
	
	/* ---------------------------------------------------------------- *
	 	シーンを切り替える事により、プレハブを呼び出しテキストを表示する
	 * ---------------------------------------------------------------- */
	private IEnumerator scTodanaOpen(){
		
		AudioManager.instance._Play("open");

		// goAllNotActive stays on for the whole slide and is turned off in both exits below.
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		
		//工藤と仲良しの抽選ギミック５の時の
		if(setLotteryGimmik(5)) {
			goZmBg.transform.FindChild("namakubi").gameObject.SetActive (true);//生首
		}

		// The cupboard tween is set up again on every call: it slides to x -529.27 over 2 seconds
		// and plays once.
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2.0f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once; 
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
	
		//フッターボタンを非表示の処理
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		// When namakubi is showing, the fright starts 1.5 seconds in, before the 2-second slide
		// has finished; scStartOdokasiNamakubi stops the tween itself 0.2 seconds later.
		if(goZmBg.transform.FindChild("namakubi").gameObject.activeSelf){
			
			yield return new WaitForSeconds(1.5f);

			//生首見つけた時のテキスト出す処理
			StartCoroutine("scStartOdokasiNamakubi");
			
			//当たり判定を無くす
			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
			
			GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示終わり
			
			yield break;
		}
		
		yield return new WaitForSeconds(2.0f);
		
		// Normal path: after the full 2 seconds the tween stops and the collider is disabled. Both
		// exits disable that collider, so the cupboard opens only once.
		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
		
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示終わり
		
		//当たり判定を無くす
		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;

	}
	
	//アイテムを選択した時の処理
	protected override void setItemTalkCommon(string strItemName){
		
		//アイテム使用状態だったらこの処理を行わない
		if(GC_EndingManager.bZmItemSelect){
			return;
		}
		
		//アイテムセリフ出力
		switch(strItemName){
			//注射器
			case "item24":
				ctrlTalk(202,false,true);
				break;
		}
		
		// Runs for any item name, including one with no case above.
		GC_EndingManager.goTap.SetActive(false);
		GC_EndingManager.goZmItemBgBatu.SetActive(true);
	}

	/* ---------------------------------------------------------------- *
	 * シーンを切り替える事により、プレハブを呼び出しテキストを表示する
	 * ---------------------------------------------------------------- */
	//トークオプション
	protected override void setEndTalkOption(string[] strArrArg){
		// strArrArg[0] is the number at which a talk sequence ends, and each case starts the scene
		// that follows it. ctrlSkip maps the number that sequence began with to the same scene;
		// for example, the sequence that begins at talk 3 ends here at 102 and is skipped as "3"
		// there, and both start scHandSyutugen.
		switch(strArrArg[0].ToString()){
			case "2":
				//フッターボタンを非表示の処理
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				//死体を設置
				StartCoroutine("scDeadBodyPukaPuka");
				break;
			case "102":
				//手を出現させる
				StartCoroutine("scHandSyutugen");
				break;
			case "104":
			//真実選択肢を表示
				//フッターボタンを非表示の処理
				
				if(bItemAllComp){
					GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
					setBottomObj("Common/trueEndQuestion",ref goStillEvent);
				}else{
					ctrlTalk(106,true,true);
					strSkipNum = "106";
					break;

				}
				break;
			case "108":
				//スーツケースを投げ捨てる
				StartCoroutine("scSuitCaseThrow");
				break;
			case "119":
				//ナースの独り言
				StartCoroutine("scTinatuSay");
				break;
			case "123":
				//工事現場にて
				StartCoroutine("scInKousya");
				break;
			case "133":
				//背後に人の気配
				StartCoroutine("scStartTansaku");
				break;
			case "135":
				//穴佐くん救出後
				
				//拡上流れてるデバックセリフストップ
				AudioManager.instance._StopEffect("bgm",1.0f);
				//時間制限ゲージの表示
				GC_EndingManager.goHeader.SetActive(true);
				//時間制限解放ポップアップ表示どうぞトグロ見る直前（静止画１）へ向かってください。
				//制限時間が来たら
				listItem.Add("Item24");
				setFirstItemBox();
				GC_EndingManager.goAdButton.SetActive(false);//広告ボタン離す
				StartCoroutine("scJikanSeigenStart");
				
				break;
			case "148":
				//変だ（扉バーン）
				StartCoroutine("scTobiraAkanaiTalkThree");
				break;
			case "168":
				//扉ドーン
				StartCoroutine("scTetuzankou");
				break;
			case "179":
				//扉パカー
				StartCoroutine("scTobiraOpen");
				break;
			case "182":
				//脱出
				StartCoroutine("scDassyutu");
				break;
			case "197":
				//鍵を受け取る→エンディング1
				StartCoroutine("scEnding");
				break;
			case "215":
				//表彰
				StartCoroutine("scHyoui");
				break;
			case "222":
				//死体変更
				StartCoroutine("scSitaiHenkou");
				break;
			case "258":
				//階段
				StartCoroutine("scKaidan");
				break;
			case "273":
				//抱擁前
				StartCoroutine("scBeforeDakiai");
				break;
			case "275":
				//抱擁
				StartCoroutine("scDakiai");
				break;	
			case "288":
				//抱擁
				StartCoroutine("scEventEnding");
				break;								
			case "318":
				//手をつなぐ
				StartCoroutine("scHandTunagu");
				break;	
			case "322":
				//EventStill
				StartCoroutine("scEndingStill");
				break;
		}
	}
	//EventStill
	private IEnumerator scEndingStill(){
		// Clears the three objects of the closing sequence before showing event_ed3.
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		Destroy(goStillEvent);goStillEvent = null;
		Destroy(goFadeInOut);goFadeInOut = null;
		Destroy(goEventBuck);goEventBuck = null;
		setBottomObj("still/event_ed3",ref goStillEvent);
		
		yield return new WaitForSeconds(5.0f);

		setBottomObj("Common/TrueEndLogo",ref goStill);
		
		yield return new WaitForSeconds(4.0f);
		
		// The logo's collider is enabled only here, 9 seconds after the start, so it cannot be
		// tapped while the still and logo come in.
		goStill.GetComponent<BoxCollider>().enabled = true;
		
	}
	//手をつなぐ
	private IEnumerator scHandTunagu(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/FadeOutWhite",ref goFadeInOut);
		// A 6-second white fade drawn at depth 40. Talk 319 waits 8 seconds, so the fade has
		// finished before the talk opens.
		goFadeInOut.GetComponent<TweenAlpha>().duration = 6.0f;
		goFadeInOut.GetComponent<UISprite>().depth = 40;
		yield return new WaitForSeconds(8.0f);
		ctrlTalk(319,true,true);
		strSkipNum = "319";
	}
	//抱擁
	private IEnumerator scEventEnding(){
		AudioManager.instance._StopEffect("endbgm",8f);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/FadeOutWhite",ref goFadeInOut);
		//遺体を残したいから少し後ろへ
		goFadeInOut.GetComponent<UISprite>().depth = 38;
		// After 12 seconds the fade and the dakiai still are destroyed and event_ed1 replaces
		// them; talk 289 follows 2 seconds later.
		yield return new WaitForSeconds(12.0f);
		Destroy(goStillEvent);goStillEvent = null;
		Destroy(goFadeInOut);goFadeInOut = null;
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._Play("truebg");
		setBottomObj("still/event_ed1",ref goStillEvent);
		
		yield return new WaitForSeconds(2.0f);
		
		ctrlTalk(289,true,true);
		strSkipNum = "289";
	}
	//抱擁
	private IEnumerator scDakiai(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		// The still loads only after 2 seconds, and the white fade left by scBeforeDakiai is
		// destroyed only after talk 276 opens, so the screen stays covered until the still is
		// ready.
		yield return new WaitForSeconds(2.0f);
		setBottomObj("still/event_dakiai",ref goStillEvent);

		ctrlTalk(276,true,true);
		strSkipNum = "276";
		Destroy(goFadeInOut);goFadeInOut = null;
	}

	//抱擁前	
	private IEnumerator scBeforeDakiai(){
		AudioManager.instance._Play("tobira");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/FadeOutWhite",ref goFadeInOut);
		// Background and still are destroyed behind the white fade 8 seconds in, leaving only the
		// fade for the 2 seconds before talk 275.
		yield return new WaitForSeconds(8.0f);
		Destroy(goStillEvent);goStillEvent = null;
		Destroy(goBg);goBg = null;
		yield return new WaitForSeconds(2.0f);
		ctrlTalk(275,true,true);
		strSkipNum = "275";
	}

	
	//階段
	private IEnumerator scKaidan(){
		// Switches the music from badend to endbgm and replaces both background and still with
		// event_kaidan, its reika child hidden. setNextTalkOpt case 266 later reveals
		// event_kaidan2 on this same still.
		AudioManager.instance._StopEffect("badend",1f);
		AudioManager.instance._Play("endbgm");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		Destroy(goStillEvent);goStillEvent = null;
		Destroy(goBg);goBg = null;
		setBottomObj("still/event_kaidan",ref goStillEvent);
		goStillEvent.transform.FindChild ("event_kaidan_reika").gameObject.SetActive(false);
		
		yield return new WaitForSeconds(2.0f);
		
		ctrlTalk(259,true,true);
		strSkipNum = "259";
	}
	
	//死体変更
	private IEnumerator scSitaiHenkou(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		Destroy(goStillEvent);goStillEvent = null;
		yield return new WaitForSeconds(1.0f);
		// goBg must still hold background 14 here. This is the same sprite swap that
		// setNextTalkOpt case 116 makes.
		goBg.transform.FindChild ("sitai").gameObject.GetComponent<UISprite>().spriteName = "bg14_shitaihikikomare";
		yield return new WaitForSeconds(1.0f);
		ctrlTalk(224,true,true);
		strSkipNum = "224";		
	}
	//表彰
	private IEnumerator scHyoui(){
		// Timeline from the start: black fade at 0.3 s; at 0.45 s the hands are hidden and the
		// suitcase still loads; its black fade at 0.85 s; the hand still is destroyed at 1.85 s;
		// the suitcase still is destroyed and event_EdHyoui shows at 1.95 s; ayaka appears at 4.45
		// s; hyoui is hidden at 6.45 s; talk 216 opens at 7.95 s.
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		startVibe(0.02f,0.5f);
		setBottomObj("still/event_EdHandKakudai",ref goStillEvent);
		
		yield return new WaitForSeconds(0.3f);
		//フェードインアウト
		goStillEvent.transform.FindChild ("blackFade").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		goStillEvent.transform.FindChild ("te1").gameObject.SetActive(false);
		goStillEvent.transform.FindChild ("te2").gameObject.SetActive(false);
		goStillEvent.transform.FindChild ("te3").gameObject.SetActive(false);
		//フェードイン
		goStillEvent.transform.FindChild ("blackFade").gameObject.SetActive(false);
		
		//スーツケースのスチルに変更
		setBottomObj("still/event_EdSuitCaseOpen",ref goStill);
		AudioManager.instance._Play("unlock");
		//フェードイン
		yield return new WaitForSeconds(0.4f);
		goStill.transform.FindChild ("blackFade").gameObject.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		Destroy(goStillEvent);goStillEvent = null;
		goStill.transform.FindChild ("whiteFade").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		Destroy(goStill);goStill = null;
		AudioManager.instance._Play("niku");
		setBottomObj("still/event_EdHyoui",ref goStillEvent);
		//フェードイン
		goStillEvent.transform.FindChild ("whiteFlash").gameObject.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		goStillEvent.transform.FindChild ("ayaka").gameObject.SetActive(true);
		AudioManager.instance._Play("hyoui");
		yield return new WaitForSeconds(2.0f);
		goStillEvent.transform.FindChild ("hyoui").gameObject.SetActive(false);
		yield return new WaitForSeconds(1.5f);
		ctrlTalk(216,true,true);
		strSkipNum = "216";		
	}
	
	//エンディング（タイトル華に戻る）
	private IEnumerator scEnding(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		// The end logo goes into goPopUpObj with its collider left off for now.
		setBottomObj("Common/EndLogoNormal1",ref goPopUpObj);
		
		yield return new WaitForSeconds(4.0f);
		//クリア
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		//もかちゃん初クリアポップアップ
		if(PlayerPrefs.GetString("NormalEndClear") != "1"){
			PlayerPrefs.SetString("NormalEndClear","1");
			setBottomObj("Common/jyubakunokagi",ref goJyubakunoKagi);
			yield break;
		}
		goPopUpObj.GetComponent<BoxCollider>().enabled = true;
	}

	//予約逐禁
	private IEnumerator scYoyakuOdokasi(){
		// Shows the hole and stairs children of the zoom view, with the footer hidden, one second
		// before talk 59.
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		goZmBg.transform.FindChild ("nozokuana").gameObject.SetActive (true);//入り口穴
		goZmBg.transform.FindChild ("kaidanbg").gameObject.SetActive (true);//階段奥

		yield return new WaitForSeconds(1.0f);
		ctrlTalk (59,true,true);
	}
	//手出現
	private IEnumerator scHandSyutugen(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		// Background 14 is destroyed and rebuilt so that sitai starts from the prefab state. Its
		// sprite animation is stopped before the hand appears 1 second later, and setNextTalkOpt
		// case 121 builds the same picture instantly.
		Destroy(goBg);goBg = null;
		setObjBaseBg14 ();
		goBg.transform.FindChild ("sitai").gameObject.SetActive(true);
		goBg.transform.FindChild ("sitai").gameObject.GetComponent<UISpriteAnimation>().enabled = false;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild ("hand").gameObject.SetActive(true);
		AudioManager.instance._Play("hand");
		yield return new WaitForSeconds(0.5f);
		ctrlTalk(103,true,true);
		strSkipNum = "103";		
	}
	//脱出
	private IEnumerator scDassyutu(){
		// Timeline: door sound and white fade at 0; door child hidden and reika still at 2.5 s;
		// background 15 replaces everything at 3.5 s; music and talk 183 at 9 s.
		startVibePingPong(0f,0f);
		AudioManager.instance._ALLSoundStop();
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		AudioManager.instance._Play("tobira");
		setBottomObj("Common/WhiteFadeInOutEnding");
		
		yield return new WaitForSeconds(2.5f);
		
		goBg.transform.FindChild ("bg01tobira").gameObject.SetActive(false);
		
		setBottomObj("Common/reika",ref goStill);
		
		yield return new WaitForSeconds(1.0f);
		
		GC_EndingManager.goHeader.SetActive (false);//ヘッダー消す
		Destroy(goStill);goStill = null;
		Destroy(goBg);goBg = null;
		setBottomObj("Bg/Bg15",ref goBg);
		
		yield return new WaitForSeconds(5.5f);
		AudioManager.instance._Play("normal");
		//もかちゃん：あ……脱出できた……
		ctrlTalk(183,true,true);
		strSkipNum = "183";		
	}
	//扉パカー
	private IEnumerator scTobiraOpen(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("clash");
		// The flash lasts 2 seconds. After it, the closed door is swapped for the Endingdooropen
		// child before talk 181.
		setBottomObj("Common/Flash",ref goEffect);
		yield return new WaitForSeconds(2.0f);
		Destroy(goEffect);goEffect = null;
		goBg.transform.FindChild ("bg01tobira").gameObject.SetActive(false);
		//扉解放背景
		goBg.transform.FindChild ("Endingdooropen").gameObject.SetActive(true);
		
		ctrlTalk(181,true,true);
		strSkipNum = "181";
	}

	/* ---------------------------------------------------------------- *
	 	時間制限スタート(静止画１に行くまでのお話ここから静止画１へ行く直前の画像
	 * ---------------------------------------------------------------- */
	private IEnumerator scJikanSeigenStart(){
		GC_EndingManager.goAllNotActive.SetActive(true);
		
		//列車の時は使っているのは廊下なのでその背景を見せ時間経過する
		iNowBg = 6;
		// With iNowBg 6, the footer arrows target backgrounds 5 and 7.
		setFooterBtnParamOpt ();
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._Play ("kuzure");
		// Shakes the screen while kuzure plays. Seven seconds later the footer returns and the
		// drain starts.
		startVibePingPong (0.002f,60f);
		
		yield return new WaitForSeconds (7f);
		AudioManager.instance._Play ("dassyutu");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		GC_EndingManager.goAllNotActive.SetActive(false);
		// Starts the gauge drain; it keeps rescheduling itself every fJikanSeigenTime seconds
		// until the game ends or the limit is lifted.
		startJikanseigenFunc();
		
	}
	/* ---------------------------------------------------------------- *
	 	探索開始（背後に人の気配）
	 * ---------------------------------------------------------------- */
	private IEnumerator scStartTansaku(){
		// Background 6 is rebuilt here through the base and option hooks directly, without
		// changing iNowBg.
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._StopEffect("hand",1f);
		//深夜の夢だけ
		AudioManager.instance._Stop(new string[] {"kaiwabgm"});
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds (1.5f);
		Destroy(goStillEvent);goStillEvent = null;
		AudioManager.instance._StopEffect("libor",1f);
		AudioManager.instance._Play("view");
		
		setObjBaseBg6 ();
		setObjOpteBg6 ();
		
		yield return new WaitForSeconds (2.0f);
		ctrlTalk(134,true,true);
		strSkipNum = "134";
	}
	/* ---------------------------------------------------------------- *
	 	工事現場にて（トロッコ）
	 * ---------------------------------------------------------------- */
	private IEnumerator scInKousya(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		//デッドボディ背景をなくす
		Destroy(goBg);goBg = null;
		
		// The event_kaidan still is shown with no background behind it; scKaidan later loads the
		// same prefab for the true route.
		setBottomObj("still/event_kaidan",ref goStillEvent);
		
		yield return new WaitForSeconds (2.0f);
		ctrlTalk(125,true,true);
		strSkipNum = "125";
	}
	/* ---------------------------------------------------------------- *
	 	ナースの独り言
	 * ---------------------------------------------------------------- */
	private IEnumerator scTinatuSay(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		//デッドボディ背景をなくす
		Destroy(goBg);goBg = null;
		// Background 21 starts with its door hidden. The unlock sound and the door return 2
		// seconds later, and talk 120 follows 2 seconds after that.
		setObjBaseBg21 ();
		goBg.transform.FindChild ("tobira").gameObject.SetActive (false);
		
		yield return new WaitForSeconds (2.0f);
		
		AudioManager.instance._Play ("unlock");
		goBg.transform.FindChild ("tobira").gameObject.SetActive (true);
		
		yield return new WaitForSeconds (2.0f);
		ctrlTalk(120,true,true);
		strSkipNum = "120";
	}

	
	/* ---------------------------------------------------------------- *
	 	スーツケースを投げ捨てる
	 * ---------------------------------------------------------------- */
	private IEnumerator scSuitCaseThrow(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		yield return new WaitForSeconds (1f);
		// Shows the suitcase child of whatever background goBg holds at this point, then opens
		// talk 110 half a second later.
		goBg.transform.FindChild ("suitcase").gameObject.SetActive(true);
		AudioManager.instance._Play ("sen");
		
		yield return new WaitForSeconds (0.5f);
		ctrlTalk(110,true,true);
		strSkipNum = "110";
	}
	/* ---------------------------------------------------------------- *
	 	デッドボディ　立ち絵クリック後
	 * ---------------------------------------------------------------- */
	private IEnumerator scDeadBodyPukaPuka(){
		AudioManager.instance._Play ("sen");
		
		// Bubbles first. After 1.5 s the body child appears with its alpha tween enabled, and talk
		// 3 opens 4 s after that, 5.5 s in.
		goBg.transform.FindChild ("awa").gameObject.SetActive(true);
		yield return new WaitForSeconds (1.5f);
		
		goBg.transform.FindChild ("sitai").gameObject.SetActive(true);
		goBg.transform.FindChild ("sitai").gameObject.GetComponent<TweenAlpha>().enabled = true;
		
		yield return new WaitForSeconds (4.0f);
		
		//奥ゆかしき死体の一言
		ctrlTalk(3,true,true);
		strSkipNum = "3";
	}
	/* ---------------------------------------------------------------- *
	 	扉ドーン
	 * ---------------------------------------------------------------- */
	private IEnumerator scTetuzankou(){
		// Kick sequence: the effect plays for 1.2 s and its four parts are hidden; the clash and
		// flash come 0.8 s later while scTobiraAkanai shakes bg01tobira; talk 170 opens 1.5 s
		// after that, 3.5 s in total.
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.goHeaderOff.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/tetuzankou_anasaku",ref goEffect);
		AudioManager.instance._Play ("fumikomi");
		
		yield return new WaitForSeconds(1.2f);
		
		goEffect.transform.FindChild ("tetuzankou").gameObject.SetActive(false);
		goEffect.transform.FindChild ("tetuzankoutika").gameObject.SetActive(false);
		goEffect.transform.FindChild ("tetuzankouback").gameObject.SetActive(false);
		goEffect.transform.FindChild ("tetuzankouasi").gameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.8f);
		AudioManager.instance._Play ("clash");
		// The kick effect is destroyed before Flash is loaded into the same field.
		Destroy(goEffect);goEffect = null;
		setBottomObj("Common/Flash",ref goEffect);
		
		StartCoroutine("scTobiraAkanai","bg01tobira");
		
		yield return new WaitForSeconds(1.5f);
		
		ctrlTalk (170, true, true);
		strSkipNum = "170";
	}


	/* ---------------------------------------------------------------- *
	 	ガレキをバンバンする
	 * ---------------------------------------------------------------- */
	private IEnumerator scGarekiSound(){
		// Shakes briefly while gareki plays and opens talk 81 after 3 seconds. Unlike most scenes,
		// it turns goAllNotActive off rather than on.
		GC_EndingManager.goAllNotActive.SetActive(false);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._Play("gareki");
		startVibe(0.02f,0.5f);
		yield return new WaitForSeconds(3.0f);
		ctrlTalk(81,true,true);
	}
	/* ---------------------------------------------------------------- *
	 	ホワイトフェードイン後、セリフを呼ぶための処理
	 * ---------------------------------------------------------------- */
	private IEnumerator scStartWhiteFadeTalk(int iTalkNum,string strBgNum){
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		// With a number such as "05", this fades white and after 1.5 s loads "Bg05". With an empty
		// number and a live background, it skips the fade and destroys the background. The talk
		// opens 2 s after that step.
		if(strBgNum != string.Empty){
			setBottomObj("Common/WhiteFadeInOut");
		}
		
		yield return new WaitForSeconds (1.5f);
		if(strBgNum == string.Empty && goBg != null){
			Destroy(goBg);goBg = null;
		}else{
			setBg("Bg" + strBgNum);
		}
		
		yield return new WaitForSeconds (2.0f);
		ctrlTalk (iTalkNum, true, true);
	}
	
	/* ---------------------------------------------------------------- *
		２階へ移動
	 * ---------------------------------------------------------------- */
	private IEnumerator scGoToNikaiEvent(){
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/BlackFadeInOut");
		// The two view sounds mark half-second steps of the black fade. The view moves to
		// background 8 at 1.5 s, and talk 22 follows 1 s later.
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		autoMoveView(new string[]{"8"});
		Destroy(goStill); goStill = null;

		yield return new WaitForSeconds(1.0f);
		
		//先生「全く人騒がせな」
		ctrlTalk (22,true,true);
		strSkipNum = "22";
	}
	
	/* ---------------------------------------------------------------- *
	 * リザルトへ飛ぶ
	 * ---------------------------------------------------------------- */
	private IEnumerator scGoToResult(){
		GC_EndingManager.goAllNotActive.SetActive (true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goFade.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		
		// ClearStgNum only grows: it is written only when the challenged stage number is higher
		// than the stored one.
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum){
			PPManager.instance.setPP("ClearStgNum",AppManager.instance.iChallengeStgNum);
		}
		upDateStringPrefs("StageCreared",0,6);
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
	}
	
	/* ---------------------------------------------------------------- *
	 * エンディングへ飛ぶ
	 * ---------------------------------------------------------------- */
	private IEnumerator scGoToEnding(){
		// Same steps as scGoToResult, including loading the Result scene through Load.
		GC_EndingManager.goAllNotActive.SetActive (true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goFade.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum){
			PPManager.instance.setPP("ClearStgNum",AppManager.instance.iChallengeStgNum);
		}
		upDateStringPrefs("StageCreared",0,6);
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
	}
	
	/* ---------------------------------------------------------------- *
	 * リフレッシュでクリック出来なくするオブジェクトを一度だけ出す
	 * ---------------------------------------------------------------- */
	protected override void destroyZmItemOpt(){
	}
	/* ---------------------------------------------------------------- *
		僕の考えた名もないストーリータイトル表示ポップアップ
	 * ---------------------------------------------------------------- */
	protected override IEnumerator scShowTitle(float fInterval,string strStgTitleNum){
		// StartStg calls this with 4 seconds. The fogs come on and goFadeInOut is destroyed at
		// once, and talk 1 opens once the interval has passed.
		GC_EndingManager.goFogs.SetActive (true);
		//フェードインアウトを削除
		Destroy(goFadeInOut);goFadeInOut = null;
			
		//2秒後
		yield return new WaitForSeconds (fInterval);
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示
		ctrlTalk (1, true, true);
		strSkipNum = "1";//死体の一言
		
	}

	//扉を開けようとするイベント
	private IEnumerator scTobiraAkanaiTalkThree(){
		// Shakes bg01tobira for 1 second with the akanai sound, then opens talk 149. It is reached
		// from the end of talk 148 on the item24 route.
		AudioManager.instance._Play("akanai");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		goBg.transform.FindChild ("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild ("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示

		ctrlTalk (149, true, true);
		strSkipNum = "149";
	}
	
	//扉を開けようとするイベント
	private IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira){
		AudioManager.instance._Play("akanai");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		// strTargetTobira names the child to shake, passed through StartCoroutine's string
		// overload; setBgCollider passes "bg01tobira".
		goBg.transform.FindChild (strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild (strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示
		ctrlTalk (141, true, true);
	}
	//扉を閉める用のイベント
	private IEnumerator scTobiraAkanai(string strTargetTobira){
		// Shakes the named door for 1 second with no sound or talk. scTetuzankou uses it, and so
		// does setNextTalkOpt case 155, which plays akanai itself.
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		goBg.transform.FindChild (strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		goBg.transform.FindChild (strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
	}
	
	// 立ち絵に触れた時　穴佐くんが手前に出てくる
	protected override void setCharaTap(string[] strCharaNum){
		
		// setStandChara runs with no argument before the case decides which talk opens.
		setStandChara();
		
		// Cases 5 and 3 each set one of the two flags that bg01tobira checks before lifting the
		// time limit. Each also hides the tapped figure, which the background option hooks will
		// not show again once its flag is set.
		switch(strCharaNum[0]){
			case "5":
				//穴佐くんキタァァ
				ctrlTalk(139,true,true);
				//ナース台詞
				bAnasakuTalk = true;
				strSkipNum = "139";
				//刑事立ち絵を消す
				goBg.transform.FindChild("anasakuhikkurikaeru").gameObject.SetActive (false);
				break;
			case "3":
				//おい、トロッコのコントローラー鍵を見つけたぞ
				ctrlTalk(137,true,true);
				strSkipNum = "137";
				//釣り木キター
				bTorimakiTalk = true;
				//電話立ち絵を消す
				goBg.transform.FindChild ("torimaki").gameObject.SetActive (false);
				break;
		}
	}
	
	//フタを開ける
	protected override void openFuta(string[] strArrArgs){

		
		// Toggles lid N of the zoom view by its sprite name. A non-empty name is cleared, and an
		// empty one becomes bg01_zoom_getabako_futaN. For "5", ofuda is hidden or shown along with
		// it; for example, an empty futa5 becomes bg01_zoom_getabako_futa5 and ofuda appears.
		switch(strArrArgs[0]){
			case "5":
				AudioManager.instance._Play("tukue");
				if(goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName != ""){
					goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = "" ;
					goZmBg.transform.FindChild("ofuda").gameObject.SetActive (false);
				}else if(goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName == ""){
					goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" +strArrArgs[0].ToString();
					goZmBg.transform.FindChild("ofuda").gameObject.SetActive (true);
				}
				break;
			default:
				AudioManager.instance._Play("tukue");
				if(goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != ""){
					goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "" ;
				}else if(goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == ""){
					goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" +strArrArgs[0];
				}
				tmpNull();
				break;
		}
	}
	
	//１階に降りる用のシーンを移動させる
	protected void setGoToRoom(){
		// The coroutine is started by its name, which Unity resolves at run time, so renaming
		// ScGoToRoom would break this call without a compile error.
		StartCoroutine("ScGoToRoom");
	}
	
	private IEnumerator ScGoToRoom(){
		
		AudioManager.instance._Play ("view");
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		yield return new WaitForSeconds (1.5f);
		MyMethod.setDestroyTag ("BgTobira");//扉を閉める
		goBg.transform.FindChild ("inroom").gameObject.SetActive (false);//入り口扉
		//数字錠もふすまも入ってくるのは同じ
		if(iNowBg == 11){
			goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);//数字錠
		}
		
		yield return new WaitForSeconds (1.0f);
		if(iNowBg == 5){
			ctrlTalk(127,true,true);//嫌この先には❌チャンバーが続くの台詞
			strSkipNum = "127";
				
			bGoToRoom = true;
				
		}else if(iNowBg == 11){
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
			bDaiyaruLockOpenTosyo = true;
		}
		
		GC_EndingManager.goHeaderOff.SetActive(false);
	}
	
	//２階に上がる用のシーンを移動させる
	protected void setGoToIkkai(){
		StartCoroutine("ScGoToIkkai");
	}
	private IEnumerator ScGoToIkkai(){
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		
		// bFirstShowPlaceBg02 is set before moveView, so the move to background 2 already sees it.
		bFirstShowPlaceBg02 = true;
		moveView(new string[]{"2"});//２階（大窓）
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
	}
	
	//２階に降りる用のシーンを移動させる
	protected void setGoToNikai(){
		StartCoroutine("ScGoToNikai");
	}
	private IEnumerator ScGoToNikai(){
		setBottomObj("Common/BlackFadeInOut",ref goFadeInOut);
		
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		AudioManager.instance._Play ("view");
		yield return new WaitForSeconds (0.5f);
		// Same fade and sound steps as ScGoToIkkai, but the view moves to background 8.
		moveView(new string[]{"8"});//２階（大窓）
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive (true);
	}
	
	
	//次へを押した時の追加処理
	protected override void setNextTalkOpt(string[] strArrArgs){
		// Runs when the player advances past the talk whose number is strArrArgs[0]. These cases
		// change the scene in the middle of a talk sequence rather than at its end.
		switch(strArrArgs[0].ToString()){
			case "9":
				//深夜の夢
				AudioManager.instance._Play("kaiwabgm");
				break;
			case "24":
				// Background 14 is replaced by 21 here; case 25 then hides that background's door.
				Destroy(goBg);goBg = null;
				setObjBaseBg21 ();
				break;
			case "25":
				AudioManager.instance._Play("door_close");
				goBg.transform.FindChild ("tobira").gameObject.SetActive(false);
				break;
			case "116":
				goBg.transform.FindChild ("sitai").gameObject.GetComponent<UISprite>().spriteName = "bg14_shitaihikikomare";
				break;
			case "121":
				Destroy(goBg);goBg = null;
				setObjBaseBg14 ();
				goBg.transform.FindChild ("sitai").gameObject.SetActive(true);
				goBg.transform.FindChild ("sitai").gameObject.GetComponent<UISpriteAnimation>().enabled = false;
				goBg.transform.FindChild ("hand").gameObject.SetActive(true);
				break;
			case "155":
				AudioManager.instance._Play("akanai");
				StartCoroutine("scTobiraAkanai","bg01tobira");
				break;
			case "214":
				break;
			case "229":
				AudioManager.instance._StopEffect("sentou",1f);
				AudioManager.instance._Stop(new string[] {"hand"});
				AudioManager.instance._Stop(new string[] {"libor"});
				AudioManager.instance._Play("badend");
				setBottomObj("Effect/Chara6_effect",ref goStillEvent);
				break;
			case "266":
				// Relies on goStillEvent still holding event_kaidan from scKaidan.
				goStillEvent.transform.FindChild ("event_kaidan2").gameObject.SetActive(true);
				break;
			case "284":
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<UISprite>().spriteName = "event_dakiaiface_2";
				// ResetToBeginning before enabling makes the fade-in run again from its start for
				// the new face sprite.
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<TweenAlpha>().enabled = true;
				break;
			case "287":
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<UISprite>().spriteName = "event_dakiaiface_3";
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				goStillEvent.transform.FindChild ("dakiai_face").gameObject.GetComponent<TweenAlpha>().enabled = true;
				break;
			case "291":
				// event_ed2 goes into goEventBuck, separate from goStillEvent, so both stay on
				// screen until scEndingStill destroys them.
				setBottomObj("still/event_ed2",ref goEventBuck);
				break;
			case "302":
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<UISprite>().spriteName = "event_ed2face_2";
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<TweenAlpha>().enabled = true;
				break;
			case "317":
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<UISprite>().spriteName = "event_ed2face_3";
				goEventBuck.transform.FindChild ("hand").gameObject.SetActive(true);
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				goEventBuck.transform.FindChild ("face").gameObject.GetComponent<TweenAlpha>().enabled = true;
				break;

		}
	}
	
	/* ---------------------------------------------------------------- *
	 	立ち絵を表示させる処理
	 * ---------------------------------------------------------------- */
	
	protected override void showStandChara(){
		// Shows the full-body picture only on stand-character backgrounds, and never while a zoom
		// background is selected.
		if(bCharaStandBg && !GC_EndingManager.bZmBgSelect){
			GC_EndingManager.goFullBody.SetActive(true);
		}
	}

	
	/* ---------------------------------------------------------------- *
		スキップ処理
	 * ---------------------------------------------------------------- */
	private void ctrlSkip(){
		
		// Order: talk state is reset, the scene after the skipped talk starts, then the footer is
		// decided. Coroutines started here run only up to their first yield, and each one started
		// below sets strSkipNum only after a wait, so the footer check still sees the skipped
		// number.
		bTalkingFlg = false;
		AudioManager.instance._Play("cancel");
		
		GC_EndingManager.goSkip.SetActive (false);//スキップボタンを非表示
		
		resetAllTalk();
		// Each case mirrors a case of setEndTalkOption; for example, "183" here and end option
		// "197" both start scEnding.
		switch(strSkipNum){
			case "1":
				//フッターボタンを非表示の処理
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				//死体と血液を設置
				StartCoroutine("scDeadBodyPukaPuka");
				break;
			case "3":
				StartCoroutine("scHandSyutugen");
				break;
			case "103":
			//真実選択肢を表示
				//フッターボタンを非表示の処理
				if(bItemAllComp){
					GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
					setBottomObj("Common/trueEndQuestion",ref goStillEvent);
				}else{
					StartCoroutine("scTalk106");
					break;

				}
				break;
			case "106":

				StartCoroutine("scSuitCaseThrow");
				break;
			case "110":
				StartCoroutine("scTinatuSay");
				break;
			case "120":
				StartCoroutine("scInKousya");
				break;
			case "125":
				StartCoroutine("scStartTansaku");
				break;
			case "134":
				AudioManager.instance._StopEffect("bgm",1.0f);
				//時間制限ゲージの表示
				GC_EndingManager.goHeader.SetActive(true);
				//時間制限解放ポップアップ表示どうぞトグロ見る直前（静止画１）へ向かってください。
				//制限時間が来たら
				listItem.Add("Item24");
				setFirstItemBox();
				GC_EndingManager.goAdButton.SetActive(false);//広告ボタン離す
				StartCoroutine("scJikanSeigenStart");
				
				break;
			case "149":
				StartCoroutine("scTetuzankou");
				break;
			case "170":
				StartCoroutine("scTobiraOpen");
				break;
			case "181":
				StartCoroutine("scDassyutu");
				break;
			case "183":
				StartCoroutine("scEnding");
				break;
			case "207":
				StartCoroutine("scHyoui");
				break;
			case "216":
				StartCoroutine("scSitaiHenkou");
				break;
			case "224":
				AudioManager.instance._ALLSoundStop();
				StartCoroutine("scKaidan");
				break;
			case "259":
				StartCoroutine("scBeforeDakiai");
				break;
			case "275":
				StartCoroutine("scDakiai");
				break;
			case "276":
				StartCoroutine("scEventEnding");
				break;
			case "289":
				StartCoroutine("scHandTunagu");
				break;
			case "319":
				StartCoroutine("scEndingStill");
				break;
			default:
				break;
		}
		
		//アイテム選択中だった場合、スキップ処理を止め、セリフのスキップのみ行う
		if(GC_EndingManager.bZmItemSelect){
			strSkipNum = string.Empty;
			return;
		}
		
		GC_EndingManager.goTyperText.SetActive(false);//タイピングテキストを非表示
		GC_EndingManager.goTalkCommon.SetActive(false);//トークコモンを非表示
		setFooterBtnParamOpt ();//フッターボタンパラメータをセットする
		
		// The list holds exactly the numbers the switch above handles, so after those skips the
		// footer stays as the started scene set it. After any other skip, the footer is shown
		// again.
		if(strSkipNum != "1" && //1章のオープニングスキップしたらフッター出ない
			strSkipNum != "3" &&
			strSkipNum != "110" &&
			strSkipNum != "120" &&
			strSkipNum != "103" &&
			strSkipNum != "106" && 
			strSkipNum != "125" &&
			strSkipNum != "134" && 
			strSkipNum != "149" && 
			strSkipNum != "170" && 
			strSkipNum != "181" &&  
			strSkipNum != "183" && 
			strSkipNum != "207" && 
			strSkipNum != "216" && 
			strSkipNum != "224" && 
			strSkipNum != "259" && 
			strSkipNum != "275" && 
			strSkipNum != "276" && 
			strSkipNum != "289" && 
			strSkipNum != "319"
		){
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);//フッターボタン表示
			
		}
		
		
		GC_EndingManager.goMask.SetActive (false);//トークコモンのマスクを非表示
		GC_EndingManager.goHeaderOff.SetActive(false);//ヘッダーのマスクを非表示
		strSkipNum = string.Empty;//スキップナンバーをクリアしておく
		
		//現在再生中のSEを停止しておく(15章工藤の椅子の動く音とか)FirstTalkOptionが終わってからですお願いします。
		InitFirstSeconFlg();
		//出来る限りのメモリ解放
		Resources.UnloadUnusedAssets();
	}
	//ターク１０６セリフコール
	private IEnumerator scTalk106(){
		// The wait means talk 106 opens after ctrlSkip has hidden the talk panels and cleared
		// strSkipNum, so the "106" written here is not wiped.
		yield return new WaitForSeconds(0.6f);
		ctrlTalk(106,true,true);
		strSkipNum = "106";
	}
	
	
	/* ---------------------------------------------------------------- *
		エンディングのせいひんを出す
	 *  
	 * ---------------------------------------------------------------- */
	
	protected override void startYoyaku(string[] strArrArg){
		
		//立ち絵が出て居る時はこのメソッドを使用しない
		if(bCharaStandBg){
			return;
		}
		
		StartCoroutine("ScStartYoyaku");
	}
	private IEnumerator ScStartYoyaku(){
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		// The frame is raised to depth 90 during the black fade and lowered to 40 only on the
		// repeat-visit branch.
		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 90;
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds (1.5f);
		
		setBottomObj("Bg/yoyakuStg3",ref goZmBg);
		
		// After scObakeReturnNonSelfYoyaku has set bYoyakuTalk, the zoom opens straight into its
		// hole, stairs and batu state with no talk. Before that, talk 58 opens after 1 more
		// second.
		if(bYoyakuTalk){
			//一度だけセリフを表示して想いのほか気に入ったから会いに行くというテキストはしない
			GC_EndingManager.goHeaderOff.SetActive(true);
			goZmBg.transform.FindChild ("nozokuana").gameObject.SetActive (true);//入り口穴
			goZmBg.transform.FindChild ("kaidanbg").gameObject.SetActive (true);//階段奥
			goBg.transform.FindChild ("bgzoom_batu").gameObject.SetActive (true);//バツ印
			
			GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;
			
		}else{
			yield return new WaitForSeconds (1f);
			ctrlTalk (58, true, true);
			strSkipNum = "58";
		}
	}
	
	/* ---------------------------------------------------------------- *
	 * 生首見つけて終わるエンディング
	 * ---------------------------------------------------------------- */
	
	private IEnumerator scOdokasi(){
		// The animation starts at 0.5 s. At 1.1 s the kaiki sound and shake come, the still and
		// zoom are destroyed, the view moves to background 10, and talk 61 opens.
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		setBottomObj("still/event_yoyaku7",ref goStillEvent);
		
		yield return new WaitForSeconds(0.5f);
		goStillEvent.GetComponent<UISpriteAnimation>().enabled = true;
		//煙が出る音
		
		yield return new WaitForSeconds(0.6f);
		AudioManager.instance._Play ("kaiki");
		
		startVibe(0.02f,0.5f);
		
		Destroy(goStillEvent);goStillEvent = null;
		Destroy(goZmBg);goZmBg = null;
		
		//正面の扉を塞ぐ
		autoMoveView(new string[] {"10"});
		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;
		
		GC_EndingManager.goTikatika.SetActive (true);
		MyMethod.setTweenTag("tikatika");
		
		ctrlTalk(61,true,true);
		
		
	}
	private IEnumerator scStartOdokasiNamakubi(){
		
		// The tikatika tweens start at once. The cupboard slide stops 0.2 s in and the mask shows;
		// the sound, talk 1 and the shake follow 0.5 s later, with namakubi hidden.
		GC_EndingManager.goTikatika.SetActive (true);
		MyMethod.setTweenTag("tikatika");
		yield return new WaitForSeconds(0.2f);
		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled = false;
		
		GC_EndingManager.goOdokasiMask.SetActive (true);
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play ("kaiki");
		
		//驚くよテキストにイグジット
		ctrlTalk(1,true,false);
		strSkipNum = "1";
		
		goZmBg.transform.FindChild ("namakubi").gameObject.SetActive (false);
		
		startVibe(0.02f,0.5f);
		
	}
	private IEnumerator ScTyoukuireOpen(){
		
		// The open box is shown with its key child hidden, and goAllNotActive is turned off again
		// after 0.5 s.
		AudioManager.instance._Play("gasa3");
		//背景は透明にしたいのだけれどできないので非表示にしとく
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示
		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive (false);
		tmpNull();

		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示
	}
	/* ---------------------------------------------------------------- *
	 * エンディング　には戻らない（穴佐くんが抱きしめられるイベント
	// 後にこかメソッドが呼び出されます
	 * ---------------------------------------------------------------- */
	private void startEnding(){
		//１７章飛ばしているので
		StartCoroutine("scGoToEnding");
	}
	
	public void cancelEnding(){
		
		// Destroys goStill, restores the footer and sets bEndingQuestion, which setObjOpteBg10
		// reads the next time background 10 is built.
		Destroy(goStill);goStill = null;
		
		bEndingQuestion = true;
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
	}
	
	/* ---------------------------------------------------------------- *
	 * トイレの個室にアイテム出して表示
	 * ---------------------------------------------------------------- */
	public void setBg6Tobira(){
		ctrlTalk(136,true,true);
	}
	/* ---------------------------------------------------------------- *
	 * ダイヤルの番号変更
	 * ---------------------------------------------------------------- */
	public void setDaiyaruNum(string[] strArrArgs){
		// Each press turns one wheel and wraps 9 back to 0: a counter at 9 becomes 10, is reset to
		// 0, and the wheel shows sprite number0.
		AudioManager.instance._Play("number");
		switch(strArrArgs[0].ToString()){
			case "3":
				iDaiyaruCounterThree += 1;
				if(iDaiyaruCounterThree == 10){iDaiyaruCounterThree = 0;}
				goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterThree.ToString();
				bDaiyaruThree = true;
				break;
			case "2":
				iDaiyaruCounterTwo += 1;
				if(iDaiyaruCounterTwo == 10){iDaiyaruCounterTwo = 0;}
				goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterTwo.ToString();
				bDaiyaruTwo = true;
				break;
			case "1":
				iDaiyaruCounterOne += 1;
				if(iDaiyaruCounterOne == 10){iDaiyaruCounterOne = 0;}
				goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterOne.ToString();
				bDaiyaruOne = true;
				break;
		}

		
		// All three wheels must have been turned at least once, with their flags set, before the
		// combination is checked.
		if(!bDaiyaruThree || 
			!bDaiyaruTwo ||
			!bDaiyaruOne){
			return;
		}
		
		// Opens when wheels one, two and three read 4, 8 and 9. Every press after all three flags
		// are set repeats this check.
		if(	iDaiyaruCounterOne == 4 && 
			iDaiyaruCounterTwo == 8 &&
			iDaiyaruCounterThree == 9){
			
			StartCoroutine("scDaiyaruLockOpen");
			
		}
		
	}
	//ダイヤルのロック開錠した時の演出
	private IEnumerator scDaiyaruLockOpen(){
		
		// The batu is hidden at once. After 0.5 s the door opens, the zoom is destroyed,
		// bZmBgSelect is cleared, and bDaiyaruLockOpen is set so that setObjOpteBg10 keeps the
		// door open on later visits.
		GC_EndingManager.goAllNotActive.SetActive (true);
		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);//バツ印非表示
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play ("unlock");
		goBg.transform.FindChild ("dooropen").gameObject.SetActive (true);
		goBg.transform.FindChild ("daiyarucol").gameObject.SetActive (false);
		Destroy(goZmBg);goZmBg = null;
		
		GC_EndingManager.bZmBgSelect = false;
		//ダイヤルのロック開いたら１１章へ
		bDaiyaruLockOpen = true;
		ctrlTalk(79,true,false);
	}
	
	
	/* ---------------------------------------------------------------- *
	 * 予約本気にならずに自分の場所に帰る
	 * ---------------------------------------------------------------- */
	protected IEnumerator scObakeReturnNonSelfYoyaku(){
		GC_EndingManager.goAllNotActive.SetActive (true);//それ以外全て非表示

		AudioManager.instance._Play("jyousyou");

		Destroy(goZmBg);goZmBg = null;
		
		// bYoyakuTalk makes ScStartYoyaku skip talk 58 on later visits.
		bYoyakuTalk = true;
		
		InitDaiyaruCounter();
		
		//なんたらアップ立ち絵を出す
		setMiddleObj("Common/sinpakuUp",ref goSinpakuUp);
		
		//ゲージEXPを８％に
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);
		//フレーム画像のゲージピンチも表示する
		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);
			
		MyMethod.setTweenTag("ExpTika");
		// The gauge loses fOdokasiDownPower at once while the pinch frame shows. After 3.2 s,
		// chkPower judges the new level.
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= fOdokasiDownPower;
		
		yield return new WaitForSeconds(3f);
		
		Destroy(goSinpakuUp);goSinpakuUp = null;
		
		// Clearing bOdokasiEvent lets setBgCollider respond to taps again.
		bOdokasiEvent = false;
		
		yield return new WaitForSeconds(0.2f);
		
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);
		//フレーム画像のゲージピンチ
		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);
		
		chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);
		
		GC_EndingManager.goAllNotActive.SetActive (false);//それ以外全て非表示
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		
		ctrlTalk(63,true,true);
		strSkipNum = "63";
		
	}
	
	
	
	/* ---------------------------------------------------------------- *
	 * 呪いの鍵解放パネルを表示させる処理
	 * ---------------------------------------------------------------- */
	public void setProfileKaihouPanel(){
		// The key popup is destroyed first. scProfileKaihou then enables the collider of the end
		// logo that scEnding left disabled on a first clear.
		Destroy(goJyubakunoKagi);goJyubakunoKagi = null;
		StartCoroutine("scProfileKaihou");
	}
	private IEnumerator scProfileKaihou(){
		setMiddleObj("Common/profileKaihou");
		AudioManager.instance._Play("kaifuku");
		yield return new WaitForSeconds(4f);
		goPopUpObj.GetComponent<BoxCollider>().enabled = true;
	}
	
	/* ---------------------------------------------------------------- *
	 * 時間制限イベントを呼び出す
	 * ---------------------------------------------------------------- */
	public void startJikanseigenFunc(){
		
		// Each tick has three exits. Game over cancels any pending Invoke and stops. A lifted
		// limit zeroes the interval and stops without rescheduling. Otherwise the gauge drops, the
		// warning shows, chkPower checks the level and the next tick is scheduled.
		if(bGameOver){
			CancelInvoke("startJikanseigenFunc");
			return;
		}
		//時間制限解除
		if(bJikanSeigenTimeKaijyo){
			fJikanSeigenTime = 0f;
			return;
		}
		//ゲージ減らす
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -=0.002f;
		
		GC_EndingManager.goEXPTika.SetActive(true);
		chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);
		//再帰的かな
		Invoke("startJikanseigenFunc",fJikanSeigenTime);
	}
	/* ---------------------------------------------------------------- *
	 * 真実確認はい
	 * ---------------------------------------------------------------- */
	private void setTrueEndQuestionYes(){
		// Yes on the true-end question: the question still is destroyed and talk 207 opens;
		// skipping it or reaching its end leads to scHyoui.
		AudioManager.instance._Stop(new string[1] {"kaiwabgm"});
		AudioManager.instance._Play("sentou");
		Destroy(goStillEvent);goStillEvent = null;
		ctrlTalk (207, true, true);
		strSkipNum = "207";
	}
	private void setTrueEndQuestionNo(){
		// No returns to the normal route at talk 106, the same talk used when not all items were
		// collected.
		Destroy(goStillEvent);goStillEvent = null;
		ctrlTalk (106, true, true);
		strSkipNum = "106";
	}
	
	//シークレットロゴ呼び出し
	private void setSeecLogo(){
		AudioManager.instance._Play("button");
		StartCoroutine("scSeecLogo");
	}
	private IEnumerator scSeecLogo(){
		// A 3-second fade, then the secret logo replaces both stills.
		setBottomObj("Common/TrueEndFadeOut",ref goFadeInOut);
		yield return new WaitForSeconds (3.0f);
		Destroy(goStill);goStill = null;
		Destroy(goStillEvent);goStillEvent = null;
		setBottomObj("Common/seeclogo",ref goStillEvent);
		yield return new WaitForSeconds (3.0f);
		//True開放演出
		if(PlayerPrefs.GetString("TrueEndClear") != "1"){
			AudioManager.instance._Play("kaifuku");
			setMiddleObj("Common/gojitukaihou",ref goPopUpObj);
			yield return new WaitForSeconds(6.0f);
		}
		PlayerPrefs.SetString("TrueEndClear","1");
		
		
		PPManager.instance.getPP("Review");
		//レビュー
		if(PPManager.instance.iReviewFlg == 0){
			setBottomObj("Common/ReviewPopUp",ref goPopUpObj);
			yield break;
		}
		StartCoroutine("scGoToTitle");
	}
	
	
}
