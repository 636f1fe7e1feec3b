/*
 * Serializable pair of Transforms; only MenuPanel appears in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class UIMenu
{
    public Transform MenuPanel;
    [HideInInspector]
    public Transform menu;
}
