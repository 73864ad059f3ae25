/*
 * Moves the player each frame from the raw horizontal and vertical axes, and feeds the animator a
 * moving flag plus the last non-zero direction.
 */
using UnityEngine;


/// <summary>
/// Simplest Character Control
/// </summary>

public class PlayerController : MonoBehaviour
{
    public float speed;
    private Rigidbody2D myRigidbody;
    private Animator myAnimator;
    private float inputX;
    private float inputY;
    private float stopX;
    private float stopY;
    private void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        move();
    }

    public void move()
    {
        inputX = Input.GetAxisRaw("Horizontal");
        inputY = Input.GetAxisRaw("Vertical");
        // Normalizing keeps diagonal speed equal to straight speed. The axes are taken relative to
        // the object's rotation.
        Vector2 velocity = (transform.right * inputX + transform.up * inputY).normalized;

        myRigidbody.velocity = velocity * speed;

        if(velocity != Vector2.zero)
        {
            myAnimator.SetBool("IsMoving", true);
            // These are kept only while moving, so when idle the animator still faces the last
            // direction walked.
            stopX = inputX;
            stopY = inputY;
        }
        else
        {
            myAnimator.SetBool("IsMoving", false);
        }
        myAnimator.SetFloat("InputX", stopX);
        myAnimator.SetFloat("InputY", stopY);
    }
}
