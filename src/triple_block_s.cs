using UnityEngine;

/// <summary>
/// The falling column of three blocks, found as "triple_block(Clone)". It moves right on the
/// right control, cycles its colours on the rotate control, falls one row every
/// start_s.interval frames (every frame while the fall control is pressed) and, when it cannot
/// fall, leaves its blocks on the board. Landing in the row it spawned in ends the game.
/// </summary>
[System.Serializable]
public class triple_block_s : MonoBehaviour
{
    public int index;

    public int right;

    public int change;

    private start_s start_s;

    private fall_button_s fall_button_s;

    private block_s[] blocks;

    // Cell of the bottom block: 0.8 world units a cell, row 0 at the bottom.
    private int x;

    private int y;

    private int start_y;

    private int step;

    public virtual void Start()
    {
        this.start_s = (start_s) GameObject.Find("start").GetComponent("start_s");
        GameObject gui_drawer = GameObject.Find("gui_drawer");
        this.fall_button_s = (fall_button_s) gui_drawer.GetComponent("fall_button_s");
        this.x = Mathf.RoundToInt(this.transform.position.x / 0.8f);
        this.y = Mathf.RoundToInt(this.transform.position.y / 0.8f);
        this.start_y = this.y;
        this.blocks = new block_s[3];
        for (int n = 0; n < 3; n++)
        {
            GameObject block = (GameObject) Instantiate(this.start_s.block, this.transform.position,
                this.transform.rotation);
            this.blocks[n] = (block_s) block.GetComponent("block_s");
            // The bottom block has the column's colour; the others are drawn as start_s draws it.
            if (n == 0)
            {
                this.blocks[n].index = this.index;
            }
            else
            {
                this.blocks[n].index = (int) (Mathf.Ceil(Random.value * 3) - 1);
            }
        }

        this.place();
        right_button_s right_button_s = (right_button_s) gui_drawer.GetComponent("right_button_s");
        right_button_s.my_block = this.gameObject;
        right_button_s.my_block_s = this;
    }

    public virtual void Update()
    {
        // Colours move one place down; the bottom one goes to the top.
        if (this.change == 1)
        {
            this.change = 0;
            int bottom = this.blocks[0].index;
            this.blocks[0].index = this.blocks[1].index;
            this.blocks[1].index = this.blocks[2].index;
            this.blocks[2].index = bottom;
        }

        if (this.right == 1 && this.x < 5
            && this.start_s.all_blocks[this.x + 1, this.y] == null
            && this.start_s.all_blocks[this.x + 1, this.y + 1] == null
            && this.start_s.all_blocks[this.x + 1, this.y + 2] == null)
        {
            this.x++;
            this.place();
        }

        this.step++;
        if (this.step >= this.start_s.interval || this.fall_button_s.press == 1)
        {
            this.step = 0;
            if (this.y > 0 && this.start_s.all_blocks[this.x, this.y - 1] == null)
            {
                this.y--;
                this.place();
            }
            else
            {
                this.land();
            }
        }
    }

    private void place()
    {
        this.transform.position = new Vector3(this.x * 0.8f, this.y * 0.8f, 0);
        for (int n = 0; n < 3; n++)
        {
            this.blocks[n].transform.position = new Vector3(this.x * 0.8f, (this.y + n) * 0.8f, 0);
        }
    }

    private void land()
    {
        for (int n = 0; n < 3; n++)
        {
            this.start_s.all_blocks[this.x, this.y + n] = this.blocks[n].gameObject;
            this.blocks[n].no_active = 1;
        }

        this.start_s.speed_up++;
        // It could not fall at all: the game is over, and start_s's sweep starts from the first
        // cell rather than where its last scan left i and i2.
        if (this.y == this.start_y)
        {
            this.start_s.gameplay = 0;
            this.start_s.end_ef = 1;
            this.start_s.i = 0;
            this.start_s.i2 = 0;
        }

        Destroy(this.gameObject);
    }
}
