/*
 * Deals damageToDo to the Damageables it touches: once per Damageable on a collision, and to each
 * Damageable in a trigger entrant's hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Damager : MonoBehaviour
{
    public float damageToDo = 1f;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision Target)
    {
        ContactPoint[] points = Target.contacts;
        // Each Damageable among the contacts takes the damage once, however many points it touches at.
        List<Damageable> damaged = new List<Damageable>();
        for (int i = 0; i < points.Length; i ++)
        {
            // otherCollider is the collider hit on the far side of the contact, so only
            // Damageables on the struck colliders' own objects are found.
            Damageable damageable = points[i].otherCollider.GetComponent<Damageable>();
            if (damageable != null && !damaged.Contains(damageable))
            {
                damaged.Add(damageable);
                damageable.applyDamage(this);
            }
        }
    }

	void OnTriggerEnter(Collider target)
	{
        // A trigger hit also reaches Damageables on child objects, and GetComponentsInChildren
        // includes the entrant itself.
        Damageable[] subDamageables = target.gameObject.GetComponentsInChildren<Damageable>();
        for (int i = 0; i < subDamageables.Length; i++)
        {
            if (subDamageables[i] != null)
            {
                subDamageables[i].applyDamage(this);
            }
        }
	}
}
