using UnityEngine;

/// <summary>
/// Destroys its object once none of the particle systems in it is playing any more; an object
/// with no particle system goes at its first update.
/// </summary>
public class ParticleAutoDestruction : MonoBehaviour
{
    private ParticleSystem[] particleSystems;

    private void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>(true);
    }

    private void Update()
    {
        foreach (ParticleSystem item in particleSystems)
        {
            if (item.isPlaying)
            {
                return;
            }
        }
        Destroy(gameObject);
    }
}
