/*
 * Runs a shooting-range minigame on the panels in boxx while the global level equals lvl. In stage
 * 1 of progAll.shootingRangeStade it clears every panel's countdown, records each panel's local
 * position and sets its clip to part_1. In stage 2 it raises a random idle panel after each random
 * gap, counts raised panels down, and drops a panel with part_3 when its time runs out or when it
 * has been moved. Countdowns live in progAll.shootPanelsTimer, indexed like boxx, so other code
 * can see which panels are up.
 */
using System;
using UnityEngine;
using GAF.Core;

public class shootinRangePanels : MonoBehaviour
{

    //button controls in UI

	public int lvl;
	
	public GameObject[] boxx;//contains Stuff, 4 UI elements ONLY
	private float timer;
	
	private int boxxLength;
	private int aa;
	private int bb;
	private int ii;
	/// <summary>
	/// Stored local positions are indexed like boxx, so boxx may hold at most 12 entries.
	/// </summary>
	private float[] memX = new float[12];
	private float[] memY = new float[12];
	private float[] memZ = new float[12];
		
    void Start()
    {
		// Update loops up to this cached count, so boxx must be assigned before Start runs.
		boxxLength=boxx.Length;
		
    }
    
	void Update()
    {
    
		if (progAll._instance.lvl==lvl){
			//init
			if (progAll._instance.shootingRangeStade==1){
				ii=0;
				while (ii<boxxLength){
				
					progAll._instance.shootPanelsTimer[ii]=0;
					
					memX[ii]=boxx[ii].transform.localPosition.x;
					memY[ii]=boxx[ii].transform.localPosition.y;
					memZ[ii]=boxx[ii].transform.localPosition.z;
					if (boxx[ii].GetComponent<GAFMovieClip>().currentSequence.name!="part_1"){
						gafGo(ii, "part_1", true, false, false);
					}
					
					ii++;
				}
			}
			
			//on going
			if (progAll._instance.shootingRangeStade==2){
				
				if (timer>0){
					timer-=1f*Time.deltaTime;
				}else{
					
					bb=(int)Mathf.Round(progAll._instance.shootingRangeTimer);
					if (bb>=0 && aa<20){
						timer=UnityEngine.Random.Range(0.5f, 1.8f);
					}
					if (bb>=20 && aa<30){
						timer=UnityEngine.Random.Range(0.4f, 1.3f);
					}
					if (bb>=30 && aa<40){
						timer=UnityEngine.Random.Range(0.4f, 0.8f);
					}
					//in this level, everything takes longer
					if (lvl==50){
						timer*=3f;
					}
					
					// The drawn gap is stretched here, for example 1.0 s becomes 1.6 s, or 4.8 s
					// on level 50.
					timer*=1.6f;
					
					
					// aa -1 means nothing picked; after 99 random tries with every panel still up,
					// none spawns this time.
					aa=-1;
					ii=0;
					while (ii<99){
						bb=UnityEngine.Random.Range(0, boxxLength);
						if (aa==-1  && progAll._instance.shootPanelsTimer[bb]<=0){
							aa=bb;
							break;
						}
				 		ii++;
					}
					
					if (aa!=-1){
						// Up-time depends on the rounded range timer: 25 gives 1.3 × 2.7 = 3.51 s,
						// or 10.53 s on level 50.
						bb=(int)Mathf.Round(progAll._instance.shootingRangeTimer);
						if (bb>=0 && bb<20){
							progAll._instance.shootPanelsTimer[aa]=1.8f;
						}
						if (bb>=20 && bb<30){
							progAll._instance.shootPanelsTimer[aa]=1.3f;
						}
						if (bb>=30 && bb<40){
							progAll._instance.shootPanelsTimer[aa]=1.1f;
						}
						if (lvl==50){
							progAll._instance.shootPanelsTimer[aa]*=3f;
						}
						progAll._instance.shootPanelsTimer[aa]*=2.7f;
						progAll._instance.sfxGo(32); 
						progAll._instance.shootingRangeSpawned++;
						gafGo(aa, "part_2", true, false, false);
						boxx[aa].GetComponentInParent<customFx>().fx=10;
					}
				}
				
				ii=0;
				while (ii<boxxLength){
					// A panel whose y no longer matches is put back and given 0.001 s, so the
					// countdown below expires on this same pass for any frame longer than a
					// millisecond, playing sfx 33 and part_3.
					if (boxx[ii].transform.localPosition.y!=memY[ii]){
						progAll._instance.shootPanelsTimer[ii]=0.001f;
						boxx[ii].transform.localPosition=new Vector3(memX[ii], memY[ii], memZ[ii]);
					} 
				
					if (progAll._instance.shootPanelsTimer[ii]>0){
						progAll._instance.shootPanelsTimer[ii]-=1f*Time.deltaTime;
						if (progAll._instance.shootPanelsTimer[ii]<=0){
							
							progAll._instance.sfxGo(33); 
							gafGo(ii, "part_3", true, false, false);
						}
					}else{
						// Once a lowered panel's clip reaches frame 45 it returns to part_1, ready
						// to be picked again.
						if (boxx[ii].GetComponent<GAFMovieClip>().currentFrameNumber==45){
							gafGo(ii, "part_1", true, false, false);
						}
					}
					ii++;
				} 
				
			}
		}

    }//update
	
	
	
	//gaf
	public void gafGo(int nb, string seq, bool playAuto = true, bool loop = false, bool baked = true)
	{
		// baked picks GAFBakedMovieClip over GAFMovieClip, and loop picks the Loop or Once wrap
		// mode; every call in this class passes baked as false.
		if (baked){
			boxx[nb].GetComponent<GAFBakedMovieClip>().setSequence(seq, playAuto);
			if (loop==false){
				boxx[nb].GetComponent<GAFBakedMovieClip>().setAnimationWrapMode( GAFInternal.Core.GAFWrapMode.Once );
			}else{
				boxx[nb].GetComponent<GAFBakedMovieClip>().setAnimationWrapMode( GAFInternal.Core.GAFWrapMode.Loop );
			}
		}else{
			boxx[nb].GetComponent<GAFMovieClip>().setSequence(seq, playAuto);
			if (loop==false){
				boxx[nb].GetComponent<GAFMovieClip>().setAnimationWrapMode( GAFInternal.Core.GAFWrapMode.Once );
			}else{
				boxx[nb].GetComponent<GAFMovieClip>().setAnimationWrapMode( GAFInternal.Core.GAFWrapMode.Loop );
			}
		}
	}
	
}
