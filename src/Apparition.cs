using UnityEngine;
//Ce script fait spawn des balles
public class Apparition : MonoBehaviour
{
    /// <summary>
    /// The prefab cloned for each ball; every spawn also adds one point.
    /// </summary>
    public Transform balle;
    public bool timer = true;
    public float time = 1;
    public float time2 = 1;
    public bool timer2 = true;
    public float time3 = 50;
    public float time4 = 7;

    void Start()
    {
        //initialisation
        time2 = 1;
        // Start resets these, so inspector values for time2, time3 and time4 never apply; the
        // first speed-up comes after 7 s.
        time3 = 7;
        time4 = 7;
    }
    void Update()
    {
        if (timer)//comme sa on contr√¥le pleins de truc !)
        {
            time -= Time.deltaTime;//temps faisant Vite le choix et surtout attendant... ;)
            if (time < 0)// attendant le bon moment... *-*
            {
                timer = false;//on d√©sactive le timer 
                time = time2;//on remet le temps
                // Balls start between x -4.5 and 4.5 and at a whole height from 10 to 19, well above view.
                Instantiate(balle, new Vector3(Random.Range(-4.5f, 4.5f), Random.Range(10, 20), 0), Quaternion.identity);//on spawn la balle
                Score.point += 1;//+1 au score
                timer = true;//on r√©active le timer
            }
        }
        //---------------------------------------
        if (timer2)//meme chose qu'en haut :D
        {
            time3 -= Time.deltaTime;//pour avoir un bon rythme :)
            if (time3 < 0)// attendant le bon moment... *-*
            {
                timer2 = false;//on d√©sactive le timer 
                // Each speed-up cuts the spawn gap by 0.05 s, so from 1 s it takes about 17 steps
                // to reach the 0.15 floor.
                time2 -= 0.05f;//on raccourcie le temps entre les spawn
                // Each wait between speed-ups is 1.5 s longer than the last: 7, 8.5, 10 and so on.
                time4 += 1.5f;//on augmente le temps avant le changement de rythme
                time3 = time4;//on remet le temps
                timer2 = true;//on r√©active le timer
            }
        }
        //---------------------------------------
        if (time2 <= 0.15)//derniere etape de la folie
        {
            //si on atteint une certaine vitesse :O
            time3 = 100;//on augmente le chrono pour ne plus chang√© de rythme
            // Once the gap is at or below 0.15 s the rhythm stops changing and spawns keep that
            // rate.
            timer2 = false;//et on bloit
        }
    }
}
