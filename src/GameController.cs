/*
 * Sets up the player before play begins. Awake resets the time scale and copies the selected
 * character's sprite, side points, damage, maximum health and shot delay from
 * UpgradeManager.character onto the player. Each stat takes the character's base value while its
 * saved upgrade counter is -1, and otherwise the upgrade array entry at that counter. The four
 * character branches differ only in which Attributes counters they read.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public PlayerController player;

    void Awake()
    {
        // Running in Awake sets the stats before any Start method, such as GUIController's, reads
        // maxhealthy.
        StartGame();
    }

    void Start()
    {
    }

    public void StartGame()
    {
        // Restores normal game speed in case an earlier scene left time stopped.
        Time.timeScale = 1;
        LoadPlayerData();
    }

    public void LoadPlayerData()
    {
        // The side points are copied whatever currentPlayer holds, even when no branch below
        // matches.
        player.spL = UpgradeManager.character.SPL;
        player.spR = UpgradeManager.character.SPR;
        // If currentPlayer matches none of the four names, the sprite, damage, health and shot
        // delay keep their earlier values.
        if (Attributes.currentPlayer.Equals("Char0"))
        {
            player.GetComponent<SpriteRenderer>().sprite = UpgradeManager.character.sprite;

            // -1 means no upgrade has been bought; 0 picks damageUpgrade[0], so each counter must
            // stay below the length of its array.
            if (Attributes.number_damage_char_0 == -1)
            {
                player.dam = UpgradeManager.character.damage;
            }
            else
            {
                player.dam = UpgradeManager.character.damageUpgrade[Attributes.number_damage_char_0];
            }

            if (Attributes.number_hp_char_0 == -1)
            {
                // Only maxhealthy is set here; this method leaves current health unchanged.
                player.maxhealthy = UpgradeManager.character.hp;
            }
            else
            {
                player.maxhealthy = UpgradeManager.character.hpUpgrade[Attributes.number_hp_char_0];
            }

            if (Attributes.number_time_bullet_char_0 == -1)
            {
                player.shotDelay = UpgradeManager.character.timeBullet;
            }
            else
            {
                // Example: a counter of 2 sets shotDelay to timeBulletUpgrade[2].
                player.shotDelay = UpgradeManager.character.timeBulletUpgrade[Attributes.number_time_bullet_char_0];
            }

        }
        else if (Attributes.currentPlayer.Equals("Char1"))
        {
            // Same lookup as for Char0, reading the Char1 counters.
            player.GetComponent<SpriteRenderer>().sprite = UpgradeManager.character.sprite;

            if (Attributes.number_damage_char_1 == -1)
            {
                player.dam = UpgradeManager.character.damage;
            }
            else
            {
                player.dam = UpgradeManager.character.damageUpgrade[Attributes.number_damage_char_1];
            }

            if (Attributes.number_hp_char_1 == -1)
            {
                player.maxhealthy = UpgradeManager.character.hp;
            }
            else
            {
                player.maxhealthy = UpgradeManager.character.hpUpgrade[Attributes.number_hp_char_1];
            }

            if (Attributes.number_time_bullet_char_1 == -1)
            {
                player.shotDelay = UpgradeManager.character.timeBullet;
            }
            else
            {
                player.shotDelay = UpgradeManager.character.timeBulletUpgrade[Attributes.number_time_bullet_char_1];
            }
        }
        else if (Attributes.currentPlayer.Equals("Char2"))
        {
            // Same lookup, reading the Char2 counters.
            player.GetComponent<SpriteRenderer>().sprite = UpgradeManager.character.sprite;

            if (Attributes.number_damage_char_2 == -1)
            {
                player.dam = UpgradeManager.character.damage;
            }
            else
            {
                player.dam = UpgradeManager.character.damageUpgrade[Attributes.number_damage_char_2];
            }

            if (Attributes.number_hp_char_2 == -1)
            {
                player.maxhealthy = UpgradeManager.character.hp;
            }
            else
            {
                player.maxhealthy = UpgradeManager.character.hpUpgrade[Attributes.number_hp_char_2];
            }

            if (Attributes.number_time_bullet_char_2 == -1)
            {
                player.shotDelay = UpgradeManager.character.timeBullet;
            }
            else
            {
                player.shotDelay = UpgradeManager.character.timeBulletUpgrade[Attributes.number_time_bullet_char_2];
            }
        }
        else if (Attributes.currentPlayer.Equals("Char3"))
        {
            // Same lookup, reading the Char3 counters.
            player.GetComponent<SpriteRenderer>().sprite = UpgradeManager.character.sprite;

            if (Attributes.number_damage_char_3 == -1)
            {
                player.dam = UpgradeManager.character.damage;
            }
            else
            {
                player.dam = UpgradeManager.character.damageUpgrade[Attributes.number_damage_char_3];
            }

            if (Attributes.number_hp_char_3 == -1)
            {
                player.maxhealthy = UpgradeManager.character.hp;
            }
            else
            {
                player.maxhealthy = UpgradeManager.character.hpUpgrade[Attributes.number_hp_char_3];
            }

            if (Attributes.number_time_bullet_char_3 == -1)
            {
                player.shotDelay = UpgradeManager.character.timeBullet;
            }
            else
            {
                player.shotDelay = UpgradeManager.character.timeBulletUpgrade[Attributes.number_time_bullet_char_3];
            }
        }
    }

}
