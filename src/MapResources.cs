using UnityEngine;

[CreateAssetMenu(menuName = "Game/Map Resource")]
public class MapResources : ScriptableObject
{
    public LevelMods[] Level;
    public Vector3[] WhiteMissionsAreaPositions;
    public Vector3[] YellowMissionsAreaPositions;
    public Vector3[] RedMissionsAreaPositions;

    public GameObject WhiteMissionAreaPrefab;
    public GameObject YellowMissionAreaPrefab;
    public GameObject RedMissionAreaPrefab;

    private GameObject _WhiteMissionAreaPrefab;
    private GameObject _YellowMissionAreaPrefab;
    private GameObject _RedMissionAreaPrefab;
   
    /// <summary>
    /// Index is 0-based, so callers pass their level number minus one. An index outside Level
    /// throws.
    /// </summary>
    public GameObject InstantiateRedLevel(int index)
    {
    	GameObject def = Level[index].RedLevel;
       def = Instantiate(def);
       
        return def;
    }
     public GameObject InstantiateWhiteLevel(int index)
    {
    	GameObject def = Level[index].WhiteLevel;
       def = Instantiate(def);
       
        return def;
    }
     public GameObject InstantiateYellowLevel(int index)
    {
    	GameObject def = Level[index].YellowLevel;
       def = Instantiate(def);
       
        return def;
    }

    /// <summary>
    /// Wraps around: the index after the last one is 0, and the one before 0 is the last.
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
    
    public int PreviousLevelIndex(int current)
    {
        var prevIndex = current - 1;

        if (prevIndex < 0)
        {
            prevIndex = Level.Length - 1;
        }

        return prevIndex;
    }

    /// <summary>
    /// Must run before SetActiveMissionAreas or any Move call, which use these instances.
    /// </summary>
    public void InstantiateMissionAreas()
    {
        _WhiteMissionAreaPrefab = Instantiate(WhiteMissionAreaPrefab);
        _YellowMissionAreaPrefab = Instantiate(YellowMissionAreaPrefab);
        _RedMissionAreaPrefab = Instantiate(RedMissionAreaPrefab);
    }
    public void SetActiveMissionAreas(bool active)
    {
        _WhiteMissionAreaPrefab.SetActive(active);
        _YellowMissionAreaPrefab.SetActive(active);
        _RedMissionAreaPrefab.SetActive(active);
    }

    /// <summary>
    /// The index must be within the colour's positions array, or this throws.
    /// </summary>
    public void MoveYellowMissionAreaTo(int index)
    {
        _YellowMissionAreaPrefab.transform.position = YellowMissionsAreaPositions[index];
    }
    public void MoveRedMissionAreaTo(int index)
    {
        _RedMissionAreaPrefab.transform.position = RedMissionsAreaPositions[index];
    }
    public void MoveWhiteMissionAreaTo(int index)
    {
        _WhiteMissionAreaPrefab.transform.position = WhiteMissionsAreaPositions[index];
    }
}
