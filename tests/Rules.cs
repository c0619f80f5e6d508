/*
 * Checks the rules behind the journeys by starting a run, then setting Stt fields or calling game
 * methods directly instead of playing up to that state. The asserts are on exact hit points,
 * coins, columns, weapon codes and timings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class Rules
{
	[Fact]
	public void DamageIsTheWeaponsTimesTheMultiplierAgainstHpThatGrowsWithTheLevel()
	{
		Game.StartRun();
		OppObject zombie = Game.Spawn("L3", 2, 0).GetComponent<OppObject>();
		// At level 1 an L3 has 160 hp. Under ×2 it loses 120 in 0.1 s, and its kill pays 16 coins.
		Assert.Equal(160, zombie.hp);
		Game.Do("press UIGamePlay button_damgx2", "touch 0.4 0.3", "wait 0.1");
		Assert.Equal(40, zombie.hp);
		Game.Do("wait 0.15");
		Assert.False(zombie);
		Assert.Equal(16, Stt.currentCoin);
		Stt.category_gun = 2;
		zombie = Game.Spawn("L3", 3, 0).GetComponent<OppObject>();
		Game.Do("touch 0.6 0.3", "wait 0.04");
		// Weapon 2, still under ×2, takes 300 in 0.04 s, so hp ends at 160 − 300 = −140.
		Assert.Equal(160 - 300, zombie.hp);
	}

	[Fact]
	public void ColumnsFollowTheLevelAndTheTopQuarterNeverFires()
	{
		Game.StartRun();
		// At level 1, x 0.1 and 0.9 hit columns 1 and 4, which have no hero, and y 0.8 lies in the
		// top quarter, so no touch fires.
		Game.Do("touch 0.1 0.3", "wait 0.1", "touch 0.9 0.3", "wait 0.1", "touch 0.4 0.8", "wait 0.1");
		Assert.Empty(Game.Tagged("shoot_thuong"));
		Assert.All(new[] { 2, 3 }, c => Assert.Equal(0, Game.Hero(c).transform.localPosition.y));
		Stt.level = 2;
		// The finger is lifted before each loadPlayerLevel. Level 2 adds column 1 but not column
		// 4, and level 3 adds column 4.
		Game.Do("release", "press GeneralScripts loadPlayerLevel", "touch 0.9 0.3", "wait 0.1");
		Assert.Empty(Game.Tagged("shoot_thuong"));
		Game.Do("touch 0.1 0.3", "wait 0.1");
		Assert.Equal(1, Game.Hero(1).transform.localPosition.y);
		Stt.level = 3;
		Game.Do("release", "press GeneralScripts loadPlayerLevel", "touch 0.9 0.3", "wait 0.1");
		Assert.Equal(1, Game.Hero(4).transform.localPosition.y);
		Assert.Contains(Game.Tagged("shoot_thuong"), s => s.transform.position.x == Game.Column(4));
	}

	[Fact]
	public void LaserAndFlameFireOnceATouchRapidFireRepeatsAndALiftedFingerPutsTheFlameOut()
	{
		Game.StartRun();
		Stt.category_gun = 2;
		// A 0.5 s touch leaves one laser. The single flame goes 0.02 s after release, and rapid
		// fire makes at least 4 shots.
		Game.Do("touch 0.4 0.3", "wait 0.5", "release", "wait 0.02");
		Assert.Single(Game.Tagged("shoot_laze"));
		Stt.category_gun = 3;
		Game.Do("touch 0.4 0.3", "wait 0.5");
		Assert.Single(Game.Tagged("shoot_lua"));
		Game.Do("release", "wait 0.02");
		Assert.Empty(Game.Tagged("shoot_lua"));
		Stt.category_gun = 4;
		Game.Do("touch 0.4 0.3", "wait 0.5");
		Assert.True(Game.Tagged("shoot_lienthanh").Length >= 4);
	}

	[Fact]
	public void EachPickupCodeGivesItsWeaponOrPowerUp()
	{
		Game.StartRun();
		UIGamePlay play = Game.Find<UIGamePlay>("UIGamePlay");
		// Indexed by pickup code, with index 0 unused. Codes 1 to 4 give weapons 1, 3, 4 and 2.
		int[] weapons = { 0, 1, 3, 4, 2 };
		for (int code = 1; code <= 4; code++)
		{
			play.showTextGun(code);
			Assert.Equal(weapons[code], Stt.category_gun);
		}
		play.showTextGun(5);
		Assert.True(Stt.lifearmor);
		play.showTextGun(6);
		Assert.Equal(2, Stt.damage);
		Game.Spawn("L1", 2, 3);
		play.showTextGun(7);
		Game.Do("wait 0.02");
		Assert.Empty(Game.Tagged("opps"));
		play.showTextGun(8);
		Assert.True(Stt.bdongbang);
		Assert.Contains("lblmain_collectitem: ICE ALL", Game.Do("screen"));
	}

	[Fact]
	public void TheSpawnerUsesTheLevelsColumnsAndKindsAndDropsOneBombAtATime()
	{
		Game.StartRun();
		string[] kinds = { "L", "M", "X" };
		float[][] columns = { new[] { Game.Column(2), Game.Column(3) }, new[] { Game.Column(1), Game.Column(2), Game.Column(3) },
			new[] { Game.Column(1), Game.Column(2), Game.Column(3), Game.Column(4) } };
		// Line counters are zeroed and the field is cleared by fire each pass, so the counts match
		// only that level's zombies.
		for (Stt.level = 1; Stt.level <= 3; Stt.level++)
		{
			Stt.line1_opps = Stt.line2_opps = Stt.line3_opps = Stt.line4_opps = 0;
			// A hundred calls fill every column the level uses but leave one bomb, whose column
			// bombHuong holds until fire resets it to 0.
			for (int i = 0; i < 100; i++) Game.Do("press GeneralScripts spawnOpp");
			GameObject[] zombies = Game.Tagged("opps", "opp_L2");
			Assert.All(zombies, z => Assert.Matches("^" + kinds[Stt.level - 1] + "[123]\\(Clone\\)$", z.name));
			Assert.Equal(zombies.Length, Stt.line1_opps + Stt.line2_opps + Stt.line3_opps + Stt.line4_opps);
			Assert.Equal(columns[Stt.level - 1].Length, zombies.Select(z => z.transform.position.x).Distinct().Count());
			Assert.All(zombies, z => Assert.Contains(z.transform.position.x, columns[Stt.level - 1]));
			GameObject bomb = Assert.Single(Game.Tagged("bomb"));
			Assert.Equal(Game.Column(Stt.bombHuong), bomb.transform.position.x);
			Game.Do("press UIGamePlay button_fire", "wait 0.02");
			Assert.Equal(0, Stt.bombHuong);
		}
		Stt.bdongbang = true;
		Game.Do("press GeneralScripts spawnOpp", "wait 0.02");
		Assert.Empty(Game.Tagged("opps", "opp_L2", "bomb"));
	}

	[Fact]
	public void IceDefusesBombsAndFreezesZombiesForThreeSeconds()
	{
		Game.StartRun();
		GameObject zombie = Game.Spawn("L1", 2, 3);
		GameObject bomb = Game.Spawn("bomb", 3, 3);
		// The frozen zombie keeps its y until 2.9 s and falls again by 3.1 s, when the flag is
		// off.
		Game.Do("press UIGamePlay button_ice", "wait 0.4");
		Assert.False(bomb);
		float y = zombie.transform.position.y;
		Game.Do("wait 2.5");
		Assert.Equal(y, zombie.transform.position.y);
		Assert.True(Stt.bdongbang);
		Game.Do("wait 0.2");
		Assert.True(zombie.transform.position.y < y);
		Assert.False(Stt.bdongbang);
	}

	[Fact]
	public void ArmorAbsorbsExactlyOneLossAndTheBestScoreIsKeptOnlyWhenBeatenWhileCoinsAreAlwaysAdded()
	{
		Game.StartRun();
		Leaderboards.Service.best.Clear();
		CSDL.setIPlayPref(CSDL.score, 1000);
		CSDL.setIPlayPref(CSDL.coin, 40);
		Stt.currentCoin = 257;
		// Two armor presses absorb just one loss. 257 doesn't beat 1000, so the best stays and
		// nothing is posted, but coins become 40 + 257 = 297.
		Game.Do("press UIGamePlay button_armor", "press UIGamePlay button_armor", "press GeneralScripts OnLose");
		Assert.True(Stt.bgamerun);
		Game.Spawn("L1", 3, -2.5f);
		Assert.Contains("lblscore_best_gameover: Score best: 1000", Game.Do("wait 2", "screen"));
		Assert.Equal(1000, CSDL.getIPlayPref(CSDL.score));
		Assert.Equal(297, CSDL.getIPlayPref(CSDL.coin));
		Assert.Empty(Leaderboards.Service.best);
	}

	[Fact]
	public void PauseDoesNothingAfterALossAndResumingThenKeepsTimeFrozen()
	{
		Game.StartRun();
		// After the loss, pause leaves time at 1, resume sets 0, and only button_resumeItemBuy
		// restores 1.
		Game.Spawn("L1", 2, -2.5f);
		Game.Do("wait 0.3", "press UIGamePlay button_pause");
		Assert.Equal(1, Time.timeScale);
		Game.Do("press UIGamePlay button_resume");
		Assert.Equal(0, Time.timeScale);
		Game.Do("press UIGamePlay button_resumeItemBuy");
		Assert.Equal(1, Time.timeScale);
	}
}
