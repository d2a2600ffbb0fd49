/*
 * Drives a zombie that walks along its local right axis, stops to attack when it touches the
 * player, loses life to punches, and then runs a timed death sequence that drops a coin and fades
 * the zombie out. Update moves it, switches between walk and attack sounds when the animator's
 * walkToAttack value changes, and starts death once zombieLife reaches 0. OnCollisionStay2D sets
 * the attack state and queues damage, and two 0.4-second gates limit how often life drops. The
 * static zombieAttackOn is shared by every zombie of this class, so one zombie attacking stops the
 * others too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZombieCharacterstics : MonoBehaviour
{
    public GameObject coin;
    public Image healthFillingBar;
    public SpriteRenderer healthBardesign;
    public bool zombieDeathCertificate;

    public bool zombieTakePunchContinuous;
    public bool zombieContiPunchTimeGap;

    public bool afterClickFlag;
    public float healthFillingAmount = 1f;

    /// <summary>
    /// Starts at 5, and the health bar shows zombieLife / 5. When it reaches 0, Update pins it at
    /// -1 to mark that death has begun.
    /// </summary>
    public int zombieLife = 5;

    /// <summary>
    /// True when a new punch may be counted. It stays false for the 0.4 seconds that
    /// SleepForNextLifeDecrese waits.
    /// </summary>
    public bool lifeReduceGap = true;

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
    /// Static, so one zombie of this class touching the player makes every zombie of this class set
    /// its moveSpeed to 0 in Update. Each stopped zombie stays stopped until its own collision with
    /// some other object restores its speed.
    /// </summary>
    public static bool zombieAttackOn;

    public bool Alivesound = true;
    /// <summary>
    /// Set by AllVFVarChange. The first zombie to see it in Update clears it and applies the pause
    /// or unpause to every zombie of this class.
    /// </summary>
    public static bool AllVFXControlVar = false;



    public Rigidbody2D zombieRigidbody;
    public BoxCollider2D zombieBoxColider2D;

    public Renderer zombierenderer;

    void Start()
    {
        zombieRigidbody = GetComponent<Rigidbody2D>();
        // Forces an x scale of -1.5 regardless of the prefab's value, which flips the sprite
        // horizontally.
        transform.localScale = new Vector3(-1.5f, transform.localScale.y, transform.localScale.z);
        zombieAnimator = GetComponent<Animator>();
        zombieBoxColider2D = GetComponent<BoxCollider2D>();
        zombierenderer = GetComponent<Renderer>();
        // Expects at least three AudioSource components on the object, in the order walk, attack,
        // death. With fewer, the indexing below throws IndexOutOfRangeException.
        AudioSource[] all = GetComponents<AudioSource>();
        zombieWalk = all[0];
        zombieAttacking = all[1];
        zombieDiying = all[2];

    }

    // Update is called once per frame
    void Update()
    {
        if (AllVFXControlVar)
        {
            AllVFXControlVar = false;
            foreach (ZombieCharacterstics zombie in FindObjectsOfType<ZombieCharacterstics>())
            {
                zombie.AllVFXControl();
            }
        }

        // Once the zombie is dead its life stays at -1, so this runs every frame and clears the
        // shared flag for all zombies of this class until the object is destroyed.
        if (zombieLife <= 0)
        {
            zombieAttackOn = false;
        }
        if (zombieLife >= 0)
        {
            healthBarControl();
        }
        if (zombieLife <= 0)
        {
            // The -1 value and the zombieDead flag together make zombiePreparationForDeath run
            // only once.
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
            // At full speed this moves 0.6 units per second. moveSpeed is 0 while attacking or
            // dying.
            transform.Translate(transform.right * Time.deltaTime * moveSpeed);
            if (zombieAttackOn)
            {
                moveSpeed = 0f;
            }
            if (Alivesound)
            {
                // Values below 1 (0 is set when walking resumes) count as walking. The bool flag
                // makes Play run once on entering that state rather than every frame. Clearing
                // afterClickFlag stops the continuous damage once the zombie walks again.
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
                // Values above 1 (2 is set on player contact) count as attacking. A value of
                // exactly 1 would stop both sounds.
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
            // Starts a new coroutine every frame while this is set. ForcontinuosPunch's
            // zombieContiPunchTimeGap check lets only one of them wait at a time, so this path
            // removes at most one life per 0.4 seconds.
            if (zombieTakePunchContinuous)
            {
                StartCoroutine("ForcontinuosPunch");
            }

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "HealthKit_TypeA")
        {
            Debug.Log("HealthKit Touch");
            Destroy(other.gameObject);
        }
    }


    /// <summary>
    /// Runs on each physics step while a collision lasts. Touching PlayerTail only switches the
    /// zombie to attacking. Touching PlayerTag also counts a punch while PlayerScript2.punch is
    /// set. Touching anything else returns the zombie to walking and clears the shared attack flag.
    /// </summary>
    private void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "PlayerTail")
        {
            zombieAnimator.SetFloat("walkToAttack", 2f);
            moveSpeed = 0f;
            zombieAttackOn = true;
            zombieTakePunchContinuous = false;
        }
        else if (other.gameObject.tag == "PlayerTag")
        {
            zombieAttackOn = true;
            if (PlayerScript2.punch)
            {
                zombieLifeDecreser();
                zombieTakePunchContinuous = true;
            }
            zombieAnimator.SetFloat("walkToAttack", 2f);
            moveSpeed = 0f;

        }
        else
        {
            if (!zombieDead)
            {
                zombieAnimator.SetFloat("walkToAttack", 0f);
                // This is the only place that restores moveSpeed to 0.6 after an attack has
                // stopped the zombie.
                moveSpeed = 0.6f;

            }
            zombieAttackOn = false;
            zombieTakePunchContinuous = false;
        }
    }



    /// <summary>
    /// Timeline after death: the bar goes to 0 at once, walkAttackToDead becomes 5 after 1.5
    /// seconds, and the fade starts 3 seconds later, 4.5 seconds after death.
    /// </summary>
    IEnumerator deadZombieFinalState()
    {
        healthFillingBar.fillAmount = 0;
        zombieDeathCertificate = true;
        moveSpeed = 0f;
        yield return new WaitForSeconds(1.5f);
        zombieAnimator.SetFloat("walkAttackToDead", 5f);
        yield return new WaitForSeconds(3.0f);
        StartCoroutine("fadeOutZombie");
    }

    IEnumerator fadeOutZombie()
    {
        generateCoinAfterDeath();
        // Alpha falls by 0.03 every 0.05 seconds from 1 to about -0.05, roughly 35 steps or 1.75
        // seconds, and then the object is destroyed. The health-bar frame receives the same color,
        // RGB channels included.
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

        // Loads a prefab named CoinRelated from a Resources folder. The cast throws if that asset
        // is not a GameObject.
        coin = (GameObject)Instantiate(Resources.Load("CoinRelated"));
        // The coin takes the zombie's x position but a fixed y of -3.87 and z of 0.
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
    /// Called on every physics step of a punching contact. lifeReduceGap lets only one
    /// SleepForNextLifeDecrese run at a time, so a held punch costs one life per 0.4 seconds,
    /// counted at the end of each wait.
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
        // Setting this flag lets ForcontinuosPunch start removing life while contact continues.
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
        // With gravity off and the collider disabled, the body neither falls nor keeps colliding
        // during the death animation.
        zombieRigidbody.gravityScale = 0;
        zombieBoxColider2D.enabled = false;
        zombieAttackStopSound();
        zombieWalkStopSound();
        zombieDieSound();
        zombieAnimator.SetFloat("walkAttackToDead", 3f);
        moveSpeed = 0f;
        StartCoroutine("deadZombieFinalState");
        // Clearing this stops Update from switching sounds while the death sound plays.
        Alivesound = false;
    }

    public void healthBarControl()
    {
        if (zombieLife >= 0)
        {
            // For example, 3 life gives a fill of 0.6, and 0 life gives 0.
            healthFillingAmount = zombieLife / 5f;

            if (healthFillingAmount < 0f)
            {
                healthFillingBar.fillAmount = 0f;
            }
            else
            {
                healthFillingBar.fillAmount = zombieLife / 5f;
            }
        }
    }

    IEnumerator deathCertificateChecking()
    {
        yield return new WaitForSeconds(2.0f);

    }

    /// <summary>
    /// Pauses all three sources when VFXPlay is 0 and unpauses them otherwise. Update calls it on
    /// each zombie of this class through the AllVFXControlVar handshake.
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
    /// Only raises the flag. The pause or unpause happens on the next Update of whichever zombie of
    /// this class runs first.
    /// </summary>
    public void AllVFVarChange()
    {
        AllVFXControlVar = true;
    }
}
