/*
 * Scrolls the renderer's main texture horizontally, adding 0.0002 to its UV offset every frame.
 */
using UnityEngine;

[System.Serializable]
public class scroll_s : MonoBehaviour 
{

float offset=0;


void Start () {
  



}



void Update () {
       offset=offset+0.0002f;
        renderer.material.mainTextureOffset = new Vector2(offset, 0);


}

void Main() {}
}
