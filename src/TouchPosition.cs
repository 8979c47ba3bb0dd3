/*
 * Nine named screen regions: three centred rows, four corners and two middle sides.
 */
using UnityEngine;

public enum TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}
