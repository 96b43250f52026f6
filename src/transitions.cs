/*
 * Hides its own object once its effect ends: after 0.7 s, after a fade or after 4.1 s, depending
 * on type. Setting resett back to 2 rearms timer and alpha for the next activation.
 */
using UnityEngine;
using UnityEngine.UI;

public class transitions : MonoBehaviour
{
	public int type;
	private float timer;
	
	public GameObject img; //fader only
	private byte aaByte; //fader only
	private int resett=2;
	
	
    void Start()
    {
    }
    
    void Update()
    {
		if (resett==2){
			resett=1; //once
			aaByte=255; //fader only
			timer=0;
		}
	
		timer+=1f*Time.deltaTime;
		
		//white
		if (type==1){
			if (timer>=0.7f){
				resett=2;
				this.gameObject.SetActive(false);
			}
		}
		
		//fader
		if (type==2){
			// Alpha starts at 255 and falls by 5 per frame, reaching exactly 0 after 51 frames.
			aaByte-=5;
			img.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, aaByte);
			
			if (aaByte<=0){
				resett=2;
				this.gameObject.SetActive(false);
			}
		}
		
		//sanitize
		if (type==3){
			if (timer>=4.1f){
				resett=2;
				this.gameObject.SetActive(false);
			}
		}
		
    }
}
