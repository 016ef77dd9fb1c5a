/// <summary>
/// Hands out the uniqueId of spawned characters. Ids only grow, so no two characters share one.
/// </summary>
public class IdPool
{
    int id;

    public int Get()
    {
        return ++id;
    }
}
