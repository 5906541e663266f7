/*
 * Declares movement, animation and shift callbacks and enums classifying unit movement, status,
 * monster, tower and unit types.
 */
namespace ComponentEngine
{
	public delegate void PlayMoveDelegate ();

	public delegate void PlaySpecifiedAnimationEndDelegate ();

	public delegate void ShiftEndDelegate (DomeUnitCore unit);

	public enum AIMoveType
	{
		ENavigate = 1,
		EPurse = 2,
		EFollow = 3,
		EDodge = 4,
		EBackToBorn = 5,
		EWender = 6,
		EFlee = 7,
	}

	public enum ActorStatus
	{
		Free = 0,
		PlayAction = 1,
		PlayHit = 2,
		PlayDeath = 3,
		PlaySpecifiedAnimation = 4,
	}

	/// <summary>
	/// Byte-backed, so values must stay within 0 to 255; ETowerType is the same.
	/// </summary>
	public enum EMonsterType : byte
	{
		ENormal = 1,
		EElite = 2,
		EBoss = 3,
		EWorldBoss = 4,
	}

	public enum EMoveType
	{
		EWalk = 0,
		ETell = 2,
		EJump = 16,
		EWaypoint = 999,
	}

	public enum ETowerType : byte
	{
		EDifangJidi = 1,
		EWofangJidi = 2,
		EOther = 3,
	}

	/// <summary>
	/// Values are distinct powers of two, so they can be combined bitwise, e.g. EPlayer | EPet
	/// gives 17.
	/// </summary>
	public enum EUnitType
	{
		EPlayer = 1,
		EMonster = 2,
		EMechansiam = 4,
		ETower = 8,
		EPet = 16,
		ESafeZone = 32,
		ENpc = 64,
		EVirtualPlayer = 128,
		EStatue = 256,
		ECollection = 512,
	}

	public enum ELocalCastFilterMask
	{
		EFilterForceAll = 0,
		EFilterClassPlayer = 1,
		EFilterClassImmortalPlayer = 2,
	}
}
