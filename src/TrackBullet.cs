/*
 * Homing shot that, each physics step, turns toward its target role, the player by default, and
 * moves forward at speed. Once it is within 1 world unit of the target, it kills itself.
 */
using UnityEngine;

//追踪弹道
public class TrackBullet : BaseBall
{
    public float speed = 10;

    public Vector2 startPoint;

    public Vector2 endPoint;

    public Role trackRole;

    protected override void Start()
    {
        // Start overwrites speed with 15, whatever the field was set to.
        speed = 15;
        startPoint = transform.GetComponent<RectTransform>().anchoredPosition;
        float x = Random.Range(MonoSingleton<SceneManager>.Instance.sceneRect.xMax, MonoSingleton<SceneManager>.Instance.sceneRect.xMin);
        endPoint = new Vector2(x, MonoSingleton<SceneManager>.Instance.sceneRect.yMax + 120f);
    }

    protected override void FixedUpdate()
    {
        if (trackRole == null)
        {
            trackRole = Singleton<PlayerManager>.Instance.player;
        }
        // The heading is taken in screen space, then flattened and normalized, so only the 2D
        // direction matters.
        Vector3 player = Camera.main.WorldToScreenPoint(trackRole.transform.position);
        Vector3 current = Camera.main.WorldToScreenPoint((transform.position));
        Vector3 dir = player - current;
        dir.z = 0;
        dir = dir.normalized;
        transform.up = dir;
        // Translate defaults to local space, so after setting transform.up this moves along the
        // new heading by speed times the step.
        transform.Translate(Vector3.up * speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, trackRole.transform.position) <= 1)
        {
            Kill(0);
        }
    }
}
