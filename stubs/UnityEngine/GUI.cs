// Stand-in for the Unity engine: immediate-mode GUI that records what is drawn in a frame and
// answers the button that the host clicks, with only the members that the scripts in src/ call.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
    }

    public class GUISkin : ScriptableObject
    {
        public Font font;
        public GUIStyle label = new GUIStyle();

        public GUIStyle GetStyle(string styleName) => styleName == "Label" ? label : new GUIStyle();
    }

    public static class GUI
    {
        public static Color contentColor;
        public static GUISkin skin = new GUISkin();

        public static bool Button(Rect position, string text)
        {
            Engine.Drawn.Add((position, text, null));
            return Engine.click == text;
        }

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Drawn.Add((position, text, null));

        public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add((position, null, image));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.loadRequest = sceneBuildIndex;
    }
}
