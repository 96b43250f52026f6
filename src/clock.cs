/*
 * Counts a clock in 5-minute steps from a start time chosen by uv_story up to a target time, then
 * switches level. After each reset it sets cursorTimer to 10, calls changeMuz(0), plays two sounds
 * and restarts both panel clips. While counting it jitters its own position and rewrites the hour
 * and minute texts. Once the target is reached it waits 3 seconds, then moves to hub 9 and level
 * lvlChapter.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GAF.Core;

public class clock : MonoBehaviour
{
	int aa;
	string ee;
	float mili;
	float multi;
	int min;
	int hour;
	int minReach;
	int hourReach;
	
	float coolingMin;
	float coolingHour;
	
	float timerGo;
	
	int resett = 2;
	
	public GameObject txx_1;
	public GameObject txx_2;
	public GameObject animPanel_1;
	public GameObject animPanel_2;
	
	void Start()
	{
	}
	
	void Update()
	{
		if (resett == 2)
		{
			resett = 1;
			
			progAll._instance.cursorTimer = 10;
			
			progAll._instance.changeMuz(0);
			
			mili = 0;
			timerGo = 0;
			
			progAll._instance.sfxGo(24, 1, false, 0);
			progAll._instance.sfxGo(25, 1, false, 0);
			
			
			if (progAll._instance.uv_story == 1) { hour = 0; min = 0; hourReach = 1; minReach = 45; }
			if (progAll._instance.uv_story == 2) { hour = 0; min = 0; hourReach = 2; minReach = 24; }
			if (progAll._instance.uv_story == 3) { hour = 0; min = 5; hourReach = 3; minReach = 5; }
			
			if (progAll._instance.uv_story == 4) { hour = 0; min = 35; hourReach = 3; minReach = 35; }
			
			if (progAll._instance.uv_story == 5) { hour = 1; min = 3; hourReach = 4; minReach = 3; }
			if (progAll._instance.uv_story == 6) { hour = 1; min = 24; hourReach = 4; minReach = 25; }
			if (progAll._instance.uv_story == 7) { hour = 2; min = 0; hourReach = 5; minReach = 1; }
			
			// multi is the number of minutes to cover and serves as mili's growth per second, so
			// longer spans run faster. Story 1 gives 60 plus 45, which is 105, so 0.25 is passed
			// within one typical frame and a step lands every other frame.
			multi = ((hourReach - hour) * 60 + (minReach - min)) * 1;
			
			animPanel_1.GetComponent<GAFBakedMovieClip>().gotoAndPlay(1);
			animPanel_2.GetComponent<GAFBakedMovieClip>().gotoAndPlay(1);
		}
		
		aa = 1;
		// Counting goes on while hour is below hourReach or min is below minReach, so 5-minute
		// steps can overshoot. Story 6 runs from 1:24 through 4:24 and stops at 4:29.
		if (hour < hourReach) { aa = 2; } else
		if (min < minReach) { aa = 2; }
		
		if (aa == 2)
		{
			shake();
			if (mili < 0.25f)
			{
				mili += Time.deltaTime * multi;
			}
			else {
				mili = 0;
				min+= 5;
				// Limits restarts of the minute clip to one per 0.1 seconds; coolingHour does the
				// same for the hour clip.
				if (coolingMin <= 0)
				{
					coolingMin = 0.1f;
					animPanel_2.GetComponent<GAFBakedMovieClip>().gotoAndPlay(1);
				}
				if (min >= 60)
				{
					min -= 60;
					hour++;
					
					if (coolingHour <= 0)
					{
						coolingHour = 0.1f;
						animPanel_1.GetComponent<GAFBakedMovieClip>().gotoAndPlay(1);
					}
				}
				
				if (hour < 10) { ee = "0" + hour; }
				else { ee = "" + hour; }
				txx_1.GetComponent<Text>().text = ee;
				
				if (min < 10) { ee = "0" + min; }
				else { ee = "" + min; }
				txx_2.GetComponent<Text>().text = ee;
			}
		}
		
		else {
			
			timerGo += 1 * Time.deltaTime;
			if (timerGo > 3)
			{
				resett = 2;
				progAll._instance.cursorTimer = 1.5f;
				progAll._instance.switchHub(9);
				progAll._instance.switchLvl(progAll._instance.lvlChapter);
			}
		}
		
		
		coolingMin -= 1 * Time.deltaTime;
		coolingHour -= 1 * Time.deltaTime;
	}
	
	public void shake()
	{
		this.gameObject.transform.localPosition =
			new Vector2(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(-4.0f, 4f));
	}
}
