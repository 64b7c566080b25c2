using UnityEngine;

/// <summary>
/// ステージのアイテム管理：アイテムボックスのアイコン位置を持つ
/// </summary>
public class ItemManager : ItemEndingManager {

	// アイテムボックスのアイコン位置（取得順）
	public static Vector3[] v3ArrIconPosition = new Vector3[]{
		new Vector3( -250f, 0f, 0f ),
		new Vector3( -150f, 0f, 0f ),
		new Vector3(  -50f, 0f, 0f ),
		new Vector3(   50f, 0f, 0f ),
		new Vector3(  150f, 0f, 0f ),
		new Vector3(  250f, 0f, 0f ),
		new Vector3( -250f, -100f, 0f ),
		new Vector3( -150f, -100f, 0f ),
		new Vector3(  -50f, -100f, 0f ),
		new Vector3(   50f, -100f, 0f ),
		new Vector3(  150f, -100f, 0f ),
		new Vector3(  250f, -100f, 0f )
	};
}
