/*
 * Drives scoring, challenge unlocking and random picks, the car shop, air time, jumps, the level
 * clock and the inventory scripts through player commands. Each test checks globals, PlayerPrefs
 * or the screen lines.
 */
using System.Collections.Generic ;
using UnityEngine ;
using Xunit ;

// The rules, branches and error paths the jobs rest on.
public class RuleTests : PlayerTest {

	[Fact]
	public void RingsScoreMoreWhenChainedAndTheGroundBreaksTheChain () {
		Level("Forest", "FreeMode") ;
		// Each row holds the ring to pass, the expected total after it, and the expected event
		// text, or null where the text is not checked; the first pass scores 70 and each chained
		// pass adds 150.
		string[][] passes = {
			new[] { "RotateRing", "70", "RotateRing Enter" }, new[] { "FlashRing", "220", "RotateRing + FlashRing" }, new[] { "FlashRing", "370", "Double FlashRing" },
			new[] { "Ring", "520", "FlashRing + Ring" }, new[] { "RotateRing", "670", "Ring + RotateRing" }, new[] { "RotateRing", "820", "Double RotateRing" },
			new[] { "Ring", "970", "RotateRing + Ring" }, new[] { "FlashRing", "1120", "Ring + FlashRing" }, new[] { "RotateRing", "1270", null },
		} ;
		foreach (string[] pass in passes) {
			Play("trigger " + pass[0] + " MyCarFront") ;
			Assert.Equal(int.Parse(pass[1]), Global.currentScore) ;
			Assert.True(pass[2] == null || Shows("eventText: " + pass[2])) ;
		}
		// Touching the ground ends the chain, so the next ring adds only 50, taking 1270 to 1320,
		// and its event reads Enter again.
		Play("collide Ground MyCar", "trigger FlashRing MyCarFront") ;
		Assert.True(Shows("eventText: FlashRing Enter") && Global.currentScore == 1320) ;
	}

	[Fact]
	public void EveryDoneStepUnlocksTheNextAndEveryThirdLightsItsTrophy () {
		// Marks all nine Desert steps done, half of the 18 the counter shows.
		foreach (string challenge in new[] { "Ring10", "Ring20", "Ring30", "Star10", "Star20", "Star30", "Score2000", "Score3000", "Score5000" })
			PlayerPrefs.SetInt("Desert" + challenge + "Complete", 1) ;
		Play("send LogoScreenManager OnDesertSelect") ;
		Assert.True(Shows("currentChallengeCompleteCountText: Completed Challenge : [FF0000]9[FFFFFF]/18")) ;
		// Each of the three tracks has three checks; with all three done, its trophy must be lit
		// in opaque white, and no lock or disabled collider may remain.
		for (int track = 1 ; track <= 3 ; track++)
			Assert.True(Shows("Check" + track + "_1", "Check" + track + "_2", "Check" + track + "_3", "Trophy" + track + ": RGBA(255, 255, 255, 1)")) ;
		Assert.DoesNotContain("Lock", screen) ;
		Assert.DoesNotContain("collider off", screen) ;
	}

	[Fact]
	public void RandomPicksOnlyEnabledChallengesAndFreeModeHasNone () {
		PlayerPrefs.SetInt("DesertScore2000Complete", 1) ;
		HashSet<string> picked = new HashSet<string>() ;
		// Forty reloads give the random pick room to reach each allowed challenge; with only
		// Score2000 done, the allowed ones are each track's first step plus Score3000.
		for (int i = 0 ; i < 40 ; i++) {
			Play("load LogoScreen", "send LogoScreenManager OnDesertSelect", "send SelectChallengeManager OnRandomModeClick") ;
			picked.Add(Global.currentChallengeName) ;
		}
		Assert.Equal(new HashSet<string> { "Ring10", "Star10", "Score2000", "Score3000" }, picked) ;
		Play("load LogoScreen", "send LogoScreenManager OnForestSelect", "send SelectChallengeManager OnFreeModeClick") ;
		Assert.Equal(("Forest", "FreeMode"), (Application.loadedLevelName, Global.currentChallengeName)) ;
		Play("wait 1") ;
		Assert.True(Shows("currentChallengeEvent: ")) ;
	}

	[Fact]
	public void ShopBuysOnlyWhatTheCoinsCoverElseOffersCoins () {
		// 1000 coins do not cover the yellow racer, so the coin panel opens; buying the yellow
		// Ford brings the count to 0 and sets Car2_Gray.
		PlayerPrefs.SetInt("CurrentCoinCount", 1000) ;
		Play("load SelectCarScene", "send SelectCarScreenManager OnRacerYellowButton", "send SelectCarScreenManager OnSelectCarButton") ;
		Assert.True(Shows("inappPanel", "currentCoin: $1000")) ;
		Play("send SelectCarScreenManager InappCancelButtonClick") ;
		Assert.False(Shows("inappPanel")) ;
		Play("send SelectCarScreenManager OnFordYellowButton", "send SelectCarScreenManager OnSelectCarButton") ;
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("CurrentCoinCount", -1), PlayerPrefs.GetInt("Car2_Gray", 0))) ;
		// With no coins left, the racer opens the panel again, and confirming it leaves for the
		// coin scene.
		Play("send SelectCarScreenManager OnRacerYellowButton", "send SelectCarScreenManager OnSelectCarButton", "send SelectCarScreenManager InappOkButtonClick") ;
		Assert.Equal("GetCoinsScene", Application.loadedLevelName) ;
	}

	[Fact]
	public void ShopRestoresTheLastCarAsTheSelection () {
		PlayerPrefs.SetInt("houdu_gt_red", 1) ;
		PlayerPrefs.SetInt("LastSelectedCar", 14) ;
		Play("load SelectCarScene") ;
		// Car 14 is owned and was last chosen, so the shop opens on it unlocked while car 15 stays
		// locked.
		Assert.True(Shows("HouduPanel", "carArray[14]", "carLockArray[15]") && !Shows("carLockArray[14]") && !Shows("FordPanel")) ;
		Play("send SelectCarScreenManager OnSelectCarButton") ;
		Assert.Equal(("LogoScreen", 14), (Application.loadedLevelName, Global.loadingCarNumber)) ;
	}

	[Fact]
	public void AirTimeCountsOnlyOverTwoSecondsAndBeyondTheBest () {
		Level() ;
		// 1.8 seconds in the air stays under the two-second threshold, so it gives no best and no
		// score.
		Play("leave Ground MyCar", "wait 1.8", "collide Ground MyCar") ;
		Assert.True(!Shows("jumpingTimeText: Best AirTime 1.9") && Global.currentScore == 0) ;
		Play("leave Ground MyCar", "wait 2.8", "collide Ground MyCar") ;
		// The score is the best air time times 50, truncated, so 2.9 seconds would give 145.
		Assert.True(Global.currentBestJumpingTime > 2.8f && Global.currentScore == (int)(Global.currentBestJumpingTime * 50)) ;
		Assert.Contains("jumpingTimeText: Best AirTime 2.", screen) ;
		// A 2.5 second flight does not beat the best, so the best time and the score stay as they
		// were.
		Play("leave Ground MyCar", "wait 2.5", "collide Ground MyCar") ;
		Assert.True(Global.currentBestJumpingTime > 2.8f && Global.currentScore == (int)(Global.currentBestJumpingTime * 50)) ;
	}

	[Fact]
	public void JumpsCountOnlyOverTwentyMetresAndBeyondTheBest () {
		Level() ;
		Play("leave Ground MyCar", "move MyCar 10 22 10", "collide Ground MyCar") ;
		Assert.Equal((0, 0), (Global.currentBestJumpingMetre, Global.currentScore)) ;
		Play("leave Ground MyCar", "move MyCar -15 22 10", "collide Ground MyCar") ;
		// At 5 points a metre, a 25 metre best gives 125; the next jump changes neither value.
		Assert.Equal((25, 125), (Global.currentBestJumpingMetre, Global.currentScore)) ;
		Play("leave Ground MyCar", "move MyCar -15 22 -12", "collide Ground MyCar") ;
		Assert.Equal((25, 125), (Global.currentBestJumpingMetre, Global.currentScore)) ;
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsThenEndsTheLevel () {
		Level() ;
		Play("wait 54.5") ;
		// 54.5 seconds in, the countdown shows 04:05, from 245.5 seconds left.
		Assert.True(Shows("levelTimeText: 04:05")) ;
		Play("wait 245") ;
		Assert.True(Shows("levelTimeText: 00:00")) ;
		// Once the clock has read 00:00, another 0.6 seconds loads GameOver.
		Play("wait 0.6") ;
		Assert.Equal("GameOver", Application.loadedLevelName) ;
	}

	[Fact]
	public void EquipItemsAddsEquipmentWhereNoneAndRandomItemsNeedEquipmentAndItems () {
		Play("load Inventory") ;
		GameObject hero = new GameObject("Hero") ;
		// The new object had no InvEquipment; within a tenth of a second one is added, holding
		// item 1, a shield.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1 } ;
		Play("wait 0.1") ;
		Assert.Equal("Shield", hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Shield).baseItem.name) ;
		Find<EquipRandomItem>("EquipRandomItem").equipment = null ;
		string before = Play("send EquipRandomItem OnClick") ;
		Find<EquipRandomItem>("EquipRandomItem").equipment = hero.GetComponent<InvEquipment>() ;
		InvDatabase.list[0].items.Clear() ;
		// Neither a missing equipment nor an empty item list lets OnClick change the screen or
		// equip a weapon.
		Assert.Equal(before, Play("send EquipRandomItem OnClick")) ;
		Assert.Null(hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon)) ;
	}

	[Fact]
	public void SlotsWithoutEquipmentOrStorageHoldNothing () {
		Play("load Inventory") ;
		Find<UIEquipmentSlot>("WeaponSlot").equipment = null ;
		Find<UIStorageSlot>("Cell1").storage = null ;
		Play("send HeadSlot OnClick", "send WeaponSlot OnClick", "send Cell1 OnClick", "send Cell0 OnClick") ;
		// Clicking the head slot and then Cell0 moves the helmet into Cell0, while the slots
		// without equipment or storage show nothing.
		Assert.True(Shows("WeaponSlot: ", "Cell1: ", "Cell0: Helmet")) ;
	}
}
