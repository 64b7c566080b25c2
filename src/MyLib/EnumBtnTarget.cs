/*
 * BtnMng sends to the active object whose name equals the chosen value's name.
 */
namespace MyLib.MyDT
{
	// ボタンの送り先（同名のオブジェクトにSendMessageする）
	public enum EnumBtnTarget
	{
		SceneManager
	}
}
