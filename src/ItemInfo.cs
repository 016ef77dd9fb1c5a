/// <summary>
/// One equipment slot and its enhancement level.
/// </summary>
public class ItemInfo {
	public ItemParts parts;
	public int lv;
}
