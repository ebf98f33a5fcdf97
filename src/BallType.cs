/// <summary>
/// Holds the prefab paths for the ball and bullet types as read-only strings, so spawning code can
/// pass a named constant instead of a literal path; editing a string changes which prefab that type
/// loads.
/// </summary>
public static class BallType
{
    public static readonly string BALL = "Stage/Missile/Ball/InitialBallPreb";
    public static readonly string ICE = "Stage/Missile/Ball/IceBallPreb";
    public static readonly string INFINITE = "Stage/Missile/Ball/InfiniteBallPreb";
    public static readonly string SKILL3001 = "Stage/Missile/Ball/Skill3001BallPreb";
    public static readonly string SKILL2001 = "Stage/Missile/Ball/Skill2001BallPreb";
    public static readonly string SKILL2002 = "Stage/Missile/Ball/Skill2002BallPreb";
    public static readonly string SKILL3003 = "Stage/Missile/Ball/Skill3003BallPreb";
    public static readonly string SKILL2006 = "Stage/Missile/Ball/Skill2006BallPreb";
    public static readonly string SKILL2007 = "Stage/Missile/Ball/Skill2007BallPreb";

    /// <summary>
    /// The paths from here on point into the Bullet folder rather than the Ball folder.
    /// </summary>
    public static readonly string TRACK_BULLET = "Stage/Missile/Bullet/TrackBulletPreb";
    public static readonly string RAY_BULLET = "Stage/Missile/Bullet/RayBulletPreb";
}
