/*
 * Moves the assigned Player right while this object is held: the mouse handlers toggle Check and
 * the object's colour, and Update acts on Check each frame.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Mouv_D : MonoBehaviour
{
    public Transform Player;
    public bool Check;
    public Mouv_D() {}
    public virtual void Start() {}
    public virtual void Update()
    {
        if (Check)
        {
            // Scaling by deltaTime gives 10 units per second whatever the frame rate, about 0.17
            // units per frame at 60 fps.
            Player.position = Player.position + (Vector3)(Vector2.right * 10 * Time.deltaTime);
            Player.eulerAngles = new Vector3(0, 180, 0);
        }
    }
    public virtual void OnMouseDown()
    {
        Check = true;
        GetComponent<Renderer>().material.color = Color.red;
    }
    public virtual void OnMouseUp()
    {
        Check = false;
        GetComponent<Renderer>().material.color = Color.white;
    }
    public virtual void Main() {}
}
