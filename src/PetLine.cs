/*
 * Draws a line from a pet's UI position to the mouse. Setting petTransform fixes point 0 at the
 * pet, and Update then moves point 1 to the mouse every frame. Setting it to null stops the
 * updates but leaves the line as last drawn.
 */
using UnityEngine;

public class PetLine : MonoBehaviour
{
    public LineRenderer line;

    private RectTransform m_PetTransform;
    private Vector3 v;
    private Vector3 v1;

    public RectTransform petTransform
    {
        get
        {
            return m_PetTransform;
        }
        set
        {
            if (value == null)
            {
                m_PetTransform = null;
                return;
            }
            // Converts the pet position to world space and then into the parent's local space, the
            // same space the mouse point is converted into below.
            v = value.parent.TransformPoint(value.localPosition);
            v1 = transform.parent.InverseTransformPoint(v);
            line.SetPosition(0, v1);

            UpdateMonse();

            m_PetTransform = value;
        }
    }
    public Vector2 mousePoint;

    void Update()
    {
        if (m_PetTransform == null)
        {
            return;
        }

        UpdateMonse();
    }

    private void UpdateMonse()
    {
        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out pos);
        mousePoint = pos;
        line.SetPosition(1, mousePoint);
    }
}
