/*
 * Plays a random clip from sounds on the attached AudioSource, when there is one, and destroys the
 * object three seconds after Start through Invoke.
 */
using UnityEngine;

public class Corpse : MonoBehaviour
{
    public AudioClip[] sounds;
    public AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource != null)
        {
            audioSource.clip = sounds[Random.Range(0, sounds.Length)];
            audioSource.Play();
        }
        Invoke("Dead", 3f);
    }

    private void Dead()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
