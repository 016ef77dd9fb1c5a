/// <summary>
/// Dialog kinds and their payloads: DialogData holds only a type, and DialogDataRanking adds a
/// title, score, rankings text and an optional bool callback, always with type Ranking.
/// </summary>
public enum DialogType
{
    BossTimeOut,
    BossFailed,       

    Ranking,

    /// <summary>
    /// Last member, so its value equals the count of the dialog types before it, 3.
    /// </summary>
    Max,
}

public class DialogData
{
    public DialogData(DialogType type)
    {
        Type = type;
    }

    public DialogType Type { get; set; }
}

public class DialogDataRanking : DialogData
{
    public DialogDataRanking(string title, int score, string rankings, System.Action<bool> callback = null) : base(DialogType.Ranking)
    {
        Title = title;
        Score = score;
        this.rankings = rankings;
        Callback = callback;
    }

    public string Title { get; private set; }
    public int Score { get; private set; }

    public System.Action<bool> Callback { get; private set; }

    public string rankings { get; private set; }
}
