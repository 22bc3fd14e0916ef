using UnityEngine;

public class ColorHuePicker : MonoBehaviour
{
    /// <summary>
    /// The hue rides on the x axis of the drag point. Y and z stay zero.
    /// </summary>
    private void SetColor(HSBColor color)
    {
        // set the dragpoint for this object's colorpicker
        SendMessage("SetDragPoint", new Vector3(color.h, 0, 0));
    }

    private void OnDrag(Vector3 point)
    {
        // set the hue to the event point
        transform.parent.BroadcastMessage("SetHue", point.x);
    }
}
