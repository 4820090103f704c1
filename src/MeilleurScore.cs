using UnityEngine;
using UnityEngine.UI;
public class MeilleurScore : MonoBehaviour
{
    public Text txt;
    public Text txt2;
    // Use this for initialization
    void Start()
    {
        // Both values are 0 before any run has saved them.
        txt.text = "" + PlayerPrefs.GetInt("ScoreT");//on r√©cup√®re le score terminal
        txt2.text = "" + PlayerPrefs.GetInt("ScoreA");//on r√©cup√®re le score ancien
    }

    // Update is called once per frame
    void Update()
    {

    }
}
