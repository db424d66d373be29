using UnityEngine;

[System.Serializable]
public class GamePropertiesScript : MonoBehaviour {
    
	public Sprite CurrentPattern;
	public Sprite CurrentAccessory;
	public string 	Type	;
	
	// Use this for initialization
	public virtual void Start () {
		CurrentPattern = null;
		CurrentAccessory = null;
		Type = "";
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

}
