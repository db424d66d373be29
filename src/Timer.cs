/*
 * Counts seconds while Run is set, shows the floored count on this object's GUIText, and adds
 * 0.0008 to the conveyor belt's Speed at seconds 0, 5, 10 and so on.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour {
    public GameObject ConveyorBelt;
    public float ElapsedTime;
    private bool speedIncreased;
    public bool Run;

    public virtual void Start() {
        ElapsedTime = 0;
        speedIncreased = false;
        Run = true;
    }

    public virtual void Update() {
        if (Run) {
            ElapsedTime = ElapsedTime + Time.deltaTime;
            ((GUIText) GetComponent(typeof(GUIText))).text = "Time: " + Mathf.Floor(ElapsedTime);
            if (Mathf.Floor(ElapsedTime) % 5 == 0) {
                // The flag allows one raise per mark, since this branch runs on every frame of
                // that second; it clears in seconds 1, 6, 11 and so on.
                if (!speedIncreased) {
                    ((ConveyorBeltMovement) ConveyorBelt.GetComponent(typeof(ConveyorBeltMovement))).Speed = ((ConveyorBeltMovement) ConveyorBelt.GetComponent(typeof(ConveyorBeltMovement))).Speed + 0.0008f;
                    speedIncreased = true;
                }
            } else if (speedIncreased && Mathf.Floor(ElapsedTime) % 20 != 0) speedIncreased = false;
        }
    }
}
