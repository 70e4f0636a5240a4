/*
 * Moves the player ship each physics step from keyboard or gamepad axes and from single-finger
 * drags, keeping it inside boundary. Once GameController reports a win, input is ignored. The ship
 * then flies to a fixed point on the right and deactivates itself.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed;
    public Boundary boundary;
    private Rigidbody rb;

    /// <summary>
    /// Last touch position. It is updated on every move, so each step uses only the drag made since
    /// the previous step.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    private Vector3 moveTargetAfterWin = new Vector3(12, 0, 0);

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    private void FixedUpdate()
    {
        if (GameController.IsWin())
        {
            UpdateMovementAfterWin();
        }
        else
        {
            UpdateMovementByKeyboardAndMouse();
            // Runs after the axis input. While a drag is moving, its Move call overrides the
            // velocity just set from the axes.
            UpdateMovementByTouch();
        }
    }

    private void UpdateMovementByKeyboardAndMouse()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Move(moveHorizontal, moveVertical);

    }
    private void UpdateMovementByTouch()
    {
        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.GetTouch(0);
            if (myTouch.phase == TouchPhase.Began)
            {
                touchOrigin = myTouch.position;
            }
            else if (myTouch.phase == TouchPhase.Moved)
            {
                // For example a 30-pixel drag with a 0.02 s fixed step gives 30 × 0.02 × 4 = 2.4.
                // Larger drags are capped at ±3 before speed is applied.
                float moveHorizontal = (myTouch.position.x - touchOrigin.x) * Time.fixedDeltaTime * 4;
                float moveVertical = (myTouch.position.y - touchOrigin.y) * Time.fixedDeltaTime * 4;
                moveHorizontal = Mathf.Clamp(moveHorizontal, -3, 3);
                moveVertical = Mathf.Clamp(moveVertical, -3, 3);

                Move(moveHorizontal, moveVertical);
                touchOrigin = myTouch.position;
            }
        }
    }

    private void Move(float moveHorizontal, float moveVertical)
    {
        Vector3 movement = new Vector3(moveHorizontal, moveVertical, 0.0f);
        // Velocity moves the body during the physics step. The clamp below then pulls the current
        // position back inside boundary and pins z to 0.
        rb.velocity = movement * speed;

        rb.position = new Vector3(
            Mathf.Clamp(GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax),
            Mathf.Clamp(GetComponent<Rigidbody>().position.y, boundary.yMin, boundary.yMax),
            0.0f
       );
    }

    private void UpdateMovementAfterWin()
    {
        rb.useGravity = false;
        // Moves at 10 units per second toward moveTargetAfterWin, with gravity off so the ship
        // does not drop.
        rb.MovePosition(Vector3.MoveTowards(rb.position, moveTargetAfterWin, Time.fixedDeltaTime * 10));

        // Only x is checked, so reaching x = 12 ends the flight.
        if (rb.position.x >= moveTargetAfterWin.x)
        {
            gameObject.SetActive(false);
        }
    }
}
