using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class droneMovement : MonoBehaviour
{
    public CharacterController controller;
    float turnSmoothVelocity;
    public Transform cam;
    public Transform rightWheel;
    public Transform leftWheel;
    float moveSmoothVel;
    public Vector3 lastPosition;
    public float distanceTraveled = 0;
    public Transform red;
    public GameObject lose;
    public AudioClip startup;
    public AudioClip carOn;
    public AudioSource source;
    public AudioClip idle;
    public upgrade upgrade;
    public float coins = 0;
    public Text coinText;
    public Text scoreText;


    public float speed = 6f;
    public float turnSmoothTime = 0.5f;
    public float speedSmooth = 0.5f;
    public float EmissionSens = 2f;


    // Start is called before the first frame update
    void Start()
    {
        lastPosition = transform.position;
        source.loop = true;
        StartCoroutine(playEngineStart());
    }

    // Update is called once per frame
    void Update()
    {
        // Movement and emission only advance while time runs at normal speed; Endgame sets
        // timeScale to 0, which freezes this block until restart sets it back to 1.
        if (Time.timeScale == 1)
        {
            float horizontal = Input.GetAxisRaw("Horizontal");
            float vertical = Input.GetAxisRaw("Vertical");

            // Only the vertical axis is used, so the horizontal input read above has no effect on
            // movement.
            Vector3 direction = new Vector3(0, 0, vertical).normalized;





            if (direction.magnitude >= 0.1f)
            {
                // Direction has x = 0, so Atan2 gives 0 or 180 degrees; the heading is the camera
                // yaw, or its reverse when backing up.
                float targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg + cam.eulerAngles.y;
                float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnSmoothVelocity, turnSmoothTime);
                transform.rotation = Quaternion.Euler(0f, angle, 0f);

                Vector3 moveDir = Quaternion.Euler(0f, targetAngle, 0f) * Vector3.forward;
                controller.Move(moveDir.normalized * speed * Time.deltaTime);

                // Calculate distance traveled by calculating distance of each displacement
                distanceTraveled += Vector3.Distance(transform.position, lastPosition);
                // Must follow the distance sum so each frame adds only its own displacement;
                // restart also resets this so the teleport home is not counted.
                lastPosition = transform.position;
                //Calculate emission of drone
                red.localScale = new Vector3(red.localScale.x, distanceTraveled / EmissionSens, red.localScale.z);



                //Set score 
                scoreText.text = distanceTraveled.ToString("F0");
            }
            //Max emission reached
            if (red.localScale.y >= 73)
            {
                // The bar height is distanceTraveled / EmissionSens, so the run ends near 73 *
                // EmissionSens units: 146 at the default 2, 365 with the hydrogen value 5.
                Endgame();
            }
        }



    }

    // Done when end state is reached
    public void Endgame()
    {
        //Stop game
        Time.timeScale = 0;
        //Update coins by calculating .upgrade 
        upgrade.updateCoins();
        //Update UI value
        coinText.text = "Coins: " + Mathf.RoundToInt(coins);
        //Reset distance traveled float
        distanceTraveled = 0;
        // Coins are credited before distance is zeroed, because updateCoins reads
        // distanceTraveled.
        Debug.Log(red.localScale.y);
        //Reset emission
        red.localScale = new Vector3(red.localScale.x, 0, red.localScale.z);
        //Begin end state
        lose.SetActive(true);

    }

    //Play Audio at start
    IEnumerator playEngineStart()
    {
        source.clip = startup;
        source.Play();
        // The startup clip plays once, then the idle clip, then the engine-on clip; the source
        // loops, so the last clip keeps repeating.
        yield return new WaitForSeconds(source.clip.length);
        source.clip = idle;
        source.Play();
        yield return new WaitForSeconds(source.clip.length);
        StartCoroutine(playEngineSound());

    }
    //Play engine-on audio after start
    IEnumerator playEngineSound()
    {
        source.clip = carOn;
        source.Play();
        yield return new WaitForSeconds(source.clip.length);
    }
    //Continous idle audio
    IEnumerator idlePlay()
    {
        source.clip = idle;
        source.Play();
        yield return new WaitForSeconds(source.clip.length);
    }


}
