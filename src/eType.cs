/// <summary>
/// Kind of a preview cell.
/// </summary>
public enum eType
{
    TILE
}
