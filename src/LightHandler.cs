/*
 * Shows the remaining lives on three lights by tinting each one's SpriteRenderer; all three start
 * on.
 */
using UnityEngine;

[System.Serializable]
public class LightHandler : MonoBehaviour {
	
	public GameObject LightTop;
	public GameObject LightMiddle;
	public GameObject LightBottom;
	// Use this for initialization
	public virtual void Start () {
		SetLightOn(LightTop);
		SetLightOn(LightMiddle);
		SetLightOn(LightBottom);
	}
	
	public virtual void SetNumberOfLives( int num ) {
		
		print("Lights" + num);
		// Lights fill from the bottom up: 2 turns Middle and Bottom on and Top off, and any value
		// outside 0 to 3 leaves the lights as they are.
		switch (num) {
		case 0:
			SetLightOff(LightTop);
			SetLightOff(LightMiddle);
			SetLightOff(LightBottom);
			break;
		case 1:
			SetLightOff(LightTop);
			SetLightOff(LightMiddle);
			SetLightOn(LightBottom);
			break;
		case 2:
			SetLightOff(LightTop);
			SetLightOn(LightMiddle);
			SetLightOn(LightBottom);
			break;
		case 3:
			SetLightOn(LightTop);
			SetLightOn(LightMiddle);
			SetLightOn(LightBottom);
			break;
		}
	}
	
	public virtual void SetLightOn( GameObject light ) {
		light.GetComponent<SpriteRenderer>().color = new Color(0, 200, 0, 0.4f);
	}
	
	public virtual void SetLightOff( GameObject light ) {
		light.GetComponent<SpriteRenderer>().color = new Color(200, 0, 0, 0.41f);
	}
}
