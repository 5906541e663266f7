/*
 * Enumerates scene kinds by identifier.
 */
namespace ComponentEngine
{
	/// <summary>
	/// Values run contiguously from 1 to 27 with no member for 0, so default(ESceneType) is an
	/// unnamed value.
	/// </summary>
	public enum ESceneType
	{
		EScene = 1,
		ECheckpoint = 2,
		ETower = 3,
		ETrial = 4,
		EArena = 5,
		EAthletics = 6,
		ETeamFuben = 7,
		EWild = 8,
		EBaGuaFuben = 9,
		EGuildHome = 10,
		EGuildPillage = 11,
		EGuildBoss = 12,
		EGuildRobber = 13,
		EGuildManor = 14,
		EBrotherhood = 15,
		EStrideAthletics = 16,
		EStrideGuild = 17,
		EHordeGoldMountain = 18,
		EHordeGuess = 19,
		EHordeFight = 20,
		EPrerogativeFuben = 21,
		EQiYuFuBen = 22,
		EFuliFuben = 23,
		EDiChengFuBen = 24,
		EZuoQiFuBen = 25,
		EYinDaoFuBen = 26,
		EDuoRenZhanChang = 27,
	}
}
