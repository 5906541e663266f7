namespace ComponentEngine
{
	/// <summary>
	/// Event type.
	/// </summary>
	public enum EEventType
	{
		EWall = 0,
		EPortal = 1,
		EStroe = 2,
		EBornMonster = 3,//出怪
		/// <summary>
		/// Values from 103 up sit apart from the placed scene objects 0 to 3. Keep new kinds out of
		/// the gap.
		/// </summary>
		EBossWarning = 103,//BOSS出现预警
		EFubenConditionSync = 104,//副本条件同步
	}
	
	/// <summary>
	/// Event status.
	/// </summary>
	public enum EEventStatus
	{
		EUnActive = 0,
		EActive = 1,//like unlocked
		EDel = 2,
	}

	/// <summary>
	/// Carries the current and maximum value with the attribute type, so one handler can redraw a
	/// bar.
	/// </summary>
	public delegate void UnitCombatAttrChangeDelegate (DomeUnitCore unit, EnumAttrType type, int currhp, int maxhp);
}
