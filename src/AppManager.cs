/*
 * Keeps one app-wide object alive across scene loads. The first instance to wake becomes the
 * static instance. Its fields carry the next scene name, the stage being played, purchase flags,
 * prices and the profile and after-story numbers from scene to scene, and setMoveScene loads a
 * scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーンをまたいで残るアプリ全体の管理クラス（Titleで生成、DontDestroyOnLoad）
/// </summary>
public class AppManager : MonoBehaviour
{
	#region Singleton設定
	private static AppManager AppManagerInstance = null;
	public static AppManager instance { get { return AppManagerInstance; } }
	#endregion

	// Loadシーンが次に読み込むシーン名
	public string strLoadScene;
	// 挑戦中のステージ番号
	public int iChallengeStgNum;
	// 課金状態
	public bool bkakinNoAd;
	public bool bkakinSkipBtn;
	// 課金アイテムの価格表示
	public string strItem1Price;
	public string strItem2Price;
	public string strItem3Price;
	// プロフィール、アフターストーリーの表示番号
	public int iProfileNum;
	public int iAfterStory;

	private void Awake() {
		//2重起動阻止
		if( AppManagerInstance != null ) {
			// Destroying the whole GameObject also removes every other component on it.
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		AppManagerInstance = this;
	}

	/****************************
	 シーン遷移
	*****************************/
	public void setMoveScene( string strSceneName ){
		SceneManager.LoadScene( strSceneName );
	}
}
