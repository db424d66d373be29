/*
 * Holds a cat's five accessory slot objects; each needs a SpriteRenderer.
 */
using UnityEngine;

[System.Serializable]
public class OnMouseClick : MonoBehaviour {

	public GameObject HeadWear;
	public GameObject EyeWear;
	public GameObject LipWear;
	public GameObject NeckWear;
	public GameObject WaistWear;
}
