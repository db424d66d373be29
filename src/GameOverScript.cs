using UnityEngine;

[System.Serializable]
public class GameOverScript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// Reads the elapsed time from the timer object before the GUI object that carried over
		// from the play scene is destroyed.
		var elapsedTime = GameObject.Find("GUI Timer").GetComponent<Timer>().ElapsedTime;
		GetComponent<GUIText>().text = ("Time: " + Mathf.Floor(elapsedTime))+" seconds";
		Destroy(GameObject.Find ("GUI"));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Application.LoadLevel("LeUsine");
		}
	}
}
