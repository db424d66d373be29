/*
 * Checks each cat leaving its trigger against the current template. A match advances the template
 * queue and regains a life, up to 3, and a mismatch costs one. At zero lives it keeps GUI loaded
 * and moves to GameOver.
 */
using UnityEngine;

[System.Serializable]
public class VerifierTrigger : MonoBehaviour {

	private GameObject CurrentCat;
	public GameObject CatList;
	private int lives;
	public AudioClip audioCatPass;
	public AudioClip audioCatNotPass;
	public GameObject LifeLight;

	public virtual void Start () {
		// Fetched once; UpdateCatList changes this template's look in place, so the reference
		// stays current.
		CurrentCat = CatList.GetComponent<CatTemplateList>().GetCurrentCat();
		lives = 3;
	}
	
	public virtual void OnTriggerExit2D( Collider2D coll ) {
		if (coll.gameObject != null && CurrentCat != null) {
			// Test Cat to currentCat
			if (CurrentCat.GetComponent<TemplateSpawner>().TestCat(coll.gameObject)) {
				CatList.GetComponent<CatTemplateList>().UpdateCatList();
				audio.PlayOneShot(audioCatPass);
				if(lives < 3)
					lives = lives + 1;
			} else {
				audio.PlayOneShot(audioCatNotPass);
				lives = lives - 1;
			}
			if (lives <= 0) {
				DontDestroyOnLoad(GameObject.Find ("GUI")); 
				Application.LoadLevel("GameOver");
			}
			LifeLight.GetComponent<LightHandler>().SetNumberOfLives(lives);
		}
	}
}
