/*
 * Checks the loading ball, the arena theme and the look-at yaw. Each test saves values in
 * ObscuredPrefs before building the scene.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ArenaTests {

	[Fact]
	public void LoadingScreenShowsTheSavedBall () {
		ObscuredPrefs.SetInt("YourCurrentBall", 1);
		LoadingScreenBall ball = Scenes.LoadingScreen("Classic", "Fire", "Ice");
		Assert.Equal("Balls/Fire", ball.ChangeBallMaterial.GetTexture("_MainTex").name);
	}

	[Fact]
	public void LocationThemesTheArenaAndDecidesTheDust () {
		ObscuredPrefs.SetInt("GameMode", 1);
		ObscuredPrefs.SetInt("TargetScoreStage", 0);
		ObscuredPrefs.SetInt("LocationDesign", 1);
		LocationScript arena = Scenes.Arena();
		Assert.Equal("Walls/Arab", arena.WallMaterial.GetTexture("_MainTex").name);
		Assert.Equal("Floor/Arab", arena.FloorMaterial.GetTexture("_MainTex").name);
		Assert.True(arena.DustGO && arena.DustGO.activeSelf);

		ObscuredPrefs.SetInt("LocationDesign", 10);
		arena = Scenes.Arena();
		Assert.Equal("Floor/Industrial Winter", arena.FloorMaterial.GetTexture("_MainTex").name);
		Assert.True(arena.SkySnowGO.activeSelf);
		Assert.Equal(new Color(184.0f/255.0f,231.0f/255.0f,1,1), arena.SnowLight1.GetComponent<Light>().color);
		Assert.Equal(new Color(223.0f/255.0f,1,1,1), arena.SnowLight2.GetComponent<Light>().color);
		Assert.False(arena.DustGO);

		// LocationDesign is still 10 here, yet game mode 2 at stage 55 brings the dust back.
		ObscuredPrefs.SetInt("GameMode", 2);
		ObscuredPrefs.SetInt("TargetScoreStage", 55);
		arena = Scenes.Arena();
		Assert.True(arena.DustGO && arena.DustGO.activeSelf);
	}

	[Fact]
	public void LookAtTakesOnlyTheYawTowardTheTarget () {
		// From the origin, this target gives a yaw of atan2(-1, 0) = -90°, stored as 270°.
		// Transform.LookAt would also pitch by -atan2(1, 1) = -45°, stored as 315°. So the
		// expected 0 for x shows that only the yaw is taken.
		LookAtScript look = Scenes.LookAt(new Vector3(-1, 1, 0));
		Scenes.Frames(look.gameObject, 1);
		Assert.Equal(270, look.transform.eulerAngles.y, 3);
		Assert.Equal(0, look.transform.eulerAngles.x);
	}
}
