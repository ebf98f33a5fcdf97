/*
 * Trigger area that reports roles entering it: when a collider carrying a Body enters, onTrigger
 * is raised with that body's role.
 */
using UnityEngine;
using UnityEngine.Events;

public class AttackRange : MonoBehaviour
{
    public AttackRangeEvent onTrigger { get; set; } = new AttackRangeEvent();

    public CircleCollider2D circleCollider;
    public Rigidbody2D rigidbody2;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Body body = collision.GetComponent<Body>();
        if (body != null)
        {
            onTrigger.Invoke(body.role);
        }
    }

    public class AttackRangeEvent : UnityEvent<Role>
    {

    }
}
