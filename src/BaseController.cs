/*
 * Gives derived controllers lazy, cached access to the Role and Body they serve, plus a shortcut
 * to the role's property set, so subclasses read role, body and m_Property instead of looking
 * components up themselves.
 */
using UnityEngine;


public class BaseController : MonoBehaviour
{
    private Role m_Role;
    private Body m_Body;
    protected Property m_Property
    {
        get
        {
            return role.property;
        }
    }
    public Role role
    {
        get
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // destroyed controller yields null instead of searching.
            if (this == null)
            {
                return null;
            }
            if (m_Role == null)
            {
                m_Role = GetComponent<Role>();
            }
            if (m_Role == null)
            {
                m_Role = GetComponentInParent<Role>();
            }
            return m_Role;
        }
    }
    public Body body
    {
        get
        {
            if (m_Body == null)
            {
                m_Body = GetComponent<Body>();
                if (m_Body == null)
                {
                    Part part = GetComponent<Part>();
                    if ((bool)part)
                    {
                        m_Body = part.body;
                    }
                }
            }
            return m_Body;
        }
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
}
