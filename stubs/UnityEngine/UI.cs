// Stand-in for the Unity engine's UI: images and texts hold what they show; nothing is drawn.
// Own code written from the game's calls; it is not Unity.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }
}
