/*
 * Plays the game end to end through Host: each test resets shared state with Open, loads a scene
 * as the host does, then types commands through Do and checks the result. Engine, PlayerPrefs,
 * Time, Input and scoreGUI.gameover are static, so the assembly attribute below stops tests from
 * running in parallel, and each test must begin with Open. Checks read preferences, the style
 * names from the last GUI repaint, object activity and positions. Waits count frames of 0.02 s, so
 * 1.1 s is 55 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the start command does: the scenes that example/ builds, the
/// engine stand-in's frames, and the commands that a user types.
/// </summary>
public class GameTests {

	/// <summary>
	/// Registering only fills a dictionary, so doing it once for the class is enough.
	/// </summary>
	static GameTests() {
		Scenes.Register();
	}

	/// <summary>Fresh preferences (key=value), then the scene loaded and its first frame run.</summary>
	static void Open(string scene, params string[] prefs) {
		// DeleteAll leaves the dictionary non-null, so a playerprefs.txt left by an earlier Save
		// is never read back into a test.
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs.Select(p => p.Split('=')))
			PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
		// A test that ends paused or at game over leaves timeScale at 0 and gameover set; both are
		// reset here, as is Quit.
		Time.timeScale = 1;
		scoreGUI.gameover = false;
		Engine.Quit = false;
		Host.Open(scene);
	}

	static void Do(params string[] commands) {
		foreach (var command in commands) Host.Command(command);
	}

	/// <summary>
	/// Engine.Drawn holds only the last repaint pass, so these see what the latest frame showed.
	/// </summary>
	static bool Drawn(string style) { return Engine.Drawn.Any(d => d.style == style); }
	static string[] Texts(string style) { return Engine.Drawn.Where(d => d.style == style).Select(d => d.text).ToArray(); }
	static GameObject Named(string name) { return Host.Named(name); }
	/// <summary>
	/// The prefab cars sit under an inactive root, so this finds the active clone.
	/// </summary>
	static GameObject Car { get { return GameObject.FindGameObjectWithTag("car"); } }
	static float Fuel { get { return Named("fuel GUI").GetComponent<fuelgui>().x; } }

	[Fact]
	public void Start_OpensTheMainMenu() {
		Open("initialise");
		Assert.Equal("mainmenu", Engine.Scene);
	}

	[Fact]
	public void MainMenu_PlayGarageMusicExitAndBackKey() {
		Open("mainmenu");
		Do("click musicOFF");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(Named("mainmenu").GetComponent<AudioSource>().isPlaying);
		Do("click musicON");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(Named("mainmenu").GetComponent<AudioSource>().isPlaying);
		// Quit is only a flag here; the scene keeps running, so the test clears it and later
		// clicks still reach the menu.
		Do("key Escape");
		Assert.True(Engine.Quit);
		Engine.Quit = false;
		Do("click leaderboard");
		Assert.True(Engine.Quit);
		Do("click play");
		Assert.Equal("garage", Engine.Scene);
		Open("mainmenu");
		Do("click garage");
		Assert.Equal("garage", Engine.Scene);
	}

	[Fact]
	public void Shop_ShowsCoinsAndPacksSetOnlyTheFlag() {
		Open("shop", "coins=500");
		Assert.Equal(new[] { "500 " }, Texts("coinscount"));
		Do("click coin1m");
		Assert.Equal(1, PlayerPrefs.GetInt("flag"));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Do("click back");
		Assert.Equal("mainmenu", Engine.Scene);
		Open("shop");
		Do("key Escape");
		Assert.Equal("mainmenu", Engine.Scene);
	}

	[Fact]
	public void Garage_SwitchesCarsAfterTheLockout() {
		Open("garage");
		// A press at once does nothing. After 55 frames, one press moves on a car, and the next
		// falls in the new lockout, so car2 stays hidden.
		Do("key RightArrow");
		Assert.False(Named("car1").activeInHierarchy);
		Do("wait 1.1", "key RightArrow", "key RightArrow");
		Assert.True(Named("car1").activeInHierarchy);
		Assert.False(Named("car2").activeInHierarchy);
		Assert.True(Named("car0").GetComponent<Rigidbody2D>().velocity.x > 0);
		// 2.2 s is 110 frames. Positions are float sums of velocity times 0.02, hence the ranges.
		Do("wait 2.2");
		Assert.False(Named("car0").activeInHierarchy);
		Assert.Equal(-12, Named("car0").transform.position.x);
		Assert.InRange(Named("car1").transform.position.x, -0.1f, 0.1f);
		Assert.True(Named("lock1").activeInHierarchy);
		Do("click prev", "wait 2.2");
		Assert.False(Named("car1").activeInHierarchy);
		Assert.InRange(Named("car0").transform.position.x, -0.1f, 0.1f);
	}

	/// <summary>Opens the garage on car 1 and presses Select.</summary>
	static void SelectCar1(params string[] prefs) {
		Open("garage", prefs);
		// The steps wait out the lockout, move to car 1, let the slide finish, then select.
		Do("wait 1.1", "key RightArrow", "wait 2.2", "click select");
	}

	[Fact]
	public void Garage_BuysACarWithTheExactPrice() {
		// The balance ends at 0, so 10000 is exactly car 1's price.
		SelectCar1("coins=10000");
		Assert.True(Drawn("popupbg"));
		Do("click yes");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.True(Drawn("unlockedgui"));
		Assert.False(Drawn("popupbg"));
		// 2.1 s is 105 frames, by which time the unlocked banner is gone.
		Do("wait 2.1");
		Assert.False(Drawn("unlockedgui"));
	}

	[Fact]
	public void Garage_SelectsCarZeroAndGoesBack() {
		Open("garage", "carselected=5");
		Do("click select");
		Assert.Equal(0, PlayerPrefs.GetInt("carselected"));
		Assert.Equal("levelselection", Engine.Scene);
		Open("garage");
		Do("click back");
		Assert.Equal("mainmenu", Engine.Scene);
		Open("garage");
		Do("key Escape");
		Assert.Equal("mainmenu", Engine.Scene);
	}

	[Fact]
	public void Buying_OneCoinShort_ShowsLockedAndTakesNothing() {
		// One coin short of the 10000 that car 1 costs.
		SelectCar1("coins=9999");
		Do("click yes");
		Assert.True(Drawn("lockedgui"));
		Assert.Equal(9999, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
		Do("click select", "click no");
		Assert.False(Drawn("popupbg"));

		// One short of 300000, which LevelSelection_BuysAndPlaysALevel spends in full.
		Open("levelselection", "coins=299999");
		Do("click fwd", "click select", "click yes");
		Assert.True(Drawn("lockedgui"));
		Assert.Equal(299999, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("level1"));
	}

	[Fact]
	public void Select_OwnedGoesOn_LockedOpensThePopup() {
		// Owning car 1 lets select go straight on without spending.
		SelectCar1("car1=1", "coins=10000");
		Assert.Equal("levelselection", Engine.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("carselected"));
		Assert.Equal(10000, PlayerPrefs.GetInt("coins"));

		Open("levelselection", "level2=1");
		// One step forward reaches level1, which is not owned, so the popup opens; two steps reach
		// the owned level2.
		Do("click fwd", "click select");
		Assert.True(Drawn("popupbg"));
		Assert.Equal("levelselection", Engine.Scene);
		Do("click no", "click fwd", "click select");
		Assert.Equal("test", Engine.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("levelselected"));
	}

	[Fact]
	public void LevelSelection_BuysAndPlaysALevel() {
		Open("levelselection", "coins=300000", "levelselected=3");
		Assert.True(Named("lock1").activeInHierarchy);
		Do("click fwd", "click select", "click yes", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		Assert.True(Drawn("unlockedgui"));
		Assert.False(Named("lock1").activeInHierarchy);
		// Going back and forward returns to level1, now owned, so select starts the drive with it.
		Do("click prev", "click fwd", "click select");
		Assert.Equal(1, PlayerPrefs.GetInt("levelselected"));
		Assert.Equal("test", Engine.Scene);
		Open("levelselection");
		Do("click back");
		Assert.Equal("garage", Engine.Scene);
		Open("levelselection");
		Do("key Escape");
		Assert.Equal("garage", Engine.Scene);
	}

	[Fact]
	public void Drive_TurnsOnTheLevelAndMakesTheCar() {
		// The indexes line up: levelselected 2 shows level2 and plays the loader's third source,
		// and carselected 3 clones car3.
		Open("test", "levelselected=2", "carselected=3", "sound=1");
		Assert.True(Named("level2").activeInHierarchy);
		Assert.False(Named("level0").activeInHierarchy);
		Assert.Equal(new[] { false, false, true, false, false }, Named("loader").GetComponents<AudioSource>().Select(a => a.isPlaying));
		Assert.Equal("car3(Clone)", Car.name);
		// Copy moves the clone and its children to the spawn point, which is (0, 3, 0).
		Assert.Equal(new Vector3(0, 3, 0), Car.transform.position);
	}

	[Fact]
	public void Driving_WheelsPitchBrakeResetAndSpeed() {
		Open("test");
		var wheel = Car.GetComponent<PlayerControl>().Wheels[0].GetComponent<Rigidbody2D>();
		// 0.2 s holds RightArrow for 10 frames, and 0.4 s holds LeftArrow for 20.
		Do("hold RightArrow 0.2");
		Assert.True(wheel.angularVelocity < 0);
		Do("hold LeftArrow 0.4");
		Assert.True(wheel.angularVelocity > 0);
		Do("hold Space 0.1");
		Assert.Equal(0, wheel.angularVelocity);
		var sound = Car.GetComponent<AudioSource>();
		float pitch = sound.pitch;
		Do("touch race 0.5");
		Assert.True(sound.pitch > pitch + 0.3f);
		Do("wait 1");
		Assert.True(sound.pitch < pitch);
		// The car is tipped and moved so that the effect of R shows: the rotation returns to
		// identity, x stays 5 and y goes to 3.
		Car.transform.rotation = Quaternion.Euler(0, 0, 120);
		Car.transform.position = new Vector2(5, -2);
		Do("key R");
		Assert.Equal(Quaternion.identity, Car.transform.rotation);
		Assert.Equal(new Vector3(5, 3, 0), Car.transform.position);
		// push sets velocity x to 4 without a frame; the 5 frames of 0.1 s then show 20 on the
		// speed text and the needle at -10 degrees.
		Do("push 4", "wait 0.1");
		Assert.Equal("20", Named("speed").GetComponent<GUIText>().text);
		Assert.Equal(-10, Named("speedmeter_line").transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void PickUps_CoinFuelAndObstacles() {
		Open("test");
		// Each hit makes a fresh coin object; two coins score 20, and each coin object is removed.
		Do("hit coin", "hit coin");
		Assert.Equal(new[] { "20" }, Texts("scoregui"));
		Assert.Null(GameObject.FindGameObjectWithTag("coin"));
		// Fuel is checked in a narrow window after 100 frames and one refill.
		Do("wait 2", "hit fuel");
		Assert.InRange(Fuel, 0.1929f, 0.193f);
		// The obstacle outlives its hit frame and is gone within 10 frames.
		Do("hit obstacle");
		Assert.NotNull(GameObject.FindGameObjectWithTag("obstacle"));
		Do("wait 0.2");
		Assert.Null(GameObject.FindGameObjectWithTag("obstacle"));
		// After 100 frames at velocity 30, the back collider is hit by naming it and must still be
		// about 20 units behind the car.
		Do("push 30", "wait 2", "hit obstacle back collider");
		Assert.Null(GameObject.FindGameObjectWithTag("obstacle"));
		Assert.InRange(Named("back collider").transform.position.x - Car.transform.position.x, -21, -19);
	}

	[Fact]
	public void FuelRunsOut_GameOverPanelThenHomeOrRestart() {
		// Five coins plus the score of 10 from one coin give 15 at game over.
		Open("test", "coins=5");
		Do("hit coin", "wait 5");
		Assert.True(Fuel < 0.193f - 0.02f);
		// 38 s of drain in all reaches game over.
		Do("wait 33");
		Assert.True(scoreGUI.gameover);
		Assert.True(Drawn("bg"));
		Assert.Equal(new[] { "SCORE : ", "10", "HIGH SCORE : ", "10" }, Texts("gmscore"));
		Assert.Equal(15, PlayerPrefs.GetInt("coins"));
		Assert.Equal(10, PlayerPrefs.GetInt("hscore"));
		// GameObject.Find skips inactive objects, so null means these are hidden or removed.
		Assert.Null(GameObject.Find("speedometer"));
		Assert.Null(GameObject.Find("fuel GUI"));
		Assert.Null(GameObject.Find("reset"));
		Assert.Equal(0, Time.timeScale);
		Do("click home");
		Assert.Equal("mainmenu", Engine.Scene);
		Assert.Equal(1, Time.timeScale);

		Open("test");
		// 38 s with no pickup also reaches game over, so the restart button is drawn.
		Do("wait 38");
		int loads = Engine.Loads;
		Do("click restart");
		// Restart reloads the same scene, so Loads rises by exactly one.
		Assert.Equal(loads + 1, Engine.Loads);
		Assert.Equal("test", Engine.Scene);
		Assert.False(scoreGUI.gameover);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOver_KeepsAHigherHighScoreAndAddsCoinsOnce() {
		Open("test", "hscore=100", "coins=1");
		// The extra second after game over shows that coins are added once: 1 + 10 = 11, while the
		// stored 100 beats the score of 10.
		Do("hit coin", "wait 38", "wait 1");
		Assert.Equal(100, PlayerPrefs.GetInt("hscore"));
		Assert.Equal(11, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Pause_BackKeyAndButtonStopTime() {
		Open("test");
		// Paused, timeScale is 0, so deltaTime is 0 and FixedUpdate is skipped; the frames of a
		// wait still run, yet fuel does not drain.
		Do("wait 1", "key Escape");
		float fuel = Fuel;
		Do("wait 1");
		Assert.Equal(fuel, Fuel);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("resume") && Drawn("home") && Drawn("restart"));
		Do("key Escape", "wait 1");
		Assert.False(Drawn("resume"));
		Assert.True(Fuel < fuel);
		Do("click pause", "click resume");
		Assert.Equal(1, Time.timeScale);
		int loads = Engine.Loads;
		Do("click pause", "click restart");
		Assert.Equal(loads + 1, Engine.Loads);
		Do("click pause", "click home");
		Assert.Equal("mainmenu", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Course_FollowsTheCarAndMakesAndRemovesTrackAndBackgrounds() {
		Open("test");
		// 500 frames. Track positions are rounded to one decimal because they come from float
		// sums.
		Do("push 30", "wait 10");
		float x = Car.transform.position.x;
		Assert.Equal(x, Named("Main Camera").transform.position.x);
		var tracks = Engine.Objects.Where(o => o.name.StartsWith("track") && o.name.EndsWith("(Clone)")).Select(o => o.transform.position.x).OrderBy(t => t).ToArray();
		Assert.Equal(new[] { 245.6f, 307f }, tracks.Select(t => (float)System.Math.Round(t, 1)));
		var backgrounds = Engine.Objects.Where(o => o.name == "background(Clone)").Select(o => o.transform.position.x).OrderBy(b => b).ToArray();
		Assert.Equal(new float[] { 250, 300, 350 }, backgrounds);
	}

	[Fact]
	public void TouchControls_RaceBrakeAndReset() {
		Open("test");
		var wheel = Car.GetComponent<PlayerControl>().Wheels[0].GetComponent<Rigidbody2D>();
		// 0.3 s is 15 touch frames: Began, 13 Stationary, then Ended, after which guicontrol.right
		// must be clear.
		Do("touch race 0.3");
		Assert.True(wheel.angularVelocity < 0);
		Assert.False(guicontrol.right);
		Do("touch break 0.3");
		Assert.True(wheel.angularVelocity > 0);
		// Turned upside down so that the reset button's effect shows.
		Car.transform.rotation = Quaternion.Euler(0, 0, 180);
		Do("touch reset 0.1");
		Assert.Equal(Quaternion.identity, Car.transform.rotation);
		Assert.False(guicontrol.reset);
	}
}
