/*
 * Drives one template cat: it rolls a random body sprite and accessory set, can take over another
 * template's look, and tests whether a passing cat matches it. Start sets the body kinematic,
 * caches the cat's OnMouseClick slots in CatScript and rolls a first look. The other methods read
 * CatScript, so they depend on Start having run.
 */
using UnityEngine;

[System.Serializable]
public class TemplateSpawner : MonoBehaviour {
	public bool QuotaReached;
	private OnMouseClick CatScript;
	

	// Use this for initialization
	public virtual void Start () {
		// Kinematic, so physics forces and gravity do not move the template.
		rigidbody2D.isKinematic = true;
		CatScript = GetComponent<OnMouseClick>();
		SetRandomProperties();
	}
	
	public virtual void SetRandomProperties() {
		// The clock alone would give two calls within the same tick the same rolls, so a roll of
		// the last seed is added to it.
		Random.seed = (int)System.DateTime.Now.Ticks + Random.Range(0, int.MaxValue);
		// The body is set first, then every slot is cleared, so slots the chosen set does not fill
		// stay empty; the Skrillex set, for example, fills only EyeWear and HeadWear.
		SetPalette();
		ResetAccessories();
		// The integer upper bound is exclusive, so the roll is 1, 2 or 3, and one of the three
		// sets is always applied.
		int RandomNumber = Random.Range(1, 4);
		if(RandomNumber == 1) {
			SetSkrillexAccessories();
		} else if (RandomNumber == 2) {
			SetSirAccessories();
		} else if(RandomNumber == 3) {
			SetCuteAccessories();
		}	
	}
	
	public virtual void SetPalette() {
		Random.seed = (int)System.DateTime.Now.Ticks + Random.Range(0, int.MaxValue);
		// Rolls 1 or 2, which chooses the brown or the orange body.
		int RandomNumber = Random.Range(1, 3);
		switch(RandomNumber) {
		case 1:
			GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatBrown", typeof(Sprite));
			break;
		case 2:
			GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatOrange", typeof(Sprite));
			break;
		default:
			break;
		}
	}
	
	public virtual void SetSirAccessories() {
		CatScript.LipWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SirMoustache", typeof(Sprite));
		CatScript.EyeWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SirMonocles", typeof(Sprite));
		CatScript.NeckWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SirBowTie", typeof(Sprite));
		CatScript.HeadWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SirHat", typeof(Sprite));
	}
	
	public virtual void SetSkrillexAccessories() {
		CatScript.EyeWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SkrillexGlasses", typeof(Sprite));
		CatScript.HeadWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SkrillexHair", typeof(Sprite));
	}
	
	public virtual void SetCuteAccessories() {
		CatScript.HeadWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CuteHair", typeof(Sprite));
		CatScript.WaistWear.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CuteSkirt", typeof(Sprite));
	}
	
	public virtual void ResetAccessories() {
		CatScript.LipWear.GetComponent<SpriteRenderer>().sprite = null;
		CatScript.EyeWear.GetComponent<SpriteRenderer>().sprite = null;
		CatScript.NeckWear.GetComponent<SpriteRenderer>().sprite = null;
		CatScript.HeadWear.GetComponent<SpriteRenderer>().sprite = null;
		CatScript.WaistWear.GetComponent<SpriteRenderer>().sprite = null;
	}
	
	/// <summary>
	/// Compares the five slots in order and stops at the first mismatch, then compares the body
	/// sprite of the given cat with this template's own; the given cat must carry OnMouseClick.
	/// </summary>
	public virtual bool TestCat( GameObject cat ) {
		
		bool matches = CompareSprite( CatScript.HeadWear, cat.GetComponent<OnMouseClick>().HeadWear);
		if (matches) {
			matches = CompareSprite( CatScript.EyeWear, cat.GetComponent<OnMouseClick>().EyeWear);
		}
		if (matches) {
			matches = CompareSprite( CatScript.LipWear, cat.GetComponent<OnMouseClick>().LipWear);
		}	
		if (matches) {
			matches = CompareSprite( CatScript.NeckWear, cat.GetComponent<OnMouseClick>().NeckWear);
		}
		if (matches) {
			matches = CompareSprite( CatScript.WaistWear, cat.GetComponent<OnMouseClick>().WaistWear);
		}
		if (matches) {
			matches = CompareSprite( cat, gameObject);
		}
		return matches;
	}
	
	/// <summary>
	/// Copies only sprite references from the given cat's slots and body onto this template's, so
	/// both keep their own objects and renderers.
	/// </summary>
	public virtual void ShallowCopy( GameObject cat ) {
		// Get Current Templates palette & accessories
		// Set current Catscript palette & accessories
		CatScript.LipWear.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<OnMouseClick>().LipWear.GetComponent<SpriteRenderer>().sprite;	
		CatScript.EyeWear.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<OnMouseClick>().EyeWear.GetComponent<SpriteRenderer>().sprite;
		CatScript.NeckWear.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<OnMouseClick>().NeckWear.GetComponent<SpriteRenderer>().sprite;
		CatScript.HeadWear.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<OnMouseClick>().HeadWear.GetComponent<SpriteRenderer>().sprite;	
		CatScript.WaistWear.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<OnMouseClick>().WaistWear.GetComponent<SpriteRenderer>().sprite;
		CatScript.GetComponent<SpriteRenderer>().sprite = cat.GetComponent<SpriteRenderer>().sprite;
	
	}
	
	/// <summary>
	/// Two empty renderers count as a match, and equal sprites must also share a name. Example:
	/// null and null gives true, while SirHat and null gives false.
	/// </summary>
	public virtual bool CompareSprite( GameObject firstObject, GameObject secondObject ) {
		
		bool ret = false;
		if (firstObject.GetComponent<SpriteRenderer>().sprite == secondObject.GetComponent<SpriteRenderer>().sprite) {
			if(firstObject.GetComponent<SpriteRenderer>().sprite != null)
				ret = firstObject.GetComponent<SpriteRenderer>().sprite.name == secondObject.GetComponent<SpriteRenderer>().sprite.name;
			else
				ret = true;
		}
		return ret;
	}
}
