/*
 * Runs a two-bar puzzle where position_1 and position_2, each 1 to 3, index waypoint tables, and
 * both bars ease toward their waypoints every frame. It counts as connected only at positions 3
 * and 1, which shows boxx[0] and boxx[1] and writes uv_item_27 as 2, or 1 otherwise. When that
 * value changes it calls checkCustomState; buttons code 21 reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GAF.Core;

public class computerPuzzle : MonoBehaviour
{
	public GameObject bar_1;
	public GameObject bar_2;
	public GameObject[] boxx;
	public bool connected;
	int position_1 = 1;
	int position_2 = 1;

    /// <summary>
    /// Index 0 is never reached, since positions start at 1 and stay within 1 to 3.
    /// </summary>
    float[] barPosiX_1 = {0f, 22, 19, 16};
    float[] barPosiY_1 = {0f, 18f, -10, -41};

    float[] barPosiX_2 = {0f, 45f, 70f, 90};
    float[] barPosiY_2 = {0f, -20f, -20, -20};
    int memItem27;



	float aa;
	float bb;
	float cc;
	
	void Start()
	{
	}
	
	void Update()
	{
		// A request value of 2 resets both bars once; writing 1 back marks it handled.
		if (progAll._instance.rebootCompPositions == 2) 
		{
			progAll._instance.rebootCompPositions = 1;
			position_1 = 1;
			position_2 = 1;
		}
		
		aa = 0.1f;
		// Each frame covers 10% of the remaining gap: with x at 0 and target 22, the bar moves
		// 2.2, then 1.98.
		bb = (barPosiX_1[position_1] - bar_1.transform.localPosition.x) * aa; 
		cc = (barPosiY_1[position_1] - bar_1.transform.localPosition.y) * aa;
		bar_1.transform.localPosition += new Vector3(bb, cc, 0);

		bb = (barPosiX_2[position_2] - bar_2.transform.localPosition.x) * aa; 
		cc = (barPosiY_2[position_2] - bar_2.transform.localPosition.y) * aa;
		bar_2.transform.localPosition += new Vector3(bb, cc, 0);

		if (position_1 == 3 && position_2 == 1)
		{
			// The shake fires only on the frame the connection starts.
			if (!connected) { progAll._instance.shake = 0.05f; }
			connected = true;
		} else { connected = false; }

        if (boxx[0].activeSelf != connected) { boxx[0].SetActive(connected); }
        if (boxx[1].activeSelf != connected) { boxx[1].SetActive(connected); }
	
        if (progAll._instance.uv_storyStade == 3) { aa = 94; } else { aa = 30; }
        boxx[2].transform.localPosition += new Vector3((aa - boxx[2].transform.localPosition.x) * 0.1f, cc, 0);
		
		if (connected) { progAll._instance.uv_item_27 = 2; }
        else { progAll._instance.uv_item_27 = 1; }
		
		if (memItem27 != progAll._instance.uv_item_27)
        {
            memItem27 = progAll._instance.uv_item_27;
            progAll._instance.checkCustomState();
        }
	}
	
	public void act(int nb) 
    {
        // Whenever uv_item_29 is not 2, the press runs the setup effects instead. Zeroing nb keeps
        // that press from moving a bar.
        if (progAll._instance.uv_item_29 != 2) 
        {
            progAll._instance.uv_item_29 = 2;
            progAll._instance.transitionGo(1);
            progAll._instance.sfxGo(30, 1, false, 0);
            progAll._instance.checkCustomState();  
			nb = 0; 
            progAll._instance.uv_item_30 = 2; 
            progAll._instance.dialGo(235); 
        }
		
		if (nb == 1) 
		{
			progAll._instance.sfxGo(64, 1, false, 0); 
			aa = 2;
			// Code 1 lowers position_1 except in the connected state, code 3 raises it except at 1
			// and 1, code 4 lowers position_2 except at 2 and 2, and code 2 raises position_2 up
			// to 3.
			if (position_1 == 3) { if (position_2 == 1) { aa = 1; } }
			if (position_1 > 1) { if (aa == 2) { position_1--; } }
		}
		if (nb == 2) 
		{
			progAll._instance.sfxGo(64, 1, false, 0); 
			if (position_2 < 3) { position_2++; }
		}
		if (nb == 3) 
		{
			progAll._instance.sfxGo(64, 1, false, 0); 
			aa = 2;
			if (position_1 == 1) { if (position_2 == 1) { aa = 1; } }
			if (position_1 < 3) { if (aa == 2) { position_1++; } }
		}
		if (nb == 4) 
		{
			progAll._instance.sfxGo(64, 1, false, 0); 
			aa = 2;
			if (position_1 == 2) { if (position_2 == 2) { aa = 1; } }
			if (position_2 > 1) { if (aa == 2) { position_2--; } }
		}
		
		if (nb == 5)
			{
			}
	}
}
