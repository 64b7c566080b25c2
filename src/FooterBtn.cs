/*
 * Plain holder for the footer's parent, left and right objects, filled by EndingManager.Awake.
 */
using UnityEngine;

/// <summary>
/// フッターの背景移動ボタンの参照を持つだけのクラス（シーンの管理クラスが自分のフィールドから入れる）
/// </summary>
public class FooterBtn
{
	public GameObject goParrent = null;
	public GameObject goLeft = null;
	public GameObject goRight = null;
}
