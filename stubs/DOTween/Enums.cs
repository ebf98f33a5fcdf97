// Replacement for DG.Tweening: the enums that tweens are set up with.
namespace DG.Tweening
{
    /// <summary>The curve a tween follows from start to end. OutQuad is the default.</summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InCirc
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum PathType
    {
        CatmullRom
    }

    /// <summary>How a path orients its target; nothing is oriented here.</summary>
    public enum PathMode
    {
        Full3D
    }
}
