// Stand-in for the engine's immediate-mode GUI: nothing is drawn. Each draw of a frame is
// recorded, with its rect through GUI.matrix, so that the console's `show` can list the screen.
using UnityEngine;

namespace UnityEngine
{
    public static class GUI
    {
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = new Color(1, 1, 1, 1);

        public static void DrawTexture(Rect position, Texture image) =>
            Record(image != null ? image.name : "(no texture)", position);

        public static void Label(Rect position, string text, GUIStyle style) =>
            Record("\"" + text.Replace("\n", "\\n") + "\"", position);

        private static void Record(string what, Rect r)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
            Player.draws.Add(string.Format("{0} {1:0} {2:0} {3:0} {4:0}", what, a.x, a.y, b.x - a.x, b.y - a.y));
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) =>
            GUI.matrix = Matrix4x4.Translate(new Vector3(pivot.x, pivot.y, 0))
                * Matrix4x4.Scale(new Vector3(scale.x, scale.y, 1))
                * Matrix4x4.Translate(new Vector3(-pivot.x, -pivot.y, 0)) * GUI.matrix;
    }

    public class GUIStyle
    {
    }
}
