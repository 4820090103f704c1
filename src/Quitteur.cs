using UnityEngine;

public class Quitteur : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
       // Quit has no effect in the editor or in web builds.
       Application.Quit();
    }
}
