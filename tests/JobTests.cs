/*
 * Plays the game's screens through the console player, one test per feature: each sets PlayerPrefs
 * or Global fields, runs commands with Play, then checks screen lines, Global, PlayerPrefs,
 * Application state and the log. Screen strings follow Player.Screen: "name: text" for widgets, a
 * bare name for other active objects and "name xN" for repeats, so an absent name means an
 * inactive object. Layout facts come from Scenes.cs: the car spawn at (10, 2, 10), ring and star
 * counts and the inventory objects.
 */
using System.Linq ;
using System.Text.RegularExpressions ;
using UnityEngine ;
using Xunit ;

// One test a job of ../shared/JOBS.md, played through the player.
public class JobTests : PlayerTest {

	[Fact]
	public void MainMenu () {
		// Set before the load, so LogoScreen reads 700 in its first frame.
		PlayerPrefs.SetInt("CurrentCoinCount", 700) ;
		Play("load LogoScreen") ;
		Assert.True(Shows("currentCoinLabel: 700")) ;
		// The AdMob stub writes each call through Debug.Log, so ad calls show in the log.
		Assert.Contains("AdMob: hide banner", log.ToString()) ;
		PlayerPrefs.SetInt("LastSelectedCar", 6) ;
		Play("send LogoScreenManager OnStartGameClick") ;
		// Starting the game copies LastSelectedCar into Global.loadingCarNumber.
		Assert.True(Shows("selectGroundPanel") && Global.loadingCarNumber == 6) ;
		Play("send LogoScreenManager OnSelectGroundBackClick") ;
		Assert.False(Shows("selectGroundPanel")) ;
		Play("send LogoScreenManager OnDesertSelect") ;
		Assert.Equal(("SelectChallenge", "Desert"), (Application.loadedLevelName, Global.loadingLevelName)) ;
		// Each button is pressed from a freshly loaded LogoScreen.
		foreach ((string button, string scene) in new[] { ("OnSelectCarClick", "SelectCarScene"), ("OnOptionClick", "Option"), ("OnGetCoinClick", "GetCoinsScene") }) {
			Play("load LogoScreen", "send LogoScreenManager " + button) ;
			Assert.Equal(scene, Application.loadedLevelName) ;
		}
		Play("load LogoScreen", "send LogoScreenManager OnExitGameClick") ;
		Assert.True(Application.quit) ;
	}

	[Fact]
	public void CarShop () {
		// Car2 is array index 1, in the first cost group at 1000, so 1500 coins leave 500.
		PlayerPrefs.SetInt("CurrentCoinCount", 1500) ;
		Play("load SelectCarScene") ;
		// Only Car1 is free: its model and Car2's lock show, and carArray[1] being absent means
		// its object is inactive.
		Assert.True(Shows("currentCoin: $1500", "FordPanel", "carArray[0]", "carLockArray[1]")) ;
		Assert.False(Shows("carArray[1]") || Shows("carLockArray[0]")) ;
		Play("send SelectCarScreenManager OnRacerButton") ;
		Assert.True(Shows("RacerPanel") && !Shows("FordPanel")) ;
		Play("send SelectCarScreenManager OnFordBlueButton", "send SelectCarScreenManager OnSelectCarButton") ;
		Assert.True(Shows("carArray[1]", "currentCoin: $500") && !Shows("carArray[0]")) ;
		Assert.Equal((500, 1), (PlayerPrefs.GetInt("CurrentCoinCount", 0), PlayerPrefs.GetInt("Car2_Blue", 0))) ;
		// Selecting an owned car saves it as last selected and returns to the menu.
		Play("send SelectCarScreenManager OnSelectCarButton") ;
		Assert.Equal(("LogoScreen", 1, 1), (Application.loadedLevelName, Global.loadingCarNumber, PlayerPrefs.GetInt("LastSelectedCar", 0))) ;
		Play("load SelectCarScene") ;
		Assert.True(Shows("carArray[1]") && !Shows("carLockArray[1]")) ;
		Play("send SelectCarScreenManager OnCancelButton") ;
		Assert.Equal("LogoScreen", Application.loadedLevelName) ;
	}

	[Fact]
	public void ChallengeSelect () {
		// Four completion flags, which the count text reads as 4.
		foreach (string key in new[] { "ForestRing10Complete", "ForestRing20Complete", "ForestRing30Complete", "DesertStar10Complete" })
			PlayerPrefs.SetInt(key, 1) ;
		Play("send LogoScreenManager OnForestSelect") ;
		Assert.True(Shows("currentChallengeCompleteCountText: Completed Challenge : [FF0000]4[FFFFFF]/18")) ;
		Assert.True(Shows("Check1_1", "Check1_3", "Lock2_1", "Button_Ring20", "Button_Star20: collider off") && !Shows("Lock1_1") && !Shows("Check2_1")) ;
		// Trophy2 keeps the grey Make gives trophies; Trophy1 has been set white.
		Assert.True(Shows("Trophy1: RGBA(255, 255, 255, 1)", "Trophy2: RGBA(0.3, 0.3, 0.3, 1)")) ;
		Play("send SelectChallengeManager OnRing30Click") ;
		Assert.Equal(("Forest", "Ring30"), (Application.loadedLevelName, Global.currentChallengeName)) ;
	}

	[Fact]
	public void Loading () {
		// LoadingScene goes on to the level named in Global.loadingLevelName.
		Global.loadingLevelName = "Desert" ;
		Play("load LoadingScene") ;
		Assert.Equal("Desert", Application.loadedLevelName) ;
	}

	[Fact]
	public void PlayLevel () {
		PlayerPrefs.SetInt("CurrentCoinCount", 300) ;
		// Car number 3 picks carArray[3], Car4, whose clone lands on the spawn point.
		Global.loadingCarNumber = 3 ;
		Level() ;
		GameObject car = GameObject.FindWithTag("MyCar") ;
		Assert.Equal(("Car4(Clone)", 10f, 2f, 10f), (car.name, car.transform.position.x, car.transform.position.y, car.transform.position.z)) ;
		Assert.True(Shows("levelTimeText: 05:00", "levelScoreText: Current Score:0", "currentChallengeEvent: Current Challenge : Pass 10 Rings", "currentChallengeState: [FF0000]0[FFFFFF]/10")) ;
		for (int i = 0 ; i < 9 ; i++)
			Play("trigger Ring MyCarFront") ;
		Assert.True(Shows("levelScoreText: Current Score:1250", "currentChallengeState: [FF0000]9[FFFFFF]/10")) ;
		Play("trigger Ring MyCarFront") ;
		Assert.True(Shows("textScore: Score: 1400")) ;
		Assert.Equal((1, 1300), (PlayerPrefs.GetInt("ForestRing10Complete", 0), PlayerPrefs.GetInt("CurrentCoinCount", 0))) ;
	}

	[Fact]
	public void Controls () {
		Global.tiltOnFlag = false ;
		Level() ;
		Assert.True(Shows("steerLeftButton", "steerRightButton")) ;
		// On the active globalGameObject, the probe records each setGasUpFlag message sent there.
		GlobalProbe probe = GameObject.Find("globalGameObject").AddComponent<GlobalProbe>() ;
		Play("send GameManager OnGasUpClick", "send GameManager OnSteerLeftClick") ;
		Assert.True(Global.gasupbuttonPressed && Global.steerLeftPressed) ;
		Play("send GameManager OnGasUpRelease", "send GameManager OnSteerLeftRelease", "send GameManager OnGasDownClick", "send GameManager OnSteerRightClick") ;
		Assert.True(!Global.gasupbuttonPressed && !Global.steerLeftPressed && Global.gasdownbuttonPressed && Global.steerRightPressed) ;
		Play("send GameManager OnGasDownRelease", "send GameManager OnSteerRightRelease") ;
		Assert.False(Global.gasdownbuttonPressed || Global.steerRightPressed) ;
		// Two messages arrive: one on gas-up press, one on its release.
		Assert.Equal("gas True, gas False, ", probe.got) ;
		GameObject car = GameObject.FindWithTag("MyCar") ;
		car.rigidbody.velocity = new Vector3(3, 4, 5) ;
		Play("send GameManager OnResetButtonClick") ;
		// Reset puts the car at y 7 and clears its velocity.
		Assert.Equal((7f, 0f), (car.transform.position.y, car.rigidbody.velocity.z)) ;
		Global.tiltOnFlag = true ;
		// Reloading with tilt on hides the steer buttons.
		Play("load Forest") ;
		Assert.False(Shows("steerLeftButton") || Shows("steerRightButton")) ;
	}

	// Stands in for the car's controls on the global object, which the project doesn't hold.
	class GlobalProbe : MonoBehaviour {
		public string got ;
		/// <summary>
		/// Private, yet reached: Component.Call looks up non-public methods too.
		/// </summary>
		void setGasUpFlag (bool on) {
			got += "gas " + on + ", " ;
		}
	}

	[Fact]
	public void Pause () {
		Level() ;
		string paused = Play("trigger Ring MyCarFront", "send GameManager OnMenuButtonClick") ;
		Assert.True(Shows("PausePanel") && Time.timeScale == 0) ;
		// With timeScale 0, all 50 frames of the wait have deltaTime 0, so the screen matches the
		// paused one exactly.
		Assert.Equal(paused, Play("wait 5")) ;
		Play("send GameManager OnPauseCancelClick") ;
		Assert.True(!Shows("PausePanel") && Time.timeScale == 1) ;
		Play("send GameManager OnMenuButtonClick", "send GameManager OnPauseOptionClick") ;
		Assert.True(Shows("OptionPanel") && !Shows("PausePanel")) ;
		// Restart reloads Forest with score, rings and time scale reset.
		Play("send GameManager OnPauseRestartClick") ;
		Assert.True(Shows("levelTimeText: 05:00") && Application.loadedLevelName == "Forest") ;
		Assert.Equal((0, 0, 1f), (Global.currentScore, Global.currentPassedRing, Time.timeScale)) ;
		Play("trigger Ring MyCarFront", "send GameManager OnMenuButtonClick", "send GameManager OnPauseMainMenuClick") ;
		Assert.Equal(("LogoScreen", 0, 0, 1f), (Application.loadedLevelName, Global.currentScore, Global.currentPassedRing, Time.timeScale)) ;
	}

	[Fact]
	public void InGameOptions () {
		// soundOnFlag false shows as sound-on unchecked and sound-off checked.
		Global.soundOnFlag = false ;
		Level() ;
		Play("send GameManager OnMenuButtonClick", "send GameManager OnPauseOptionClick") ;
		Assert.True(Shows("soundOnCheckBox: [ ]", "soundOffCheckBox: [x]", "carTiltOnCheckBox: [x]", "carButtonOnCheckBox: [ ]", "soundVolumeSlider: 1")) ;
		string[] edits = { "send GameManager OnOptionSoundOnActivate true", "send GameManager OnOptionCarButtonActivate true", "send GameManager OnOptionSoundSliderChange 0.4" } ;
		// Run parses 0.4 as a float for the slider handler.
		Play(edits) ;
		Play("send GameManager OnOptionCancelClick") ;
		// Cancel drops the edits and keeps the earlier values.
		Assert.Equal((false, true, 1f), (Global.soundOnFlag, Global.tiltOnFlag, Global.soundVolume)) ;
		Assert.False(Shows("OptionPanel") || Shows("steerLeftButton")) ;
		Play("send GameManager OnMenuButtonClick", "send GameManager OnPauseOptionClick") ;
		Play(edits) ;
		// OK keeps them; buttons on means tilt off, so the steer buttons show.
		Play("send GameManager OnOptionOkClick") ;
		Assert.Equal((true, false, 0.4f, 1f), (Global.soundOnFlag, Global.tiltOnFlag, Global.soundVolume, Time.timeScale)) ;
		Assert.True(Shows("steerLeftButton", "steerRightButton") && !Shows("OptionPanel")) ;
	}

	[Fact]
	public void Rings () {
		Level() ;
		Play("trigger Ring MyCarFront") ;
		// Of 20 plain rings, the one passed is no longer listed, leaving 19 rings and 19 frames;
		// the pass scores 50.
		Assert.True(Shows("eventText: Ring Enter", "levelScoreText: Current Score:50", "Ring x19", "RingFrame x19")) ;
		Play("trigger FlashRing MyCarFront") ;
		// The flash ring brings the score to 200 and leaves 5 of 6 flash rings.
		Assert.True(Shows("eventText: Ring + FlashRing", "FlashRing x5") && Global.currentScore == 200 && Global.currentPassedRing == 2) ;
	}

	[Fact]
	public void Stars () {
		Level() ;
		// The car body collects a star: 30 become 29.
		Play("trigger Star MyCar") ;
		Assert.True(Shows("Star x29") && Global.currentCollectedStar == 1) ;
		// The car front collects nothing; the count stays at 1.
		Play("trigger Star MyCarFront") ;
		Assert.True(Shows("Star x29") && Global.currentCollectedStar == 1) ;
	}

	[Fact]
	public void Jumps () {
		Level() ;
		Play("leave Ground MyCar") ;
		// Leaving the ground records the car's z, 10, from the spawn point.
		Assert.True(Global.isJumping && Global.prevJumpingPosition.z == 10) ;
		// Landing at z 40 gives 40 − 10 = 30 metres, 150 points and a dust clone.
		Play("move MyCar 10 2 40", "collide Ground MyCar") ;
		Assert.True(Shows("jumpingMetreText: Best Jumping Metre 30", "levelScoreText: Current Score:150", "GroundDust(Clone)")) ;
		Assert.Equal((false, 30, "OnGround"), (Global.isJumping, Global.currentBestJumpingMetre, Global.currentState)) ;
	}

	[Fact]
	public void Fireworks () {
		Level() ;
		Play("trigger RotateRing MyCarFront") ;
		// A rotating ring starts three firework clones.
		Assert.True(Shows("Fireworks(Clone) x3", "eventText: RotateRing Enter")) ;
	}

	[Fact]
	public void PopUpTexts () {
		Level() ;
		// The trigger runs one frame and the wait 25 more, 2.6 s in all; the text still shows
		// there and is gone by 3.6 s.
		Play("trigger Ring MyCarFront", "wait 2.5") ;
		Assert.True(Shows("eventText: Ring Enter")) ;
		Play("wait 1") ;
		Assert.False(Shows("eventText: Ring Enter")) ;
		Play("trigger Ring MyCarFront", "wait 2.5") ;
		Assert.True(Shows("eventText: Double Ring")) ;
		Play("wait 1") ;
		Assert.False(Shows("eventText: Double Ring")) ;
	}

	[Fact]
	public void GameOver () {
		Level() ;
		// Loading GameOver clears score and passed rings.
		Play("trigger Ring MyCarFront", "load GameOver") ;
		Assert.Equal((0, 0), (Global.currentScore, Global.currentPassedRing)) ;
		// The hold's first frame runs in Forest, so GameOver only sees a held button and
		// GetMouseButtonDown stays false; release is no press either.
		Play("load Forest", "hold", "load GameOver", "wait 1", "release") ;
		// Only one interstitial is displayed over the whole test.
		Assert.Single(Regex.Matches(log.ToString(), "display interstitial")) ;
		Assert.Equal("GameOver", Application.loadedLevelName) ;
		// A tap is a fresh press for one frame, which leaves for LogoScreen.
		Play("tap") ;
		Assert.Equal("LogoScreen", Application.loadedLevelName) ;
	}

	[Fact]
	public void Complete () {
		Global.currentScore = 1234 ;
		Global.currentBestJumpingTime = 3.4567f ;
		Global.currentBestJumpingMetre = 31 ;
		Play("hold", "load CompleteScene") ;
		// 3.4567 shows as 3.45: cut off, not rounded to 3.46.
		Assert.True(Shows("textScore: Score: 1234", "textAirTime: Best AirTime: 3.45sec", "textJumpingMetre: Best Jumping Metre:31m")) ;
		// The scene clears the stored results once it has shown them.
		Assert.Equal((0, 0f, 0), (Global.currentScore, Global.currentBestJumpingTime, Global.currentBestJumpingMetre)) ;
		// The hold that began before the load isn't taken as a tap.
		Play("wait 1", "release") ;
		Assert.Equal("CompleteScene", Application.loadedLevelName) ;
		Play("tap") ;
		Assert.Equal("LogoScreen", Application.loadedLevelName) ;
	}

	[Fact]
	public void OptionsScreen () {
		// OK applies sound off, buttons instead of tilt and volume 0.3.
		Play("send LogoScreenManager OnOptionClick", "send OptionScreenManager OnSoundOffActivate true", "send OptionScreenManager OnCarButtonActivate true", "send OptionScreenManager OnSoundSliderChange 0.3", "send OptionScreenManager OnOkButtonClick") ;
		Assert.Equal(("LogoScreen", false, false, 0.3f), (Application.loadedLevelName, Global.soundOnFlag, Global.tiltOnFlag, Global.soundVolume)) ;
		// Cancel leaves the saved values untouched.
		Play("send LogoScreenManager OnOptionClick", "send OptionScreenManager OnSoundOnActivate true", "send OptionScreenManager OnCancelButtonClick") ;
		Assert.Equal(("LogoScreen", false, false, 0.3f), (Application.loadedLevelName, Global.soundOnFlag, Global.tiltOnFlag, Global.soundVolume)) ;
		// Unchecking sound on changes nothing, as sound was already off.
		Play("send LogoScreenManager OnOptionClick", "send OptionScreenManager OnSoundOnActivate false", "send OptionScreenManager OnOkButtonClick") ;
		Assert.Equal((false, false, 0.3f), (Global.soundOnFlag, Global.tiltOnFlag, Global.soundVolume)) ;
	}

	[Fact]
	public void GetCoins () {
		Play("send LogoScreenManager OnGetCoinClick", "send GetCoinScreenManager OnCoin1Click", "send GetCoinScreenManager OnCoin2Click") ;
		// On the stub's LinuxPlayer platform the purchase is refused with a log line and coins
		// stay at 0.
		Assert.Contains("Invalid Environement", log.ToString()) ;
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentCoinCount", 0)) ;
		Play("send GetCoinScreenManager OnBackButtonClick") ;
		Assert.Equal("LogoScreen", Application.loadedLevelName) ;
	}

	[Fact]
	public void Ads () {
		Level("Desert") ;
		// The Desert level makes these ad calls in this order.
		Assert.Contains("AdMob: init YOUR_ADMOB_PUBLISHER_ID\nAdMob: create banner Android_Smart_Banner at BottomCenter\nAdMob: show banner\nAdMob: request interstitial YOUR_ADMOB_INTERSTITIAL_ID", log.ToString()) ;
	}

	[Fact]
	public void EquipListedItems () {
		Play("load Inventory") ;
		// IDs 0 and 2 equip Sword and Helmet; nothing fills the shield slot.
		Assert.True(Shows("WeaponSlot: Sword", "HeadSlot: Helmet", "ShieldSlot: ")) ;
		// ID 99 is reported, and the EquipItems component is gone afterwards.
		Assert.Contains("Can't resolve the item ID of 99", log.ToString()) ;
		Assert.Null(Find<EquipItems>("Character")) ;
		// The level falls within the item's range, 1 to 10.
		Assert.InRange(Find<InvEquipment>("Character").GetItem(InvBaseItem.Slot.Weapon).itemLevel, 1, 10) ;
	}

	[Fact]
	public void EquipRandomItem () {
		Play("load Inventory") ;
		InvEquipment equipment = Find<InvEquipment>("Character") ;
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Body } ;
		InvGameItem[] before = slots.Select(equipment.GetItem).ToArray() ;
		Play("send EquipRandomItem OnClick") ;
		// Exactly one slot holds a new item, one from the database.
		InvGameItem added = slots.Select(equipment.GetItem).Except(before).Single() ;
		Assert.Contains(added.baseItem, InvDatabase.list[0].items) ;
		Assert.True(Shows(added.baseItem.slot + "Slot: " + added.baseItem.name)) ;
	}

	[Fact]
	public void AttachmentPoints () {
		Play("load Inventory") ;
		// Equipped items put model clones on their sockets; the shield socket stays empty.
		Assert.True(Shows("SwordModel(Clone)", "HelmetModel(Clone)") && !Shows("ShieldModel(Clone)")) ;
		InvAttachmentPoint socket = Find<InvAttachmentPoint>("WeaponSocket") ;
		GameObject model = GameObject.Find("SwordModel(Clone)") ;
		Assert.Same(socket.transform, model.transform.parent) ;
		// Attaching the same prefab again returns the model already there.
		Assert.Same(model, socket.Attach(InvDatabase.FindByID(0).attachment)) ;
		// Clicking the weapon slot lifts the sword onto the cursor and its model goes.
		Play("send WeaponSlot OnClick") ;
		Assert.False(Shows("SwordModel(Clone)")) ;
	}

	[Fact]
	public void ItemSlots () {
		// The sword moves from its slot onto the cursor item shared by all slots.
		Play("load Inventory", "send WeaponSlot OnClick") ;
		Assert.True(Shows("WeaponSlot: ")) ;
		// Clicking the empty cell drops the sword there.
		Play("send Cell0 OnClick") ;
		Assert.True(Shows("Cell0: Sword")) ;
		// The helmet is lifted, then swapped with the sword in Cell0, leaving the sword on the
		// cursor.
		Play("send HeadSlot OnClick", "send Cell0 OnClick") ;
		Assert.True(Shows("Cell0: Helmet", "HeadSlot: ")) ;
		// The empty weapon slot takes the sword back, and its model returns.
		Play("send WeaponSlot OnClick") ;
		Assert.True(Shows("WeaponSlot: Sword", "SwordModel(Clone)")) ;
	}
}
