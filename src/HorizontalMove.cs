/*
 * Moves a transform back and forth between two points with DOTween, independent of time scale.
 * Start sends it to the start point, then GoEnd swaps in an endless linear ping-pong between start
 * and end; Play and Pause act on whichever tween is current.
 */
using DG.Tweening;
using UnityEngine;

public class HorizontalMove : BaseMechanism
{
    /// <summary>
    /// 移动时间
    /// </summary>
    public float time;

    /// <summary>
    /// 移动对象
    /// </summary>
    public Transform rect;
    
    /// <summary>
    /// 起点
    /// </summary>
    public RectTransform startPoint;

    /// <summary>
    /// 终点
    /// </summary>
    public RectTransform endPoint;

    private bool lb;

    public Tweener tweener;
    public override void Play()
    {
        tweener.Play();
    }

    public override void Pause()
    {
        tweener.Pause();
    }

    void Start()
    {
        // Duration is scaled by distance so speed matches the loop: time 4, 5 units to the start
        // point and 10 between the points gives 2 seconds.
        tweener = rect.DOMove(startPoint.position, time*Vector2.Distance(rect.position,startPoint.position)/Vector2.Distance(startPoint.position,endPoint.position), false);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.Linear);
        tweener.OnComplete(GoEnd);
    }

    private void GoEnd()
    {
        tweener = rect.DOMove(endPoint.position, time, false);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.Linear);
        tweener.SetLoops(-1, LoopType.Yoyo);
    }
    private void GoStart()
    {
        tweener = rect.DOMove(startPoint.position, time, false);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.Linear);
        tweener.SetLoops(-1, LoopType.Yoyo);
        tweener.OnComplete(GoEnd);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
