/// <summary>
/// Bullet a shooting monster fires; RAY (the default) is also the controller's fallback.
/// </summary>
public enum BulletType
{
    RAY,
    TRACK
}
