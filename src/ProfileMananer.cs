/*
 * Plays a scripted profile dialogue from a CSV table picked by AppManager.instance.iProfileNum,
 * drawing up to two characters as full-body sprites or face icons under a typewriter text effect.
 * Start registers sounds, loads the table and starts scFirstTalk, which spawns the profile
 * background and then opens row 1 through ctrlTalk. ctrlTalk reads one row's columns, sets the
 * sprites through setStandCharaOrFaceIcon, setChara or setCharaSecond, setBody, setHand and
 * setFace, and binds the tap button to setNextTalk or setEndTalk with the row to show next, so
 * each tap moves through the table. Fields kept across rows (previous character numbers, the two
 * speaker flags, iNameControlFlg and the deferred kankaku flags) decide when motions replay and
 * when the name plate changes. setEndTalk clears the typewriter and talk state and fades out to
 * the Gallery scene.
 */
using UnityEngine;
using System.Collections;

public class ProfileMananer : MonoBehaviour {//プロフィール画面を管理するクラス
	//Inspector上で宣言
	public GameObject goTopObj;
	public GameObject goBottomObj;
	public GameObject goMiddleObj;
	public GameObject goAllNotActive;
	public GameObject goMask;
	public GameObject goTalkCommon;
	public GameObject goWindowBack;
	public GameObject goFullBody;
	public GameObject goFace;
	public GameObject goFaceIcon;
	public GameObject goFaceFullIcon;
	public GameObject goEye;
	public GameObject goEyeIcon;
	public GameObject goHand;
	public GameObject goGrayScreen;
	public GameObject goOverray;
	/// <summary>
	/// Scratch reference shared by scFirstTalk and the setBottomObj and setMiddleObj overloads that
	/// take no ref argument; tmpNull clears it after those overloads parent the new object.
	/// </summary>
	GameObject goTmp;

	private TextAsset taStgCsvFile;
	public string[,]strSLoadText;//csvの読み込んだ内容を保持する配列
	/// <summary>
	/// Filled by setCsvData; rows are indexed by talk number and columns follow the layout listed
	/// in ctrlTalk.
	/// </summary>
	public string[,] strStgLoadText;//csvの読み込んだ内容を保持する配列
	public string[,] strStgTmpLoadText;

	public string[,] strCommonLoadText;//csvの読み込んだ内容を保持する配列
	public string[,] strCommonTmpLoadText;

	public TypingTextProfile ttTypingText;//タイプライター演出用

	public UIAtlas uiaFullBodyChara1;//立ち絵ファイル
	public UIAtlas uiaFullBodyChara2;//立ち絵ファイル
	public UIAtlas uiaFullBodyChara3;//立ち絵ファイル
	public UIAtlas uiaFullBodyChara4;//立ち絵ファイル
	public UIAtlas uiaFullBodyChara5;//立ち絵ファイル
	public UIAtlas uiaFullBodyChara6;//立ち絵ファイル
	public UIAtlas uiaWindowChara1;//アイコンファイル
	public UIAtlas uiaWindowChara2;//アイコンファイル
	public UIAtlas uiaWindowChara3;//アイコンファイル
	public UIAtlas uiaWindowChara4;//アイコンファイル
	public UIAtlas uiaWindowChara5;//アイコンファイル
	public UIAtlas uiaWindowChara6;//アイコンファイル

	public GameObject goTyperText;//タイプライター演出用文字

	public GameObject goNamePlate;//名前プレート

	/// <summary>
	/// Character number last drawn by setChara in the first slot; compared in setChara to decide
	/// whether the CharaSet motion plays again, and set to null when the first slot goes empty.
	/// </summary>
	string strBeforeCharaNum = null;
	/// <summary>
	/// Character number last drawn by setCharaSecond; setChara skips the motion when the first slot
	/// shows the character that was just in the second slot.
	/// </summary>
	string strBeforeCharaNumSecond = null;
	/// <summary>
	/// Display mode of the previous first-slot row ("1" full body, "2" icon), used to replay the
	/// motion when a character goes from icon back to full body.
	/// </summary>
	string strBeforeStandOrIconNum = null;
	/// <summary>
	/// Both flags are set from columns 1 and 9 on each typewriter row and are read by
	/// setStandCharaOrFaceIcon, setFullBody, setIcon and setNameLabel.
	/// </summary>
	bool bFirstCharaActive = false;//立ち絵制御用
	bool bSecondCharaActive = false;//両立ち絵制御用

	//カンカク用
	public bool bScNextTalk = false;
	/// <summary>
	/// Becomes 1 once a name is written to UilNameRabel during a row and is reset to 0 at the end
	/// of ctrlTalk; when both speakers are active and it is 1, later name writes are skipped, so
	/// the first character's name stays on the plate.
	/// </summary>
	int iNameControlFlg = 0;
	/// <summary>
	/// strStillNameTmp and strBgNameTmp remember the loaded image names so an unchanged name is not
	/// reloaded; strTmpKankakuName holds the name withheld during a kankaku pause until scNextTalk
	/// puts it back.
	/// </summary>
	string strStillNameTmp = null, strBgNameTmp = null, strTmpKankakuName = null;
	/// <summary>
	/// Set by setStandCharaOrFaceIcon when column 12 is "1" instead of showing the sprite;
	/// scNextTalk activates the matching object after the pause and clears both flags.
	/// </summary>
	bool bKankakuFullBody = false, bKankakuFaceIcon = false;

	public GameObject goTap;
	public UILabel UilNameRabel;//表示名用TextLabel用

	private GameObject goStill;//静止画像用Object
	private GameObject goBg;//背景画像用Object

	public GameObject goSkip;

	public UILabel uilFullLabel;//名前無し用

	private float fBtnWait = 0.21f;//ボタン待ち時間

	[SerializeField]
	private GameObject goAllNonActive;
	[SerializeField]
	private GameObject goFadeIn;

	/// <summary>
	/// Guards setNextScene so that a second press neither increments the stage counter again nor
	/// starts a second fade.
	/// </summary>
	public bool bNextBtnUsed = false;
	bool bTalkingFlg = false;

	//初期化をする関数
	void Start () {
		//存在してるとdestoryが行われない場合があるので一時的に削除
		AudioManager.instance._Destroy (enumSoundType.SE, true);

		AudioManager.instance._SetData ("gallery", enumSoundType.BGM, false, 0.7f, true);
		AudioManager.instance._SetData ("clear", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData ("button", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData ("stagebgm", enumSoundType.BGM, false, 0.5f, true);
		AudioManager.instance._SetData ("start", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData ("cancel", enumSoundType.SE, false, 0.5f, false);



		// The table must be loaded before scFirstTalk runs, because ctrlTalk indexes
		// strStgLoadText directly; goAllNonActive stays on until touchAvailable or setNextScene
		// turns it off.
		setCsvData ();
		goAllNonActive.SetActive (true);
		StartCoroutine("scFirstTalk");
	}
	
	IEnumerator scFirstTalk () {

		// The prefab path comes from the profile number, so profile 3 loads "Bg/ProfileBg3"; the
		// instance is kept in goBg and parented under goBottomObj.
		setBottomObj("Bg/ProfileBg"+AppManager.instance.iProfileNum, ref goBg);

		yield return new WaitForSeconds(3.0f);

		// The background prefab must contain a child "read" that in turn contains "monsyou"; a
		// missing child makes FindChild return null and the .gameObject access throw.
		goTmp = goBg.transform.FindChild ("read").gameObject;
		goTmp.transform.FindChild ("monsyou").gameObject.SetActive (true);

		yield return new WaitForSeconds(2.0f);

		// Starts the dialogue at row 1 with the typewriter path on.
		ctrlTalk (1, true, true);
		
	}

	

	public void touchAvailable(){
		goAllNonActive.SetActive (false);
	}
	

	/// <summary>
	/// The button sound plays on every press, even when the guard below then returns.
	/// </summary>
	public void setNextScene(string[] strArry){

		AudioManager.instance._Play ("button");

		if (bNextBtnUsed) {
			return;
		}

		goAllNonActive.SetActive (false);
		// Increments the shared stage counter once, then fades to the scene named in the first
		// array element, so the array must hold at least one element.
		AppManager.instance.iChallengeStgNum ++;
		
		StartCoroutine ("scFadeIn", strArry [0]);
		bNextBtnUsed = true;
		
	}
	
	/// <summary>
	/// Shows the fade object, waits 2 seconds, then stores the target name in
	/// AppManager.strLoadScene before switching to the "Load" scene.
	/// </summary>
	IEnumerator scFadeIn(string nextSceneName){
		
		goFadeIn.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		AppManager.instance.strLoadScene = nextSceneName;
		AppManager.instance.setMoveScene ("Load");

	}

	/// <summary>
	/// Same as scFadeIn but waits 5 seconds before the fade, 7 seconds in all before the scene
	/// change.
	/// </summary>
	IEnumerator scFadeInSpecial(string nextSceneName){
		
		yield return new WaitForSeconds (5.0f);
		goFadeIn.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		AppManager.instance.strLoadScene = nextSceneName;
		AppManager.instance.setMoveScene ("Load");
		
	}

	/// <summary>
	/// Only waits fBtnWait (0.21 s); nothing runs after the wait.
	/// </summary>
	IEnumerator btnActOn(){
		yield return new WaitForSeconds (fBtnWait);
	}

	public void startStg(string[] strArry){

		AudioManager.instance._Play ("start");
		// strArry[0] must be an integer string; int.Parse throws on anything else, before the fade
		// to "Game" starts.
		AppManager.instance.iChallengeStgNum = int.Parse(strArry[0]);

		StartCoroutine ("scFadeIn","Game");
	}

	//一番下地層のオブジェクトを作る
	//		 	<-TopBottomManager
	void setBottomObj(string strPrefabPath){
		// The new object is not kept: goTmp is cleared right after parenting, so only the ref
		// overload lets the caller destroy it later.
		goTmp = MyLib.MyMethod.setInstantiate (strPrefabPath);	//<-MyMethod
		MyLib.MyMethod.setParrent (ref goTmp, ref goBottomObj);	//<-MyMethod
		tmpNull();
	}
	
	//一番下地層のオブジェクトを作る
	//		 	<-TopBottomManager
	GameObject setBottomObj(string strPrefabPath, ref GameObject goObj){

		// Stores the instance in the caller's variable (goBg or goStill) as well as returning it,
		// which lets resetBg and resetStill destroy it later.
		goObj = MyLib.MyMethod.setInstantiate (strPrefabPath);	//<-MyMethod
		MyLib.MyMethod.setParrent (ref goObj, ref goBottomObj);	//<-MyMethod
		
		return goObj;
	}
	//二階層目のオブジェクトを作る 
	//呼び名↓	<-SceneManager
	void setMiddleObj(string strPrefabPath){
		goTmp = MyLib.MyMethod.setInstantiate (strPrefabPath);	//<-MyMethod
		MyLib.MyMethod.setParrent (ref goTmp, ref goMiddleObj);	//<-MyMethod
		tmpNull();
	}
	
	
	//二階層目のオブジェクトを作る 
	//			<-TopBottomManager
	GameObject setMiddleObj(string strPrefabPath, ref GameObject goObj){
		// Middle-layer counterpart of the ref overload above; the object is kept in the caller's
		// variable.
		goObj = MyLib.MyMethod.setInstantiate (strPrefabPath);	//<-MyMethod
		MyLib.MyMethod.setParrent (ref goObj, ref goMiddleObj);	//<-MyMethod
		return goObj;
	}
	
	//GoListUnset
	void tmpNull(){
		goTmp = null;
	}
	
	void setCsvData(){
		
		// Profiles 1 to 6 load the matching CSV; any other number, such as 0 or 7, falls back to
		// "CSV/Profile1".
		switch (AppManager.instance.iProfileNum)
		{
		case 1:
			taStgCsvFile = Resources.Load ("CSV/Profile1") as TextAsset;	
			break;
			
		case 2:
			taStgCsvFile = Resources.Load ("CSV/Profile2") as TextAsset;	
			break;

		case 3:
			taStgCsvFile = Resources.Load ("CSV/Profile3") as TextAsset;	
			break;

		case 4:
			taStgCsvFile = Resources.Load ("CSV/Profile4") as TextAsset;	
			break;

		case 5:
			taStgCsvFile = Resources.Load ("CSV/Profile5") as TextAsset;	
			break;
		
		case 6:
			taStgCsvFile = Resources.Load ("CSV/Profile6") as TextAsset;	
			break;

		default:
			taStgCsvFile = Resources.Load ("CSV/Profile1") as TextAsset;	
			break;
		}
		// Parses the loaded text into the 2-D row/column array that every ctrlTalk call reads.
		strStgLoadText = MyLib.MyCSV.CSVLoad (ref taStgCsvFile);
	}

	
	/// <summary>
	/// Shows row iTalkNo; bTypeWriterOn picks between the typed path and the path that writes the
	/// whole line to uilFullLabel at once.
	/// </summary>
	void ctrlTalk(int iTalkNo, bool bTypeWriterOn, bool bTalkFlg){

		if (goMask.activeSelf == false) {
			goMask.SetActive (true);
		}

		if (goAllNotActive.activeSelf == true) {
			goAllNotActive.SetActive (false);
		}
		
		// The first call opens the talk window and turns its child parts on through
		// setStandChara(); later calls only show the tap button again.
		if (goTalkCommon.activeSelf == false) {
			goTalkCommon.SetActive (true);
			setStandChara();
		
		}
		
		else if (goTalkCommon.activeSelf == true) {
		
			goTap.SetActive (true);
		}
		
		if(bTypeWriterOn){//文字の表示を行う
			
			// goTyperText must be activated before the lookup, since GameObject.Find only returns
			// active objects; the reference is kept until setEndTalk sets it to null.
			if(ttTypingText == null){
				goTyperText.SetActive(true);
				ttTypingText = GameObject.Find ("TyperManager").GetComponent<TypingTextProfile>();
			}

			// A tap during typing does not load the row: the else branch below only raises the
			// typing speed and returns.
			if(ttTypingText.bAnimeStatus == false){
				
				uilFullLabel.text = string.Empty;
				
				ttTypingText.strMessageText = strStgLoadText [iTalkNo, 0].ToString();

				// Column 7 names the still image, loaded from "Bg/"; an empty cell removes the
				// current still.
				setStill (strStgLoadText [iTalkNo, 7]);//静止画の画像名を渡す
				
				// Column 1 holds the first character number and column 9 the second; empty or null
				// means that slot is not used in this row.
				if(strStgLoadText[iTalkNo, 1] != string.Empty && strStgLoadText[iTalkNo, 1] != null){
					bFirstCharaActive = true;
				}else{
					bFirstCharaActive = false;
				}
				
				if(strStgLoadText[iTalkNo, 9] != string.Empty && strStgLoadText[iTalkNo, 9] != null){
					bSecondCharaActive = true;
				}else{
					bSecondCharaActive = false;
				}
				
				//1つ目のキャラクターがいる場合
				if(bFirstCharaActive){
					//名前バー
					goNamePlate.SetActive(true);
					UilNameRabel.enabled = true;
					
					//csvの番号に従って画像を設定
					setStandCharaOrFaceIcon(strStgLoadText[iTalkNo, 4], strStgLoadText[iTalkNo, 12]);//1つ目のキャラクターのステートを表示
					
					// Columns used here: 4 is the display mode, 12 the kankaku flag, 3 the hand
					// and 2 the face.
					setChara(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 12], strStgLoadText[iTalkNo, 4]);//Csvで指定したキャラクターを表示
					setBody(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 4]);//体を設定
					setHand(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 3], strStgLoadText[iTalkNo, 4]);//手を設定
					setFace (strStgLoadText [iTalkNo, 2], strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 4]);//表情を設定
				}
				if (bSecondCharaActive){
					
					goNamePlate.SetActive(true);
					UilNameRabel.enabled = true;
					
					//csvの番号に従って画像を設定
					setStandCharaOrFaceIcon("1", strStgLoadText[iTalkNo, 12]);//2つ目のキャラクターのステートを表示
					
					setCharaSecond (strStgLoadText [iTalkNo, 9], strStgLoadText [iTalkNo, 12], "1");//Csvで指定したキャラクターを表示
					setBody (strStgLoadText [iTalkNo, 9],"1");//体を設定
					setHand (strStgLoadText [iTalkNo, 9], strStgLoadText [iTalkNo, 11],"1");//手を設定
					setFace (strStgLoadText [iTalkNo, 10], strStgLoadText[iTalkNo, 9], "1");//表情を設定
				}
				//1つめが空白の場合
				if (!bFirstCharaActive && bSecondCharaActive){
					
					goNamePlate.SetActive(false);
					UilNameRabel.enabled = false;
					
					strBeforeCharaNum = null;
				}
				
				//1人もしゃべってない場合
				if (!bFirstCharaActive && !bSecondCharaActive){
					
					// With nobody speaking, both the full body and the icon are hidden and both
					// previous character numbers are forgotten.
					goNamePlate.SetActive(false);
					UilNameRabel.enabled = false;
					
					goFullBody.SetActive(false);
					goFaceFullIcon.SetActive(false);
					strBeforeCharaNum = null;
					strBeforeCharaNumSecond = null;
				}
			
			}else{
				ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;//タイプライター演出用文章を更新し、
				return;//演出を切るなら早めに処理を抜ける
			}
			
		}else{
			// The instant path draws the first character only; passing an empty mode to setHand
			// and setFace means the hand sprite is set and the face goes to the icon sprites, not
			// to goFace.
			if(ttTypingText == null){
				goTyperText.SetActive(true);
				ttTypingText = GameObject.Find ("TyperManager").GetComponent<TypingTextProfile>();
			}
			//1つ目のキャラクター
			setStandCharaOrFaceIcon(strStgLoadText[iTalkNo, 4], strStgLoadText[iTalkNo, 12]);//1つ目のキャラクターのステートを表示
			
			setChara(strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 12], strStgLoadText [iTalkNo, 4]);//Csvで指定したキャラクターを表示
			setBody (strStgLoadText [iTalkNo, 1],strStgLoadText [iTalkNo, 4]);//体を設定
			setHand(strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 3], string.Empty);//手を設定
			setFace (strStgLoadText [iTalkNo, 2], strStgLoadText[iTalkNo, 1], string.Empty);//表情を設定
			
			goNamePlate.SetActive(true);
			UilNameRabel.enabled = true;
			
			

			// '@' in the CSV text marks a line break, so "A@B" is shown on two lines.
			uilFullLabel.text = strStgLoadText[iTalkNo, 0].ToString().Replace('@', '\n');
			

		}
		
		//セリフ中の画像コントロールフラグをもどす
		iNameControlFlg = 0;


		
		//現在のタイプ用のコマンド(csv参照)により演出を分岐する
		//次の吹き出しを表示する
		//0　1　2　3　4　5　6　7　8　9　10　11　12　13
		//セリフ　キャラ　表情　手　配置　コマンド(Next)　分岐先　背景　ステート　
		//BGM_SE　カンカク演出　カンカク演出時間
		if(strStgLoadText[iTalkNo, 5] == "Next" && !ttTypingText.bAnimeStatus){//コマンド
			
			// The skip button is shown only when AppManager.instance.bkakinSkipBtn is set.
			if(AppManager.instance.bkakinSkipBtn){
				goSkip.SetActive(true);
			}
			// Registers setNextTalk as goTap's target with the next row number, e.g. row 5 passes
			// "6".
			MyLib.MyMethod.setBm (ref goTap,"setNextTalk", MyLib.MyDT.EnumBtnTarget.SceneManager,
			                      new string[]{(iTalkNo+1).ToString()}, false);
			
			// A kankaku row hides the text and tap button and pauses for column 13 plus one
			// second, e.g. "2.5" gives 3.5 s; an empty or non-numeric column 13 makes float.Parse
			// throw. The return skips textshow here because scNextTalk starts the text after the
			// pause.
			if(strStgLoadText[iTalkNo, 12] == "1"){
				
				goTyperText.SetActive(false);
				goTap.SetActive(false);
				
				StartCoroutine(scNextTalk(float.Parse(strStgLoadText[iTalkNo, 13]) + 1.0f, iTalkNo));
				return;
				
			}
			
			else {
				
				ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
			}
			
			
		}
		//終了
		else if(strStgLoadText[iTalkNo, 5] == "End" && !ttTypingText.bAnimeStatus){
			
			// An "End" row hides the skip button; an empty column 6 binds the tap to setEndTalk,
			// otherwise column 6 holds the row number to jump to through setNextTalk.
			goSkip.SetActive(false);
			
			if(strStgLoadText[iTalkNo, 6] == string.Empty || strStgLoadText[iTalkNo, 6] == null ){
				MyLib.MyMethod.setBm (ref goTap,"setEndTalk", MyLib.MyDT.EnumBtnTarget.SceneManager,
				                      new string[]{iTalkNo.ToString(), "0"}, false);
			}
			
			else {
				
				
				MyLib.MyMethod.setBm (ref goTap,"setNextTalk", MyLib.MyDT.EnumBtnTarget.SceneManager,
				                      new string[]{strStgLoadText[iTalkNo, 6].ToString()}, false);
			}
			ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
		}
		
		// Reached on every path that does not return early, including rows whose command is
		// neither "Next" nor "End".
		ttTypingText.textshow();//セリフを表示
	}
	

	void setStill(string strStillName){
		
		// Empty name removes the still; a new name destroys the old one and loads the new one; the
		// same name keeps the existing object. Rows "A","A","B" load A once and replace it at B.
		if(strStillName == null || strStillName == string.Empty){
			resetStill();
			return;
		}
		
		else if(strStillName != strStillNameTmp){
			
			resetStill();
		}
		
		if(goStill == null){
			
			setBottomObj("Bg/"+strStillName, ref goStill );
		}
		
		strStillNameTmp = strStillName;
	}
	
	void setBg(string strBgName){
		
		// Same replace-or-keep rule as setStill, applied to goBg.
		if(strBgName == null || strBgName == string.Empty){
			resetBg();
			return;
		}
		
		else if(strBgName != strBgNameTmp){
			
			resetBg();
		}
		
		if(goBg == null){
			
			setBottomObj("Bg/" + strBgName, ref goBg);
		}
		
		strBgNameTmp = strBgName;
	}
	
	
	void resetStill(){ 
		
		// The field is set to null after Destroy so the null checks in setStill see that nothing
		// is loaded.
		Destroy (goStill);
		goStill = null;
		
	}
	
	void resetBg(){
		Destroy (goBg);
		goBg = null;
		
	}
		
	
	void setNextTalk(string[] strArrArg){
		
		// While text is still typing, a tap only speeds it up; the next tap after typing has
		// finished plays the sound and loads the row.
		if(ttTypingText.bAnimeStatus){//タイピング中なら
			ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
		return;
		}
		//タイピングが終わったら次に進む
		else if(!ttTypingText.bAnimeStatus){
			AudioManager.instance._Play ("cancel");
		}
		// strArrArg[0] must be an integer string for int.Parse; it is the row number bound in
		// ctrlTalk.
		int iArg = int.Parse(strArrArg [0]);	
		ctrlTalk (iArg, true, true);//引数で指定したセリフ順へ移動
		
		
	}
	
	IEnumerator scNextTalk(float fInterbal, int iTalkNo){
		
		// bScNextTalk starts false, so the first pause plays the TalkSet tween through
		// setTweenTag; later pauses use setPlayForwardTweenTag.
		if(!bScNextTalk){
			//資料分を消すとともに、カンカク演出を入れる
			//現在の演出セットを、Subセット演出の最初の番号にして、再生する
			MyLib.MyMethod.setTweenTag ("TalkSet");
			bScNextTalk = true;
		}
		//読み戻してたら戻す
		else if (bScNextTalk){
			
			//表示済なら現在の演出セットを逆再生して元に戻す
			
			MyLib.MyMethod.setPlayForwardTweenTag ("TalkSet");
		}
		
		
		
		//演出を止める
		ttTypingText.bWaitTalk = true;
		
		yield return new WaitForSeconds(fInterbal);
		//元に戻して次へ
		UilNameRabel.GetComponent<UILabel>().text = strTmpKankakuName;

		
		MyLib.MyMethod.resetReverseTweenTag ("TalkSet");
		
		yield return new WaitForSeconds(0.5f);
		
		ttTypingText.bWaitTalk = false;
		
		// Shows whichever sprite setStandCharaOrFaceIcon deferred, before the CharaSet and
		// CharaIconSet tweens play.
		if(bKankakuFullBody){
			goFullBody.SetActive(true);
		}
		

		if(bKankakuFaceIcon){
			goFaceFullIcon.SetActive(true);
		}
		
		MyLib.MyMethod.setTweenTag ("CharaSet");
		MyLib.MyMethod.setTweenTag ("CharaIconSet");
		
		goTap.SetActive(true);
		goTalkCommon.SetActive(true);

		
		// Typing restarts at normal speed; both deferred flags are cleared so the next row starts
		// without them.
		ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
		ttTypingText.textshow();
		
		bKankakuFaceIcon = false;
		bKankakuFullBody = false;
		
	}
	
	//セリフが終了し、ボタンを押した時の処理
	void setEndTalk(string[] strArrArg){

		//タイプ中
		if(ttTypingText.bAnimeStatus){
			// Same speed-up as in setNextTalk, and bHighSpeed is also set.
			ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
			ttTypingText.bHighSpeed = true;
			return;
		}
		
		//タイプが終わって終了
		else {
			
			// Order matters: the typewriter state is cleared while ttTypingText still exists, then
			// the window is closed, the typer is hidden and its reference dropped so a later
			// ctrlTalk looks it up again, and the character memory is cleared.
			resetAllTalk();//諸々初期化
			AudioManager.instance._Play ("cancel");
			setInitTalk();
			goTyperText.SetActive(false);
			ttTypingText = null;
			InitFirstSeconFlg();
			bTalkingFlg = false;
			// Leaves through setNextScene, which also increments
			// AppManager.instance.iChallengeStgNum.
			setNextScene(new string[]{"Gallery"});
			
			// Frees assets that are no longer referenced after the talk is closed.
			Resources.UnloadUnusedAssets();
			
		}
		
	}
	
	//立ち絵状態で呼ばれる関数
	void setStandChara(string strCharaNum){
		
		// Draws the character as a full body with face 1 and hand 1, enables goFullBody's
		// BoxCollider and binds it to setCharaTap with the character number, then plays CharaSet
		// and turns TalkSet off.
		goFullBody.SetActive(true);
		goFaceFullIcon.SetActive(false);
		
		setChara(strCharaNum, string.Empty, "1");//Csvで指定したキャラクターを"立ち絵"で表示
		setBody(strCharaNum, "1");//体を設定
		setHand(strCharaNum, "1", "1");//手を設定
		setFace("1", strCharaNum, "1");//表情を設定
		
		goFullBody.transform.GetComponent<BoxCollider>().enabled = true;
		MyLib.MyMethod.setBm (ref goFullBody, "setCharaTap", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] {strCharaNum}, false); 
		
		goTalkCommon.SetActive(true);
		
		MyLib.MyMethod.setTweenTag("CharaSet");
		MyLib.MyMethod.setOffTag ("TalkSet");
	}
	

	
	//バストアップで呼ばれる
	void setChara(string strCharaNum, string strKankakuNum, string strStandOrIconNum){
		
		
		// An empty character clears all sprite atlases and hides the name, so no image from the
		// previous row is left on screen.
		if(strCharaNum == string.Empty || strCharaNum == null){
			
			//キャラクターが指定されていない場合
			goNamePlate.SetActive(false);
			UilNameRabel.enabled = false;
			goFullBody.GetComponent<UISprite>().atlas = null;
			goFace.GetComponent<UISprite>().atlas = null;
			goFaceIcon.GetComponent<UISprite>().atlas = null;
			goFaceFullIcon.GetComponent<UISprite>().atlas = null;
			goEye.GetComponent<UISprite>().atlas = null;
			goEyeIcon.GetComponent<UISprite>().atlas = null;
			goHand.GetComponent<UISprite>().atlas = null;
			return;
		}
		
		// The CharaSet motion plays only for a full-body row whose character differs from the
		// previous first-slot character and from the last second-slot character, or when the same
		// character comes back from icon to full body. Two full-body rows of character 2 play it
		// once; icon then full body plays it again.
		if(strBeforeCharaNum != strCharaNum && strStandOrIconNum == "1"){//変わっていた場合だけモーションを再生
			//前のセリフと、人物が違い、立ち絵の場合は、最初の一回だけモーションをさせる
			if(strCharaNum != strBeforeCharaNumSecond){
				
				MyLib.MyMethod.setTweenTag ("CharaSet");
			}
		}
		
		else if (strBeforeCharaNum == strCharaNum && strBeforeStandOrIconNum == "2" && strStandOrIconNum == "1"){
			
			//顔から立ち絵に戻った場合
			MyLib.MyMethod.setTweenTag ("CharaSet");
		}
		
		if(strStandOrIconNum == "1"){
			setFullBody(strCharaNum, strKankakuNum);
		}
		
		else if(strStandOrIconNum == "2"){
			
			setIcon(strCharaNum, strKankakuNum);
		}
		
		else if(strStandOrIconNum == string.Empty){
			// An empty mode draws no sprite and only writes the name through setNameLabel.
			setNameLabel (strCharaNum);
		}
		if(strCharaNum == string.Empty || strCharaNum == null){//キャラ設定がない場合何もしない
			goEye.GetComponent<UISprite>().spriteName = string.Empty;
			return;
		}
		
		// Remembered for the motion test on the next row.
		strBeforeCharaNum = strCharaNum;
		strBeforeStandOrIconNum = strStandOrIconNum;
	}
	
	//２つ目のキャラが選ばれた時の設定
	void setCharaSecond(string strCharaNum, string strKankakuNum, string strStandOrIconNum){
		// Same clearing as setChara for an empty slot; the second slot never plays the CharaSet
		// motion and only records strBeforeCharaNumSecond.
		if(strCharaNum == string.Empty || strCharaNum == null){
			//キャラクターが指定されていない場合
			goNamePlate.SetActive(false);
			UilNameRabel.enabled = false;
			goFullBody.GetComponent<UISprite>().atlas = null;
			goFace.GetComponent<UISprite>().atlas = null;
			goFaceIcon.GetComponent<UISprite>().atlas = null;
			goFaceFullIcon.GetComponent<UISprite>().atlas = null;
			goEye.GetComponent<UISprite>().atlas = null;
			goEyeIcon.GetComponent<UISprite>().atlas = null;
			goHand.GetComponent<UISprite>().atlas = null;
			return;
		}

		if(strStandOrIconNum == "1"){
			setFullBody(strCharaNum, strKankakuNum);
		}
		
		else if(strStandOrIconNum == "2"){
			
			setIcon(strCharaNum, strKankakuNum);
		}
		
		strBeforeCharaNumSecond = strCharaNum;
	}

	//表情を設定する
	void setFace(string strFaceNum, string strCharaNum, string strStandOrIcon){

		// An empty face clears only goFace; the icon face sprites keep their last value.
		if(strFaceNum == string.Empty || strFaceNum == null ){
			goFace.GetComponent<UISprite>().spriteName = string.Empty;
			return;
		}
		
		// One-digit faces are padded, so face "3" for character "2" gives "chara02_face03" in
		// full-body mode or "charawindow02_face03" in icon mode.
		if(strFaceNum.Length == 1){
			strFaceNum = "0"+strFaceNum;
		}
		
		if (strStandOrIcon == "1") {
			goFace.GetComponent<UISprite>().spriteName = "chara0"+strCharaNum+"_face"+strFaceNum;
		}else{
			goFaceIcon.GetComponent<UISprite>().spriteName = "charawindow0"+strCharaNum+"_face"+strFaceNum;
			goFaceFullIcon.GetComponent<UISprite>().spriteName = "charawindow0"+strCharaNum;
		}
	}
	
	//顔や立ち絵の表示設定
	void setStandCharaOrFaceIcon(string strStandOrIcon, string strKankakuFlg){
		//NULLの場合
		if(strStandOrIcon == null || strStandOrIcon == string.Empty){//立ち絵をコントロールする
			// An empty mode hides both the full body and the icon; a value other than "1" or "2"
			// changes nothing.
			goFullBody.SetActive(false);
			goFaceFullIcon.SetActive(false);
			
			return;
		}
		

		//立ち絵演出の場合
		switch(strStandOrIcon){
			
		case "1":
			
			//カンカク処理の場合は非表示にする
			if(strKankakuFlg == "1"){
				
				goFullBody.SetActive(false);
				goFaceFullIcon.SetActive(false);
				bKankakuFullBody = true;
				return;
			}
			//2人の場合
			else if(bFirstCharaActive && bSecondCharaActive){
				// With two speakers both the full body and the icon object are shown.
				goFullBody.SetActive(true);
				goFaceFullIcon.SetActive(true);
				
			}else{
				goFullBody.SetActive(true);
				goFaceFullIcon.SetActive(false);
			}
			
			
			break;
			
		case "2":
			//カンカクの場合
			if(strKankakuFlg == "1"){
				
				goFullBody.SetActive(false);
				goFaceFullIcon.SetActive(false);
				bKankakuFaceIcon = true;
				return;
			}
			
			else if(bFirstCharaActive && bSecondCharaActive){
				goFullBody.SetActive(true);
				goFaceFullIcon.SetActive(true);
				return;
				
			}else if(bFirstCharaActive && !bSecondCharaActive){
				//1つ目が顔アイコンの場合
				
				goFullBody.GetComponent<UISprite>().atlas = null;
				goFace.GetComponent<UISprite>().atlas = null;
				goEye.GetComponent<UISprite>().atlas = null;
				goHand.GetComponent<UISprite>().atlas = null;
			}
			
			goFullBody.SetActive(false);
			goFaceFullIcon.SetActive(true);
			break;
		}
	}
	
	//体を設定
	void setBody(string strCharaNum, string strStandOrIcon){
		
		//アイコン
		if(strStandOrIcon == "2"){
			return;
		}
		
		//立ち絵
		else if(strStandOrIcon == string.Empty || strStandOrIcon == null){
			goFullBody.GetComponent<UISprite>().spriteName = string.Empty;
			return;
		}
		
		//立ち絵
		if(strStandOrIcon == "1"){
			
			goFullBody.GetComponent<UISprite>().spriteName = "chara0"+strCharaNum;
		}
		
	}
	
	//手を設定
	void setHand(string strCharaNum, string strHandNum, string strStandOrIcon){
		
		//アイコン
		if(strStandOrIcon == "2"){
			return;
		}
		
		else if(strHandNum == string.Empty || strHandNum == null){
			
			//手の指定がない場合は1番目の手画像を使う
			goHand.GetComponent<UISprite>().spriteName = "chara0"+strCharaNum+"_hand1";
			return;
		}
		
		//手が表示されない
		else if (strHandNum == "6") {
			goHand.GetComponent<UISprite>().spriteName = string.Empty;
			return;
		} else{
			
			
			goHand.GetComponent<UISprite>().spriteName = "chara0"+strCharaNum+"_hand"+strHandNum;
		}
		
	}
	
	//タイプライターの状態を初期化する
	void resetAllTalk(){
		
		// Clears the text and all animation flags so the next ctrlTalk sees bAnimeStatus as false
		// and loads a new row.
		ttTypingText.strMessageText = string.Empty;
		ttTypingText.strViewText = string.Empty;
		ttTypingText.iTextQLen = 0;
		ttTypingText.bAnimeStatus = false;
		ttTypingText.bAnimeStatusFirstLoad = false;
		ttTypingText.bHighSpeed = false;
		ttTypingText.bNormalSpeed = false;
		ttTypingText.bAnimeStart = false;
		
	}
	
	//立ち絵の設定
	void setFullBody(string strCharaNum, string strKankakuNum){
		// Points the body, face, eye and hand sprites at the character's full-body atlas. A
		// kankaku row blanks the name and keeps it for scNextTalk; otherwise the name is written
		// unless both speakers are active and a name was already set this row.
		switch(strCharaNum){
			
		case "1":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
			
			
			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "内海 千夏";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
				iNameControlFlg = 1;
			}
			break;
			
		case "2":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara2;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "土御门 丽香";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
				iNameControlFlg = 1;
			}
			break;
			
		case "3":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara3;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "取卷 泰子";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
				iNameControlFlg = 1;
			}
			break;
			
		case "4":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara4;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "雾岛 小枝";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
				iNameControlFlg = 1;
			}
			break;
			
		case "5":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara5;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "穴作";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "穴作";
				iNameControlFlg = 1;
			}
			break;
			
		case "6":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
			goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
			goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
			goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara6;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "园原 彩虹";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
				iNameControlFlg = 1;
			}
			break;
			
		// An unknown character number blanks and disables the name label and leaves the atlases as
		// they were.
		default:
			UilNameRabel.GetComponent<UILabel>().text = string.Empty;
			UilNameRabel.enabled = false;
			break;
			
		}
		//立ち絵が表示される場合
		if(goFullBody.activeSelf || bKankakuFullBody){
			goEye.GetComponent<UISprite>().spriteName = "chara0"+strCharaNum+"_eye_1";
			goEye.GetComponent<UISpriteAnimation>().namePrefix = "chara0"+strCharaNum+"_eye_";
		}
	}
	
	
	//アイコンの設定
	void setIcon(string strCharaNum, string strKankakuNum){
		// Icon counterpart of setFullBody: points the icon face, full icon and icon eye at the
		// character's window atlas and applies the same name handling.
		switch(strCharaNum){
			
		case "1":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "内海 千夏";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
				iNameControlFlg = 1;
			}
			break;
			
		case "2":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "土御门 丽香";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
				iNameControlFlg = 1;
			}
			break;
			
		case "3":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "取卷 泰子";
			}else{
				UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
			}
			break;
			
		case "4":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "雾岛 小枝";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
				iNameControlFlg = 1;
			}
			break;
			
		case "5":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "穴作";
			}else{
				UilNameRabel.GetComponent<UILabel>().text = "穴作";
			}
			break;
			
		case "6":
			uilFullLabel.color = new Color32(255,255,255,255);
			goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;
			goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;
			goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;

			if(strKankakuNum == "1"){
				UilNameRabel.GetComponent<UILabel>().text = string.Empty;
				strTmpKankakuName = "园原 彩虹";
			}else if(!bFirstCharaActive || !bSecondCharaActive || iNameControlFlg != 1){
				UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
				iNameControlFlg = 1;
			}
			break;
			
		default:
			UilNameRabel.GetComponent<UILabel>().text = string.Empty;
			UilNameRabel.enabled = false;
			break;
			
		}
		//アイコンが設定された場合
		if(goFaceFullIcon.activeSelf || bKankakuFaceIcon){
			
			goEyeIcon.GetComponent<UISprite>().spriteName = "charawindow0"+strCharaNum+"_eye_1";
			goEyeIcon.GetComponent<UISpriteAnimation>().namePrefix="charawindow0"+strCharaNum+"_eye_";
		}
		
	}
	
	//初期の状態に戻す
	void InitFirstSeconFlg(){
		// After this the next talk starts with no speakers remembered, so the first full-body
		// character plays its motion again.
		bFirstCharaActive=false;
		bSecondCharaActive=false;
		strBeforeCharaNum=null;
		strBeforeCharaNumSecond=null;
	}
	
	
	//会話表示を閉じる
	void setInitTalk(){

		goTalkCommon.SetActive(false);

		goMask.SetActive (false);
	}
	
	/// <summary>
	/// Hides the talk window but sets its four children active again and disables the full-body
	/// collider.
	/// </summary>
	void resetStandChara(){
		
		goTalkCommon.SetActive(false);
		
		// The talk window must contain children named "WindowBack", "Tap", "FullLabel" and
		// "NameLabel".
		goTalkCommon.transform.FindChild("WindowBack").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("Tap").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("FullLabel").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("NameLabel").gameObject.SetActive(true);
		
		goFullBody.transform.GetComponent<BoxCollider>().enabled = false;

		
	}

	/// <summary>
	/// Opens the talk window with all four children active and leaves goFullBody's BoxCollider
	/// disabled during dialogue.
	/// </summary>
	void setStandChara(){
		
		goTalkCommon.SetActive(true);

		goTalkCommon.transform.FindChild("WindowBack").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("Tap").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("FullLabel").gameObject.SetActive(true);
		goTalkCommon.transform.FindChild("NameLabel").gameObject.SetActive(true);
		
		goFullBody.transform.GetComponent<BoxCollider>().enabled = false;

		
	}
	
	void setNameLabel(string strCharaNum){
		//２人目のキャラならセットしない
		if(bFirstCharaActive && bSecondCharaActive && iNameControlFlg == 1){
			return;
		}
		
		switch(strCharaNum){
			
		case "1":
			UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
			iNameControlFlg = 1;
			break;
			
		case "2":
			UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
			iNameControlFlg = 1;
			break;
			
		case "3":
			UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
			iNameControlFlg = 1;
			break;
			
		case "4":
			UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
			iNameControlFlg = 1;
			break;
			
		case "5":
			UilNameRabel.GetComponent<UILabel>().text = "穴作";
			iNameControlFlg = 1;
			break;
			
		case "6":
			UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
			iNameControlFlg = 1;
			break;
			
		// An unknown number blanks and disables the label without touching iNameControlFlg.
		default:
			//それ以外なら表示しない
			UilNameRabel.GetComponent<UILabel>().text = string.Empty;
			UilNameRabel.enabled = false;
			break;
			
		}
	}
}
