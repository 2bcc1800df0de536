// Stand-in for TextMeshPro (TMPro): text components and colour gradient presets.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_ColorGradient : Object { }

    public class TMP_Text : Graphic
    {
        public string text;
        public float fontSize = 36f;
        public TMP_ColorGradient colorGradientPreset;
    }

    public class TextMeshProUGUI : TMP_Text { }
}
