/*
 * Declares a message sending callback and enums and metadata for frame sync, input, message and
 * attach results.
 */
namespace ComponentEngine
{
	public delegate void SendMessage (InputCache data);

	public enum EFrameSyncType
	{
		/// <summary>
		/// EBase -1 sits outside the 1 to 16 range of the other sync kinds.
		/// </summary>
		EBase = -1,
		EMove = 1,
		EAttack = 2,
		EHit = 3,
		EDeath = 4,
		EStatusSync = 5,
		EAi = 6,
		ERevive = 7,
		ERoleSync = 8,
		EHitDamage = 9,
		EEmit = 10,
		ETravel = 11,
		EShift = 12,
		EAppendBonus = 13,
		ERemoveBonus = 14,
		EHitEffect = 15,
		EDungeonStarSync = 16,
	}

	/// <summary>
	/// EMove 1 and EAttack 2 share values with the same-named EFrameSyncType members.
	/// </summary>
	public enum InputType
	{
		EMove = 1,
		EAttack = 2,
	}

	public enum EMsgType
	{
		ENormal = 1,
		ECombat = 2,
	}

	public enum EYarnAttachStatus
	{
		kAttachFailure = 0,
		kAttachSuccess = 1,
		kAttachSqueeze = 2,
	}

	public struct YarnMeta
	{
		public uint base_type;
		public uint respect_affairs;
		public uint squeeze_affairs;
		public uint respect_actions;
		public uint squeeze_actions;
	}
}
