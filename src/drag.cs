/*
 * Turns horizontal mouse drags into a snapping carousel of chapter slots and refreshes a chapter
 * panel whenever the centred slot changes. Update tracks the press state, derives speedX from
 * mouse movement, lets it coast, then eases posiX onto the nearest multiple of slotSizeX and
 * clamps it to the bounds. The slot index -slotX picks both the undimmed box and the chapter
 * number, and the panel text comes from progAll's unlock, timer and accuracy values. progAll can
 * force a jump to maxX or a panel refresh through its resetChapterSlot and resetChapterStats
 * flags, which are set to 1 here once handled.
 */
using GAF.Core;
using UnityEngine;
using UnityEngine.UI;

public class drag : MonoBehaviour
{
    
    float timerDrag = 3;

    /// <summary>
    /// Per-frame mouse movement in screen pixels while dragging, decaying after release.
    /// </summary>
    public float speedX;
    public float speedY;
    public float lastMouseX;
    public float lastMouseY;

    public bool dragOnX = true;
    public bool dragOnY = true;
    public float minX = -1000;
    public float maxX = 1000;
    public float minY = -1000;
    public float maxY = 1000;

    /// <summary>
    /// Width of one slot; slot positions are multiples of it, with slot 0 at 0 and later chapters
    /// at negative positions.
    /// </summary>
    public float slotSizeX = 500;
    public float slotSizeY = 500;
    float slotX = 1;
    float slotY = 1;

    [Range(0.01f, 1f)]
    public float smoothness = 0.2f;
    /// <summary>
    /// lockTimer holds off snapping; it is refilled to lockTimerSt (0.1 s) while the button is held
    /// or speed exceeds 5 per frame.
    /// </summary>
    float lockTimer, lockTimerSt = 0.1f;
    float pressedTimer;

    float sx;
    float sy;
    float posiX;
    float posiY;
    /// <summary>
    /// 2 while the button is held and 1 after release; it starts at 0.
    /// </summary>
    float pressed;

    /// <summary>
    /// Stays 1 until the first slot refresh, so that refresh leaves interrBoxx[62] untouched.
    /// </summary>
    int dragAppeared = 1;

    /// <summary>
    /// Current alpha per box; boxx must have at most 7 entries.
    /// </summary>
    float[] boxxOpacity = new float[] { 125, 125, 125, 125, 125, 125, 125 };
    public GameObject[] boxx;
    public GameObject[] txxBoxx;

    /// <summary>
    /// -99 matches no real slot, which forces a panel refresh on the first frame.
    /// </summary>
    float slotMemX = -99;

    int ii;
    float aa, bb, cc, dd;

    int chapter;

    void Start()
    {
        sx = transform.localPosition.x;
        sy = transform.localPosition.y;
        // Clears the shared cursor timer when the carousel starts.
        progAll._instance.cursorTimer = 0;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressed = 2;
        }
        if (Input.GetMouseButtonUp(0))
        {
            pressed = 1;
        }
        if (pressed == 2)
        {
            pressedTimer += 1 * Time.deltaTime;
            // Speed is taken only after 0.1 s of holding, while lastMouseX updates on every held
            // frame; this skips the first frames, where lastMouseX still holds the position where
            // the previous drag ended.
            if (pressedTimer > 0.1f)
            {
                speedX = Input.mousePosition.x - lastMouseX;
            }
            lastMouseX = Input.mousePosition.x;
        }
        else
        {
            // Coasting decay of 0.95 per 1/60 s, raised to the frame's length so any frame rate
            // slows the same.
            speedX *= Mathf.Pow(0.95f, 60 * Time.deltaTime);
            pressedTimer = 0;
        }

        if (progAll._instance.resetChapterSlot == 2)
        {
            progAll._instance.resetChapterSlot = 1;
            posiX = maxX;
        }
        // Nearest slot; for example, posiX -740 with slotSizeX 500 gives -1.48, which rounds to
        // -1, chapter 2.
        slotX = Mathf.Round(posiX / slotSizeX);

        if (Mathf.Abs(speedX) > 5 || Mathf.Abs(speedY) > 5 || pressed == 2)
        {
            lockTimer = lockTimerSt;
        }

        // Once the lock runs out, speed is zeroed and posiX closes 20% of its gap to the slot
        // centre per frame; for example, -600 heading for -500 moves to -580.
        if (lockTimer > 0) { lockTimer -= 1 * Time.deltaTime; }
        else
        {
            speedX = 0;
            posiX += ((slotX * slotSizeX) - posiX) * 0.2f;
        }

        posiX += speedX;

        // Clamping also stops the coast, so speed doesn't keep pushing against the limit.
        if (posiX < minX) { posiX = minX; speedX = 0; }
        if (posiX > maxX) { posiX = maxX; speedX = 0; }
        if (posiY < minY) { posiY = minY; speedY = 0; }
        if (posiY > maxY) { posiY = maxY; speedY = 0; }

        transform.localPosition = new Vector2(posiX, posiY);

        ii = 0;
        while(ii < boxx.Length)
        {
            aa = 185;
            // Slot -slotX eases toward alpha 0 and all others toward 185, closing 20% of the gap
            // per frame; starting from 125, values stay within byte range.
            if(slotX * -1 == ii) { aa = 0; }

            boxxOpacity[ii] += ((aa - boxxOpacity[ii]) * 0.2f);
            boxx[ii].GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, (byte)boxxOpacity[ii]);

            ii++;
        }

        if (progAll._instance.resetChapterStats == 2) { progAll._instance.resetChapterStats = 1; slotMemX = -99; }

        // Runs once per slot change, or when slotMemX was forced back to -99.
        if (slotMemX != slotX)
        {
            slotMemX = slotX;
            //first appearance
            if (dragAppeared == 1) { dragAppeared = 2; }
            else { progAll._instance.interrBoxx[62].SetActive(false); }

            progAll._instance.sfxGo(138);

            // Slot 0 is chapter 1, slot -1 is chapter 2, and so on.
            chapter = (int)(slotX * -1) + 1;

            txxBoxx[0].transform.localPosition = new Vector3(0, -50, 0);
            aa = 1;
            // aa 2 marks an unlocked chapter; chapters outside 1–7 keep aa at 1 and show the
            // locked layout.
            if (chapter == 1 && progAll._instance.uv_chapterUnlock_1 == 2) { aa = 2; }
            if (chapter == 2 && progAll._instance.uv_chapterUnlock_2 == 2) { aa = 2; }
            if (chapter == 3 && progAll._instance.uv_chapterUnlock_3 == 2) { aa = 2; }
            if (chapter == 4 && progAll._instance.uv_chapterUnlock_4 == 2) { aa = 2; }
            if (chapter == 5 && progAll._instance.uv_chapterUnlock_5 == 2) { aa = 2; }
            if (chapter == 6 && progAll._instance.uv_chapterUnlock_6 == 2) { aa = 2; }
            if (chapter == 7 && progAll._instance.uv_chapterUnlock_7 == 2) { aa = 2; }

            txxBoxx[1].GetComponent<Text>().text = progAll._instance.tx(2, 2, 1) + " - " + chapter;
            txxBoxx[2].GetComponent<Text>().text = progAll._instance.tx(chapter, 2, 5);

            if (aa == 1)
            {
                txxBoxx[3].SetActive(false); txxBoxx[4].SetActive(false); txxBoxx[5].SetActive(false); txxBoxx[6].SetActive(false);
                txxBoxx[7].SetActive(false); txxBoxx[8].SetActive(false); txxBoxx[9].SetActive(true); txxBoxx[10].SetActive(true);
                txxBoxx[11].SetActive(false);

                txxBoxx[9].GetComponent<Text>().text = progAll._instance.tx(8, 2, 1);
            }
            else
            {
                txxBoxx[3].SetActive(true); txxBoxx[4].SetActive(true); txxBoxx[5].SetActive(true); txxBoxx[6].SetActive(true);
                txxBoxx[7].SetActive(true); txxBoxx[8].SetActive(true); txxBoxx[9].SetActive(false); txxBoxx[10].SetActive(false);
                txxBoxx[11].SetActive(true);

                txxBoxx[12].GetComponent<Text>().text = progAll._instance.tx(9, 2, 1);

                txxBoxx[3].GetComponent<Text>().text = progAll._instance.tx(6, 2, 1);
                txxBoxx[4].GetComponent<Text>().text = progAll._instance.tx(7, 2, 1);
                txxBoxx[5].GetComponent<Text>().text = progAll._instance.tx(5, 2, 1);
                if (chapter == 1) { aa = progAll._instance.uv_chapTimer_1; }
                if (chapter == 2) { aa = progAll._instance.uv_chapTimer_2; }
                if (chapter == 3) { aa = progAll._instance.uv_chapTimer_3; }
                if (chapter == 4) { aa = progAll._instance.uv_chapTimer_4; }
                if (chapter == 5) { aa = progAll._instance.uv_chapTimer_5; }
                if (chapter == 6) { aa = progAll._instance.uv_chapTimer_6; }
                if (chapter == 7) { aa = progAll._instance.uv_chapTimer_7; }

                if (chapter == 1) { bb = progAll._instance.uv_chapAccuracy_1; }
                if (chapter == 2) { bb = progAll._instance.uv_chapAccuracy_2; }
                if (chapter == 3) { bb = progAll._instance.uv_chapAccuracy_3; }
                if (chapter == 4) { bb = progAll._instance.uv_chapAccuracy_4; }
                if (chapter == 5) { bb = progAll._instance.uv_chapAccuracy_5; }
                if (chapter == 6) { bb = progAll._instance.uv_chapAccuracy_6; }
                if (chapter == 7) { bb = progAll._instance.uv_chapAccuracy_7; }

                txxBoxx[6].GetComponent<Text>().text = progAll._instance.timerSeqGo(aa, 1);
                // Odd chapters show accuracy as a percentage; even ones show the bracketed text
                // instead.
                if (chapter == 1 || chapter == 3 || chapter == 5 || chapter == 7)
                {
                    txxBoxx[7].GetComponent<Text>().text = bb + "%";
                }
                else
                {
                    txxBoxx[7].GetComponent<Text>().text = "[" + progAll._instance.tx(60, 2, 1) + "]";
                }

                txxBoxx[8].GetComponent<Text>().text = progAll._instance.hiddenCompletion(chapter, 2);
            }
        }
        else
        {
            // The panel offset eases back to 0 from the -50 set on each slot change, closing 0.2 ×
            // 30 × deltaTime of the gap per frame, about 10% at 60 fps.
            aa = ((0 - txxBoxx[0].transform.localPosition.y) * 0.2f) * 30 * Time.deltaTime;
            txxBoxx[0].transform.localPosition += new Vector3(0, aa, 0);
        }

    }

    /// <summary>
    /// Uses the chapter from the last slot refresh; setting pressed to 1 first ends any drag state.
    /// </summary>
    public void chapterGo()
    {
        pressed = 1;
        progAll._instance.chapterGo(chapter);
    }

    /// <summary>
    /// Pushes the carousel one step against the sign of nb: posiX jumps 105, and a speed of 7 beats
    /// the lock threshold of 5, so it coasts before snapping to whichever slot it reaches.
    /// </summary>
    public void nextChap(int nb)
    {
        speedX = 7 * nb * -1;
        posiX += 105 * nb * -1;
    }

    /// <summary>
    /// Puts the press state back to released.
    /// </summary>
    public void reset()
    {
        pressed = 1;
        timerDrag = 3;
    }
}
