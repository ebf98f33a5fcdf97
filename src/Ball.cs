/*
 * Standard ball that gets a downward impulse of 55 at start when its physics material has zero
 * friction.
 */
using UnityEngine;

public class Ball : BaseBall
{
    protected override void Start()
    {
        base.Start();
        if (rigidbody.sharedMaterial.friction == 0)
        {
            AddForce(new Vector2(0, -55), ForceMode2D.Impulse);
        }   
    }

    private void OnEnable() {
        // Re-enabling a pooled ball clears isDestroy, so its contact callbacks run again.
        isDestroy = false;
    }

    public void Pause()
    {

    }

    public void Play()
    {

    }
}
