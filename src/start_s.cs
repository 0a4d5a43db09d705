/*
 * Runs a block-matching game on a 6-by-18 grid of block objects kept in all_blocks. Every sixth
 * frame Update checks whether any block is busy and whether a triple_block clone exists; two idle
 * checks in a row spawn a new triple, and each idle check raises verefy. On the next frame the
 * four scans then look along anti-diagonals, diagonals, rows and columns for runs of three or more
 * blocks with the same index and flag them through block_s.end. Update also shortens interval as
 * speed_up grows, and once end_ef is set it turns the camera, marks cells one per frame and
 * creates the end buttons. OnGUI draws the loading screens, the score box and the final score with
 * a rank.
 */
using UnityEngine;

[System.Serializable]
public class start_s : MonoBehaviour
{
   public GameObject triple_block;
   public int i=0;
   public int i2=0 ;
   public int[,] grid = new int[6,18];
   private block_s my_block_s;   
   /// <summary>
   /// Block object per cell, [x 0..5, y 0..17]; a null entry is an empty cell, which ends or
   /// discards any run a scan is building.
   /// </summary>
   public GameObject[,] all_blocks = new GameObject[6,18];
   private int k;
   private int count;
   private int curr_index;
   /// <summary>
   /// Blocks of the run a scan is currently building; arr_step is the next free slot and count the
   /// run length.
   /// </summary>
   private GameObject[] count_arr = new GameObject[15];
   /// <summary>
   /// Every block found in a run of three or more during one scan pass; for_del_step counts the
   /// entries and is reset to 0 at the start of each pass.
   /// </summary>
   private GameObject[] for_del = new GameObject[300];
   private int for_del_step=0;

   private int arr_step;
   private int end_arr;

   private int x;
   private int y;

  private block_s block_s;  

   public int verefy=0;
   public int create_rel=0;
   public int create=0;
   public GameObject block;

   public int gameplay=1;
   /// <summary>
   /// Starts at 60 and is lowered in Update as speed_up passes its thresholds; Update lowers it
   /// only while it is above 2.
   /// </summary>
   public int interval=60;
   public int score=0;
   public int speed_up=0;
   private GameObject my_camera;

   public GameObject test;

   private gui_s gui_s;


   public int end_ef=0;

   public GUIStyle current_font;
   public GUIStyle current_font2;

   public GameObject submit_button;
   public GameObject rateme_button;
   public GameObject menu_button;
   public GameObject again_button;

   private int one_button_create=0;

   public AudioClip mus1;
   public AudioClip mus2;
   public AudioClip mus3;

   public GameObject sound_exp;

   /// <summary>
   /// 0 when idle; a match sets it to 1, and Update then counts it up once per frame to time the
   /// explosion sound.
   /// </summary>
   private int exp_sound_step=0;

   public int music=1;


    public Texture2D loading_text;
    public Texture2D loading_continue;
    public Texture2D loading_back;
    /// <summary>
    /// Loading-screen state: below 10 it counts up once per frame, at 10 the tap-to-continue screen
    /// shows, and 1000 means play; Start sets 1000 directly.
    /// </summary>
    private int time=0;
    /// <summary>
    /// alpha, up and down drive the pulsing continue prompt in OnGUI.
    /// </summary>
    private float alpha=0.0f;
    private float up=0.0f;
    private float down=0.0f;
    private int one_loaded=0;

   public Texture2D score_border;

   public GUIStyle score_font;
   public GUIStyle score_font2;

   private float border_x;
   private float border_y;
   private float border_width;
   private float border_height;


   private float score_font1_x;
   private float score_font1_y;
   private float score_font1_width;
   private float score_font1_height;


   private float score_font2_x;
   private float score_font2_y;
   private float score_font2_width;
   private float score_font2_height;




   /// <summary>
   /// Caches the GUI drawer and the camera, reads the music setting stored in PlayerPrefs as a
   /// string, lays out the score box and, when music is 1, starts one of three clips.
   /// </summary>
   public void Start()
   {

      gui_s = GameObject.Find("gui_drawer").GetComponent("gui_s") as gui_s;
      my_camera = GameObject.Find("camera");
      music = (int)float.Parse(PlayerPrefs.GetString("music"));
      
	// The score box fills the top-right corner at 22% of the width by 20% of the height; at
	// 1280x720 it is 281.6 by 144, starting at x = 998.4.
	border_width = Screen.width*0.22f;
	border_height = Screen.height*0.2f;

	border_x = Screen.width - border_width;
	border_y = 0;

	score_font1_x = Screen.width-border_width;
	score_font1_y = 0;
	score_font1_width = Screen.width*0.22f;
	score_font1_height = Screen.height*0.2f;

	score_font2_x =Screen.width- border_width;
	score_font2_y = 0;
 score_font2_width = Screen.width*0.22f;
        score_font2_height = Screen.height*0.2f;

     time=1000;

      if(float.Parse(PlayerPrefs.GetString("music"))==1)
      {
       // Rounding Random.value*3 up picks 1, 2 or 3; for example 0.5 gives ceil(1.5) = 2, which
       // selects mus2.
       int arg=(int)Mathf.Ceil(Random.value*3);
         if(arg==1)
           audio.clip = mus1;
         if(arg==2)
           audio.clip = mus2;
         if(arg==3)
           audio.clip = mus3;
         audio.Play();

      }

   }




   /// <summary>
   /// Runs the per-frame game loop; the match scan, spawning, speed-up, end effect and explosion
   /// sound run only while time is 1000.
   /// </summary>
   public void Update()
   {




      // While the loading screen is counting, time climbs to 10 and stops there, and OnGUI then
      // waits for a click that sets 1000.
      if(time<10)
      {
          time++;
      }

      if (time==1000)
      {
      // verefy is raised by the idle check in the spawning block, so the board is scanned on the
      // frame after each idle check.
      if (verefy == 1)
      {
         verefy=0;
      

         // Each pass starts with an empty deletion list; the four scans append to it and the final
         // loop flags every block in it.
         for_del_step=0;

//--------------------------
        for( i=15;i>1;i--)
         {
            // The first scan walks anti-diagonals where x + y = i, from i = 15 down to 2; i = 2 is
            // the shortest line that still holds three cells, (0,2), (1,1) and (2,0), and cells
            // with negative y are skipped.
            count=0;
            end_arr=0;
            arr_step=0;
           for( i2=0;i2<6;i2++)
            {
              if (i-i2>=0)
               {
               x=i2;
               y=i-i2;
               if(all_blocks[x,y]!=null)
                {
                  block_s=all_blocks[x,y].GetComponent("block_s") as block_s;

                  // The first cell of a line sets the index to match, so it always starts the run.
                  if(i2==0)
                      curr_index=block_s.index;
                  
                  if(curr_index!=block_s.index)
                    {
                     curr_index=block_s.index;

                     // A change of index before three ends the short run, and stepping i2 back
                     // makes the loop revisit this cell, which now equals curr_index and starts a
                     // new run; indices 1,1,2,2,2 reset at the first 2 and then build a run of
                     // three.
                     if(count<3)
                     {
                       i2=i2-1;
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                             arr_step=0;
                          }
                     }
                     else
                     {
                       // With three or more already counted, the run is kept and end_arr stops any
                       // later cells from joining it.
                       end_arr=1;
                                  
                     }

                      
                    }
                   else
                    {
                      
                       // After end_arr is set, later cells with the same index are ignored, so
                       // each line yields at most one run.
                       if(end_arr==0)
                        {
                           count++;
                              count_arr[arr_step]=all_blocks[x,y];
                          
                              arr_step++;      
                          
                         }
                   } 

                                       
                
                }
                else
                {

                     // An empty cell breaks the line in the same way: a run shorter than three is
                     // discarded and a longer one is closed.
                     if(count<3)
                     {
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                            arr_step=0;
                          }
                                  
                     }
                     else
                     {
                        end_arr=1;   
                     } 
                   
                }
               }
           }
           // Only a line that ends with count of three or more copies its run into for_del.
           for(k=0;k<15;k++)
            {
               if(count_arr[k]!=null && count >=3)
               {
                   block_s=count_arr[k].GetComponent("block_s") as block_s;
                                 
                  for_del[for_del_step]=count_arr[k];
                  for_del_step++;

               }
            }

         }
//---------------------------------------------
//-------------------------------------------------
        for( i=16;i>1;i--)
         {
            // The second scan walks the other diagonals, where y - x = i - 5; for i = 16 it runs
            // from (5,16) to (0,11), and for i = 2 only (5,2), (4,1) and (3,0) lie inside the
            // grid.
            count=0;
            end_arr=0;
            arr_step=0;
           for( i2=5;i2>-1;i2--)
            {
              if (i>0)
               {
               x=i2;
               // Out-of-grid cells get y clamped to 0 only to keep the index valid; the i-(5-i2)
               // test below sends them to the empty-cell branch.
               y=i-(5-i2);

               if(y<0)
                 y=0;
                 

               if(all_blocks[x,y]!=null && (i-(5-i2)>-1))
                {
                  block_s=all_blocks[x,y].GetComponent("block_s") as block_s;

                  if(i2==5)
                      curr_index=block_s.index;
                  
                  if(curr_index!=block_s.index)
                    {
                     curr_index=block_s.index;

                     if(count<3)
                     {
                       // This scan counts i2 downward, so revisiting the cell means adding one
                       // instead of subtracting.
                       i2=i2+1;
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                             arr_step=0;
                          }
                     }
                     else
                     {
                                 
                        end_arr=1;   
                     }

                      
                    }
                   else
                    {
                      
                       if(end_arr==0)
                        {
                           count++;
                              count_arr[arr_step]=all_blocks[x,y];
                          
                              arr_step++;      
                          
                         }
                   } 

                                       
                
                }
                else
                {

                     if(count<3)
                     {
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                            arr_step=0;
                          }
                                  
                     }
                     else
                     {
                                 
                        end_arr=1;   
                     } 
                   
                }
               }
           }
           for(k=0;k<15;k++)
            {       
               if(count_arr[k]!=null && count >=3)
               {
                   block_s=count_arr[k].GetComponent("block_s") as block_s;
                                 
                  for_del[for_del_step]=count_arr[k];
                  for_del_step++;

               }
            }

         }
//---------------------------------------------
//---------------------------------------------
        for( i=16;i>-1;i--)
         {
            // The third scan checks each row from 16 down to 0, left to right across the six
            // columns.
            count=0;
            end_arr=0;
            arr_step=0;
           for( i2=0;i2<6;i2++)
            {
                  x=i2;
                  y=i;

               if(y<0)
                 y=0;

               if(all_blocks[x,y]!=null)
                {
                  block_s=all_blocks[x,y].GetComponent("block_s") as block_s;

                  if(i2==0)
                      curr_index=block_s.index;
                  
                  if(curr_index!=block_s.index)
                    {
                     curr_index=block_s.index;

                     if(count<3)
                     {
                       i2=i2-1;
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                             arr_step=0;
                          }
                     }
                     else
                     {
                                 
                        end_arr=1;   
                     }

                      
                    }
                   else
                    {
                      
                       if(end_arr==0)
                        {
                           count++;
                              count_arr[arr_step]=all_blocks[x,y];
                          
                              arr_step++;      
                          
                         }
                   } 

                                       
                
                }
                else
                {

                     if(count<3)
                     {
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                            arr_step=0;
                          }
                                  
                     }
                     else
                     {
                                 
                        end_arr=1;   
                     } 
                   
                }
               
           }
           for(k=0;k<15;k++)
            {       
               if(count_arr[k]!=null && count >=3)
               {
                   block_s=count_arr[k].GetComponent("block_s") as block_s;
                                 
                  for_del[for_del_step]=count_arr[k];
                  for_del_step++;

               }
            }

         }
//----------------------------------------------
//----------------------------------------------
        for( i=0;i<6;i++)
         {
            // The fourth scan checks each column from row 0 up to row 15.
            count=0;
            end_arr=0;
            arr_step=0;
           for( i2=0;i2<16;i2++)
            {
                  x=i;
                  y=i2;

               if(y<0)
                 y=0;

               if(all_blocks[x,y]!=null)
                {
                  block_s=all_blocks[x,y].GetComponent("block_s") as block_s;

                  if(i2==0)
                      curr_index=block_s.index;
                  
                  if(curr_index!=block_s.index)
                    {
                     curr_index=block_s.index;

                     if(count<3)
                     {
                       i2=i2-1;
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                             arr_step=0;
                          }
                     }
                     else
                     {
                                 
                        end_arr=1;   
                     }

                      
                    }
                   else
                    {
                      
                       if(end_arr==0)
                        {
                           count++;
                              count_arr[arr_step]=all_blocks[x,y];
                          
                              arr_step++;      
                          
                         }
                   } 

                                       
                
                }
                else
                {

                     if(count<3)
                     {
                      count=0;
                            for(k=0;k<10;k++)
                          {
                             count_arr[k]=null;
                            arr_step=0;
                          }
                                  
                     }
                     else
                     {
                        end_arr=1;   
                     } 
                   
                }
               
           }
           for(k=0;k<15;k++)
            {       
               if(count_arr[k]!=null && count >=3)
               {
                   block_s=count_arr[k].GetComponent("block_s") as block_s;
                                 
                  for_del[for_del_step]=count_arr[k];
                  for_del_step++;

               }
            }

         }
//------------------------------------------
if(for_del_step>=3)
    exp_sound_step=1;

         // Any run found arms exp_sound_step for the delayed explosion sound; each listed block
         // then gets end = 1, and a block found in two runs is simply flagged twice.
         for(i=0;i<for_del_step;i++)
         {
            block_s=for_del[i].GetComponent("block_s") as block_s;
            block_s.end=1;
         }
      }

      //--------end del-------

      if(gameplay==1)
      {
         // Spawning is polled every sixth frame: create_rel counts up to 6 and then resets.
         create_rel++;

         if(create_rel>5)
         {
            create_rel=0;

                // Any tagged block whose no_active is 0 marks the board as busy and delays the
                // spawn.
                GameObject[] arr = GameObject.FindGameObjectsWithTag("all_blocks");

                int busy=0;      
            
                 for(i=0;i<arr.Length;i++)   
                 {
            
                       block_s=arr[i].GetComponent("block_s") as block_s;

                       if(block_s.no_active==0)
                         busy=1;   
                 }  

         // Two idle polls in a row are needed to spawn: the first raises create to 1, the second
         // to 2, and any busy poll resets create to 0.
         if(busy==0 && GameObject.Find("triple_block(Clone)")==null)
         {
            verefy=1;

             create++;
            if (create==2)
            {
             create=0;
            // The new triple appears at (1.6, 11.2), and its index maps Random.value into 0..2;
            // for example 0.5 gives ceil(1.5) - 1 = 1.
            GameObject new_triple=Instantiate (triple_block,new Vector3(1.6f, 11.2f, 0), Quaternion.Euler (0, 0, 0)) as GameObject; 
            triple_block_s triple_block_s=new_triple.GetComponent("triple_block_s") as triple_block_s;
            triple_block_s.index=(int)(Mathf.Ceil(Random.value*3)-1);


            Vector3 v = new_triple.transform.position;
            // round keeps one decimal, so x = 1.6 stays 1.6.
            v.x = round(new_triple.transform.position.x);
            
            new_triple.transform.position = v;
            }

            
         }
         else
         {
            create=0;
         }
         }

      }

    // interval drops by 4 each time speed_up passes 20 while it is above 8, then by 1 each time
    // speed_up passes 30, down to 2; from 60 that is 13 steps of 4 to reach 8, then six steps of 1
    // to reach 2.
    if(interval>8)
    {
   
    if(speed_up>20)
    {
       speed_up=0;
       
       if(interval>8)
       interval=interval-4;

    }
    }
    else
    {
        if(speed_up>30)
    {
       speed_up=0;
       
       if(interval>2)
       interval=interval-1;
    }
    
    }

    if (end_ef==1)
    {
          // Each frame the camera turns 5% of the remaining way toward a yaw of 2.5 degrees, so it
          // slows as it nears that angle.
          my_camera.transform.rotation = Quaternion.Slerp(my_camera.transform.rotation, Quaternion.Euler(0,2.5f, 0), 0.05f);           


        // The end sweep uses i and i2 as a cursor over one cell per frame, moving across the
        // columns first and then up a row, until the row reaches 17.
        if(i2<17)
        {
            // The cell is marked before the cursor moves on, so the sweep takes (0,0) and all of
            // row 16, where the column that ended the game has its top block.
            if(all_blocks[i,i2]!=null)
            {
            block_s=all_blocks[i,i2].GetComponent("block_s") as block_s;
            block_s.game_end=1;
            }
         i++;
         if(i>5)
         {
           i=0;
           i2++;
         }
        }
        else
        {
           if(one_button_create==0)
           {
           // one_button_create makes the buttons appear only once and also switches OnGUI to the
           // final score screen.
           one_button_create=1;

        fps_s my_fps_s = GameObject.Find("fps").GetComponent("fps_s") as fps_s;

         // The submit button is offered only when the rating kept by fps_s ended above zero; the
         // again button always appears.
         if (my_fps_s.fps_verefy>0)
         {
         Instantiate (submit_button, transform.position,transform.rotation);
         }

         Instantiate (again_button, transform.position,transform.rotation);
             
        } 
        }
      
    }


         if(exp_sound_step>0)
         {
            exp_sound_step++;

            // The sound plays once, 14 frames after a match arms the counter, and its object is
            // destroyed after 0.4 seconds; with music off the counter still runs but plays
            // nothing.
            if(exp_sound_step==15)
            {
               if(music==1)
                Destroy(Instantiate(sound_exp, transform.position,transform.rotation),0.4f);
            }
         }
   }
   }




     /// <summary>
     /// Rounds to one decimal through a "#.#" string round trip, so 2.36 becomes 2.4; any value
     /// below 0.1, negatives included, returns 0.
     /// </summary>
     public float round(float num)
  {
  float temp;

      temp=0;

     if(num<0.1)
      temp=0;
     else
    temp=  float.Parse(num.ToString("#.#"));

      return temp;
  }


     /// <summary>
     /// Draws the final score with a rank, the loading screens, or the in-game score box; it runs
     /// once per GUI event, so its counters can advance more than once per frame.
     /// </summary>
     public void OnGUI(){ 



          if(one_button_create==1)
           {
              string my_string=""; 

        // Rank bands are up to 70, 71 to 140, 141 to 400, 401 to 600, and above 600; a score of
        // 150 reads PROFESSIONAL.
        if(score<=70)
          my_string="BEGINNER";
        if(score>70 && score<=140)
          my_string="STUDENT";
        if(score>140 && score<=400)
          my_string="PROFESSIONAL";
        if(score>400 && score<=600)
          my_string="SAGE";
        if(score>600)
          my_string="GOD";
         
             
         // The same text is drawn twice in the same rectangle, current_font2 first, so
         // current_font is painted over it.
         GUI.Label(new Rect(0,  Screen.height*0.1f, Screen.width, Screen.height*0.85f), "score: "+score.ToString()+"\n -="+my_string+"=-", current_font2);
         GUI.Label(new Rect(0,  Screen.height*0.1f, Screen.width, Screen.height*0.85f), "score: "+score.ToString()+"\n -="+my_string+"=-", current_font);
           }
           	
GUI.depth=-10;



        if (time!=1000)
        {

        if(time<10)
        {
          
          GUI.DrawTexture(new Rect(0,  0, Screen.width, Screen.height), loading_back); 
          GUI.DrawTexture(new Rect((Screen.width*0.18f),  Screen.height*0.76f, Screen.width*0.7f, Screen.height*0.07f), loading_text);
       }

        if (time==10)
        {
         
           
        GUI.DrawTexture(new Rect(0,  0, Screen.width, Screen.height), loading_back); 
        // The continue prompt is drawn with the pulsing alpha, and the colour is then restored so
        // later drawing is not faded.
        GUI.color = new Color (1,1,1,alpha);   
        GUI.DrawTexture(new Rect(Screen.width*0.15f,   Screen.height*0.85f, Screen.width*0.7f, Screen.height*0.05f), loading_continue);   
        GUI.color = new Color (1,1,1,1);  

        // down grows by 0.006 per call and is added to alpha; once alpha passes 1, up grows by
        // 0.02 per call and pulls alpha back; at 0 or below both reset and the next rise begins.
        down=down+0.006f;

        alpha=alpha+down;

     alpha=alpha-up;
     
     if(alpha>1)
     {
       up=up+0.02f;
     }
     
     if(alpha<=0)
     {
       down=0;
       up=0;
     }
  
      // Music starts once, on the first call that shows the continue prompt.
      if(one_loaded==0)
      { 
         one_loaded=1;
         if(float.Parse(PlayerPrefs.GetString("music"))==1)
         {
            int arg=(int)Mathf.Ceil(Random.value*3);
               if(arg==1)
                 audio.clip = mus1;
               if(arg==2)
                 audio.clip = mus2;
               if(arg==3)
                 audio.clip = mus3;
               audio.Play();

         }
      }
        // A click leaves the loading screen by setting the play state.
        if (Input.GetMouseButtonDown(0))
        {
         time=1000;
        }
        }
     }
        
        

        else
        {

      GUI.DrawTexture(new Rect(border_x,  border_y, border_width, border_height), score_border); 
	// The score is drawn twice, the second copy 2 pixels up and to the left of the first, which
	// gives it a shadow.
	GUI.Label(new Rect(score_font1_x,  score_font1_y, score_font1_width, score_font1_height), score.ToString(),score_font2);
   GUI.Label(new Rect(score_font2_x-2,  score_font2_y-2, score_font2_width, score_font2_height), score.ToString(), score_font);

        }
  }



     
/// <summary>
/// On quit the application opens a fixed web address outside the game.
/// </summary>
void OnApplicationQuit() 
{
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalnotro.columns4");
}
     
}
