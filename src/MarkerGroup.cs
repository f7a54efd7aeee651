/*
 * Exposes the group's RectTransform, fetched with GetComponent on first access and cached; the
 * attribute ensures one exists.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
    private RectTransform _rectTransform;
    public RectTransform MarkerGroupRect {
        get
        {
            if(!_rectTransform)
            {
                _rectTransform = this.GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }
}
