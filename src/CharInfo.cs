/// <summary>
/// A character's stats. Percent stats (defPer, avoid, penetrate, crichance, critical, gold, potionPer*,
/// diaPer, adNpcTime) are in percent; autoAttTime is in seconds.
/// </summary>
public class CharInfo
{
    public float att;
    public float def;
    public float defPer;
    public float avoid;
    public float penetrate;
    public float crichance;
    public float critical;
    public float attspd;
    public float speed;
    public float autoAttTime;
    public float hp;
    public float maxHp;
    public float gold;
    public float potionTimeA;
    public float potionTimeB;
    public float potionTimeC;
    public float potionPerA;
    public float potionPerB;
    public float potionPerC;
    public float diaPer;
    public float adNpcTime;
}
