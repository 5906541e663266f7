/*
 * Defines serializable skill-effect configurations (elems) and displacement configurations
 * (shifts), each class and field tagged with NameAttribute to carry a label and an integer order
 * key. Each concrete elem keeps its tunable values in public fields. Clone deep-copies an elem
 * through a copy constructor that first chains to the base. CreateImplemention builds an
 * ElemImplement, forwarding only the parts of caster, target, skill, bullet and start frame that
 * the implementation takes. BaseShift and FixedShift follow the same Clone and CreateImplemention
 * pattern for ShiftImplement. Default-constructed elems and shifts number their names from two
 * separate static counters, while copies derive their name from the source name.
 */
using System;
using System.Collections.Generic;
using ComponentEngine;
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Pairs a label string with an integer order key. With no AttributeUsage it may be placed on any
/// element, and here it is put on classes and fields. Because C# lets the Attribute suffix be
/// dropped, [Name(...)] and [NameAttribute(...)] below resolve to this same class.
/// </summary>
public class NameAttribute : Attribute
{
    protected string name;
    /// <summary>
    /// Order key, 0 unless given. Keys may be negative: baseid uses -1.
    /// </summary>
    protected int order;
    public NameAttribute(string name, int order = 0)
    {
        this.name = name;
        this.order = order;
    }
    public string Name
    {
        get { return name; }
    }

    public int Order
    {
        get { return order; }
    }
}

/// <summary>
/// 功能基类
/// </summary>
[System.Serializable]
[NameAttribute("功能效果", 0)]
public class BaseElem
{
    /// <summary>
    /// Key -1 is the smallest order key used in these classes, below name's 0.
    /// </summary>
    [NameAttribute("基础ID", -1)]
    public int baseid = 1; //基础ID
    [NameAttribute("效果名称", 0)]
    public string name = string.Empty; //状态名称
    /// <summary>
    /// The two group fields use keys 12 and 13, higher than any key on a subclass field (the
    /// highest there is 10).
    /// </summary>
    [Name("覆盖分组", 12)]
    public int squeeze_group = 0; //覆盖分组
    [NameAttribute("排斥分组", 13)]
    public int respect_group = 0; //排斥分组

    /// <summary>
    /// Shared by every BaseElem subclass, because all their parameterless constructors reach
    /// BaseElem(). It is only ever incremented, so default names keep climbing and are never
    /// reused.
    /// </summary>
    private static int elem_count = 0;

    /// <summary>
    /// Pre-increments before formatting, so the first default elem gets 1 in its name and the next
    /// one 2. The pattern passes through S._ before the number is inserted.
    /// </summary>
    public BaseElem()
    {
        name = string.Format(S._("功能效果{0}"), ++elem_count);
    }

    /// <summary>
    /// Builds the name from the source's name with the copy pattern and leaves the counter alone,
    /// so copying does not shift later default numbering. source must not be null because its name
    /// is read. Subclass copy constructors copy their own fields after this runs.
    /// </summary>
    public BaseElem(BaseElem source)
    {
        name = string.Format(S._("{0}副本"), source.name);
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public virtual BaseElem Clone()
    {
        // Each subclass overrides this to call its own copy constructor, so a clone keeps its
        // concrete type; Hit's copy constructor relies on that when duplicating its elem list.
        return new BaseElem(this);
    }

    public virtual ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Default result is null, which callers receive for any elem type without an override,
        // such as SummonElem. Overrides forward different arguments: damage and heal elems take
        // attacker, skill and bullet; buff, shield and similar elems take begin_frameo; speed
        // elems take only the target.
        return null;
    }

    /// <summary>
    /// Lets an elem reference be tested directly, as in if (elem): null converts to false and any
    /// instance to true. The comparison inside uses reference equality because no == operator is
    /// overloaded, so it does not recurse into this conversion.
    /// </summary>
    public static implicit operator bool(BaseElem exists)
    {
        return exists != null;
    }
}

/// <summary>
/// 破甲伤害
/// </summary>
[System.Serializable]
[NameAttribute("破甲", 0)]
public sealed class BrokenArmorElem : BaseElem
{
    /// <summary>
    /// Kept as text and handed to BrokenArmorElemImplement inside this elem; nothing here evaluates
    /// it.
    /// </summary>
    [NameAttribute("伤害公式", 1)]
    public string formula = string.Empty; //伤害公式
    public BrokenArmorElem()
        : base()
    { }

    public BrokenArmorElem(BrokenArmorElem source)
        : base(source)
    {
        // Runs after the base copy constructor has already set the copy name.
        this.formula = source.formula;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new BrokenArmorElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // The implementation takes target before attacker, the reverse of this method's parameter
        // order.
        return new BrokenArmorElemImplement(this, target, attacker, skill, bullet);
    }

}


/// <summary>
/// 伤害
/// </summary>
[System.Serializable]
[NameAttribute("伤害", 0)]
public sealed class HurtElem : BaseElem
{
    [NameAttribute("伤害公式", 1)]
    public string formula = string.Empty; //伤害公式
    public HurtElem()
        : base()
    { }

    public HurtElem(HurtElem source)
        : base(source)
    {
        // Same pattern as BrokenArmorElem: the base sets the name, then the formula string is
        // carried over.
        this.formula = source.formula;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new HurtElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Swaps target and attacker exactly as BrokenArmorElem does.
        return new HurtElemImplement(this, target, attacker, skill, bullet);
    }

}

/// <summary>
/// Heal counterpart of HurtElem with the same shape: one formula string, copied on Clone and
/// forwarded with attacker, skill and bullet.
/// </summary>
[System.Serializable]
[NameAttribute("治疗", 0)]
public sealed class CureElem : BaseElem
{
    [NameAttribute("治疗公式", 1)]
    public string formula = string.Empty; // 治疗公式
    public CureElem()
        : base()
    { }

    public CureElem(CureElem source)
        : base(source)
    {
        this.formula = source.formula;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new CureElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same target-before-attacker order as the damage elems.
        return new CureElemImplement(this, target, attacker, skill, bullet);
    }

}


/// <summary>
/// 伤害Buff
/// </summary>
[System.Serializable]
[NameAttribute("伤害Buff", 0)]
public sealed class HurtBuffElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("伤害公式", 1)]
    public string formula = string.Empty; //伤害公式
    [NameAttribute("作用次数", 2)]
    public int work_times = 1;//作用次数
    [NameAttribute("作用间隔", 3)]
    public float work_interval = 1; //作用时间
    /// <summary>
    /// Each instance gets its own new list from the field initializer, so separately constructed
    /// elems never share a vfx list.
    /// </summary>
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();
    public HurtBuffElem()
        : base()
    { }

    public HurtBuffElem(HurtBuffElem source)
        : base(source)
    {
        this.formula = source.formula;
        this.work_times = source.work_times;
        this.work_interval = source.work_interval;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new HurtBuffElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Only the elem, the target and begin_frameo reach the implementation. Attacker, skill and
        // bullet are dropped at this call.
        return new HurtBuffElemImplement(this, target, begin_frameo);
    }

}

[System.Serializable]
[NameAttribute("减速Buff", 0)]
public sealed class SlowDownElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("作用时长", 1)]
    public float time = 1; //作用时间
    /// <summary>
    /// Labelled per mille, so the default 200 reads as 200/1000, one fifth.
    /// </summary>
    [NameAttribute("减速比(‰)", 2)]
    public int rate_value = 200;  //变数部分

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    /// <summary>
    /// Although base() is not written out, C# still runs BaseElem() implicitly, so this advances
    /// the shared name counter too.
    /// </summary>
    public SlowDownElem()
    { }

    public SlowDownElem(SlowDownElem source)
        : base(source)
    {
        this.time = source.time;
        this.rate_value = source.rate_value;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new SlowDownElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Slow-down and speed-up both build SpeedElemImplement from just the elem and the target;
        // no start frame is passed here.
        return new SpeedElemImplement(this, target);
    }
}

[System.Serializable]
[NameAttribute("加速Buff", 0)]
public sealed class SpeedUpElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("作用时长", 1)]
    public float time = 1; //作用时间

    [NameAttribute("加速比(‰)", 2)]
    public int rate_value = 200;  //变数部分

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    /// <summary>
    /// Chains to BaseElem() implicitly, like SlowDownElem.
    /// </summary>
    public SpeedUpElem()
    { }

    public SpeedUpElem(SpeedUpElem source)
        : base(source)
    {
        this.time = source.time;
        this.rate_value = source.rate_value;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new SpeedUpElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same implementation type as SlowDownElem; only the elem instance passed in differs.
        return new SpeedElemImplement(this, target);
    }

}


/// <summary>
/// 治疗Buff
/// </summary>
[System.Serializable]
[Name("治疗Buff", 0)]
public sealed class CureBuffElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("治疗公式", 1)]
    public string formula = string.Empty; //治疗公式
    [NameAttribute("作用次数", 2)]
    public int work_times = 1; //作用次数
    [NameAttribute("作用间隔", 3)]
    public float work_interval = 1; //作用时间

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public CureBuffElem()
        : base()
    { }

    public CureBuffElem(CureBuffElem source)
        : base(source)
    {
        this.formula = source.formula;
        this.work_times = source.work_times;
        this.work_interval = source.work_interval;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new CureBuffElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Forwarded like HurtBuffElem: the elem, the target and the start frame.
        return new CureBuffElemImplement(this, target, begin_frameo);
    }

}

/// <summary>
/// 增益Buff
/// </summary>
[System.Serializable]
[Name("增益Buff", 0)]
public sealed class BuffElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    /// <summary>
    /// Only this first slot has a non-empty default ("1"); formula1 and formula2 start empty.
    /// </summary>
    [NameAttribute("增益公式0", 1)]
    public string formula = "1"; //增益公式
    /// <summary>
    /// The three formula/attribute pairs use interleaved keys 1 through 6, so each formula's key
    /// comes just before its attribute's key. All three attributes default to iCurrHp.
    /// </summary>
    [NameAttribute("作用属性0", 2)]
    public EnumAttrType work_attr = EnumAttrType.iCurrHp; //作用属性
    [NameAttribute("增益公式1", 3)]
    public string formula1 = string.Empty; //增益公式
    [NameAttribute("作用属性1", 4)]
    public EnumAttrType work_attr1 = EnumAttrType.iCurrHp; //作用属性
    [NameAttribute("增益公式2", 5)]
    public string formula2 = string.Empty; //增益公式
    [NameAttribute("作用属性2", 6)]
    public EnumAttrType work_attr2 = EnumAttrType.iCurrHp; //作用属性
    /// <summary>
    /// Key 7, after the three pairs. The work_interval property below reads and writes this same
    /// field.
    /// </summary>
    [NameAttribute("作用时长", 7)]
    public float time = 1; //作用时间

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public BuffElem()
        : base()
    { }

    public BuffElem(BuffElem source)
        : base(source)
    {
        this.formula = source.formula;

        this.work_attr = source.work_attr;
        this.formula1 = source.formula1;
        this.work_attr1 = source.work_attr1;
        this.formula2 = source.formula2;
        this.work_attr2 = source.work_attr2;
        this.time = source.time;
    }

    /// <summary>
    /// Fixed at 1: the getter ignores state and the setter discards its value, so assigning 5 and
    /// reading back still gives 1. Being properties, this and the two below are not stored by
    /// Unity's serializer.
    /// </summary>
    public int work_times
    {
        get
        {
            return 1;
        }
        set { }
    }
    /// <summary>
    /// Alias for time: setting work_interval to 2.5 sets time to 2.5, and the copy constructor's
    /// copy of time carries it over.
    /// </summary>
    public float work_interval
    {
        get { return time; } set { time = value; }
    }
    /// <summary>
    /// Always reads 0, and assignments are discarded.
    /// </summary>
    public byte level
    {
        get { return 0; }
        set { }
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new BuffElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        return new BuffElemImplement(this, target, begin_frameo);
    }

}

/// <summary>
/// 减益Buff
/// </summary>
[System.Serializable]
[Name("减益Buff", 0)]
public sealed class DebuffElem : BaseElem
{
    /// <summary>
    /// Declared first but keyed 3 and 5, which pairs them with work_attr1 (4) and work_attr2 (6).
    /// Unlike rate_value, both default to 0.
    /// </summary>
    [NameAttribute("减益比(‰)", 3)]
    public int rate_value1; //变数部分
    [NameAttribute("减益比(‰)", 5)]
    public int rate_value2; //变数部分
    
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    /// <summary>
    /// First slot's per-mille rate, key 1, with a default of 200. Its partner work_attr has key 2.
    /// </summary>
    [NameAttribute("减益比(‰)", 1)]
    public int rate_value = 200; //变数部分
    [NameAttribute("作用属性0", 2)]
    public EnumAttrType work_attr = EnumAttrType.iCurrHp; //作用属性
    [NameAttribute("作用属性1", 4)]
    public EnumAttrType work_attr1 = EnumAttrType.iCurrHp; //作用属性
    [NameAttribute("作用属性2", 6)]
    public EnumAttrType work_attr2 = EnumAttrType.iCurrHp; //作用属性
    /// <summary>
    /// Key 7, after the three rate/attribute pairs; work_interval aliases it.
    /// </summary>
    [NameAttribute("作用时长", 7)]
    public float time = 1; //作用时间

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    

    public DebuffElem()
        : base()
    { }

    public DebuffElem(DebuffElem source)
        : base(source)
    {
        this.rate_value = source.rate_value;
        this.work_attr = source.work_attr;
        this.rate_value1 = source.rate_value1;
        this.work_attr1 = source.work_attr1;
        this.rate_value2 = source.rate_value2;
        this.work_attr2 = source.work_attr2;
        this.time = source.time;
    }

    public void OnVfxChange(GameObject control, System.Object obj)
    {
    }



    /// <summary>
    /// The same fixed count of 1, time alias and zero level as BuffElem: writes to work_times and
    /// level are discarded, and work_interval maps onto time.
    /// </summary>
    public int work_times
    {
        get
        {
            return 1;
        }
        set { }
    }
    public float work_interval
    {
        get { return time; }
        set { time = value; }
    }
    public byte level
    {
        get { return 0; }
        set { }
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new DebuffElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        return new DebuffElemImplement(this, target, begin_frameo);
    }

}

/// <summary>
/// 眩晕DEBUFF
/// </summary>
[System.Serializable]
[NameAttribute("眩晕DEBUFF", 0)]
public sealed class StunElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("持续时间", 1)]
    public float time = 1; //持续时间
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();
    public StunElem()
        : base()
    { }

    public StunElem(StunElem source)
        : base(source)
    {
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new StunElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // The four control debuffs (stun, freeze, enchain, silence) pass begin_frameo first and
        // the elem last, the reverse of the buff elems' order.
        return new StunElemImplement(begin_frameo, target, this);
    }

}

/// <summary>
/// 冰冻DEBUFF
/// </summary>
[System.Serializable]
[NameAttribute("冰冻DEBUFF", 0)]
public sealed class FreezeElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("持续时间", 1)]
    public float time = 1; //持续时间
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();
    public FreezeElem()
        : base()
    { }

    public FreezeElem(FreezeElem source)
        : base(source)
    {
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new FreezeElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same argument order as StunElem.
        return new FreezeElemImplement(begin_frameo, target, this);
    }

}

/// <summary>
/// 束缚DEBUFF
/// </summary>
[System.Serializable]
[NameAttribute("束缚DEBUFF", 0)]
public sealed class EnchainElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("持续时间", 1)]
    public float time = 1; //持续时间
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();
    public EnchainElem()
        : base()
    { }

    public EnchainElem(EnchainElem source)
        : base(source)
    {
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new EnchainElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same frame-target-elem order as the other control debuffs.
        return new EnchainElemImplement(begin_frameo, target, this);
    }

}


/// <summary>
/// 沉默DEBUFF
/// </summary>
[System.Serializable]
[NameAttribute("沉默DEBUFF", 0)]
public sealed class SilenceElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("持续时间", 1)]
    public float time = 1; //持续时间
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();
    public SilenceElem()
        : base()
    { }

    public SilenceElem(SilenceElem source)
        : base(source)
    {
        time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new SilenceElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same frame-target-elem order as StunElem.
        return new SilenceElemImplement(begin_frameo, target, this);
    }

}



/// <summary>
/// 召唤
/// </summary>
[System.Serializable]
[NameAttribute("召唤", 0)]
public sealed class SummonElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    /// <summary>
    /// Defaults to -1.
    /// </summary>
    [NameAttribute("召唤事件", 1)]
    public int summon_event_id = -1; //召唤的单位列表ID. 

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public SummonElem()
        : base()
    { }

    public SummonElem(SummonElem source)
        : base(source)
    {
        this.summon_event_id = source.summon_event_id;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        // Only Clone is overridden, so CreateImplemention falls back to BaseElem and returns null
        // for summon elems.
        return new SummonElem(this);
    }

}


/// <summary>
/// 减伤护盾
/// </summary>
[System.Serializable]
[NameAttribute("减伤护盾", 0)]
public sealed class ShieldElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("减伤基数", 1)]
    public int base_value = 1; //减伤数值 = 基数部分 + 变数部分
    /// <summary>
    /// Per-mille rate, default 200, that is 200/1000.
    /// </summary>
    [NameAttribute("减伤变数(‰)", 2)]
    public int rate_value = 200; //变数部分
    [NameAttribute("最大减伤", 3)]
    public int max_value = 1; //最大减伤值
    [NameAttribute("持续时间", 4)]
    public float time = 1; //护盾持续时间

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public ShieldElem()
        : base()
    { }

    public ShieldElem(ShieldElem source)
        : base(source)
    {
        this.base_value = source.base_value;
        this.rate_value = source.rate_value;
        this.max_value = source.max_value;
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new ShieldElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Shield types get the elem, the target and the start frame, like the buff elems.
        return new ShieldElemImplement(this, target, begin_frameo);
    }

}

/// <summary>
/// 抵挡护盾
/// </summary>
[System.Serializable]
[NameAttribute("抵挡护盾", 0)]
public sealed class ParryShieldElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    /// <summary>
    /// Defaults to a single block.
    /// </summary>
    [NameAttribute("抵挡次数", 1)]
    public int count = 1; //能抵挡技能的次数
    [NameAttribute("持续时间", 2)]
    public float time = 1; //护盾持续时间

    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public ParryShieldElem()
        : base()
    { }

    public ParryShieldElem(ParryShieldElem source)
        : base(source)
    {
        this.count = source.count;
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new ParryShieldElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Forwarded the same way as ShieldElem.
        return new ParryShieldElemImplement(this, target, begin_frameo);
    }

}

/// <summary>
/// 伤害加深
/// </summary>
[System.Serializable]
[NameAttribute("伤害加深", 0)]
public sealed class HurtDeepenElem : BaseElem
{

    /// <summary>
    /// Declared first but keyed 3, between the base pair (1 and 2) and the stacking fields (4 to
    /// 6).
    /// </summary>
    [NameAttribute("是否叠加", 3)]
    public bool is_overlying; //是否开启叠加
    /// <summary>
    /// The icon moves to key 10 and _vfx to 9 in this class because work_skills takes key 8.
    /// </summary>
    [NameAttribute("Buff图标", 10)]
    public int _tex_id;
    [NameAttribute("加深基数", 1)]
    public int base_value = 1; //加深数值 = 基数部分 + 变数部分
    /// <summary>
    /// Per-mille default 1000 reads as 1000/1000, the full ratio.
    /// </summary>
    [NameAttribute("加深变数(‰)", 2)]
    public int rate_value = 1000; //变数部分
    [NameAttribute("叠加基数", 4)]
    public int overlying_base = 1; //叠加加深数值 = 叠加基数部分 + 叠加变数部分
    [NameAttribute("叠加变数(‰)", 5)]
    public int overlying_rate = 1000; //叠加变数部分
    [NameAttribute("叠加次数", 6)]
    public int overlying_count = 1; //最多叠加次数
    [NameAttribute("持续时间", 7)]
    public float time = 1; //Buff持续时间
    [NameAttribute("指定技能", 8)]
    public List<int> work_skills = new List<int>();//指定技能类型

    [NameAttribute("Buff特效", 9)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public HurtDeepenElem()
        : base()
    { }

    public HurtDeepenElem(HurtDeepenElem source)
        : base(source)
    {
        this.base_value = source.base_value;
        this.rate_value = source.rate_value;
        this.is_overlying = source.is_overlying;
        this.overlying_base = source.overlying_base;
        this.overlying_rate = source.overlying_rate;
        this.overlying_count = source.overlying_count;
        this.time = source.time;
        // Builds a new list from the source's list, so the clone and the source can change their
        // skill lists independently. Assigning the reference would make both share one list.
        work_skills = new List<int>(source.work_skills);
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new HurtDeepenElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        return new HurtDeepenElemImplement(this, target, begin_frameo);
    }

}


/// <summary>
/// 分身
/// </summary>
[System.Serializable]
[NameAttribute("分身", 0)]
public sealed class BunshinElem : BaseElem
{
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("分身个数", 1)]
    public int num = 1;//分身的个数
    [NameAttribute("持续时间", 2)]
    public float time = 1; //持续时间
    /// <summary>
    /// Labelled per mille: 1000 reads as the full ratio and 500 as half.
    /// </summary>
    [NameAttribute("继承攻击率(‰)", 1)]
    public int attack_rate = 1000; //继承本体攻击力比例
    [NameAttribute("受伤率(‰)", 1)]
    public int hurt_rate = 1000; //继承本体受伤比例


    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public BunshinElem()
        : base()
    { }

    public BunshinElem(BunshinElem source)
        : base(source)
    {
        num = source.num;
        time = source.time;
        attack_rate = source.attack_rate;
        hurt_rate = source.hurt_rate;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new BunshinElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Forwarded like the buff elems: the elem, the target and the start frame.
        return new BunshinElemImplement(this, target, begin_frameo);
    }
}


/// <summary>
/// 隐身
/// </summary>
[System.Serializable]
[NameAttribute("隐身", 0)]
public sealed class InvisableElem : BaseElem
{
    [NameAttribute("退出条件", 1)]
    public byte disable_req = 0;
    [NameAttribute("Buff图标", 9)]
    public int _tex_id;
    [NameAttribute("持续时间", 2)]
    public float time = 1;
    [NameAttribute("Buff特效", 8)]
    public List<VisualEffect> _vfx = new List<VisualEffect>();

    public InvisableElem()
        : base()
    { }

    public InvisableElem(InvisableElem source)
        : base(source)
    {
        this.time = source.time;
        this.disable_req = source.disable_req;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseElem Clone()
    {
        return new InvisableElem(this);
    }

    public override ElemImplement CreateImplemention(uint begin_frameo, DomeUnitCore attacker,
        DomeUnitCore target, SkillHelper skill, Bullet bullet)
    {
        // Same argument set as BunshinElem.
        return new InvisableElemImplement(this, target, begin_frameo);
    }
}

/// <summary>
/// 位移类型基类
/// </summary>
[System.Serializable]
[NameAttribute("位移类型", 0)]
public class BaseShift
{
    [NameAttribute("效果名称", 0)]
    public string name = string.Empty;   //状态名称
    [NameAttribute("时长", 2)]
    public float time = 1f;
    [NameAttribute("忽略碰撞", 3)]
    public bool ignore_collision;

    /// <summary>
    /// Separate from elem_count, so shifts and elems are numbered independently; it too is only
    /// ever incremented.
    /// </summary>
    private static int shift_count = 0;

    public BaseShift()
    {
        // Pre-increment makes the first default shift's name carry 1.
        name = string.Format(S._("位移效果{0}"), ++shift_count);
    }

    public BaseShift(BaseShift source)
    {
        // Derives the copy name from the source name without touching shift_count, then copies
        // time; subclasses copy their own fields afterwards.
        this.name = string.Format(S._("{0}副本"), source.name);
        this.time = source.time;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public virtual BaseShift Clone()
    {
        // Subclasses override this to return their own type; Hit clones its shift list through it.
        return new BaseShift(this);
    }

    public virtual ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker)
    {
        // There are two overloads, without and with a target position. The base returns null for
        // both, so a subclass that overrides only one still yields null from the other.
        return null;
    }

    public virtual ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos)
    {
        return null;
    }

}

/// <summary>
/// 固定位移
/// </summary>
[System.Serializable]
[NameAttribute("固定位移", 0)]
public sealed class FixedShift : BaseShift
{
    [NameAttribute("距离", 1)]
    public Vector3 distance = Vector3.zero; //水平垂直高度
    public FixedShift()
        : base()
    { }

    public FixedShift(FixedShift source)
        : base(source)
    {
        // Vector3 is a struct, so this copies the value: later changes to either shift's distance
        // do not reach the other.
        this.distance = source.distance;
    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <returns></returns>
    public override BaseShift Clone()
    {
        return new FixedShift(this);
    }

    public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker)
    {
        // attacker is accepted but not passed on.
        return new FixedShiftImplement(this, unit);
    }

    public override ShiftImplement CreateImplemention(DomeUnitCore unit, DomeUnitCore attacker, Vector3 target_pos)
    {
        // Same as the overload above, except that target_pos is forwarded too.
        return new FixedShiftImplement(this, unit, target_pos);
    }
}
