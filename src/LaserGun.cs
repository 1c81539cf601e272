/*
 * Fires a hitscan laser toward a point once the cooldown has passed. ShootAt casts a ray from
 * gunPoint out to range and spawns onHit at a hit. On a hit or a miss, it calls ShotEffects to
 * draw a line and play the shot sound. It returns whether a shot was fired.
 */
using UnityEngine;

public class LaserGun : MonoBehaviour {

    public float cooldown = 1.5f;
    public float range = 100f;

    public float lastShotTime;

    public GameObject onHit;

    private LineRenderer laserShotLine;

    public AudioClip shotClip;

    public GameObject laserRender;
    public Transform gunPoint;
    public Vector3 offset1;
    
    void Start()
    {
        // With zero, the first shot becomes possible once cooldown seconds have passed since level
        // load, for example just after 1.5 s.
        lastShotTime = 0;
    }

    public bool CanShoot()
    {
        // The comparison is strict: with lastShotTime 10 and cooldown 1.5, a shot is allowed only
        // after 11.5 s.
        return (lastShotTime + cooldown < Time.timeSinceLevelLoad);
    }

    public bool ShootAt(Vector3 point)
    {
        if (CanShoot())
        {
            // The time is recorded before the raycast, so a miss starts the cooldown too.
            lastShotTime = Time.timeSinceLevelLoad;
            Ray ray = new Ray(gunPoint.position, (point - gunPoint.position).normalized);

            RaycastHit raycastHit;

            if (Physics.Raycast(ray, out raycastHit, range))
            {
                Vector3 hitLocation = raycastHit.point;
                ShotEffects(hitLocation);

                if (onHit != null)
                    Instantiate(onHit, hitLocation, Quaternion.identity);
                else
                    Debug.LogError("Laser shot has no on-hit object to create!");
            }
            else
            {
                // On a miss, the line ends at full range along the aim direction.
                ShotEffects(gunPoint.position + ray.direction * range);    
            }

            return true;
        }

        return false;
    }

    void ShotEffects(Vector3 hitPoint)
    {
        GameObject laser = (GameObject) Instantiate(laserRender, Camera.main.transform.position, Quaternion.identity);
        laserShotLine = laser.GetComponent<LineRenderer>();
        // Point 0 is the muzzle and point 1 the hit or range end, so the beam runs from the gun to
        // the target.
        laserShotLine.SetPosition(0, gunPoint.position);
        laserShotLine.SetPosition(1, hitPoint);
        
        AudioSource.PlayClipAtPoint(shotClip, gunPoint.position);
    }
}
