/*
 * Acts as a clickable start button that changes its colour while pressed and loads the scene named
 * "1" on release.
 */
using UnityEngine;
using System;

[Serializable]
public class Menu : MonoBehaviour
{
    public Menu() {}
    public virtual void Start() {}
    public virtual void Update() {}
    public virtual void OnMouseDown() { GetComponent<Renderer>().material.color = Color.white; }
    public virtual void OnMouseUp()
    {
        GetComponent<Renderer>().material.color = Color.red;
        // Unity calls OnMouseUp on release after a press that began on this collider, even if the
        // pointer has since moved off.
        Application.LoadLevel("1");
    }
    public virtual void Main() {}
}
