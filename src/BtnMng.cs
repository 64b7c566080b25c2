/*
 * On click, sends strMethod with the argument array to the active object named after eTarget's
 * name.
 */
using UnityEngine;

/// <summary>
/// ボタン：クリックされたら送り先のオブジェクトにメソッド名と引数を送る（MyMethod.setBmで設定）
/// </summary>
public class BtnMng : MonoBehaviour
{
	public MyLib.MyDT.EnumBtnTarget eTarget;
	public string strMethod;
	public string[] strArrArgs;

	// NGUIのクリック
	private void OnClick(){
		GameObject.Find( eTarget.ToString() ).SendMessage( strMethod, strArrArgs );
	}
}
