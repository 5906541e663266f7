/*
 * Holds serializable data that describes actions, together with their visual, sound and shock
 * effects, bullet suits, emitters, bullet paths, collision shapes and serialized elements. Copy
 * constructors build new nested effect, suit, emitter, path and collision objects instead of
 * sharing the source's references. Static counters give default names to objects created with
 * parameterless constructors. Static dictionaries pair enum values with display labels, and some
 * come as label-to-enum reverse maps. Setter-only properties take values in older flat forms and
 * route them into the current nested structures. Collision.Detect tests a target's capsule radius
 * against sphere, box, ring and fan shapes. SerializedElem stores one element of several concrete
 * types and picks it back out by its class name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ComponentEngine.Core;
using ComponentEngine.ActorBuilder;

#region KeyData
[Serializable]
[Name("特效", 0)]
public class VisualEffect
{
    // 全局特效计数器
    public static int vfx_counter = 0;
    public string name;
    public string asset;
    public float start_point;
    public float scale = 1.0f;
    public float valid_time = 1.0f;
    public string binding = S._("无"); //绑定点
    public float binding_time = -1;
    public Vector3 offset = Vector3.zero;
    public Vector3 euler = Vector3.zero;

    public VisualEffect()
    {
        // Pre-increment makes the first default name use 1.
        name = string.Format(S._("特效{0}"), ++vfx_counter);
    }

    /// <summary>
    /// Does not touch vfx_counter; Bullet uses this constructor for its built-in effects.
    /// </summary>
    public VisualEffect(string name)
    {
        this.name = name;
    }
    /// <summary>
    /// Copies every field; offset and euler are Vector3 structs, so the copy does not share them
    /// with the source.
    /// </summary>
    public VisualEffect(VisualEffect source)
    {
        name = source.name;
        asset = source.asset;
        start_point = source.start_point;
        valid_time = source.valid_time;
        binding = source.binding;
        scale = source.scale;
        binding_time = source.binding_time;
        offset = source.offset;
        euler = source.euler;
    }
}
[Serializable]
public class SoundEffect
{
    public string name;
    public string asset;
    public float start_point;
    public bool is_loop;
    public float valid_time = 1.0f;

    public SoundEffect() { }

    public SoundEffect(SoundEffect source)
    {
        name = source.name;
        asset = source.asset;
        start_point = source.start_point;
        valid_time = source.valid_time;
        is_loop = source.is_loop;
    }
}
[Serializable]
public class ShockEffect
{
    public string name;
    public float start_point;
    public float shock_range;
    public float valid_time = 1.0f;
    public float shock_rate = 1.0f;

    public ShockEffect() { }

    public ShockEffect(ShockEffect source)
    {
        name = source.name;
        start_point = source.start_point;
        valid_time = source.valid_time;
        shock_rate = source.shock_rate;
        shock_range = source.shock_range;
    }
}
/// <summary>
/// Groups one bullet with the emitters that launch it.
/// </summary>
[Serializable]
public class BulletSuit
{
    public Bullet bullet;
    public List<Emiter> emiters = new List<Emiter>();

    /// <summary>
    /// Creating the default Bullet advances Bullet.bullet_count.
    /// </summary>
    public BulletSuit()
    {
        bullet = new Bullet();
    }

    /// <summary>
    /// Builds a new Emiter for each source emitter. A null source bullet leaves the copy's bullet
    /// null, and no new bullet name is consumed.
    /// </summary>
    public BulletSuit(BulletSuit source)
    {
        for (int i = 0; i < source.emiters.Count; ++i)
        {
            Emiter emiter = new Emiter(source.emiters[i]);
            emiters.Add(emiter);
        }
        if (source.bullet != null)
            bullet = new Bullet(source.bullet);
    }
}
[Serializable]
public class Action
{
    /// <summary>
    /// Label-by-mode map; ActTrigerModeMap below is its reverse, so the two must be edited
    /// together.
    /// </summary>
    public static Dictionary<ActionTriggerMode, string> ActTrigerModeDic
        = new Dictionary<ActionTriggerMode, string>()
    {
        {ActionTriggerMode.Auto,S._("自动")},
        {ActionTriggerMode.Click,S._("再次点击")}};

    public static Dictionary<string, ActionTriggerMode> ActTrigerModeMap
        = new Dictionary<string, ActionTriggerMode>()
    {
        {S._("自动"),ActionTriggerMode.Auto},
        {S._("再次点击"),ActionTriggerMode.Click},
    };

    public static int action_counter = 0;
    public int baseid = 1;
    public string name;
    public string animation = string.Empty;
    public float animation_count = 1;
    public float animation_scale = 1.0f;
    public float time;

    public bool can_move;
    public bool can_rot;
    public float move_speed = 5.0f; //移动速度
    public float interrupt = -1; //允许移动打断
    public ActionTriggerMode triger_mode; // 动作触发模式
    /// <summary>
    /// Seconds after an action during which a second click counts, used with the Click trigger
    /// mode.
    /// </summary>
    public float click_valid_time; //点击有效时间，在此之内再次点击有效

    public bool can_turn;
    public bool can_skip;
    public float offset_s;
    public float offset_e;
    public Vector3 offset;

    public bool ignore_collision;

    public List<VisualEffect> vfx = new List<VisualEffect>();
    public SoundEffect sfx = new SoundEffect();
    public ShockEffect shock = new ShockEffect();

    public string hide_bone = S._("无"); //隐藏骨骼点
    public float hide_bone_start;
    public float hide_bone_time;

    public List<BulletSuit> bullet_suits = new List<BulletSuit>();
    public string function;

    public Action()
    {
        // Advances the shared action_counter, so the first default name uses 1.
        name = string.Format(S._("动作{0}"), ++action_counter);
    }

    public Action(string name)
    {
        this.name = name;
    }
    /// <summary>
    /// Builds new objects for vfx, sfx, shock and every bullet suit, so editing the copy's effects
    /// or suits leaves the source unchanged. Fields the code below does not assign keep their
    /// initializer values.
    /// </summary>
    public Action(Action source)
    {
        name = source.name;
        animation = source.animation;
        animation_count = source.animation_count;
        animation_scale = source.animation_scale;
        time = source.time;
        can_move = source.can_move;
        can_rot = source.can_rot;
        move_speed = source.move_speed;
        interrupt = source.interrupt;

        for (int i = 0; i < source.vfx.Count; ++i)
        {
            vfx.Add(new VisualEffect(source.vfx[i]));
        }
        sfx = new SoundEffect(source.sfx);

        shock = new ShockEffect(source.shock);
        offset_s = source.offset_s;
        offset_e = source.offset_e;
        offset = source.offset;
        function = source.function;

        // bullet_suits is already empty from its initializer, so after the loop the copy holds
        // exactly one new suit per source suit.
        bullet_suits.Clear();
        for (int i = 0; i < source.bullet_suits.Count; ++i)
        {
            bullet_suits.Add(new BulletSuit(source.bullet_suits[i]));
        }

        hide_bone = source.hide_bone;
        hide_bone_start = source.hide_bone_start;
        hide_bone_time = source.hide_bone_time;
    }

    //**************************** 兼容代码
    public List<Emiter> emiters
    {
        // Setter-only: the list goes into the first bullet suit, and a default suit is created
        // when there is none. Creating that suit also builds a new Bullet and advances
        // bullet_count.
        set
        {
            if (bullet_suits.Count < 1)
                bullet_suits.Add(new BulletSuit());
            bullet_suits[0].emiters = value;
        }
    }
    public Bullet bullet
    {
        // Same routing as emiters: it replaces the bullet of the first suit and creates that suit
        // if the list is empty.
        set
        {
            if (bullet_suits.Count < 1)
                bullet_suits.Add(new BulletSuit());
            bullet_suits[0].bullet = value;
        }
    }
    //**************************** 兼容代码
}
[Serializable]
public class Emiter
{
    public static int emiter_count = 0;
    /// <summary>
    /// Display labels for each emit origin rule; EiterShape and EmiterMode below do the same for
    /// shapes and modes.
    /// </summary>
    public static Dictionary<EmitOriginRule, string> EmiterRule = new Dictionary<EmitOriginRule, string>()
    {
        {EmitOriginRule.BaseOnSelf_Follow,S._("基于玩家自身(跟随)")},
        {EmitOriginRule.BaseOnSelf_Static,S._("基于玩家自身(静止)")},
        {EmitOriginRule.BaseOnTarget_Follow,S._("基于校准目标(跟随)")},
        {EmitOriginRule.BaseOnTarget_Static,S._("基于校准目标(静止)")},
    };

    public static Dictionary<EmitShape, string> EmiterShape = new Dictionary<EmitShape, string>()
    {
        {EmitShape.Square,S._("方形")},
        {EmitShape.Circular,S._("圆形/环形")},
    };

    public static Dictionary<EmitMode, string> EmiterMode = new Dictionary<EmitMode, string>() 
    {
        {EmitMode.Random,S._("随机")},
        {EmitMode.Spread,S._("扩散")},
    };

    public string name;
    public int baseid = 1;
    public float emit_time;
    public EmitOriginRule origin_rule;
    public string emiter_binding;
    public Vector3 emiter_offset;
    public Vector3 emiter_rot;
    /// <summary>
    /// Defaults to Unity's world forward axis (0,0,1).
    /// </summary>
    public Vector3 emit_dir = Vector3.forward;
    public int emit_count = 1;
    public float emit_interval = 1;

    public EmitShape shape;
    public float width = 1;
    public float length = 1;
    public float start_radius = 1;
    public float end_radius = 2;
    public float fan_angle = 30;
    public EmitMode mode = EmitMode.Spread;

    public Emiter()
    {
        // Advances the shared emiter_count for the default name.
        name = string.Format(S._("发射器{0}"), ++emiter_count);
    }

    /// <summary>
    /// Copies the emitter's settings; every copied field is a value type or a string, so no state
    /// is shared with the source.
    /// </summary>
    public Emiter(Emiter souce)
    {
        name = souce.name;
        emit_time = souce.emit_time;
        origin_rule = souce.origin_rule;
        emiter_binding = souce.emiter_binding;
        emiter_offset = souce.emiter_offset;
        emit_dir = souce.emit_dir;
        emit_count = souce.emit_count;
        emit_interval = souce.emit_interval;
        shape = souce.shape;
        width = souce.width;
        length = souce.length;
        start_radius = souce.start_radius;
        end_radius = souce.end_radius;
        fan_angle = souce.fan_angle;
        mode = souce.mode;
    }
}
[Serializable]
public class BulletPath
{
    /// <summary>
    /// Label-by-type map; PathTypeMap below is the reverse and must list the same pairs.
    /// </summary>
    public static Dictionary<PathType, string> PathTypeDIC = new Dictionary<PathType, string>() 
    {
        {PathType.MasterBased,S._("跟随发射者")},
        {PathType.Static,S._("静止")},
        {PathType.Line,S._("直线/抛物线")},
        {PathType.AutoTrack,S._("自动追踪目标")}
    };

    public static Dictionary<string, PathType> PathTypeMap = new Dictionary<string, PathType>()
    {
        {S._("跟随发射者"),PathType.MasterBased},
        {S._("静止"),PathType.Static},
        {S._("直线/抛物线"),PathType.Line},
        {S._("自动追踪目标"),PathType.AutoTrack}
    };

    public PathType type;
    public float speed;
    public Vector3 dir;
    public List<Vector3> postions = new List<Vector3>();
    public float turn_speed;
    public float height;

    public BulletPath() { }

    public BulletPath(BulletPath source)
    {
        type = source.type;
        speed = source.speed;
        dir = source.dir;
        // Copies the Vector3 values into this object's own list, so later edits to either list do
        // not affect the other.
        postions.AddRange(source.postions.ToArray());
        turn_speed = source.turn_speed;
        height = source.height;
    }
}
[Serializable]
public class Collision
{
    public static Dictionary<CollisionShape, string> CollisionShapeDic = new Dictionary<CollisionShape, string>() 
    {
        {CollisionShape.Sphere,S._("球形")},
        {CollisionShape.Square,S._("方形")},
        {CollisionShape.Circular,S._("圆形/环形")},
        {CollisionShape.Fan,S._("扇形")},
    };
    /// <summary>
    /// Reverse of CollisionShapeDic; the two must hold the same pairs.
    /// </summary>
    public static Dictionary<string, CollisionShape> CollisionShapeMap = new Dictionary<string, CollisionShape>()
    {
        {S._("球形"),CollisionShape.Sphere},
        {S._("方形"),CollisionShape.Square},
        {S._("圆形/环形"),CollisionShape.Circular},
        {S._("扇形"),CollisionShape.Fan},

    };

    public float start_time;
    public CollisionShape collide_shape = CollisionShape.Circular;
    public float width = 1f;
    public float length = 1f;
    public float start_radius = 1f;
    public float end_radius = 2f;
    public float fan_angle = 30f;
    /// <summary>
    /// Used as the sphere radius and also as the length of the fan's edge segments in Detect.
    /// </summary>
    public float radius = 1;
    public int max_detecte_count = 1;
    public float detecte_interval;
    /// <summary>
    /// Defaults to -1.
    /// </summary>
    public int max_collide_count = -1;

    public Collision() { }


    public Collision(Collision source)
    {
        collide_shape = source.collide_shape;
        start_time = source.start_time;
        width = source.width;
        length = source.length;
        start_radius = source.start_radius;
        end_radius = source.end_radius;
        fan_angle = source.fan_angle;
        radius = source.radius;
        max_detecte_count = source.max_detecte_count;
        detecte_interval = source.detecte_interval;
    }

    /// <summary>
    /// Returns false when either object is null or destroyed, through Unity's object bool test.
    /// target_radius is the controller radius scaled by the larger of the horizontal lossy scales:
    /// radius 0.5 with scale (2,1,3) gives 1.5.
    /// </summary>
    public static bool Detect(Transform attacher, Collision collision, CharacterController target)
    {
        if (!attacher || !target)
            return false;

        float target_radius = target.radius * Mathf.Max(target.transform.lossyScale.x, target.transform.lossyScale.z);
        switch (collision.collide_shape)
        {
            case CollisionShape.Sphere: //球形
                // A full 3D distance, so height differences count here but not in the ring and fan
                // cases.
                return (target.transform.position - attacher.position).sqrMagnitude <= (collision.radius + target_radius) * (collision.radius + target_radius);

            case CollisionShape.Square: //方形
                {
                    //将target的位置转化到与子弹为原点的坐标系
                    Vector3 pos = Quaternion.Inverse(attacher.rotation) * (target.transform.position - attacher.position);
                    // The offset is rotated into the attacher's local frame; width runs along
                    // local x and length along local z, both centered on the attacher and widened
                    // by the target radius. Local y is ignored.
                    return Mathf.Abs(pos.x) <= target_radius + collision.width * 0.5f && Mathf.Abs(pos.z) <= collision.length * 0.5f + target_radius;
                }
            case CollisionShape.Circular: //圆形/环形
                {
                    // Distance measured only on the horizontal xz plane.
                    float distance_sqr = new Vector2(target.transform.position.x - attacher.position.x, target.transform.position.z - attacher.position.z).sqrMagnitude;
                    float min_distance = collision.start_radius - target_radius;
                    float max_distance = collision.end_radius + target_radius;
                    // Multiplying by Abs keeps the sign, so a negative bound compares against a
                    // negative square. With start_radius 1, end_radius 2 and target_radius 0.5,
                    // the bounds are 0.25 and 6.25, so a horizontal distance of 1.5 (squared 2.25)
                    // hits. With target_radius 1.5, min_distance is -0.5, its signed square is
                    // -0.25, and the inner bound always passes.
                    return distance_sqr <= max_distance * Mathf.Abs(max_distance) && distance_sqr >= min_distance * Mathf.Abs(min_distance);
                }
            case CollisionShape.Fan: //扇形
                {
                    //计算距离
                    Vector2 owner_pos = new Vector2(attacher.position.x, attacher.position.z);
                    Vector2 target_pos = new Vector2(target.transform.position.x, target.transform.position.z);
                    Vector2 v_dir_t_o = target_pos - owner_pos;
                    float distance_sqr = v_dir_t_o.sqrMagnitude;
                    float min_distance = collision.start_radius - target_radius;
                    float max_distance = collision.end_radius + target_radius;
                    // The fan first applies the same horizontal ring test; anything outside the
                    // ring misses even if it touches the angle.
                    if (distance_sqr > max_distance * Mathf.Abs(max_distance) || distance_sqr < min_distance * Mathf.Abs(min_distance))
                        return false;

                    //计算角度
                    float half_angle = collision.fan_angle * 0.5f;
                    Vector2 v_dir_self = new Vector2(attacher.forward.x, attacher.forward.z);
                    // Vector2.Angle is unsigned (0 to 180), so this covers both sides of forward.
                    // With fan_angle 60, a target center within 30 degrees of forward hits.
                    if (Vector2.Angle(v_dir_self, v_dir_t_o) < half_angle)
                        return true;

                    Vector2 v_dir_right = new Vector2(attacher.right.x, attacher.right.z);
                    //计算逆时针旋转half_angle
                    Vector2 v_dir_tmp_l = Vector2.up;
                    // v_dir_self is rotated by minus and plus half the angle with the standard 2D
                    // rotation. This gives the two edge directions, so a target whose center lies
                    // outside the angle but whose body overlaps an edge still hits.
                    float half_angle_rad = Mathf.Deg2Rad * half_angle;
                    float ras_rot_l = -half_angle_rad;
                    float sin_l = Mathf.Sin(ras_rot_l);
                    float con_l = Mathf.Cos(ras_rot_l);
                    v_dir_tmp_l = new Vector2(con_l * v_dir_self.x - sin_l * v_dir_self.y, con_l * v_dir_self.y + sin_l * v_dir_self.x);
                    Vector2 l_point = new Vector2(attacher.position.x, attacher.position.z);
                    // The edge segment starts at the attacher and extends collision.radius along
                    // the rotated direction.
                    Vector2 l_end_point = l_point + v_dir_tmp_l * collision.radius;
                    //检查左边线段是否相交
                    if (IsCircleIntersectLineSeg(target_pos, target_radius, l_point, l_end_point))
                        return true;


                    //计算顺时针旋转half_angle
                    float ras_rot_r = half_angle_rad;
                    float sin_r = Mathf.Sin(ras_rot_r);
                    float con_r = Mathf.Cos(ras_rot_r);
                    v_dir_tmp_l = new Vector2(con_r * v_dir_self.x - sin_r * v_dir_self.y, con_r * v_dir_self.y + sin_r * v_dir_self.x);
                    Vector2 r_point = new Vector2(attacher.position.x, attacher.position.z);
                    Vector2 r_end_point = r_point + v_dir_tmp_l * collision.radius;
                    //检查右边线段是否相交
                    if (IsCircleIntersectLineSeg(target_pos, target_radius, r_point, r_end_point))
                        return true;

                    // Inside the ring but outside the angle and touching neither edge segment.
                    return false;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Finds the point on the segment closest to the circle's center and checks whether it is
    /// within radius. d is the center offset projected onto the unit segment direction and is
    /// clamped to the segment's ends. For the segment (0,0)-(4,0) and a circle at (2,1) with radius
    /// 1, d is 2, the closest point is (2,0), and the squared distance of 1 is at most 1, so it
    /// returns true.
    /// </summary>
    public static bool IsCircleIntersectLineSeg(Vector2 cicyle_pos, float radius, Vector2 line_s, Vector2 line_e)
    {
        float delX = cicyle_pos.x - line_s.x;
        float delY = cicyle_pos.y - line_s.y;
        float vectorX = line_e.x - line_s.x;
        float vectorY = line_e.y - line_s.y;
        float vectorMod = Mathf.Sqrt(vectorX * vectorX + vectorY * vectorY);
        vectorX /= vectorMod;
        vectorY /= vectorMod;

        float d = delX * vectorX + delY * vectorY;

        float pointX = 0f;
        float pointY = 0f;

        // The projection falls before the start, so the start point is the closest point.
        if (d <= 0)
        {
            pointX = line_s.x;
            pointY = line_s.y;
        }
        else if (d >= vectorMod)
        {
            pointX = line_e.x;
            pointY = line_e.y;
        }
        else
        {
            pointX = line_s.x + vectorX * d;
            pointY = line_s.y + vectorY * d;
        }
        // Squared distances are compared, so no square root is needed; touching exactly counts as
        // intersecting.
        return (cicyle_pos.x - pointX) * (cicyle_pos.x - pointX) + (cicyle_pos.y - pointY) * (cicyle_pos.y - pointY) <= radius * radius;
    }
}
[Serializable]
public class Bullet
{
    /// <summary>
    /// Display labels for each bullet target kind.
    /// </summary>
    public static Dictionary<BulletTarget, string> TargetDic = new Dictionary<BulletTarget, string>() 
    {
        {BulletTarget.Self,S._("玩家自身")},
        {BulletTarget.Team,S._("队友")},
        {BulletTarget.Enemy,S._("敌人")},
    };

    // 全局子弹计数器
    public static int bullet_count = 0;
    public string name;
    public bool ignore_collision;
    public int baseid = 1;
    public BulletTarget target = BulletTarget.Enemy;
    public float valid_time = 1.0f;

    /// <summary>
    /// The named constructor is used so these built-in effects do not advance vfx_counter.
    /// </summary>
    public VisualEffect warn_effect = new VisualEffect(S._("预警特效"));

    public VisualEffect visual_effect = new VisualEffect(S._("子弹特效"));

    public SoundEffect sound = new SoundEffect();
    public ShockEffect shock = new ShockEffect();
    public Collision collision = new Collision();
    public BulletPath path = new BulletPath();

    public Hit hit = new Hit();
    public Hit parried = new Hit();
    /// <summary>
    /// Null by default; it is created only through the extra_emiters or extra_bullet setters.
    /// </summary>
    public BulletSuit extra_bullet_suit;

    public string function;
    /// <summary>
    /// Advances bullet_count, and binds both built-in effects to the bullet instead of the default
    /// binding label.
    /// </summary>
    public Bullet()
    {
        name = string.Format(S._("子弹{0}"), ++bullet_count);
        warn_effect.binding = S._("绑定子弹");
        visual_effect.binding = S._("绑定子弹");
    }
    /// <summary>
    /// Rebuilds every nested effect, collision, path and hit object. A null extra_bullet_suit stays
    /// null instead of being created.
    /// </summary>
    public Bullet(Bullet source)
    {
        target = source.target;
        name = source.name;
        valid_time = source.valid_time;
        warn_effect = new VisualEffect(source.warn_effect);
        visual_effect = new VisualEffect(source.visual_effect);
        sound = new SoundEffect(source.sound);
        shock = new ShockEffect(source.shock);
        collision = new Collision(source.collision);
        path = new BulletPath(source.path);
        hit = new Hit(source.hit);
        parried = new Hit(source.parried);
        if (source.extra_bullet_suit != null)
            extra_bullet_suit = new BulletSuit(source.extra_bullet_suit);
        function = source.function;
    }
    //---------------------------兼容处理
    public string warn_vfx
    {
        set
        {
            warn_effect.asset = value;
        }
    }
    /// <summary>
    /// One value sets both effects: the warning lasts warn_time and the main effect starts when it
    /// ends, so warn_time 0.5 gives warn_effect.valid_time 0.5 and visual_effect.start_point 0.5.
    /// </summary>
    public float warn_time
    {
        set
        {
            warn_effect.valid_time = value;
            visual_effect.start_point = value;
        }
    }
    public string asset
    {
        set
        {
            visual_effect.asset = value;
        }
    }
    public float vfx_time
    {
        set
        {
            visual_effect.valid_time = value;
        }
    }

    public List<Emiter> extra_emiters
    {
        set
        {
            // Creating the suit here also builds and names a default Bullet inside it.
            if (extra_bullet_suit == null)
                extra_bullet_suit = new BulletSuit();
            extra_bullet_suit.emiters = value;
        }
    }

    public Bullet extra_bullet
    {
        set
        {
            // The default suit's own Bullet is created and then replaced by value, so one bullet
            // name number is consumed.
            if (extra_bullet_suit == null)
                extra_bullet_suit = new BulletSuit();
            extra_bullet_suit.bullet = value;
        }
    }
    //---------------------------兼容处理
}
[Serializable]
public class SerializedElem
{
    /// <summary>
    /// Names the concrete type currently stored; GetValue reads only the field that matches it.
    /// </summary>
    public string class_name = string.Empty;

    /// <summary>
    /// Several field names differ from their types: hold_elem holds a StunElem, disarm_elem a
    /// FreezeElem, silence_elem an EnchainElem and immune_attack_elem a SilenceElem. SetValue and
    /// GetValue pair them the same way, so both must be changed together.
    /// </summary>
    public HurtElem hurt_elem;
    public CureElem cure_elem;
    public HurtBuffElem hurt_buff_elem;
    public SlowDownElem slow_down_elem;
    public SpeedUpElem speed_up_elem;
    public CureBuffElem cure_buff_elem;
    public BuffElem buff_elem;
    public DebuffElem debuff_elem;
    public StunElem hold_elem;
    public FreezeElem disarm_elem;
    public EnchainElem silence_elem;
    public SilenceElem immune_attack_elem;
    public SummonElem summon_elem;
    public ShieldElem shield_elem;
    public ParryShieldElem parry_shield_elem;
    public HurtDeepenElem hurt_deepen_elem;
    public BunshinElem bunshin_elem;
    public InvisableElem invisable_elem;
    public BrokenArmorElem broken_armor_elem;
    public SerializedElem() { }

    /// <summary>
    /// Compares exact runtime types, so an instance of a subclass matches no branch. For an
    /// unmatched type no field is set but class_name is still updated, and GetValue then returns
    /// null. Fields set by earlier calls are not cleared; class_name alone decides which one is
    /// returned.
    /// </summary>
    public void SetValue(BaseElem value)
    {
        System.Type type = value.GetType();
        if (typeof(HurtElem) == type)
            hurt_elem = (HurtElem)value;
        else if (typeof(BrokenArmorElem) == type)
            broken_armor_elem = (BrokenArmorElem)value;
        else if (typeof(CureElem) == type)
            cure_elem = (CureElem)value;
        else if (typeof(HurtBuffElem) == type)
            hurt_buff_elem = (HurtBuffElem)value;
        else if (typeof(SlowDownElem) == type)
            slow_down_elem = (SlowDownElem)value;
        else if (typeof(SpeedUpElem) == type)
            speed_up_elem = (SpeedUpElem)value;
        else if (typeof(CureBuffElem) == type)
            cure_buff_elem = (CureBuffElem)value;
        else if (typeof(BuffElem) == type)
            buff_elem = (BuffElem)value;
        else if (typeof(DebuffElem) == type)
            debuff_elem = (DebuffElem)value;
        else if (typeof(StunElem) == type)
            hold_elem = (StunElem)value;
        else if (typeof(FreezeElem) == type)
            disarm_elem = (FreezeElem)value;
        else if (typeof(EnchainElem) == type)
            silence_elem = (EnchainElem)value;
        else if (typeof(SilenceElem) == type)
            immune_attack_elem = (SilenceElem)value;
        else if (typeof(SummonElem) == type)
            summon_elem = (SummonElem)value;
        else if (typeof(ShieldElem) == type)
            shield_elem = (ShieldElem)value;
        else if (typeof(ParryShieldElem) == type)
            parry_shield_elem = (ParryShieldElem)value;
        else if (typeof(HurtDeepenElem) == type)
            hurt_deepen_elem = (HurtDeepenElem)value;
        else if (typeof(BunshinElem) == type)
            bunshin_elem = (BunshinElem)value;
        else if (typeof(InvisableElem) == type)
            invisable_elem = (InvisableElem)value;

        // Only the simple type name is kept, without its namespace.
        class_name = type.Name;
    }

    /// <summary>
    /// Returns the field paired with class_name. The default empty class_name, or any name not
    /// listed, gives null.
    /// </summary>
    public BaseElem GetValue()
    {
        if (typeof(HurtElem).Name == class_name)
            return hurt_elem;
        else if (typeof(BrokenArmorElem).Name == class_name)
            return broken_armor_elem;
        else if (typeof(CureElem).Name == class_name)
            return cure_elem;
        else if (typeof(HurtBuffElem).Name == class_name)
            return hurt_buff_elem;
        else if (typeof(SlowDownElem).Name == class_name)
            return slow_down_elem;
        else if (typeof(SpeedUpElem).Name == class_name)
            return speed_up_elem;
        else if (typeof(CureBuffElem).Name == class_name)
            return cure_buff_elem;
        else if (typeof(BuffElem).Name == class_name)
            return buff_elem;
        else if (typeof(DebuffElem).Name == class_name)
            return debuff_elem;
        else if (typeof(StunElem).Name == class_name)
            return hold_elem;
        else if (typeof(FreezeElem).Name == class_name)
            return disarm_elem;
        else if (typeof(EnchainElem).Name == class_name)
            return silence_elem;
        else if (typeof(SilenceElem).Name == class_name)
            return immune_attack_elem;
        else if (typeof(SummonElem).Name == class_name)
            return summon_elem;
        else if (typeof(ShieldElem).Name == class_name)
            return shield_elem;
        else if (typeof(ParryShieldElem).Name == class_name)
            return parry_shield_elem;
        else if (typeof(HurtDeepenElem).Name == class_name)
            return hurt_deepen_elem;
        else if (typeof(BunshinElem).Name == class_name)
            return bunshin_elem;
        else if (typeof(InvisableElem).Name == class_name)
            return invisable_elem;

        return null;
    }
}
#endregion
