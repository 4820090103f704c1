using UnityEngine;

public class Collision : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged "Balle" end the run.
        if(other.gameObject.tag == "Balle")//on detect les objets avec tag Balle
        {
            PlayerPrefs.SetInt("ScoreA", Score.point);//on modifie le score anc
            // A missing "ScoreT" key reads as 0, so the first positive score becomes the best.
            if (Score.point > PlayerPrefs.GetInt("ScoreT"))//si on d√©passe le score terminal
            {
                PlayerPrefs.SetInt("ScoreT", Score.point);//... m√™me chose que tt
            }
            // Saves must happen before loading the menu, which reads them on start.
            Application.LoadLevel("Menu");
        }
    }
}
