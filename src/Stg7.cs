using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// scenario07
/// </summary>
public class Stg7 : StgBase {

///////////////////////
////スキップ処理用
///////////////////////
	private string strSkipNum;



///////////////////////
////各イベントオプション別トーク設定
///////////////////////
	public bool bHondanaKakunou1;
	public bool bHondanaKakunou2;
	public bool bHondanaKakunou3;

	private GameObject goEffect;
	private bool b102KyousituTalk;

	private bool bGarekiTalk;
	private bool bSuitCaseTalk;

	//順番が関係しているのでここで自動取得した順番を確定する
	public List<string> hondanaListItem=new List<string>(){"item17","item15","item18"};

	private GameObject goHondanaBook;



	protected override void AwakeStg(){
	}
	protected override void StartStg(){

		//プレイ中ステージと背景No取得
		iNowBg = 9;

		//フェードイン（白）は非表示にしておく
		GC_GameManager.goFadeIn.SetActive(false);


		AudioManager.instance._SetData("bgm",enumSoundType.BGM,false,1,true);
		AudioManager.instance._SetData("gareki",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("kuzure",enumSoundType.SE,false,0.8f,false);
		AudioManager.instance._SetData("number",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa3",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa2",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("gasa1",enumSoundType.SE,false,1f,false);
		AudioManager.instance._SetData("dota",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("chikachika",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("kaisou",enumSoundType.BGM,false,0.5f,true);
		AudioManager.instance._SetData("fumikomi",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("clash",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("stone",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("bar",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("nigeru",enumSoundType.SE,false,0.5f,false);
		AudioManager.instance._SetData("bookclose",enumSoundType.SE,false,0.5f,false);

		AudioManager.instance._Play("kaisou");

		//秋の道具が使われているか
		chkSyuukaiItem();
		//CSVからテキストを反映させる
		setCsvData();

		//ヘッダーとフッターは非表示
		GC_GameManager.goHeader.SetActive(false);
		GC_GameManager.goFogs.SetActive(false);

		//初期化メソッド実行

		setObjBaseBg18();
		setObjOpteBg18();
		setFooterBtnParamOpt();


	
		StartCoroutine("scStartKaisou");

		ClickHandler.Instance.onHideBtnClick();
		//本棚のフラグ
		bHondanaKakunou1=true;
		bHondanaKakunou2=true;
		bHondanaKakunou3=true;
	

	}
		


	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg1()
	{
		this.setBottomObj("Bg/Bg01",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot01";
	}
	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg1()
	{
		if(!bAnasakuTalk&&!bTorimakiTalk&&!bKirisimaTalk&&bReikaTalk){
			this.setStandChara("5");
		}

		this.goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		this.goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg2()
	{
		this.setBottomObj("Bg/Bg02",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot02";
	}
	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg2()
	{
		this.goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
		this.goBg.transform.FindChild("ita1").gameObject.SetActive(true);
		this.goBg.transform.FindChild("ita2").gameObject.SetActive(true);
		this.goBg.transform.FindChild("tonikai").gameObject.SetActive(true);
	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg3()
	{
		this.setBottomObj("Bg/Bg03",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot03";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg3()
	{
		// The wall and mirror states follow the ofuda flags. When item36 is already held but the
		// scene has not started, nothing changes in this room.
		if(bScOfudaStart&&bItem36Get){
			this.goBg.transform.FindChild("kabe").gameObject.SetActive(false);
		}else if(bScOfudaStart&&!bItem36Get){
			this.goBg.transform.FindChild("kabe").gameObject.SetActive(false);
			this.goBg.transform.FindChild("kagami").gameObject.SetActive(true);
		}else if(!bScOfudaStart&&!bItem36Get){
			this.goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
		}


	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg4()
	{
		this.setBottomObj("Bg/Bg04",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot04";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg4()
	{
		//トビラ
		MyLib.MyMethod.setDestroyTag("BgTobira");

		this.goBg.transform.FindChild("book1").gameObject.SetActive(false);
		this.goBg.transform.FindChild("key").gameObject.SetActive(false);
	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg5()
	{
		this.setBottomObj("Bg/Bg05",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot05";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg5()
	{
		// Before the 102 classroom talk, the room keeps its door objects; after that talk the
		// doors are destroyed.
		if(bKirisimaTalk&&bItem22Get&&!b102KyousituTalk){
			
			this.goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
			this.goBg.transform.FindChild("reika").gameObject.SetActive(true);
			if(!bSuitCaseTalk){
				this.goBg.transform.FindChild("suitcase").gameObject.SetActive(true);
			}
			return;
		}

		//トビラ
		MyLib.MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
		this.goBg.transform.FindChild("reika").gameObject.SetActive(true);
		if(!bSuitCaseTalk){
			this.goBg.transform.FindChild("suitcase").gameObject.SetActive(true);
		}
	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg6()
	{
		this.setBottomObj("Bg/Bg06",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot06";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg6()
	{
		if(!bKirisimaTalk&&b102KyousituTalk&&bSuitCaseTalk  ){
			this.setStandChara("4");
		}

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg7()
	{
		this.setBottomObj("Bg/Bg07",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot07";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg7()
	{
		if(bAnasakuTalk&&!bTorimakiTalk&&bKirisimaTalk&&bReikaTalk){
			this.setStandChara("3");
		}

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg8()
	{
		this.setBottomObj("Bg/Bg08",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot08";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg8()
	{
		// Once the gareki talk has happened, the rubble is cleared and the way downstairs is
		// shown, and the default rubble setup is skipped.
		if(bItem22Get&&!bGarekiTalk){
			this.goBg.transform.FindChild("kirisima").gameObject.SetActive(true);
		}else if(bItem22Get&&bGarekiTalk){
			this.goBg.transform.FindChild("kirisima").gameObject.SetActive(false);
			this.goBg.transform.FindChild("gareki").gameObject.SetActive(false);
			this.goBg.transform.FindChild("gareki2").gameObject.SetActive(true);
			this.goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
			return;
		}



		this.goBg.transform.FindChild("gareki").gameObject.SetActive(true);
		this.goBg.transform.FindChild("gareki2").gameObject.SetActive(true);

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg9()
	{
		this.setBottomObj("Bg/Bg09",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot09";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg9()
	{

		MyLib.MyMethod.setDestroyTag("BgTobira");

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg10()
	{
		this.setBottomObj("Bg/Bg10",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot10";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg10()
	{
		if(bDaiyaruLockOpen){
			this.goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg11()
	{
		this.setBottomObj("Bg/Bg11",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot11";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg11()
	{
			MyLib.MyMethod.setDestroyTag("BgTobira");
			this.goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
			this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
			this.goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);

	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg12()
	{
		this.setBottomObj("Bg/Bg12",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot12";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg12()
	{
		if(!bAnasakuTalk&&!bTorimakiTalk&&!bKirisimaTalk&&bReikaTalk&&bGoToRoom  ){
			this.setStandChara("3");
		}
	}

	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg13()
	{
		this.setBottomObj("Bg/Bg13",ref this.goBg);
		GC_GameManager.goBgTitle.SetActive(true);
		GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName="spot13";
	}

	//----------------------------------------------
	//各ページオプションBG設定
	//----------------------------------------------
	protected override void setObjOpteBg13()
	{
		// Five is passed to the random gimmick roll here; when the roll succeeds, the kamadouma is
		// shown.
		if(setLotteryGimmik(5)){
			//カマキーリの位置変更
			this.goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);

			return;
		}
	}


	//----------------------------------------------
	//各ページベースBG設定									
	//----------------------------------------------
	protected override void setObjBaseBg18()
	{
		this.setBottomObj("Bg/Bg18",ref this.goBg);
	}
	protected override void setObjOpteBg18()
	{
	}

	//各ページフッターボタンオプション設定
	//----------------------------------------------
	protected override void setFooterBtnParamOpt()
	{
		// Rooms 1 to 7 form one loop and rooms 8 to 13 form a second loop; left and right wrap at
		// the ends, for example 7 goes to 1 and 13 goes to 8.
		switch (iNowBg)
		{
		case 1:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"7"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"2"});		
			break;
		case 2:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"1"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"3"});		
			break;
		case 3:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"2"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"4"});		
			break;
		case 4:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"3"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"5"});		
			break;
		case 5:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"4"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"6"});		
			break;
		case 6:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"5"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"7"});		
			break;
		case 7:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"6"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"1"});		
			break;
		case 8:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"13"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"9"});		
			break;
		case 9:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"8"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"10"});		
			break;
		case 10:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"9"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"11"});		
			break;
		case 11:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"10"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"12"});		
			break;
		case 12:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"11"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"13"});		
			break;
		case 13:
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"12"});
			MyLib.MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight,"moveView",MyLib.MyDT.EnumBtnTarget.SceneManager,new string[]{"8"});		
			break;
		}
	}




	//背景にあるオブジェクトのアイテム取得トーク等の処理
	protected override void setBgCollider(string[] strArrArg)
	{
		// Taps on the background are ignored while a scare event is running.
		if(bOdokasiEvent){
			return;
		}

		// Any standing character is hidden before a background tap is handled, so it cannot
		// overlap the zoom or talk that the tap opens.
		if(GC_GameManager.goFullBody.activeSelf){
			this.GC_GameManager.goFullBody.SetActive(false);
		}
		switch (strArrArg[0])
		{
		case "mado":
			this.ctrlTalk(54,true,false);
			break;
		case "bg01tobira":
			StartCoroutine("scTobiraAkanaiTalkTwo",strArrArg[0]);
			break;

		case "bg05tobira":
			StartCoroutine("scTobiraAkanaiTalkBg5",strArrArg[0]);
			break;


		//getabako
		case "getabako":
			setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			break;
		//kositu
		case "kositu":
			setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
			break;
		case "senmendai":
			setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName="bg03_zoom_senmen_sen2";
			this.goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("key").gameObject.SetActive(false);

			// The random gimmick path returns early, which skips chkSyuukaiKeyActive at the end.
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
			this.goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName=string.Empty;
			this.goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
			this.goTmp2=this.goZmBg.transform.FindChild("tyoukuireopen").gameObject;
			this.goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
			break;
		case "tyoukuafureru":
			// The chalk box works as a toggle: closing it is instant, while opening it plays a
			// short input-blocking coroutine.
			if(this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf){
				AudioManager.instance._Play("gasa3");
				this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
				return;
			}else{
				StartCoroutine("ScTyoukuireOpen");
			}
			break;
		case "hikidasi1":
			this.goTmp = this.goBg.transform.FindChild("hikidasi1").gameObject;
			AudioManager.instance._Play("open");
			if(this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName=="bg04_hikidashi1_2"){
				this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName="bg04_hikidashi1";
			}else{
				this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName="bg04_hikidashi1_2";
			}

			break;
		case "hikidasi2":
			AudioManager.instance._Play("open");
			if(!this.goBg.transform.FindChild("hikidasi2").gameObject.activeSelf){
				this.goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
				MyLib.MyMethod.setDestroyTag("Item");
			}else if(this.goBg.transform.FindChild("hikidasi2").gameObject){
				this.goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
			}

			break;
		case "book2":
			// The book can only be taken while drawer 1 shows its closed sprite.
			if(this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName=="bg04_hikidashi1_2"){
				return;
			}
			ctrlGetItem(new string[1]{"item17"});
			break;
		case "ofuda":
			// The ofuda scene starts only once; the flag is set at the same moment the coroutine
			// starts, so a second tap cannot start it again. After the scene has played, further
			// taps do nothing.
			if(bSyuukaiToolOn&&!bScOfudaStart){
				StartCoroutine("scOfudaGet");
				bScOfudaStart=true;
				return;
			}else if(bSyuukaiToolOn){
				return;
			}
			this.ctrlTalk(71,true,false);
			break;

		case "jyaguti":
			this.ctrlTalk(14,true,false);
			break;
		case "fusagi":
			this.ctrlTalk(10,true,false);
			break;
		case "ita":
			this.ctrlTalk(12,true,false);
			break;
		case "book1":
			this.ctrlTalk(13,true,false);
			break;
		case "benki":
			this.ctrlTalk(16,true,false);
			break;
		case "gomibako":
			if(setLotteryGimmik(5)){
				startKamadouma();
				return;
			}

			this.ctrlTalk(17,true,false);
			break;
		case "rakugaki":
			this.ctrlTalk(33,true,false);
			break;
		case "tukue_futa":
			AudioManager.instance._Play("tukue");
			if(this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName=="bg05_09_zoom_tenban1"){
				this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName="bg05_09_zoom_tenban2";
			}else{
				this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName="bg05_09_zoom_tenban1";
			}

			break;
		case "hondanazoom":
			this.ctrlTalk(6,true,false);
			break;
		case "hondana":
			setBgZm(strArrArg[0]);
			setHondana();
			break;
		case "todana":
			setBgZm(strArrArg[0]);

			this.goZmBg.transform.FindChild("driver").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("book").gameObject.SetActive(false);
			break;

		case "todanadoor":
			StartCoroutine("scTodanaOpen");
			break;
		case "daiyaru":
			this.ctrlTalk(30,true,false);
			setBgZm(strArrArg[0]);
			break;
		case "daiyarutosyo":
			// Entering this zoom needs the four character talks to be done.
			if(bAnasakuTalk&&bReikaTalk&&bKirisimaTalk&&bTorimakiTalk){
				setBgZm(strArrArg[0]);
				return;
			}
			this.ctrlTalk(147,true,true);
			break;



		case "nagasidai":
			setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("musisigai").gameObject.SetActive(false);
			break;


		case "haisuikoufuta":
			// An empty sprite name means the drain cover is already open, so only the first tap
			// opens it and rolls the random gimmick.
			if(this.goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName!=string.Empty){
				this.goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName=string.Empty;
				AudioManager.instance._Play("gasa2");
				if(setLotteryGimmik(5)){
					startKamadoumaTobi();
				}
				return;
			}
			break;
		case "kagami":
			//この台詞待機中は反応しない
			if(!bGarekiTalk){
				return;
			}

			setBgZm(strArrArg[0]);
			break;
		case "todanabook":
			ctrlGetItem(new string[1]{"item18"});
			break;

		case "tenbin":
			AudioManager.instance._Play("gasa3");
			this.goZmBg.transform.FindChild("tenbin").gameObject.GetComponent<TweenPosition>().enabled=true;
			// The collider is turned off so the scale slide plays only once for each zoom.
			this.goZmBg.transform.FindChild("tenbin").gameObject.GetComponent<BoxCollider>().enabled=false;
			if(!bItem22Get){
				this.goZmBg.transform.FindChild("gunte").gameObject.SetActive(true);
				return;
			}
			break;
		case "garasu":
			this.ctrlTalk(25,true,false);
			break;
		case "kabe":
			this.ctrlTalk(11,true,false);
			break;
		case "jyagutibg12":
			this.ctrlTalk(15,true,false);
			break;
		case "bookSecond":
			ctrlGetItem(new string[1]{"item15"});
			Destroy(this.goZmBg.transform.FindChild("book2_203").gameObject);
			break;
		case "tosyocard":
			ctrlGetItem(new string[1]{"item16"});
			Destroy(this.goZmBg.transform.FindChild("tosyocard").gameObject);
			break;
		case "harigami":
			this.ctrlTalk(171,true,true);
			break;
		case "yaburetaofuda":
			break;
		case "bg08gareki":
			this.ctrlTalk(82,true,true);
			break;
		case "reika":
			this.ctrlTalk(179,true,true);
			break;
		case "bg5suitcase":
			AudioManager.instance._Play("bookclose");
			this.ctrlTalk(232,true,true);
			bSuitCaseTalk=true;
			this.goBg.transform.FindChild("suitcase").gameObject.SetActive(false);
			break;

		}
		chkSyuukaiKeyActive();
	}
	private System.Collections.IEnumerator scOfudaGet(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled=true;
		AudioManager.instance._Play("kotodama");
		
		yield return new WaitForSeconds(3.0f);

		this.goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled=true;

		yield return new WaitForSeconds(1.0f);

		this.goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.ctrlSyuukaiTool();

		this.goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
		this.goBg.transform.FindChild("kabe").gameObject.SetActive(false);
		this.goBg.transform.FindChild("kagami").gameObject.SetActive(true);


		this.GC_GameManager.goAllNotActive.SetActive(false);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(true);

	}
	private System.Collections.IEnumerator scTodanaOpen(){
		AudioManager.instance._Play("open");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		if(setLotteryGimmik(5)){
			this.goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);
		}
		// The cupboard door is set for a 2-second single slide. If the random head appears, the
		// slide is cut short after 1.5 seconds by the scare.
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration=2.0f;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x=-529.27f;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style=UITweener.Style.Once;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled=true;
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		if(this.goZmBg.transform.FindChild("namakubi").gameObject.activeSelf){
			
			yield return new WaitForSeconds(1.5f);
			StartCoroutine("scStartOdokasiNamakubi");
			this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled=false;
			this.GC_GameManager.goAllNotActive.SetActive(false);
			yield break;
		}

		yield return new WaitForSeconds(2.0f);
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled=false;


	}


	//アイテムタップ別トーク作成
	protected override void setItemTalkCommon(string strItemName)
	{
		if(GC_GameManager.bZmItemSelect){
			return;
		}

		switch (strItemName)
		{
		case "item22":
			ctrlTalk(95,false,true);
			break;

		case "item38":
			// Which talk for item38 is picked depends on whether every hidden item has been
			// collected.
			if(this.bKakusiItemAllComp){
				ctrlTalk(29,false,false);
			}else if(!this.bKakusiItemAllComp){
				ctrlTalk(28,false,false);
			}
			break;
		default:
			break;
		}
		GC_GameManager.goTap.SetActive(false);
		GC_GameManager.goZmItemBgBatu.SetActive(true);

	}
	//アイテム使用時のチェンジアップ
	protected override void setItemChange(string[] strArrArgs)
	{
		AudioManager.instance._Play("bookclose");
		this.GC_GameManager.goHeaderOff.SetActive(false);
		// The argument holds only the item number, so "item" is added in front of it to match the
		// case labels.
		switch ("item"+strArrArgs[0].ToString())
		{

		case "item15":
			// Each book or card item toggles between its _1 and _2 sprite, and the current sprite
			// name decides which talk is played. A sprite matching neither does nothing.
			if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book2_1"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book2_2";
				this.ctrlTalk(44,false,true);
			}else if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book2_2"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book2_1";
				this.ctrlTalk(42,false,true);
			}
			break;

		case "item16":
			if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_card_1"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_card_2";
				this.ctrlTalk(30,false,true);
			}else if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_card_2"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_card_1";
				this.ctrlTalk(29,false,true);
			}
			break;

		case "item17":
			if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book1_1"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book1_2";
				this.ctrlTalk(44,false,true);
			}else if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book1_2"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book1_1";
				this.ctrlTalk(31,false,true);
			}
			break;

		case "item18":
			if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book3_1"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book3_2";
				this.ctrlTalk(44,false,true);
			}else if(this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName=="item_book3_2"){
				this.GC_ItemManager.goZmItem.GetComponent<UISprite>().spriteName="item_book3_1";
				this.ctrlTalk(43,false,true);
			}
			break;


		}
	}


	//トーク終了時設定
	protected override void setEndTalkOption(string[] strArrArg)
	{
		switch (strArrArg[0].ToString())
		{
		case "1":
			StartCoroutine(scObakeReturn(goObake,2));
			break;

		case "3":
			StartCoroutine("scObakeReturnNonSelf");
			break;
		case "5":
			// The talk that follows is always the ending talk number plus one, so for example talk
			// 5 leads into talk 6 on Bg16.
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"16"));
			break;
		case "7":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"18"));
			break;
		case "13":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"17"));
			break;
		case "19":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"18"));
			break;
		case "28":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"17"));
			break;
		case "32":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"18"));
			break;
		case "42":
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,"17"));
			break;

		case "53":
			setTweenAlphaReset();
			this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			StartCoroutine(scStartWhiteFadeTalk(int.Parse(strArrArg[0].ToString())+1,string.Empty));
			AudioManager.instance._StopEffect("kaisou",1.0f);
			break;
		case "63":
			StartCoroutine("scDreamWakeUp");
			break;
		case "66":
			StartCoroutine("scSibarare");
			break;
		case "77":
			StartCoroutine("scNawaHodoku");
			break;
		case "80":
			StartCoroutine("scGarekiSound");
			break;
		case "100":
			this.goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
			break;

		case "116":
			StartCoroutine("scTetuzankou");
			break;
		case "168":
			this.b102KyousituTalk=true;
			this.bKirisimaTalk=false;
			break;
		case "204":
			StartCoroutine("scGoToResult");
			break;
		case "217":
			this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			StartCoroutine("scYoyakuTinatu");
			break;
		case "221":
			this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
			StartCoroutine("scTinatuReturn");
			break;
		default:
			break;
		}
	}
	private System.Collections.IEnumerator scNawaHodoku(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance._Play("gasa1");
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance._Play("gasa2");
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance._Play("gasa1");
		yield return new WaitForSeconds(1.0f);
		AudioManager.instance._Play("gasa2");
		yield return new WaitForSeconds(1.0f);
		ctrlTalk(78,true,true);
		AudioManager.instance._Play("bar");
	}
	private System.Collections.IEnumerator scTetuzankou(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.goHeaderOff.SetActive(true);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/tetuzankou_kirisima",ref this.goEffect);
		AudioManager.instance._Play("fumikomi");
		yield return new WaitForSeconds(1.2f);
		this.goEffect.transform.FindChild("tetuzankou").gameObject.SetActive(false);
		this.goEffect.transform.FindChild("tetuzankoutika").gameObject.SetActive(false);
		this.goEffect.transform.FindChild("tetuzankouback").gameObject.SetActive(false);
		this.goEffect.transform.FindChild("tetuzankouasi").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		AudioManager.instance._Play("clash");
		// The effect is destroyed and cleared before Flash reuses the same field; setBottomObj
		// then fills it again.
		Destroy(this.goEffect);
		this.goEffect=null;
		startVibe(0.02f,0.5f);

		setBottomObj("Common/Flash",ref this.goEffect);
		this.goBg.transform.FindChild("bg05tobira").gameObject.GetComponent<TweenPosition>().enabled=true;
		this.goBg.transform.FindChild("bg05tobira").gameObject.GetComponent<TweenAlpha>().enabled=true;
		yield return new WaitForSeconds(2.0f);
		this.goBg.transform.FindChild("inroom").gameObject.SetActive(true);
		this.GC_GameManager.goAllNotActive.SetActive(false);
	}
	private System.Collections.IEnumerator scGarekiSound(){
		// Input is left unblocked during the rubble sound; only the footer is hidden.
		this.GC_GameManager.goAllNotActive.SetActive(false);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._Play("gareki");
		startVibe(0.02f,0.5f);
		yield return new WaitForSeconds(3f);		
		ctrlTalk(81,true,true);
	}

	private System.Collections.IEnumerator scDreamWakeUp(){
		Destroy(this.goStillEvent);
		this.goStillEvent=null;
		// The old alpha tween is replaced rather than reset, so the wake-up fade always runs from
		// 1 down to 0 over 3 seconds.
		Destroy(this.goFadeInOut.GetComponent<TweenAlpha>());
		this.twaTmp=this.goFadeInOut.AddComponent<TweenAlpha>();
		this.twaTmp.duration=3.0f;
		this.twaTmp.from=1.0f;
		this.twaTmp.to=0.0f;
		this.twaTmp.enabled=true;
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(3f);

		// The wake-up fade takes 3 seconds, and the title coroutine is started only after that
		// wait.
		StartCoroutine(scShowTitle(6,"06"));
	}
	private System.Collections.IEnumerator scStartWhiteFadeTalk(int iTalkNum ,string strBgNum){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// The white fade overlay is created only when a new background will be swapped in.
		if(strBgNum!=string.Empty){
			setBottomObj("Common/WhiteFadeInOut");
		}
		yield return new WaitForSeconds(1.5f);


		// An empty background number means a plain fade that leaves the room empty: goBg is
		// destroyed rather than replaced. Any other value loads "Bg"+number, for example "16"
		// loads Bg16.
		if(strBgNum==string.Empty&&this.goBg!=null){
			Destroy(this.goBg);
			this.goBg=null;
		}else{
			setBg("Bg"+strBgNum);
		}

		yield return new WaitForSeconds(2f);
		ctrlTalk(iTalkNum,true,true);

	}


	private System.Collections.IEnumerator scObakeOsowareru(){
		setBottomObj("still/event_obakeosowareru",ref this.goStillEvent);
		yield return new WaitForSeconds(1.0f);
		this.GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		AudioManager.instance._Play("kaiki");
		startVibe(0.02f,0.5f);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

		ctrlTalk(266,true,true);
	}

	private System.Collections.IEnumerator scGoToNikaiEvent(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);
		// The view change happens under the black fade, and the old still is destroyed only after
		// that.
		autoMoveView(new string[1]{"8"});
		Destroy(this.goStill);
		this.goStill=null;
		yield return new WaitForSeconds(1f);
		ctrlTalk(22,true,true);
		strSkipNum="22";
	}
	private System.Collections.IEnumerator scGoToResult(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		this.GC_GameManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);

		// The saved clear count only ever rises: replaying an earlier chapter never lowers it.
		if(PPManager.instance.iClearStgNum<AppManager.instance.iChallengeStgNum)
		{
			PPManager.instance.setPP("ClearStgNum",AppManager.instance.iChallengeStgNum);
		}

		// Progress is recorded before the scene change, because setMoveScene leaves this chapter.
		upDateStringPrefs("StageCreared" ,0,6);
		AppManager.instance.strLoadScene="Result";
		AppManager.instance.setMoveScene("Load");
	}
	protected override void destroyZmItemOpt()
	{
		if(bKakusiItemGetCtrlFlg)
		{
			// The control flag is cleared after the panel starts, so each new hidden item shows a
			// panel only once.
			if(!bKakusiItemAllComp)
			{
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel",4));
				bKakusiItemGetCtrlFlg=false;
			}else if(bKakusiItemAllComp){
				StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel",8));
				bKakusiItemGetCtrlFlg=false;
			}

		}
	}
	/// <summary>
	/// Input is blocked for fInterVal seconds while the panel shows. The footer comes back only
	/// when no background zoom is open.
	/// </summary>
	private System.Collections.IEnumerator scKakusiItemGetPanel(string strPanelPath,float fInterVal){
		AudioManager.instance._Play("kaifuku");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);

		setMiddleObj(strPanelPath);
		yield return new WaitForSeconds(fInterVal);
		this.GC_GameManager.goAllNotActive.SetActive(false);
		if(!GC_GameManager.bZmBgSelect){
			this.GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}

	}

	//タイトル表示（フェードイン後、音楽再生、フェードアウト、再生される）ここから
	//---------------------------------------------------------------------
	protected override IEnumerator scShowTitle(float fInterval,string strStgTitleNum)
	{
		this.GC_GameManager.goFogs.SetActive(true);
		yield return new WaitForSeconds(2.0f);

		Destroy(this.goFadeInOut);
		this.goFadeInOut=null;

		AudioManager.instance._Play("subtitle");
		this.GC_GameManager.goStgTitle.SetActive(true);
		this.GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName="stagetitle"+strStgTitleNum;

		yield return new WaitForSeconds(fInterval);
		this.GC_GameManager.goStgTitle.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(false);
		GC_GameManager.goHeader.SetActive(true);

		// Players with no ads get the alternate ad button, and everyone else gets the banner.
		if(AppManager.instance.bkakinNoAd)
		{
			this.GC_GameManager.goAdButton.SetActive(false);
			this.GC_GameManager.goAdButton2.SetActive(true);
		}else if(!AppManager.instance.bkakinNoAd){
			ClickHandler.Instance.onShowBtnClick();
		}

		AudioManager.instance._Play("bgm");

		ctrlTalk(64,true,true);
		// The skip number is set right after the talk starts, so skipping this talk runs the "64"
		// restore step.
		strSkipNum="64";
		
	}
	//トビラ開かないトーク
	private System.Collections.IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira){
		
		AudioManager.instance._Play("akanai");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);

		ctrlTalk(18,true,false);

	}
	
	private System.Collections.IEnumerator scTobiraAkanaiTalkBg5(string strTargetTobira){
		
		AudioManager.instance._Play("akanai");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		ctrlTalk(111,true,true);
		strSkipNum="111";
	}

	//トークでトーク番号を”18”使用で開かずトーク。開かずトークのトークコンポーネント省略している
	//トビラ開かないトーク
	private System.Collections.IEnumerator scTosyusituAkanaiTalk(string strTargetTobira){
		
		AudioManager.instance._Play("akanai");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=true;
		this.goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=false;
		this.goBg.transform.FindChild("numberrock3").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18,true,false);
		
	}
	//----------------------------------------------
	//トビラ開かないトーク
	//----------------------------------------------
	private System.Collections.IEnumerator scTodanaAkanai(string strTargetTobira){
		
		AudioManager.instance._Play("akanai");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18,true,false);
		
	}
	
	
	
	//次のトークを開かないトークにする”開かないトーク”
	private System.Collections.IEnumerator scTobiraAkanaiNextTalk(){
		
		AudioManager.instance._Play("akanai");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
	}
	
	//ガチャガチャしたがトビラが開かない場合
	//トビラ開かないトーク
	private System.Collections.IEnumerator scTobiraAkanai(string strTargetTobira){
		
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
	}
	
	private System.Collections.IEnumerator scTobiraOpen(string strTargetTobira){
		AudioManager.instance._Play("hikido");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.goHeaderOff.SetActive(true);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().duration=2.0f;
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().to.x=436.63f;
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().style=UITweener.Style.Once;
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=true;
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		this.goBg.transform.FindChild("inroom").gameObject.SetActive(true);
	}
	
	//フタ開かない
	private System.Collections.IEnumerator scFutaAkanai(){
		AudioManager.instance._Play("akanai");

		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled=true;
		this.goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goZmBg.transform.FindChild("futa1").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(18,true,false);

		tmpNull();

	}
	
	//フタ開かない
	private System.Collections.IEnumerator scFutaAkanaiFuda(){

		AudioManager.instance._Play("akanai");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		
		this.goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled=true;
		yield return new WaitForSeconds(1f);
		this.goZmBg.transform.FindChild("futa5").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
		
		ctrlTalk(27,true,false);

		tmpNull();
		
	}
	//キャラ別トーク作成
	protected override void setCharaTap(string[] strCharaNum)
	{
		this.setStandChara();
		switch (strCharaNum[0])
		{
		case "2":
			this.ctrlTalk(90,true,true);
			bReikaTalk=true;
			strSkipNum="90";
			break;
		case "5":
			this.ctrlTalk(21,true,true);
			bAnasakuTalk=true;
			strSkipNum="21";
			break;
		case "4":
			if(this.b102KyousituTalk&&!bKirisimaTalk){
				ctrlTalk(194,true,true);
				strSkipNum="194";	
			}else if(bItem22Get&&strItemNameForUse!="item22"){
				this.ctrlTalk(83,true,true);
			}else if(bItem22Get&&strItemNameForUse=="item22"){
				//ゲームは終了しているので非表示にしているだけ
				this.goBg.transform.FindChild("kirisima").gameObject.SetActive(false);

				GC_GameManager.bItemSelectMode=false;
				this.ctrlTalk(96,true,true);
				strSkipNum="96";	
				// After item22 is removed the item box is rebuilt from listItem, so the old icons
				// are destroyed first; otherwise stale icons would stay on screen.
				listItem.Remove("item22");
				GC_GameManager.bItemSelect=false;
				MyLib.MyMethod.setDestroyTag("ItemIcon");
				setFirstItemBox();

				bGarekiTalk=true;
				bKirisimaTalk=true;

			}

			break;

		case "3":
			this.ctrlTalk(41,true,true);
			bTorimakiTalk=true;
			strSkipNum="41";
			break;
		default:
			break;
		}

		ctrlAdButtonShow(true);
	}

	protected override void openFuta(string[] strArrArgs){
		switch(strArrArgs[0]){
		case "5":
			AudioManager.instance._Play("tukue");
			// An empty sprite name is how an open lid is stored. Lid 5 also shows or hides the
			// ofuda under it as the lid changes.
			if(this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName!=string.Empty){
				this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName=string.Empty;
				this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(false);
			}else if(this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName==string.Empty){
				this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName="bg01_zoom_getabako_futa"+strArrArgs[0].ToString();
				this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			}
			break;
		default:
			AudioManager.instance._Play("tukue");
			if(this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName!=string.Empty){
				this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName=string.Empty;

			}else if(this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName==string.Empty){
				this.goZmBg.transform.FindChild("futa"+strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName="bg01_zoom_getabako_futa"+strArrArgs[0].ToString();
			}
			this.tmpNull();
			break;
		}
	}
	protected void setGoToRoom(){
		StartCoroutine("ScGoToRoom");
	}
	private System.Collections.IEnumerator ScGoToRoom(){
		AudioManager.instance._Play("view");
		setBottomObj("Common/BlackFadeInOut",ref this.goFadeInOut);
		yield return new WaitForSeconds(1.5f);
		MyLib.MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("inroom").gameObject.SetActive(false);
		// Room 11 also hides its number lock when it is entered. Only room 5 plays a talk; room 11
		// gives the footer back straight away.
		if(iNowBg==11){
			this.goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(1f);
		if(iNowBg==5){
			this.ctrlTalk(127,true,true);
			strSkipNum="127";
			bGoToRoom=true;
		}else if(iNowBg==11){
			this.GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
			bDaiyaruLockOpenTosyo=true;
		}

		this.GC_GameManager.goHeaderOff.SetActive(false);

	}

	protected void setGoToIkkai(){
		StartCoroutine("ScGoToIkkai");
	}
	private System.Collections.IEnumerator ScGoToIkkai(){
		setBottomObj("Common/BlackFadeInOut",ref this.goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		// This flag is set before moveView so the arrival at Bg02 is treated as a first visit.
		bFirstShowPlaceBg02=true;
		moveView(new string[1]{"2"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}
	protected void setGoToNikai(){
		StartCoroutine("ScGoToNikai");
	}
	private System.Collections.IEnumerator ScGoToNikai(){
		setBottomObj("Common/BlackFadeInOut",ref this.goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		moveView(new string[1]{"8"});
		GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
	}

	//トーク番号の次トークのリスト管理
	protected override void setNextTalkOpt(string[] strArrArgs)
	{
		switch (strArrArgs[0].ToString())
		{
		case "48":
			setBottomObj("Common/FadeOutWhite",ref this.goFadeInOut);
			break;	
		case "51":
			MyLib.MyMethod.setTweenLongTag("CharaSet");
			break;
		case "67":
			StartCoroutine("scSibarare");
			break;
		case "79":
			Destroy(this.goStillEvent);
			this.goStillEvent=null;
			break;
		case "98":
			AudioManager.instance._Play("gasa1");
			break;
		case "99":
			AudioManager.instance._Play("gasa1");
			break;

		case "100":
			this.goBg.transform.FindChild("gareki").gameObject.GetComponent<TweenAlpha>().enabled=true;
			this.goBg.transform.FindChild("gareki").gameObject.GetComponent<BoxCollider>().enabled=false;
			break;
		case "161":
			StartCoroutine("scStangun");
			break;
		case "162":
			Destroy(this.goStillEvent);
			this.goStillEvent=null;
			break;
		case "167":
			AudioManager.instance._Play("nigeru");
			break;	
		default:
			break;
		}
	}	

	private System.Collections.IEnumerator scSibarare(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// Bg9 is built directly here, without moveView, so the still can be layered over it.
		setObjBaseBg9();
		setObjOpteBg9();
		setBottomObj("still/event_tukamari",ref this.goStillEvent);
		this.GC_GameManager.goTap.SetActive(false);
		yield return new WaitForSeconds(4f);		
		this.GC_GameManager.goTap.SetActive(true);
		ctrlTalk(67,true,true);
	}
	private System.Collections.IEnumerator scStangun(){
		AudioManager.instance._Play("stone");
		setBottomObj("still/event_kirisimahantenstangun",ref this.goStillEvent);
		this.GC_GameManager.goTap.SetActive(false);
		yield return new WaitForSeconds(4f);		
		this.GC_GameManager.goTap.SetActive(true);

	}
	private System.Collections.IEnumerator scNokogiriSound(){
		AudioManager.instance._Play("nokogiri");
		this.GC_GameManager.goTap.SetActive(false);	
		yield return new WaitForSeconds(7f);		
		this.GC_GameManager.goTap.SetActive(true);
	}
	//台詞立ち絵表示
	protected override void showStandChara()
	{
		if((bCharaStandBg)&& !GC_GameManager.bZmBgSelect ){
			//キャラの立ち絵を表示させる
			this.GC_GameManager.goFullBody.SetActive(true);
			// While Kirisima's talk is still pending, room 8's options are applied again so his
			// sprite shows alongside the standing character.
			if(iNowBg==8&&!bKirisimaTalk){
				setObjOpteBg8();
			}
		}
	}



#region 合わせます

	//スキップさせる場合
	private void ctrlSkip(){
		AudioManager.instance._Play("cancel");
		this.GC_GameManager.goSkip.SetActive(false);
		resetAllTalk();
		switch(strSkipNum){
		case "4":

			// Skipping the opening tears down whatever the kaisou intro created before the title
			// plays, so no background or still from that intro is left behind.
			if(this.goBg!=null){
				Destroy(this.goBg);
				this.goBg=null;
			}
			if(this.goStillEvent!=null){
				Destroy(this.goStillEvent);
				this.goStillEvent=null;
			}			
			AudioManager.instance._StopEffect("kaisou",1.0f);
			StartCoroutine(scShowTitle(6,"06"));	
			break;
		case "64":


			if(this.goStillEvent!=null){
				Destroy(this.goStillEvent);
				this.goStillEvent=null;
			}

			// The bg9 room is rebuilt only when no background exists, because the white-fade talk
			// for an empty background number destroys goBg.
			if(this.goBg==null){
				this.setObjBaseBg9();
				this.setObjOpteBg9();
			}

			break;

		case "96":
			this.goBg.transform.FindChild("kirisima").gameObject.SetActive(false);
			this.goBg.transform.FindChild("gareki").gameObject.SetActive(false);
			this.goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
			break;
		case "111":
			StartCoroutine("scTetuzankou");
			break;
		// This mirrors the end-of-talk handling for talk 168: the 102 classroom talk is marked as
		// done and bKirisimaTalk is cleared.
		case "127":
			this.b102KyousituTalk=true;
			this.bKirisimaTalk=false;
			break;
		case "194":
			if(this.goStill!=null){
				Destroy(this.goStill);
				this.goStill=null;
			}
			StartCoroutine("scGoToResult");
			break;
		case "217":
			StartCoroutine("scTinatuReturn");
			break;


			
		default:
			break;
		}
		
		// While an item zoom is open the skip ends here, leaving the talk UI, the footer and the
		// mask just as they are.
		if(GC_GameManager.bZmItemSelect){
			strSkipNum=string.Empty;
			return;
		}

		this.GC_GameManager.goTyperText.SetActive(false);
		this.GC_GameManager.goTalkCommon.SetActive(false);
		this.setFooterBtnParamOpt();


		// These skip points start scenes of their own (the title, the break-in, the result screen,
		// the return from the yoyaku view), so the footer stays hidden for them; every other skip
		// brings it back.
		if(strSkipNum!="4"&&strSkipNum!="111"&&strSkipNum!="194"&&strSkipNum!="217"){
			GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		}

		GC_GameManager.goMask.SetActive(false);
		GC_GameManager.goHeaderOff.SetActive(false);
		// Clearing the skip number stops a later skip from replaying this scene's restore step.
		strSkipNum=string.Empty;

		InitFirstSeconFlg();
		Resources.UnloadUnusedAssets();
	}
	private IEnumerator scBg9Open(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		// The used-item name is cleared first so the key cannot fire a second unlock during the
		// wait.
		strItemNameForUse=string.Empty;
		AudioManager.instance._Play("unlock");
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		listItem.Remove("item14");
		MyLib.MyMethod.setDestroyTag("ItemIcon");
		setFirstItemBox();
		bBg09tobira=true;
		ctrlTalk(227,true,true);
		strSkipNum="227";
		GC_GameManager.bItemSelect=false;
		this.GC_GameManager.goAllNotActive.SetActive(false);
	}
	/// <summary>
	/// Runs whenever a background zoom closes.
	/// </summary>
	protected override void closeBgZoomOpt()
	{
		//本棚ズームからの帰還
		if(iNowBg==11){
			// Book clones are tagged, so closing the shelf zoom in room 11 removes any book left
			// on the shelf.
			MyLib.MyMethod.setDestroyTag("hondanabook");
		}
		// The dial counters and touched flags are reset every time a zoom closes, so a combination
		// has to be entered in full within a single zoom visit.
		InitDaiyaruCounter();
	}
	public void setEventTap(string[] strArrArgs)
	{
		switch (strArrArgs[0])
		{
		case "tana":
			StartCoroutine("scReikaRideTana",int.Parse(strArrArgs[1]));
			break;



	}

	}	
	private IEnumerator scTosyoObake(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild("tosyoobake").gameObject.SetActive(true);
		this.goBg.transform.FindChild("yaburetaofuda").gameObject.SetActive(true);
		AudioManager.instance._Play("hitokage");
		yield return new WaitForSeconds(2f);
		ctrlTalk(168,true,true);
		strSkipNum="168";
	}
	public void setDaiyaruNumTosyo(string[] strArrArgs){
		AudioManager.instance._Play("number");
		switch (strArrArgs[0].ToString())
		{
		case "3":
			iDaiyaruCounterThree++;
			// Each dial counts 0 to 9 and wraps, so a tenth press turns 9 back to 0; the counter
			// is also the suffix of the sprite name, giving "number0" to "number9".
			if(iDaiyaruCounterThree==10){
				iDaiyaruCounterThree=0;
			}
			this.goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterThree.ToString();
			bDaiyaruThree=true;
			break;
		case "2":
			iDaiyaruCounterTwo++;
			if(iDaiyaruCounterTwo==10){
				iDaiyaruCounterTwo=0;
			}
			this.goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterTwo.ToString();
			bDaiyaruTwo=true;
			break;
		case "1":
			iDaiyaruCounterOne++;
			if(iDaiyaruCounterOne==10){
				iDaiyaruCounterOne=0;
			}
			this.goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterOne.ToString();
			bDaiyaruOne=true;
			break;
		default:
			break;
		}
		
		// Any dial still untouched ends the check here, which means a matching combination is
		// never tested until all three flags are set.
		if(!bDaiyaruThree||!bDaiyaruTwo||!bDaiyaruOne ){
			return;
		}
		// The tosyo dial opens only when dial one reads 3, dial two reads 5 and dial three reads
		// 4, and only after every dial has been turned at least once, so the starting zeros can
		// never count as an answer.
		if(iDaiyaruCounterOne==3&&iDaiyaruCounterTwo==5&&iDaiyaruCounterThree==4){
			StartCoroutine("scDaiyaruLockOpenTosyo");
		}
	}
	public void setDaiyaruNum(string[] strArrArgs){
		AudioManager.instance._Play("number");
		switch (strArrArgs[0].ToString())
		{
		case "3":
			iDaiyaruCounterThree++;
			if(iDaiyaruCounterThree==10){
				iDaiyaruCounterThree=0;
			}
			this.goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterThree.ToString();
			bDaiyaruThree=true;
			break;
		case "2":
			iDaiyaruCounterTwo++;
			if(iDaiyaruCounterTwo==10){
				iDaiyaruCounterTwo=0;
			}
			this.goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterTwo.ToString();
			bDaiyaruTwo=true;
			break;
		case "1":
			iDaiyaruCounterOne++;
			if(iDaiyaruCounterOne==10){
				iDaiyaruCounterOne=0;
			}
			this.goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName="number"+iDaiyaruCounterOne.ToString();
			bDaiyaruOne=true;
			break;
		default:
			break;
		}

		if(!bDaiyaruThree||!bDaiyaruTwo||!bDaiyaruOne ){
			return;
		}
		// The other dial uses the combination one=4, two=8, three=9, under the same rule that each
		// dial must have been touched since the last reset.
		if(iDaiyaruCounterOne==4&&iDaiyaruCounterTwo==8&&iDaiyaruCounterThree==9){
			StartCoroutine("scDaiyaruLockOpen");
		}
	}

	private IEnumerator scDaiyaruLockOpen(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		this.goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
		this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		Destroy(this.goZmBg);
		this.goZmBg=null;
		this.GC_GameManager.bZmBgSelect=false;
		this.bDaiyaruLockOpen=true;
		ctrlTalk(31,true,false);
	}
	private IEnumerator scDaiyaruLockOpenTosyo(){
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		this.goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		Destroy(this.goZmBg);
		this.goZmBg=null;
		this.GC_GameManager.bZmBgSelect=false;
		this.bBg11tobira=true;
		ctrlTalk(31,true,false);
	}

	protected override void startYoyaku(string[] strArrArg){
		StartCoroutine("ScStartYoyaku");
	}
	private IEnumerator ScStartYoyaku(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		// The frame depth is raised to 90 during the yoyaku view. It is put back to 40 either
		// straight away on a repeat visit or in scTinatuReturn.
		this.GC_GameManager.goWaku.GetComponent<UISprite>().depth=90;
		this.setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		this.setBottomObj("Bg/yoyakuStg3",ref this.goZmBg);
		// On later visits the talk is skipped, and the peephole view is shown directly.
		if(bYoyakuTalk){
			this.goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
			this.goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
			this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
			this.GC_GameManager.goWaku.GetComponent<UISprite>().depth=40;
		}else{
			yield return new WaitForSeconds(1f);
			this.ctrlTalk(217,true,true);
			strSkipNum="217";
		}

	}

	private IEnumerator scYoyakuTinatu(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		this.goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
		this.goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		this.ctrlTalk(218,true,true);
	}

	private IEnumerator scTinatu(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
		
		yield return new WaitForSeconds(1f);
		this.ctrlTalk(218,true,true);
	}
	private IEnumerator scTinatuReturn(){
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

		this.GC_GameManager.goWaku.GetComponent<UISprite>().depth=40;
		this.setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		Destroy(this.goZmBg);
		this.goZmBg=null;
		Destroy(this.goBg);
		this.goBg=null;
		autoMoveView(new string[1]{"10"});
		this.GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
		// This marks the yoyaku talk as seen, so later visits open straight onto the peephole.
		this.bYoyakuTalk=true;
		InitDaiyaruCounter();
		StartCoroutine("scAdViewPanelYoyaku");
	}

	private IEnumerator scStartOdokasiNamakubi(){
		//点滅で不味いところがあるので途中で表示する。
		this.GC_GameManager.goTikatika.SetActive(true);
		MyLib.MyMethod.setTweenTag("tikatika");
		yield return new WaitForSeconds(0.2f);
		this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled=false;
		this.GC_GameManager.goOdokasiMask.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("kaiki");
		this.ctrlTalk(1,true,false);
		this.goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);
		startVibe(0.02f,0.5f);
	}

	//本棚
	private void chkHondanaComp(){
		// The shelf puzzle is complete only when all three slot flags are true at the same time.
		if(bHondanaKakunou1&&bHondanaKakunou2&&bHondanaKakunou3){
			StartCoroutine("scHondanaComp");
		}
	}


	/// <summary>
	/// Creates one book object for each filled slot and puts it at that slot's fixed position.
	/// </summary>
	private void setHondana(){
		for(int i=0 ; i < hondanaListItem.Count; i++){
			// "0" marks an empty shelf slot; resetHondana writes it when a book is taken back. The
			// index in the list decides which of the three positions below a book is drawn at.
			if(hondanaListItem[i].ToString()=="0"){
				continue;
			}

			if(hondanaListItem[i].ToString()=="item17"){
				setBottomObj("BgZm/hondanabook1",ref this.goHondanaBook);
			}else if(hondanaListItem[i].ToString()=="item15"){
				setBottomObj("BgZm/hondanabook2",ref this.goHondanaBook);
			}else if(hondanaListItem[i].ToString()=="item18"){
				setBottomObj("BgZm/hondanabook3",ref this.goHondanaBook);
			}

			// goHondanaBook keeps whatever it held from an earlier pass, so this null test only
			// matters before the first book has been created.
			if(this.goHondanaBook==null){
				continue;
			}
			switch(i){
			case 0:
				this.goHondanaBook.transform.localPosition=new Vector3(16.2f,153.5f,0);
				break;
			case 1:
				this.goHondanaBook.transform.localPosition=new Vector3(-46.3f,-0.8f,0);
				break;
			case 2:
				this.goHondanaBook.transform.localPosition=new Vector3(63.6f,-150.7f,0);
				break;
			default:
				break;
			}
		}
	}
	private IEnumerator scHondanaComp(){
		this.setBottomObj("Common/FlashBlack");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("chikachika");
		this.goZmBg.transform.FindChild("honsukima1col").gameObject.SetActive(false);
		this.goZmBg.transform.FindChild("honsukima2col").gameObject.SetActive(false);
		this.goZmBg.transform.FindChild("honsukima3col").gameObject.SetActive(false);
		this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(5.0f);
		this.ctrlTalk(153,true,true);
		strSkipNum="153";
	}
	private System.Collections.IEnumerator ScTyoukuireOpen(){
		AudioManager.instance._Play("gasa3");
		this.GC_GameManager.goAllNotActive.SetActive(true);
		this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		this.goTmp2=this.goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		this.goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
		this.tmpNull();
		yield return new WaitForSeconds(0.5f);
		this.GC_GameManager.goAllNotActive.SetActive(false);
	}
	//入れる本のトークを囲う処理
	void setBook(string strItemName,string strHikidasiNum){

		this.goZmBg.transform.FindChild("honsukima1col").gameObject.GetComponent<BoxCollider>().enabled=false;
		this.goZmBg.transform.FindChild("honsukima2col").gameObject.GetComponent<BoxCollider>().enabled=false;
		this.goZmBg.transform.FindChild("honsukima3col").gameObject.GetComponent<BoxCollider>().enabled=false;
	
	}
	
	void resetHondana(string[] strArrArgs){

		// Once all three slots are filled the shelf is locked, and books can no longer be pulled
		// back out.
		if(	bHondanaKakunou1 && bHondanaKakunou2 && bHondanaKakunou3 ){
			return;
		}

		// The Unity clone name is built from the prefab name passed in, giving "<name>(Clone)".
		// This lookup only runs when nothing is already held in goTmp.
		if(this.goTmp==null){
			this.goTmp=GameObject.Find(strArrArgs[1].ToString()+"(Clone)");
		}

		int iTemp=0;
		switch (strArrArgs[0])
		{
		case "item17":
			Destroy(this.goTmp);
			this.goTmp=null;
			this.ctrlGetItem(new string[1]{"item17"});
			// IndexOf gives -1 when the book is not on the shelf, and writing to index -1 would
			// throw; so this assumes the tapped book is one that setHondana placed.
			iTemp=this.hondanaListItem.IndexOf ("item17");
			hondanaListItem[iTemp]="0";
			// Taking a book out clears its slot flag, so chkHondanaComp cannot complete again
			// until all three flags are set once more.
			bHondanaKakunou1=false;
			break;
		case "item15":
			Destroy(this.goTmp);
			this.goTmp=null;
			this.ctrlGetItem(new string[1]{"item15"});
			iTemp=this.hondanaListItem.IndexOf ("item15");
			hondanaListItem[iTemp]="0";
			bHondanaKakunou2=false;
			break;
		case "item18":
			Destroy(this.goTmp);
			this.goTmp=null;
			this.ctrlGetItem(new string[1]{"item18"});
			iTemp=this.hondanaListItem.IndexOf ("item18");
			hondanaListItem[iTemp]="0";
			bHondanaKakunou3=false;
			break;
		default:
			break;
		}
		iTemp=0;
	}




	//オープニングのイベント処理
	private System.Collections.IEnumerator scStartKaisou(){
		this.setBottomObj("Effect/effect_kaisou",ref this.goStillEvent);
		this.setBottomObj("Common/FadeInWhite");
		yield return new WaitForSeconds(4.0f);

		this.ctrlTalk(4,true,true);
		strSkipNum="4";

	}
	/// <summary>
	/// Sets every character layer back to a 0.5-second fade-in from 0 to 1 before the white-fade
	/// talk.
	/// </summary>
	private void setTweenAlphaReset(){
		this.GC_GameManager.goFullBody.GetComponent<TweenAlpha>().duration=0.5f;
		this.GC_GameManager.goFullBody.GetComponent<TweenAlpha>().from=0;
		this.GC_GameManager.goFullBody.GetComponent<TweenAlpha>().to=1;

		this.GC_GameManager.goFace.GetComponent<TweenAlpha>().duration=0.5f;
		this.GC_GameManager.goFace.GetComponent<TweenAlpha>().from=0;
		this.GC_GameManager.goFace.GetComponent<TweenAlpha>().to=1;

		this.GC_GameManager.goHand.GetComponent<TweenAlpha>().duration=0.5f;
		this.GC_GameManager.goHand.GetComponent<TweenAlpha>().from=0;
		this.GC_GameManager.goHand.GetComponent<TweenAlpha>().to=1;

		this.GC_GameManager.goEye.GetComponent<TweenAlpha>().duration=0.5f;
		this.GC_GameManager.goEye.GetComponent<TweenAlpha>().from=0;
		this.GC_GameManager.goEye.GetComponent<TweenAlpha>().to=1;
	}
	private void chkSyuukaiItem(){
		string strGeted=PlayerPrefs.GetString("ItemGeted");
		// Reads one character at index 5 of the saved "ItemGeted" string; a saved string shorter
		// than six characters makes Substring throw, so this assumes the string was written out to
		// at least that length. A "1" there marks item36 as already owned and the ofuda scene as
		// already played.
		if(strGeted.Substring(5,1)=="1"){
			bItem36Get=true;
			bScOfudaStart=true;
		}
	}
	#endregion
}
