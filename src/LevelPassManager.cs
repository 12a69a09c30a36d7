using UnityEngine;

/*
 * stars of each level and the newest level unlocked, kept in PlayerPrefs
 * */
public class LevelPassManager : MonoBehaviour
{
	public static int levelCanPlay = PlayerPrefs.GetInt("levelCanPlay", 1);

	public static int GetStar(int index)
	{
		return PlayerPrefs.GetInt("star" + index, 0);
	}

	public static void SetStar(int index, int star)
	{
		PlayerPrefs.SetInt("star" + index, star);
	}

	public static void SetLevelCanPlay(int level)
	{
		levelCanPlay = level;
		PlayerPrefs.SetInt("levelCanPlay", level);
	}
}
