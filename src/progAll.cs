using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using GAF.Core;

/// <summary>
/// The game manager every script reaches through _instance: the scene's references, the game's
/// state and the shared actions (screens, levels, dialogues, sounds, clips, inventory).
/// </summary>
public class progAll : MonoBehaviour
{
	public static progAll _instance = null;

	// Scene references, filled by the scene.
	public GameObject[] hubs; // 3 chapter menu, 9 game, 10 customAct 71, 15 chapter end, 16 title, 17 clock
	public GameObject[] lvls;
	public GameObject[] anims;
	public GameObject[] boxx;
	public GameObject[] interrBoxx;
	public GameObject cursor;
	public GameObject[] slots;
	public GameObject dialBox;
	public GameObject infoBox;
	public GameObject[] transitionFx; // by transitions type: 1 white, 2 fader, 3 sanitize
	public GameObject[] cutscenes;
	public AudioSource[] sfx;
	public AudioSource[] muz;
	// customObj[i] shows exactly while uv_item_(customItem[i]) == customValue[i].
	public GameObject[] customObj;
	public int[] customItem;
	public int[] customValue;

	// State.
	public int hub, lvl, lvlChapter, act = 1, pausedd = 1, pressed = 1;
	public int dialOn, obOn, cutscene, music, keyChest, allenLeaveOffice;
	public bool povOn, povOnPerso;
	public float cursorTimer, menaceCooling, refreshAllItemTimer, shake;
	public float cntSx, cntSy, resScaleCam = 1;
	public int resetChapterSlot, resetChapterStats, rebootCompPositions;
	public int explosionSndGo = 2; // the wall blast in story 7 is armed and runs once
	public int[] dropOn = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
	public int[] slotItem; // item held by each slot, 0 for none

	public int movingMcNb;
	public int[] movingMcOn = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }; // 1 free, as clearMoving leaves it
	public float[] movingMcX = new float[10];
	public float[] movingMcY = new float[10];
	public float[] movingMcAct = new float[10];
	public int[] movingMcID = new int[10];
	// Hidden objects by number, 10 a chapter from 1: 1 still hidden, 2 found.
	public float[] movingMcFound = new float[71];

	public int shootingRangeStade, shootingRangeSpawned;
	public float shootingRangeTimer;
	public float[] shootPanelsTimer = new float[12];

	// Saved values: 1 is "untouched".
	public int uv_story = 1, uv_storyStade = 1, uv_hideout = 1, uv_newHideout = 1, uv_weapon_1 = 1;
	public int uv_chapterUnlock_1 = 2, uv_chapterUnlock_2 = 1, uv_chapterUnlock_3 = 1, uv_chapterUnlock_4 = 1,
		uv_chapterUnlock_5 = 1, uv_chapterUnlock_6 = 1, uv_chapterUnlock_7 = 1;
	public float uv_chapTimer_1, uv_chapTimer_2, uv_chapTimer_3, uv_chapTimer_4, uv_chapTimer_5, uv_chapTimer_6, uv_chapTimer_7;
	public float uv_chapAccuracy_1, uv_chapAccuracy_2, uv_chapAccuracy_3, uv_chapAccuracy_4, uv_chapAccuracy_5,
		uv_chapAccuracy_6, uv_chapAccuracy_7;
	public int uv_item_2 = 1, uv_item_3 = 1, uv_item_5 = 1, uv_item_6 = 1, uv_item_7 = 1, uv_item_10 = 1, uv_item_12 = 1,
		uv_item_13 = 1, uv_item_14 = 1, uv_item_15 = 1, uv_item_17 = 1, uv_item_18 = 1, uv_item_19 = 1, uv_item_20 = 1,
		uv_item_22 = 1, uv_item_24 = 1, uv_item_25 = 1, uv_item_26 = 1, uv_item_27 = 1, uv_item_28 = 1, uv_item_29 = 1,
		uv_item_30 = 1, uv_item_31 = 1, uv_item_34 = 1, uv_item_45 = 1, uv_item_46 = 1, uv_item_47 = 1, uv_item_48 = 1,
		uv_item_49 = 1, uv_item_60 = 1, uv_item_66 = 1, uv_item_67 = 1, uv_item_69 = 1, uv_item_70 = 1, uv_item_72 = 1,
		uv_item_73 = 1, uv_item_74 = 1, uv_item_76 = 1, uv_item_77 = 1, uv_item_78 = 1, uv_item_79 = 1, uv_item_80 = 1,
		uv_item_83 = 1, uv_item_84 = 1, uv_item_85 = 1, uv_item_88 = 1, uv_item_89 = 1;

	// First level of each chapter.
	static readonly int[] chapterLvl = { 0, 1, 3, 10, 17, 22, 29, 38 };

	float chapTime; // play time of the chapter under way
	int muzOn; // the track that plays
	int cutsceneOn; // the cutscene shown
	bool rangeSeen; // shootingRangeStade 1 has been seen for a whole frame
	Vector3 camPos;
	int ii;
	float aaf, bbf;

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		slotItem = new int[slots.Length];
		camPos = Camera.main.transform.localPosition;
		switchHub(3);
		// The scene follows the item states from the first frame.
		checkCustomState();
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) { pressed = 2; }
		if (Input.GetMouseButtonUp(0)) { pressed = 1; }

		aaf = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		bbf = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
		cursor.transform.position = new Vector3(aaf, bbf, 0);

		if (cursorTimer > 0) { cursorTimer -= Time.deltaTime; if (cursorTimer < 0) { cursorTimer = 0; } }
		if (menaceCooling > 0) { menaceCooling -= Time.deltaTime; if (menaceCooling < 0) { menaceCooling = 0; } }
		if (refreshAllItemTimer > 0)
		{
			refreshAllItemTimer -= Time.deltaTime;
			if (refreshAllItemTimer <= 0) { refreshAllItemTimer = 0; checkItemState(); }
		}

		if (shake > 0)
		{
			Camera.main.transform.localPosition = camPos + new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), 0);
			shake -= Time.deltaTime;
			if (shake <= 0) { shake = 0; Camera.main.transform.localPosition = camPos; }
		}

		if (music != muzOn) { changeMuz(music); }

		if (Input.GetMouseButtonDown(0))
		{
			// A press first closes what is open; only a free press in the game picks up an item.
			if (dialOn != 0) { dialOn = 0; dialBox.SetActive(false); }
			else if (infoBox.activeSelf) { infoBox.SetActive(false); }
			else if (hub == 9 && cursorTimer <= 0 && obOn == 0)
			{
				for (ii = 0; ii < slots.Length; ii++)
				{
					aaf = cursor.transform.position.x - slots[ii].transform.position.x;
					bbf = cursor.transform.position.y - slots[ii].transform.position.y;
					if (slotItem[ii] != 0 && Mathf.Sqrt(Mathf.Pow(aaf, 2) + Mathf.Pow(bbf, 2)) <= 60) { obOn = slotItem[ii]; }
				}
			}
		}

		if (cutscene != 0 && cutscene != cutsceneOn)
		{
			cutsceneOn = cutscene;
			cutscenes[cutscene].SetActive(true);
			GAFBakedMovieClip clip = cutscenes[cutscene].GetComponent<GAFBakedMovieClip>();
			clip.setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Once);
			clip.gotoAndPlay(clip.currentSequence.startFrame);
		}
		if (cutsceneOn != 0)
		{
			// Hotspots stay blocked while the cutscene plays.
			if (cursorTimer < 0.1f) { cursorTimer = 0.1f; }
			GAFBakedMovieClip clip = cutscenes[cutsceneOn].GetComponent<GAFBakedMovieClip>();
			if (clip.currentFrameNumber == clip.currentSequence.endFrame)
			{
				cutscenes[cutsceneOn].SetActive(false);
				cutsceneOn = 0;
				cutscene = 0;
			}
		}

		if (hub == 9) { chapTime += Time.deltaTime; }

		// Stade 1 lasts one whole frame, so every range panel resets before the range runs.
		if (shootingRangeStade == 1)
		{
			if (rangeSeen) { shootingRangeStade = 2; }
			rangeSeen = !rangeSeen;
		}
		if (shootingRangeStade == 2)
		{
			shootingRangeTimer += Time.deltaTime;
			// The panels' stay and delay tables stop at 40 s: the run ends there.
			if (shootingRangeTimer >= 40) { shootingRangeStade = 3; }
		}
	}

	public void switchHub(int nb)
	{
		hub = nb;
		for (ii = 0; ii < hubs.Length; ii++) { if (hubs[ii] != null) { hubs[ii].SetActive(ii == nb); } }
		if (nb == 3)
		{
			resetChapterSlot = 2;
			resetChapterStats = 2;
		}
		if (nb == 15)
		{
			// The chapter's best time is kept; the next chapter opens.
			FieldInfo ff = typeof(progAll).GetField("uv_chapTimer_" + uv_story);
			if ((float)ff.GetValue(this) == 0 || chapTime < (float)ff.GetValue(this)) { ff.SetValue(this, chapTime); }
			if (uv_story < 7) { typeof(progAll).GetField("uv_chapterUnlock_" + (uv_story + 1)).SetValue(this, 2); }
		}
	}

	public void switchLvl(int nb)
	{
		lvl = nb;
		for (ii = 0; ii < lvls.Length; ii++) { if (lvls[ii] != null) { lvls[ii].SetActive(ii == nb); } }
		// A range level's panels reset, then run.
		shootingRangeStade = 1;
		rangeSeen = false;
		shootingRangeTimer = 0;
		shootingRangeSpawned = 0;
	}

	public void chapterGo(int nb)
	{
		uv_story = nb;
		uv_storyStade = 1;
		lvlChapter = chapterLvl[nb];
		chapTime = 0;
		rebootCompPositions = 2;
		for (ii = (nb - 1) * 10 + 1; ii <= nb * 10; ii++) { if (movingMcFound[ii] != 2) { movingMcFound[ii] = 1; } }
		switchHub(16);
	}

	// Hidden objects found in the chapter's block of 10, as "found/10".
	public string hiddenCompletion(int chapter, int mode)
	{
		int aa = 0;
		for (ii = (chapter - 1) * 10 + 1; ii <= chapter * 10; ii++) { if (movingMcFound[ii] == 2) { aa++; } }
		return aa + "/10";
	}

	// Seconds as "MM:SS".
	public string timerSeqGo(float seconds, int mode)
	{
		return ((int)(seconds / 60)).ToString("00") + ":" + ((int)(seconds % 60)).ToString("00");
	}

	public void dialGo(int nb)
	{
		dialOn = nb;
		dialBox.SetActive(true);
		dialBox.GetComponent<Text>().text = tx(nb, 2, 2);
	}

	public void infoGo(int nb)
	{
		infoBox.SetActive(true);
		infoBox.GetComponent<Text>().text = tx(nb, 2, 4);
	}

	// The cell of the text table's line whose first column is row; "" where there is none.
	public string tx(int row, int col, int sheet)
	{
		foreach (string[] line in CSVReader.sheet(sheet))
		{
			if (line.Length >= col && line[0] == row.ToString()) { return line[col - 1]; }
		}
		return string.Empty;
	}

	public void sfxGo(int nb, float volume = 1, bool loop = false, float delay = 0)
	{
		sfx[nb].volume = volume;
		sfx[nb].loop = loop;
		if (delay > 0) { sfx[nb].PlayDelayed(delay); }
		else { sfx[nb].Play(); }
	}

	// Track 0 is silence.
	public void changeMuz(int nb)
	{
		if (muzOn != 0) { muz[muzOn].Stop(); }
		if (nb != 0)
		{
			muz[nb].loop = true;
			muz[nb].Play();
		}
		muzOn = nb;
		music = nb;
	}

	public void gafGo(int nb, string seq, bool playAuto = true, bool loop = false, bool baked = true)
	{
		if (baked)
		{
			anims[nb].GetComponent<GAFBakedMovieClip>().setSequence(seq, playAuto);
			anims[nb].GetComponent<GAFBakedMovieClip>().setAnimationWrapMode(loop ? GAFInternal.Core.GAFWrapMode.Loop : GAFInternal.Core.GAFWrapMode.Once);
		}
		else
		{
			anims[nb].GetComponent<GAFMovieClip>().setSequence(seq, playAuto);
			anims[nb].GetComponent<GAFMovieClip>().setAnimationWrapMode(loop ? GAFInternal.Core.GAFWrapMode.Loop : GAFInternal.Core.GAFWrapMode.Once);
		}
	}

	public uint getGafFrame(int nb)
	{
		return anims[nb].GetComponent<GAFBakedMovieClip>().currentFrameNumber;
	}

	public void gafGoFrame(int nb, uint frame)
	{
		anims[nb].GetComponent<GAFBakedMovieClip>().gotoAndPlay(frame);
	}

	public void transitionGo(int nb)
	{
		transitionFx[nb].SetActive(true);
	}

	public void placeInSlot(int nb)
	{
		if (System.Array.IndexOf(slotItem, nb) < 0)
		{
			ii = System.Array.IndexOf(slotItem, 0);
			if (ii >= 0) { slotItem[ii] = nb; slots[ii].SetActive(true); }
		}
		// The item's world object is taken only once a slot holds it; with every slot full it stays.
		if (System.Array.IndexOf(slotItem, nb) < 0) { return; }
		foreach (takeItem tt in FindObjectsOfType<takeItem>()) { if (tt.itemNb == nb) { tt.deleteMe(); } }
	}

	public void removeItem(int nb)
	{
		ii = System.Array.IndexOf(slotItem, nb);
		if (ii >= 0) { slotItem[ii] = 0; slots[ii].SetActive(false); }
	}

	// A slot keeps its item while the item's state is 2 (taken); a slot shows only with an item.
	public void checkItemState()
	{
		for (ii = 0; ii < slots.Length; ii++)
		{
			if (slotItem[ii] != 0 && uvItem(slotItem[ii]) != 2) { slotItem[ii] = 0; }
			slots[ii].SetActive(slotItem[ii] != 0);
		}
	}

	public void checkCustomState()
	{
		for (int jj = 0; jj < customObj.Length; jj++) { customObj[jj].SetActive(uvItem(customItem[jj]) == customValue[jj]); }
		checkItemState();
	}

	// Hotspots register their moving clips again each frame.
	public void clearMoving()
	{
		for (ii = 0; ii < movingMcOn.Length; ii++) { movingMcOn[ii] = 1; }
		movingMcNb = 0;
	}

	public void buttonAct(int nb)
	{
		buttons._instance.customAct(nb);
	}

	public void holdComplete(float nb)
	{
		buttons._instance.holdComplete(nb);
	}

	int uvItem(int nb)
	{
		return (int)typeof(progAll).GetField("uv_item_" + nb).GetValue(this);
	}
}
