/// <summary>
/// One line of the server's ranking list; equips holds the item levels as "lv|lv|...".
/// </summary>
public class RankingListInfo {
	public string id;
	public string nick;
	public int currProj;
	public int maxProj;
	public string equips;
	public int score;
}
