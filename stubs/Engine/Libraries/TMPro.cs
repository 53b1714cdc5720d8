// Stands in for TextMeshPro (TMPro): TMP_Text, a component holding a text.
namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text { get; set; }
    }
}
