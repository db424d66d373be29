using UnityEngine;

[System.Serializable]
public class DroppableItem : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Releasing the mouse always removes the item, whether or not it was dropped on anything.
	/// </summary>
	public virtual void OnMouseUp() {
		Destroy(gameObject);
	}
	
	public virtual void OnMouseDrag() {
		gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
		
	}
	
	
}
