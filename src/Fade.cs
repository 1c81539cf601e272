using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class Fade : MonoBehaviour {
	
	public VisibleTypes myType;
	
	private FadeController controller;
	private Renderer[] renderers;


	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<FadeController>();
		renderers = GetComponentsInChildren<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame begins with a fade out, so a matching fade in must beat negativeFadeSpeed
		// before anything shows.
		ApplyFade(-controller.negativeFadeSpeed);//Fades all the objects so it will be transparent if none of the fade levels are matched
		if(myType == VisibleTypes.Enemy) {
			//If the object is a enemy
			if(controller.visibleTypes == VisibleTypes.Enemy) {
				//Otherwise affect them according to the type of fade the controller is saying
				ApplyFade(controller.positiveFadeSpeed);
			}
			else {
				// Enemies get the fade out twice when not in Enemy mode, so they vanish at double
				// speed.
				ApplyFade(-controller.negativeFadeSpeed);
			}
		}
		else {
			switch(controller.visibleTypes){
			case VisibleTypes.Upper :
				//Apply upper fade if object above player
				if(controller.transform.position.y < transform.position.y - controller.fadeDistanceThreshold) {
					ApplyFade(controller.positiveFadeSpeed);
				}
				break;
			case VisibleTypes.Ground :
				//Apply ground fade if object at the same height or really close to player
				if(Mathf.Abs(controller.transform.position.y - transform.position.y) < controller.fadeDistanceThreshold) {
					ApplyFade(controller.positiveFadeSpeed);
				}
				break;
			case VisibleTypes.Lower :
				//Apply lower fade if object below player
				if(controller.transform.position.y - controller.fadeDistanceThreshold > transform.position.y ) {
					ApplyFade(controller.positiveFadeSpeed);
				}
				break;
			
			}
		}
		
		
	}
	
	private void ApplyFade(float amount) {
		//For each renderer (ie. each child) change the alpha of the material by the amount speciefied
		for(int i = 0; i <renderers.Length; i++) {
			Color newColor = renderers[i].material.color;
			newColor.a += amount * Time.deltaTime;
			// Alpha stays between minimumFade and 1, so objects never turn fully invisible unless
			// minimumFade is zero.
			newColor.a = Mathf.Clamp(newColor.a, controller.minimumFade, 1f);
			renderers[i].material.color = newColor;
		}
	}
}
