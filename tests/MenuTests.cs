/*
 * Two xUnit tests drive menu behaviours through the Play and Host helpers: each starts from
 * Play.Fresh, builds objects with Make or Host.Build, advances simulated time with Play.For or
 * Host.Step, then asserts on state. The first covers MusicHandler: the saved volume on start,
 * moving to another theme once a clip stops, StopMusic and ContinueMusic, volumes clamped and
 * saved through Constants, Testiranje restoring the saved volume, and a reload keeping one playing
 * instance. The second covers the cube that animates and loads GameScene, screen switching,
 * popups, the back button that brings time to zero and resuming a scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void MusicPlaysAtTheSavedVolumeMovesOnStopsContinuesAndVolumesAreClampedAndSaved ()
	{
		Play.Fresh ();
		// The volume is saved before the scene loads, so the handler has to read it on start to
		// play at 0.3.
		PlayerPrefs.SetFloat ("musicVolume", 0.3f);
		GameScene s = GameScene.Load ();
		MusicHandler music = MusicHandler.Instance;
		Assert.True (music.audio.isPlaying);
		Assert.Equal (0.3f, music.audio.volume);
		// Once the clip is stopped, within 0.1 s music must play again with one of mainThemes
		// after the first (Skip(1)).
		music.audio.Stop ();
		Play.For (0.1f);
		Assert.True (music.audio.isPlaying);
		Assert.Contains (music.audio.clip, music.mainThemes.Skip (1));
		music.StopMusic ();
		Play.For (0.1f);
		Assert.False (music.audio.isPlaying);
		Make<ContinueMusic> ("Continue").Continue ();
		Assert.True (music.audio.isPlaying);
		Constants constants = Object.FindObjectOfType<Constants> ();
		// 1.5 lies above the range and is expected to come back as 1, both on the audio source and
		// under "musicVolume"; the sound volume 0.2 has to reach the rider's AudioSource.
		constants.SetMusicVolume (1.5f);
		constants.SetSoundsVolume (0.2f);
		Assert.Equal (1f, music.audio.volume);
		Assert.Equal (0.2f, s.rider.audio.volume);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("musicVolume"));
		Assert.Equal (0.2f, constants.GetSoundVolume ());
		// Zeroing the volume by hand, then creating Testiranje, has to bring back the saved value
		// 1.
		music.audio.volume = 0;
		Make<Testiranje> ("Check");
		Assert.Equal (1f, music.audio.volume);
		// After a reload MusicHandler.Instance stays the first object; a second handler exists,
		// yet only one of the two plays.
		Host.Load ("GameScene");
		Assert.Same (music, MusicHandler.Instance);
		Assert.Equal (2, Object.FindObjectsOfType<MusicHandler> ().Length);
		Assert.Single (Object.FindObjectsOfType<MusicHandler> (), m => m.audio.isPlaying);
	}

	[Fact]
	public void ScreensSwitchPopupsCloseTheCubeLoadsTheGameAndTheBackButtonStopsTime ()
	{
		Play.Fresh ();
		// These scene builders give small worlds, so loading a scene by name needs none of the
		// real game.
		Host.Register ("GameScene", () => new GameObject ("GameWorld"));
		Host.Register ("Menu", () => new GameObject ("MenuWorld"));
		GoToSceneAnimated cube = null;
		Host.Build (() => {
			cube = Make<GoToSceneAnimated> ("Play");
			cube.gameObject.AddComponent<BoxCollider> ();
			cube.gameObject.AddComponent<AudioSource> ();
			cube.g = new GameObject ("Cube");
			cube.g.AddComponent<Animation> ();
			cube.animacija = "kocka";
			cube.otherMenuButtons = new[] { Make<BoxCollider> ("Shop").gameObject };
			cube.loadingSceneText = new GameObject ("Loading");
			cube.loadingSceneText.SetActive (false);
		});
		// SendMessage("OnMouseDown") stands for a click on the cube; the other menu buttons lose
		// their colliders at once.
		cube.SendMessage ("OnMouseDown");
		Assert.False (cube.otherMenuButtons [0].GetComponent<BoxCollider> ().enabled);
		// Timing expected: the "kocka" animation plays by 0.3 s, the loading text shows by 1.8 s,
		// and since Application.LoadLevel only records the level, it is loaded by the next
		// Host.Step.
		Play.For (0.3f);
		Assert.True (cube.g.animation.IsPlaying ("kocka"));
		Play.For (1.5f);
		Assert.True (cube.loadingSceneText.activeSelf);
		Host.Step (Play.Frame);
		Assert.Equal ("GameScene", Application.loadedLevelName);

		GoToScreen go = null;
		ClosePopup close = null;
		LookNFeelItemButtonsAnimation back = null;
		Host.Build (() => {
			go = Make<GoToScreen> ("Settings");
			go.screenToHide = new GameObject ("Menu");
			go.screenToShow = new GameObject ("SettingsScreen");
			go.screenToShow.SetActive (false);
			close = Make<ClosePopup> ("Close");
			close.windowToClose = new GameObject ("Popup");
			back = Make<LookNFeelItemButtonsAnimation> ("Back");
			back.isBackButton = true;
			back.tsz = back.gameObject.AddComponent<TimescaleToZero> ();
		});
		go.OpenScreen ();
		Assert.False (go.screenToHide.activeSelf);
		Assert.True (go.screenToShow.activeSelf);
		close.ClosePopupWindow ();
		Assert.False (close.windowToClose.activeSelf);
		// After 0.5 s the back button's TimescaleToZero has brought Time.timeScale to 0 and the
		// button's scale ends at one.
		Play.For (0.5f);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (Vector3.one, back.transform.localScale);
		GotoScene resume = Make<GotoScene> ("Resume");
		resume.sceneMine = "Menu";
		// OpenScene has to put timeScale back to 1 at once, while "Menu" is loaded only by the
		// following step.
		resume.OpenScene ();
		Assert.Equal (1f, Time.timeScale);
		Host.Step (Play.Frame);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}
