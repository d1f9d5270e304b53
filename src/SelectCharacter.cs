/// <summary>
/// テキストの話し手。End はテキストリストの終わり
/// </summary>
public enum SelectCharacter {
    Ototo,
    Guide,
    End
}
