/*
 * Runs the game through the same text commands a player types, then checks the scene objects and
 * printed output. Each test starts from a title scene that Game.Begin loads into an emptied scene.
 * Play captures what the commands print, so tests can look for "sound:" lines. Factory clicks
 * Start and plays two frames before running its own commands. The helpers then read cats, slots,
 * sprites and lights straight from GameObject.live.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this Begin runs before every test.
	/// </summary>
	public GameTests() {
		Game.Begin();
	}

	static string Play(params string[] commands) {
		var output = new StringWriter();
		// Each call swaps in a new writer, so the returned text holds only this call's output.
		Console.SetOut(output);
		foreach (var command in commands)
			Game.Run(command);
		return output.ToString();
	}

	static string Factory(params string[] commands) {
		// "wait 0.1" rounds 0.1 / 0.05 to two frames after the click.
		return Play(new[] { "click Start", "wait 0.1" }.Concat(commands).ToArray());
	}

	static T Get<T>(string name) {
		// Find returns null for an unknown name, so this throws NullReferenceException unless the
		// object exists.
		return GameObject.Find(name).GetComponent<T>();
	}

	static Sprite Sprite(GameObject o) {
		return o.GetComponent<SpriteRenderer>().sprite;
	}

	static GameObject[] Slots(GameObject cat) {
		var slots = cat.GetComponent<OnMouseClick>();
		// Same slot order as Game.Cat builds, so index 0 is HeadWear and indexes 2 and 3 are
		// LipWear and NeckWear.
		return new[] { slots.HeadWear, slots.EyeWear, slots.LipWear, slots.NeckWear, slots.WaistWear };
	}

	/// <summary>The spawned cats, the one nearest the verifier first.</summary>
	static GameObject[] Cats() {
		// Matching on the name "Cat" leaves out the templates, and the prefab is no longer in
		// live. Sorting by ascending x puts the cat nearest the verifier at x -6 first.
		return GameObject.live.Where(o => o.name == "Cat").OrderBy(o => o.transform.position.x).ToArray();
	}

	static string Looks(GameObject cat) {
		// An empty slot becomes an empty entry, so two strings match only when every slot name and
		// the fur name match.
		return string.Join(" ", Slots(cat).Append(cat).Select(o => Sprite(o)?.name));
	}

	/// <summary>Drags onto the front cat the items that give it the template's look.</summary>
	static void Dress(GameObject template) {
		foreach (var slot in Slots(template).Where(s => Sprite(s) != null))
			Play("drag " + Sprite(slot).name + " 1");
		// Template fur is CatBrown or CatOrange, and the Tiger palette gives CatOrange, as the
		// dressing test checks.
		Play("drag " + (Sprite(template).name == "CatBrown" ? "Brown" : "Tiger") + " 1");
	}

	static bool[] LightsOn() {
		// A light counts as on when its green channel is above zero.
		return new[] { "LightTop", "LightMiddle", "LightBottom" }.Select(n => Get<SpriteRenderer>(n).color.g > 0).ToArray();
	}

	[Fact]
	public void TitleMenusStoreTheChosenAccessoryOrColour() {
		Play("gui 250 110");
		var properties = Get<GamePropertiesScript>("GameProperties");
		Assert.Same(Resources.Load("SirHat", typeof(Sprite)), properties.CurrentAccessory);
		Assert.Equal("HeadWear", properties.Type);
		Assert.Null(properties.CurrentPattern);
		Play("gui 150 220");
		Assert.Same(Resources.Load("CatOrange", typeof(Sprite)), properties.CurrentPattern);
		Assert.Null(properties.CurrentAccessory);
	}

	[Fact]
	public void ClickingStartLoadsTheFactory() {
		Factory();
		Assert.Null(GameObject.Find("Start"));
		Assert.NotNull(GameObject.Find("ConveyorBelt"));
	}

	[Fact]
	public void MusicStartsWithTheFactory() {
		Assert.Contains("sound: Music", Factory());
	}

	[Fact]
	public void TimerCountsUpAndSpeedsTheBeltOncePerFiveSeconds() {
		// 6.2 s is 124 frames, which is one five-second speed step past the start.
		Factory("wait 6.2");
		Assert.Equal("Time: 6", Get<GUIText>("GUI Timer").text);
		Assert.Equal(1.0016f, Get<ConveyorBeltMovement>("ConveyorBelt").Speed, 5);
	}

	[Fact]
	public void SpawnerSendsCatsAtAnIntervalThatShrinksAsTheBeltSpeedsUp() {
		Factory("wait 4.8");
		Assert.Single(Cats());
		// 0.3 s adds six frames. After that, 2.6 s at Speed 2 is 52 frames.
		Play("wait 0.3");
		Assert.Equal(2, Cats().Length);
		Get<ConveyorBeltMovement>("ConveyorBelt").Speed = 2;
		Play("wait 2.6");
		Assert.Equal(3, Cats().Length);
	}

	[Fact]
	public void BeltMovesWhatRestsOnItLeftAtItsSpeed() {
		Factory();
		var cat = Cats()[0];
		var x = cat.transform.position.x;
		Play("wait 1");
		Assert.Equal(-Get<ConveyorBeltMovement>("ConveyorBelt").Speed, cat.rigidbody2D.velocity.x);
		// 20 frames each move the cat by velocity × 0.05, so at a speed near 1 it travels about 1
		// unit.
		Assert.InRange(x - cat.transform.position.x, 0.99f, 1.01f);
	}

	[Fact]
	public void TemplatesGetRandomLooksUnderAHalfTransparentCover() {
		Factory();
		var list = Get<CatTemplateList>("CatList");
		foreach (var template in new[] { list.TemplateCat1, list.TemplateCat2, list.TemplateCat3 }) {
			Assert.Contains(Sprite(template).name, new[] { "CatBrown", "CatOrange" });
			Assert.NotNull(Sprite(Slots(template)[0]));
		}
		Assert.Equal(0.5f, list.CoverMaAss.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void DraggedItemsDressTheCatAndLeaveACopy() {
		var output = Factory("wait 5", "drag SirHat 1", "drag Tiger 1");
		var cats = Cats();
		Assert.Equal("SirHat", Sprite(Slots(cats[0])[0]).name);
		Assert.Equal("CatOrange", Sprite(cats[0]).name);
		Assert.Contains("sound: Snap", output);
		// The SirHat object dragged onto the cat is back at x -6, its palette spot, after the
		// drag.
		Assert.Equal(-6, GameObject.Find("SirHat").transform.position.x);
		Assert.Null(Sprite(Slots(cats[1])[0]));
		Assert.Null(Sprite(Slots(Get<CatSpawner>("CatSpawner").Cat)[0]));
	}

	[Fact]
	public void DroppableItemFollowsTheCursorAndGoesOnRelease() {
		Factory();
		var cat = Cats()[0].transform.position;
		// Reads x and y out of the position that Drag prints after OnMouseDrag.
		var dragged = Regex.Match(Play("drag Droppable 1"), @"dragged to \((\S+), (\S+),");
		Assert.Equal(cat.x, float.Parse(dragged.Groups[1].Value), 0.01);
		Assert.Equal(cat.y, float.Parse(dragged.Groups[2].Value), 0.01);
		Assert.Null(GameObject.Find("Droppable"));
	}

	[Fact]
	public void VerifierPassesAMatchingCatAndChargesAMiss() {
		Factory();
		var list = Get<CatTemplateList>("CatList");
		var second = Looks(list.TemplateCat2);
		var first = Looks(list.TemplateCat1);
		Dress(list.TemplateCat3);
		// 240 frames take the dressed front cat past the verifier. The templates then shift, with
		// each one taking the look of the one before it.
		var output = Play("wait 12");
		Assert.Contains("sound: CatPass", output);
		Assert.DoesNotContain("CatNotPass", output);
		Assert.Equal(second, Looks(list.TemplateCat3));
		Assert.Equal(first, Looks(list.TemplateCat2));
		Assert.Contains("sound: CatNotPass", Play("wait 5"));
		// The pass found three lives and gave none more, so the miss leaves two.
		Assert.Equal(new[] { false, true, true }, LightsOn());
	}

	[Fact]
	public void GameOverShowsTheTimeSurvivedAndAClickStartsAgain() {
		Factory("wait 25");
		Assert.Equal("Time: 22 seconds", Get<GUIText>("GameOver").text);
		Assert.Null(GameObject.Find("GUI"));
		// A "click" with no name presses without targeting any object, and two frames follow.
		Play("click", "wait 0.1");
		Assert.NotNull(GameObject.Find("ConveyorBelt"));
	}

	[Fact]
	public void CompareSpriteMatchesTwoEmptySlotsButNotTwoSpritesOfOneName() {
		Factory();
		var template = Get<TemplateSpawner>("TemplateCat3");
		var slots = Slots(Cats()[0]);
		Assert.True(template.CompareSprite(slots[2], slots[3]));
		slots[2].GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("SirHat", typeof(Sprite));
		slots[3].GetComponent<SpriteRenderer>().sprite = new Sprite { name = "SirHat" };
		// Two sprites with the same name but different objects do not match, so the comparison
		// goes by reference.
		Assert.False(template.CompareSprite(slots[2], slots[3]));
	}

	[Fact]
	public void TestCatFailsOnASlotAndOnTheFur() {
		Factory();
		var template = GameObject.Find("TemplateCat3");
		var cat = Cats()[0];
		Dress(template);
		Assert.True(template.GetComponent<TemplateSpawner>().TestCat(cat));
		var fur = Sprite(cat);
		cat.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatWhite", typeof(Sprite));
		Assert.False(template.GetComponent<TemplateSpawner>().TestCat(cat));
		cat.GetComponent<SpriteRenderer>().sprite = fur;
		Slots(cat)[0].GetComponent<SpriteRenderer>().sprite = null;
		Assert.False(template.GetComponent<TemplateSpawner>().TestCat(cat));
	}

	[Fact]
	public void LightsShowZeroToThreeLivesAndIgnoreOtherCounts() {
		Factory();
		var lights = Get<LightHandler>("LifeLight");
		for (int lives = 0; lives <= 3; lives++) {
			lights.SetNumberOfLives(lives);
			Assert.Equal(new[] { lives > 2, lives > 1, lives > 0 }, LightsOn());
		}
		lights.SetNumberOfLives(-1);
		// -1 changes nothing, so all three lights stay on from the earlier count of 3.
		Assert.Equal(new[] { true, true, true }, LightsOn());
	}
}
