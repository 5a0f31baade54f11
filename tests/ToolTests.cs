/*
 * Tests for a road-city generator, saved counters, stick-driven locomotion and three text effects.
 * Most tests reset shared state with Play.Fresh, build a scene inside Host.Build and advance time
 * with Host.Step or Play.For. They then assert on component state and check that Host.errors stays
 * empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ToolTests
{
	/// <summary>
	/// Creates a named object under the parent with the given active state; a null parent leaves it
	/// at the scene root.
	/// </summary>
	static GameObject Child (string name, Transform parent, bool active)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent);
		g.SetActive (active);
		return g;
	}

	[Fact]
	public void CityGeneratorMakesARoadLaysItsCellsPicksAStartAndBuildsTheLevel ()
	{
		// Runs the whole scenario twice, without and with crossRoad, and calls Play.Fresh on each
		// pass so the first pass leaves nothing behind.
		foreach (bool crossRoad in new[] { false, true }) {
			Play.Fresh ();
			CreateCity city = null;
			Host.Build (() => {
				Transform prefabs = Child ("Prefabs", null, false).transform;
				Segment cell = Make<Segment> ("Cell", prefabs);
				// The template cell's first three children must be Empty, Cross and Straight in
				// that order, because the check on child activity maps child index 0, 1 and 2 to
				// the segment type.
				Child ("Empty", cell.transform, true).AddComponent<MeshRenderer> ();
				Transform cross = Child ("Cross", cell.transform, false).transform;
				for (int i = 0; i < 4; i++)
					Child ("Corner" + i, cross, false);
				Transform straight = Child ("Straight", cell.transform, false).transform;
				Make<Waypoint> ("Waypoint", straight);
				RandomChild houses = Make<RandomChild> ("Houses", straight);
				for (int i = 0; i < 3; i++)
					Child ("House" + i, houses.transform, true);
				city = Make<CreateCity> ("City");
				city.segment = cell.gameObject;
				city.segmentSize = new Vector2 (8, 8);
				city.size = 4;
				city.randomizeRoad = true;
				city.delete = true;
				city.crossRoad = crossRoad;
			});
			// Each OnDrawGizmos message advances the generator one stage: the first builds a road
			// of at least 16 points, the second lays cells and the third picks the start and
			// builds the level.
			city.SendMessage ("OnDrawGizmos");
			Assert.True (city.road.Count >= 16);
			city.SendMessage ("OnDrawGizmos");
			// The grid has (width + 3) * (height + 3) cells, so a road reaching x = 5 and y = 4
			// gives 8 * 7 = 56 cells.
			int width = (int)city.road.Max (v => v.x), height = (int)city.road.Max (v => v.y);
			Segment[] cells = city.GetComponentsInChildren<Segment> ();
			Assert.Equal ((width + 3) * (height + 3), cells.Length);
			System.Func<Vector2, bool> isStraight = p => city.road.Contains (p + Vector2.right) && city.road.Contains (p - Vector2.right)
				|| city.road.Contains (p + Vector2.up) && city.road.Contains (p - Vector2.up);
			// With crossRoad, an empty cell beside an intersection is a dead-end stub, shown as a straight.
			System.Func<Vector2, bool> isStub = p => crossRoad && new[] { Vector2.right, Vector2.up, -Vector2.right, -Vector2.up }.Any (d => city.road.Contains (p + d) && !isStraight (p + d));
			foreach (Segment s in cells) {
				// A road point with road on both sides along one axis expects type 2 and any other
				// road point expects 1. An off-road cell expects 2 only as a crossRoad stub,
				// otherwise 0. With road (1,0),(2,0),(3,0), cell (2,0) expects 2.
				Assert.Equal (city.road.Contains (s.position) ? isStraight (s.position) ? 2 : 1 : isStub (s.position) ? 2 : 0, s.type);
				Assert.Equal (s.type, Enumerable.Range (0, 3).Single (i => s.transform.GetChild (i).gameObject.activeSelf));
				// Cell coordinates are scaled by segmentSize 8, with the grid's y placed on the z
				// axis.
				Assert.Equal (new Vector3 (s.position.x * 8, 0, s.position.y * 8), s.transform.localPosition);
			}
			// Off-road straights appear only when crossRoad is set.
			Assert.Equal (crossRoad, cells.Any (s => !city.road.Contains (s.position) && s.type == 2));
			city.SendMessage ("OnDrawGizmos");
			Assert.Equal ("waypoint1", city.startWaypoint.name);
			Assert.Equal ("Waypoint", city.startWaypoint.transform.parent.name);
			// Passing true also searches inactive objects, so no Segment component remains
			// anywhere once delete has run.
			Assert.Empty (city.GetComponentsInChildren<Segment> (true));
			RandomChild[] kept = city.GetComponentsInChildren<RandomChild> ();
			// One RandomChild survives per straight cell, and each keeps exactly one house active.
			Assert.Equal (cells.Count (c => c.type == 2), kept.Length);
			Assert.All (kept, r => Assert.Equal (1, Enumerable.Range (0, r.transform.childCount).Count (i => r.transform.GetChild (i).gameObject.activeSelf)));
			Assert.DoesNotContain (city.GetComponentsInChildren<Transform> (true), t => !t.gameObject.activeSelf && t.parent.parent == city.transform);
			Assert.Empty (Host.errors);
		}
	}

	[Fact]
	public void CountersSavedThroughConstantsReadBackAndAreNeitherPlainNorForgeable ()
	{
		Play.Fresh ();
		Assert.Equal (0, Constants.GetNumberOfCoins ());
		Constants.numberOfCoins = 1234;
		Constants.SetNumberOfCoins ();
		Constants.IncreaseNumberOfWheels (70);
		Constants.IncreaseNumberPowerupArmor (2);
		Assert.Equal (1234, Constants.GetNumberOfCoins ());
		Assert.Equal (70, Constants.GetNumberOfWheels ());
		Assert.Equal (2, Constants.GetPowerupNumber (Constants.ARMOR));
		// The stored text must not hold the plain number, and encrypting it with a different key
		// must give different text.
		Assert.DoesNotContain ("1234", PlayerPrefs.GetString ("number_of_coins"));
		Assert.NotEqual (PlayerPrefs.GetString ("number_of_coins"), new DESEncryption ().Encrypt ("1234", "other"));
		SecurePlayerPrefs.SetFloat ("healthDamageMultiplier", 0.75f);
		Assert.Equal (0.75f, SecurePlayerPrefs.GetFloat ("healthDamageMultiplier"));
		// A plain value written under this key reads back as 0 rather than 9999.
		PlayerPrefs.SetString ("numberOfWheels", "9999");
		Assert.Equal (0, Constants.GetNumberOfWheels ());
		string coins = PlayerPrefs.GetString ("number_of_coins");
		// Swapping the last four characters for a different ending alters the stored text, and the
		// altered value must read back as 0.
		PlayerPrefs.SetString ("number_of_coins", coins.Substring (0, coins.Length - 4) + (coins.EndsWith ("AAA=") ? "BBB=" : "AAA="));
		Assert.Equal (0, Constants.GetNumberOfCoins ());
	}

	[Fact]
	public void StickAxesBecomeTheAnimatorsSpeedAndDirectionAndTheJumpButtonItsFlag ()
	{
		Play.Fresh ();
		LocomotionPlayer player = null;
		Host.Build (() => {
			new GameObject ("Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
			player = Make<LocomotionPlayer> ("Player");
		});
		Animator animator = player.GetComponent<Animator> ();
		Input.SetAxis ("Horizontal", 1);
		Input.SetButton ("Jump", true);
		// A single frame first confirms that startup raises no errors before the longer runs.
		Host.Step (Frame);
		Assert.Empty (Host.errors);
		Play.For (2);
		Assert.Equal (6f, animator.GetFloat ("Speed"), 2);
		Assert.Equal (90f, animator.GetFloat ("Direction"), 1);
		Assert.True (animator.GetBool ("Jump"));
		Input.SetAxis ("Horizontal", -0.5f);
		Input.SetAxis ("Vertical", -0.5f);
		Input.SetButton ("Jump", false);
		Play.For (2);
		// Half back and half left has magnitude about 0.707, so Speed is about 4.24 and Direction
		// is -135.
		Assert.Equal (6f * Mathf.Clamp01 (new Vector2 (0.5f, 0.5f).magnitude), animator.GetFloat ("Speed"), 2);
		Assert.Equal (-135f, animator.GetFloat ("Direction"), 1);
		Assert.False (animator.GetBool ("Jump"));
		Input.SetAxis ("Horizontal", 0);
		Input.SetAxis ("Vertical", 0);
		Play.For (3);
		Assert.Equal (0f, animator.GetFloat ("Direction"), 1);
	}

	[Fact]
	public void OutlineCopiesSurroundTheTextTypewriterRevealsItAndTheCounterCounts ()
	{
		Play.Fresh ();
		TextOutline outline = null;
		Typewriter writer = null;
		TestingScript counter = null;
		Host.Build (() => {
			new GameObject ("Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
			outline = Make<TextMesh> ("Title").gameObject.AddComponent<TextOutline> ();
			// With pixelSize 2, shadow 0 sits 2 units up and shadow 6 sits 2 units left, each 0.2
			// further along z.
			outline.transform.position = new Vector3 (3, 2, 10);
			outline.pixelSize = 2;
			for (int i = 0; i < 8; i++)
				outline.shadows.Add (Make<TextMesh> ("Shadow" + i).gameObject);
			writer = Make<Text> ("Story").gameObject.AddComponent<Typewriter> ();
			writer.guiText = writer.GetComponent<Text> ();
			// 441000 samples at 44100 Hz make a ten-second clip, so the stop checked later must
			// come from the typewriter finishing, not from the clip ending.
			writer.gameObject.AddComponent<AudioSource> ().clip = AudioClip.Create ("keys", 441000, 1, 44100, false);
			writer.stringToShow = "PAPER";
			counter = Make<Text> ("Counter").gameObject.AddComponent<TestingScript> ();
		});
		Assert.Equal (new Vector3 (3, 4, 10.2f), outline.shadows [0].transform.position);
		Assert.Equal (new Vector3 (1, 2, 10.2f), outline.shadows [6].transform.position);
		outline.GetComponent<TextMesh> ().text = "GO";
		writer.audio.Play ();
		Play.For (0.06f);
		Assert.All (outline.shadows, s => Assert.Equal ("GO", s.GetComponent<TextMesh> ().text));
		// After 0.06 s the typewriter shows part of the word but not all five letters.
		Assert.True (writer.guiText.text.Length is > 0 and < 5);
		Play.For (0.5f);
		Assert.Equal ("PAPER", writer.guiText.text);
		Assert.False (writer.audio.isPlaying);
		Assert.InRange (int.Parse (counter.GetComponent<Text> ().text), 9, 12);
	}
}
