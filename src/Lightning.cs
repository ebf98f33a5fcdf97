using UnityEngine;

/// <summary>
/// One bolt of a lightning chain: a line from startPoint to endPoint (points in the effect box's
/// space, where the bolt object sits at the origin) that flashes for lifeTime seconds and then
/// destroys its object.
/// </summary>
public class Lightning : MonoBehaviour
{
    public LineRenderer line;

    public float lifeTime = 0.2f;

    public Vector3 startPoint;

    public Vector3 endPoint;

    public RectTransform rectTransform
    {
        get { return GetComponent<RectTransform>(); }
    }

    private void Update()
    {
        if (line != null)
        {
            line.SetPosition(0, startPoint);
            line.SetPosition(1, endPoint);
        }
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0)
        {
            Destroy(gameObject);
        }
    }
}
