/*
 * Runs Program.Main on a scene name and input lines fed through Console.In, captures Console.Out,
 * then checks the printed lines and the static state left behind: the last scene's objects,
 * PlayerPrefs, TeamSelectButton's flag numbers and TimeController.gameRunning. Screen points below
 * are centres of the rectangles Program builds, and helpers compose input lines and pick the lines
 * each show prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program as the README does, on a scene and typed input, with fresh preferences.</summary>
public class GameTests
{
	/// <summary>
	/// Arrows span x 150 to 250 on the left and 550 to 650 on the right, y 400 to 450 up and 150 to
	/// 200 down, so (200, 420) is the upper left arrow.
	/// </summary>
	const string PUp = "200 420", PDown = "200 170", OpUp = "600 420", OpDown = "600 170";
	/// <summary>
	/// With the first button at y 500 to 550 and each next one 60 lower, these centres follow the
	/// button enum's order.
	/// </summary>
	const string Play = "400 520", Speaker = "400 460", Sound = "400 400", Score = "400 340", Credit = "400 280", MoreGames = "400 220", RateUs = "400 160";

	public GameTests()
	{
		// Deleting matters because SetInt rewrites the whole file and GetInt gives 0 for any
		// missing key.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests-playerprefs.txt");
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>
	/// Main returns once input ends, so an empty input runs only the scene's Start and no frame.
	/// </summary>
	static string Run(string input, params string[] args)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		Program.Main(args);
		return output.ToString();
	}

	/// <summary>
	/// move first makes the button hovered, so down records it as pressed and up sends it
	/// OnMouseUp: three frames in all.
	/// </summary>
	static string Click(string at) => $"move {at}\ndown {at}\nup {at}\n";
	/// <summary>
	/// Reads the objects of the scene loaded last, as left after Run returns.
	/// </summary>
	static string Texture(string name) => GameObject.Find(name).GetComponent<GUITexture>().texture.name;
	static Rigidbody Ball(string name) => GameObject.Find(name).rigidbody;
	/// <summary>
	/// Index 0 is the line from the first show; the " active=" suffix keeps "Play" from matching
	/// another name that starts with it.
	/// </summary>
	static string[] Shown(string output, string name) => output.Split('\n').Where(l => l.StartsWith(name + " active=")).ToArray();

	[Fact]
	public void TeamSelectStoresTheFirstTeamsAndShowsTheStoredFlags()
	{
		PlayerPrefs.SetInt("sound", 1);
		Assert.Contains("sound: swipe", Run("", "teamselect"));
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("playerteam"), PlayerPrefs.GetInt("oppentsteam")));
		Assert.Equal(("flag_0", "flag_1"), (Texture("selectionmenu/player"), Texture("selectionmenu/opponent")));

		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("playerteam", 3);
		PlayerPrefs.SetInt("oppentsteam", 4);
		Assert.DoesNotContain("swipe", Run("", "teamselect"));
		Assert.Equal(("flag_3", "flag_4"), (Texture("selectionmenu/player"), Texture("selectionmenu/opponent")));
	}

	[Fact]
	public void PlayerArrowStepsOverTheOpponentAndSwapsTheFlagOnceTheOutAnimationEnds()
	{
		PlayerPrefs.SetInt("sound", 1);
		// The second click falls during player_out and is ignored; wait 30 is 0.6 s, past the 0.5
		// s out clip, so the second show sees player_in.
		var output = Run(Click(PUp) + Click(PUp) + "show\nwait 30\nshow\nwait 30\n" + Click(PUp), "teamselect");
		Assert.Contains("sound: click", output);
		var player = Shown(output, "player");
		Assert.Contains("texture=flag_0", player[0]);
		Assert.Contains("playing=player_out", player[0]);
		Assert.Contains("texture=flag_2", player[1]);
		Assert.Contains("playing=player_in", player[1]);
		Assert.Contains("texture=flag_2", Shown(output, "flag")[0]);
		// 0 skips the opponent's 1 to 2, the click during the animation is ignored, then 2 steps to 3.
		Assert.Equal(3, TeamSelectButton.p_flage_no);
		Assert.Equal(3, PlayerPrefs.GetInt("playerteam"));
	}

	[Fact]
	public void OpponentArrowStepsTheOpponentsFlag()
	{
		// wait 60 lets both clips end before the stored team and shown flag are read.
		var output = Run(Click(OpUp) + "show\nwait 60\n", "teamselect");
		Assert.Contains("playing=opponent_out", Shown(output, "opponent")[0]);
		Assert.Equal(2, PlayerPrefs.GetInt("oppentsteam"));
		Assert.Equal("flag_2", Texture("selectionmenu/opponent"));
	}

	/// <summary>
	/// Columns: the arrow, the stored player and opponent teams, then both after one click; PDown
	/// from 3 jumps the opponent's 2 to 1, while PDown from 1 with the opponent on 0 has nowhere to
	/// go and stays.
	/// </summary>
	[Theory]
	[InlineData(PUp, 4, 5, 4, 5)]
	[InlineData(PUp, 5, 0, 5, 0)]
	[InlineData(PDown, 3, 2, 1, 2)]
	[InlineData(PDown, 1, 0, 1, 0)]
	[InlineData(PDown, 0, 3, 0, 3)]
	[InlineData(OpUp, 3, 2, 3, 4)]
	[InlineData(OpUp, 5, 4, 5, 4)]
	[InlineData(OpDown, 0, 4, 0, 3)]
	[InlineData(OpDown, 0, 1, 0, 1)]
	public void FlagsStepOverEachOtherWithin0To5(string arrow, int player, int opponent, int playerAfter, int opponentAfter)
	{
		PlayerPrefs.SetInt("playerteam", player);
		PlayerPrefs.SetInt("oppentsteam", opponent);
		Run(Click(arrow), "teamselect");
		Assert.Equal((playerAfter, opponentAfter), (TeamSelectButton.p_flage_no, TeamSelectButton.op_flage_no));
	}

	[Fact]
	public void PlayLoadsGamePlay()
	{
		// The GamePlay scene asked for in the last frame is built before Run returns, so Find sees
		// its objects.
		Assert.Contains("scene loaded: GamePlay", Run(Click(Play), "menu"));
		Assert.NotNull(GameObject.Find("controller"));
	}

	[Fact]
	public void AnOpenPanelBlocksTheMenuButtons()
	{
		// Score opens its panel first; the Credit click and touch after it change neither the
		// panel nor the button picture.
		var output = Run(Click(Score) + Click(Credit) + $"touch began {Credit}\ntouch ended {Credit}\nshow\n", "menu");
		Assert.Contains("active=True", Shown(output, "ScorePanel")[0]);
		Assert.Contains("active=False", Shown(output, "CreditPanel")[0]);
		Assert.Contains("texture=Credit_normal", Shown(output, "Credit")[0]);
	}

	[Fact]
	public void BackKeyOnAndroidClosesThePanelThenQuits()
	{
		// Without the android argument back does nothing; with it the first back closes the open
		// panel and the second quits.
		Assert.DoesNotContain("quitting", Run("back\n", "menu"));
		var output = Run(Click(Credit) + "back\nshow\nback\n", "menu", "android");
		Assert.Contains("active=False", Shown(output, "CreditPanel")[0]);
		Assert.Contains("quitting", output);
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheirStorePages()
	{
		var output = Run(Click(MoreGames) + Click(RateUs), "menu");
		Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("URL opened: https://play.google.com/store/apps/")));
	}

	[Fact]
	public void PointerAndTouchHighlightTheButtonAndTouchRunsItsAction()
	{
		PlayerPrefs.SetInt("sound", 1);
		var output = Run($"move {Score}\nshow\nmove 10 10\nshow\ntouch began {Play}\nshow\ntouch ended 10 10\ntouch began {Score}\ntouch ended {Score}\nshow\n", "menu");
		var score = Shown(output, "Score");
		Assert.Contains("texture=Score_highlighted", score[0]);
		Assert.Contains("texture=Score_normal", score[1]);
		Assert.Contains("texture=Play_highlighted", Shown(output, "Play")[2]);
		Assert.Contains("sound: click", output);
		Assert.DoesNotContain("scene loaded", output);
		Assert.Contains("texture=Score_normal", score[3]);
		Assert.Contains("active=True", Shown(output, "ScorePanel")[3]);
	}

	[Fact]
	public void SpeakerAndSoundSwitchTheSoundAndTheMusic()
	{
		// The touch on Play only shows that a click sound now plays once sound is on.
		var output = Run(Click(Speaker) + $"touch began {Play}\n", "menu");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("music started: menu_music\n", output);
		Assert.Contains("sound: click", output);
		Assert.Contains("music started", Run("", "menu"));
		Assert.Contains("music stopped: menu_music", Run(Click(Sound), "menu"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.DoesNotContain("music started", Run("", "menu"));
	}

	[Fact]
	public void ABallIsGrabbedDraggedInsideTheBoxAndFlickedAboveY20()
	{
		// Pixel (400, 36) aims about 0.508 down per unit of z from the camera at y 40, z -60, so
		// at z 0 the ray is near y 9.5, inside ball 3 (y 9 to 11).
		var output = Run("down 400 36\ndrag 400 80\nshow\ndrag 500 80\nshow\ndrag 400 80\ndrag 400 200\n", "GamePlay");
		var ball = Shown(output, "Basketball_3");
		Assert.Contains("position=(0.0, 10.4, 0.0) velocity=(0.0, 0.0, 0.0) kinematic=True", ball[0]);
		Assert.Contains("kinematic=False", ball[1]);
		// Target (0, 25, 25) from the controller at the origin, times power 20, on top of up x speed 10.
		Assert.Equal((0f, 20f, 10f), (Ball("Basketball_3").velocity.x, Ball("Basketball_3").velocity.y, Ball("Basketball_3").velocity.z));
		Assert.False(Ball("Basketball_3").isKinematic);
	}

	[Fact]
	public void APressGrabsOnlyTheNewBallAfterAReleaseOverNothing()
	{
		// Ball 1 is let go above the court, where the ray hits nothing; ball 3 is then pressed and dragged.
		Run("down 330 36\nup 400 400\ndown 400 36\ndrag 400 80\n", "GamePlay");
		// The last argument is a precision of one decimal place.
		Assert.Equal(10.4f, Ball("Basketball_3").transform.position.y, 1);
		Assert.Equal(10f, Ball("Basketball_1").transform.position.y, 1);
	}

	[Theory]
	[InlineData("400 70", true)]   // y 9 on the front at z 10
	[InlineData("400 60", false)]  // y 7.7 on the front
	[InlineData("400 240", false)] // the top at z 27
	[InlineData("400 250", true)]  // the top at z 44
	public void AReleaseThrowsOnlyInsideTheThrowZones(string at, bool thrown)
	{
		// down grabs ball 3, the release point alone decides the throw, and the closing drag has
		// no press.
		Run($"down 400 36\nup {at}\ndrag 400 80\n", "GamePlay");
		Assert.Equal(thrown, Ball("Basketball_3").velocity.y > 0);
		// Either way the ball is let go: a later drag without a press leaves it to physics.
		Assert.False(Ball("Basketball_3").isKinematic);
	}

	[Fact]
	public void NoInputIsReadOnceTheRoundIsOver()
	{
		// 2990 frames are 59.8 s, so the first throw lands inside the 60 s round; two more frames
		// and wait 10 take the clock past 60 s before ball 1 is pressed.
		Run("wait 2990\ndown 400 36\nup 400 70\nwait 10\ndown 330 36\nup 330 70\n", "GamePlay");
		Assert.NotEqual(0f, Ball("Basketball_3").velocity.y);
		Assert.False(TimeController.gameRunning);
		Assert.Equal(0f, Ball("Basketball_1").velocity.y);
	}

	[Fact]
	public void TheSingleBallIsThrownOncePerPressWhenReleasedAwayFromIt()
	{
		// The first release over the ball throws nothing, the second press released away from it
		// throws once, and the extra up without a press adds no throw.
		var output = Run("down 400 36\nup 400 36\ndown 400 36\nup 400 120\nup 400 120\n", "oneball");
		Assert.Single(output.Split('\n'), l => l == "(0.0, 15.8, 10.0)");
		Assert.Equal(21.24f, Ball("Basketball_2").velocity.y, 2);
		Assert.Equal(15.56f, Ball("Basketball_2").velocity.z, 2);
	}
}
