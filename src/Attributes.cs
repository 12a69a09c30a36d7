using UnityEngine;

public class Attributes : MonoBehaviour
{
	// Read from PlayerPrefs at first; SetMoney saves it back.
	public static int money = PlayerPrefs.GetInt("money", 0);
	// "Char0" to "Char3".
	public static string currentPlayer = "Char0";

	// Upgrades bought for each character; -1 means none.
	public static int number_damage_char_0 = -1, number_damage_char_1 = -1, number_damage_char_2 = -1, number_damage_char_3 = -1;
	public static int number_hp_char_0 = -1, number_hp_char_1 = -1, number_hp_char_2 = -1, number_hp_char_3 = -1;
	public static int number_time_bullet_char_0 = -1, number_time_bullet_char_1 = -1, number_time_bullet_char_2 = -1, number_time_bullet_char_3 = -1;

	public static void SetMoney()
	{
		PlayerPrefs.SetInt("money", money);
	}
}
