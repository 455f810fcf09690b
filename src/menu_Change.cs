/*
 * Handles a click on a main-menu item by moving two groups of menu transforms along world z,
 * keeping x and y. Clicking the object named "menu_timed" sets the main items and the car and
 * environment selectors to z = -1, and the 60, 120, 180, 360 and back items to z = 1. Clicking
 * "menu_timed_back" swaps those values back. Any other object name does nothing. menu_Setup sets
 * the starting values for some of these items.
 */
using UnityEngine;

[System.Serializable]
public class menu_Change : MonoBehaviour {
	
	/// <summary>
	/// The six main menu items, all moved to the same z in each branch.
	/// </summary>
	public Transform menuTimed;
	public Transform menuCrazy;
	public Transform menuInst;
	public Transform menuScores;
	public Transform menuAbout;
	public Transform menuQuit;
	
	/// <summary>
	/// The car selector and its left and right arrows; they move with the main items.
	/// </summary>
	public Transform menuCar;
	public Transform menuCarL;
	public Transform menuCarR;
	
	/// <summary>
	/// The environment selector and its arrows; they also move with the main items.
	/// </summary>
	public Transform menuEnv;
	public Transform menuEnvL;
	public Transform menuEnvR;
	
	/// <summary>
	/// The timed-mode sub-options, always set to the z opposite the main items.
	/// </summary>
	public Transform menuTimed60;
	public Transform menuTimed120;
	public Transform menuTimed180;
	public Transform menuTimed360;
	public Transform menuTimedBack;
	
	/// <summary>
	/// Both branches write all seventeen referenced transforms, so each field must be assigned in
	/// the inspector.
	/// </summary>
	public void OnMouseUp()
	{
		// Matching on the object's exact name lets one script serve both the open and the back
		// button.
		if (name == "menu_timed")
		{
			//timed
			menuTimed.position = new Vector3((menuTimed.position.x), (menuTimed.position.y), (-1));
			//crazy
			menuCrazy.position = new Vector3((menuCrazy.position.x), (menuCrazy.position.y), (-1));
			//inst
			menuInst.position = new Vector3((menuInst.position.x), (menuInst.position.y), (-1));
			//scores
			menuScores.position = new Vector3((menuScores.position.x), (menuScores.position.y), (-1));
			//about
			menuAbout.position = new Vector3((menuAbout.position.x), (menuAbout.position.y), (-1));
			//quit
			menuQuit.position = new Vector3((menuQuit.position.x), (menuQuit.position.y), (-1));
			//car
			menuCar.position = new Vector3((menuCar.position.x), (menuCar.position.y), (-1));
			//carL
			menuCarL.position = new Vector3((menuCarL.position.x), (menuCarL.position.y), (-1));
			//carR
			menuCarR.position = new Vector3((menuCarR.position.x), (menuCarR.position.y), (-1));
			//env
			menuEnv.position = new Vector3((menuEnv.position.x), (menuEnv.position.y), (-1));
			//envL
			menuEnvL.position = new Vector3((menuEnvL.position.x), (menuEnvL.position.y), (-1));
			//envR
			menuEnvR.position = new Vector3((menuEnvR.position.x), (menuEnvR.position.y), (-1));
			
			//60
			menuTimed60.position = new Vector3((menuTimed60.position.x), (menuTimed60.position.y), (1));
			//120
			menuTimed120.position = new Vector3((menuTimed120.position.x), (menuTimed120.position.y), (1));
			//180
			menuTimed180.position = new Vector3((menuTimed180.position.x), (menuTimed180.position.y), (1));			
			//360
			menuTimed360.position = new Vector3((menuTimed360.position.x), (menuTimed360.position.y), (1));
			//BACK
			menuTimedBack.position = new Vector3((menuTimedBack.position.x), (menuTimedBack.position.y), (1));						
		}
		
		else if (name == "menu_timed_back")
		{
			//timed
			menuTimed.position = new Vector3((menuTimed.position.x), (menuTimed.position.y), (1));
			//crazy
			menuCrazy.position = new Vector3((menuCrazy.position.x), (menuCrazy.position.y), (1));
			//inst
			menuInst.position = new Vector3((menuInst.position.x), (menuInst.position.y), (1));
			//scores
			menuScores.position = new Vector3((menuScores.position.x), (menuScores.position.y), (1));
			//about
			menuAbout.position = new Vector3((menuAbout.position.x), (menuAbout.position.y), (1));
			//quit
			menuQuit.position = new Vector3((menuQuit.position.x), (menuQuit.position.y), (1));
			//car
			menuCar.position = new Vector3((menuCar.position.x), (menuCar.position.y), (1));
			//carL
			menuCarL.position = new Vector3((menuCarL.position.x), (menuCarL.position.y), (1));
			//carR
			menuCarR.position = new Vector3((menuCarR.position.x), (menuCarR.position.y), (1));
			//env
			menuEnv.position = new Vector3((menuEnv.position.x), (menuEnv.position.y), (1));
			//envL
			menuEnvL.position = new Vector3((menuEnvL.position.x), (menuEnvL.position.y), (1));
			//envR
			menuEnvR.position = new Vector3((menuEnvR.position.x), (menuEnvR.position.y), (1));

			//60
			menuTimed60.position = new Vector3((menuTimed60.position.x), (menuTimed60.position.y), (-1));
			//120
			menuTimed120.position = new Vector3((menuTimed120.position.x), (menuTimed120.position.y), (-1));
			//180
			menuTimed180.position = new Vector3((menuTimed180.position.x), (menuTimed180.position.y), (-1));			
			//360
			menuTimed360.position = new Vector3((menuTimed360.position.x), (menuTimed360.position.y), (-1));
			//BACK
			menuTimedBack.position = new Vector3((menuTimedBack.position.x), (menuTimedBack.position.y), (-1));						
		}
	}

	public void Main () {
	}

}
