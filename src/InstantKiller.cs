/*
 * On collision, kills the struck object through its Damageable, if it has one, whatever damage
 * would apply.
 */
using UnityEngine;

public class InstantKiller : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision Target)
    {
        Damageable damageable = Target.gameObject.GetComponent<Damageable>();
        if (damageable != null)
        {
            damageable.kill(this);
        }
    }
}
