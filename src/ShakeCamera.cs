using UnityEngine;

/// <summary>
/// Shakes the main camera: Shake(strength) jolts it about its resting place by up to strength
/// units, dying out over duration seconds, and then puts it back.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    private const float duration = 0.3f;

    private Vector3 origin;
    private float strength;
    private float time;

    public static void Shake(float strength)
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            return;
        }
        ShakeCamera shake = camera.GetComponent<ShakeCamera>();
        if (shake == null)
        {
            shake = camera.gameObject.AddComponent<ShakeCamera>();
            shake.origin = camera.transform.localPosition;
        }
        shake.strength = strength;
        shake.time = duration;
    }

    private void Update()
    {
        if (time <= 0)
        {
            return;
        }
        time -= Time.deltaTime;
        float s = time > 0 ? strength * time / duration : 0;
        transform.localPosition = origin + new Vector3(Random.Range(-s, s), Random.Range(-s, s), 0);
    }
}
