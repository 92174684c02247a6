/// <summary>
/// A pooled bullet; the type WeaponBase keeps for its bullets.
/// </summary>
public class BulletControl : PoolableObject
{
}
