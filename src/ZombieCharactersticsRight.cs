/*
 * Drives a right-side zombie, mirroring the left-side one: it walks along its negative local right
 * axis with a positive x scale, stops and attacks on player contact, and loses life to punches
 * gated at 0.4 seconds. After death it drops a coin and fades out. Its attack state is the static
 * zombieAttackOnRight, which is separate from the left-side flag, so only right-side zombies stop
 * together. Its own static AllVFXControlVar, raised by AllVFVarChange, makes the first right-side
 * zombie to update pause or unpause the sounds of all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZombieCharactersticsRight : MonoBehaviour
{
    public GameObject coin;
    public Image healthFillingBar;
    public SpriteRenderer healthBardesign;


    public bool zombieTakePunchContinuous;
    public bool zombieContiPunchTimeGap;

    public bool afterClickFlag;
    public float healthFillingAmount = 1f;

    /// <summary>
    /// Starts at 5, and the bar shows zombieLife / 5. Update pins it at -1 once death begins.
    /// </summary>
    public int zombieLife = 5;

    /// <summary>
    /// True when a new punch may be counted, and false during the 0.4-second wait in
    /// SleepForNextLifeDecrese.
    /// </summary>
    public bool lifeReduceGap = true;
    public bool Alivesound = true;

    public AudioSource zombieWalk;
    public AudioSource zombieAttacking;
    public AudioSource zombieDiying;


    public bool walkAllZombieSound;
    public bool attackAllZombieSound;
    public bool dieAllZombieSound;

    public Animator zombieAnimator;

    private float moveSpeed = 0.6f;
    public bool zombieDead;

    /// <summary>
    /// Static across right-side zombies: one touching the player stops the others in Update until
    /// each one's own collision with another object restores its speed.
    /// </summary>
    public static bool zombieAttackOnRight;



    public Rigidbody2D zombieRigidbody;
    public BoxCollider2D zombieBoxColider2D;

    public Renderer zombierenderer;

    void Start()
    {
        zombieRigidbody = GetComponent<Rigidbody2D>();
        // Forces an x scale of 1.5, the opposite sign from the left-side zombies.
        transform.localScale = new Vector3(1.5f, transform.localScale.y, transform.localScale.z);
        zombieAnimator = GetComponent<Animator>();
        zombieBoxColider2D = GetComponent<BoxCollider2D>();
        zombierenderer = GetComponent<Renderer>();
        // Needs at least three AudioSource components, in the order walk, attack, death; otherwise
        // the indexing throws.
        AudioSource[] all = GetComponents<AudioSource>();
        zombieWalk = all[0];
        zombieAttacking = all[1];
        zombieDiying = all[2];

    }

    // Update is called once per frame
    void Update()
    {
         // The first right-side zombie to see the flag clears it and applies the pause or unpause
         // to every right-side zombie.
         if (AllVFXControlVar)
        {
            AllVFXControlVar = false;
            foreach (ZombieCharactersticsRight zombie in FindObjectsOfType<ZombieCharactersticsRight>())
            {
                zombie.AllVFXControl();
            }
        }
        if (zombieLife <= 0)
        {
            // A dead zombie stays at -1, so it clears the shared right-side flag every frame until
            // it is destroyed.
            zombieAttackOnRight = false;
        }
        if (zombieLife >= 0)
        {
            healthBarControl();
        }
        if (zombieLife <= 0)
        {
            // The -1 value and zombieDead together make the death setup run only once.
            zombieLife = -1;
            moveSpeed = 0f;
            if (zombieDead == false)
            {
                zombieDead = true;
                zombiePreparationForDeath();
            }
        }
        if (!zombieDead)
        {
            // Uses the negative right vector, so the zombie moves the opposite way to the
            // left-side class at up to 0.6 units per second.
            transform.Translate(-transform.right * Time.deltaTime * moveSpeed);
            if (zombieAttackOnRight)
            {
                moveSpeed = 0f;
            }
            if (Alivesound)
            {
                // Below 1 counts as walking. The bool flag limits Play to one call per state
                // change, and clearing afterClickFlag ends continuous damage.
                if (zombieAnimator.GetFloat("walkToAttack") < 1f)
                {
                    afterClickFlag = false;
                    if (walkAllZombieSound == false)
                    {
                        zombieWalkSound();
                        walkAllZombieSound = true;
                    }

                }
                else
                {
                    zombieWalkStopSound();
                    walkAllZombieSound = false;
                }
                // Above 1, as with the value 2 set on player contact, counts as attacking.
                if (zombieAnimator.GetFloat("walkToAttack") > 1f)
                {
                    if (attackAllZombieSound == false)
                    {
                        zombieAttackSound();
                        attackAllZombieSound = true;
                    }

                }
                else
                {
                    zombieAttackStopSound();
                    attackAllZombieSound = false;
                }
            }

            // Starts a coroutine every frame while this is set. The zombieContiPunchTimeGap check
            // allows at most one life per 0.4 seconds from this path.
            if (zombieTakePunchContinuous)
            {
                StartCoroutine("ForcontinuosPunch");
            }

        }
    }

    /// <summary>
    /// Runs on each physics step of a contact. PlayerTail only starts the attack. PlayerTag also
    /// counts a punch while PlayerScript2.punch is set. Anything else restores walking and clears
    /// the right-side flag.
    /// </summary>
    private void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "PlayerTail")
        {
            zombieAnimator.SetFloat("walkToAttack", 2f);
            moveSpeed = 0f;
            zombieAttackOnRight = true;
            zombieTakePunchContinuous = false;
        }
        else if (other.gameObject.tag == "PlayerTag")
        {
            zombieAnimator.SetFloat("walkToAttack", 2f);
            moveSpeed = 0f;
            zombieAttackOnRight = true;
            if (PlayerScript2.punch)
            {
                zombieLifeDecreser();
                zombieTakePunchContinuous = true;
            }

        }
        else
        {
            if (!zombieDead)
            {
                zombieAnimator.SetFloat("walkToAttack", 0f);
                // This is the only place that restores moveSpeed after an attack stopped the
                // zombie.
                moveSpeed = 0.6f;

            }
            zombieAttackOnRight = false;
            zombieTakePunchContinuous = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        // Destroys any object tagged HealthKit_TypeA that enters this zombie's trigger.
        if (other.gameObject.tag == "HealthKit_TypeA")
        {
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// walkAttackToDead becomes 5 after 1.5 seconds, and the fade starts 3 seconds later. The bar
    /// stays at the 0 set in zombiePreparationForDeath.
    /// </summary>
    IEnumerator deadZombieFinalState()
    {
        
        moveSpeed = 0f;
        yield return new WaitForSeconds(1.5f);
        zombieAnimator.SetFloat("walkAttackToDead", 5f);
        yield return new WaitForSeconds(3.0f);
        StartCoroutine("fadeOutZombie");
    }

    IEnumerator fadeOutZombie()
    {
        generateCoinAfterDeath();
        // Alpha falls by 0.03 every 0.05 seconds from 1 to about -0.05, roughly 1.75 seconds,
        // after the coin has been spawned. Then the object is destroyed.
        for (float f = 1f; f >= -0.05f; f -= 0.03f)
        {
            Color c = zombierenderer.material.color;
            c.a = f;
            zombierenderer.material.color = c;
            healthBardesign.material.color = c;

            yield return new WaitForSeconds(0.05f);
        }
        Destroy(this.gameObject);
    }

    public void generateCoinAfterDeath()
    {

        // Loads the CoinRelated prefab from Resources and places it at the zombie's x with a fixed
        // y of -3.87.
        coin = (GameObject)Instantiate(Resources.Load("CoinRelated"));
        coin.transform.position = new Vector3(transform.position.x, -3.87f, 0f);
    }

    public void zombieWalkSound()
    {
        // Each sound method does nothing unless the VFXPlay preference is 1.
        if (PlayerPrefs.GetInt("VFXPlay") == 1)
        {
            zombieWalk.Play();
        }
    }
    public void zombieWalkStopSound()
    {
        if (PlayerPrefs.GetInt("VFXPlay") == 1)
        {
            zombieWalk.Stop();
        }

    }
    public void zombieAttackSound()
    {
        if (PlayerPrefs.GetInt("VFXPlay") == 1)
        {
            zombieAttacking.Play();
        }
    }
    public void zombieAttackStopSound()
    {
        if (PlayerPrefs.GetInt("VFXPlay") == 1)
        {

            zombieAttacking.Stop();
        }
    }
    public void zombieDieSound()
    {
        if (PlayerPrefs.GetInt("VFXPlay") == 1)
        {
            zombieDiying.Play();
        }
    }
    /// <summary>
    /// Called each physics step of a punch. lifeReduceGap lets only one wait run at a time, so a
    /// held punch costs one life per 0.4 seconds.
    /// </summary>
    public void zombieLifeDecreser()
    {
        if (lifeReduceGap == true)
        {
            lifeReduceGap = false;
            StartCoroutine("SleepForNextLifeDecrese");
        }
    }
    IEnumerator SleepForNextLifeDecrese()
    {
        yield return new WaitForSeconds(0.4f);
        zombieLife--;
        lifeReduceGap = true;
        // Setting this flag lets ForcontinuosPunch keep removing life while contact lasts.
        afterClickFlag = true;

    }

    IEnumerator ForcontinuosPunch()
    {
        if (zombieContiPunchTimeGap == false && afterClickFlag)
        {
            zombieContiPunchTimeGap = true;
            yield return new WaitForSeconds(0.4f);
            zombieContiPunchTimeGap = false;
            zombieLife--;

        }
    }

    private void zombiePreparationForDeath()
    {

        healthFillingBar.fillAmount = 0f;
        // Gravity off and the collider disabled keep the dying body still and out of collisions.
        zombieRigidbody.gravityScale = 0;
        zombieBoxColider2D.enabled = false;
        zombieAttackStopSound();
        zombieWalkStopSound();
        zombieDieSound();
        zombieAnimator.SetFloat("walkAttackToDead", 3f);
        moveSpeed = 0f;
        StartCoroutine("deadZombieFinalState");
        // Clearing this stops Update from switching walk and attack sounds.
        Alivesound = false;
    }

    public void healthBarControl()
    {
        if (zombieLife >= 0)
        {
            // The outer test keeps the fill between 0 and 1: 5 life gives 1, 2 life gives 0.4, and
            // 0 life gives 0.
            healthFillingAmount = zombieLife / 5f;
            healthFillingBar.fillAmount = zombieLife / 5f;
        }
    }

     /// <summary>
     /// Pauses all three sources when VFXPlay is 0 and unpauses them otherwise. Every right-side
     /// zombie runs it when AllVFXControlVar is seen.
     /// </summary>
     public void AllVFXControl()
    {
        if (PlayerPrefs.GetInt("VFXPlay") == 0)
        {
            zombieWalk.Pause();
            zombieAttacking.Pause();
            zombieDiying.Pause();

        }
        else
        {
            zombieWalk.UnPause();
            zombieAttacking.UnPause();
            zombieDiying.UnPause();

        }
    }

    /// <summary>
    /// Only raises the flag. The sound change happens on the next Update of the first right-side
    /// zombie to run.
    /// </summary>
    public void AllVFVarChange()
    {
        AllVFXControlVar = true;
    }

    /// <summary>
    /// Static and separate from the left-side class's flag of the same name, so each flag reaches
    /// only zombies of its own class.
    /// </summary>
    public static bool AllVFXControlVar = false;
}
