/*
 * Rejects every raycast, so pointer events pass through this UI graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return false;
    }
}
