/*
 * A GUI toggle that flips GameManager.filterGS between 0 and 1, stores it in PlayerPrefs under
 * "filterGS" and shows the matching texture. The "_on" textures are the hover look and the "_off"
 * ones the resting look. Each toggle starts GettingScores as a coroutine on the score_manager
 * found on scores, so the list reloads with the new filter.
 */
using UnityEngine;

[System.Serializable]
public class filterGames : MonoBehaviour {
	
	public Texture2D my_off;
	public Texture2D my_on;
	public Texture2D all_off;
	public Texture2D all_on;
	
	public Transform scores;
	
	public void Start () {
		// Any nonzero value is treated as the "my" filter, so only 0 selects "all".
		if (GameManager.filterGS != 0)		
		{
			guiTexture.texture = my_off;
		}
		else
		{
			guiTexture.texture = all_off;
		}
	}
	
	public void OnMouseUp () {
		if (GameManager.filterGS != 0)//On Off !=0=O (0=All = 1=My)
		{
			GameManager.filterGS = 0;
			guiTexture.texture = all_off;
			PlayerPrefs.SetInt("filterGS", 0);
		}
		else
		{
			GameManager.filterGS = 1;
			guiTexture.texture = my_off;
			PlayerPrefs.SetInt("filterGS", 1);
		}
		score_manager manager = (score_manager)scores.GetComponent("score_manager");
		manager.StartCoroutine(manager.GettingScores());
	}
	
	public void OnMouseOver()
	{
		if (GameManager.filterGS != 0)
		{
			guiTexture.texture = my_on;
		}
		else
		{
			guiTexture.texture = all_on;
		}
	}
	
	public void OnMouseExit()
	{
		if (GameManager.filterGS != 0)
		{
			guiTexture.texture = my_off;
		}
		else
		{
			guiTexture.texture = all_off;
		}
	}

	public void Main () {
	}

}
