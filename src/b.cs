using System;
using Boo.Lang.Runtime;
using UnityEngine;

[global::System.Serializable]
public class b : global::UnityEngine.MonoBehaviour
{
    public b()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Unity calls this only when the object has a collider under the clicked point.
    /// </summary>
    public virtual void OnMouseDown()
    {
        // Replaces the current scene; "LeUsine" must be listed in the build settings or loading
        // fails.
        global::UnityEngine.Application.LoadLevel("LeUsine");
    }

    public virtual void Main()
    {
    }
}
