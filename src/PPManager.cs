/*
 * Keeps one object across scenes that reads and writes PlayerPrefs. On its first wake it creates
 * the string records with zero defaults and loads the cleared stage number and the review flag
 * into fields. setPP writes an int, saves and re-reads it so the field matches. Purchases are
 * stored as the string "1".
 */
using UnityEngine;

/// <summary>
/// PlayerPrefsの記録を管理するクラス（Titleで生成、DontDestroyOnLoad）
/// </summary>
public class PPManager : MonoBehaviour
{
	#region Singleton設定
	private static PPManager PPManagerInstance = null;
	public static PPManager instance { get { return PPManagerInstance; } }
	#endregion

	// クリアしたステージ番号
	public int iClearStgNum;
	// レビュー済みフラグ
	public int iReviewFlg;

	private void Awake() {
		//2重起動阻止
		if( PPManagerInstance != null ) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		PPManagerInstance = this;

		// 初回起動時：ステージが文字位置で読む記録を0で作る
		setFirstPP( "ItemGeted", "0000000" );
		setFirstPP( "ProfileKaihou", "000000" );
		setFirstPP( "StageCreared", "000000" );
		getPP( "ClearStgNum" );
		getPP( "Review" );
	}

	private void setFirstPP( string strKey, string strZero ){
		// Existing progress is never overwritten; only a missing key gets the zero string.
		if( ! PlayerPrefs.HasKey( strKey ) ){
			PlayerPrefs.SetString( strKey, strZero );
		}
	}

	/****************************
	 数値の記録を読み込む
	*****************************/
	public void getPP( string strKey ){
		// Only these two keys are cached in fields, and any other key is ignored. A missing key
		// reads as 0.
		switch( strKey ){
			case "ClearStgNum":
				iClearStgNum = PlayerPrefs.GetInt( strKey, 0 );
				break;
			case "Review":
				iReviewFlg = PlayerPrefs.GetInt( strKey, 0 );
				break;
			default:
				break;
		}
	}

	/****************************
	 数値の記録を書き込む
	*****************************/
	public void setPP( string strKey, int iValue ){
		PlayerPrefs.SetInt( strKey, iValue );
		PlayerPrefs.Save();
		getPP( strKey );
	}

	/****************************
	 課金の記録
	*****************************/
	public string getPPPurchase( string strKey ){
		// GetString gives an empty string for a key that was never set, so a purchase not made
		// reads as "".
		return PlayerPrefs.GetString( strKey );
	}
	public void setPPPurchase( string strKey ){
		PlayerPrefs.SetString( strKey, "1" );
		PlayerPrefs.Save();
	}
}
