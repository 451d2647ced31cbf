/*
 * Moves a 2D rigidbody relative to its own rotation. Horizontal input sets velocity along
 * transform.right, the velocity along transform.up is kept, and a jump adds an impulse along
 * transform.up. Input comes from a PlayerControls instance created in Awake, which is enabled and
 * disabled together with the component. The grounded state comes from collision contacts whose
 * normal points against PlayerRotation.gravityDirection. justJumped stops OnCollisionStay2D from
 * setting grounded again after a jump until a new collision begins.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerMovement : MonoBehaviour
{
    private bool isGrounded;
    private Rigidbody2D rb;
    private Vector2 movementInput;
    public float speed = 5f;
    public float jumpForce = 8f;

    private PlayerRotation playerRotation;

    private PlayerControls controls;

    private bool justJumped = false; // flag to avoid resetting grounded immediately

    private void Awake()
    {
        controls = new PlayerControls();

        controls.Player.Move.performed += ctx => movementInput = ctx.ReadValue<Vector2>();
        // Resetting to zero on cancel stops the player once the stick or keys are released.
        controls.Player.Move.canceled += ctx => movementInput = Vector2.zero;

        controls.Player.Jump.performed += ctx =>
        {
            // Debug log for jump input
            Debug.Log("Jump input received. Grounded: " + isGrounded);
            TryJump();
        };

        playerRotation = GetComponent<PlayerRotation>();
    }

    private void OnEnable() => controls.Enable();
    private void OnDisable() => controls.Disable();

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void TryJump()
    {
        if (isGrounded)
        {
            Vector2 jumpDirection = transform.up;
            // Clear velocity along up so jump is clean
            rb.linearVelocity += jumpDirection * -Vector2.Dot(rb.linearVelocity, jumpDirection);
            rb.AddForce(jumpDirection * jumpForce, ForceMode2D.Impulse);
            isGrounded = false;
            justJumped = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        CheckGroundCollision(collision);
        // Cleared after the ground check, so from now on Stay callbacks can set grounded again.
        justJumped = false;
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Only set grounded true if we didn't just jump this frame
        if (!justJumped)
        {
            CheckGroundCollision(collision);
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving any collider clears grounded, even while still touching another one. A later
        // Stay callback on that other collider can set it again.
        isGrounded = false;
    }

    private void CheckGroundCollision(Collision2D collision)
        {
            foreach (ContactPoint2D contact in collision.contacts)
            {
                Vector2 gravity = playerRotation.gravityDirection;
                // With a unit gravityDirection, this accepts contact normals within about 45
                // degrees of straight up against gravity, so walls and ceilings do not count as
                // ground.
                if (Vector2.Dot(contact.normal, -gravity) > 0.7f)
                {
                    isGrounded = true;
                    return;
                }
            }
        }

    private void FixedUpdate()
    {
        Vector2 horizontalVelocity = transform.right * movementInput.x * speed;

        Vector2 localUp = transform.up;
        float verticalVelocity = Vector2.Dot(rb.linearVelocity, localUp);
        Vector2 preservedVerticalVelocity = localUp * verticalVelocity;

        rb.linearVelocity = horizontalVelocity + preservedVerticalVelocity;
    }

    private void Update()
    {
    }
}
