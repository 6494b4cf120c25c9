/*
 * Asset holding the level prefabs for the three colour modes, the mission-area prefabs with their
 * per-level positions, and the mission-area instances made at runtime. Callers pass 0-based
 * indices: the Instantiate Level methods spawn one level, NextLevelIndex and PreviousLevelIndex
 * wrap around the Level array, and the Move methods place each area at the matching position.
 * InstantiateMissionAreas must run first, since SetActiveMissionAreas and the Move methods use the
 * instances it stores.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game/Map Resource")]
public class MapResources : ScriptableObject
{
    /// <summary>
    /// Each entry supplies one level per colour, so Level.Length sets the wrap point for all three
    /// counters, and each position array needs as many entries.
    /// </summary>
    public LevelMods[] Level;
    public Vector3[] WhiteMissionsAreaPositions;
    public Vector3[] YellowMissionsAreaPositions;
    public Vector3[] RedMissionsAreaPositions;

    public GameObject WhiteMissionAreaPrefab;
    public GameObject YellowMissionAreaPrefab;
    public GameObject RedMissionAreaPrefab;

    /// <summary>
    /// Set only by InstantiateMissionAreas; a second call replaces these references without
    /// destroying the earlier instances.
    /// </summary>
    private GameObject _WhiteMissionArea;
    private GameObject _YellowMissionArea;
    private GameObject _RedMissionArea;
   
    public GameObject InstantiateRedLevel(int index)
    {
        return Instantiate(Level[index].RedLevel);
    }
     public GameObject InstantiateWhiteLevel(int index)
    {
        return Instantiate(Level[index].WhiteLevel);
    }
     public GameObject InstantiateYellowLevel(int index)
    {
        return Instantiate(Level[index].YellowLevel);
    }

    /// <summary>
    /// Example: with 4 levels, 2 gives 3 and 3 gives 0.
    /// </summary>
    public int NextLevelIndex(int current)
    {
        var nextIndex = current + 1;

        if (nextIndex >= Level.Length)
        {
            nextIndex = 0;
        }

        return nextIndex;
    }
    
    /// <summary>
    /// Example: with 4 levels, 0 gives 3.
    /// </summary>
    public int PreviousLevelIndex(int current)
    {
        var prevIndex = current - 1;

        if (prevIndex < 0)
        {
            prevIndex = Level.Length - 1;
        }

        return prevIndex;
    }

    public void InstantiateMissionAreas()
    {
        _WhiteMissionArea = Instantiate(WhiteMissionAreaPrefab);
        _YellowMissionArea = Instantiate(YellowMissionAreaPrefab);
        _RedMissionArea = Instantiate(RedMissionAreaPrefab);
    }
    public void SetActiveMissionAreas(bool active)
    {
        _WhiteMissionArea.SetActive(active);
        _YellowMissionArea.SetActive(active);
        _RedMissionArea.SetActive(active);
    }

    public void MoveYellowMissionAreaTo(int index)
    {
        _YellowMissionArea.transform.position = YellowMissionsAreaPositions[index];
    }
    public void MoveRedMissionAreaTo(int index)
    {
        _RedMissionArea.transform.position = RedMissionsAreaPositions[index];
    }
    public void MoveWhiteMissionAreaTo(int index)
    {
        _WhiteMissionArea.transform.position = WhiteMissionsAreaPositions[index];
    }
}
