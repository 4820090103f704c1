using UnityEngine;

/// <summary>
/// Each ball removes itself after 3 seconds, so spawned objects do not pile up.
/// </summary>
public class Destroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        //juste au cas ou mais meme au final xD
        Destroy(gameObject, 3);//detruit l'objet au bout de 3s
    }

    // Update is called once per frame
    void Update()
    {

    }
}
