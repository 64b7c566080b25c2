/*
 * Adds stage setup to EndingManager: Awake attaches the stage's class by its name and starts the
 * interstitial ad count.
 */
using UnityEngine;

/// <summary>
/// ステージのシーン参照を持つ管理クラス：挑戦中のステージのクラスを追加する
/// </summary>
public class GameManager : EndingManager {
	//Inspector上で宣言
	public GameObject goStgTitle;
	public GameObject goAdButton2;
	public GameObject goFadeIn;

	// ゲーム管理用（ゲームオーバーはステージのクラスが持つ）--------------
	public bool bGameOver { get { return gameObject.GetComponent<StgBaseEnd>().bGameOver; } }

	protected override void Awake(){
		base.Awake();
		// 挑戦中のステージ（StgNはCSV/stgNを読む。Stg1のクラスはない）
		System.Type tStg = System.Type.GetType( "Stg" + AppManager.instance.iChallengeStgNum );
		if ( tStg != null ){
			gameObject.AddComponent( tStg );
		}
		// インタースティシャル広告のカウント開始
		TimeManager.instance.startAdCount( 0 );
	}
}
