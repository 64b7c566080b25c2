/*
 * Adds what only stage scenes need to StgBaseEnd: the item and door flags, the hidden-item and
 * profile-item bookkeeping kept in PlayerPrefs strings, and the item pickup flow. ctrlGetItem
 * plays the pickup sound, records the item, sets its flag, and shows its zoomed view and its talk.
 * GC_GameManager casts the shared EndingManager, so it is null in any scene whose manager is not a
 * GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ共通：StgBaseEndにステージだけで使うメンバーを足す
/// </summary>
public class StgBase : StgBaseEnd {

	// 各クラス------------------
	protected GameManager GC_GameManager { get { return GC_EndingManager as GameManager; } }

	// アイテム取得記録（ctrlGetItemで立つ）-------------------
	protected bool bItem1Get;
	protected bool bItem2Get;
	protected bool bItem3Get;
	protected bool bItem5Get;
	protected bool bItem6Get;
	protected bool bItem7Get;
	protected bool bItem8Get;
	protected bool bItem9Get;
	protected bool bItem11Get;
	protected bool bItem14Get;
	protected bool bItem15Get;
	protected bool bItem16Get;
	protected bool bItem17Get;
	protected bool bItem18Get;
	protected bool bItem19Get;
	protected bool bItem20Get;
	protected bool bItem21Get;
	protected bool bItem22Get;
	protected bool bItem23Get;
	protected bool bItem24Get;
	// 隠しアイテム（ItemGetedの0～6文字目）
	protected bool bItem31Get;
	protected bool bItem32Get;
	protected bool bItem33Get;
	protected bool bItem34Get;
	protected bool bItem35Get;
	protected bool bItem36Get;
	protected bool bItem37Get;

	// 扉の鍵が開いたか-------------------
	protected bool bBg04tobira;
	protected bool bBg05tobira;
	protected bool bBg09tobira;
	protected bool bBg11tobira;

	// 周回（お札と鏡の隠しアイテム）-------------------
	protected bool bScOfudaStart;
	protected bool bSyuukaiToolOn;

	// 隠しアイテム、プロフィールアイテム取得パネル用-------------------
	protected bool bKakusiItemAllComp;
	protected bool bKakusiItemGetCtrlFlg;
	protected bool bProfileItemGetCtrlFlg;

	// 全部の場所を1回ずつ表示したか
	protected bool bFirstPlaceComp;

	// プロフィールアイテム：ProfileKaihouの文字位置の順
	static readonly string[] strArrProfileItem = new string[]{ "seitotetyou1", "seitotetyou5", "seitotetyou7", "seitotetyou2", "seitotetyou3", "seitotetyou4" };

	// 共通.csvのトーク
	protected void ctrlTalk( int iTalkNo, bool bTypeWriterOn = true ){
		// Forwards with false as the third argument.
		ctrlTalk( iTalkNo, bTypeWriterOn, false );
	}

	// アイテム取得：アイテムボックスに入れて虫眼鏡で見せる-----------------------
	public void ctrlGetItem( string[] strArrArgs ){
		string strItemName = strArrArgs[0];
		AudioManager.instance._Play( "item" );
		GC_GameManager.goOverRay.SetActive( true );

		// プロフィールアイテムはアイテムボックスに入れない
		int iProfileNum = System.Array.IndexOf( strArrProfileItem, strItemName );
		if ( iProfileNum >= 0 ){
			upDateStringPrefs( "ProfileKaihou", iProfileNum, strArrProfileItem.Length );
			bProfileItemGetCtrlFlg = true;
		}else{
			// Every other item goes into listItem, and the box is redrawn.
			listItem.Add( strItemName );
			setItemBox();
			// 隠しアイテム（item31～37）はItemGetedの0～6文字目に記録する
			int iKakusiNum = int.Parse( strItemName.Remove( 0, 4 ) ) - 31;
			if ( iKakusiNum >= 0 && iKakusiNum < 7 ){
				upDateStringPrefs( "ItemGeted", iKakusiNum, 7 );
				bKakusiItemGetCtrlFlg = true;
				// This is true only once all seven positions read "1".
				bKakusiItemAllComp = PlayerPrefs.GetString( "ItemGeted" ) == "1111111";
			}
		}

		// Items not listed here, such as item4 or item38, set no flag.
		switch ( strItemName ){
		case "item1":	bItem1Get = true;	break;
		case "item2":	bItem2Get = true;	break;
		case "item3":	bItem3Get = true;	break;
		case "item5":	bItem5Get = true;	break;
		case "item6":	bItem6Get = true;	break;
		case "item7":	bItem7Get = true;	break;
		case "item8":	bItem8Get = true;	break;
		case "item9":	bItem9Get = true;	break;
		case "item11":	bItem11Get = true;	break;
		case "item14":	bItem14Get = true;	break;
		case "item15":	bItem15Get = true;	break;
		case "item16":	bItem16Get = true;	break;
		case "item17":	bItem17Get = true;	break;
		case "item18":	bItem18Get = true;	break;
		case "item19":	bItem19Get = true;	break;
		case "item20":	bItem20Get = true;	break;
		case "item21":	bItem21Get = true;	break;
		case "item22":	bItem22Get = true;	break;
		case "item23":	bItem23Get = true;	break;
		case "item24":	bItem24Get = true;	break;
		case "item31":	bItem31Get = true;	break;
		case "item32":	bItem32Get = true;	break;
		case "item33":	bItem33Get = true;	break;
		case "item34":	bItem34Get = true;	break;
		case "item35":	bItem35Get = true;	break;
		case "item36":	bItem36Get = true;	break;
		case "item37":	bItem37Get = true;	break;
		}

		// The zoomed view is made before the item's talk starts, and bZmItemSelect then marks it
		// as showing.
		GC_ItemManager.setZmItem( strItemName );
		setItemTalkCommon( strItemName );
		GC_GameManager.bZmItemSelect = true;
	}

	// お札を取ったら周回ツール（item38）をアイテムボックスに入れる
	protected void ctrlSyuukaiTool(){
		// item38 is added to the box but is written to no record.
		bKakusiItemAllComp = PlayerPrefs.GetString( "ItemGeted" ) == "1111111";
		listItem.Add( "item38" );
		setItemBox();
	}

	// ノーマルエンドをクリアした周回ではお札を取れる
	protected void chkSyuukaiKeyActive(){
		// GetString gives "" for a key that was never set, so the tool stays off until
		// NormalEndClear holds "1".
		bSyuukaiToolOn = PlayerPrefs.GetString( "NormalEndClear" ) == "1";
	}
}
