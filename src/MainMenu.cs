/*
 * Draws an immediate-mode menu of accessory and color buttons and writes the choice into the
 * GamePropertiesScript on GameProperties. Each button loads its sprite from Resources by name.
 * Picking an accessory clears the pattern and sets a slot type. Picking a color clears the
 * accessory and leaves the type as it was, so only one of the two is held at a time.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Button size in pixels, set in the constructor; box widths and button offsets are multiples
	/// of these.
	/// </summary>
	private int BUTTON_WIDTH;
	private int BUTTON_HEIGHT;
	public GameObject GameProperties;
	public MainMenu (){
		BUTTON_WIDTH = 100;
		BUTTON_HEIGHT = 50;
	}
	
	/// <summary>
	/// OnGUI may run several times per frame, so both menus are redrawn and their buttons polled on
	/// every call; the accessory box spans y 20 to 120 and the color box starts at y 180.
	/// </summary>
	public virtual void OnGUI() {
		CreateAccessoryMenu(new Vector2(20, 40));
		CreateColorMenu(new Vector2(20, 200));
	}
		
	public virtual void SetAccessoryProperties() {
	
	}

	/// <summary>
	/// Buttons sit in a grid of BUTTON_WIDTH by BUTTON_HEIGHT cells from pos; with the defaults the
	/// second row starts at pos.y + 50 and the second column at pos.x + 100.
	/// </summary>
	public virtual void CreateAccessoryMenu(Vector2 pos) {
		GUI.Box(new Rect(pos.x, pos.y - 20, BUTTON_WIDTH * 2, BUTTON_HEIGHT * 2), "Accessories");
		if (GUI.Button(new Rect(pos.x, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "SirMoustache")) {
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = (Sprite)Resources.Load("SirMoustache", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = null;
		    // These Type strings match the slot names MenuItemClick checks for.
		    GameProperties.GetComponent<GamePropertiesScript>().Type = "LipWear";
		}
		if (GUI.Button(new Rect(pos.x + BUTTON_WIDTH, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "SirMonacles")) {
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = (Sprite)Resources.Load("SirMonocles", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = null;
			GameProperties.GetComponent<GamePropertiesScript>().Type = "EyeWear";
		}
		if (GUI.Button(new Rect(pos.x, pos.y + BUTTON_HEIGHT, BUTTON_WIDTH, BUTTON_HEIGHT), "SkrillexHair")) {
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = (Sprite)Resources.Load("SkrillexHair", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = null;
			GameProperties.GetComponent<GamePropertiesScript>().Type = "HeadWear";
		}

		if (GUI.Button(new Rect(pos.x + BUTTON_WIDTH, pos.y + BUTTON_HEIGHT, BUTTON_WIDTH, BUTTON_HEIGHT), "SirBowTie")) {
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = (Sprite)Resources.Load("SirBowTie", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = null;
			GameProperties.GetComponent<GamePropertiesScript>().Type = "NeckWear";
		}
		if (GUI.Button(new Rect(pos.x + BUTTON_WIDTH * 2, pos.y + BUTTON_HEIGHT, BUTTON_WIDTH, BUTTON_HEIGHT), "SirHat")) {
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = (Sprite)Resources.Load("SirHat", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = null;
			GameProperties.GetComponent<GamePropertiesScript>().Type = "HeadWear";
		}
	}
	
	/// <summary>
	/// The four buttons sit in one row, each BUTTON_WIDTH wide, and fill a box four buttons wide.
	/// </summary>
	public virtual void CreateColorMenu(Vector2 pos) {
		GUI.Box (new Rect(pos.x, pos.y - 20, BUTTON_WIDTH * 4, BUTTON_HEIGHT * 2), "Colors");
		if (GUI.Button (new Rect(pos.x, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "CatBrownish")) {
		    GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = (Sprite)Resources.Load("CatBrownish", typeof(Sprite));
			// Logs the loaded sprite to the console.
			print(GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern);
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = null;
		}
		if (GUI.Button (new Rect(pos.x + BUTTON_WIDTH, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "CatOrange")) {
		    GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = (Sprite)Resources.Load("CatOrange", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = null;
		}
		if (GUI.Button (new Rect(pos.x + BUTTON_WIDTH * 2, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "CatSilver")) {
		    GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = (Sprite)Resources.Load("CatSilver", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = null;
		}
		if (GUI.Button (new Rect(pos.x + BUTTON_WIDTH * 3, pos.y, BUTTON_WIDTH, BUTTON_HEIGHT), "CatWhite")) {
		    GameProperties.GetComponent<GamePropertiesScript>().CurrentPattern = (Sprite)Resources.Load("CatWhite", typeof(Sprite));
			GameProperties.GetComponent<GamePropertiesScript>().CurrentAccessory = null;
		}
		
	}

}
