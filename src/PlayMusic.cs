using UnityEngine;

/// <summary>
/// Starts this object's audio source once, when the scene starts.
/// </summary>
[System.Serializable]
public class PlayMusic : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		audio.Play();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
