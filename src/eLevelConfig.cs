/// <summary>
/// Codes of a level's world cells (Level.world): a negative cell is a hole, 0 a plain tile, and a
/// block's code is the number of hits it takes.
/// </summary>
public enum eLevelConfig
{
    BLOCK1 = 1,
    BLOCK2 = 2,
    BLOCK3 = 3,
    WHIRPOOL = 4
}
