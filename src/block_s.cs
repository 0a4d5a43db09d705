using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One coloured block, tagged "all_blocks". A settled block holds its cell in
/// start_s.all_blocks and falls one row a frame while the cell under it is empty, busy
/// (no_active 0) until it rests. A block that start_s finds in a match (end) scores a point,
/// clears its cell and destroys itself; one that the game-over sweep marks (game_end) does the
/// same without the point.
/// </summary>
[Serializable]
public class block_s : MonoBehaviour
{
    public int index;

    public int end;

    public int no_active;

    public int game_end;

    private start_s start_s;

    public virtual void Start()
    {
        this.start_s = (start_s) GameObject.Find("start").GetComponent("start_s");
    }

    public virtual void Update()
    {
        int x = Mathf.RoundToInt(this.transform.position.x / 0.8f);
        int y = Mathf.RoundToInt(this.transform.position.y / 0.8f);
        // A block still falling with its column holds no cell.
        bool settled = this.start_s.all_blocks[x, y] == this.gameObject;
        if (this.end == 1 || this.game_end == 1)
        {
            if (this.end == 1)
            {
                this.start_s.score++;
            }

            if (settled)
            {
                this.start_s.all_blocks[x, y] = null;
            }

            Destroy(this.gameObject);
        }
        else if (settled && this.start_s.gameplay == 1)
        {
            if (y > 0 && this.start_s.all_blocks[x, y - 1] == null)
            {
                this.no_active = 0;
                this.start_s.all_blocks[x, y] = null;
                this.start_s.all_blocks[x, y - 1] = this.gameObject;
                this.transform.position = new Vector3(this.transform.position.x, (y - 1) * 0.8f, 0);
            }
            else
            {
                this.no_active = 1;
            }
        }
    }
}
