// The host's part, in place of Unity's scene and player: it loads the scene, then reads one command a
// line, holds keys or clicks buttons, and prints the state after each command.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene();
var clicks = new Dictionary<string, Action>
{
    ["restart"] = scene.buttons.restart, ["openShop"] = scene.buttons.openShop, ["closeShop"] = scene.buttons.closeShop,
    ["electricMotor"] = scene.shop.electricMotor, ["battery"] = scene.shop.battery,
    ["nuclear"] = scene.shop.nuclear, ["hydrogen"] = scene.shop.hydrogen,
};
string line;
// ReadLine returns null at end of input, which ends the loop; each line is one command.
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The frame count is the second word, or 0 when it is missing or not a number, so "w" alone
    // sets and releases the key without running a frame; "w 60" runs 60 frames, one second at time
    // scale 1.
    int frames = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 0;
    // A blank line has no words, so it becomes "" and falls through to the unknown-command
    // message.
    switch (words.Length > 0 ? words[0] : "")
    {
        case "w": scene.Hold(1, frames); break;
        case "s": scene.Hold(-1, frames); break;
        case "wait": scene.Hold(0, frames); break;
        // A click calls the bound method directly, then runs one frame with no key held so Start,
        // Update and due coroutines can react before the state is printed.
        case string name when clicks.ContainsKey(name): clicks[name](); scene.Hold(0, 1); break;
        default: Console.WriteLine($"unknown command '{line}'; commands: w N, s N, wait N, {string.Join(", ", clicks.Keys)}"); break;
    }
    var drone = scene.drone;
    // The state prints after every command, unknown ones included; playing?.name prints empty
    // until a clip has been played.
    Console.WriteLine($"position {drone.transform.position} | score {drone.scoreText.text} | {drone.coinText.text} | shop label {scene.shop.coinText.text}"
        + $" | bar {drone.red.localScale.y:F1} | EmissionSens {drone.EmissionSens} | lose screen {drone.lose.activeSelf} | shop {scene.buttons.shop.activeSelf}"
        + $" | timeScale {Time.timeScale} | playing {drone.source.playing?.name}");
}

// The scene that Unity would load: its objects, with every public field of the scripts wired.
public class Scene
{
    public readonly droneMovement drone;
    public readonly shopScript shop;
    public readonly buttonScript buttons;

    public Scene()
    {
        // The behaviour list, time scale and axes are static, so without this reset a scene built
        // earlier in the same process would keep getting Start and Update calls in every frame.
        Engine.Reset();
        var player = new GameObject();
        // The start position; the tests' home vector repeats it.
        player.transform.position = new Vector3(-22.31f, 1.416f, 130.13f);
        drone = player.AddComponent<droneMovement>();
        drone.controller = player.AddComponent<CharacterController>();
        drone.source = player.AddComponent<AudioSource>();
        drone.startup = new AudioClip { name = "startup", length = 3 };
        drone.idle = new AudioClip { name = "idle", length = 2 };
        drone.carOn = new AudioClip { name = "carOn", length = 4 };
        drone.cam = new GameObject().transform;
        drone.rightWheel = new GameObject().transform;
        drone.leftWheel = new GameObject().transform;
        drone.red = new GameObject().transform;
        // The bar starts empty, with y scale 0.
        drone.red.localScale = new Vector3(1, 0, 1);
        drone.lose = new GameObject();
        drone.lose.SetActive(false);
        drone.scoreText = new Text { text = "0" };
        drone.coinText = new Text { text = "Coins: 0" };

        var canvas = new GameObject();
        // The canvas stays active, so upgrade and buttonScript get Start and Update from the first
        // frame.
        drone.upgrade = canvas.AddComponent<upgrade>();
        drone.upgrade.script = drone;
        drone.upgrade.scoreText = drone.scoreText;
        var shopObject = new GameObject();
        // The shop object is made inactive before shopScript is added, so frames skip the script
        // until the object is activated, which calls its OnEnable.
        shopObject.SetActive(false);
        shop = shopObject.AddComponent<shopScript>();
        shop.droneMove = drone;
        shop.coinText = new Text();
        buttons = canvas.AddComponent<buttonScript>();
        buttons.droneMove = drone;
        buttons.upgrade = drone.upgrade;
        buttons.player = player.transform;
        buttons.shop = shopObject;
    }

    // Holds the Vertical axis at value for the frames, then lets go.
    public void Hold(float value, int frames)
    {
        // The axis is set before the loop, so every frame's GetAxisRaw sees the value; it is reset
        // to 0 afterwards, so later clicks run with no key held.
        Input.SetAxis("Vertical", value);
        for (int i = 0; i < frames; i++) Engine.Frame();
        Input.SetAxis("Vertical", 0);
    }
}
