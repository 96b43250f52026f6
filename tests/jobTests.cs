/*
 * Every test builds a fresh play, whose constructor seeds Random with 7 and runs one frame. It
 * then drives the scene with play's frame, mouse and click helpers and reads progAll's state
 * through pp.pa. Tests that need the game call play.game first, which starts chapter 1 from the
 * carousel and waits for hub 9 with the cursor free. Parallel test runs are off for the assembly,
 * so the static engine and manager serve one test at a time.
 */
using System;
using UnityEngine;
using Xunit;

// One test a job, through the scene the program builds.
public class jobTests
{
	[Fact]
	public void hotspotsSwitchLevelsOpenDialoguesAndSetItems()
	{
		play pp = new play();
		pp.game();
		// chgLvl 3 makes 3 the current level and swaps which lvl_ object is active.
		pp.click("hotspot", "chgLvl", 3);
		Assert.Equal(3, pp.pa.lvl);
		Assert.True(pp["lvl_3"].activeSelf);
		Assert.False(pp["lvl_1"].activeSelf);
		// The argument 1042 opens dialogue 42, as the next assert shows, not dialogue 1042.
		pp.click("hotspot", "customAct", 1042);
		Assert.Equal(42, pp.pa.dialOn);
		Assert.Equal("Someone is coming.", pp.text("dialogue"));
		// The cookie ticket is taken without a slot.
		pp.click("item_49", "itemGo", 2);
		// Item state 2 marks the ticket as taken, and the transition_3 object starts with it.
		Assert.Equal(2, pp.pa.uv_item_49);
		Assert.DoesNotContain(49, pp.pa.slotItem);
		Assert.True(pp["transition_3"].activeSelf);
	}

	[Fact]
	public void carouselSnapsToTheNextChapterAndStartsIt()
	{
		play pp = new play();
		Assert.Equal("Chapter - 1", pp.text("chapter_number"));
		Assert.Equal("Storytelling in London", pp.text("chapter_name"));
		// The drag runs 40 steps of 10 px, from x 900 to 500, one frame per step.
		engine.mouse(900, 360);
		pp.down();
		for (int ii = 1; ii <= 40; ii++) { engine.mouse(900 - 10 * ii, 360); pp.frames(1); }
		// Ten frames with the mouse still, before the release, make this a release at rest, unlike
		// the coasting test in ruleTests.
		pp.frames(10);
		pp.up();
		pp.frames(60);
		// Precision 0 compares the values rounded to whole units. The carousel settles one chapter
		// on, at x -240.
		Assert.Equal(-240, pp["carousel"].transform.localPosition.x, 0);
		Assert.Equal("Chapter - 2", pp.text("chapter_number"));
		Assert.Equal("Headbangers", pp.text("chapter_name"));
		// Chapter 2 shows as locked and hides its play label.
		Assert.True(pp["locked"].activeSelf);
		Assert.False(pp["play_label"].activeInHierarchy);
		// The next-chapter button lands that many chapters on.
		pp.click("carousel", "nextChap", 2);
		pp.frames(120);
		Assert.Equal("Chapter - 4", pp.text("chapter_number"));
		// Starting chapter 4 sets story 4, its first level 17 and hub 16, the title hub.
		pp.click("carousel", "chapterGo");
		Assert.Equal(4, pp.pa.uv_story);
		Assert.Equal(17, pp.pa.lvlChapter);
		Assert.Equal(16, pp.pa.hub);
	}

	[Fact]
	public void chapterTitleShrinksForFiveSecondsThenShowsTheClock()
	{
		play pp = new play();
		pp.click("carousel", "chapterGo");
		// After 290 frames the title is still on hub 16 and already shrinking. Fifteen frames
		// later hub 17, the clock, has taken over.
		pp.frames(290);
		Assert.Equal(16, pp.pa.hub);
		Assert.True(pp["title_box"].transform.localScale.x < 1);
		pp.frames(15);
		Assert.Equal(17, pp.pa.hub);
	}

	[Fact]
	public void clockCountsToTheChapterTimeThenOpensItsFirstLevel()
	{
		play pp = new play();
		pp.click("carousel", "chapterGo");
		pp.until(() => pp.pa.hub == 17);
		pp.until(() => pp.text("clock_hours") == "01" && pp.text("clock_minutes") == "45", 120);
		// Once it reads 01:45, the clock holds on hub 17 for at least 170 more frames before it
		// switches to hub 9 and level 1.
		pp.frames(170);
		Assert.Equal(17, pp.pa.hub);
		pp.until(() => pp.pa.hub == 9, 30);
		Assert.Equal(1, pp.pa.lvl);
		Assert.True(pp["lvl_1"].activeInHierarchy);
	}

	[Fact]
	public void barPuzzleConnectsAndSetsItsItem()
	{
		play pp = new play();
		pp.game();
		pp.click("hotspot", "chgLvl", 18);
		pp.click("computer", "act", 2); // the first press only starts the screen
		// That first press opens dialogue 235 and moves item 27 to state 1.
		Assert.Equal(235, pp.pa.dialOn);
		Assert.Equal(1, pp.pa.uv_item_27);
		// The presses 2, 3, 3, 4 connect the bars. Connecting moves item 27 to 2 and shows
		// computer_box_0.
		foreach (int nb in new[] { 2, 3, 3, 4 }) { pp.click("computer", "act", nb); }
		Assert.True(pp["computer"].GetComponent<computerPuzzle>().connected);
		Assert.Equal(2, pp.pa.uv_item_27);
		Assert.True(pp["computer_box_0"].activeSelf);
	}

	[Fact]
	public void memoTakenCarriedAndDroppedOnItsTargetMovesTheStory()
	{
		play pp = new play();
		pp.game();
		// Story stage 4 is set by hand, and one frame lets the scene follow it.
		pp.pa.uv_storyStade = 4;
		pp.frames(1);
		pp.carry(2);
		pp.mouseOn("drop_0");
		// Two frames of hovering put drop_0 on its part_4 sequence before the release.
		pp.frames(2);
		Assert.Equal("part_4", pp.sequence("drop_0"));
		pp.up();
		// A drop on its target moves the story on by one stage, sets the memo to state 3, clears
		// the carried item and frees its slot.
		Assert.Equal(5, pp.pa.uv_storyStade);
		Assert.Equal(3, pp.pa.uv_item_2);
		Assert.Equal(0, pp.pa.obOn);
		Assert.DoesNotContain(2, pp.pa.slotItem);
		Assert.True(pp.pa.sfx[11].isPlaying);
	}

	[Fact]
	public void sceneEffectsActOnTheGame()
	{
		play pp = new play();
		pp.game();
		// Lights: a burst of flashes with their sound.
		pp.until(() => pp.pa.sfx[2].isPlaying, 600);
		Assert.Equal("part_2", pp.sequence("anim_1"));
		// On hub: shown once the new hideout is open.
		Assert.False(pp["fx_7_box"].activeSelf);
		pp.pa.uv_newHideout = 2;
		pp.frames(1);
		Assert.True(pp["fx_7_box"].activeSelf);
		// Cigarette butt: a press on it is consumed and runs hotspot action 1.
		pp.mouseOn("fx_11");
		pp.down();
		// The press on fx_11 counts as handled, opens dialogue 7 and busies the cursor for 10.
		Assert.Equal(1, pp.pa.pressed);
		Assert.Equal(7, pp.pa.dialOn);
		Assert.Equal(10, pp.pa.cursorTimer, 0);
		// Coffee cans on the chapter end: past the top they drop back and bring the menu back.
		pp.pa.switchHub(15);
		// From hub 15 the game returns to hub 3 within 2100 frames, with the cans back below y
		// 1200.
		pp.until(() => pp.pa.hub == 3, 2100);
		Assert.True(pp["fx_2_box"].transform.localPosition.y < 1200);
	}

	[Fact]
	public void movingHotspotHeldUntilCompleteSwitchesLevel()
	{
		play pp = new play();
		pp.game();
		pp.mouseOn("moving_hold");
		pp.frames(2);
		// The mouse is placed and held two frames before the press. After 20 frames of holding,
		// the level has not yet changed.
		pp.down();
		pp.frames(20);
		Assert.Equal(1, pp.pa.lvl);
		Assert.Equal("part_4", pp.sequence("moving_clip_0"));
		// Within 20 more frames the level becomes 9, and the press is counted once.
		pp.until(() => pp.pa.lvl == 9, 20);
		Assert.Equal(1, pp.pa.pressed);
	}

	[Fact]
	public void shootingRangePanelsPopAndRetract()
	{
		play pp = new play();
		pp.game();
		pp.click("hotspot", "chgLvl", 50);
		pp.until(() => pp.pa.shootingRangeSpawned == 1, 10);
		// The panel is found as the one whose clip is on part_2, the popped sequence.
		string panel = "panel_" + Array.FindIndex(pp["range"].GetComponent<shootinRangePanels>().boxx, go => go.GetComponent<GAF.Core.GAFMovieClip>().currentSequence.name == "part_2");
		Assert.True(pp.pa.sfx[32].isPlaying);
		// A hit moves the panel off its rest: it goes back there and retracts at once.
		float restY = pp[panel].transform.localPosition.y;
		pp[panel].transform.localPosition += new Vector3(0, 30, 0);
		pp.frames(1);
		// One frame after the 30-unit shift, the panel is back at restY and plays part_3 with
		// sound 33.
		Assert.Equal(restY, pp[panel].transform.localPosition.y);
		Assert.Equal("part_3", pp.sequence(panel));
		Assert.True(pp.pa.sfx[33].isPlaying);
		pp.until(() => pp.sequence(panel) == "part_1", 20);
	}

	[Fact]
	public void storyOneRunsFromArrivalToLookingAround()
	{
		play pp = new play();
		pp.game();
		Assert.Equal(1, pp.pa.uv_storyStade);
		pp.until(() => pp.pa.uv_storyStade == 2, 300);
		// The objective text is read one frame after the stage changes.
		pp.frames(1);
		Assert.Equal("[ - ] Visit Bethlehem", pp.text("objective"));
		pp.click("hotspot", "animGo", 1);
		Assert.Equal(3, pp.pa.uv_storyStade);
		Assert.Equal("part_2", pp.sequence("anim_0"));
		pp.until(() => pp.pa.dialOn == 1, 200);
		Assert.Equal("So this is where it all started. Let's look around.", pp.text("dialogue"));
		// A press and release closes dialogue 1 and moves the story from stage 3 to stage 4.
		pp.down();
		pp.up();
		Assert.False(pp["dialogue"].activeSelf);
		Assert.Equal(4, pp.pa.uv_storyStade);
		pp.frames(1);
		Assert.Equal("[ - ] Look around the childhood home", pp.text("objective"));
	}

	[Fact]
	public void transitionsHideThemselvesWhenDone()
	{
		play pp = new play();
		// All three transitions start on the same frame, so their lengths can be compared.
		for (int nb = 1; nb <= 3; nb++) { pp.pa.transitionGo(nb); }
		pp.frames(30);
		Assert.True(pp["transition_1"].activeSelf);
		// At frame 30 transition_2 is still fading.
		Assert.True(pp["transition_2_img"].GetComponent<SpriteRenderer>().color.a < 1);
		pp.frames(25);
		// By frame 55 the first two have hidden themselves and the third has not. It hides by
		// frame 255.
		Assert.False(pp["transition_1"].activeSelf);
		Assert.False(pp["transition_2"].activeSelf);
		Assert.True(pp["transition_3"].activeSelf);
		pp.frames(200);
		Assert.False(pp["transition_3"].activeSelf);
	}

	[Fact]
	public void changeTxtShowsTheTextTable()
	{
		play pp = new play();
		// The table shows one id|text row per line, and only ids 1, 2, 5 to 9 and 60 appear.
		Assert.Equal("1|Menu\n2|Chapter\n5|Hidden\n6|Time\n7|Accuracy\n8|Locked\n9|Play\n60|no range", pp.text("table"));
	}

	[Fact]
	public void takenItemsWorldObjectIsDeleted()
	{
		play pp = new play();
		pp.game();
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<takeItem>(), tt => tt.itemNb == 17);
		pp.click("item_17", "itemGo", 2);
		// Taking item 17 removes its takeItem from the world, puts it in the first slot and shows
		// slot_0.
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<takeItem>(), tt => tt.itemNb == 17);
		Assert.Equal(17, pp.pa.slotItem[0]);
		Assert.True(pp["slot_0"].activeSelf);
	}
}
