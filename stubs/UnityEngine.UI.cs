// Stand-in for the Unity engine's UI components (UnityEngine.UI): Text and Image keep what is set on them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        Sprite overrideSpriteField;
        float fill = 1f;

        public Sprite sprite { get; set; }
        // reads back the sprite shown: the override if there is one
        public Sprite overrideSprite { get => overrideSpriteField ?? sprite; set => overrideSpriteField = value; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}
