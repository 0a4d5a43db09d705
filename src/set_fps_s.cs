/*
 * Caps the application's target frame rate at 30 when the component starts.
 */
using UnityEngine;

[System.Serializable]
public class set_fps_s : MonoBehaviour 
{




void Start () {
Application.targetFrameRate = 30;  



}



void Update () {
       


}

void Main() {}
}
