using UnityEngine;

public class Surround : MonoBehaviour
{
    public Transform trans;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Orbits trans around this object's position at 30 degrees per second about the world left
        // axis.
        trans.RotateAround(this.transform.position, Vector3.left, 30f * Time.deltaTime);
    }
}
