/*
 * Holds the scene references that stage and ending scripts work on: the scene objects, the
 * character atlases, the talk window and footer, the item selection flags and the name of the
 * ending CSV. Awake copies the talk window and footer references into the TalkObj and FooterBtn
 * holders.
 */
using UnityEngine;

/// <summary>
/// エンディング（とステージ）のシーン参照を持つ管理クラス
/// StgBaseEndとエンディングの各クラスがここのオブジェクトを操作する
/// </summary>
public class EndingManager : MonoBehaviour {
	//Inspector上で宣言
	public GameObject goTopObj;
	public GameObject goBottomObj;
	public GameObject goMiddleObj;
	public GameObject goAllNotActive;
	public GameObject goMask;
	public GameObject goOverRay;
	public GameObject goOdokasiMask;
	public GameObject goTalkCommon;
	public GameObject goFullBody;
	public GameObject goFace;
	public GameObject goFaceIcon;
	public GameObject goFaceFullIcon;
	public GameObject goEye;
	public GameObject goEyeIcon;
	public GameObject goHand;
	public GameObject goEXP;
	public GameObject goEXPTika;
	public GameObject goPowerGaugeEXPTika;
	public GameObject goWaku;
	public GameObject goTikatika;
	public GameObject goFogs;
	public GameObject goFade;
	public GameObject goBgTitle;
	public GameObject goHeader;
	public GameObject goHeaderOff;
	public GameObject goNamePlate;
	public GameObject goTyperText;//タイプライター演出用文字
	public GameObject goTap;
	public GameObject goSkip;
	public GameObject goAdButton;
	public GameObject goZmItemBgBatu;

	public UILabel UilNameRabel;//表示名用TextLabel用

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

	// トーク表示とフッターボタンの参照元（トークの親はgoTalkCommon）
	public UILabel uilFullLabel;//名前無し用
	public GameObject goFooterParrent;
	public GameObject goFooterLeft;
	public GameObject goFooterRight;

	/// <summary>
	/// These are created with the component, so they are never null, but their references stay
	/// empty until Awake fills them.
	/// </summary>
	public TalkObj C_TalkObj = new TalkObj();
	public FooterBtn C_FooterBtn = new FooterBtn();

	// 読み込むエンディングのCSV名（各エンディングクラスが入れる）
	public string strEndingName;

	// 選択状態
	public bool bZmBgSelect;
	/// <summary>
	/// StgBase.ctrlGetItem sets bZmItemSelect once an item's zoomed view is shown.
	/// </summary>
	public bool bZmItemSelect;
	public bool bItemSelect;
	public bool bItemSelectMode;

	/// <summary>
	/// This is virtual so that GameManager can add its own setup after base.Awake. The references
	/// are copied once, so assigning goTalkCommon or the footer fields later does not reach the
	/// holders.
	/// </summary>
	protected virtual void Awake(){
		C_TalkObj.goParrent = goTalkCommon;
		C_TalkObj.uilFullLabel = uilFullLabel;
		C_FooterBtn.goParrent = goFooterParrent;
		C_FooterBtn.goLeft = goFooterLeft;
		C_FooterBtn.goRight = goFooterRight;
	}
}
