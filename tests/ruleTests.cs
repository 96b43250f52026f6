/*
 * Each test drives a fresh play scene, sometimes setting progAll fields by hand to reach a state
 * directly. It then checks refusals, limits and branches: locked gates, a busy cursor, drops that
 * miss, blocked puzzle moves, best times, text lookups, clocks and the shooting range. Chapters
 * other than 1 start through pa.chapterGo and a wait on the hub.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class ruleTests
{
	[Fact]
	public void levelGatesRefuseWithInfoUntilTheirStateIsMet()
	{
		play pp = new play();
		pp.game();
		foreach (int nb in new[] { 2, 6, 7 })
		{
			// Each gate leaves the level at 1 and shows the info text. A press and release
			// dismisses the text before the next gate is tried.
			pp.click("hotspot", "chgLvl", nb);
			Assert.Equal(1, pp.pa.lvl);
			Assert.Equal("The way is closed for now.", pp.text("info"));
			pp.down();
			pp.up();
			Assert.False(pp["info"].activeSelf);
		}
		// Item 2 in state 3 opens gate 2. Story stage 8 opens gate 6 but not gate 7, which needs
		// stage 10.
		pp.pa.uv_item_2 = 3;
		pp.click("hotspot", "chgLvl", 2);
		Assert.Equal(2, pp.pa.lvl);
		pp.pa.uv_storyStade = 8;
		pp.click("hotspot", "chgLvl", 6);
		Assert.Equal(6, pp.pa.lvl);
		pp.click("hotspot", "chgLvl", 7);
		Assert.Equal(6, pp.pa.lvl);
		pp.pa.uv_storyStade = 10;
		pp.click("hotspot", "chgLvl", 7);
		Assert.Equal(7, pp.pa.lvl);
	}

	[Fact]
	public void hotspotsRefuseClicksWhileTheCursorIsBusyOrCarrying()
	{
		play pp = new play();
		pp.game();
		// A cursor timer of 5 shrinks the hotspot to scale 0 on the next frame. The click is still
		// delivered, but the level stays 1.
		pp.pa.cursorTimer = 5;
		pp.frames(1);
		Assert.Equal(0, pp["hotspot"].transform.localScale.x);
		pp.click("hotspot", "chgLvl", 3);
		Assert.Equal(1, pp.pa.lvl);
		pp.until(() => pp.pa.cursorTimer <= 0, 400);
		pp.frames(1);
		// While item 3 is carried, the button stays down and the click is ignored. After the
		// release and a frame, it works.
		pp.carry(3);
		pp.click("hotspot", "chgLvl", 3);
		Assert.Equal(1, pp.pa.lvl);
		pp.up();
		pp.frames(1);
		pp.click("hotspot", "chgLvl", 3);
		Assert.Equal(3, pp.pa.lvl);
	}

	[Fact]
	public void portalCantBeTakenBeforeTheIntroEnds()
	{
		play pp = new play();
		pp.game();
		// Before the intro ends, taking the portal opens dialogue 281 and leaves item 2 in state
		// 1, out of the slots and still in the world.
		pp.click("item_2", "itemGo", 2);
		Assert.Equal(281, pp.pa.dialOn);
		Assert.Equal(1, pp.pa.uv_item_2);
		Assert.DoesNotContain(2, pp.pa.slotItem);
		Assert.Contains(Object.FindObjectsOfType<takeItem>(), tt => tt.itemNb == 2);
	}

	[Fact]
	public void dropOnTheWrongLevelMissesAndChangesNothing()
	{
		play pp = new play();
		pp.game();
		pp.pa.uv_storyStade = 4;
		pp.click("hotspot", "chgLvl", 3);
		pp.carry(2);
		// Unlike the drop test in jobTests, level 3 is current here, so drop_0 misses. Sound 7
		// plays and the memo goes back to its slot with nothing else changed.
		pp.mouseOn("drop_0");
		pp.up();
		Assert.True(pp.pa.sfx[7].isPlaying);
		Assert.Equal(0, pp.pa.obOn);
		Assert.Equal(4, pp.pa.uv_storyStade);
		Assert.Equal(2, pp.pa.uv_item_2);
		Assert.Contains(2, pp.pa.slotItem);
		// The first drop target still expects item 2.
		Assert.Equal(2, pp.pa.dropOn[0]);
	}

	[Fact]
	public void barPuzzleRefusesItsBlockedMoves()
	{
		play pp = new play();
		pp.game();
		pp.click("hotspot", "chgLvl", 18);
		// The computer screen is started first, before any move is checked.
		pp.click("computer", "act", 5);
		// (1,1): bar 1 can't go down.
		pp.click("computer", "act", 3);
		// After a refused move the bars settle where they were. bars waits 90 frames and compares
		// x and y rounded to whole units.
		bars(pp, 22, 18, 45);
		// (2,2): bar 2 can't go back.
		foreach (int nb in new[] { 2, 3, 4 }) { pp.click("computer", "act", nb); }
		bars(pp, 19, -10, 70);
		// (3,1), connected: bar 1 can't go up.
		foreach (int nb in new[] { 3, 4, 1 }) { pp.click("computer", "act", nb); }
		bars(pp, 16, -41, 45);
		// A refused move after connecting leaves item 27 at 2.
		Assert.Equal(2, pp.pa.uv_item_27);
	}

	// Where the bars settle.
	static void bars(play pp, float x1, float y1, float x2)
	{
		// Ninety frames let the bars finish moving before they are read.
		pp.frames(90);
		Assert.Equal(x1, pp["bar_1"].transform.localPosition.x, 0);
		Assert.Equal(y1, pp["bar_1"].transform.localPosition.y, 0);
		Assert.Equal(x2, pp["bar_2"].transform.localPosition.x, 0);
	}

	[Fact]
	public void usedChipStaysInItsSlot()
	{
		play pp = new play();
		pp.game();
		pp.click("hotspot", "chgLvl", 21);
		// Item 34 at state 2 makes the guard button show, so the chip drop on drop_7 takes effect:
		// item 34 goes to 3 and dialogue 116 opens.
		pp.pa.uv_item_34 = 2; // the guard button shows
		pp.carry(31);
		pp.mouseOn("drop_7");
		pp.up();
		Assert.Equal(3, pp.pa.uv_item_34);
		Assert.Equal(116, pp.pa.dialOn);
		// This chip is used but stays in its slot.
		Assert.Contains(31, pp.pa.slotItem);
		Assert.True(pp["slot_0"].activeSelf);
	}

	[Fact]
	public void chapterEndKeepsTheBestTimeAndOpensTheNextChapter()
	{
		play pp = new play();
		pp.game();
		// Waiting 120 frames before ending puts the first recorded time between 3 and 4 seconds.
		pp.frames(120);
		pp.pa.switchHub(15);
		float first = pp.pa.uv_chapTimer_1;
		Assert.InRange(first, 3f, 4f);
		// Ending chapter 1 sets chapter 2's unlock to 2 and leaves chapter 3's at 1.
		Assert.Equal(2, pp.pa.uv_chapterUnlock_2);
		Assert.Equal(1, pp.pa.uv_chapterUnlock_3);
		// A faster run replaces it, a slower one doesn't.
		pp.pa.chapterGo(1);
		pp.until(() => pp.pa.hub == 9 && pp.pa.cursorTimer <= 0);
		pp.pa.switchHub(15);
		// The replay skips the 120 extra frames, so its time is shorter and replaces the first.
		Assert.True(pp.pa.uv_chapTimer_1 < first);
		float best = pp.pa.uv_chapTimer_1;
		pp.pa.switchHub(9);
		pp.frames(300);
		// Here 300 extra frames make the run slower, so the best time stays.
		pp.pa.switchHub(15);
		Assert.Equal(best, pp.pa.uv_chapTimer_1);
	}

	[Fact]
	public void timesAndHiddenObjectsReadAsTheCarouselShowsThem()
	{
		play pp = new play();
		// 125.4 seconds reads as 2 minutes 5 seconds, zero padded, with the fraction dropped.
		Assert.Equal("02:05", pp.pa.timerSeqGo(125.4f, 1));
		pp.game();
		Assert.Equal("0/10", pp.pa.hiddenCompletion(1, 2));
		pp.mouseOn("moving_hidden");
		pp.frames(1);
		pp.down();
		// One press on moving_hidden raises chapter 1's count from 0/10 to 1/10. Chapter 2's count
		// does not change.
		Assert.Equal("1/10", pp.pa.hiddenCompletion(1, 2));
		Assert.Equal("0/10", pp.pa.hiddenCompletion(2, 2));
	}

	[Fact]
	public void missingTextCellsAreEmpty()
	{
		play pp = new play();
		Assert.Equal("Chapter", pp.pa.tx(2, 2, 1));
		// Moving any one argument off the table gives an empty string rather than an error.
		Assert.Equal("", pp.pa.tx(3, 2, 1));
		Assert.Equal("", pp.pa.tx(2, 3, 1));
		Assert.Equal("", pp.pa.tx(1, 2, 9));
	}

	[Fact]
	public void cutscenePlaysToItsEndWithHotspotsBlocked()
	{
		play pp = new play();
		pp.game();
		pp.click("item_6", "itemGo", 2);
		pp.frames(1);
		Assert.True(pp["cutscene_4"].activeSelf);
		// While the cutscene plays, the cursor timer is above zero, which blocks hotspots. The
		// cutscene ends within 300 frames and resets the cutscene field to 0.
		Assert.True(pp.pa.cursorTimer > 0);
		pp.until(() => !pp["cutscene_4"].activeSelf, 300);
		Assert.Equal(0, pp.pa.cutscene);
	}

	[Fact]
	public void clockCarriesMinutesPastTheHour()
	{
		play pp = new play();
		pp.pa.chapterGo(5); // story 5's clock starts off the 5-minute grid
		pp.until(() => pp.pa.hub == 9, 1200);
		Assert.Equal("04", pp.text("clock_hours"));
		// The clock ends at 04:03, both fields two digits, off the 5-minute steps.
		Assert.Equal("03", pp.text("clock_minutes"));
	}

	[Fact]
	public void rangePopsEveryPanelAndEndsAtFortySeconds()
	{
		play pp = new play();
		pp.game();
		pp.click("hotspot", "chgLvl", 50);
		bool panel0 = false;
		// The flag collects any frame where panel_0 showed part_2, since a pop can retract again
		// between checks.
		pp.until(() => { panel0 |= pp.sequence("panel_0") == "part_2"; return pp.pa.shootingRangeStade == 3; }, 2500);
		Assert.True(panel0);
		// Stage 3 comes at 40 to 40.1 seconds on the range timer. No more panels spawn in the 600
		// frames after.
		Assert.InRange(pp.pa.shootingRangeTimer, 40f, 40.1f);
		int spawned = pp.pa.shootingRangeSpawned;
		pp.frames(600);
		Assert.Equal(spawned, pp.pa.shootingRangeSpawned);
	}

	[Fact]
	public void carouselCoastsToAStopAtThirtyFramesASecond()
	{
		play pp = new play();
		engine.mouse(900, 360);
		// The button and frames go straight to the engine, at 1/30 s steps rather than
		// Program.frameTime.
		engine.button(true);
		for (int ii = 1; ii <= 20; ii++) { engine.mouse(900 - 10 * ii, 360); engine.frame(1f / 30); }
		// Let go while still moving, so the carousel coasts.
		engine.button(false);
		for (int ii = 0; ii < 90; ii++) { engine.frame(1f / 30); }
		// The coast ends on the same -240 as the drag and snap in jobTests.
		Assert.Equal(-240, pp["carousel"].transform.localPosition.x, 0);
	}

	[Fact]
	public void storyTwoKeepsItsPortalAndItsMemoDropMovesOn()
	{
		play pp = new play();
		pp.pa.chapterGo(2);
		pp.until(() => pp.pa.hub == 9 && pp.pa.uv_storyStade == 3 && pp.pa.cursorTimer <= 0);
		// In story 2 the portal can be taken and lands in slot 0.
		pp.click("item_2", "itemGo", 2);
		Assert.Equal(2, pp.pa.slotItem[0]);
		pp.click("hotspot", "chgLvl", 1);
		pp.mouseOn("slot_0");
		// The drag from slot_0 to drop_0 is made by hand, without carry.
		pp.down();
		pp.mouseOn("drop_0");
		pp.frames(2);
		pp.up();
		Assert.Equal(5, pp.pa.uv_storyStade);
	}

	[Fact]
	public void storyFourHotspotsOpenOnceItsFirstDialogueCloses()
	{
		play pp = new play();
		pp.pa.chapterGo(4);
		pp.until(() => pp.pa.dialOn == 56 && pp.pa.cursorTimer <= 0);
		pp.click("hotspot", "chgLvl", 18);
		// While dialogue 56 is open, chgLvl 18 leaves chapter 4's level 17 in place. Closing the
		// dialogue lets it through.
		Assert.Equal(17, pp.pa.lvl);
		pp.down();
		pp.up();
		pp.click("hotspot", "chgLvl", 18);
		Assert.Equal(18, pp.pa.lvl);
	}

	[Fact]
	public void worldObjectsFollowTheItemStates()
	{
		play pp = new play();
		// lift_up starts hidden, and item 49 hides its world object once taken.
		Assert.False(pp["lift_up"].activeSelf);
		pp.game();
		pp.click("item_49", "itemGo", 2);
		Assert.False(pp["item_49"].activeSelf);
		// With every slot full, a taken item stays in the world.
		foreach (int nb in new[] { 3, 13, 14, 15, 17, 19 }) { pp.click("item_" + nb, "itemGo", 2); }
		pp.click("item_31", "itemGo", 2);
		Assert.DoesNotContain(31, pp.pa.slotItem);
		Assert.Contains(Object.FindObjectsOfType<takeItem>(), tt => tt.itemNb == 31);
	}

	[Fact]
	public void movingClipsStayIdleWhereNoHotspotRegistered()
	{
		play pp = new play();
		pp.click("carousel", "chapterGo");
		pp.until(() => pp.pa.hub == 9);
		pp.frames(1);
		// moving_clip_9 stays on its idle part_1 sequence a frame after play starts.
		Assert.Equal("part_1", pp.sequence("moving_clip_9"));
	}
}
