/// <summary>
/// Bonus codes of a level's jewels (Level.balloonsBonus); 0 is a plain jewel.
/// </summary>
public enum eBonus
{
    PEARL = 1,
    RAINBOW = 2,
    BOMBS = 3,
    BOMBSV = 4,
    BOMBSH = 5,
    BOMBS5 = 6,
    CLOTH1 = 7,
    CLOTH2 = 8,
    CLOTH3 = 9
}
