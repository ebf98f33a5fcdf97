/*
 * Laser shot that flies from its start toward a random point 120 units above the top of the scene
 * rect, turned to face that point. It dies when it reaches the point or comes within 1 unit of the
 * player.
 */
using UnityEngine;

//Q版炮激光
public class RayBullet : BaseBall
{
    public float speed = 50;

    public Vector2 startPoint;

    public Vector2 endPoint;

    private RectTransform recttransform;
    protected override void Start()
    {
        recttransform = transform.GetComponent<RectTransform>();
        startPoint = recttransform.anchoredPosition;
        // Random.Range with floats accepts the bounds in either order, so x falls anywhere across
        // the scene width.
        float x = Random.Range(MonoSingleton<SceneManager>.Instance.sceneRect.xMax, MonoSingleton<SceneManager>.Instance.sceneRect.xMin);
        endPoint = new Vector2(x, MonoSingleton<SceneManager>.Instance.sceneRect.yMax + 120f);

        // The +90 offsets the angle from PlaneUtils.Angle before it becomes the z rotation.
        recttransform.eulerAngles = new Vector3(0f, 0f, LanlaVan.Utils.PlaneUtils.Angle(startPoint, endPoint, false) + 90f);
    }

    protected override void FixedUpdate()
    {
        // MoveTowards never overshoots, so the end-point distance check below is reached.
        recttransform.localPosition = Vector3.MoveTowards(transform.GetComponent<RectTransform>().anchoredPosition, endPoint, speed * Time.deltaTime);
        // Ends when within 1 unit of the player or of the end point. The player check compares
        // world positions.
        if (Vector3.Distance(transform.position, Singleton<PlayerManager>.Instance.player.transform.position) <= 1 || Vector3.Distance(transform.GetComponent<RectTransform>().anchoredPosition, endPoint) <= 1)
        {
            Kill(0);
        }
    }
}
