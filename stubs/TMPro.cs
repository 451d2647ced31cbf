// Stand-in for TextMeshPro, and for the Unity UI namespace that FadeOnTrigger imports.
using UnityEngine;

namespace UnityEngine.UI { }

namespace TMPro
{
    public class TextMeshPro : Component
    {
        public Color color;
    }

    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
