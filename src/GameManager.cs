using UnityEngine;

/// <summary>
/// ステージのシーン参照を持つ管理クラス：挑戦中のステージのクラスを追加する
/// </summary>
public class GameManager : EndingManager {
	public GameObject goStgTitle;
	public GameObject goAdButton2;
	public GameObject goFadeIn;

	public bool bGameOver;

	protected override void Awake(){
		base.Awake();
		// 挑戦中のステージ（1面はStg2）
		gameObject.AddComponent( System.Type.GetType( "Stg" + ( AppManager.instance.iChallengeStgNum + 1 ) ) );
		// インタースティシャル広告のカウント開始
		TimeManager.instance.startAdCount( 0 );
	}
}
