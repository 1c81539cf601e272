using UnityEngine;

// Laser with a linerenderer which will self destruct
public class Laser : MonoBehaviour {

	public float fadeSpeed = 0.4f;			// how fast it fades out

	private new Renderer renderer;			// the renderer component
	private float currentFade = 1.0f;		// the current fade of the laser

	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<LineRenderer>().enabled = false;
		// The line is hidden on its first frame and shown from the next, so it never shows at its
		// spawn state.
		renderer = gameObject.GetComponent<LineRenderer>().renderer;
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<LineRenderer>().enabled = true;
		// The fade drops per frame; at 0.4 the object is destroyed on the third Update.
		currentFade -= fadeSpeed;
		Color color = renderer.material.color;
		color.a = currentFade;
		renderer.material.color = color;
		
		if(currentFade <= 0.0f) {
			Destroy(gameObject);
		}
	}
}
