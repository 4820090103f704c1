/*
 * Moves the assigned Player left while this object is held, mirroring Mouv_D: the mouse handlers
 * toggle Check and colour, and Update acts on Check.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Mouv_G : MonoBehaviour
{
    public Transform Player;
    public bool Check;
    public Mouv_G() {}
    public virtual void Start() {}
    public virtual void Update()
    {
        if (Check)
        {
            // Subtracting moves along negative x at 10 units per second, scaled by frame time.
            Player.position = Player.position - (Vector3)(Vector2.right * 10 * Time.deltaTime);
            // Resets the 180 degree yaw that Mouv_D applies.
            Player.eulerAngles = new Vector3(0, 0, 0);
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
