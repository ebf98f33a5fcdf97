using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Carries its object in a straight line to a point at a speed in units per second, then calls
/// back and removes itself (so a role carries at most one at a time while it moves).
/// </summary>
public class MovePoint : MonoBehaviour
{
    private Vector3 point;
    private float speed;
    private UnityAction onArrive;

    /// <summary>
    /// The point is in the space of the object's parent (its localPosition space).
    /// </summary>
    public void SetLocalPoint(Vector3 localPoint, float speed, UnityAction onArrive = null)
    {
        Vector3 world = transform.parent == null ? localPoint : transform.parent.TransformPoint(localPoint);
        SetPoint(world, speed, onArrive);
    }

    /// <summary>
    /// The point is in world space.
    /// </summary>
    public void SetPoint(Vector3 point, float speed, UnityAction onArrive = null)
    {
        this.point = point;
        this.speed = speed;
        this.onArrive = onArrive;
    }

    private void Update()
    {
        Vector3 next = Vector3.MoveTowards(transform.position, point, speed * Time.deltaTime);
        transform.position = next;
        if (next == point)
        {
            Destroy(this);
            onArrive?.Invoke();
        }
    }
}
