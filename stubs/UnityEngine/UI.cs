// Stand-in for Unity's UI: Text, Image and Button keep their state for the player's show and click.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Behaviour
    {
        internal static Button current;

        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();

        public bool selected => current == this;

        public void Select() => current = this;
    }
}
