using UnityEngine;

/// <summary>
/// Moves at 10 units per second; D and Q both held cancel the motion.
/// </summary>
public class Mouv1 : MonoBehaviour
{
    public Transform Player;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.D))
        {
            //touche Droite
            Player.position += Vector3.right * 10 * Time.deltaTime;
            // A 180° turn about y flips the sprite to face right.
            Player.eulerAngles = new Vector3(0, 180, 0);
        }
        if (Input.GetKey(KeyCode.Q))
        {
            //touche Gauche
            Player.position -= Vector3.right * 10 * Time.deltaTime;
            Player.eulerAngles = new Vector3(0, 0, 0);
        }
    }
}
