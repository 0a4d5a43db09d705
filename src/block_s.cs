using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One coloured block of the board, tagged "all_blocks".
/// </summary>
[Serializable]
public class block_s : MonoBehaviour
{
    public int index;

    public int end;

    public int no_active;

    public int game_end;
}
