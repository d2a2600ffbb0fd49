/*
 * Drives a zombie like ZombieCharacterstics: it walks along its local right axis, attacks on
 * player contact, loses life to punches gated at 0.4 seconds, and fades out after death. It drops
 * no coin, has no health-kit trigger and takes no part in the AllVFXControl handshake. Its sound
 * methods play and stop without reading the VFXPlay preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZombieCharacterstics2 : MonoBehaviour
{
    public Image healthFillingBar;
    public SpriteRenderer healthBardesign;
    public bool zombieDeathCertificate;

    public bool zombieTakePunchContinuous;
    public bool zombieContiPunchTimeGap;

    public bool afterClickFlag;
    public float healthFillingAmount = 1f;

    /// <summary>
    /// Starts at 5 and feeds the bar as zombieLife / 5. Update pins it at -1 once death begins.
    /// </summary>
    public int zombieLife = 5;

    /// <summary>
    /// True when a new punch may be counted. It stays false during the 0.4-second wait in
    /// SleepForNextLifeDecrese.
    /// </summary>
    public bool lifeReduceGap = true;

    public AudioSource zombieWalk;
    public AudioSource zombieAttacking;
    public AudioSource zombieDiying;


    public bool walkAllZombieSound;
    public bool attackAllZombieSound;
    public bool dieAllZombieSound;

    public Animator zombieAnimator;
    /// <summary>
    /// Not used: collisions, Update and death share ZombieCharacterstics.zombieAttackOn, so this
    /// zombie stops the left zombies and hurts the player like a ZombieCharacterstics zombie.
    /// </summary>
    public static bool zombieAttackOn=false;
    private float moveSpeed = 0.6f;
    public bool zombieDead;

    public bool Alivesound = true;



    public Rigidbody2D zombieRigidbody;
    public BoxCollider2D zombieBoxColider2D;

    public Renderer zombierenderer;

    void Start()
    {
        zombieRigidbody = GetComponent<Rigidbody2D>();
        // Forces an x scale of -1.5, flipping the sprite to match the left-side zombies.
        transform.localScale = new Vector3(-1.5f, transform.localScale.y, transform.localScale.z);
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
        if (zombieLife <= 0)
        {
            // Writes the flag owned by ZombieCharacterstics. While this dead zombie still exists,
            // it clears that flag every frame for zombies of both classes.
            ZombieCharacterstics.zombieAttackOn = false;
        }
        if (zombieLife >= 0)
        {
            healthBarControl();
        }
        if (zombieLife <= 0)
        {
            // The -1 value and zombieDead together keep zombiePreparationForDeath to a single
            // call.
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
            // At full speed this moves 0.6 units per second. The shared flag below also stops this
            // zombie whenever a ZombieCharacterstics zombie is attacking.
            transform.Translate(transform.right * Time.deltaTime * moveSpeed);
            if (ZombieCharacterstics.zombieAttackOn)
            {
                moveSpeed = 0f;
            }
            if (Alivesound)
            {
                // Below 1 counts as walking. The bool flag makes Play run once per state change,
                // and clearing afterClickFlag ends continuous damage.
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
                // Above 1 counts as attacking, and 2 is the value set on player contact.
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
            // A coroutine starts every frame while this is set, but zombieContiPunchTimeGap lets
            // only one wait at a time, giving at most one life per 0.4 seconds.
            if (zombieTakePunchContinuous)
            {
                StartCoroutine("ForcontinuosPunch");
            }

        }
    }

     


    /// <summary>
    /// Runs on each physics step of a contact. PlayerTail only starts the attack. PlayerTag also
    /// counts a punch while PlayerScript2.punch is set. Any other object restores walking and
    /// clears the shared flag.
    /// </summary>
    private void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "PlayerTail")
        {
            zombieAnimator.SetFloat("walkToAttack", 2f);
            moveSpeed = 0f;
            ZombieCharacterstics.zombieAttackOn = true;
            zombieTakePunchContinuous = false;
        }
        else if (other.gameObject.tag == "PlayerTag")
        {
            ZombieCharacterstics.zombieAttackOn = true;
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
                // This is the only place that restores moveSpeed after an attack stopped the
                // zombie.
                moveSpeed = 0.6f;

            }
            ZombieCharacterstics.zombieAttackOn = false;
            zombieTakePunchContinuous = false;
        }
    }



    /// <summary>
    /// The bar goes to 0 at once, walkAttackToDead becomes 5 after 1.5 seconds, and the fade starts
    /// 4.5 seconds after death.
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
        // Alpha drops by 0.03 every 0.05 seconds from 1 to about -0.05, roughly 1.75 seconds, and
        // then the object is destroyed. The bar frame copies the full color.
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

    public void zombieWalkSound()
    {
        // Plays without checking VFXPlay. ZombieCharacterstics.AllVFXControl finds only
        // ZombieCharacterstics objects, so it never pauses these sources.
        zombieWalk.Play();
    }
    public void zombieWalkStopSound()
    {
        zombieWalk.Stop();
    }
    public void zombieAttackSound()
    {
        zombieAttacking.Play();
    }
    public void zombieAttackStopSound()
    {
        zombieAttacking.Stop();
    }
    public void zombieDieSound()
    {
        zombieDiying.Play();
    }
    /// <summary>
    /// Called on each physics step of a punch. The gate lets one SleepForNextLifeDecrese run at a
    /// time, so a held punch removes one life per 0.4 seconds.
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
        // Setting this flag enables ForcontinuosPunch's decrements while contact continues.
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
        // Gravity off and the collider disabled keep the body in place and out of collisions
        // during the death animation.
        zombieRigidbody.gravityScale = 0;
        zombieBoxColider2D.enabled = false;
        zombieAttackStopSound();
        zombieWalkStopSound();
        zombieDieSound();
        zombieAnimator.SetFloat("walkAttackToDead", 3f);
        moveSpeed = 0f;
        StartCoroutine("deadZombieFinalState");
        // Clearing this stops Update's walk and attack sound switching.
        Alivesound = false;
    }

    public void healthBarControl()
    {
        if (zombieLife >= 0)
        {
            // For example, 4 life gives a fill of 0.8, and 0 life gives 0.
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
}
