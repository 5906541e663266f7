/*
 * Holds monster templates read from one data file, keyed by template id, and the monster
 * placements of the current scene read from a second file, then turns placements into spawn
 * requests. LoadAllMonsterFromDat has to run first, because both scene loaders skip any placement
 * whose template id is not in the template table. The scene loaders fill the placement list,
 * preload visuals, spawn monsters or queue their models for preloading, and LoadMonsterInPartition
 * and SummonMonster later spawn from that list. Every spawn goes through LoadMonster, which copies
 * template stats into a MilitaryBornSync, gives it the next id from a counter that resets on each
 * scene load, and hands it to the asset and scene managers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ComponentEngine;

public class MonsterManager
{
    /// <summary>
    /// Template table keyed by iTemplateID. LoadAllMonsterFromDat rebuilds it, and the spawn,
    /// summon and drop paths read it.
    /// </summary>
    private Dictionary<int, BaseMonster> allMonster;

    /// <summary>
    /// Placements of the scene loaded last, kept in file order. Each scene load and
    /// ClearMonsterData empty it.
    /// </summary>
    private List<SceneMonster> sceneMonster;

    /// <summary>
    /// Value written into the caller's ref duration when a placement sits in the partition right
    /// after the current one. It is a public static, so other code can change it at runtime.
    /// </summary>
    public static float BORN_MONSTER_DURATION = 5.0f;
    /// <summary>
    /// Spawn id counter. Each scene load resets it to Config.MONSTER_ID and LoadMonster increments
    /// it before use, so the first monster spawned after a load gets Config.MONSTER_ID + 1.
    /// </summary>
    private int iMonsterId;
	
	public MonsterManager()
	{
        allMonster = new Dictionary<int, BaseMonster>();
        sceneMonster = new List<SceneMonster>();
	}
	
    /// <summary>
    /// Reads the template records in a fixed field order. Every read must match the file layout
    /// exactly, because one missing or extra read shifts all later fields and records. The table is
    /// cleared first, so after a failed read it holds only the records parsed before the failure.
    /// </summary>
    public void LoadAllMonsterFromDat()
    {
        allMonster.Clear();
        FileIO io = new FileIO("ti_guaiwu.dat", true);
        if (io.CheckFile())
        {
            try
            {
                // The record count is stored as a 16-bit value and widened into an Int32.
                Int32 count = io.GetShort();
                Debuger.Log("ti_guaiwu count= " + count);
                for (int i = 0; i < count; i++)
                {
                    BaseMonster monster = new BaseMonster();
                    monster.iTemplateID = io.GetInt();
                    monster.strName = io.GetString();
                    monster.strIcon = Resource.GetResourceName(io.GetInt());
                    Int32 iModelRes = io.GetInt();
                    monster.strModel = Resource.GetResourceName(iModelRes);
                    monster.iLevel = io.GetShort();
                    monster.Type = (EMonsterType)io.GetByte();
                    monster.isHaveSlowMotion = io.GetByte() == 1;
                    monster.iCamp = io.GetByte();
                    monster.iMaxHp = io.GetInt();
                    monster.iMaxEnergy = io.GetInt();
                    monster.iAttack = io.GetInt();
                    monster.iDefense = io.GetInt();
                    monster.iPoFang = io.GetInt();
                    monster.iHit = io.GetInt();
                    monster.iDodge = io.GetInt();
                    monster.iCrit = io.GetInt();
                    monster.iTenacity = io.GetInt();
                    // These f-prefixed stats are stored as integers in the file and read with
                    // GetInt. The armor recovery and range values further down are read with
                    // GetFloat.
                    monster.fRecoveryHp = io.GetInt();
                    monster.fRecoveryEnergy = io.GetInt();
                    monster.fAttackRecHp = io.GetInt();
                    monster.fAttackRecEnergy = io.GetInt();
                    monster.fHarmAddRate = io.GetInt();
                    monster.fHarmRedRate = io.GetInt();
                    monster.fCritHurtRate = io.GetInt();
                    monster.fMoveSpeed = io.GetInt();
                    monster.fReduceSkillCold = io.GetInt();
                    monster.fAttackInterval = io.GetInt();
                    monster.iDefenseNeed = io.GetInt();
                    monster.iCritNeed = io.GetInt();
                    monster.iDodgeNeed = io.GetInt();
                    monster.iMaxArmor = io.GetInt();
                    monster.fArmorRecovery = io.GetFloat();
                    monster.fAlertRange = io.GetFloat();
                    monster.fChaseRange = io.GetFloat();
                    monster.SetDropData(io.GetString());
                    monster.strAiScript = io.GetString();
                    // The event list is a comma-separated string. Pieces that int.Parse rejects
                    // are skipped one by one, so "3,x,7" gives {3, 7} and an empty string gives an
                    // empty array.
                    string[] str_event = io.GetString().Split(',');
                    if (str_event != null)
                    {
                        List<int> events = new List<int>();
                        foreach (string str in str_event)
                        {
                            try
                            {
                                events.Add(int.Parse(str));
                            }
                            catch (Exception) { }
                        }
                        monster.iEvent = events.ToArray();
                    }
                    monster.strDes = io.GetString();
                    monster.fVisualScale = io.GetFloat();
                    monster.SetSkill(io.GetString());
                    monster.fScale = io.GetFloat();
                    monster.strSkinTex = Resource.GetResourceName(io.GetInt());
                    monster.iBlindVisual = io.GetInt();
                    monster.iBornVisual = io.GetInt();
                    monster.iBornAction = io.GetInt();
                    monster.iHitVisual = io.GetInt();
                    monster.iNormalDeathVisual = io.GetInt();
                    monster.iCritDeathVisual = io.GetInt();

                    // Four 16-bit channel values in 0..255 are scaled to the 0..1 range that
                    // Unity's Color uses, in r, g, b, a order. For example, 255,128,0,255 gives
                    // (1, about 0.502, 0, 1). C# evaluates the arguments left to right, so the
                    // order of the four reads is fixed.
                    monster.skilColor = new Color(io.GetShort() / 255.0f, io.GetShort() / 255.0f, io.GetShort() / 255.0f, io.GetShort() / 255.0f);
                 
                    // For duplicate template ids the first record wins. Later duplicates are still
                    // read in full, so the stream stays aligned, and are then dropped.
                    if (allMonster.ContainsKey(monster.iTemplateID))
                    {
                        continue;
                    }
                    allMonster.Add(monster.iTemplateID, monster);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a truncated file leaves a partial
                // table and the caller gets no signal.
                Debuger.Log(e.ToString());
            }
           io.Close();
        }
        io.Close();
    }

    /// <summary>
    /// Spawns each stored placement of the given partition through the non-first-born path and
    /// returns how many placements belong to that partition. The count includes placements whose
    /// template is missing and which therefore spawn nothing. If any placement is in partition + 1,
    /// fBornMonsterDuration is set to BORN_MONSTER_DURATION; otherwise the caller's value is left
    /// unchanged. Example: placements in partitions 2, 2, 3 with partition 2 spawn two monsters,
    /// return 2 and set the duration to 5.
    /// </summary>
    public int LoadMonsterInPartition(int partition, ref float fBornMonsterDuration)
    {
        int count = 0;

        if (sceneMonster.Count > 0)
        {
            foreach (SceneMonster monster in sceneMonster)
            {
                if (monster.iPartition == partition)
                {
                    if (allMonster.ContainsKey(monster.iTemplateId))
                    {
                        // The monster spawns at the position recorded for this placement.
                        LoadMonster(allMonster[monster.iTemplateId], monster,monster.bornPos, false);
                    }
                    count++;
                }
                else if (monster.iPartition == partition + 1)
                {
                    fBornMonsterDuration = BORN_MONSTER_DURATION;
                }
            }
        }
        return count;
    }

    //加载当前战场怪物
    public bool LoadSceneMonsterFromDat(int scene,int big_partition, int small_partition, ref float fBornMonsterDuration)
    {
        // Reads the placement records of every scene but keeps only those that match the requested
        // scene and have a loaded template. Returns true only when the whole file parsed, and
        // false when the file check fails or a read throws. Kept placements in small_partition
        // spawn at once as first-born, while the distinct models of other partitions are gathered
        // and preloaded after the file is closed.
        bool success = false;
        sceneMonster.Clear();
        // Resets the counter, so spawn ids start again at Config.MONSTER_ID + 1 on every scene
        // load.
        iMonsterId = Config.MONSTER_ID;
        // cur_need_model holds models already spawned for the current partition, and
        // other_area_need_model holds models needed only elsewhere. The checks below keep the two
        // lists disjoint.
        List<string> cur_need_model = new List<string>();
        List<string> other_area_need_model = new List<string>();     
        FileIO io = new FileIO("ti_scene_guaiwu.dat", true);
        if (io.CheckFile())
        {
            try
            {
                Int32 count = io.GetShort();
                Debuger.LogWarning("ti_scene_guaiwu = " + count);
                for (int i = 0; i < count; i++)
                {
                    // Every field of a record is read before the scene and template filters run,
                    // so a skipped record still moves the stream to the next one.
                    int iSceneId = io.GetInt();
                    SceneMonster monster = new SceneMonster();
                    monster.iMonster = io.GetInt();
                    monster.iPartition = io.GetInt();
                    monster.iTemplateId = io.GetInt();
                    monster.iSerialNumber = io.GetByte();
                    monster.strName = io.GetString();
                    monster.bornPos = new Vector3(io.GetFloat(), io.GetFloat(), io.GetFloat());
                    monster.dir = new Vector3(io.GetFloat(), io.GetFloat(), io.GetFloat());
                    monster.iRefreshTime = io.GetShort();
                    monster.iRefreshInter = io.GetFloat();
                    monster.strEvent = io.GetString();
                    monster.strAiScript = io.GetString();
                    monster.strPatrol = io.GetString();
                    monster.isPartitionBoss = io.GetByte() == 1;

                    if (iSceneId != scene)
                        continue;

                    if (!allMonster.ContainsKey(monster.iTemplateId))
                        continue;
                    BaseMonster base_monster = allMonster[monster.iTemplateId];

                    if (base_monster == null)
                        continue;


                    // The placement is stored before any spawning, so later LoadMonsterInPartition
                    // and SummonMonster calls find placements of partitions that are not spawned
                    // now.
                    sceneMonster.Add(monster);
                    //-- 加载怪物
                    Control.skillManager.LoadVisual(base_monster.iBornVisual);
                    Control.skillManager.LoadVisual(base_monster.iBlindVisual);
                    Control.skillManager.LoadVisual(base_monster.iNormalDeathVisual);
                    Control.skillManager.LoadVisual(base_monster.iCritDeathVisual);
                    if (base_monster.skills != null)
                    {
                        foreach (var skill in base_monster.skills)
                        {
                            Control.skillManager.LoadSkillVisual(skill);
                        }
                    }

                    // -- 预加载 
                    if (monster.iPartition != small_partition)
                    {
                        // A placement in the next partition sets the ref duration. Otherwise the
                        // caller's value stays as it was.
                        if (monster.iPartition == small_partition + 1)
                        {
                            fBornMonsterDuration = BORN_MONSTER_DURATION;
                        }
                        // A model is queued for preloading only if the current partition has not
                        // already claimed it and it is not queued yet.
                        if (!cur_need_model.Contains(base_monster.strModel) && !other_area_need_model.Contains(base_monster.strModel))
                        {
                            other_area_need_model.Add(base_monster.strModel);
                        }
                    }
                    else
                    {
                        if (allMonster.ContainsKey(monster.iTemplateId))
                        {
                            if (!cur_need_model.Contains(base_monster.strModel))
                            {
                                cur_need_model.Add(base_monster.strModel);
                            }

                            // A model that the current partition needs is taken off the preload
                            // queue, because the spawn below already passes it to
                            // SetFirstBornAsset.
                            if (other_area_need_model.Contains(base_monster.strModel))
                            {
                                other_area_need_model.Remove(base_monster.strModel);
                            }
                            // Passing true routes this spawn through SetFirstBornAsset instead of
                            // SetActorBornAsset.
                            LoadMonster(base_monster, monster, monster.bornPos, true);
                        }                      
                    }

                }
                Debuger.Log("scene " + scene +" monster = " + sceneMonster.Count);
                success = true;
            }
            catch (Exception e)
            {
                Debuger.Log(e.ToString());
                success =  false;
            }
        }
        io.Close();

        // Runs after the file is closed, even when parsing failed partway, so models gathered
        // before the failure are still preloaded. Each request carries -Config.MONSTER_ID as its
        // id and isPreLoadAsset instead of a counter id.
        if (other_area_need_model.Count > 0)
        {
            for (int i = 0; i < other_area_need_model.Count; i++)
            {
                MilitaryBornSync sync = new MilitaryBornSync();
                sync.bigType = EUnitType.EMonster;
                sync.iRealId = -Config.MONSTER_ID;
                sync.strModelName = other_area_need_model[i];
                sync.isPreLoadAsset = true;
                Control.assetManager.SetFirstBornAsset(sync);
            }
        }
        return success;
    }


    //加载当前战场怪物
    public bool LoadSceneMonsterFromDat(int scene)
    {
        // Uses the same parsing and filtering as the partitioned overload but spawns nothing and
        // sets no duration. The distinct model of every kept placement goes to the preload queue.
        // cur_need_model stays empty here, so its check only dedupes.
        bool success = false;
        sceneMonster.Clear();
        iMonsterId = Config.MONSTER_ID;
        List<string> cur_need_model = new List<string>();
        List<string> other_area_need_model = new List<string>();
        FileIO io = new FileIO("ti_scene_guaiwu.dat", true);
        if (io.CheckFile())
        {
            try
            {
                Int32 count = io.GetShort();
                Debuger.LogWarning("ti_scene_guaiwu = " + count);
                for (int i = 0; i < count; i++)
                {
                    int iSceneId = io.GetInt();
                    SceneMonster monster = new SceneMonster();
                    monster.iMonster = io.GetInt();
                    monster.iPartition = io.GetInt();
                    monster.iTemplateId = io.GetInt();
                    monster.iSerialNumber = io.GetByte();
                    monster.strName = io.GetString();
                    monster.bornPos = new Vector3(io.GetFloat(), io.GetFloat(), io.GetFloat());
                    monster.dir = new Vector3(io.GetFloat(), io.GetFloat(), io.GetFloat());
                    monster.iRefreshTime = io.GetShort();
                    monster.iRefreshInter = io.GetFloat();
                    monster.strEvent = io.GetString();
                    monster.strAiScript = io.GetString();
                    monster.strPatrol = io.GetString();
                    monster.isPartitionBoss = io.GetByte() == 1;

                    if (iSceneId != scene)
                        continue;

                    if (!allMonster.ContainsKey(monster.iTemplateId))
                        continue;
                    BaseMonster base_monster = allMonster[monster.iTemplateId];

                    if (base_monster == null)
                        continue;


                    sceneMonster.Add(monster);
                    //-- 加载怪物
                    Control.skillManager.LoadVisual(base_monster.iBornVisual);
                    Control.skillManager.LoadVisual(base_monster.iBlindVisual);
                    Control.skillManager.LoadVisual(base_monster.iNormalDeathVisual);
                    Control.skillManager.LoadVisual(base_monster.iCritDeathVisual);
                    if (base_monster.skills != null)
                    {
                        foreach (var skill in base_monster.skills)
                        {
                            Control.skillManager.LoadSkillVisual(skill);
                        }
                    }

                    if (!cur_need_model.Contains(base_monster.strModel) && !other_area_need_model.Contains(base_monster.strModel))
                    {
                        other_area_need_model.Add(base_monster.strModel);
                    }
                    continue;
                }
                Debuger.Log("scene " + scene + " monster = " + sceneMonster.Count);
                success = true;
            }
            catch (Exception e)
            {
                Debuger.Log(e.ToString());
                success = false;
            }
        }
        io.Close();

        if (other_area_need_model.Count > 0)
        {
            for (int i = 0; i < other_area_need_model.Count; i++)
            {
                MilitaryBornSync sync = new MilitaryBornSync();
                sync.bigType = EUnitType.EMonster;
                sync.iRealId = -Config.MONSTER_ID;
                sync.strModelName = other_area_need_model[i];
                sync.isPreLoadAsset = true;
                Control.assetManager.SetFirstBornAsset(sync);
            }
        }
        return success;
    }


  
    /// <summary>
    /// Builds a spawn request from the template. The name, direction and patrol path of a placement
    /// override the template only when a placement is given, so a summon without one keeps the
    /// template name and gets no direction or patrol. Returns false only for a null template, and
    /// in that case no id is used up.
    /// </summary>
    private bool LoadMonster(BaseMonster baseMonster, SceneMonster sceneMonster, Vector3 pos,  bool isFirstBorn, int partiton = -1)
    {
        if (baseMonster == null)
        {
            return false;
        }
        // The counter is incremented before use, so ids run consecutively and advance only for
        // monsters actually spawned.
        iMonsterId++;
        MilitaryBornSync syn = new MilitaryBornSync();
        syn.bigType = EUnitType.EMonster;
        syn.smallType = (byte)baseMonster.Type;
        syn.strName = baseMonster.strName;
        syn.iBaseId = baseMonster.iTemplateID;
        syn.iRealId = iMonsterId;
        syn.strModelName = baseMonster.strModel;
        syn.bornPos = pos;
        syn.iCamp = (byte)baseMonster.iCamp;
        syn.isEulerAngles = true;
        syn.skills = baseMonster.skills;
        syn.strAiScript = baseMonster.strAiScript;
        syn.iBlindVisual = baseMonster.iBlindVisual;
        syn.iBornAction = baseMonster.iBornAction;
        syn.iBornVisual = baseMonster.iBornVisual;
        syn.iHitVisual = baseMonster.iHitVisual;
        syn.iNormalDeathVisual = baseMonster.iNormalDeathVisual;
        syn.iCritDeathVisual = baseMonster.iCritDeathVisual;
        syn.fSize = baseMonster.fScale;
        syn.skinColor = baseMonster.skilColor;
        syn.strSkinTex = baseMonster.strSkinTex;
        syn.skills = baseMonster.skills;
        syn.iMaxHp = baseMonster.iMaxHp;
        syn.iMaxEnergy = baseMonster.iMaxEnergy;
        syn.fRecoveryHp = baseMonster.fRecoveryHp;
        syn.fRecoveryEnergy = baseMonster.fRecoveryEnergy;
        syn.iAttack = baseMonster.iAttack;
        syn.iDefense = baseMonster.iDefense;
        syn.fAttackInterval = baseMonster.fAttackInterval;
        syn.fMoveSpeed = baseMonster.fMoveSpeed;
        syn.iPoFang = baseMonster.iPoFang;
        syn.iHit = baseMonster.iHit;
        syn.iDodge = baseMonster.iDodge;
        syn.iCrit = baseMonster.iCrit;
        syn.fAttackRecHp = baseMonster.fAttackRecHp;
        syn.fAttackRecEnergy = baseMonster.fAttackRecEnergy;
        syn.iTenacity = baseMonster.iTenacity;
        syn.fCritHurtRate = baseMonster.fCritHurtRate;
        syn.fReduceSkillCold = baseMonster.fReduceSkillCold;
        syn.fHarmAddRate = baseMonster.fHarmAddRate;
        syn.fHarmRedRate = baseMonster.fHarmRedRate;
        syn.iMaxArmor = baseMonster.iMaxArmor;
        syn.fArmorRecovery = baseMonster.fArmorRecovery;
        syn.iDodgeNeed = baseMonster.iDodgeNeed;
        syn.iCritNeed = baseMonster.iCritNeed;
        syn.iDefenseNeed = baseMonster.iDefenseNeed;
        syn.fAlertRange = baseMonster.fAlertRange;
        syn.fChaseRange = baseMonster.fChaseRange;
        if (sceneMonster != null)
        {
            syn.strName = sceneMonster.strName;
            syn.bornDir = sceneMonster.dir;
            syn.patrols = Utils.Str2Vector3(sceneMonster.strPatrol);
        }
        // Every boss-type spawn shows the fight GUI's boss warning, whether it comes from a scene
        // load, a partition or a summon.
        if (syn.smallType == (byte)EMonsterType.EBoss)
        {
            Control.fightGUI.SetBossWarning(CheckpointType.EBoss, 3.0f);
        }
        if (isFirstBorn)
        {
            Control.assetManager.SetFirstBornAsset(syn);
        }
        else
        {
            Control.assetManager.SetActorBornAsset(syn);
        }
        // Registers the monster with the scene manager under the same id given to the asset
        // request.
        Control.sceneManager.RegisterMonster(syn.iRealId, syn.smallType, 0);
        return true;
    }

    //清除怪物数据
    public void ClearMonsterData()
    {
        // Only the placements are cleared. Templates and the id counter stay, so a later
        // SummonMonster spawns from the template alone.
        sceneMonster.Clear();

    }

    //召唤怪物
    public bool SummonMonster(int monsterId, Vector3 pos, int partiton)
    {
        // Takes the name, direction and patrol of the first placement with this template id but
        // spawns at pos. A matching placement with no loaded template returns false. With no
        // matching placement, the monster spawns from the template alone. Example: if template 101
        // is placed twice, the first placement's data is used.
        foreach (SceneMonster monster in sceneMonster)
        {
            if (monster.iTemplateId == monsterId)
            {
                if (allMonster.ContainsKey(monsterId))
                {
                    return LoadMonster(allMonster[monsterId], monster, pos, false, partiton);
                }
                return false;
            }
        }
        if (!allMonster.ContainsKey(monsterId))
        {
            return false;
        }
        return LoadMonster(allMonster[monsterId], null, pos, false, partiton);
    }
    //怪物加入掉率
    public void ProduceAward(int curr_time, int monsterId, Vector3 pos)
    {
        // Unknown templates and missing reward info give no drops. For each prop of the reward
        // chosen by GetDropId(curr_time), the prop is registered with the scene manager and its
        // model is loaded from Resource.EFFECT_DIR at pos.
        if (!allMonster.ContainsKey(monsterId))
        {
            return;
        }
        BaseMonster monster = allMonster[monsterId];
        if (monster != null)
        {
            int reward = monster.GetDropId(curr_time);
            RewardInfo rewardInfo = RewardManager.GetRewardInfo(reward);
			if (rewardInfo != null) 
			{
				List<Props> rewardProps = rewardInfo.GetAward();
				foreach (Props  prop in rewardProps) {
					Control.sceneManager.AddDrop(prop);
					Control.assetManager.LoadAsset(new DropAssetEvent(prop.strModel,prop,pos), Resource.EFFECT_DIR);
				}
			}
            if (monster.iEvent != null && monster.iEvent.Length > 0)
            {
                foreach (int evt in monster.iEvent)
                {
                }
            }
        }
    }
}
