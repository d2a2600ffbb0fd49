/*
 * Moves one zombie sideways each frame at moveSpeed. Touching the player stops it and switches the
 * animator to attacking. A punch starts a timed death: the death animation advances after 1.5 s, a
 * 3 s pause follows, then the sprite fades and the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZombieCharRight : MonoBehaviour
{
    public Animator zombieAnimator;
    public bool zombieDead = false;
    public Rigidbody2D zombieRigidbody;
    public BoxCollider2D zombieBoxColider2D;
    public Renderer zombierenderer;
    /// <summary>
    /// Static, so every instance writes the same flag; the last collision callback in a frame
    /// decides its value.
    /// </summary>
    public static bool Right_zombieAttackOn = false;
    private float moveSpeed = 0.6f;


    void Start()
    {
        zombieRigidbody = GetComponent<Rigidbody2D>();
        //transform is going to be rotated to face left
        transform.localScale = new Vector3(1.5f, transform.localScale.y, transform.localScale.z);
        zombieAnimator = GetComponent<Animator>();
        zombieBoxColider2D = GetComponent<BoxCollider2D>();
        zombierenderer = GetComponent<Renderer>();
    }

    void Update()
    {
        // Speed is in units per second: at 0.6 and 60 frames per second this is 0.01 units a
        // frame; zero halts the zombie.
        transform.Translate(-transform.right * Time.deltaTime * moveSpeed);

        if(ZombieCharacterstics.zombieAttackOn)
        {
            moveSpeed = 0f;
        }

    }

    void OnCollisionStay2D(Collision2D other)
    {

        if(other.gameObject.tag=="PlayerTail")
        {
            zombieAnimator.SetFloat("walkToAttack", 2);
            moveSpeed = 0f;
            Right_zombieAttackOn = true;
        }
        else if(other.gameObject.tag=="PlayerTag")
        {
            //if player punches zombie while attacking
            if(PlayerScript2.punch)
            {
                // With no gravity and no collider, the body neither falls nor collides while its
                // death animation plays.
                zombieRigidbody.gravityScale = 0f;
                zombieBoxColider2D.enabled = false;
                zombieDead = true;
                zombieAnimator.SetFloat("walkAttackToDead", 3);
                moveSpeed = 0f;
                StartCoroutine("deadZombieFinalState");
            }
            zombieAnimator.SetFloat("walkToAttack", 2);
            moveSpeed = 0f;
            Right_zombieAttackOn = true;
        }
        else
        {
            // A dead zombie keeps zero speed and its death animation instead of returning to
            // walking.
            if(!zombieDead)
            {
            zombieAnimator.SetFloat("walkToAttack", 0);
            moveSpeed = 0.6f;
            }
            Right_zombieAttackOn = false;
        }
    }

    IEnumerator deadZombieFinalState()
    {
        // Sets the walking speed again, but OnCollisionStay2D sets it back to 0 as soon as this
        // first step returns, so the body stays where it fell.
        moveSpeed=0.6f;

        yield return new WaitForSeconds(1.5f);
        zombieAnimator.SetFloat("walkAttackToDead", 5);

        //wait after dead animation
        yield return new WaitForSeconds(3f);

        StartCoroutine("fadeOutZombie");
    }

    IEnumerator fadeOutZombie()
    {
         // Alpha starts at 1 and drops by 0.03 until it is below -0.05, which takes about 36 steps
         // of 0.05 s, so the fade lasts roughly 1.8 s.
         for (float f = 1f; f >= -0.05f; f -= 0.03f)
         {
             Color c = zombierenderer.material.color;
             c.a = f;
             zombierenderer.material.color = c;
             yield return new WaitForSeconds(0.05f);
         }
         Destroy(this.gameObject);
    }

}
