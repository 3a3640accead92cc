// Stand-in for TextMesh Pro, Unity's text renderer: the text component holds what is set on it, and the
// input validator base that the project's validators override.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }

    public class TextMeshPro : Component
    {
        public string text;
        public float fontSize;
        public Color color;
        public TextAlignmentOptions alignment;
    }

    /// <summary>
    /// The input field hands its text and caret to Validate by reference and shows the text that comes
    /// back; a returned char 0 refuses the key.
    /// </summary>
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
