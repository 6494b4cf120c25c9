/*
 * Holds one serializable float for each level colour: white, yellow and red.
 */
using System;

[Serializable]
public class LevelUcretleri
{
	public float WhiteLevelUcreti;

	public float YellowLevelUcreti;

	public float RedLevelUcreti;
}
