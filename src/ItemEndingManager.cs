/*
 * Shows an item's zoomed view: setZmItem makes the item's prefab and puts it under the
 * EndingManager's bottom object.
 */
using UnityEngine;

/// <summary>
/// アイテムの虫眼鏡（拡大表示）を管理するクラス
/// </summary>
public class ItemEndingManager : MonoBehaviour {

	// 表示中の虫眼鏡アイテム
	public GameObject goZmItem;

	/****************************
	 アイテムの拡大表示をボトムオブジェクトの配下に作る
	*****************************/
	public void setZmItem( string strItemName ){
		// goZmItem keeps only the newest view.
		goZmItem = MyLib.MyMethod.setInstantiate( "Game/ZmItem/ZmItem_" + strItemName );
		MyLib.MyMethod.setParrent( ref goZmItem, ref gameObject.GetComponent<EndingManager>().goBottomObj );
	}
}
