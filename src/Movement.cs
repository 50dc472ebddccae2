/*
 * Moves a 2D rigidbody sideways from keyboard input and makes it jump, with an optional second
 * jump in the air. Update reads keys and latches a jump request, and FixedUpdate then applies
 * either the jump or the horizontal move, never both in one step. Collisions with objects tagged
 * as floor keep a contact count that decides grounding and restores the double jump.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Movement : MonoBehaviour
{
    #region Movement Value
    [SerializeField]
    private float jumpHeight = 300f;
    [SerializeField]
    private float speed = 10f;
    #endregion

    #region Opcional
    [SerializeField]
    private bool DoubleJump;
    #endregion

    #region Strings Value
    private string floorTag = "Floor";
    private string move = "Horizontal";
    #endregion
    private float inputX;

    #region Logical Value
    private bool hasDoubleJump;
    private bool isJumpPressed;
    private bool isMidAir;
    private bool isGrounded;
    private bool isMoving;
    private int floorContacts;
    #endregion

    #region Const Value
    private const KeyCode jumpKey = KeyCode.Space;
    private const KeyCode right = KeyCode.D;
    private const KeyCode altRight = KeyCode.RightArrow;
    private const KeyCode left = KeyCode.A;
    private const KeyCode altLeft = KeyCode.LeftArrow;
    #endregion

    #region Componenents
    private Rigidbody2D rb;
    #endregion

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag(floorTag))
        {
            floorContacts++;
            isGrounded = true;
            hasDoubleJump = true;
            isMidAir = false;
        }
    }

    /// <summary>
    /// Leaving a floor-tagged collider clears grounding only when no other floor is still touching.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag(floorTag))
        {
            // Example: touching two floor colliders gives a count of 2, and leaving one leaves 1,
            // so the body stays grounded.
            isGrounded = --floorContacts > 0;
        }
    }

    private void Jump()
    {
        if (isGrounded)
        {
            rb.AddForce(Vector2.up * jumpHeight);
        }
        else
        {
            if (isMidAir && DoubleJump && hasDoubleJump)
            {
                // Clearing vertical velocity first makes the second jump the same strength whether
                // the body is rising or falling.
                rb.velocity = new Vector2(rb.velocity.x, 0f);
                rb.AddForce(Vector2.up * jumpHeight);
                hasDoubleJump = false;
            }
        }
    }

    private void Move()
    {
        if (Input.GetKey(right) || Input.GetKey(altRight) || Input.GetKey(left) || Input.GetKey(altLeft))
        {
            rb.velocity = new Vector2(inputX * speed, rb.velocity.y);
            isMoving = true;
        }
        else if (isMoving)
        {
            // This runs only once on release, so later steps leave horizontal velocity to physics.
            rb.velocity = new Vector2(0, rb.velocity.y); //vel(x) = 0
            isMoving = false;
        }
    }
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        hasDoubleJump = DoubleJump;
    }

    private void Update()
    {
        // The OR keeps a press until FixedUpdate consumes it, since GetKeyDown is true on only one
        // frame and fixed steps may not run every frame.
        isJumpPressed |= Input.GetKeyDown(jumpKey);
        if (!isGrounded)
        {
            isMidAir = true;
        }
        if (Input.GetKeyUp(jumpKey))
        {
            isJumpPressed = false;
        }
        inputX = Input.GetAxis(move);
    }

    private void FixedUpdate()
    {
        if (isJumpPressed)
        {
            Jump();
            isJumpPressed = false;
        }
        else
        {
            Move();
        }
    }
}
