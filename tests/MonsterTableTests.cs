/*
 * Writes monster template and scene spawn tables, loads them through the monster manager, and
 * checks what lands in the asset manager's birth queues, the scene's monster map, the boss warning
 * and the drops. Spawn entries are joined to templates by template id. Entries supply name,
 * partition and pose. Real ids count up from 10001 across a scene load, later partitions and
 * summons.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MonsterTableTests : GameTest
{
	/// <summary>
	/// Field order must match the reader; values are kept distinct so a test can tell which field
	/// ended up where.
	/// </summary>
	static void Template(TableFile table, int id, int model, byte type, string drops = "", string skills = "")
	{
		table.Int(id).Str("T" + id).Int(5, model).Short(10).Byte(type, 0, 2)
			.Int(101, 102, 103, 104, 105, 106, 107, 108, 109)
			.Int(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14)
			.Float(1.5f, 6, 12).Str(drops, "ai" + id, "1,2", "desc").Float(1).Str(skills).Float(1.25f)
			.Int(900, 11, 12, 13, 14, 15, 16).Short(255, 51, 0, 255);
	}

	static void Entry(TableFile table, int scene, int partition, int template, string name, float x = 0)
	{
		// Scene, a fixed 1, partition, template id, name, born position (x, 0, 0), born direction
		// (0, 0, 1) and a patrol string of two points.
		table.Int(scene, 1, partition, template).Byte(1).Str(name).Float(x, 0, 0, 0, 0, 1).Short(0).Float(0).Str("", "", "1,0,1|2,0,2").Byte(0);
	}

	// Templates 1 and 2 are plain, 3 is a boss; scene 1 has partitions 1 to 3.
	void WriteTables()
	{
		TableFile templates = new TableFile(4);
		Template(templates, 1, 501, 1, "10,100|20,200", "3001,3002");
		Template(templates, 2, 502, 2);
		Template(templates, 3, 503, 3);
		// A second row with id 1; the load keeps model 501 from the first row, so this later
		// duplicate is dropped.
		Template(templates, 1, 999, 1);
		templates.Save("ti_guaiwu.dat");
		TableFile entries = new TableFile(7);
		Entry(entries, 1, 2, 1, "Wolf2");
		Entry(entries, 1, 1, 1, "Wolf1", 1);
		Entry(entries, 1, 1, 2, "Bear1", 2);
		Entry(entries, 1, 2, 3, "King", 3);
		Entry(entries, 1, 3, 3, "King3");
		Entry(entries, 2, 1, 2, "Other");
		// Ghost names template 99, which has no row, so no monster comes from it.
		Entry(entries, 1, 1, 99, "Ghost");
		entries.Save("ti_scene_guaiwu.dat");
		Control.monsterManager.LoadAllMonsterFromDat();
	}

	[Fact]
	public void TemplatesAreReadFieldByField()
	{
		WriteTables();
		float fDuration = 0;
		Assert.True(Control.monsterManager.LoadSceneMonsterFromDat(1, 0, 1, ref fDuration));
		MilitaryBornSync wolf = Control.assetManager.firstBornAssets[0];
		// Worked: model 501 and the int 900 come back as strings, fAttackInterval is the tenth int
		// of the second block, and skinColor.g is 51 / 255 = 0.2; the name comes from the entry,
		// not the template's "T1".
		Assert.Equal(new object[] { 1, "Wolf1", "501", (byte)1, (byte)2, 101, 109, 1f, 10f, 11, 14, 1.5f, 12f, "ai1", 1.25f, "900", 16, 0.2f, 2 },
			new object[] { wolf.iBaseId, wolf.strName, wolf.strModelName, wolf.smallType, wolf.iCamp, wolf.iMaxHp, wolf.iTenacity, wolf.fRecoveryHp,
				wolf.fAttackInterval, wolf.iDefenseNeed, wolf.iMaxArmor, wolf.fArmorRecovery, wolf.fChaseRange, wolf.strAiScript, wolf.fSize,
				wolf.strSkinTex, wolf.iCritDeathVisual, wolf.skinColor.g, wolf.patrols.Count });
		Assert.Equal(new[] { 3001, 3002 }, wolf.skills);
		Assert.Equal(new Vector3(1, 0, 0), wolf.bornPos);
		Assert.Equal(new Vector3(0, 0, 1), wolf.bornDir);
	}

	[Fact]
	public void SceneLoadSpawnsItsPartitionAndPreloadsTheRestOnce()
	{
		WriteTables();
		float fDuration = 0;
		Control.monsterManager.LoadSceneMonsterFromDat(1, 0, 1, ref fDuration);

		List<string> spawned = new List<string>();
		List<string> preloaded = new List<string>();
		foreach (MilitaryBornSync sync in Control.assetManager.firstBornAssets)
			(sync.isPreLoadAsset ? preloaded : spawned).Add(sync.strName + ":" + sync.strModelName + ":" + sync.iRealId);
		Assert.Equal(new[] { "Wolf1:501:10001", "Bear1:502:10002" }, spawned);
		// Partitions 2 and 3 need models 501 and 503; 501 is already spawned, and 503 is preloaded
		// once though both King and King3 use it, with no name and id -10000.
		Assert.Equal(new[] { ":503:-10000" }, preloaded);
		Assert.Equal(MonsterManager.BORN_MONSTER_DURATION, fDuration);
		// Ghost gets no id, so the two spawns take 10001 and 10002.
		Assert.Equal(new[] { 10001, 10002 }, Control.sceneManager.monsters.Keys);
		Assert.Contains(3001, Control.skillManager.skillVisualIds);
	}

	[Fact]
	public void LaterPartitionAndSummonSpawnThroughTheActorQueue()
	{
		WriteTables();
		float fDuration = 0;
		Control.monsterManager.LoadSceneMonsterFromDat(1, 0, 1, ref fDuration);
		fDuration = 0;

		// Partition 2 brings Wolf2 and King; King's boss template sets a warning lasting 3
		// seconds.
		Assert.Equal(2, Control.monsterManager.LoadMonsterInPartition(2, ref fDuration));
		Assert.Equal(MonsterManager.BORN_MONSTER_DURATION, fDuration);
		Assert.Equal(CheckpointType.EBoss, Control.fightGUI.bossWarningType);
		Assert.Equal(Time.time + 3, Control.fightGUI.fBossWarningEndTime);

		// Summoning needs a known template, so 99 fails; the summon joins the actor queue after
		// partition 2 and is listed as Bear1.
		Assert.True(Control.monsterManager.SummonMonster(2, new Vector3(9, 0, 9), 0));
		Assert.False(Control.monsterManager.SummonMonster(99, Vector3.zero, 0));
		List<string> actors = new List<string>();
		foreach (MilitaryBornSync sync in Control.assetManager.actorBornAssets)
			actors.Add(sync.strName + ":" + sync.iRealId + ":" + sync.bornPos.x);
		Assert.Equal(new[] { "Wolf2:10003:0", "King:10004:3", "Bear1:10005:9" }, actors);
	}

	[Fact]
	public void AwardComesFromTheDropChosenByTime()
	{
		WriteTables();
		// Reward 100 gives 5 of prop 2 and 1 of prop 3; reward 200 gives 1 of prop 4. Prop 3 has
		// no props row, so its drop has an empty name.
		new TableFile(2).Int(100).Str("2,5|3,1").Int(200).Str("4,1").Save("ti_jiangli.dat");
		new TableFile(2).Int(2).Str("Coin", "icon_coin").Byte(1).Str("coin_model").Int(4).Str("Gem", "icon_gem").Byte(4).Str("gem_model").Save("ti_daoju.dat");
		RewardManager.LoadAllRewardFromDat();
		Props.LoadAllPropsFromDat();

		// Template 1's drops "10,100|20,200": time 5 picks reward 100, time 15 picks 200, and 25,
		// past the last bound, still gets 200.
		Control.monsterManager.ProduceAward(15, 1, new Vector3(1, 0, 1));
		Control.monsterManager.ProduceAward(5, 1, Vector3.zero);
		Control.monsterManager.ProduceAward(25, 1, Vector3.zero);
		List<string> drops = new List<string>();
		foreach (Props prop in Control.sceneManager.drops)
			drops.Add(prop.strName + " x" + prop.iCurrStack);
		Assert.Equal(new[] { "Gem x1", "Coin x5", " x1", "Gem x1" }, drops);
		// The first drop's model load is queued from the effect folder at the drop point (1, 0,
		// 1).
		Assert.Equal(Resource.EFFECT_DIR, Control.assetManager.loadAssets[0].Value);
		Assert.Equal("gem_model", Control.assetManager.loadAssets[0].Key.strModel);
		Assert.Equal(new Vector3(1, 0, 1), Control.assetManager.loadAssets[0].Key.pos);
	}

	[Fact]
	public void LoadingReadsEveryTableAndEntersTheMainScene()
	{
		WriteTables();
		// Scene 1 needs fight 100; the restart reads every table, enters scene 1 and spawns its
		// first partition.
		new TableFile(1).Int(1).Str("Main").Int(100).Save("ti_scene.dat");
		Restart();
		Frames(8);
		Assert.Equal(Control.STATUS_PLAYING, Control.gameStatus);
		Assert.Equal(1, SceneManager.sceneCore.iBaseId);
		Assert.Same(SceneManager.sceneCore, ComponentEngine.DomeSceneCore.Instance);
		Assert.Equal(100, ChooseFubenGUI.GetSceneNeedFight(1));
		Assert.Equal(new[] { 10001, 10002 }, Control.sceneManager.monsters.Keys);
	}

	[Fact]
	public void TruncatedTablesAreCaught()
	{
		TableFile templates = new TableFile(2);
		Template(templates, 2, 502, 2);
		Template(templates, 1, 501, 1);
		// Cutting 3 bytes breaks the second row, template 1, so only template 2 loads.
		templates.Save("ti_guaiwu.dat", 3);
		TableFile entries = new TableFile(2);
		Entry(entries, 1, 1, 2, "Bear1");
		Entry(entries, 1, 1, 1, "Wolf1");
		// Cutting one byte breaks Wolf1's entry; the scene load reports failure though Bear1 still
		// spawns.
		entries.Save("ti_scene_guaiwu.dat", 1);
		Control.monsterManager.LoadAllMonsterFromDat();

		float fDuration = 0;
		Assert.False(Control.monsterManager.LoadSceneMonsterFromDat(1, 0, 1, ref fDuration));
		Assert.Single(Control.assetManager.firstBornAssets);
		// Template 1 was lost with the truncated row, so summoning it fails.
		Assert.False(Control.monsterManager.SummonMonster(1, Vector3.zero, 0));
	}
}
