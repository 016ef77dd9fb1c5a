/// <summary>
/// One equipment slot's enhancement level.
/// </summary>
public class ItemInfo {
	public int lv;
}
