using UnityEngine;

/// <summary>
/// Joins the minimap's parts: the arrow turns with the player's heading, and each live marker's
/// icon stands at that marker's ground offset from the player, scaled so that mapDistance reaches
/// the map's radius, and held on the radius when farther.
/// </summary>
[AddComponentMenu("MiniMap/Map canvas controller")]
public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
    public InnerMap innerMap;
    public MapArrow mapArrow;
    public MarkerGroup markerGroup;
    public MapMarker[] markers;
    public float mapDistance = 100;

    void Update()
    {
        Vector3 heading = playerTransform.forward;
        mapArrow.rotate(Quaternion.Euler(0, 0, -Mathf.Atan2(heading.x, heading.z) * Mathf.Rad2Deg));
        float radius = innerMap.getMapRadius();
        foreach (MapMarker marker in markers)
        {
            // A destroyed marker reads as null; its icon went with it.
            if (!marker)
            {
                continue;
            }
            Vector3 offset = marker.transform.position - playerTransform.position;
            Vector3 onMap = Vector3.ClampMagnitude(new Vector3(offset.x, offset.z, 0) * (radius / mapDistance), radius);
            marker.markerImage.transform.position = markerGroup.MarkerGroupRect.position + onMap;
        }
    }
}
