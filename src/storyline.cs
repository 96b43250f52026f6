/*
 * Drives the story as numbered stories, each a chain of numbered stages kept in progAll.uv_story
 * and uv_storyStade. Each frame while progAll.pausedd is 1, Update copies those two values into
 * story and stade, resets timer whenever either has changed, then runs the current story's branch.
 * Each branch waits on time, level, hub, dialogue, item or cursor state, then calls storyGo to
 * move on, often together with dialogue, sound, clip and transition calls on progAll. After the
 * story logic it picks an objective id and writes that objective's text, or an empty string, to
 * obTxx.
 */
using UnityEngine;
using UnityEngine.UI;

public class storyline : MonoBehaviour
{ 
	/// <summary>
	/// These are local copies of the story and stage last read from progAll, and the branches test
	/// them, so a storyGo made earlier in a frame is not seen by later checks until the next frame.
	/// </summary>
	private int story;
	private int stade;
	/// <summary>
	/// Seconds spent in the current stage. Branches jump it forward so that a one-shot action
	/// inside a time window runs once, or hold it at 0 so that a wait counts from the moment its
	/// condition starts to hold.
	/// </summary>
	private float timer;
	/// <summary>
	/// Objective id chosen each frame; 0 means the objective line is left empty.
	/// </summary>
	private int aa;
	private string ee;
	
	/// <summary>
	/// Must carry a UI Text component, because Update writes to it on every frame it runs its body.
	/// </summary>
	public GameObject obTxx; //objectives UI
	private int obMem=-1;
	private float obBufferTimer=0.1f;
	
	void Start()
    {
    }
    
	
    void Update()
    {
		if (progAll._instance.pausedd==1){
			// Any stage change not yet mirrored here, including one made by other code, restarts
			// timer at 0 on the next frame.
			if (story != progAll._instance.uv_story || stade != progAll._instance.uv_storyStade){
				story =progAll._instance.uv_story;
				stade=progAll._instance.uv_storyStade;
				timer=0;
			}
		
			timer+=1f*Time.deltaTime;
		
			//storytelling in London
			if (story==1){
            
				// Timer starts at 1 here, so the move to stage 2 comes about 4 s after the stage
				// began.
				if (stade==1){
					if (timer<1f){
						timer=1f;
					}
					if (timer>=5f){
						storyGo(1, 2);
					}
				}
            
				if (stade==2){
					timer=0;
				}
            
				if (stade==3){
					// Dialogue 1 fires once in the 2–3 s window, and jumping timer to 4 blocks a
					// repeat; the stage then ends as soon as dialOn returns to 0.
					if (timer>2f && timer<3){
						dialGo(1);
						timer=4f;
					}
					if (timer>=4f && progAll._instance.dialOn==0){
						storyGo(1, 4);
					}
				}
				if (stade==5 && progAll._instance.lvl==2 && progAll._instance.dialOn==7){
					storyGo(1, 6);
				}
				
				if (stade==6 && progAll._instance.dialOn==0){
					progAll._instance.cutscene=1;
					storyGo(1, 7);
				}
			}
		







		
		
		
			//Headbangers
			if (story==2){
            
				if (stade==1){
					progAll._instance.cursorTimer=4f;
					storyGo(2, 2);
					progAll._instance.gafGo(11, "part_1", false);
					timer=0;
				}
            
            
				if (stade==2 && timer>=4f){ //the house
					storyGo(2, 3);
					// The mirror follows at once, so the sync keeps 500 and the fly-in fires now.
					stade=3;
					timer=500f;
				}
            
			
				//fly in
				if (stade>=3 && stade<=4 && timer>2){
					timer=0f;
					progAll._instance.sfxGo(27);
					//bonus style
					progAll._instance.gafGo(12, "part_1");
					progAll._instance.gafGo(12, "part_2");
				}
				if (stade==5 && progAll._instance.dialOn==17){
					storyGo(2, 6);
				}
				if (stade==6 && progAll._instance.dialOn==0){
					progAll._instance.gafGo(11, "part_3");
					storyGo(2, 7);
				}
				if (stade==7 && timer>1){
					storyGo(2, 8);
				
					progAll._instance.cntSx=0f;
					progAll._instance.cntSy=0f;
					progAll._instance.dialGo(18);
					progAll._instance.transitionGo(3);
					progAll._instance.sfxGo(8);
					progAll._instance.checkCustomState();
				
					
				}
				if (stade==8){
			
					// The 2 s wait only counts while no cutscene runs, cursorTimer is spent and
					// items 3, 6 and 7 are all at 2; if any of these fails, timer goes back to 0.
					if (progAll._instance.cutscene==0 && progAll._instance.cursorTimer<=0f  
					&& progAll._instance.uv_item_3==2 && progAll._instance.uv_item_6==2 && progAll._instance.uv_item_7==2){
						if (timer>2){
							storyGo(2, 9);
						}
					}else{
						timer=0f;
					}
				}
				if (stade==9){
					// Sfx 35 plays at 1 s and dialogue 21 opens at 2 s, each kept to one run by
					// jumping timer past its 0.1 s window; from 2.2 s on, the stage ends once no
					// dialogue is open.
					if (timer>=1 && timer<1.1f){
						timer=1.1f;
						progAll._instance.sfxGo(35);
					}
					if (timer>=2f && timer<2.1f){
						timer=2.1f;
						progAll._instance.dialGo(21);
					}
					if (timer>=2.2f && progAll._instance.dialOn==0){
						storyGo(2, 10);
					}
				}
				// No code in this class leaves stage 10; while it lasts, timer stays at 0.
				if (stade==10){
					timer=0f;
				}
				if (stade==11 && timer>3f){
					storyGo(2, 12);
				
					progAll._instance.transitionGo(3);
					progAll._instance.checkCustomState();
					progAll._instance.dialGo(24);
				}
			
			}
		
		
		
		
		
		
		
		
		
			//back to the future
			if (story==3){
				if (stade==1){
					// On entry timer jumps to 0.2 and sfx 132 plays. act is forced to 0 for the
					// whole stage, and dialogue 33 fires once between 2 and 3 s.
					if (timer<0.2f){
						timer=0.2f;
						progAll._instance.sfxGo(132);
					}
					progAll._instance.act=0;
					if (timer>2 && timer<3){
						timer=3f;
						progAll._instance.dialGo(33);
					}
					if (timer>=3f && progAll._instance.dialOn==0){
						storyGo(3, 2);
						progAll._instance.sfxGo(8);
						progAll._instance.transitionGo(3);
						progAll._instance.checkCustomState();
						progAll._instance.gafGo(19, "part_2");
					}
				}
				if (stade==2){
					progAll._instance.act=0;
					//hide act marks for 2.1
					if (timer>=2f && timer<2.1f){
						timer=2.1f;
						progAll._instance.dialGo(36);
					}
					if (timer>=2.1f && progAll._instance.dialOn==0){
						progAll._instance.act=1;
						storyGo(3, 3);
					}
				}
				if (stade==3){
					// A timer of 100000 records that dialogue 42 has been opened on level 10; the
					// stage then waits for dialOn to equal 37.
					if (timer<100000f && progAll._instance.lvl==10){
						progAll._instance.dialGo(42);
						timer=100000f;
					}
					if (timer>=100000f && progAll._instance.dialOn==37){
						storyGo(3, 4);
					}
				}
				// Reaching level 13 with povOn false moves any stage up to 4 straight to stage 5.
				if (stade<=4 && progAll._instance.lvl==13 && progAll._instance.povOn==false){
					storyGo(3, 5);
				}
				
				if (stade>=7){
					progAll._instance.act=0;
				}
			
			}
		
		


		

		
		
		
		
		
			//slender
			if (story==4){
				if (progAll._instance.lvl!=18 && progAll._instance.uv_item_29==2){
					progAll._instance.uv_item_29=1;
				}
			
				if (stade==1){
					// On level 0 the stage timer is held at 0; on level 17, act is cleared and
					// dialogue 56 opens.
					if (progAll._instance.lvl==0){
						timer=0;
					}
					if (progAll._instance.lvl==17){
						progAll._instance.act=0;
						progAll._instance.dialGo(56);
						storyGo(4, 2);
					}
				}
				if (stade==2){
					// Hotspots open again once dialogue 56 is closed.
					if (progAll._instance.dialOn==0){
						progAll._instance.act=1;
					}
				}
				if (stade==3){
					progAll._instance.act=0;
				
					//get flyers
					if (timer<1){
						timer=1f;
						if (progAll._instance.uv_item_28==2 && progAll._instance.uv_item_30==2){
							progAll._instance.sfxGo(65);
						
							//1st flyer on dark
							if (progAll._instance.uv_item_28==2){
								progAll._instance.gafGo(22, "part_1");
								progAll._instance.gafGo(22, "part_2", true, true);
								progAll._instance.gafGo(23, "part_2");
							}
						}
					}
				
					// After 3 s, item 28 at 1 sends the story back to stage 2 with dialogue 64;
					// otherwise item 30 at 1 leads to stage 4 and sets item 28 to 1. Either move
					// restarts timer, so the 6 s exit below is reached only when neither applies.
					if (timer>3){
						if (progAll._instance.uv_item_28==1){
							storyGo(4, 2);
							
							progAll._instance.act=1;
							progAll._instance.dialGo(64);
						}else if (progAll._instance.uv_item_30==1){
							storyGo(4, 4);
							progAll._instance.uv_item_28=1;
							
							progAll._instance.gafGo(22, "part_3");
							progAll._instance.gafGo(23, "part_4");
						}
					}
					if (timer>6){
						storyGo(4, 5);
						progAll._instance.uv_item_24=3;
						//journal is updated in framework
					}
				}
				if (stade==4){
					if (timer>=2){
						storyGo(4, 2);
						progAll._instance.act=1;
						progAll._instance.dialGo(65);
					}
				}
				
				if (stade==5){
				
					//begin the music + task of hiding flyer
					if (progAll._instance.lvl!=17){
						progAll._instance.switchLvl(17);
					
						//sfx
						progAll._instance.sfxGo(65);
						progAll._instance.sfxGo(66);
						progAll._instance.sfxGo(68);
					
						progAll._instance.checkCustomState();
					
					}else{
						progAll._instance.shake=0.02f;
						// The step is fixed per frame and not scaled by deltaTime; at 60 frames
						// per second that is 90 units right and 7.2 units down each second.
						progAll._instance.boxx[20].transform.localPosition+=new Vector3(1.5f, -0.12f,0);
					
						// Dialogue 69 opens only if no dialogue is open during 4–4.2 s; after 8 s
						// the stage becomes 6 on level 18 with dialogue 70.
						if (timer>=4f && timer<=4.2 && progAll._instance.dialOn==0){
							progAll._instance.dialGo(69);
						}
						
						if (timer>8f){
							storyGo(4, 6);
							progAll._instance.act=1;
							
							progAll._instance.switchLvl(18);
							progAll._instance.checkCustomState();
							progAll._instance.dialGo(70); //asylum
						}
						
					}
				}
				
				if (stade==6){
					// Waits 4 s on level 20 with no dialogue open; if either condition fails, the
					// wait starts over.
					if (progAll._instance.lvl==20 && progAll._instance.dialOn==0){
						if (timer>=4f){
							storyGo(4, 7);
							
							progAll._instance.dialGo(73);
							progAll._instance.checkCustomState();
						}
					}else{
						timer=0f;
					}
				}
				
				if (stade==8){
					if (progAll._instance.lvl==22){
						if (timer>=2f){
							storyGo(4, 9);
							progAll._instance.dialGo(83);
							
							progAll._instance.gafGo(25, "part_2");
						}
					}else{
						timer=0f;
					}
				}
				// From stage 9 on, once allenLeaveOffice is 2 on level 22, anims 27 and 28 move
				// together by (6, 0.75) per frame until 27 reaches x 1000.
				if (stade>=9 && progAll._instance.lvl==22 && progAll._instance.allenLeaveOffice==2){
					if (progAll._instance.anims[27].transform.localPosition.x<1000){
						progAll._instance.anims[27].transform.localPosition+=new Vector3(6,0.75f,0);
						progAll._instance.anims[28].transform.localPosition+=new Vector3(6,0.75f,0);
					}
				}
				
				// cursorTimer is set to 1000 for stages 11 and 12; after 4 s in stage 12 it drops
				// to 1 and the hub switches to 15.
				if (stade==10 && progAll._instance.lvl==23){
					progAll._instance.cursorTimer=1000f;
					storyGo(4, 11);
					progAll._instance.sfxGo(133);
					progAll._instance.dialGo(117);
				}
				if (stade==11 && progAll._instance.lvl==23 && progAll._instance.dialOn==0){
					storyGo(4, 12);
					progAll._instance.transitionGo(3);
				}
				if (stade==12 && timer>=4f){
					storyGo(4, 13);
					progAll._instance.cursorTimer=1f;
					
					progAll._instance.switchHub(15);
					
				}
			
				
			}
			
			
			

		
		
		
		
		
		
		
			//office
			if (story==5){
			
				if (stade==1){
					storyGo(5, 13);
					progAll._instance.cursorTimer=1000f;
					progAll._instance.checkCustomState();

				}

				// Stages 13 to 20 share one shape: a condition on hub, level, menaceCooling or
				// povOnPerso must hold for the stated time, or else timer is reset to 0; after
				// that the next stage opens with its dialogue.
				if (stade==13){
					if (progAll._instance.hub==9){
						if (timer>=4){
							progAll._instance.cursorTimer=1f;
							storyGo(5, 14);
							dialGo(122);
							progAll._instance.checkCustomState();
						}
					}else{
						timer=0f;
					}
				}
				if (stade==14){
					if (progAll._instance.lvl==22  && progAll._instance.menaceCooling<=0){
						if (timer>2f){
							storyGo(5, 15);
							dialGo(125);
						}
					}else{
						timer=0f;
					}
				}
				if (stade==15 && progAll._instance.dialOn==0){
					storyGo(5, 16);
					dialGo(127);
				
					//expandOtrrFile
					progAll._instance.anims[34].SetActive(true);
					progAll._instance.gafGo(34, "part_1");
				}
				if (stade==16 && progAll._instance.uv_item_46==2 && progAll._instance.lvl==22){
					storyGo(5, 17);
					dialGo(134);
				}
				if (stade==17){
					if (progAll._instance.lvl==24 && progAll._instance.povOnPerso==false){
						if (timer>=0.2f){
							storyGo(5, 18);
							dialGo(136);
						}
					}else{
						timer=0f;
					}
				}
				if (stade==18){
					if (progAll._instance.lvl==25 && progAll._instance.povOnPerso==false){
						if (timer>=0.2f){
							storyGo(5, 19);
							dialGo(135);
						}
					}else{
						timer=0f;
					}
				}
				if (stade==19){
					if (progAll._instance.lvl==26 && progAll._instance.povOnPerso==false){
						if (timer>=0.2f){
							storyGo(5, 20);
							dialGo(140);
						}
					}else{
						timer=0f;
					}
				}
				if (stade==20){
					if (progAll._instance.lvl==27){
						if (timer>=1){
							storyGo(5, 21);
							dialGo(141);
						}
					}else{
						timer=0f;
					}
				}
				// Advances when clip 45's frame, read through getGafFrame, is 158.
				if (stade==21 && progAll._instance.lvl==27){
					progAll._instance.cursorTimer=1000f;
					if (progAll._instance.getGafFrame(45)==158){
						storyGo(5, 22);
						dialGo(147);
					}
				}
				if (stade==22 && timer>=2f){
					storyGo(5, 23);
					progAll._instance.transitionGo(3);
					
					//angel
					progAll._instance.shake=0.18f;
					progAll._instance.sfxGo(22);
					progAll._instance.gafGo(44, "part_4");
					progAll._instance.gafGo(45, "part_3");
				}
				if (stade==23 && timer>=5f){
					storyGo(5, 24);
					dialGo(148);
				}
				if (stade==24 && progAll._instance.dialOn==0){
					storyGo(5, 25);
					progAll._instance.gafGo(45, "part_4", true, true);
					progAll._instance.gafGo(46, "part_2", true, true);
				}
				// anims 45 and 46 move 2 units right per frame until 45 reaches x 850; then the
				// cursor is released and dialogue 149 opens.
				if (stade==25){
					if (progAll._instance.anims[45].transform.localPosition.x<850){
						progAll._instance.anims[45].transform.localPosition+=new Vector3(2,0,0);
						progAll._instance.anims[46].transform.localPosition+=new Vector3(2,0,0);
					}else{
						progAll._instance.cursorTimer=0f;
						dialGo(149);
						storyGo(5, 26);
					}
				}
				// While the story is in stage 26 on level 29, switchHub(15) is called on every
				// frame.
				if (stade==26 && progAll._instance.lvl==29){
					progAll._instance.switchHub(15);
				}
				
			
			}
			
			
			
			
			
			
			
			
			
			
		

		
		
		
		
			//project
			if (story==6){
			
				// Story 6 skips from stage 1 to 29; on level 29, any stage below 30 jumps to 30
				// with dialogue 153.
				if (stade==1){
					storyGo(6, 29);
				}
				if (progAll._instance.lvl==29 && stade<30){ //to lab
					storyGo(6, 30);
					dialGo(153);
				}
				if (stade==30){
					if (progAll._instance.uv_item_66==2){
						if (timer>=4){
							storyGo(6, 31);
							dialGo(156);
						}
					}else{
						timer=0;
					}
				}
				if (stade==31){
				
					if (progAll._instance.lvl==33){
						if (timer>=1){
							storyGo(6, 32);
							dialGo(163);
						}
					}else{
						timer=0;
					}
				}
				if (stade==32){
					if (progAll._instance.lvl==33 && progAll._instance.uv_item_83==2){
						if (timer>=1){
							storyGo(6, 33);
							dialGo(164);
						}
					}else{
						timer=0;
					}
				}
				
				if (stade==33 && progAll._instance.dialOn==168){ //hub know about vinci art
					storyGo(6, 34);
				}
				if (stade==34){
					
					if (progAll._instance.lvl==34){
						if (timer>=1){
							storyGo(6, 35);
							dialGo(171);
						}
					}else{
						timer=0;
					}
				}
				
				if (stade==35){
				}
			
				
			}
			
			
			
			
			
			
			
			
			
			
			//funeral
			if (story==7){
				//gafs delete when seeing back
				
				if (stade==1){
				
					// Until the 2 s wait ends (3 s in stage 2), cursorTimer is set back to 2 on
					// every frame.
					if (timer>2f){
						storyGo(7, 2);
						progAll._instance.gafGo(66, "part_2");
						progAll._instance.gafGo(66, "part_1");
						progAll._instance.sfxGo(106); 
						
					}else{
						progAll._instance.cursorTimer=2f;
					}
				}
				if (stade==2){
				
					if (timer>3f){
						storyGo(7, 3);
						dialGo(178);
					}else{
						progAll._instance.cursorTimer=2f;
					}
				}
				if (stade==3 && progAll._instance.dialOn==0){
					storyGo(7, 4);
				}
				if (stade==4){
					if (progAll._instance.lvl==38){
						if (timer>=4f){
							progAll._instance.sfxGo(108); 
							progAll._instance.gafGo(70, "part_2");

							storyGo(7, 5);
						}
					}else{
						timer=0;
					}
				}
				if (stade==5 && timer>=5f){ 
					progAll._instance.dialGo(182);
					storyGo(7, 6);
				}
			
				
				//blow up big wall
				if (stade>=6 && stade<=7){
					if (progAll._instance.uv_item_85==2){
						
						if (timer>=1.1f && timer<1.5f){
							progAll._instance.shake=0.05f;
						}
						if (timer>=1.5f && timer<2f){
							progAll._instance.shake=0.12f;
						}
						if (timer>=2f && timer<2.5f){
							progAll._instance.shake=0.2f; //small jump
						}
						if (timer>=2.5f && timer<7.5f){
							progAll._instance.shake=0.05f;
						}
						if (timer>=7.5f && timer<13f){
							progAll._instance.shake=0.01f;
						}
						
						if (timer>=1.1f && timer<=1.2f){
							progAll._instance.boxx[71].SetActive(false);

							progAll._instance.cursorTimer=10f;
							progAll._instance.uv_storyStade=7; //end of cutscene, 7 should be set in prior blow up existence
							stade=7; //assigned to local, disallows cursor release prematurely
						}
					

						if (timer>=1.1f && timer<=2f){

							// explosionSndGo at 2 lets this block run once: it is set to 1 before
							// item 47 is removed, anims[70] is tinted, both particle systems
							// start, sfx 112 plays and music becomes 11.
							if (progAll._instance.explosionSndGo==2){ //just before, sfx not played yet
								progAll._instance.explosionSndGo=1; //not just before
								progAll._instance.removeItem(47); //itemBlight9 has been used

								//make speared ball glow
								progAll._instance.anims[70].GetComponent<GAF.Core.GAFBakedMovieClip>().setColorAndOffset(new Color(1, 0.4f, 0), new Vector4(0, 0, 0, 0));

								progAll._instance.boxx[69].SetActive(true); //absence of interrupted wall
								
								//section collapses
								//particules birth
								progAll._instance.boxx[81].SetActive(true);
								progAll._instance.boxx[82].SetActive(true);
								progAll._instance.boxx[81].GetComponent<ParticleSystem>().Play();
								progAll._instance.boxx[82].GetComponent<ParticleSystem>().Play();


								progAll._instance.sfxGo(112);
								
								progAll._instance.music=11;
							}



						}
					
						// Every frame inside 1.2–1.4 s repeats transitionGo(3) and activates
						// boxx[70] and anims[72] again.
						if (timer>=1.2f && timer<=1.4f){ //before
							progAll._instance.transitionGo(3);
						
							//explode the wall
							progAll._instance.boxx[70].SetActive(true); //just explosion imminent
							progAll._instance.anims[72].SetActive(true);
						
						}
					
						if (timer>=2f && timer<=2.1f){ //hide it after cutscene. HORS TIMER SET
							// boxx[68] is hidden only when its local x lies between 130 and 480.
							if (progAll._instance.boxx[68].transform.localPosition.x>=130){
								if (progAll._instance.boxx[68].transform.localPosition.x<=480){
									progAll._instance.boxx[68].SetActive(false);
								}
							}
						}
					}else{
						timer=0f;
					}
				}
				
				
				//cursor for moving out of room. exit to undergroudn
				if (stade==7 && progAll._instance.lvl==41 && progAll._instance.menaceCooling<=0){
					storyGo(7, 8);
					dialGo(187);
				}
				//hub for underground, cursor for moving the cockpit gate
				if (stade==8 && progAll._instance.lvl==42 && progAll._instance.cursorTimer<=0){
					storyGo(7, 9);
					dialGo(189);
				}
				//interior lights, cursor for entering house
				if (stade==9 && progAll._instance.lvl==43 && progAll._instance.cursorTimer<=0){
					storyGo(7, 10);
					dialGo(196);
				}
				//stink gaz, cursor for yarding
				if (stade==10 && progAll._instance.uv_item_89==2 && progAll._instance.cursorTimer<=0){
					storyGo(7, 11);
					dialGo(203);
				}
				
				//yard
				if (stade==11 && progAll._instance.lvl==44){
					storyGo(7, 12);
					dialGo(205);
					progAll._instance.music=1;
					
					//unlock new hideout hole
					if (progAll._instance.uv_hideout==1){
						progAll._instance.uv_hideout=2;
						progAll._instance.uv_newHideout=2;
					}
				}
				// cursorTimer 10000 and interrBoxx[12] stay in place for 10 s; then the cursor is
				// released, movingMcFound[58] is set, info 55 shows, and stage 14 ends the chain.
				if (stade==12 && progAll._instance.dialOn==0){
					progAll._instance.cursorTimer=10000f;
					progAll._instance.interrBoxx[12].SetActive(true);
					storyGo(7, 13);
				}
				if (stade==13 && timer>=10f){
					progAll._instance.cursorTimer=0f;
					progAll._instance.movingMcFound[58]=2f; //mention end game
					progAll._instance.infoGo(55);
					storyGo(7, 14); 
				}
				
				if (stade==14){ //end game
					//no PCscreens, so you can see the house at the end
				}
				
			}
			
			
			
			
			
			
			
			
			
			
			//objectives ***
			aa=0;
			// An objective is picked only while act is 1, cursorTimer is spent and hub is 9;
			// otherwise aa stays 0 and the line is cleared. Stories 5 and 6 share objective 9.
			if (progAll._instance.act==1
				&& progAll._instance.pausedd==1
				&& progAll._instance.cursorTimer<=0 
			    && progAll._instance.hub==9
			){
				if (story==1 && stade==2){ //visit bethleem		
					aa=1;
				}
				if (story==1 && stade==4){ //look around childhood
					aa=2;
				}
				if (story==1 && stade==5 && progAll._instance.lvl==1){ //find transportation
					aa=3;
				}
				if (story==2 && stade>=6 && stade<=9){ //return health book to boyfriend
					aa=4;
				}
				if (story==2 && stade>=10){ //head to friend's house
					aa=5;
				}
				if (story==3 && stade>=2 && stade<=5){ //wait for flyer sender
					aa=6;
				}
				if (story==3 && stade>=6){ //head to friend's house
					aa=5;
				}
				
				if (story==4 && stade>=2 && stade<=5){ //search classroom for booklets
					aa=7;
				}
				if (story==4 && stade>=10){ //find the key to unlock door
					aa=8;
				}
				
				if (story==5){ //leave office
					aa=9;
				}
				if (story==6){ //leave office
					aa=9;
				}

				if (obMem!=aa && obBufferTimer>0){
					obBufferTimer-=1f*Time.deltaTime;
					
					obMem=aa;
					obBufferTimer=0.1f;
				}
			}
			if (aa!=0){
				// The text comes from progAll.tx with id aa and arguments 2 and 3, behind a dash
				// marker; for example, story 4 in stages 2–5 shows objective 7.
				ee="[ - ] "+progAll._instance.tx(aa, 2, 3);
			}else{
				ee=string.Empty;
			}
			
			//mrks
			obTxx.GetComponent<Text>().text=ee;
			
		
		}//paused
    }
	
	/// <summary>
	/// Forwards to progAll.dialGo so the branches can call it without qualification.
	/// </summary>
	private void dialGo(int nb){
		progAll._instance.dialGo(nb);
	}
	/// <summary>
	/// Writes the new pair to progAll and sets timer. The local mirror still holds the old pair, so
	/// on the next frame the sync sets timer to 0 again unless stade was also set locally, as in
	/// story 2 stage 3.
	/// </summary>
	private void storyGo(int storyNb, int stadeNb, float timerSt=0){
		progAll._instance.uv_story=storyNb;
		progAll._instance.uv_storyStade=stadeNb;
		timer=timerSt;
	}
    
}
