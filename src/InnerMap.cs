/*
 * Gives minimap code the map image's RectTransform, fetched once and cached, and a radius taken
 * from its bottom-left local corner.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents the controllable map area. Requires an RectTransform.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;
    public RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    public float getMapRadius()
    {
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float radius;
        // Takes the smaller absolute coordinate; a centered 200x100 rect gives (-100,-50) and
        // radius 50, and a tie goes to y.
        if(Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            radius =  Mathf.Abs(corners[0].x);
        }
        else{
            radius = Mathf.Abs(corners[0].y);
        }
        return radius;
    }

}
