using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	Boss boss;

	/// <summary>Spawns the boss prefab at the origin, with the player at the given distance ahead.</summary>
	void Spawn(float distance)
	{
		Launch();
		Pool();
		Player(new Vector3(0, 0, distance));
		GameObject prefab = Engine.Prefab("Boss");
		MaterialFlash flash = prefab.AddComponent<MaterialFlash>();
		flash.myRender = new MeshRenderer[] { Scene.Add<MeshRenderer>(prefab.transform, "Body") };
		flash.skinRender = new SkinnedMeshRenderer[0];
		flash.materialNormal = new Material[] { new Material(), new Material(), new Material(), new Material() };
		flash.materialHit = new Material[] { new Material(), new Material(), new Material(), new Material() };
		Boss b = prefab.AddComponent<Boss>();
		b.mAnima = prefab.AddComponent<Animation>();
		b.muzzle = new MuzzleFlashAnimate[2];
		for (int i = 0; i < 2; i++)
		{
			b.muzzle[i] = Scene.Add<MuzzleFlashAnimate>(prefab.transform, "Muzzle" + i);
			b.muzzle[i].fireRender = b.muzzle[i].gameObject.AddComponent<MeshRenderer>();
		}
		b.bulletPosL = Points(prefab, -2);
		b.bulletPosR = Points(prefab, 2);
		b.guidePosL = Points(prefab, -4);
		b.guidePosR = Points(prefab, 4);
		b.explosions = Engine.Prefab("Explosion").transform;
		b.bloodBarPrefab = Engine.Prefab("BloodBar");
		b.bloodBarPrefab.AddComponent<UISprite>();
		boss = (Boss)Object.Instantiate(b);
	}

	/// <summary>
	/// Two fire points at height 5 and the given x, one unit apart along z. Bullet points sit at x
	/// -2/2 and guided points at -4/4, so a log entry's x tells which pair fired.
	/// </summary>
	static Transform[] Points(GameObject boss, float x)
	{
		Transform[] points = { Scene.Child(boss.transform, "Point").transform, Scene.Child(boss.transform, "Point").transform };
		points[0].localPosition = new Vector3(x, 5, 0);
		points[1].localPosition = new Vector3(x, 5, 1);
		return points;
	}

	/// <summary>
	/// Find gives null once the bar is inactive or gone, so this throws then; the death checks use
	/// Find directly instead.
	/// </summary>
	static int BarWidth()
	{
		return GameObject.Find("SpecialEffect/BloodBar(Clone)").GetComponent<UISprite>().width;
	}

	[Fact]
	public void BossWalksAndFiresShowsItsBloodBarAndDiesToTheUltimateWeapon()
	{
		NPCManager.currentWaveNum = 7;
		Spawn(35);
		Engine.Frame();
		Engine.Frame();
		Assert.True(boss.mAnima.IsPlaying("walk"));
		Assert.True(boss.transform.position.z > 0);
		Assert.Contains(Spawned.log, e => e.StartsWith("Missile(Clone) (-4.0, 5.0"));
		Assert.Contains(Spawned.log, e => e.StartsWith("Missile(Clone) (4.0, 5.0"));
		// Full health shows as a width of 50; the other tests measure damage against that.
		Assert.Equal(50, BarWidth());

		// In mode 0 at wave 7, one frame of the ultimate weapon kills the boss from full health
		// and scores 100.
		NPCManager.destroyNPCBullet = true;
		Engine.Frame();
		Assert.False(boss.gameObject.activeSelf);
		Assert.Equal(100, PlayerManager.playerScoreNum);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Contains(Spawned.log, e => e.StartsWith("Effect0(Clone)"));
		Assert.Contains(Spawned.log, e => e.StartsWith("Effect1(Clone)") || e.StartsWith("Effect2(Clone)"));
		Assert.Null(GameObject.Find("SpecialEffect/BloodBar(Clone)"));
	}

	/// <summary>
	/// From a width of 50, 100 damage takes off 2 in mode 1 at wave 7 (48), 3 in mode 0 (47) and 25
	/// in mode 0 at wave 1 (25). So mode 1 and later waves mean more health.
	/// </summary>
	[Theory]
	[InlineData(1, 7, 48)]
	[InlineData(0, 7, 47)]
	[InlineData(0, 1, 25)]
	public void HealthComesFromTheWaveBlockAndTheMode(int mode, int wave, int widthAfter100Damage)
	{
		UIManager.gameModeVal = mode;
		NPCManager.currentWaveNum = wave;
		Spawn(35);
		Engine.Frame();
		// The damage reaches the boss as the single argument of its ApplyPlayDamage method.
		boss.SendMessage("ApplyPlayDamage", 100);
		Engine.Frame();
		Assert.Equal(widthAfter100Damage, BarWidth());
	}

	[Fact]
	public void UltimateWeaponHitsOncePerRiseAndHigherQualitySkipsTheEffects()
	{
		UIManager.gameModeVal = 1;
		UIManager.gameQuality = 1;
		NPCManager.currentWaveNum = 7;
		Spawn(35);
		NPCManager.destroyNPCBullet = true;
		Engine.Frame();
		Engine.Frame();
		// The flag stays raised for three frames but hits only once: 50 falls to 16. Lowering it
		// for a frame and raising it again counts as a new rise, and that second hit finishes the
		// boss.
		Engine.Frame();
		Assert.Equal(16, BarWidth());
		NPCManager.destroyNPCBullet = false;
		Engine.Frame();
		NPCManager.destroyNPCBullet = true;
		Engine.Frame();
		Assert.False(boss.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// At quality 1 the death spawns no pooled Effect copies, though the explosion still
		// appears.
		Assert.DoesNotContain(Spawned.log, e => e.StartsWith("Effect"));
	}

	/// <summary>
	/// Mode 0, wave 0. At 20 units the boss attacks, with muzzles lit and bullets from x -2. At 60
	/// it flies and fires missiles. At 150 it flies without firing.
	/// </summary>
	[Theory]
	[InlineData(20, "attack", true, "Bullet(Clone) (-2.0, 5.0", true)]
	[InlineData(60, "fly", false, "Missile(Clone)", true)]
	[InlineData(150, "fly", false, "Missile(Clone)", false)]
	public void DistanceChoosesShootingOrFlying(float distance, string animation, bool muzzlesOn, string bullet, bool fired)
	{
		Spawn(distance);
		Engine.Frame();
		Engine.Frame();
		Engine.Frame();
		Assert.True(boss.mAnima.IsPlaying(animation));
		Assert.Equal(muzzlesOn, boss.muzzle[1].fireRender.enabled);
		Assert.Equal(fired, Spawned.log.Exists(e => e.StartsWith(bullet)));
	}
}
