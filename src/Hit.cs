/*
 * Lets Unity store hit configurations whose elem and shift lists hold subclass instances. Before
 * serialization Hit wraps each elem and shift in a SerializedElem or SerializedShift, and after
 * deserialization it unwraps them back into the live lists. SerializedShift keeps one field per
 * supported shift class plus the class name, which GetValue uses to pick the field to return. Hit
 * can also deep-copy itself and holds two lookup tables between HitAnim values and labels.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Unity stores fields by their declared type, so a List&lt;BaseShift&gt; would lose subclass data.
/// This wrapper gives each concrete shift type its own typed field and records which one is in use.
/// </summary>
[System.Serializable]
public class SerializedShift
{
    public FixedShift fixed_shift;
    public RecordPositionShift record_position_shift;
    public ReplayPositionShift replay_position_shift;

    public TelesportShift telesport_shift;
    public BeatShift beat_shift;


    public GrabShift grab_shift;
    public ShoveShift shove_shift;
    public CatchShift catch_shift;
    public BlackHoleShift black_hole_shift;

    /// <summary>
    /// Holds only Type.Name, with no namespace or assembly, and is the sole key GetValue reads.
    /// </summary>
    public string class_name = string.Empty;

    public void SetValue(BaseShift value)
    {
        // value must not be null, since GetType is called on it. Matching is by exact type, so a
        // subclass of a listed class sets no field while class_name still records its name.
        // Reusing a wrapper leaves earlier fields in place; only class_name decides what is
        // returned.
        Type type = value.GetType();
        if (type == typeof(FixedShift))
        {
            fixed_shift = (FixedShift)value;
        }
        else if (type == typeof(RecordPositionShift))
        {
            record_position_shift = (RecordPositionShift)value;
        }
        else if (type == typeof(ReplayPositionShift))
        {
            replay_position_shift = (ReplayPositionShift)value;
        }
        else if (type == typeof(TelesportShift))
        {
            telesport_shift = (TelesportShift)value;
        }
        else if (type == typeof(BeatShift))
        {
            beat_shift = (BeatShift)value;
        }
        else if (type == typeof(GrabShift))
        {
            grab_shift = (GrabShift)value;
        }
        else if (type == typeof(ShoveShift))
        {
            shove_shift = (ShoveShift)value;
        }
        else if (type == typeof(CatchShift))
        {
            catch_shift = (CatchShift)value;
        }
        else if (type == typeof(BlackHoleShift))
        {
            black_hole_shift = (BlackHoleShift)value;
        }

        class_name = type.Name;
    }

    public BaseShift GetValue()
    {
        // Checks class_name against each type's short name in the same order as SetValue. For
        // example, after SetValue(new FixedShift()) class_name is "FixedShift" and fixed_shift is
        // returned, while an empty or unrecognized name returns null.
        if (typeof(FixedShift).Name == class_name)
        {
            return fixed_shift;
        }
        else if (typeof(RecordPositionShift).Name == class_name)
        {
            return record_position_shift;
        }
        else if (typeof(ReplayPositionShift).Name == class_name)
        {
            return replay_position_shift;
        }
        else if (typeof(TelesportShift).Name == class_name)
        {
            return telesport_shift;
        }
        else if (typeof(BeatShift).Name == class_name)
        {
            return beat_shift;
        }
        else if (typeof(GrabShift).Name == class_name)
        {
            return grab_shift;
        }
        else if (typeof(ShoveShift).Name == class_name)
        {
            return shove_shift;
        }
        else if (typeof(CatchShift).Name == class_name)
        {
            return catch_shift;
        }
        else if (typeof(BlackHoleShift).Name == class_name)
        {
            return black_hole_shift;
        }

        return null;
    }
}

/// <summary>
/// 击中效果
/// </summary>
[System.Serializable]
public class Hit : ISerializationCallbackReceiver
{
    /// <summary>
    /// HitAnimDic and HitAnimMap are built from the same four S._ labels in opposite directions, so
    /// a label taken from one maps back through the other. A new HitAnim value has to be added to
    /// both.
    /// </summary>
    public static Dictionary<HitAnim, string> HitAnimDic = new Dictionary<HitAnim, string>(){
                {HitAnim.None,      S._("无")},
                {HitAnim.Fly,       S._("击飞/倒地")},
                {HitAnim.Stiff,     S._("受击/硬直")}
    ,{HitAnim.Anim,      S._("自选动作") }            
    };
    public static Dictionary<string, HitAnim> HitAnimMap = new Dictionary<string, HitAnim>(){
                {S._("无"),     HitAnim.None},
                {S._("击飞/倒地"),     HitAnim.Fly},
                {S._("受击/硬直"),   HitAnim.Stiff}
        ,{S._("自选动作"),   HitAnim.Anim}};

    public HitAnim anim;
    public bool is_shift_necessary;

    public float anim_scale = 1f;
    public VisualEffect visual_effect = new VisualEffect();
    public ShockEffect shock_effect = new ShockEffect();
    public SoundEffect sound_effect = new SoundEffect();
    /// <summary>
    /// Default RGBA: full red and green, blue 0.8, alpha 0.9.
    /// </summary>
    public Color hit_color = new Color(1, 1, 0.8f, 0.9f);

    public string animation = string.Empty;

    /// <summary>
    /// These are the live lists that code works with. The serialized_* lists below mirror them only
    /// around serialization.
    /// </summary>
    public List<BaseElem> elems = new List<BaseElem>();
    public List<BaseShift> shifts = new List<BaseShift>();

    /// <summary>
    /// Private, but Unity still stores it because of SerializeField.
    /// </summary>
    [SerializeField]
    List<SerializedElem> serialized_elems = new List<SerializedElem>();

    [SerializeField]
    List<SerializedShift> serialized_shifts = new List<SerializedShift>();

    public Hit()
    {

    }

    /// <summary>
    /// 拷贝
    /// </summary>
    /// <param name="source"></param>
    public Hit(Hit source)
    {
        // The effects are rebuilt through their copy constructors and each elem and shift through
        // Clone, keeping concrete types. hit_color is a struct and is copied by value. A null
        // entry in either source list would throw at Clone.
        anim = source.anim;
        anim_scale = source.anim_scale;
        visual_effect = new VisualEffect(source.visual_effect);
        shock_effect = new ShockEffect(source.shock_effect);
        sound_effect = new SoundEffect(source.sound_effect);
        hit_color = source.hit_color;
        animation = source.animation;
        for (int i = 0; i < source.elems.Count; i++)
        {
            this.elems.Add(source.elems[i].Clone());
        }
        for (int i = 0; i < source.shifts.Count; i++)
        {
            this.shifts.Add(source.shifts[i].Clone());
        }
        is_shift_necessary = source.is_shift_necessary;
    }

    public void OnAfterDeserialize()
    {
        // Replaces whatever the field initializers or earlier calls left in the live lists. A
        // shift wrapper with an unrecognized class_name comes back as a null entry.
        elems.Clear();
        for (int i = 0; i < serialized_elems.Count; i++)
        {
            elems.Add(serialized_elems[i].GetValue());
        }
        shifts.Clear();
        for (int i = 0; i < serialized_shifts.Count; i++)
        {
            shifts.Add(serialized_shifts[i].GetValue());
        }
    }

    public void OnBeforeSerialize()
    {
        // Clearing first stops the wrapper lists from growing on every save. Each call rebuilds
        // them from the current live lists, so the state of elems and shifts at that moment is
        // what gets written.
        serialized_elems.Clear();
        for (int i = 0; i < elems.Count; i++)
        {
            var serialized_elem = new SerializedElem();
            serialized_elem.SetValue(elems[i]);
            serialized_elems.Add(serialized_elem);
        }
        serialized_shifts.Clear();
        for (int i = 0; i < shifts.Count; i++)
        {
            var serialized_shift = new SerializedShift();
            serialized_shift.SetValue(shifts[i]);
            serialized_shifts.Add(serialized_shift);
        }
    }
}
