/// <summary>
/// タイトルロゴ用の点滅（TitleManagerが36秒後にロゴへ追加する）
/// </summary>
public class titlelogotenmetu : tenmetu
{
}
