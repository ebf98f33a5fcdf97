using UnityEngine;

/// <summary>
/// On Start this caches the Scene component from the same object, then calls Use once.
/// </summary>
public class BaseTrigger : MonoBehaviour
{
    protected Scene m_Scene;
    // Start is called before the first frame update
    void Start()
    {
        m_Scene = GetComponent<Scene>();
        Use();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public virtual void Use()
    {
    }

    public void Over()
    {
    }
}
