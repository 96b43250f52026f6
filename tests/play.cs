using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One scene at a time: the engine and the game manager are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene the program builds, driven as a player drives it: frames, the mouse, UI clicks.
/// </summary>
public class play
{
	public readonly scene sc = new scene();
	public progAll pa => progAll._instance;

	public play()
	{
		UnityEngine.Random.InitState(7);
		engine.frame(Program.frameTime);
	}

	public void frames(int nb) { for (int ii = 0; ii < nb; ii++) { engine.frame(Program.frameTime); } }

	// Frames until test holds, failing past max.
	public void until(Func<bool> test, int max = 3000)
	{
		for (int ii = 0; ii < max && !test(); ii++) { engine.frame(Program.frameTime); }
		Assert.True(test());
	}

	public void click(string name, string method, object arg = null)
	{
		Assert.StartsWith("clicked", Program.click(sc, name, method, arg?.ToString()));
	}

	public void down() { engine.button(true); engine.frame(Program.frameTime); }
	public void up() { engine.button(false); engine.frame(Program.frameTime); }

	// The mouse over an object, in screen pixels.
	public void mouseOn(string name)
	{
		Vector3 pp = Camera.main.WorldToScreenPoint(sc.named[name].transform.position);
		engine.mouse(pp.x, pp.y);
	}

	// Chapter 1 from the carousel, through its title and clock, into the game with the cursor free.
	public void game()
	{
		click("carousel", "chapterGo");
		until(() => pa.hub == 9 && pa.cursorTimer <= 0);
	}

	// An item taken from its hotspot, then picked up from its slot: the button stays down.
	public void carry(int nb)
	{
		click("item_" + nb, "itemGo", 2);
		mouseOn("slot_" + Array.IndexOf(pa.slotItem, nb));
		down();
		Assert.Equal(nb, pa.obOn);
	}

	public GameObject this[string name] => sc.named[name];
	public string text(string name) => sc.named[name].GetComponent<Text>().text;
	public string sequence(string name) => sc.named[name].GetComponent<GAF.Core.GAFMovieClip>().currentSequence.name;
}
