/*
 * Drives the 2D player: buttons call the turn, idle and punch methods, which set animator
 * parameters and a walk flag, and Update turns those into velocity, a punch collider shift and the
 * punch sound. Health lives in the static PlayerHealth so other scripts can read it; zombie
 * attacks, reported through static flags on ZombieCharacterstics and ZombieCharactersticsRight,
 * drain it through timed coroutines, while pickups and bought health kits refill it. Collected
 * coins fly to a fixed point before being counted in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;


public class PlayerScript2 : MonoBehaviour
{
    public ParticleSystem paricleSystem;
    public Image PlayerHealthBar;
    public bool touchGapWithEnemyLeft = false;
    public bool touchGapWithEnemyRight = false;
    public AudioSource playerPunch;
    public AudioSource playerPunchForButton;
    public bool playerPunchSound;
    float directionX;
    public Rigidbody2D rigidbody;
    Animator playerAnimator;
    BoxCollider2D playerCollider;
    public float speed = 10f;
    public static int areaTouch = 0;
    /// <summary>
    /// Read every frame by PlayerTailScript to mirror the tail; set only by turnLeft and turnRight.
    /// </summary>
    public static string playerFace = "left";
    public bool walkOn = false;
    public static bool punch = false;
    public bool touch;

    //health
    public int maxHealth = 20;
    /// <summary>
    /// Static and shared, reset to maxHealth in Start; the health bar shows it as a fraction of
    /// maxHealth.
    /// </summary>
    public static int PlayerHealth = 20;
    public int playerHealthBarPrivate = PlayerHealth;
    public bool PlayerAlive = true;
    public static bool zombieGetPunch = false;


    public bool ActivePunchButtonForNextPress = true;


    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
        playerCollider = GetComponent<BoxCollider2D>();

        // Needs at least two AudioSource components on this object: the first is the held punch
        // sound, the second the one-shot played by the punch button.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        playerPunch = audioSources[0];
        playerPunchForButton = audioSources[1];
        // A static field keeps its value from the previous play, so health is reset here whenever
        // a player starts.
        PlayerHealth = maxHealth;

    }


    // Update is called once per frame
    void Update()
    {
        

        playerHealthBarPrivate = PlayerHealth;
        //player walking
        if (!walkOn){
            speed = 0;
        }else{
            speed = 10;
        }


        //player control with keyboard
        directionX = CrossPlatformInputManager.GetAxis("Horizontal");
        // Vertical velocity is forced to zero every frame, so the body moves only horizontally.
        rigidbody.velocity = new Vector2(directionX * speed, 0);


        //player punch motion caollider adjust
        if(playerAnimator.GetFloat("idleToPunch") == 5f){
            playerCollider.offset = new Vector2(playerCollider.offset.y - 0.540f, playerCollider.offset.y);
            punch = true;
        }else{
            punch = false;
            playerCollider.offset = new Vector2(playerCollider.offset.y, playerCollider.offset.y);
        }


        //player punch sound
        if(punch){
            // Edge-triggered: the sound starts once when punching begins and stops once when it
            // ends, instead of restarting every frame.
            if (playerPunchSound == false)
            {
                playerPunchSound = true;
                playerPunchActive();
            }
        }else{
            if (playerPunchSound == true)
            {
                playerPunchSound = false;
                playerPunchDeactive();
            }
        }


        //zombie attack player health bar counter
        //from Left
        if (ZombieCharacterstics.zombieAttackOn)
        {
            // The gap flag lets only one damage coroutine per side run at a time and is cleared
            // when that coroutine finishes, so a continuing attack costs one point about every 0.7
            // seconds on each side.
            if (touchGapWithEnemyLeft == false){
                touchGapWithEnemyLeft = true;
                StartCoroutine("playerHealthBarControlLeft");
            }
        }

        //from right
        if (ZombieCharactersticsRight.zombieAttackOnRight)
        {
            if (touchGapWithEnemyRight == false)
            {
                touchGapWithEnemyRight = true;
                StartCoroutine("playerHealthBarControlRight");
            }
        }


        //player Healthbar update
        HealthBarUpdateFirst();
    }

    public void turnRight(){
        playerFace = "right";
        if(transform.localScale.x != -1.5){
            transform.localScale = new Vector3(-1.5f, transform.localScale.y, transform.localScale.z);
        }
        walkOn = true;
        playerAnimator.SetFloat("idleToRun",5f);
    }
    public void turnLeft(){
        playerFace = "left";
        if(transform.localScale.x != 1.5){
            transform.localScale = new Vector3(1.5f, transform.localScale.y, transform.localScale.z);
        }
        walkOn = true;
        playerAnimator.SetFloat("idleToRun",5f);

    }
    public void idlePlayer(){
        walkOn = false;
        playerAnimator.SetFloat("idleToRun",-5f);
    }

    public void punch_make(){
        if(playerAnimator.GetFloat("idleToRun") != 5){
            playerAnimator.SetFloat("idleToPunch", 5f);
            speed = 0;
        }

    }
    public void punch_off(){
        playerAnimator.SetFloat("idleToPunch", -5f);
        speed = 10;
    }

    private void OnCollisionStay2D(Collision2D other) {
        if(other.gameObject.tag == "zombieGrade_A"){
            touch = true;
        }else{
            touch = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "CoinType_A"){
            StartCoroutine(CoinFly(other.gameObject));
        }

        if(other.gameObject.tag == "HealthKit_TypeA"){
            paricleSystem.Play();
            Destroy(other.gameObject);
            // Adds 3 health but never passes maxHealth: with maxHealth 20, health 15 has 5 missing
            // and becomes 18, while health 18 has 2 missing and is set straight to 20.
            int remaingHealth = maxHealth - PlayerHealth;
            if (remaingHealth > 3){
                PlayerHealth = PlayerHealth + 3;
            }
            else{
                PlayerHealth = maxHealth;
            }
        }
    }

    /// <summary>
    /// Moves a picked-up coin toward the point (-8.3, 4.43) while shrinking it, and counts it once
    /// it has passed that point on both axes. Each axis speed is half the starting distance per
    /// second, so each axis takes about two seconds: a coin at (-2, 0) gets SpeedX 3.15 and SpeedY
    /// 2.215.
    /// </summary>
    IEnumerator CoinFly( GameObject Coin){
        int flagx = 0;
        int flagy = 0;
        float SpeedX = 0f;
        float SpeedY = 0f;

        // flagx and flagy record which side of the target the coin started on, so each axis moves
        // only until the coin crosses to the other side.
        if(Coin.transform.position.x < -8.3f){
            flagx = 1;
            SpeedX = (-Coin.transform.position.x - 8.3f)/2;
        }
        else{
            flagx = 2;
            SpeedX = (8.3f + Coin.transform.position.x)/2;
        }
        if(Coin.transform.position.y < 4.43f){
            flagy = 1;
            SpeedY = (4.43f - Coin.transform.position.y)/2;
        }
        else{
            flagy = 2;
            SpeedY = (Coin.transform.position.y - 4.43f)/2;
        }

        // Runs for about 1000 steps; the tiny wait means each step resumes on a later frame.
        for (float f = 0f; f < 10f; f+= 0.01f){

            float CurrentX = Coin.transform.position.x;
            float CurrentY = Coin.transform.position.y;
            int check1 = 0;
            int check2 = 0;
            if(CurrentX < -8.3f){
                if(flagx == 1){
                Coin.transform.Translate(transform.right * Time.deltaTime * SpeedX);
                check1 = 1;
                }

            }
            else{
                if(flagx == 2){
                Coin.transform.Translate(-transform.right * Time.deltaTime * SpeedX);
                check1 = 1;
                }
            }
            if(CurrentY < 4.43f){
                if(flagy == 1){
                Coin.transform.Translate(transform.up * Time.deltaTime * SpeedY);
                check2 = 2;
                }

            }
            else{
                if(flagy == 2){
                Coin.transform.Translate(-transform.up * Time.deltaTime * SpeedY);
                check2 = 2;
                }
            }
            if(Coin.transform.localScale.x > 0.5f){
                Coin.transform.localScale -= new Vector3(0.005f,0.005f,0f);
            }

            if(check1 == 0 && check2 == 0){
                Destroy(Coin);
                TriggerCoinCountPlus();
                break;
            }

            yield return new WaitForSeconds(0.001f);
        } 


    }


    //Sound Play
    public void playerPunchActive()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the sound stays off until VFXPlay has
        // been stored as 1.
        if (PlayerPrefs.GetInt("VFXPlay") == 1){
            playerPunch.Play();
        }
    }
    public void playerPunchDeactive()
    {
        playerPunch.Stop();
    }

    public void playerPunchActiveOnPunchButton(){
        // Plays only during a punch and at most once per 0.3 seconds; SleepForNextPunchPress sets
        // the flag again.
        if(ActivePunchButtonForNextPress == true && playerAnimator.GetFloat("idleToPunch") == 5f){
            ActivePunchButtonForNextPress = false;
            if (PlayerPrefs.GetInt("VFXPlay") == 1)
            {
                playerPunchForButton.Play();
            }
            StartCoroutine("SleepForNextPunchPress");
        }
    }

    IEnumerator SleepForNextPunchPress(){
        yield return new WaitForSeconds(.3f);
        ActivePunchButtonForNextPress = true;
    }

    IEnumerator playerHealthBarControlLeft(){
        yield return new WaitForSeconds(0.7f);
        // Damage is applied only if the attack is still on after the wait, so a zombie that stops
        // attacking within 0.7 seconds deals nothing.
        if(ZombieCharacterstics.zombieAttackOn){
            PlayerHealth--;
        }
        touchGapWithEnemyLeft = false;
    }
    IEnumerator playerHealthBarControlRight()
    {
        yield return new WaitForSeconds(0.7f);
        if (ZombieCharactersticsRight.zombieAttackOnRight)
        {
            PlayerHealth--;
        }
        touchGapWithEnemyRight = false;
    }


    //Healthbar 
    public void HealthBarUpdateFirst(){
        // The float cast avoids integer division; health 15 of 20 fills the bar to 0.75.
        PlayerHealthBar.fillAmount = (float)PlayerHealth / maxHealth;
    }

    //CoinManupulation
    public void TriggerCoinCountPlus(){
        // A missing TotalCoins key reads as 0, so the first coin stores 1.
        int NumberOfCoinGrabed = PlayerPrefs.GetInt("TotalCoins");
        PlayerPrefs.SetInt("TotalCoins", NumberOfCoinGrabed + 1);
    }


    //Health Restore buyed healthkit
    public void HealthKitButton(){
        // A kit is used up only when health is below maximum: under 10 it adds 10 (5 becomes 15),
        // otherwise it fills to maxHealth (12 becomes 20 with the default maximum).
        int NumberOfHealthKit = PlayerPrefs.GetInt("TotalHealthKit");
        if(NumberOfHealthKit > 0){
            if(PlayerHealth < maxHealth){
                paricleSystem.Play();
                if(PlayerHealth < 10){
                    PlayerHealth += 10;
                }else{
                    PlayerHealth = maxHealth;
                }
                PlayerPrefs.SetInt("TotalHealthKit", NumberOfHealthKit - 1);
            }
        }
    }

    //joystick button....
    public void moveRight(){

    }

    public void moveLeft(){

    }




}
