/*
 * Keeps the HUD money text and health bar in step with the player every frame. It also spends
 * money on rockets, support and healing, and saves the new balance after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;
/*
 * 
 * gui controller
 * 
 * */
public class GUIController : MonoBehaviour
{
    public PlayerData playerData;
    private float originBlood;
    public static GUIController instance;
    public Image health;
    public Text textCurrentMoney;

    void Start()
    {
        print(name + "________________________");
        // Full health is read only once, so the bar's ratio uses the maximum as it was at Start.
        originBlood = PlayerController.instance.maxhealthy;
    }

    void Update()
    {
        UpdateMoneyText();
        // Fill is current health over full health: 50 of 200 gives 0.25.
        health.fillAmount = PlayerController.instance.healthy / originBlood;
    }

    public void UpdateMoneyText()
    {
        // "n0" formats with group separators and no decimals, so 12345 shows as 12,345 in an
        // English culture.
        textCurrentMoney.text = Attributes.money.ToString("n0");
    }

    public void BuyRocket()
    {
        if (Attributes.money >= 1000)
        {
            Attributes.money -= 1000;
            Attributes.SetMoney();
            NuclearGUIController.number++;
        }
    }

    public void BuySupport()
    {
        if (Attributes.money >= 1000)
        {
            Attributes.money -= 1000;
            Attributes.SetMoney();
            SupportGUIController.number++;
        }
    }

    public void BuyHP()
    {
        // Healing costs 2000 and is refused at full health, so no money is spent for nothing.
        if ((Attributes.money >= 2000) && (PlayerController.instance.healthy < PlayerController.instance.maxhealthy))
        {
            Attributes.money -= 2000;
            Attributes.SetMoney();
            PlayerController.instance.healthy = PlayerController.instance.maxhealthy;
        }
    }

    public void CheatMoney()
    {
    }
    
}
