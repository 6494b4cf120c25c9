/// <summary>
/// Lists level colors; NONE comes first, so it is the default value 0.
/// </summary>
public enum LevelColor
{
    NONE,
    YELLOW,
    RED,
    WHITE,
}
