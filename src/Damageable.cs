/*
 * Receives hits from Damager and InstantKiller, passing the damage amount or a kill to the
 * EntityStats on the same object and playing the hurt clip on damage.
 */
using UnityEngine;

public class Damageable : MonoBehaviour
{
    public AudioClip hurtAudio;
    public float hurtAudioVolume = 1f;

    void Start()
    {
    }

    void Update()
    {
    }

    public void applyDamage(Damager damager)
    {
        EntityStats stats = gameObject.GetComponent<EntityStats>();
        if (stats != null)
        {
            stats.applyDamage(damager.damageToDo);
        }

        if (hurtAudio != null)
        {
            AudioSource dmgSource = GetComponent<AudioSource>();
            if (dmgSource == null)
            {
                // An AudioSource is added on the first hurt when the object has none, and
                // GetComponent finds and reuses it on later hits.
                dmgSource = (AudioSource)gameObject.AddComponent("AudioSource");
            }
            dmgSource.volume = hurtAudioVolume;
            dmgSource.PlayOneShot(hurtAudio);
        }
    }

    public void kill(InstantKiller instantKiller)
    {
        EntityStats stats = gameObject.GetComponent<EntityStats>();
        if (stats != null)
        {
            stats.kill();
        }
    }
}
