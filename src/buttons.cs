/*
 * Gates a UI button's actions on shared game state in progAll._instance and turns its clicks into
 * progress changes. Update recomputes canClick each frame from five progAll fields and shrinks the
 * button to zero scale whenever clicks are blocked. Every public handler checks canClick before
 * doing anything. The handlers read and write progAll's story stage and uv_item_N values and call
 * its animation, sound, dialogue, level and item methods. customAct dispatches on an integer code,
 * and several codes route into chgLvl, itemGo, dialGo or back into customAct. itemGo writes the
 * item value selected by itemNb, so codes that set itemNb first change which item later itemGo
 * calls on this button touch.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GAF.Core;
using UnityEngine.Advertisements;

public class buttons : MonoBehaviour
{
	/// <summary>
	/// Chooses which progAll uv_item field itemGo writes. customAct codes 16 and 55 also read it,
	/// and codes 6, 56 and 61 overwrite it for good on this component.
	/// </summary>
	public int itemNb;
	/// <summary>
	/// When false, Start disables the Image, but Update still scales the object and the handlers
	/// still run.
	/// </summary>
	public bool visible; // :Boolean;
    public bool moving; // :Boolean;
	/// <summary>
	/// holdAct and holdID are only copied into progAll's movingMc arrays, and only while moving is
	/// set.
	/// </summary>
	public float holdAct;
	public int holdID;
	/// <summary>
	/// aa and aaU are scratch values reused by chgLvl, customAct and itemGo, each of which sets
	/// them before reading.
	/// </summary>
	int aa;
	uint aaU;
	/// <summary>
	/// Recomputed at the start of every Update and read by every public handler, so a handler sees
	/// the value from the last Update.
	/// </summary>
	bool canClick;
	/// <summary>
	/// ssx and ssy hold the authored scale, captured in Start and restored whenever canClick is
	/// true.
	/// </summary>
	float ssx;
	float ssy;
	bool sschg;
	
    /// <summary>
    /// Overwritten by each buttons Start, so it points at whichever button started last.
    /// </summary>
    public static buttons _instance = null;

	void Start()
	{
		_instance = this;
		if (!visible)
		GetComponent<Image>().enabled = false;
		
		ssx = this.transform.localScale.x;
		ssy = this.transform.localScale.y;
	}
	
	void Update()
	{
		// Each else pairs with the nearest unmatched if. canClick is true only when cursorTimer is
		// 0 or below, povOn is false, act is 1, pausedd is 1 and obOn is 0; any failed check lands
		// in its own else and sets false.
		if (progAll._instance.cursorTimer <= 0)
		if (!progAll._instance.povOn)
		if (progAll._instance.act == 1)
		if (progAll._instance.pausedd == 1)
		if (progAll._instance.obOn == 0) {
			canClick = true;
		} else {
			canClick = false;
		} else {
			canClick = false;
		} else {
			canClick = false;
		} else {
			canClick = false;
		} else {
			canClick = false;
		}
		
		// Zero x and y scale hides the button while blocked; z stays 1 in both cases.
		if (!canClick) {
			this.transform.localScale = new Vector3(0, 0, 1);
		} else {
			this.transform.localScale = new Vector3(ssx, ssy, 1);
		}
		
		   
     	// While moving and clickable, each frame appends this button's local position, holdAct and
     	// holdID to the next slot of progAll's movingMc arrays and bumps movingMcNb. Writing stops
     	// once the counter passes 9, so at most ten entries, indices 0 to 9, fill until the
     	// counter is lowered.
     	if (moving)
		if (canClick)	
		if (progAll._instance.movingMcNb <= 9) {
		      progAll._instance.movingMcOn[progAll._instance.movingMcNb] = 2;
		      progAll._instance.movingMcX[progAll._instance.movingMcNb] = this.transform.localPosition.x;
		      progAll._instance.movingMcY[progAll._instance.movingMcNb] = this.transform.localPosition.y;
		      progAll._instance.movingMcAct[progAll._instance.movingMcNb] = holdAct;
		      progAll._instance.movingMcID[progAll._instance.movingMcNb] = holdID;
		      progAll._instance.movingMcNb++;
	       	}
		
	}
	
	
	////     // animGo
	
    public void animGo(int nb) 
    {
        // Only nb 1 in act 1 does anything, and only while storyStade is 3 or below. It pins the
        // stage at 3, so stage 1 jumps to 3 and stage 3 stays.
        if (canClick)
            if (progAll._instance.act == 1)
                if (nb == 1)
                    if (progAll._instance.uv_storyStade <= 3)
                    {
                        progAll._instance.gafGo(0, "part_2", true, false, true);
                        progAll._instance.uv_storyStade = 3;
                        progAll._instance.sfxGo(3, 1, false, 0);
                    }
    }
	
	//// sfx go
    public void sfxGo(int nb) 
    {
        if (canClick)
            progAll._instance.sfxGo(nb, 1, false, 0);
    }
	
	//// level switch
	
    public void chgLvl(int nb) 
    {
        if (canClick)
        {
			// aa records which unlock rule guards level nb: 2 needs uv_item_2 at 3, 7 needs
			// storyStade exactly 10, and 5 and 6 need storyStade 8 or more. Any other level keeps
			// aa at 0 and switches straight away.
			aa = 0;
        
            if (nb == 2) { aa = 1; }
            if (nb == 5) { aa = 3; }
            if (nb == 6) { aa = 3; }
            if (nb == 7) { aa = 2; }
			
			// Each rule runs only for its own aa value. Passing clears aa to 0 so the switch below
			// runs; failing calls infoGo(1) and leaves aa non-zero. Example: chgLvl(5) at stage 7
			// gives aa 3, 7 is below 8, infoGo(1) runs and the level stays.
			if (aa == 1) { if (progAll._instance.uv_item_2 == 3) { aa = 0; } else { progAll._instance.infoGo(1); } }
			if (aa == 2) { if (progAll._instance.uv_storyStade == 10) { aa = 0; } else { progAll._instance.infoGo(1); } }
			if (aa == 3) { if (progAll._instance.uv_storyStade >= 8) { aa = 0; } else { progAll._instance.infoGo(1); } }
			
			if (aa == 0) { progAll._instance.switchLvl(nb); }
        }
    }
	
    /// <summary>
    /// The float is compared with exactly 1, so any other value does nothing. Level 9 has no unlock
    /// rule in chgLvl, so the switch happens whenever canClick allows it, followed by
    /// customAct(12).
    /// </summary>
    public void holdComplete(float nb) 
    {
        if (nb == 1) 
        { 
		chgLvl(9);
		customAct(12);
		}
}
	
	//// custom actions
	
    public void customAct(int nb) 
    {
        // Each code branch is a separate if, but the codes tested are distinct, so one call runs
        // one branch. Codes 9 and 33 can re-enter customAct as 8 and 32.
        if (canClick)
        {
        
			
			////  **  sub levels  **  ////
			
			////  orptilex level
			
            if (nb == 1)
            {
                // A cursorTimer of 10 makes the next Update of every buttons instance clear
                // canClick until the timer is back at 0 or below.
                progAll._instance.dialGo(7);
                progAll._instance.cursorTimer = 10;
                progAll._instance.gafGo(2, "part_2", true, true, true);
            }
            if (nb == 2) { progAll._instance.cutscene = 2; progAll._instance.povOnPerso = false; }
         
			////  intro
			
            if (nb == 3)
                if (progAll._instance.uv_storyStade == 3)
                {
                    // Code 3 acts only at stage 3 and moves it to 4, so a second press does
                    // nothing.
                    progAll._instance.uv_storyStade = 4;
                    progAll._instance.gafGo(11, "part_1", true, false, true);
                }
			
			////  any button
			
            if (nb == 4) 
            {
                // Code 4 toggles uv_item_10: from 1 it becomes 2 with dialogue 213, and from any
                // other value it becomes 1.
                if (progAll._instance.uv_item_10 == 1)
                {
                    progAll._instance.uv_item_10 = 2;
                    this.dialGo(213);
                }
                else
                {
                    progAll._instance.uv_item_10 = 1;
                }
                progAll._instance.checkItemState();
			    
			}
            if (nb == 5) 
            {
                // Code 5: from 1 it becomes 3 when uv_item_3 is 1, and 4 otherwise; any other
                // value goes back to 1. The value 3 is what code 6 needs.
                if (progAll._instance.uv_item_10 == 1)
                {
                    if (progAll._instance.uv_item_3 == 1)
                        progAll._instance.uv_item_10 = 3;
                    else
                        progAll._instance.uv_item_10 = 4;
                }
                else
                {
                    progAll._instance.uv_item_10 = 1;
                }
                progAll._instance.checkItemState();
			}
			
			////  robot uprap
			
            if (nb == 6)
                if (progAll._instance.uv_item_3 == 1)
                    if (progAll._instance.uv_item_10 == 3)
                    {
                        // itemNb is rewritten to 3 and stays so. itemGo(2) then sets uv_item_3 to
                        // 2, and item 3 has aa 2, so sound 5, transition 3 and placeInSlot(3) run
                        // before dialogue 212.
                        itemNb = 3;
                        itemGo(2);
                    this.dialGo(212);
                    }
			
			////  hangar
			
            if (nb == 8)
                if (progAll._instance.uv_item_12 == 1)
                {
                    progAll._instance.gafGo(15, "part_2", true, false, true);
                }
			
			////  hangar 2
			
            if (nb == 9) 
            {
                // Before stage 12 the press falls back to code 8, which only animates when
                // uv_item_12 is 1.
                if (progAll._instance.uv_storyStade >= 12) 
                {
					progAll._instance.cutscene = 5;
				} else {
					customAct(8);
				}
			}
			
			////  hangar close door//hangar open door
			
            if (nb == 10) { }	
	    	if (nb == 11) { }
	    
			////  hangar ship
			
	    	if (nb == 12) { }
			
			////  hangar cam
			
	    	if (nb == 13) { }
			
			////  hangar fuse
			
            if (nb == 14) 
                if (progAll._instance.uv_item_18 == 3)
                {
                    itemGo(2);
                }
	
			////  hangar lift
			
            if (nb == 16) 
            { 
				// Code 16 tests uv_item_20 in sequence, so a value changed earlier is seen by
				// later tests. The value 2 becomes 3 after the test for 3 has already run, so one
				// press makes one step. With 4, itemGo(5) writes 5 to the field picked by itemNb;
				// since 5 is not 2, no pickup feedback runs.
				if (progAll._instance.uv_item_20 == 3) { Debug.Log("ck 1"); progAll._instance.dialGo(47); }
				if (progAll._instance.uv_item_20 == 2) { Debug.Log("ck 2"); progAll._instance.uv_item_20 = 3; progAll._instance.gafGo(18, "part_1", true, false, true); }
				// Only a button whose itemNb is 100001 reaches dialogue 49, and only while
				// uv_item_20 is 5; that itemNb matches no field in itemGo.
				if (itemNb == 100001) { Debug.Log("ck 3"); if (progAll._instance.uv_item_20 == 5) { Debug.Log("ck 4"); progAll._instance.dialGo(49); } }
                if (progAll._instance.uv_item_20 == 4) 
                {
					Debug.Log("ck 5");
                    itemGo(5);
                    progAll._instance.sfxGo(56, 1, false, 0);
                    progAll._instance.checkCustomState();
                    progAll._instance.transitionGo(3);
                    progAll._instance.dialGo(48);
                }				
			}
            // Code -16 moves uv_item_20 from 1 to 2 or from 2 to 3. The test for 2 runs before the
            // test for 1, so a value of 1 stops at 2 in this press. A value of 3 only shows
            // dialogue 47.
            if (nb == -16) 
            {
				if (progAll._instance.uv_item_20 == 3) { Debug.Log("ck 6"); progAll._instance.dialGo(47); }
                if (progAll._instance.uv_item_20 == 2) { Debug.Log("ck 7"); 
                    progAll._instance.uv_item_20 = 3;
                    progAll._instance.gafGo(18, "part_1", true, false, true);
                    progAll._instance.sfxGo(51, 1, false, 0);
                    }
                if (progAll._instance.uv_item_20 == 1) { Debug.Log("ck 8"); 
                    progAll._instance.uv_item_20 = 2;
                    progAll._instance.gafGo(17, "part_2", true, false, true);
                    progAll._instance.gafGo(18, "part_2", true, false, true);
                    progAll._instance.gafGo(18, "part_1", false, false, true);
                    progAll._instance.dialGo(46);
                    progAll._instance.sfxGo(28, 1, false, 0);
                    progAll._instance.checkCustomState();
                }				
			}
			
			////  hangar fueling
			
            if (nb == 15) { }
			
			////  hangar sword
			
            if (nb == 17) 
            {
                progAll._instance.dialGo(43);
            }
			
			////  train
			
            if (nb == 18)
            if (progAll._instance.uv_storyStade == 6) 
            {
                    // Code 18 acts only at stage 6, moves it to 7 and deactivates progAll's
                    // boxx[12].
                    progAll._instance.dialGo(51);
                    progAll._instance.transitionGo(3);
                    progAll._instance.sfxGo(8, 1, false, 0);
                    progAll._instance.boxx[12].SetActive(false);
                    progAll._instance.uv_storyStade = 7;
            }
			
			////  factory
			
            if (nb == 19)
                if (progAll._instance.uv_item_26 == 1)
                {
                    // One-shot: uv_item_26 goes from 1 to 2, so later presses do nothing.
                    progAll._instance.uv_item_26 = 2;
                    progAll._instance.sfxGo(59, 1, false, 0);
                    progAll._instance.gafGo(21, "part_1", true, false, true);
                }
			
			////  pump
			
            if (nb == 20)
            {
                // Both sounds play on every press. uv_item_28 goes from 1 to 2 with part_1, and
                // from any other value to 1 with part_3.
                progAll._instance.sfxGo(62, 1, false, 0);
                progAll._instance.sfxGo(67, 1, false, 0);
                if (progAll._instance.uv_item_28 == 1) { progAll._instance.uv_item_28 = 2;
                    progAll._instance.gafGo(22, "part_1", true, false, true);
                    }
                else { progAll._instance.uv_item_28 = 1;
                    progAll._instance.gafGo(22, "part_3", true, false, true); }
            }
			
			////  portal
			
            if (nb == 21)
            if (progAll._instance.uv_storyStade <= 5) {
                // Code 21 needs stage 5 or below. With uv_item_24 at 2 it also needs uv_item_27 at
                // 2, which computerPuzzle writes while its bars are connected, and then sets the
                // stage to 3. Otherwise it shows dialogue 274 when only uv_item_27 fails, and 275
                // when uv_item_24 is not 2.
                if (progAll._instance.uv_item_24 == 2)
                {
                    if (progAll._instance.uv_item_27 == 2)
                        progAll._instance.uv_storyStade = 3;
                    else
                        progAll._instance.dialGo(274);
                }
                else
                {
                    progAll._instance.dialGo(275);
                }
			}
			
			////  factory bell
			
	    	if (nb == 22) { }	
	    	if (nb == 23) { }	
	    	if (nb == 24) { }
			
			////  exit rambi
			
            if (nb == 25) 
            {
                // Codes 25 and 26 call chgLvl(20) first, which has no unlock rule. Setting stage 8
                // afterwards is what lets chgLvl open levels 5 and 6.
                this.chgLvl(20);
                progAll._instance.dialGo(80);
                progAll._instance.uv_storyStade = 8;
                progAll._instance.checkCustomState();
            }
			
			////  exit niti
			
            if (nb == 26) 
            {
                this.chgLvl(20);
                progAll._instance.dialGo(77);
                progAll._instance.uv_storyStade = 8;
                progAll._instance.checkCustomState();
            }
			
			////  @ mirror
			
            if (nb == 27) 
            {
                progAll._instance.dialGo(74);
            }
			
			////  10000 arms
			
	    	if (nb == 28) { }
			
			////  show guard button
			
            if (nb == 29) 
            { 
				// Value 2 is tested before 1, so a 1 becomes 2 and plays animation 29 without also
				// showing dialogue 116 in the same press. A value of 3 switches to level 23.
				if (progAll._instance.uv_item_34 == 2) 
				{
					this.dialGo(116);
				}
				if (progAll._instance.uv_item_34 == 1) 
				{
					progAll._instance.uv_item_34 = 2;
					progAll._instance.gafGo(29, "part_2", true, false, true);
				}
				if (progAll._instance.uv_item_34 == 3) 
				{
					this.chgLvl(23);
				}
            }
			
			////  lock rambi
			
	    	if (nb == 30) { }
			
			////  rovers 14
			
            if (nb == 31)
            {
                // From stage 16, each press raises uv_item_48 by one while it is 3 or below,
                // showing dialogue 129, 130 or 131 for the new values 2, 3 and 4. Reaching 4 sets
                // stage 17. Starting from 1, three presses finish it and later presses do nothing.
                if (progAll._instance.uv_storyStade >= 16)
                    if (progAll._instance.uv_item_48 <= 3)
                    {
                        progAll._instance.uv_item_48++;
                        if (progAll._instance.uv_item_48 == 2)
                        {
                            this.dialGo(129);
                        }
                        if (progAll._instance.uv_item_48 == 3)
                        {
                            this.dialGo(130);
                        }
						if (progAll._instance.uv_item_48 == 4)
						{
						    this.dialGo(131);
							progAll._instance.uv_storyStade = 17;
						}	
                    }
            }
			
			////  cookies
			
			if (nb == 32)
			if (progAll._instance.uv_storyStade == 17)
			if (progAll._instance.uv_item_49 == 1)
			{
				// With the button's itemNb at 49, itemGo(2) sets uv_item_49 to 2. That item has aa
				// 3, so sound and transition play without placeInSlot.
				this.itemGo(2);
			}
			
			////  package update
			
            if (nb == 33)
            {
				// Once uv_item_49 is 2, the level switches to 46 only if uv_item_45 is 1;
				// otherwise the press is handled as code 32.
				if (progAll._instance.uv_item_49 == 2)
				{
					if (progAll._instance.uv_item_45 == 1)
					{
						progAll._instance.switchLvl(46);
					}
				}
				else 
				{
					customAct(32);
				}
					
			}
			
			////  package open
			
            if (nb == 34)
            if (progAll._instance.uv_storyStade >= 11)
            if (progAll._instance.uv_item_45 == 1)
            if (progAll._instance.uv_item_48 >= 4)
            if (progAll._instance.uv_item_49 == 2)
            {
                // Needs stage 11 or more, uv_item_45 at 1, uv_item_48 at 4 or more and uv_item_49
                // at 2, all at once.
                this.dialGo(132);
            }
			
			////  rover 11 return seeds
			
            if (nb == 35)
            {
				this.itemGo(2);
            }
			
			////  cafe @ computer
			
	    	if (nb == 36) { }
	    
			////  niti key
			
	    	if (nb == 37) { }
			
			////  niti chest
			
            if (nb == 38)
                if (progAll._instance.uv_item_60 == 1)
                    if (progAll._instance.uv_storyStade >= 26)
                    {
						progAll._instance.gafGo(42, "part_3", true, false, true);
						progAll._instance.gafGo(43, "part_3", true, false, true);
                    }

			////  niti shop
			
	    	if (nb == 39) { }
			
			////  niti shop keys
			
            if (nb == 40) { progAll._instance.keyChest = 0; }
            // Together with code 40 above, codes 41 to 49 set keyChest to nb minus 40, so 43 gives
            // 3.
            if (nb == 41) { progAll._instance.keyChest = 1; }
            if (nb == 42) { progAll._instance.keyChest = 2; }
            if (nb == 43) { progAll._instance.keyChest = 3; }
            if (nb == 44) { progAll._instance.keyChest = 4; }
            if (nb == 45) { progAll._instance.keyChest = 5; }
            if (nb == 46) { progAll._instance.keyChest = 6; }
            if (nb == 47) { progAll._instance.keyChest = 7; }
            if (nb == 48) { progAll._instance.keyChest = 8; }
            if (nb == 49) { progAll._instance.keyChest = 9; }
	
			////  spanner lady
			
            if (nb == 51) 
                if (progAll._instance.uv_item_66 == 2) 
                    if (progAll._instance.uv_item_69 == 1)
                    {
						// One-shot: uv_item_69 moves from 1 to 2 only when uv_item_66 is 2, which
						// is the pair code 52 needs to change level.
						progAll._instance.uv_item_69 = 2;
						progAll._instance.dialGo(157);
                    }
			
			////  train niti
			
            if (nb == 52)
            {
                // Code 52 picks by uv_item_66 and uv_item_69: 1 and 1 shows dialogue 248, 2 and 1
                // shows 162, and 2 and 2 switches to level 30. Other pairs do nothing.
                if (progAll._instance.uv_item_66 == 1) if (progAll._instance.uv_item_69 == 1) { progAll._instance.dialGo(248); }
                if (progAll._instance.uv_item_66 == 2) if (progAll._instance.uv_item_69 == 1) { progAll._instance.dialGo(162); }
                if (progAll._instance.uv_item_66 == 2) if (progAll._instance.uv_item_69 == 2) { this.chgLvl(30); }
            }
			
			////  factory exit
			
            if (nb == 53) { }
			
			////  niti boss enter
			
            if (nb == 54) { }
			
			////  niti boss anim piano
			
            if (nb == 55) 
            { 
                // When uv_item_73 is 1, itemNb picks the move. Item 1 plays part_1 and sets 2, and
                // item 3 plays part_5 and sets 6. Item 2 sets 4 with part_3 if uv_item_76 is 1 and
                // uv_item_74 is not 1. It shows dialogue 278 with no change if both are 1, and
                // sets 8 with part_7 if uv_item_76 is not 1.
                if (progAll._instance.uv_item_73 == 1)
                {
                    if (itemNb == 1)
                    {
                        progAll._instance.sfxGo(89, 1, false, 0);
                        progAll._instance.gafGo(54, "part_1", true, false, true);
                        progAll._instance.uv_item_73 = 2;
                    }
                    if (itemNb == 2) 
                        if (progAll._instance.uv_item_76 == 1)
                        {
                            if (progAll._instance.uv_item_74 == 1)
                            {
                                progAll._instance.sfxGo(91, 1, false, 0);
                                this.dialGo(278);
                            } else {
                                progAll._instance.sfxGo(89, 1, false, 0);
                                progAll._instance.gafGo(54, "part_3", true, false, true);
                                progAll._instance.uv_item_73 = 4;
                            }
                        } else {
                            progAll._instance.sfxGo(89, 1, false, 0);
                            progAll._instance.gafGo(54, "part_7", true, false, true);
                            progAll._instance.uv_item_73 = 8;
                        }
                    if (itemNb == 3)
                    {
                        progAll._instance.sfxGo(89, 1, false, 0);
                        progAll._instance.gafGo(54, "part_5", true, false, true);
                        progAll._instance.uv_item_73 = 6;
                    }
                }
                else
                {
                    // From any other value, the part named after the current value plays and the
                    // value resets to 1; for example, 4 plays part_4 and then becomes 1.
                    progAll._instance.sfxGo(90, 1, false, 0);
                    progAll._instance.gafGo(54, "part_" + progAll._instance.uv_item_73, true, false, true);
                    progAll._instance.uv_item_73 = 1;
                }
                progAll._instance.checkItemState();
			}
			
			////  niti key out
			
            if (nb == 56) 
            { 
                // itemNb is forced to 76, so itemGo(2) resets uv_item_73 to 1, sets uv_item_76 to
                // 2 and plays part_8. Item 76 has aa 2, so it also places it in a slot.
                this.itemNb = 76;
                this.itemGo(2);
			}
			
			////  niti key in
			
            if (nb == 57) { }
			
			////  niti rope sides
			
            if (nb == 58) 
            {
                // Cycles uv_item_67 through 1, 2, 1. The sound plays unless the increment passes 2
                // and wraps, so going from 2 to 1 is silent.
                progAll._instance.uv_item_67++;
                if (progAll._instance.uv_item_67 > 2)
                {
                    progAll._instance.uv_item_67 = 1;
                } else {
                    progAll._instance.sfxGo(93, 1, false, 0);
                }
                progAll._instance.checkItemState();
            }
			
			////  niti boss news
			
            if (nb == 59) { }
			
			////  niti boss pows
			
            if (nb == 60) 
            { 
                // A value of 1 shows dialogue 161 and stays. A value of 2 becomes 3 with sound 98.
                // Any other value, 3 included, becomes 2.
                if (progAll._instance.uv_item_79 == 1)
                {
                    progAll._instance.dialGo(161);
                }
                else if (progAll._instance.uv_item_79 == 2)
                {
                    progAll._instance.uv_item_79 = 3;
                    progAll._instance.sfxGo(98, 1, false, 0);
                } else {
                    progAll._instance.uv_item_79 = 2;
                }
                progAll._instance.checkItemState();
            }
			
			////  niti open shop
			
            if (nb == 61)
			{
				// Forces itemNb to 80 so the pickup writes uv_item_80, which code 68 checks for 3.
				itemNb = 80;
				this.itemGo(2);
            }
			
			////  niti move computer
			
            if (nb == 62)
            {
                // One-shot: uv_item_77 moves from 1 to 2.
                if (progAll._instance.uv_item_77 == 1) 
                {
                    progAll._instance.uv_item_77 = 2;
                    progAll._instance.sfxGo(96, 1, false, 0);
                    progAll._instance.gafGo(55, "part_2", true, false, true);
                }
            }
			
			////  empress enter
			
            if (nb == 63) { }
			
			
            // Codes 64 to 67 are blocked while uv_item_83 is 1; otherwise they play part nb minus
            // 63 of animation 61, so 66 plays part_3.
            if (nb >= 64) 
            if (nb <= 67) 
            {
                if (progAll._instance.uv_item_83 == 1)
                {
                    this.dialGo(263);
                } else {
                    progAll._instance.sfxGo(11, 1, false, 0);
                    progAll._instance.sfxGo(20, 1, false, 0);
                    if (nb == 64)
                        progAll._instance.gafGo(61, "part_1", true, false, true);
                    if (nb == 65)
                        progAll._instance.gafGo(61, "part_2", true, false, true);
                    if (nb == 66)
                        progAll._instance.gafGo(61, "part_3", true, false, true);
                    if (nb == 67)
                        progAll._instance.gafGo(61, "part_4", true, false, true);
                }
			}			

            if (nb == 68) 
            {
                // Code 68 toggles uv_item_84 and swaps clip 63 between parts while keeping the
                // playhead. It reads the current frame and adds 356 when going to part 2 or
                // subtracts 356 when going to part 1. It adds 2 to the part number when uv_item_80
                // is 3, then jumps to that frame. Example: uv_item_84 at 1, uv_item_80 at 3 and
                // frame 10 give part_4 at frame 366.
                progAll._instance.shake = 0.1f;
                progAll._instance.sfxGo(105, 1, false, 0);
                if (progAll._instance.uv_item_84 == 1) 
                {         
                    progAll._instance.uv_item_84 = 2;
                    aaU = progAll._instance.getGafFrame(63) + 356;
                    aa = 2;
                    if (progAll._instance.uv_item_80 == 3) { aa += 2; }
                    progAll._instance.gafGo(63, "part_" + aa, true, true, true);                    
                    progAll._instance.gafGoFrame(63, aaU); 
                } else {
                    progAll._instance.uv_item_84 = 1;
                    aaU = progAll._instance.getGafFrame(63) - 356;
                    aa = 1;
                    if (progAll._instance.uv_item_80 == 3) { aa += 2; }
                    progAll._instance.gafGo(63, "part_" + aa, true, true, true);                    
                    progAll._instance.gafGoFrame(63, aaU); }
            }

            if (nb == 69) { }
                
            if (nb == 70) 
            {
                
            }
				
            if (nb == 71) { progAll._instance.switchHub(10); progAll._instance.sfxGo(9, 1, false, 0); }
			
			 // sewer splits
			
            if (nb == 72) 
            {
                // One-shot from stage 6: uv_item_85 goes from 1 to 2, and cursorTimer 12 blocks
                // clicks on all buttons while it stays above 0.
                if (progAll._instance.uv_storyStade >= 6)
                    if (progAll._instance.uv_item_85 == 1) 
                    {
				    progAll._instance.uv_item_85 = 2;
					progAll._instance.cursorTimer = 12;
					progAll._instance.gafGo(71, "part_4", true, false, true);
					progAll._instance.sfxGo(111, 1, false, 0);
				    }
			}
			
			 // portal
			
	    	if (nb == 73) { }
			
			 // portal dial
			
            if (nb == 74) { if (progAll._instance.uv_item_14 <= 2) { this.dialGo(282); } 
				if (progAll._instance.uv_item_14 == 3) { this.dialGo(41); } }

			 // tent actions
			
            if (nb == 75) 
            { if (progAll._instance.uv_item_24 == 1) { this.dialGo(233); } }
			
			 // find items
					 
            if (nb == 76) 
            { if (progAll._instance.uv_item_89 == 1) { this.dialGo(202); } }
			
			////  regular dialogue numbers  
			
            if (nb >= 1000) 
            if (nb <= 2000) { progAll._instance.dialGo(nb - 1000); }
			
        }
    }
	
    /// <summary>
    /// Every this.dialGo call in customAct and itemGo repeats this check; canClick does not change
    /// within one handler call, so it passes there.
    /// </summary>
    public void dialGo(int nb) 
    {
        if (canClick)
            progAll._instance.dialGo(nb);
    }
	
	
    /// <summary>
    /// Writes state into the uv_item field chosen by itemNb, with side effects for some items, then
    /// gives pickup feedback when state is 2. itemNb values with no branch change nothing but still
    /// reach checkItemState.
    /// </summary>
    public void itemGo(int state) 
    {
        if (canClick)
        {
            if (itemNb == 2) // portal
            {
				// During story 1 up to stage 3 the portal is refused: dialogue 281 plays and state
				// becomes 0, so uv_item_2 is untouched and the pickup block is skipped.
				if (progAll._instance.uv_story == 1 && progAll._instance.uv_storyStade <= 3)
				{ // no portal before intro completion
                    progAll._instance.dialGo(281);
					state = 0;
				} else {
					progAll._instance.uv_item_2 = state; // gate in
				}
            }
            if (itemNb == 3) { progAll._instance.uv_item_3 = state; }
            if (itemNb == 5) { progAll._instance.uv_item_5 = state; progAll._instance.sfxGo(31, 1, false, 0); }
            if (itemNb == 6) { progAll._instance.uv_item_6 = state; progAll._instance.cutscene = 4; }
            if (itemNb == 7) { progAll._instance.uv_item_7 = state; progAll._instance.uv_weapon_1 = 2; progAll._instance.cutscene = 3; }
            if (itemNb == 13) { progAll._instance.uv_item_13 = state; }
            if (itemNb == 14) { progAll._instance.uv_item_14 = state; }
            if (itemNb == 15) { progAll._instance.uv_item_15 = state; }
            if (itemNb == 17) { progAll._instance.uv_item_17 = state; } // toy monkey
            if (itemNb == 18) { progAll._instance.uv_item_18 = state; progAll._instance.sfxGo(55, 1, false, 0); }
            if (itemNb == 19) { progAll._instance.uv_item_19 = state; }
            if (itemNb == 20) { progAll._instance.uv_item_20 = state; }
            if (itemNb == 25) { progAll._instance.uv_item_25 = state;
				if (state == 2) { this.dialGo(61); } // glue
			}
            if (itemNb == 31) { progAll._instance.uv_item_31 = state; } // crystal
            if (itemNb == 46) { progAll._instance.uv_item_46 = state; } // flower
            if (itemNb == 47) { progAll._instance.uv_item_47 = state; this.dialGo(139); progAll._instance.checkCustomState(); }
            if (itemNb == 49) { progAll._instance.uv_item_49 = state; progAll._instance.checkCustomState(); }
            if (itemNb == 60) { progAll._instance.uv_item_60 = state; } // screwdriver
            if (itemNb == 70) { progAll._instance.uv_item_70 = state; this.dialGo(255); } // screw
            if (itemNb == 72) { progAll._instance.uv_item_72 = state; } // money+cost
			
            if (itemNb == 76) 
            {
                // Besides uv_item_76, this resets the piano state uv_item_73 to 1 and plays
                // part_8, matching the state code 55 starts from.
                progAll._instance.uv_item_73 = 1;
                progAll._instance.uv_item_76 = state; // toy piano
                progAll._instance.gafGo(54, "part_8", true, false, true);
            }
			
            if (itemNb == 78) { progAll._instance.uv_item_78 = state; } // need money
            if (itemNb == 80) { progAll._instance.uv_item_80 = state; } // cost sign
            if (itemNb == 88) { progAll._instance.uv_item_88 = state; progAll._instance.checkCustomState(); } // plot syringe
			
            if (state == 2) 
            { // get item
				
                // aa 1 means no feedback. Listed items with 2 get sound 5, transition 3 and a
                // slot, and item 49 gets 3, which skips the slot. Items 5, 7, 18, 20, 60 and 70
                // are written above but get no pickup feedback.
                aa = 1;
				
		if (itemNb == 2) { aa = 2; } // portal gateI
		if (itemNb == 3) { aa = 2; } // robot arml
		if (itemNb == 6) { aa = 2; } // crystal blue
		if (itemNb == 13) { aa = 2; } // computer disk
		if (itemNb == 14) { aa = 2; } // tourism
		if (itemNb == 15) { aa = 2; } // fuel level gauge base
		if (itemNb == 17) { aa = 2; } // toy monkey
		if (itemNb == 19) { aa = 2; } // maker upgrade
		if (itemNb == 25) { aa = 2; } // glue
		if (itemNb == 31) { aa = 2; } // crystal green
		if (itemNb == 46) { aa = 2; } // flower holder
		if (itemNb == 47) { aa = 2; } // flower 
		if (itemNb == 49) { aa = 3; } // cookie ticket
		if (itemNb == 72) { aa = 2; } // money
		if (itemNb == 76) { aa = 2; } // toy piano
		if (itemNb == 78) { aa = 2; } // need money
		if (itemNb == 80) { aa = 2; } // cost sign
		if (itemNb == 88) { aa = 2; } // syringe
				
                if (aa >= 2) 
                {
                    progAll._instance.sfxGo(5, 1, false, 0);
                    progAll._instance.transitionGo(3);
                    if (aa == 2) 
                    {
                        progAll._instance.placeInSlot(itemNb);
                    }
                } 
            }
            // Runs on every itemGo call that passes canClick, whatever the state or itemNb.
            progAll._instance.checkItemState();   
        }   
    }
}
