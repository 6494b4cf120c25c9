/*
 * Holds three serializable GameObject references, one for each level colour.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelMods
{
	public GameObject RedLevel;

	public GameObject YellowLevel;

	public GameObject WhiteLevel;
}
