/*
 * Logs a message whenever this object collides with, or enters the trigger of, an object tagged
 * leftzombieGrade_A.
 */
using UnityEngine;

public class PlayerTriggerScript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "leftzombieGrade_A")
        {
            Debug.Log("Attaaack");
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "leftzombieGrade_A")
        {
            Debug.Log("Attaaack");
        }

    }
}
