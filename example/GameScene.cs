/*
 * Builds the whole game scene in code and hands back its parts. Load registers Build with Host
 * under a name, so that loading that name runs it. Build makes an inactive "Prefabs" holder and
 * the global objects, then calls BuildRoute, BuildRider, BuildHud and BuildStreetLife in that
 * order. The order matters because each later step reads fields the earlier ones filled.
 * BuildRider needs streets, mailboxes, turn and the obstacle groups; BuildHud needs rider,
 * collectCoins and hitPoints; BuildStreetLife needs follow and rider. The public fields give the
 * caller the built components, for example the game-over popup that Program's loop watches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game scene in code, as the Unity scene holds it. Four streets make a
/// closed route, turning left at each crossing; mailboxes stand on the right of each street.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Waypoints are 4 units apart, so a street is 4 * (10 - 1) = 36 units long from its first
	/// waypoint to its last.
	/// </summary>
	public const int WaypointsPerStreet = 10;

	public GameObject rider, prefabs;
	public MoveWaypoints biker, car;
	public HitPoints hitPoints;
	public SendNews sendNews;
	public CollectCoins collectCoins;
	public PowerupManager powerups;
	public Magnet magnet;
	public Controls left, right;
	/// <summary>
	/// Filled in route order Street0 to Street3. Each street's only children are its waypoints, in
	/// order, so GetChild(0) is its first waypoint and GetChild(5) is the one 20 units along.
	/// </summary>
	public readonly List<Transform> streets = new List<Transform> ();
	public readonly List<Mailbox> mailboxes = new List<Mailbox> ();
	public readonly List<RotateCoins> coins = new List<RotateCoins> ();
	public readonly List<UsePowerup> powerupButtons = new List<UsePowerup> ();
	public DogBehaviour dog;
	public SmoothFallow follow;
	public ChangeCameraSmooth cameraPresets;
	public Statistics statistics;
	public GameObject gameOverPopup;
	public WriteStatistics writeStatistics;
	public Tutorial tutorial;
	public DrawTurn turn;
	public ShowObstacles obstacles, streetlights, signboards;
	public Letter letter;

	/// <summary>Registers the scene under "GameScene" (so that Application.LoadLevel finds it) and loads it.</summary>
	public static GameScene Load ()
	{
		// The lambda assigns scene when Host runs the builder, and Load returns whatever scene
		// holds after Host.Load.
		GameScene scene = null;
		Host.Register ("GameScene", () => scene = Build ());
		Host.Load ("GameScene");
		return scene;
	}

	/// <summary>
	/// The position is set before parenting. SetParent keeps world position by default, so the
	/// position is a world position even for a child; under the rider at the origin it also equals
	/// the local offset.
	/// </summary>
	static GameObject Obj (string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = position;
		if (parent != null)
			g.transform.SetParent (parent);
		return g;
	}

	static BoxCollider Box (GameObject g, Vector3 size, bool trigger)
	{
		BoxCollider b = g.AddComponent<BoxCollider> ();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	static T UI<T> (string name, Transform parent) where T : Component
	{
		// Each UI element starts at the origin under its parent and only the requested component
		// is returned.
		return Obj (name, Vector3.zero, parent).AddComponent<T> ();
	}

	static AudioClip Clip (string name, float seconds)
	{
		// Mono clip at 44100 Hz; 0.3 seconds gives (int)(0.3 * 44100) = 13230 samples.
		return AudioClip.Create (name, (int)(seconds * 44100), 1, 44100, false);
	}

	static Animation Anim (GameObject g, params string[] states)
	{
		Animation a = g.AddComponent<Animation> ();
		// Every named state gets a length of 0.5 seconds.
		foreach (string s in states)
			a [s].length = 0.5f;
		return a;
	}

	/// <summary>A prefab: kept under an inactive holder, so that only its copies take part.</summary>
	GameObject Template (string name, string tag = "Untagged")
	{
		// Valid only after Build has created prefabs. Instantiate places a copy at the root, so
		// the copy is active even though its template sits under the inactive holder.
		return Obj (name, Vector3.zero, prefabs.transform, tag);
	}

	static GameScene Build ()
	{
		GameScene s = new GameScene ();
		s.prefabs = new GameObject ("Prefabs");
		// Deactivated before any Template call, so no template takes part in the game.
		s.prefabs.SetActive (false);

		GameObject music = Obj ("MusicHandler", Vector3.zero);
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicHandler> ().mainThemes = new[] { Clip ("theme1", 90), Clip ("theme2", 80), Clip ("theme3", 100) };
		Obj ("Constants", Vector3.zero).AddComponent<Constants> ();
		AchievementUnlock achievements = Obj ("Achievements", Vector3.zero).AddComponent<AchievementUnlock> ();
		// Forty-two achievements, all starting at 0 progress.
		for (int i = 0; i < 42; i++) {
			achievements.achievementProgress.Add (0);
			// Indices 10 to 16 get targets from 500 to 3500 (i = 12 gives 1500). All others cycle
			// through 10 to 50 by i % 5 (i = 17 gives 30).
			achievements.achievementMax.Add (i >= 10 && i <= 16 ? 500 * (i - 9) : 10 * (1 + i % 5));
		}

		s.BuildRoute ();
		s.BuildRider ();
		s.BuildHud ();
		s.BuildStreetLife ();
		return s;
	}

	void BuildRoute ()
	{
		// With n = 10, end = 36, the distance from a street's first waypoint to its last.
		int n = WaypointsPerStreet, end = 4 * (n - 1);
		// Each street ends 3 units short of the next street's line on both axes. Street0 runs from
		// (0,0,0) to (36,0,0), and Street1 starts at (39,0,3). Heading +x and then +z is a left
		// turn.
		Vector3[] starts = { new Vector3 (0, 0, 0), new Vector3 (end + 3, 0, 3), new Vector3 (end, 0, end + 6), new Vector3 (-3, 0, end + 3) };
		Vector3[] directions = { Vector3.right, Vector3.forward, -Vector3.right, -Vector3.forward };
		List<Waypoint> all = new List<Waypoint> ();
		for (int k = 0; k < 4; k++) {
			// The street object sits at its midpoint (Street0 at (18,0,0)). DrawTurn uses these
			// centres for the arrow's direction, so for Street0 to Street1 the arrow points along
			// (21,0,21).
			Transform street = Obj ("Street" + k, starts [k] + directions [k] * end / 2).transform;
			streets.Add (street);
			for (int i = 0; i < n; i++)
				all.Add (Obj ("waypoint" + i, starts [k] + directions [k] * 4 * i, street).AddComponent<Waypoint> ());
		}
		// Connecting is a second pass, run after all 40 waypoints of the four streets exist rather
		// than inside the creation loop.
		foreach (Waypoint w in all)
			w.SetConnection ();

		GameObject arrow = Obj ("TurnArrow", Vector3.zero);
		arrow.AddComponent<MeshRenderer> ();
		arrow.AddComponent<HideArrow> ();
		// Stays hidden until DrawTurn.Draw places it between the nearest waypoints of two streets
		// and activates it.
		arrow.SetActive (false);
		turn = Obj ("DrawTurn", Vector3.zero).AddComponent<DrawTurn> ();
		turn.arrow = arrow;

		// One pair of material instances is shared by every mailbox.
		Material good = new Material { name = "good" }, bad = new Material { name = "bad" };
		GameObject hitGood = Template ("HitGood"), hitBad = Template ("HitBad");
		// Both templates get the same structure, a hidden "good" child and a hidden "bad" child.
		// HitMailEffect.Activate shows one of them and destroys the copy after lifeTime.
		foreach (GameObject effect in new[] { hitGood, hitBad }) {
			HitMailEffect e = effect.AddComponent<HitMailEffect> ();
			e.goodEffect = Obj ("good", Vector3.zero, effect.transform);
			e.badEffect = Obj ("bad", Vector3.zero, effect.transform);
			e.goodEffect.SetActive (false);
			e.badEffect.SetActive (false);
		}
		GameObject particle = Template ("HitParticle");
		particle.AddComponent<ParticleSystem> ();
		obstacles = Obj ("Obstacles", Vector3.zero).AddComponent<ShowObstacles> ();
		streetlights = Obj ("Streetlights", Vector3.zero).AddComponent<ShowObstacles> ();
		signboards = Obj ("Signboards", Vector3.zero).AddComponent<ShowObstacles> ();
		List<GameObject> hiddenObstacles = new List<GameObject> (), lights = new List<GameObject> (), boards = new List<GameObject> ();

		for (int k = 0; k < 4; k++) {
			// This is the right-hand side of the heading: +x gives (0,0,-1), and +z gives (1,0,0).
			Vector3 side = new Vector3 (directions [k].z, 0, -directions [k].x);
			// Two spots per street, 12 and 28 units along, give 8 mailboxes, 8 barrels, 8
			// streetlights and 8 signboards.
			foreach (int i in new[] { 3, 7 }) {
				Vector3 at = starts [k] + directions [k] * 4 * i;
				// Mailboxes stand 6.5 units to the right and half a unit up.
				mailboxes.Add (Mailbox (at + side * 6.5f + Vector3.up * 0.5f, good, bad, hitGood, hitBad, particle));
				// Each barrel stands 2 units past the spot, 4 right at i = 3 and 4 left at i = 7.
				// On Street0 with i = 3 it lands at (14, 0.5, -4).
				GameObject barrel = Obj ("barrel", at + directions [k] * 2 + side * (i == 3 ? 4 : -4) + Vector3.up * 0.5f, null, "obstacle");
				Box (barrel, Vector3.one, true);
				barrel.AddComponent<MeshRenderer> ();
				barrel.SetActive (false);
				hiddenObstacles.Add (barrel);
				// Streetlights and signboards stand on the left side. The streetlight is a solid
				// 0.5 x 6 x 0.5 box, and the signboard is a further unit out and 2 ahead.
				GameObject light = Obj ("streetlight", at - side * 6.5f, null);
				Box (light, new Vector3 (0.5f, 6, 0.5f), false);
				light.AddComponent<Animator> ();
				light.AddComponent<AudioSource> ();
				light.AddComponent<AnimationOfSaht> ().isStreetlight = true;
				light.SetActive (false);
				lights.Add (light);
				GameObject board = Obj ("signboard", at - side * 7.5f + directions [k] * 2, null);
				board.AddComponent<MeshRenderer> ();
				board.SetActive (false);
				boards.Add (board);
			}
			// Three coins per street at 18.5, 20 and 21.5 units along and 1 up, 12 coins in all.
			Transform group = Obj ("Coins" + k, starts [k] + directions [k] * 20).transform;
			group.gameObject.AddComponent<CoinsShowHide> ();
			for (int c = -1; c <= 1; c++) {
				GameObject coin = Obj ("coin", starts [k] + directions [k] * (20 + c * 1.5f) + Vector3.up, group, "coin");
				Box (coin, Vector3.one, true);
				coin.AddComponent<MeshRenderer> ();
				coins.Add (coin.AddComponent<RotateCoins> ());
			}
		}
		// The arrays are handed over only after the loop, so each group holds the objects of all
		// four streets.
		obstacles.objects = hiddenObstacles.ToArray ();
		streetlights.objects = lights.ToArray ();
		signboards.objects = boards.ToArray ();
	}

	Mailbox Mailbox (Vector3 at, Material good, Material bad, GameObject hitGood, GameObject hitBad, GameObject particle)
	{
		GameObject g = Obj ("mailbox", at, null, "mailbox");
		Box (g, new Vector3 (2, 1.5f, 2), false);
		// Every mailbox starts out showing the good material.
		g.AddComponent<MeshRenderer> ().sharedMaterials = new[] { good };
		g.AddComponent<AudioSource> ();
		Mailbox m = g.AddComponent<Mailbox> ();
		m.goodMaterial = good;
		m.badmaterial = bad;
		m.hiteff = hitGood;
		m.hiteffBad = hitBad;
		m.hiteffectParticle = particle;
		m.soundMailboxGood = Clip ("good", 1);
		m.soundMailboxBad = Clip ("bad", 1);
		m.flagGood = Obj ("flagGood", at + Vector3.up, g.transform);
		m.flagBad = Obj ("flagBad", at + Vector3.up, g.transform);
		Anim (m.flagGood, "default");
		Anim (m.flagBad, "default");
		m.bubbleAura = Obj ("bubbleAura", at, g.transform);
		m.bossCustomerContainer = Obj ("People", at, g.transform);
		// Boss first, then customer. Each has a hidden "model" child that
		// ShowBossOrCustomer.ShowAnimation shows for showTime.
		foreach (bool boss in new[] { true, false }) {
			GameObject p = Obj (boss ? "boss" : "customer", at + Vector3.up * 2, m.bossCustomerContainer.transform);
			ShowBossOrCustomer person = p.AddComponent<ShowBossOrCustomer> ();
			person.isBoss = boss;
			person.person = Obj ("model", p.transform.position, p.transform);
			person.person.SetActive (false);
			// ShowAnimation plays the Animation on this same object, so the person would fail
			// without it.
			Anim (p, "default");
		}
		return m;
	}

	void BuildRider ()
	{
		rider = Obj ("PaperBoy", Vector3.zero, null, "boy");
		Box (rider, new Vector3 (1, 2, 1), true);
		// No gravity keeps the rider's body from falling.
		rider.AddComponent<Rigidbody> ().useGravity = false;
		rider.AddComponent<AudioSource> ();
		Anim (rider, "rig|TurnRight", "rig|TurnLeft", "rig|Cycle");
		GameObject body = Obj ("Body", Vector3.zero, rider.transform);
		body.AddComponent<SkinnedMeshRenderer> ();

		biker = rider.AddComponent<MoveWaypoints> ();
		biker.paperBoy = rider;
		// Relies on BuildRoute having filled mailboxes.
		foreach (Mailbox m in mailboxes)
			m.paperBoy = rider;
		biker.dt = turn;
		biker.sObject = obstacles;
		biker.streetlightObjects = streetlights;
		biker.signboardObjects = signboards;
		// One spawn point per street, at each street's first waypoint.
		biker.spawningwaypoints = streets.Select (t => t.GetChild (0).GetComponent<Waypoint> ()).ToArray ();
		GameObject pickup = Template ("NewspaperPickup", "newspaper");
		Box (pickup, new Vector3 (1, 1, 1), true);
		biker.newspaperObject = pickup;

		collectCoins = rider.AddComponent<CollectCoins> ();
		collectCoins.coinCollected = Clip ("coin", 0.3f);
		collectCoins.soundPowerupCollected = Clip ("powerup", 0.5f);
		collectCoins.particleEffects = Enumerable.Range (0, 7).Select (i => Obj ("effect" + i, Vector3.zero, rider.transform).AddComponent<ParticleSystem> ()).ToArray ();

		hitPoints = rider.AddComponent<HitPoints> ();
		hitPoints.hptext = Obj ("hp", Vector3.up * 2.5f, rider.transform).AddComponent<TextMesh> ();
		hitPoints.paperBoyBody = body;
		hitPoints.collisionEffect = Template ("CollisionEffect");
		hitPoints.hitSound = new[] { Clip ("hit1", 0.4f), Clip ("hit2", 0.4f) };
		hitPoints.hitSoundCar = Clip ("crash", 0.8f);

		sendNews = rider.AddComponent<SendNews> ();
		// World (1,1,0) with the rider at the origin, so the hand sits one unit right of the rider
		// and one unit up.
		sendNews.hand = Obj ("Hand", new Vector3 (1, 1, 0), rider.transform).transform;
		// Turned 45 degrees ahead of the rider's right: with a force of 1800 the paper goes 25 forward,
		// above the top speed of 15 plus the speed power-up's 8, so it reaches a mailbox ahead before the rider passes it.
		sendNews.hand.localRotation = Quaternion.Euler (0, 45, 0);
		GameObject paper = Template ("newspaper");
		Box (paper, Vector3.one * 0.4f, false);
		paper.AddComponent<Rigidbody> ().useGravity = false;
		paper.AddComponent<MeshRenderer> ();
		NewsPapers news = paper.AddComponent<NewsPapers> ();
		news.textures = new Texture[] { new Texture2D { name = "paper" } };
		// SendNews.SendNewspaper sets paperboy on this template and then instantiates it at the
		// hand's position and rotation.
		news.speed = 1800;
		sendNews.newspaper = paper;

		powerups = rider.AddComponent<PowerupManager> ();
		powerups.precisionMarker = Obj ("Precision", Vector3.zero, rider.transform);
		powerups.precisionMarker.AddComponent<PrecisionPowerup> ();
		// PowerupManager shows the marker only for the precision power-up's powerupTime.
		powerups.precisionMarker.SetActive (false);
		magnet = rider.AddComponent<Magnet> ();
		// Off until the magnet power-up enables it for powerupTime.
		magnet.enabled = false;
		rider.AddComponent<CollectLetters> ();

		left = Obj ("LeftControl", Vector3.zero).AddComponent<Controls> ();
		left.move = -1;
		left.key = KeyCode.A;
		right = Obj ("RightControl", Vector3.zero).AddComponent<Controls> ();
		right.key = KeyCode.D;
		// Program's 'a' and 'd' press KeyCode.A and KeyCode.D, so both controls drive the same
		// biker.
		left.biker = right.biker = biker;
	}

	void BuildHud ()
	{
		Transform canvas = Obj ("Canvas", Vector3.zero).AddComponent<Canvas> ().transform;
		statistics = UI<Statistics> ("Statistics", canvas);
		statistics.txtBlueMailbox = UI<Text> ("Blue", canvas);
		statistics.txtRedMailbox = UI<Text> ("Red", canvas);
		statistics.txtScore = UI<Text> ("Score", canvas);
		statistics.txtNumberOfCoins = UI<Text> ("Coins", canvas);
		statistics.txtDistance = UI<Text> ("Distance", canvas);
		statistics.txtNumberOfNewspapers = UI<Text> ("Newspapers", canvas);
		statistics.txtNumberOfNewspapers.gameObject.AddComponent<Animator> ();
		// The HUD label and CollectCoins share one Text.
		collectCoins.txtNumberOfNewspaper = statistics.txtNumberOfNewspapers;
		statistics.fillBar1 = UI<Image> ("FillBar1", canvas).transform;
		statistics.fillBar2 = UI<Image> ("FillBar2", canvas).transform;
		canvas.gameObject.AddComponent<SuccessRate> ().fillBar = statistics.fillBar1;

		hitPoints.hpImages = Enumerable.Range (0, 10).Select (i => UI<Image> ("life" + i, canvas).gameObject).ToArray ();
		hitPoints.plusSign = UI<Image> ("Plus", canvas).gameObject;
		collectCoins.powerupBigImages = Enumerable.Range (0, 6).Select (i => UI<Animator> ("BigPowerup" + i, canvas).gameObject).ToArray ();

		// The order fixes the indices used just below. PowerupManager ends each timed power-up
		// through these CollectCoins fields. Health and revive have no button because their
		// coroutine stops before it reaches the button.
		UsePowerup[] buttons = new[] { Constants.SPEED, Constants.MAGNET, Constants.DOUBLE_COINS, Constants.INDESTRUCTIBLE, Constants.PRECISION, Constants.ARMOR }.Select (id => {
			UsePowerup u = UI<Button> ("Powerup" + id, canvas).gameObject.AddComponent<UsePowerup> ();
			u.powerupID = id;
			u.txtNumber = UI<Text> ("Count", u.transform);
			u.imgPowerup = UI<Image> ("Icon", u.transform);
			return u;
		}).ToArray ();
		powerupButtons.AddRange (buttons);
		collectCoins.btnSpeed = buttons [0];
		collectCoins.btnMagnet = buttons [1];
		collectCoins.btnDoubleCoins = buttons [2];
		collectCoins.btnIndestructible = buttons [3];
		collectCoins.btnPrecision = buttons [4];
		collectCoins.btnArmor = buttons [5];

		gameOverPopup = Obj ("GameOverPopup", Vector3.zero, canvas);
		writeStatistics = gameOverPopup.AddComponent<WriteStatistics> ();
		writeStatistics.txtStatistics = UI<Text> ("Statistics", gameOverPopup.transform);
		writeStatistics.txtDate = UI<Text> ("Date", gameOverPopup.transform);
		writeStatistics.txtNumberOfCoins = UI<Text> ("Coins", gameOverPopup.transform);
		writeStatistics.txtNumberOfWheels = UI<Text> ("Wheels", gameOverPopup.transform);
		// Hidden at start. Program's loop ends once this popup becomes active.
		gameOverPopup.SetActive (false);
		hitPoints.gameOverPopup = gameOverPopup;

		tutorial = UI<Tutorial> ("Tutorial", canvas);
		tutorial.swipeLeft = UI<Image> ("SwipeLeft", canvas);
		tutorial.swipeRight = UI<Image> ("SwipeRight", canvas);
		tutorial.swipeText = UI<Image> ("SwipeText", canvas);
		tutorial.swipeText2 = UI<Image> ("SwipeText2", canvas);
		tutorial.swipeText3 = UI<Image> ("SwipeText3", canvas);
		tutorial.swipeText4 = UI<Image> ("SwipeText4", canvas);
		foreach (Image i in new[] { tutorial.swipeLeft, tutorial.swipeRight, tutorial.swipeText, tutorial.swipeText2, tutorial.swipeText3, tutorial.swipeText4 })
			i.fillAmount = 0;
		tutorial.buttonLeft = UI<Button> ("ButtonLeft", canvas);
		tutorial.buttonRight = UI<Button> ("ButtonRight", canvas);
		tutorial.buttonLeft.gameObject.AddComponent<Animator> ();
		tutorial.buttonRight.gameObject.AddComponent<Animator> ();
		// One hidden small arrow per power-up button, in the same order as the buttons.
		tutorial.powerupsSmallArrows = buttons.Select (b => {
			GameObject arrow = UI<Image> ("Arrow", b.transform).gameObject;
			arrow.SetActive (false);
			return arrow;
		}).ToArray ();

		// Starts at the first camera preset's position.
		GameObject cam = Obj ("Main Camera", new Vector3 (0, 4, -6), null, "MainCamera");
		cam.AddComponent<Camera> ();
		follow = cam.AddComponent<SmoothFallow> ();
		follow.target = rider.transform;
		cameraPresets = UI<ChangeCameraSmooth> ("CameraButton", canvas);
		cameraPresets.cameraFallow = follow;
		// Parallel arrays: preset k uses coordinates[k], lookMultipliers[k], far[k] and images[k],
		// so all four need the same length.
		cameraPresets.coordinates = new[] { new Vector3 (0, 4, -6), new Vector3 (0, 8, -10), new Vector3 (0, 2, -3) };
		cameraPresets.lookMultipliers = new[] { 1, 3, 5 };
		cameraPresets.far = new[] { 300f, 500f, 150f };
		cameraPresets.images = Enumerable.Range (0, 3).Select (i => UI<Image> ("Preset" + i, cameraPresets.transform).gameObject).ToArray ();
	}

	void BuildStreetLife ()
	{
		GameObject carObject = Obj ("car", Vector3.zero, null, "car");
		Box (carObject, new Vector3 (2, 1.5f, 4), true);
		carObject.AddComponent<Rigidbody> ().useGravity = false;
		car = carObject.AddComponent<MoveWaypoints> ();
		car.isBiker = false;
		car.lane = 3;
		car.paperBoy = rider;
		// All 40 waypoints can spawn the car; the street objects carry no Waypoint.
		car.spawningwaypoints = streets.SelectMany (t => t.GetComponentsInChildren<Waypoint> ()).ToArray ();
		carObject.AddComponent<AnimationOfCarOnTouch> ();

		// Street1's waypoint 5 is at (39,0,23), so the dog starts at (34,0,23) with a wide 10 x 2
		// x 3 trigger.
		GameObject dogObject = Obj ("dog", streets [1].GetChild (5).position - Vector3.right * 5, null, "longtrigger");
		Box (dogObject, new Vector3 (10, 2, 3), true);
		dogObject.AddComponent<AudioSource> ().clip = Clip ("bark", 1);
		Anim (dogObject, "idle", "run", "death");
		GameObject smaller = Obj ("bite", dogObject.transform.position, dogObject.transform, "dog");
		// The small "dog" trigger starts disabled.
		Box (smaller, Vector3.one, true).enabled = false;
		smaller.AddComponent<AudioSource> ();
		smaller.AddComponent<DogHitted> ().clips = new[] { Clip ("yelp", 0.5f) };
		dog = dogObject.AddComponent<DogBehaviour> ();
		dog.animationName = "idle";
		dog.smallerTrigger = smaller;
		// Needs follow, so BuildHud must already have run.
		dog.sf = follow;
		dog.paperBoyObject = rider;

		// Street2's waypoint 5 is at (16,0,42), so the letter floats at (16,1,42).
		GameObject letterObject = Obj ("letterB", streets [2].GetChild (5).position + Vector3.up, null, "longtrigger");
		Box (letterObject, Vector3.one, true);
		letter = letterObject.AddComponent<Letter> ();
		letter.value = "B";
		letter.paperBoy = rider;
	}
}
