/*
 * Makes a menu item draggable: pressing it leaves a clone at its start spot, and the original
 * follows the mouse until it is released and destroyed. If it touches a Cat-tagged object first,
 * it copies its own sprite onto the cat slot named by Type, or, for Palette, swaps the cat's body
 * sprite. It then plays AudioSnap and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MenuItemClick : MonoBehaviour {
	public Vector2 StartPosition;
	public string Type;
	private OnMouseClick anotherScript;
	public AudioClip AudioSnap;
	
	// Use this for initialization
	public virtual void Start () {
		// Each clone records its own spawn position here, which is the start position it was
		// cloned at.
		StartPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseDown() {
		Instantiate(gameObject, StartPosition, Quaternion.identity);
	}
	
	public virtual void OnMouseDrag() {
		// The z of 5 is the distance in front of the camera at which the point is placed.
		if(Camera.main != null)
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
	}
	
	public virtual void OnMouseUp(){
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter2D( Collider2D coll ) {
		if (coll.gameObject.tag == "Cat") {
			anotherScript = coll.gameObject.GetComponent<OnMouseClick>();
			AudioSource.PlayClipAtPoint(AudioSnap, transform.position);
			if (Type == "HeadWear") {
				anotherScript.HeadWear.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			} else if (Type == "EyeWear") {
				anotherScript.EyeWear.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			} else if (Type == "LipWear") {
				anotherScript.LipWear.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			} else if (Type == "NeckWear") {
				anotherScript.NeckWear.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			} else if (Type == "WaistWear") {
			    print(anotherScript.WaistWear);
				anotherScript.WaistWear.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
			} else if (Type == "Palette") {
				// The sprite name is upper-cased and tested by substring in the order BLUE, BROWN,
				// TIGER, WHITE; for example, a name containing Tiger loads CatOrange, and a name
				// matching none leaves the body unchanged.
				string color = gameObject.GetComponent<SpriteRenderer>().sprite.name.ToUpper();

				if (color.Contains("BLUE")) {
					anotherScript.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatBlue", typeof(Sprite));
				} else if (color.Contains("BROWN")) {
					anotherScript.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatBrown", typeof(Sprite));
				} else if (color.Contains("TIGER")) {
					anotherScript.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatOrange", typeof(Sprite));
				} else if (color.Contains("WHITE")) {
					anotherScript.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatWhite", typeof(Sprite));
				}
			}
			Destroy( gameObject );
		}
	}
}
