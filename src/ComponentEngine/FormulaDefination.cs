/*
 * Declares formula operand kinds and operator tokens.
 */
namespace ComponentEngine
{
	public enum OperandType
	{
		FUNC = 1,
		NUMBER = 2,
		STRING = 3,
	}

	/// <summary>
	/// Operators are banded by tens, brackets 10 up to CA 80, with END 255 and ERR 256 outside.
	/// </summary>
	public enum OperatorType
	{
		LB = 10,
		RB = 11,
		NOT = 20,
		PS = 21,
		NS = 22,
		TAN = 23,
		ATAN = 24,
		MIN = 25,
		MAX = 26,
		RAN = 27,
		MUL = 30,
		DIV = 31,
		POWER = 32,
		MOD = 33,
		ADD = 40,
		SUB = 41,
		LT = 50,
		LE = 51,
		GT = 52,
		GE = 53,
		ET = 60,
		UT = 61,
		AND = 70,
		OR = 71,
		CA = 80,
		END = 255,
		ERR = 256,
	}
}
