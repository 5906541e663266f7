/// <summary>
/// Enums for skill data: hit reactions, trigger mode, where emission starts, emission shape and
/// mode, path kinds, collision shapes and bullet targets.
/// </summary>
public enum HitAnim
{
	None = 0,
	Fly = 1,
	Stiff = 2,
	Anim = 3,
}

public enum ActionTriggerMode
{
	Auto = 0,
	Click = 1,
}

public enum EmitOriginRule
{
	BaseOnSelf_Follow = 0,
	BaseOnSelf_Static = 1,
	BaseOnTarget_Follow = 2,
	BaseOnTarget_Static = 3,
}

public enum EmitShape
{
	Square = 0,
	Circular = 1,
}

public enum EmitMode
{
	Random = 0,
	Spread = 1,
}

public enum PathType
{
	MasterBased = 0,
	Static = 1,
	Line = 2,
	AutoTrack = 3,
	Spline = 4,
}

public enum CollisionShape
{
	Sphere = 0,
	Square = 1,
	Circular = 2,
	Fan = 3,
}

public enum BulletTarget
{
	Self = 0,
	Team = 1,
	Enemy = 2,
}
