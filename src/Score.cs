using UnityEngine;
using UnityEngine.UI;
//Ce programme, affiche le score et le stock dans la variable statique "point"
public class Score : MonoBehaviour
{
    /// <summary>
    /// Static so spawning and collision can change it without a reference; it keeps its value
    /// across scene loads.
    /// </summary>
    public static int point;
    public Text txt;
    // Use this for initialization
    void Start()
    {
        // Reset on each game scene load, since the static outlives the previous run.
        point = 0;//on met le score sur 0 *-*
    }

    // Update is called once per frame
    void Update()
    {
        txt.text = "" + point;//on affiche le score
    }
}
