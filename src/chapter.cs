/*
 * Shows a chapter card for 5 seconds. It plays sound 23, resets box to its Start x scale and
 * shrinks it by 0.06 per second while holding cursorTimer at 1. It then switches to hub 17 up to
 * story 7, or else to hub 9 and level lvl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GAF.Core;

public class chapter : MonoBehaviour
{
	float timer;
	public GameObject box;
	float sX;
	int resett = 2;
	
	void Start()
	{
		sX = box.transform.localScale.x;
	}
	
	void Update()
	{
		if (resett == 2)
		{
			resett = 1;
			timer = 0;
			progAll._instance.sfxGo(23, 1, false, 0);
			box.transform.localScale = new Vector3(sX, sX, 1);
		}
		
		box.transform.localScale -= new Vector3(0.06f * Time.deltaTime, 0.06f * Time.deltaTime, 0);
		
		timer += 1 * Time.deltaTime;
		
		progAll._instance.cursorTimer = 1;
		
		if (timer > 5)
		{
			resett = 2;
			if (progAll._instance.uv_story <= 7)
			{
				progAll._instance.switchHub(17);
			}
			else {
				progAll._instance.switchHub(9);
				progAll._instance.switchLvl(progAll._instance.lvl);
			}
		}
	}
}
