/*
 * Keeps this trigger under target by copying target's x each frame, and sets target's EntityStats
 * health to zero when anything tagged Player enters.
 */
using UnityEngine;

public class DeathPitFaller : MonoBehaviour {
	
	public GameObject target = null;
	private EntityStats entityStats;
	
	void Start() {
		entityStats = target.GetComponent<EntityStats>();
	}

	// Update is called once per frame
	void Update () {
		if(target) {
			Vector3 pos = gameObject.transform.position;
			pos.x = target.transform.position.x;
			gameObject.transform.position = pos;
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(collider.tag.Equals("Player")) {
			entityStats.health = 0;
		}
		
	}
}
