/*
 * Awards coins at one per ten distance units when a run ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgrade : MonoBehaviour
{
    public Text scoreText;
    public droneMovement script;
    public float score;


    //Calculate upgrade value
    public void updateCoins()
    {
        // For example, 146 distance gives 14.6 coins.
        score = script.distanceTraveled / 10;
        Debug.Log("upgrade says: " + script.distanceTraveled);
        script.coins += score;

    }






}
