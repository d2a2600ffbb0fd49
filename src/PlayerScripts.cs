/*
 * Moves and turns the object each frame from the standard Vertical and Horizontal input axes,
 * translating along its forward axis and rotating about its Y axis.
 */
using UnityEngine;

public class PlayerScripts : MonoBehaviour
{
    private Rigidbody2D myRigidbody;
    public float horizontal;
    public float vertical;
    private float dirX;
    private float speed = 0.5f;
    private string moveInputAxis = "Vertical";
    private string turnInputAxis = "Horizontal";
    public float rotationRate = 360;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    
     void Update()
    {
        float moveInput = Input.GetAxis(moveInputAxis);
        float turnInput = Input.GetAxis(turnInputAxis);
        ApplyInput(moveInput, turnInput);
    }

    private void ApplyInput(float moveInput, float turnInput)
    {
        Move(moveInput);
        Turn(turnInput);
    }

    private void Move(float input)
    {
        // The step is input times speed per frame; playerMovementLeft's Move(2f) moves one unit
        // forward.
        transform.Translate(Vector3.forward * input * speed);
    }

    private void Turn(float input)
    {
        // Scaled by deltaTime, so a full input turns 360 degrees per second by default.
        transform.Rotate(0f, input * rotationRate * Time.deltaTime, 0f);
    }

    //joystick button....
    public void playerMovementLeft()
    {
        Move(2f);
        
    }
}
