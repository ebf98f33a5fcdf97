using UnityEngine;

/// <summary>
/// Spins the child named "Image" about Z while playing.
/// </summary>
public class RotateMechanism : BaseMechanism
{
    /// <summary>
    /// 图片
    /// </summary>
    private GameObject image;
    /// <summary>
    /// 旋转速度
    /// </summary>
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Throws if no child named "Image" exists.
        image = transform.Find("Image").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        
        // Rotates speed degrees per frame, so spin rate depends on frame rate.
        image.transform.Rotate(new Vector3(0,0,speed));
    }
}
