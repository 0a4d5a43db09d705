/*
 * Measures the frame rate and keeps a running rating, fps_verefy, that start_s checks at game end
 * before offering the submit button. Update averages timeScale/deltaTime over each updateInterval
 * into curr_fps, and then, every frame, lowers the rating by 0.3 while that average is under 28
 * and raises it by 0.1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class fps_s : MonoBehaviour 
{
public GUIStyle current_font;

    public float updateInterval = 0.5F;
 
    private float accum = 0; 
    private int frames = 0; 
    /// <summary>
    /// Starts at 0, so the first Update closes an interval at once and curr_fps reflects that
    /// single frame.
    /// </summary>
    private float timeleft;
    private string fps_text;
    private int step=0;

    private start_s start_s;

public float fps_verefy=0; 

private float curr_fps;

public int verefy_enabled=1;

  public void Start()
          {
           start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
          }

   public void Update()
   {
       timeleft -= Time.deltaTime;
       accum += Time.timeScale / Time.deltaTime;
       ++frames;
 
       // Interval ended - update text and start new interval
       if( timeleft <= 0.0 )
       {
           curr_fps = accum / frames;

           fps_text = "fps:"+(accum / frames).ToString("f0");
           timeleft = updateInterval;
           accum = 0.0F;
           frames = 0;
       }
      
      if (verefy_enabled==1)
      {
          if(curr_fps<28)
           fps_verefy=fps_verefy-0.3f;
      else
         fps_verefy=fps_verefy+0.1f;
         
      }

   }

void OnGUI(){

}




/// <summary>
/// Caps the frame rate at 30 when the object loads.
/// </summary>
void Awake() {Application.targetFrameRate = 30;}


}
