/*
 * Three value kinds with fixed codes: integer, decimal and text.
 */
using UTools;
using UnityEngine;

namespace Data
{
	public enum GameConfigType
	{
		整型=0,
		小数型=1,
		字符型=2,
	}

}
