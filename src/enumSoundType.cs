/// <summary>
/// AudioManagerに登録する音の種類
/// </summary>
public enum enumSoundType
{
	BGM,
	SE
}
