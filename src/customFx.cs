/*
 * Runs one of several small per-frame effects on box or through progAll, picked by the fx number,
 * with each branch using timer in its own way. reset returns the fx 2 box to its start height.
 */
using UnityEngine;

public class customFx : MonoBehaviour
{

    /// <summary>
    /// Seconds counter used by fx 2 to 5; what it measures differs per branch.
    /// </summary>
    float timer;
    public GameObject box;
    public int fx;
    public int nb;
    public float nbf;

    int shots;
    int reach;

    bool aab;
    int aa = 1, bb;
    float aaf, bbf;

    void Start()
    {
        
    }

    void OnEnable()
    {
        
    }

    
    /// <summary>
    /// Steps without Time.deltaTime (fx 1, 6 and 9) move per frame and so vary with frame rate.
    /// </summary>
    void Update()
    {
        //ZOOM OUT
        if (fx == 1) { box.transform.localScale -= new Vector3(0.001f, 0.001f, 0); }

        //COFFEE CANS
        if(fx == 2)
        {
            // Rises 60 units per second; from the reset height of -455 it passes 1520 after about
            // 33 s, then drops 400 and switches hub to 3.
            box.transform.localPosition += new Vector3(0, 60 * Time.deltaTime, 0);
            timer += 1 * Time.deltaTime;
            if (box.transform.localPosition.y > 1520)
            {
                box.transform.localPosition -= new Vector3(0, 400, 0);
                timer = 0;
                progAll._instance.switchHub(3);
            }
        }

        //BLINK
        if(fx == 3)
        {
            // timer is never reset in this branch, so box stays hidden for the first 3 s and shown
            // after that.
            timer += 1 * Time.deltaTime;
            if (timer < 3) { box.SetActive(false); }
            if (timer >= 3) { box.SetActive(true); }
        }
        //LIGHTS
        if (fx == 4)
        {
            timer += 1 * Time.deltaTime;
            // A timer below 1 starts a burst: 3 to 7 shots, a wait of 2 to 4 s (raised to 5 in 26
            // of 100 rolls), and timer parked at 1.
            if (timer < 1)
            {
                shots = Random.Range(3, 8);
                reach = Random.Range(2, 5);
                progAll._instance.gafGo(1, "part_1", true, true);
                timer = 1;
                if (Random.Range(0, 100) <= 25) { reach = 5; }
            }
            // Each shot pulls timer back 0.05–0.25 s, so the rest follow quickly; with reach 3 the
            // first fires at timer 4. No shots left sets timer to 0, starting the next burst.
            if (timer >= 1 + reach)
            {
                shots -= 1;
                timer -= Random.Range(0.05f, 0.25f);
                progAll._instance.gafGo(1, "part_2");
                progAll._instance.sfxGo(2);
                if (shots <= 0)
                {
                    timer = 0;
                }
            }
        }

        //CAT TAIL
        if (fx == 5)
        {
            if (timer > 0) { timer -= 1 * Time.deltaTime; }
            else
            {
                timer = Random.Range(3f, 6f);
                // aa is 1 in 51 of 100 rolls; bb is always the other part and is set first on clip
                // 67 + nb, so the final call to part aa follows a different sequence.
                if(Random.Range(0,100) <= 50)
                {
                    aa = 1;
                }
                else
                {
                    aa = 2;
                }
                bb = aa + 1;
                if(bb > 2) { bb = 1; }
                progAll._instance.gafGo(67 + nb, "part_" + bb); progAll._instance.gafGo(67 + nb, "part_" + aa);
                progAll._instance.sfxGo(107);
            }
        }

        //FLOWERS
        if(fx == 6)
        {
            box.transform.localPosition += new Vector3(0, 10, 0);
            // Moves up 10 units per frame; above 1000 it restarts at x = nb, y 0.
            if (box.transform.localPosition.y > 1000) { box.transform.localPosition = new Vector3(nb, 0, 0); }
        }

        //ON HUB
        if(fx == 7)
        {
            aab = true;
            if (progAll._instance.uv_newHideout == 1) { aab = false; }
            if(box.activeSelf != aab)
            {
                box.SetActive(aab);
            }
        }

        //ZOOM IN
        if (fx == 8) { box.transform.localPosition += new Vector3(0, 72 * Time.deltaTime, 0); }

        //FALL OUT
        if(fx == 9)
        {
            // fx is cleared first, so the 10-unit offset is applied only once.
            fx = 0;
            box.transform.localPosition += new Vector3(0, 10, 0);
        }

        //DIRTY CLOTH
        if(fx == 10) { }

        //CIGARETTE BUTT
        if (fx == 11)
        {
            // A press within 45 local units of the cursor is used up by setting pressed to 1
            // before buttonAct(1), so a single press fires it once.
            if(progAll._instance.pressed == 2)
            {
                aaf = transform.localPosition.x - progAll._instance.cursor.transform.localPosition.x;
                bbf = transform.localPosition.y - progAll._instance.cursor.transform.localPosition.y;
                if (Mathf.Sqrt(Mathf.Pow(aaf, 2) + Mathf.Pow(bbf, 2)) <= 45)
                {
                    progAll._instance.pressed = 1;
                    progAll._instance.buttonAct(1);
                }
            }
        }
    }

    public void reset()
    {
        if(fx == 2) { box.transform.localPosition = new Vector3(0, -455, 0); }
    }
}
