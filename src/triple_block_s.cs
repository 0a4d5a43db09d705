using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The falling column of three blocks, found as "triple_block(Clone)".
/// </summary>
[Serializable]
public class triple_block_s : MonoBehaviour
{
    public int index;

    public int right;

    public int change;
}
