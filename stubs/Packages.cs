// Stand-in for Unity packages: TextMesh Pro, Visual Scripting and AYellowpaper's SerializedCollections.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
        public float fontSize { get; set; } = 36;
        public bool richText { get; set; } = true;
    }
}

namespace Unity.VisualScripting
{
    public static class UnityObjectUtility
    {
        public static string ToSafeString(this object obj)
        {
            if (obj is UnityEngine.Object uo && uo == null) return "(Destroyed)";
            return obj?.ToString() ?? "(null)";
        }
    }
}

namespace Unity.VisualScripting.FullSerializer
{
    /// <summary>Marker: the scripts import this namespace and use none of its types.</summary>
    internal static class FullSerializerMarker { }
}

namespace AYellowpaper.SerializedCollections
{
    /// <summary>Marker: the scripts import this namespace and use none of its types.</summary>
    internal static class SerializedCollectionsMarker { }
}
