using UnityEngine;

public class buttonScript : MonoBehaviour
{
    public droneMovement droneMove;
    public upgrade upgrade;
    public Transform player;
    public GameObject shop;
    //Pre end state coords
    Vector3 home = new Vector3(-22.31f, 1.416f, 130.13f);

    //Set position to pre state and distanceTraveled to 0
    public void restart()

    {
        // The CharacterController is disabled while the position is set, so it does not override
        // the teleport, and enabled again afterwards.
        droneMove.controller.enabled = false;
        player.position = home;
        droneMove.lastPosition = home;
        droneMove.lose.SetActive(false);
        droneMove.distanceTraveled = 0;
        Debug.Log("button says: " + droneMove.distanceTraveled);
        droneMove.scoreText.text = droneMove.distanceTraveled.ToString("F0");
        droneMove.controller.enabled = true;
        // Resuming time here unfreezes Update's movement block.
        Time.timeScale = 1;
        droneMove.distanceTraveled = 0;

    }

    //set shop open, end state off
    public void openShop()
    {
        shop.SetActive(true);
        droneMove.lose.SetActive(false);
    }

    //Close shop and restart game
    public void closeShop()
    {
        shop.SetActive(false);
        // Closing the shop always starts a new run from home.
        restart();
    }
}
