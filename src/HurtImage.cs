/*
 * Makes an image pulse between two colours. Each frame it eases the current colour toward the
 * target colour, and once the target is reached it swaps the target. A larger flashSpeed makes
 * each swing faster.
 */
using UnityEngine;
using UnityEngine.UI;

public class HurtImage : MonoBehaviour
{
    public Color flashColour1;
    public Color flashColour2;
    public float flashSpeed;

    private Image image;
    private bool one2Two;

    void Start()
    {
        image = GetComponent<Image>();

        image.color = flashColour1;
        one2Two = true;
    }

    void Update()
    {
        if (one2Two)
        {
            // Lerp with t = flashSpeed × deltaTime moves a fraction of the remaining gap each
            // frame, so the colour approaches the target gradually rather than jumping to it.
            image.color = Color.Lerp(image.color, flashColour2, flashSpeed * Time.deltaTime);
            if(image.color == flashColour2)
            {
                one2Two = false;
            }
        }
        else
        {
            image.color = Color.Lerp(image.color, flashColour1, flashSpeed * Time.deltaTime);
            if(image.color == flashColour1)
            {
                one2Two = true;
            }
        }
    }
}
