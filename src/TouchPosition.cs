/*
 * Names nine screen touch regions in a three-by-three grid.
 */
using UnityEngine;

// touch positions.
public enum TouchPosition
{
    Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight
};
