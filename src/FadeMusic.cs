/*
 * Mixes five looping music layers by the FadeController's visibleTypes state. Each frame the
 * layers that match the state rise by fadeInAmount, every layer falls by fadeOutAmount, and each
 * volume is clamped between minimumFade and that layer's own limit. All five sources are added and
 * started together in Start, and after that only their volumes change.
 */
using UnityEngine;

public class FadeMusic : MonoBehaviour {

		FadeController controller;

	public AudioClip clipUpper;
	public AudioClip clipGround;
	public AudioClip clipLower;
	public AudioClip clipEnemy;
	public AudioClip clipNone;
	
	AudioSource sourceUpper;
	AudioSource sourceGround;
	AudioSource sourceLower;
	AudioSource sourceEnemy;
	AudioSource sourceNone;
	
	public float fadeUpper;
	public float fadeGround;
	public float fadeLower;
	public float fadeEnemy;
	public float fadeNone;
	
	/// <summary>
	/// These amounts are applied once per frame with no Time.deltaTime, so fade timing follows the
	/// frame rate.
	/// </summary>
	public float fadeInAmount = 0.05f;
	public float fadeOutAmount = 0.01f;
	public float enemyFadeInAmount = 0.01f;
	
	float fadeThresholdDistance = 1.0f;
	
	public float minimumFade = 0.2f;
	public float maximumFade = 0.8f;
	
	/// <summary>
	/// Each limit caps its own layer's volume, while minimumFade is the shared floor.
	/// </summary>
	public float limitUpper = 1.0f;
	public float limitGround = 0.8f;
	public float limitLower = 1.0f;
	public float limitEnemy = 0.5f;
	public float limitNone = 1.0f;
	
	public bool debug = false;


	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<FadeController>();
		
		
		sourceUpper = gameObject.AddComponent<AudioSource>();
		sourceGround = gameObject.AddComponent<AudioSource>();
		sourceLower= gameObject.AddComponent<AudioSource>();
		sourceEnemy = gameObject.AddComponent<AudioSource>();
		sourceNone = gameObject.AddComponent<AudioSource>();
		
		sourceUpper.clip = clipUpper;
		sourceGround.clip = clipGround;
		sourceLower.clip = clipLower;
		sourceEnemy.clip = clipEnemy;
		sourceNone.clip = clipNone;
		
		sourceUpper.loop = true;
		sourceGround.loop = true;
		sourceLower.loop = true;
		sourceEnemy.loop = true;
		sourceNone.loop = true;
		
		sourceUpper.Play();
		sourceGround.Play();
		sourceLower.Play();
		sourceEnemy.Play();
		sourceNone.Play();
		
	}
	
	// Update is called once per frame
	void Update () {
		//Fade in up to limit if declared limit provided above. After the clip starts playing and has adjusted to a silent fade and then fading in
		switch(controller.visibleTypes){
		// Upper and Lower also raise the ground layer, so ground music keeps playing during
		// vertical movement.
		case VisibleTypes.Upper :
			fadeUpper += fadeInAmount;
			fadeGround += fadeInAmount;
			break;
		case VisibleTypes.Ground :
			fadeGround += fadeInAmount;
			break;
		case VisibleTypes.Lower :
			fadeLower  += fadeInAmount;
				fadeGround += fadeInAmount;
			break;
		case VisibleTypes.Enemy :
			fadeEnemy += fadeInAmount;
			break;
		case VisibleTypes.None :
			fadeNone += fadeInAmount;
			break;
		}
		
		
		//Fade out in all circumstances
		fadeUpper -= fadeOutAmount;
		// With the defaults, a matched layer nets 0.05 - 0.01 = 0.04 per frame, so ground climbs
		// from 0.2 to its 0.8 limit in 15 frames, and an unmatched layer sinks 0.01 per frame back
		// to 0.2.
		fadeGround -= fadeOutAmount;
		fadeLower -= fadeOutAmount;
		fadeEnemy -= fadeOutAmount;
		fadeNone -= fadeOutAmount;
		
		//Clamps fades so they dont go to high or low
		fadeUpper = Mathf.Clamp(fadeUpper, minimumFade, limitUpper);
		// Clamping comes after both steps, so the public fade fields, which start at 0, are lifted
		// to minimumFade on the first frame.
		fadeGround = Mathf.Clamp(fadeGround, minimumFade, limitGround);
		fadeLower = Mathf.Clamp(fadeLower, minimumFade, limitLower);
		fadeEnemy = Mathf.Clamp(fadeEnemy, minimumFade, limitEnemy);
		fadeNone = Mathf.Clamp(fadeNone, minimumFade, limitNone);
		
		//Adjust the clips according to the controller
		sourceUpper.volume = fadeUpper;
		sourceGround.volume = fadeGround;
		sourceLower.volume = fadeLower;
		sourceEnemy.volume = fadeEnemy;
		sourceNone.volume = fadeNone;
		
	}
	
	void ApplyFade(float amount) {
	}
	
	void OnGUI() {
		//For debugging, not in play
		if(debug){
			GUILayout.Label(string.Format("Fade upper: {0:F2}", fadeUpper));
			// The slider writes straight into the fade field, and the next Update then applies the
			// usual rise, fall and clamp to it, so a dragged value keeps changing afterward.
			fadeUpper = GUILayout.HorizontalSlider(fadeUpper, minimumFade, maximumFade);

			GUILayout.Label(string.Format("Fade ground: {0:F2}", fadeGround));
			fadeGround = GUILayout.HorizontalSlider(fadeGround, minimumFade, maximumFade);
			
			GUILayout.Label(string.Format("Fade lower: {0:F2}", fadeLower));
			fadeLower = GUILayout.HorizontalSlider(fadeLower, minimumFade, maximumFade);
			
			GUILayout.Label(string.Format("Fade enemy: {0:F2}", fadeEnemy));
			fadeEnemy = GUILayout.HorizontalSlider(fadeEnemy, minimumFade, maximumFade);
			
			GUILayout.Label(string.Format("Fade none: {0:F2}", fadeNone));
			fadeNone = GUILayout.HorizontalSlider(fadeNone, minimumFade, maximumFade);
		}
	}
}
