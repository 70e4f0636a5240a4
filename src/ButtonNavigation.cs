using UnityEngine;
using UnityEngine.UI;

public class ButtonNavigation : MonoBehaviour
{
    public Button firstSelectedButton;
    private bool isWatting = true;

    private void Update()
    {
        if (isWatting)
        {
            if (Input.GetButtonDown("Horizontal") ||  Input.GetButtonDown("Vertical"))
            {
                //Check if an arrow key is pressed first
                isWatting = false;
                firstSelectedButton.Select();
            }
        }
    }
    private void OnDisable()
    {
        isWatting = true;
    }
}
