using UnityEngine;

[System.Serializable]
public class ConveyorBeltMovement : MonoBehaviour {
	
	public float Speed;
	
	public ConveyorBeltMovement() {
		Speed = 1.0f;
	}
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Sets the velocity on every frame of contact, so anything resting on the belt moves left at
	/// Speed no matter what other forces act on it.
	/// </summary>
	public virtual void OnCollisionStay2D( Collision2D coll ) {
		// Keep the collided object velocity
		coll.rigidbody.velocity = new Vector2(-Speed, 0);
		
	}
}
