// Stand-in for Unity's UnityEngine.UI components as state: Text, Image, Button, Slider.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour { }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    /// <summary>
    /// Button has no onClick event here, unlike Unity's.
    /// </summary>
    public class Button : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public float value { get => current; set => current = value < minValue ? minValue : value > maxValue ? maxValue : value; }

        public float normalizedValue => maxValue == minValue ? 0 : (value - minValue) / (maxValue - minValue);
    }
}
