/*
 * Moves the spikes with the player's distance. Within reactionDistance they play GoOutside, and
 * beyond it they play GoInside. Update runs React first to set moveSpikesInside, then retracts
 * when that flag allows. inside holds the last state requested, so a clip only starts on a change
 * of state.
 */
using UnityEngine;

public class FollowingSpikes : MonoBehaviour
{
    GameObject target;
    public bool inside;
    public float distance;
    public float reactionDistance = 7;
    public bool moveSpikesInside = true;

    // Use this for initialization
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        ApplyAnimation(1);
    }

    public void ApplyAnimation(int animationState)
    {
        // While a clip is still playing, a request is dropped, and Update asks again on a later
        // frame.
        if (!animation.isPlaying)
        {
            switch (animationState)
            {
                case 1:
                    if (!inside)
                    {
                        animation.Play("GoInside");
                        inside = true;
                    }
                    break;
                case 2:
                    if (inside)
                    {
                        // This makes every later GoInside play run at double speed. The first
                        // retraction from Start uses the clip's own speed.
                        animation["GoInside"].speed = 2f;
                        animation.Play("GoOutside");
                        inside = false;
                    }
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
        React();
        if (moveSpikesInside)
        {
            ApplyAnimation(1);
        }
    }

    private void React()
    {
        distance = Vector3.Distance(target.transform.position, transform.position);
        if (distance <= reactionDistance)
        {
            moveSpikesInside = false;
            ApplyAnimation(2);
        }
        else
        {
            moveSpikesInside = true;
        }
    }
}
