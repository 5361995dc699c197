/*
 * Sells upgrades that set droneMovement.EmissionSens, the divisor that turns distance into the
 * emission height, and a run ends when that height reaches 73. Each purchase method passes its
 * cost to canBuy, which deducts coins and refreshes both coin texts. Only when canBuy succeeds
 * does the method set EmissionSens, replacing any earlier upgrade rather than adding to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopScript : MonoBehaviour
{
    public droneMovement droneMove;
    //Initalize Text
    public Text coinText;


    private void OnEnable()
    {
        // Shown each time the shop opens; purchases while it is open are written by canBuy.
        coinText.text = "Coins: " + Mathf.RoundToInt(droneMove.coins);
    }

    //Set upgrade costs
    public float electricMotorCost = 10f;
    public float batteryUpgradeCost = 20f;
    /// <summary>
    /// Raising EmissionSens from 2 to 5 moves the run-ending distance from 146 to 365.
    /// </summary>
    public float hydrogenCost = 150f;
    public float nuclearCost = 80f;
    //Set upgrade
    public float motorUpgrade = 2.5f;
    public float batteryUpgrade = 3f;
    public float hydrogenUpgrade = 5f;
    public float nuclearUpgrade = 4f;



    public void electricMotor()
    {
        if (canBuy(electricMotorCost, droneMove.coins) == true)
        {
            droneMove.EmissionSens = motorUpgrade;
        }
    }

    public void battery()
    {
        if (canBuy(batteryUpgradeCost, droneMove.coins) == true)
        {
            droneMove.EmissionSens = batteryUpgrade;
        }
    }

    public void nuclear()
    {
        if (canBuy(nuclearCost, droneMove.coins) == true)
        {
            droneMove.EmissionSens = nuclearUpgrade;
        }
    }

    public void hydrogen()
    {
        if (canBuy(hydrogenCost, droneMove.coins) == true)
        {
            droneMove.EmissionSens = hydrogenUpgrade;
        }
    }

    // Check if coins - cost bought >= 0
    bool canBuy(float cost, float coinAmount)
    {
        // Equal coins are enough, and on failure the coins and texts stay unchanged.
        if (coinAmount >= cost)
        {
            droneMove.coins -= cost;
            // Rounds the remainder, so 12.7 coins minus 10 stores 3.
            droneMove.coins = Mathf.RoundToInt(droneMove.coins);
            coinText.text = "Coins: " + droneMove.coins;
            droneMove.coinText.text = "Coins: " + Mathf.RoundToInt(droneMove.coins);
            Debug.Log("It has been bought: " + droneMove.coins);
            return true;
        }
        else
        {
            return false;

        }

    }
}
