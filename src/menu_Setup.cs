/*
 * At start, finds nine children by name. It sets the z of the timed, crazy, instructions and
 * scores items to 1, and of the four timed sub-options and the back item to -1, keeping x and y.
 * For these items this is the same arrangement menu_Change produces when "menu_timed_back" is
 * clicked.
 */
using UnityEngine;

[System.Serializable]
public class menu_Setup : MonoBehaviour {
	
	public void Start() {
		// FindChild gives null for a name it does not find, and every lookup here is used below,
		// so all nine children must exist under these exact names.
		Transform menuTimed = transform.FindChild("menu_timed");
		Transform menuCrazy = transform.FindChild("menu_crazy");
		Transform menuInst = transform.FindChild("menu_instructions");
		Transform menuScores = transform.FindChild("menu_scores");
		
		Transform menuTimed60 = transform.FindChild("menu_timed_60");
		Transform menuTimed120 = transform.FindChild("menu_timed_120");
		Transform menuTimed180 = transform.FindChild("menu_timed_180");		
		Transform menuTimed360 = transform.FindChild("menu_timed_360");
		Transform menuTimedBack = transform.FindChild("menu_timed_back");
		
		menuTimed.position = new Vector3(menuTimed.position.x, menuTimed.position.y, 1);	
		menuCrazy.position = new Vector3(menuCrazy.position.x, menuCrazy.position.y, 1);	
		menuInst.position = new Vector3(menuInst.position.x, menuInst.position.y, 1);	
		menuScores.position = new Vector3(menuScores.position.x, menuScores.position.y, 1);	

		menuTimed60.position = new Vector3(menuTimed60.position.x, menuTimed60.position.y, -1);	
		menuTimed120.position = new Vector3(menuTimed120.position.x, menuTimed120.position.y, -1);	
		menuTimed180.position = new Vector3(menuTimed180.position.x, menuTimed180.position.y, -1);	
		menuTimed360.position = new Vector3(menuTimed360.position.x, menuTimed360.position.y, -1);
		menuTimedBack.position = new Vector3(menuTimedBack.position.x, menuTimedBack.position.y, -1);								
	}

	public void Main () {
	}

}
