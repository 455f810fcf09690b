/*
 * Shows the hover texture while the mouse is over this GUI element and restores the texture
 * captured in Start when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class buttonHover : MonoBehaviour {
	
	private Texture2D norm;
	public Texture2D hover;
	
	public void Start()
	{
		norm = (Texture2D)guiTexture.texture;
	}
	
	public void OnMouseOver()
	{
		guiTexture.texture = hover;
	}
	
	public void OnMouseExit()
	{
		guiTexture.texture = norm;
	}

	public void Main () {
	
	}

}
