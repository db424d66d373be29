using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour {
    public GameObject ConveyorBelt;
    public float c;
    private bool speedIncreased;
    public bool Run;

    public Timer() {}

    public virtual void Start() {
        c = 0;
        speedIncreased = false;
        Run = true;
    }

    public virtual void Update() {
        if (Run) {
            c = c + Time.deltaTime;
            ((GUIText) (object) GetComponent(typeof(GUIText))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Time: ", Mathf.Floor(c).ToString());
            // The floored time is 0 during the first second, so the belt speeds up at the start
            // and then at seconds 5, 10, 15 and so on.
            if (Mathf.Floor(c) % 5 == 0) {
                // Many frames share one floored second, so this flag keeps the increase to one per
                // interval.
                if (!speedIncreased) {
                    ((ConveyorBeltMovement) (object) ConveyorBelt.GetComponent(typeof(ConveyorBeltMovement))).Speed = ((ConveyorBeltMovement) (object) ConveyorBelt.GetComponent(typeof(ConveyorBeltMovement))).Speed + 0.0008f;
                    speedIncreased = true;
                }
            } else if (speedIncreased && Mathf.Floor(c) % 20 != 0) speedIncreased = false;
        }
    }
}
