/// <summary>
/// Serialized asset describing one level: maxRow and maxCol, several int arrays, three score
/// values, mode and booster flags, and counts. ConfigManager.loadLevelWithPath loads it with
/// Resources.Load&lt;Level&gt; from either the levels path or the classic path. It then passes the
/// level with the GameConfig to LevelConfig.loadLevelFromAssetData, which reads these fields.
/// </summary>
public class Level : UnityEngine.ScriptableObject
{
	public int maxRow;

	public int maxCol;

	public int color;

	public int[] world;

	public int[] block;

	public int[] vir;

	public int[] balloons;

	public int[] balloonsBonus;

	public int[] balloonsExtra;

	public int[] tutorialBalloon;

	public int[] tutorialHandPosition;

	public int[] tutorialHandAnimation;

	public int[] tutorialBoosterPosition;

	public int[] tutorialBoosterAnimation;

	public int minScore;

	public int midScore;

	public int maxScore;

	public bool checkBallon;

	public bool tutorial;

	public bool tutorialMode;

	public bool tutorialBooster;

	public bool moveMode;

	public bool timeMode;

	public bool blocksMode;

	public bool defineBalloons;

	public int blocksCount;

	public int time;

	public int move;

	public bool escapeMode;

	public bool fallMode;

	public int escOrFallCount;

	public bool defineFallObj;

	public int croissant;

	public int sandwich;

	public bool wrap;

	public bool boosterPin;

	public bool boosterSpectrum;

	public bool boosterSlingshot;

	public bool boosterSwap;

	public bool boosterScissors;

	public bool boosterFan;

	public bool boosterDynamite;

	public bool boosterShuffle;

	public bool addPropperler;
}
