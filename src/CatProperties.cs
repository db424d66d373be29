using UnityEngine;

/// <summary>
/// Has no behaviour yet; both callbacks are empty.
/// </summary>
[System.Serializable]
public class CatProperties : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
