using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Marks the "gui_drawer" object that carries the controls; start_s only looks it up.
/// </summary>
[Serializable]
public class gui_s : MonoBehaviour
{
}
