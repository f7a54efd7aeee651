using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marks a world object on the minimap. Its icon is an image in the marker group and is removed
/// with the marker.
/// </summary>
[AddComponentMenu("MiniMap/Map marker")]
public class MapMarker : MonoBehaviour
{
    public Image markerImage;

    void OnDestroy()
    {
        Destroy(markerImage.gameObject);
    }
}
