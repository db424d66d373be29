/*
 * Keeps three template cats as a queue: GetCurrentCat hands out TemplateCat3, and UpdateCatList
 * moves each template's look one place forward and rerolls the first.
 */
using UnityEngine;

[System.Serializable]
public class CatTemplateList : MonoBehaviour {
	
	public GameObject TemplateCat1;
	public GameObject TemplateCat2;
	public GameObject TemplateCat3;
	public GameObject CoverMaAss;
	
	// Use this for initialization
	public virtual void Start () {
		float Alpha = 0.5f;
		Color c = CoverMaAss.GetComponent<SpriteRenderer>().color;
		c.a = Alpha;
		CoverMaAss.GetComponent<SpriteRenderer>().color = c;
	}
	
	public virtual GameObject GetCurrentCat() {
		return TemplateCat3;
	}
	
	public virtual void UpdateCatList() {
		// The copies run from the end backwards, so each template is read before it is
		// overwritten.
		TemplateCat3.GetComponent<TemplateSpawner>().ShallowCopy(TemplateCat2);
		TemplateCat2.GetComponent<TemplateSpawner>().ShallowCopy(TemplateCat1);
		TemplateCat1.GetComponent<TemplateSpawner>().SetRandomProperties();
	}
}
