using UnityEngine;

[System.Serializable]
public class CatSpawner : MonoBehaviour {
	
	public float StartInterval;
	private float interval;
	public GameObject ConveyorBelt;
	
	private float lastTimeUpdate;

	
	public GameObject Cat;
	
	public CatSpawner() {
		StartInterval = 5.0f;
	}
	
	// Use this for initialization
	public virtual void Start () {
			// Backdates the last spawn by one interval so the first cat appears on the first
			// frame.
			lastTimeUpdate = Time.time - (StartInterval / ConveyorBelt.GetComponent<ConveyorBeltMovement>().Speed);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// Calc Interval based on Conveyorbelt movement
		interval = StartInterval / ConveyorBelt.GetComponent<ConveyorBeltMovement>().Speed;
	
		if (Time.time - lastTimeUpdate >= interval)
		{
			// Create Cat
			Cat.rigidbody2D.isKinematic = false;
			Instantiate( Cat, transform.position,  Quaternion.identity);
			lastTimeUpdate = Time.time;
		}
	}
}
