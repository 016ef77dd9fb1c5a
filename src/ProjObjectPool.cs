/// <summary>
/// Projectile pool with no behaviour beyond the base ObjectPool.
/// </summary>
public class ProjObjectPool : ObjectPool
{

}
