/*
 * Keeps a tail object attached to PlayerObject, copying its position every frame and mirroring it
 * to match the static facing set by PlayerScript2.
 */
using UnityEngine;

public class PlayerTailScript : MonoBehaviour
{
    public GameObject PlayerObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The ±1.5 scale matches the player's own mirroring, and the 0.09 x offset flips sign
        // along with it.
        if(PlayerScript2.playerFace == "left"){
                transform.localScale = new Vector3(1.5f, transform.localScale.y, transform.localScale.z);
                transform.position =  new Vector3(PlayerObject.transform.position.x + 0.09f, PlayerObject.transform.position.y + 0.01f, PlayerObject.transform.position.z);
        }
        else{
                transform.localScale = new Vector3(-1.5f, transform.localScale.y, transform.localScale.z);
                transform.position =  new Vector3(PlayerObject.transform.position.x - 0.09f, PlayerObject.transform.position.y + 0.01f, PlayerObject.transform.position.z);
        }
    }
}
