/*
 * Drives the cursor's held-item display and the sixteen drop-target animations, and resolves an
 * item drop when the mouse button is up. Each frame, Update first mirrors the shared progAll obOn
 * into its local copy, hiding the listed items and showing the one for the current value. It then
 * reads each target's current "part_N" sequence and switches it to the part picked from the shared
 * cursor timer, hub and dropOn flags and, while an item is held, from the cursor's distance.
 * Finally, when obOn is not 0 and the button is up, it tests the mouse against that item's single
 * target and level, applies the matching state changes, and resets obOn to 0.
 */
using GAF.Core;
using UnityEngine;

public class cursorProg : MonoBehaviour
{

    /// <summary>
    /// Cursor visuals indexed by obOn value, so its length must exceed the largest obOn the shared
    /// state can hold; clearAll alone reaches index 88.
    /// </summary>
    public GameObject[] items;
    /// <summary>
    /// Sixteen drop targets, indices 0–15, each carrying a GAF clip whose sequence names follow
    /// "part_N"; Update parses N from the name, so any other naming makes int.Parse throw.
    /// </summary>
    public GameObject[] dropTargets;
    /// <summary>
    /// Two alternatives used only while obOn is 15: index 0 when uv_item_22 is 1, otherwise index
    /// 1.
    /// </summary>
    public GameObject[] boxx;

    /// <summary>
    /// Loop index shared by Start and every loop in Update.
    /// </summary>
    int ii;
    /// <summary>
    /// Scratch values reused across Update phases: aa holds a target's current part number in the
    /// first loop and later a drop-result flag, bb the part to switch to (0 meaning leave as is),
    /// and cc 1 for a missed drop or 2 for a matched one.
    /// </summary>
    int aa, bb, cc;
    float aaf, bbf, ccf;
    bool aab;

    /// <summary>
    /// Target index and required level for the item being dropped; a target of -1 means the held
    /// item has no valid target at the moment.
    /// </summary>
    int dropTargetCheck, dropLvl;
    float realX, realY;
    /// <summary>
    /// Screen-pixel radius for a drop, set to 160 before each drop test.
    /// </summary>
    int distCan;
    /// <summary>
    /// Index of the target close enough to the held item, or 0 when none is; because 0 also names
    /// target 0, a match on target 0 leaves every target visible.
    /// </summary>
    int onlyOneDrop;

    /// <summary>
    /// Last obOn copied from progAll; starting at -1 makes the first frame re-sync unless the
    /// shared value is also -1.
    /// </summary>
    int obOn = -1;

    /// <summary>
    /// Puts every target on part_1, playing once, so the first Update parses a sequence set by this
    /// class.
    /// </summary>
    void Start()
    {
        ii = 0;
        while (ii <= 15)
        {
            gafGo(ii, "part_1", true, false);
            ii++;
        }
    }

    
    /// <summary>
    /// Hides only the fixed list of item indices below; an item index not in the list keeps its
    /// state when obOn changes, so a newly added held item needs its index added here.
    /// </summary>
    void clearAll()
    {
        items[0].SetActive(false);

        items[2].SetActive(false);
        items[3].SetActive(false);
        items[6].SetActive(false);

        items[13].SetActive(false);
        items[14].SetActive(false);
        items[15].SetActive(false);

        items[17].SetActive(false);

        items[19].SetActive(false);

        items[25].SetActive(false);

        items[31].SetActive(false);
        items[46].SetActive(false);
        items[47].SetActive(false);

        items[60].SetActive(false);

        items[70].SetActive(false);
        items[72].SetActive(false);

        items[76].SetActive(false);

        items[78].SetActive(false);

        items[80].SetActive(false);

        items[88].SetActive(false);
    }

    void Update()
    {

        // Runs only when the shared obOn changes, so the item display is rebuilt once per switch
        // rather than every frame.
        if(obOn != progAll._instance.obOn)
        {
            obOn = progAll._instance.obOn;
           
            clearAll();

            // A negative obOn leaves every listed item hidden.
            if(obOn >= 0)
            {
               items[obOn].SetActive(true);
            }

            //TV
            if (obOn == 15)
            {
                // The key pen drop further down sets uv_item_22 to 2, so later visits to obOn 15
                // show boxx[1].
                if (progAll._instance.uv_item_22 == 1)
                {
                    boxx[0].SetActive(true);
                    boxx[1].SetActive(false);
                }
                else
                {
                    boxx[0].SetActive(false);
                    boxx[1].SetActive(true);
                }
            }
        }

        // Reset each frame; the first loop records a hovered target into it.
        onlyOneDrop = 0;

        ii = 0;
        while (ii <= 15)
        {
            // Current part number; for example, a sequence named part_3 gives 3.
            aa = int.Parse(dropTargets[ii].GetComponent<GAFBakedMovieClip>().currentSequence.name.Replace("part_", string.Empty));
            bb = 0;
            aab = false;

            // Targets react only while the shared cursor timer has run out and hub is 9;
            // otherwise, and for any target whose dropOn flag is not 2, bb becomes 1 and the
            // target returns to part_1.
            if (progAll._instance.cursorTimer <= 0 && progAll._instance.hub == 9)
            {
                if (progAll._instance.dropOn[ii] == 2)
                {
                    //SCREWDEIVER
                    if (obOn == 0)
                    {
                        // With obOn 0, part 1 or 4 moves to part 2, and part 2 moves to a looping
                        // part 3 once it reaches its end frame; part 3, or a part 2 still playing,
                        // keeps bb at 0 and is left alone.
                        if(aa == 1 || aa == 4)
                        {
                            bb = 2;
                            aab = false;
                        }
                        if(aa == 2 && dropTargets[ii].GetComponent<GAFBakedMovieClip>().currentFrameNumber == dropTargets[ii].GetComponent<GAFBakedMovieClip>().currentSequence.endFrame)
                        {
                            bb = 3;
                            aab = true;
                        }
                    }
                    else
                    {
                        // Distance in local coordinates between this cursor and the target; for
                        // example, offsets of 96 and 128 give exactly 160, still inside the
                        // radius.
                        aaf = transform.localPosition.x - dropTargets[ii].transform.localPosition.x;
                        bbf = transform.localPosition.y - dropTargets[ii].transform.localPosition.y;
                        ccf = Mathf.Sqrt(Mathf.Pow(aaf, 2) + Mathf.Pow(bbf, 2));
                        if (ccf <= 160)
                        {
                            bb = 4;
                            aab = false;
                            // If several targets are within range, the last index in the loop
                            // wins.
                            onlyOneDrop = ii;
                        }
                        else
                        {
                            bb = 2;
                            aab = false;
                        }
                    }
                }
                else
                {
                    bb = 1;
                    aab = false;
                }
            }
            else
            {
                bb = 1;
                aab = false;
            }

            // setSequence is called only on a change, so a target already on part bb is not set
            // again each frame.
            if(bb != 0 && aa != bb)
            {
                // aab is true only for part 3, so that part loops and every other part plays once.
                gafGo(ii, "part_"+bb,true, aab);
            }

            ii++;
        }

        // Shows all targets when none is hovered and otherwise only the hovered one; SetActive is
        // called only when the state differs.
        ii = 0;
        while (ii <= 15)
        {
            if (onlyOneDrop == 0) { aab = true; }
            else
            {
                if (ii == onlyOneDrop) { aab = true; }
                else { aab = false; }
            }
            if(dropTargets[ii].activeSelf != aab)
            {
                dropTargets[ii].SetActive(aab);
            }
            ii++;
        }

        // Runs on every frame with the button up while obOn is not 0, negative values included,
        // and always ends by resetting the shared obOn to 0, so a held item is let go whether or
        // not the drop matched.
        if(obOn != 0 && Input.GetMouseButton(0) == false)
        {
            dropTargetCheck = -1;
            dropLvl = 0;
            distCan = 160;

            //MEMO
            if (obOn == 2)
            {
                // The branch marked MEMO has a target only while uv_item_2 is 2 or less; its own
                // drop sets it to 3, closing that target.
                if(progAll._instance.uv_item_2 <= 2)
                {
                    dropLvl = 1;
                    dropTargetCheck = 0;
                }
            }
            //INTERR
            if (obOn == 3)
            {
                dropLvl = 22;
                dropTargetCheck = 8;
            }
            //NEWSPAPER
            if (obOn == 6)
            {
                dropLvl = 7;
                dropTargetCheck = 1;
            }
            //KITCHENPAPER
            if (obOn == 13)
            {
                dropLvl = 12;
                // Kitchen paper gets target 2 only when uv_item_14 is 3, the value the bleach drop
                // below sets, so bleach has to be dropped first.
                if (progAll._instance.uv_item_14 == 3)
                {
                    dropTargetCheck = 2;
                }
            }
            //BLEACH
            if (obOn == 14)
            {
                dropLvl = 12;
                dropTargetCheck = 2;
            }
            //KEY PEN
            if (obOn == 15)
            {
                dropLvl = 14;
                // The key pen's target stays -1 until uv_item_20 is exactly 5.
                if(progAll._instance.uv_item_20 == 5)
                {
                    dropTargetCheck = 5;
                }
            }
            //BALL
            if (obOn == 17)
            {
                dropLvl = 12;
                dropTargetCheck = 3;
            }
            //LEVER
            if (obOn == 19)
            {
                dropLvl = 14;
                dropTargetCheck = 4;
            }
            //ROLLER
            if (obOn == 25)
            {
                dropLvl = 17;
                dropTargetCheck = 6;
            }
            //CHIP
            if (obOn == 31)
            {
                // This item serves two levels, each with its own target and gate: level 21 with
                // uv_item_34 at 2 uses target 7, and level 29 with uv_item_66 at 1 uses target 10.
                if(progAll._instance.lvl == 21)
                {
                    dropLvl = 21;
                    if(progAll._instance.uv_item_34 == 2)
                    {
                        dropTargetCheck = 7;
                    }
                }
                if (progAll._instance.lvl == 29)
                {
                    dropLvl = 29;
                    if (progAll._instance.uv_item_66 == 1)
                    {
                        dropTargetCheck = 10;
                    }
                }
            }
            //SCREW
            if (obOn == 60)
            {
                dropLvl = 27;
                dropTargetCheck = 9;
            }
            //PICK
            if (obOn == 72)
            {
                dropLvl = 33;
                dropTargetCheck = 13;
            }
            //HAIRDRY
            if (obOn == 76)
            {
                dropLvl = 31;
                dropTargetCheck = 12;
            }
            //SQUIRTER
            if (obOn == 78)
            {
                dropLvl = 30;
                dropTargetCheck = 11;
            }
            //EXTENDER
            if (obOn == 80)
            {
                dropLvl = 36;
                dropTargetCheck = 14;
            }
            //RAMEN
            if (obOn == 88)
            {
                dropLvl = 42;
                dropTargetCheck = 15;
            }

            cc = 1;

            // Both a target and a level match are needed; for example, dropping obOn 17 on any
            // level other than 12 skips the test, and cc stays 1.
            if(dropTargetCheck != -1 && progAll._instance.lvl == dropLvl)
            {
                // The target's world position is projected to screen pixels so it can be compared
                // with Input.mousePosition, so this radius is in pixels, unlike the local-unit
                // radius of the hover loop.
                realX = Camera.main.WorldToScreenPoint(dropTargets[dropTargetCheck].transform.position).x;
                realY = Camera.main.WorldToScreenPoint(dropTargets[dropTargetCheck].transform.position).y;
                aaf = Mathf.Sqrt(Mathf.Pow(Input.mousePosition.x - realX, 2) +
                       Mathf.Pow(Input.mousePosition.y - realY, 2));
                if (aaf <= distCan)
                {
                    // aa is reused as a flag: 2 requests the shared success sound and
                    // checkCustomState below, and branches that set it back to 1 skip that step.
                    aa = 2;
                    // dropOn 1 takes the target out of the hover loop's dropOn-2 handling, which
                    // returns it to part_1.
                    progAll._instance.dropOn[dropTargetCheck] = 1;

                    //MEMO
                    if (obOn == 2)
                    {
                        cc = 2;
                        progAll._instance.uv_storyStade = 5;
                        progAll._instance.uv_item_2 = 3;
                        progAll._instance.transitionGo(3);
                        progAll._instance.sfxGo(11);
                    }
                    //INTERR
                    if (obOn == 3)
                    {
                        cc = 2;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.dialGo(94);
                        progAll._instance.transitionGo(3);
                        progAll._instance.sfxGo(11);
                    }
                    //NEWSPAPER
                    if (obOn == 6)
                    {
                        cc = 2;
                        progAll._instance.uv_storyStade = 11;
                        progAll._instance.uv_item_12 = 2;
                        progAll._instance.gafGo(15, "part_3");
                    }
                    //KITCHEN PAPER
                    if (obOn == 13)
                    {
                        cc = 2;
                        progAll._instance.sfxGo(49);
                        progAll._instance.removeItem(obOn);
                        progAll._instance.uv_item_14 = 4;
                        progAll._instance.transitionGo(3);
                        progAll._instance.dialGo(40);
                    }
                    //BLEACH
                    if (obOn == 14)
                    {
                        cc = 2;
                        progAll._instance.sfxGo(48);
                        progAll._instance.removeItem(obOn);
                        progAll._instance.uv_item_14 = 3;
                        progAll._instance.dialGo(41);
                    }
                    //KEY PEN
                    if (obOn == 15)
                    {
                        cc = 2;
                        progAll._instance.sfxGo(56);
                        progAll._instance.uv_item_20 = 6;
                        progAll._instance.uv_item_22 = 2;
                        progAll._instance.refreshAllItemTimer = 0.1f;
                        // The key pen clears obOn here as well; the reset after the drop test does
                        // the same.
                        progAll._instance.obOn = 0;
                        progAll._instance.dialGo(50);
                        progAll._instance.uv_storyStade = 6;
                        progAll._instance.transitionGo(3);
                    }
                    //BALL
                    if (obOn == 17)
                    {
                        cc = 2;
                        progAll._instance.sfxGo(29);
                        progAll._instance.removeItem(obOn);
                        progAll._instance.placeInSlot(15);
                        progAll._instance.uv_item_15 = 2;
                        progAll._instance.transitionGo(3);
                    }
                    //LEVER
                    if (obOn == 19)
                    {
                        cc = 2;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.uv_item_20 = 4;
                    }
                    //ROLLER
                    if (obOn == 25)
                    {
                        cc = 2;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.uv_item_24 = 2;
                        progAll._instance.transitionGo(3);
                        progAll._instance.dialGo(62);
                    }
                    //CHIP
                    if (obOn == 31)
                    {
                        // cc is set before the level checks; at a level other than 21 or 29 this
                        // branch isn't reached, because dropTargetCheck stays -1.
                        cc = 2;
                        if(progAll._instance.lvl == 21)
                        {
                            progAll._instance.sfxGo(75);
                            progAll._instance.gafGo(29, "part_5");
                            progAll._instance.uv_item_34 = 3;
                            progAll._instance.transitionGo(3);
                            progAll._instance.dialGo(116);
                        }
                        if (progAll._instance.lvl == 29)
                        {
                            progAll._instance.sfxGo(75);
                            // At level 29 the shared success sound and checkCustomState are
                            // skipped.
                            aa = 1;
                            progAll._instance.gafGo(53, "part_2");
                            progAll._instance.uv_item_66 = 2;
                            progAll._instance.transitionGo(3);
                            progAll._instance.anims[51].SetActive(false);
                            progAll._instance.anims[52].SetActive(false);
                        }
                        
                    }
                    //SCREW
                    if (obOn == 60)
                    {
                        aa = 1;
                        cc = 2;
                        progAll._instance.uv_item_60 = 1;
                        // A cursor timer above 0 keeps every target on part_1 in the hover loop
                        // until the timer is 0 or below again; the ramen drop does the same with
                        // 12.
                        progAll._instance.cursorTimer = 3;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.gafGo(42, "part_4", true, false);
                        progAll._instance.gafGo(43, "part_4", true, false);
                    }
                    //PICK
                    if (obOn == 72)
                    {
                        cc = 2;
                        progAll._instance.sfxGo(100);
                        progAll._instance.transitionGo(3);
                        progAll._instance.uv_item_83 = 2;
                    }
                    //HAIRDRY
                    if (obOn == 76)
                    {
                        aa = 1;
                        cc = 2;
                        progAll._instance.sfxGo(97);
                        progAll._instance.transitionGo(3);
                        progAll._instance.uv_item_79 = 2;
                        progAll._instance.checkItemState();
                        progAll._instance.removeItem(obOn);
                    }
                    //SQUIRTER
                    if (obOn == 78)
                    {
                        aa = 1;
                        cc = 2;
                        progAll._instance.transitionGo(3);
                        progAll._instance.uv_item_74 = 2;
                        progAll._instance.gafGo(54, "part_3");
                        progAll._instance.boxx[46].SetActive(true);
                        progAll._instance.uv_item_73 = 4;
                        progAll._instance.sfxGo(92);
                    }
                    //EXTENDER
                    if (obOn == 80)
                    {
                        cc = 2;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.transitionGo(3);
                        progAll._instance.uv_item_80 = 3;
                    }
                    //RAMEN
                    if (obOn == 88)
                    {
                        aa = 1;
                        cc = 2;
                        progAll._instance.removeItem(obOn);
                        progAll._instance.sfxGo(8);
                        progAll._instance.transitionGo(3);
                        progAll._instance.cursorTimer = 12;
                        progAll._instance.gafGo(79, "part_2", true, true);
                        progAll._instance.uv_item_89 = 2;
                    }
                    
                    if(aa == 2)
                    {
                        progAll._instance.sfxGo(8);
                        progAll._instance.checkCustomState();
                    }
                }
            }
            
            // cc is still 1 when no drop matched, which plays the miss sound unless povOn is set.
            if(cc == 1 && progAll._instance.povOn == false)
            {
                progAll._instance.sfxGo(7);
            }
            // The local obOn still holds the old item, so next frame's change check fires, clears
            // the items and shows items[0].
            progAll._instance.obOn = 0;
            clearAll();
        }
    }

    /// <summary>
    /// Switches target nb to the named sequence, autoplaying by default, and sets the wrap mode to
    /// Loop or None; baked picks GAFBakedMovieClip, otherwise GAFMovieClip, and the chosen
    /// component must be on the target.
    /// </summary>
    void gafGo(int nb, string seq, bool playAuto = true, bool loop = false, bool baked = true)
    {
        if (baked)
        {
            dropTargets[nb].GetComponent<GAFBakedMovieClip>().setSequence(seq, playAuto);
            if (!loop) { dropTargets[nb].GetComponent<GAFBakedMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.None); }
            else { dropTargets[nb].GetComponent<GAFBakedMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Loop); }
        }
        else
        {
            dropTargets[nb].GetComponent<GAFMovieClip>().setSequence(seq, playAuto);
            if (!loop) { dropTargets[nb].GetComponent<GAFMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.None); }
            else { dropTargets[nb].GetComponent<GAFMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Loop); }
        }
    }
}
