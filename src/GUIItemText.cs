/*
 * Marker component that makes a text object count as a GUIItem.
 */
using UnityEngine;

public class GUIItemText : GUIItem
{
}
