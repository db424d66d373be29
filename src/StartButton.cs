/*
 * Clicking this object's collider loads the LeUsine scene; its other methods do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class StartButton : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        Application.LoadLevel("LeUsine");
    }

    public virtual void Main()
    {
    }
}
