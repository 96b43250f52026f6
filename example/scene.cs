using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GAF.Core;

/// <summary>
/// Builds the game's scene in code, as the editor would: blank placeholder objects carrying the
/// scripts, every public field and array the scripts index filled as an inspector would. The
/// program and the tests run this same scene.
/// </summary>
public class scene
{
	// Every object by its name, active or not.
	public readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	// Items that buttons.itemGo handles; each has a hotspot item_N with its takeItem.
	public static readonly int[] itemNbs = { 2, 3, 5, 6, 7, 13, 14, 15, 17, 18, 19, 20, 25, 31, 46, 47, 49, 60, 70, 72, 76, 78, 80, 88 };
	// The level of each of cursorProg's 16 drop targets, by target number.
	public static readonly int[] dropLvls = { 1, 7, 12, 12, 14, 14, 17, 21, 22, 27, 29, 30, 31, 33, 36, 42 };

	public scene()
	{
		engine.clear();
		make("camera", null, 0, 0).AddComponent<Camera>();

		progAll pa = make("progAll").AddComponent<progAll>();
		pa.hubs = new GameObject[18];
		foreach (int nb in new[] { 3, 9, 10, 15, 16, 17 }) { pa.hubs[nb] = make("hub_" + nb); }
		GameObject game = pa.hubs[9];
		pa.lvls = many("lvl_", 51, game);
		pa.anims = many("anim_", 80, game);
		foreach (GameObject go in pa.anims) { go.AddComponent<GAFBakedMovieClip>(); }
		pa.boxx = many("box_", 83, game);
		foreach (int nb in new[] { 46, 69, 70, 81, 82 }) { pa.boxx[nb].SetActive(false); }
		pa.boxx[81].AddComponent<ParticleSystem>();
		pa.boxx[82].AddComponent<ParticleSystem>();
		pa.interrBoxx = many("interr_", 63, null);
		foreach (GameObject go in pa.interrBoxx) { go.SetActive(false); }
		pa.interrBoxx[62].SetActive(true); // the carousel's hint, until the first swipe
		pa.slots = new GameObject[6];
		for (int ii = 0; ii < pa.slots.Length; ii++) { pa.slots[ii] = make("slot_" + ii, game, -450 + 150 * ii, -300); pa.slots[ii].SetActive(false); }
		pa.dialBox = text("dialogue", null);
		pa.dialBox.SetActive(false);
		pa.infoBox = text("info", null);
		pa.infoBox.SetActive(false);
		pa.cutscenes = new GameObject[6];
		for (int ii = 1; ii < pa.cutscenes.Length; ii++) { pa.cutscenes[ii] = make("cutscene_" + ii); pa.cutscenes[ii].AddComponent<GAFBakedMovieClip>(); pa.cutscenes[ii].SetActive(false); }
		pa.sfx = new AudioSource[139];
		for (int ii = 0; ii < pa.sfx.Length; ii++) { pa.sfx[ii] = make("" + ii).AddComponent<AudioSource>(); }
		pa.muz = new AudioSource[12];
		for (int ii = 1; ii < pa.muz.Length; ii++) { pa.muz[ii] = make("music " + ii).AddComponent<AudioSource>(); }

		// Hotspots register their moving clips before movingMcs reads them, in the same frame.
		hotspot("hotspot", 0);
		foreach (int nb in itemNbs) { hotspot("item_" + nb, nb).AddComponent<takeItem>().itemNb = nb; }
		buttons hold = hotspot("moving_hold", 0, -300, 100).GetComponent<buttons>();
		hold.moving = true;
		hold.holdAct = 1; // holdComplete(1) goes to level 9
		buttons hidden = hotspot("moving_hidden", 0, 500, 250).GetComponent<buttons>();
		hidden.moving = true;
		hidden.holdID = 1; // chapter 1's first hidden object
		movingMcs moving = make("moving_clips", game).AddComponent<movingMcs>();
		moving.gaf = many("moving_clip_", 10, moving.gameObject);
		foreach (GameObject go in moving.gaf) { go.AddComponent<GAFBakedMovieClip>(); }

		cursorProg cp = make("cursor").AddComponent<cursorProg>();
		pa.cursor = cp.gameObject;
		cp.items = many("carried_", 89, pa.cursor);
		foreach (GameObject go in cp.items) { go.SetActive(false); }
		cp.boxx = many("tv_", 2, pa.cursor);
		cp.dropTargets = new GameObject[16];
		for (int ii = 0; ii < cp.dropTargets.Length; ii++)
		{
			cp.dropTargets[ii] = make("drop_" + ii, pa.lvls[dropLvls[ii]], 300, 100);
			cp.dropTargets[ii].AddComponent<GAFBakedMovieClip>();
		}

		pa.transitionFx = new GameObject[4];
		for (int ii = 1; ii < pa.transitionFx.Length; ii++)
		{
			transitions tt = make("transition_" + ii).AddComponent<transitions>();
			tt.type = ii;
			tt.img = make("transition_" + ii + "_img", tt.gameObject);
			tt.img.AddComponent<SpriteRenderer>();
			pa.transitionFx[ii] = tt.gameObject;
			tt.gameObject.SetActive(false);
		}

		// The scene's own table: the lift shows while uv_item_20 == 3, the cookie ticket while
		// it is untaken.
		pa.customObj = new[] { make("lift_up", game), named["item_49"] };
		pa.customItem = new[] { 20, 49 };
		pa.customValue = new[] { 3, 1 };

		// Hub 3, the chapter menu.
		drag carousel = make("carousel", pa.hubs[3]).AddComponent<drag>();
		// 7 chapters, 240 apart: nextChap(nb)'s nudge then lands nb chapters on.
		carousel.slotSizeX = 240;
		carousel.minX = -6 * carousel.slotSizeX;
		carousel.maxX = 0;
		carousel.boxx = many("chapter_", 7, carousel.gameObject);
		foreach (GameObject go in carousel.boxx) { go.AddComponent<SpriteRenderer>(); }
		carousel.txxBoxx = new GameObject[13];
		carousel.txxBoxx[0] = make("chapter_info", pa.hubs[3]);
		string[] txx = { "", "chapter_number", "chapter_name", "time_label", "accuracy_label", "hidden_label", "time", "accuracy", "hidden", "locked", "lock_icon", "play", "play_label" };
		for (int ii = 1; ii < txx.Length; ii++) { carousel.txxBoxx[ii] = text(txx[ii], ii == 12 ? carousel.txxBoxx[11] : carousel.txxBoxx[0]); }
		text("table", pa.hubs[3]).AddComponent<changeTxt>();
		make("link", pa.hubs[3]).AddComponent<openUrl>().urlString = "https://example.org/";
		// Hub 15, the chapter end: the coffee cans' flight brings the menu back.
		fx(2, pa.hubs[15]);

		// Hub 16, the chapter title; hub 17, the clock.
		chapter title = make("title", pa.hubs[16]).AddComponent<chapter>();
		title.box = make("title_box", title.gameObject);
		clock ck = make("clock", pa.hubs[17]).AddComponent<clock>();
		ck.txx_1 = text("clock_hours", ck.gameObject);
		ck.txx_2 = text("clock_minutes", ck.gameObject);
		ck.animPanel_1 = make("clock_panel_1", ck.gameObject);
		ck.animPanel_1.AddComponent<GAFBakedMovieClip>();
		ck.animPanel_2 = make("clock_panel_2", ck.gameObject);
		ck.animPanel_2.AddComponent<GAFBakedMovieClip>();

		// Hub 9, the game.
		storyline story = make("story", game).AddComponent<storyline>();
		story.obTxx = text("objective", game);
		for (int ii = 1; ii <= 11; ii++) { if (ii != 2) { fx(ii, game); } }
		named["fx_11"].transform.localPosition = new Vector3(400, -100, 0);
		computerPuzzle comp = make("computer", pa.lvls[18]).AddComponent<computerPuzzle>();
		comp.bar_1 = make("bar_1", comp.gameObject);
		comp.bar_2 = make("bar_2", comp.gameObject);
		comp.boxx = many("computer_box_", 3, comp.gameObject);
		shootinRangePanels range = make("range", pa.lvls[50]).AddComponent<shootinRangePanels>();
		range.lvl = 50;
		range.gameObject.AddComponent<customFx>(); // what a hit panel reports to
		range.boxx = many("panel_", 6, range.gameObject);
		for (int ii = 0; ii < range.boxx.Length; ii++)
		{
			range.boxx[ii].transform.localPosition = new Vector3(ii * 100, 0, 0);
			range.boxx[ii].AddComponent<GAFMovieClip>().partLength = 15; // retract ends on frame 45
		}

		make("keeper").AddComponent<dontDestroy>();
		make("swf").AddComponent<swfControl>().swf_resultLines = make("swf_result_lines");
		make("tutorials").AddComponent<tutorials>().boxx = many("tutorial_", 3, null);
		chapterLock lk = make("chapter_lock").AddComponent<chapterLock>();
		lk.nb = 1;
		lk.boxx = many("chapter_lock_", 2, lk.gameObject);
	}

	GameObject make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.SetParent(parent.transform); }
		go.transform.localPosition = new Vector3(x, y, 0);
		named[name] = go;
		return go;
	}

	GameObject[] many(string prefix, int count, GameObject parent)
	{
		GameObject[] all = new GameObject[count];
		for (int ii = 0; ii < count; ii++) { all[ii] = make(prefix + ii, parent); }
		return all;
	}

	GameObject text(string name, GameObject parent)
	{
		GameObject go = make(name, parent);
		go.AddComponent<Text>();
		return go;
	}

	GameObject hotspot(string name, int itemNb, float x = 0, float y = 0)
	{
		GameObject go = make(name, named["hub_9"], x, y);
		go.AddComponent<Image>();
		buttons bt = go.AddComponent<buttons>();
		bt.itemNb = itemNb;
		bt.visible = true;
		return go;
	}

	void fx(int nb, GameObject parent)
	{
		customFx cf = make("fx_" + nb, parent).AddComponent<customFx>();
		cf.fx = nb;
		cf.box = make("fx_" + nb + "_box", cf.gameObject);
		cf.reset();
	}
}
