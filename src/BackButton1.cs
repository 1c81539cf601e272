/*
 * Hidden back button that tints while hovered and, on left click, shows the four menu buttons
 * again, hides itself and the Credits texture. Leaving restores its color.
 */
using UnityEngine;

public class BackButton1 : MonoBehaviour {
private Color save;
public Color change;




// Use this for initialization
void Awake () 
{
// Keeps the starting color so OnMouseExit can undo the hover tint.
save = guiTexture.color;
guiTexture.enabled=false;

}

void OnMouseOver () 
{
guiTexture.color = change;

if(Input.GetMouseButtonDown(0))
{
	GameObject.Find("ExitButton").guiTexture.enabled=true;
	GameObject.Find("StartButton").guiTexture.enabled=true;
	GameObject.Find("CreditButton").guiTexture.enabled=true;
	GameObject.Find("HighScoreButton").guiTexture.enabled=true;

	guiTexture.enabled=false;

	GameObject.Find("Credits").guiTexture.enabled=false;

}

}



void OnMouseExit()
{
guiTexture.color = save;
}
}
