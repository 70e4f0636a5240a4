/*
 * Gives keyboard or gamepad focus to a chosen button only after the first horizontal or vertical
 * press, so no button appears selected before then. Disabling the object re-arms the wait for the
 * next time it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNavigation : MonoBehaviour
{
    public Button firstSelectedButton;
    private bool isWaiting = true;

    private void Update()
    {
        if (isWaiting)
        {
            if (Input.GetButtonDown("Horizontal") ||  Input.GetButtonDown("Vertical"))
            {
                //Check if an arrow key is pressed first
                isWaiting = false;
                firstSelectedButton.Select();
            }
        }
    }
    private void OnDisable()
    {
        isWaiting = true;
    }
}
