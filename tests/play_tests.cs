/*
 * Plays the game scene through the console and checks the falling column's timing and movement,
 * colour cycling, matches and cascades, speed-up and game over. Each test starts a fresh game with
 * console.game, may put settled blocks in place with console.place before the first wait, and
 * reads the result back from console.board or from start_s fields. The waits count frames after
 * the game scene loads, so each assertion depends on how many frames have run up to that point.
 */
using UnityEngine;
using Xunit;

public class play_tests
{
    // The bottom row of the falling column, the top three blocks of a column of the board; -1 for none.
    static int bottom(string[] board, int x)
    {
        // Scans down from the top row, 16, so the first filled cell is the top block in that
        // column; subtracting 2 gives the bottom row of a three-block column. For example, a top
        // block in row 16 gives 14.
        for (int y = 16; y >= 0; y--)
            if (board[y][x] != '.')
                return y - 2;
        // An empty column gives -1.
        return -1;
    }

    [Fact]
    public void column_appears_in_column_2_row_14_and_falls_a_row_every_60_frames()
    {
        console.game();
        // Thirteen frames after the load, the column sits in rows 14 to 16 of column 2.
        console.run("wait 13");
        Assert.Equal(14, bottom(console.board(), 2));
        // The column is still at row 14 after 71 frames and drops one row on frame 72, then drops
        // again after 60 more frames.
        console.run("wait 58");
        Assert.Equal(14, bottom(console.board(), 2));
        console.run("wait 1");
        Assert.Equal(13, bottom(console.board(), 2));
        console.run("wait 60");
        Assert.Equal(12, bottom(console.board(), 2));
    }

    [Fact]
    public void holding_right_moves_once_then_every_frame_after_the_tenth()
    {
        console.game();
        // Ten held frames move the column one place, from column 2 to column 3.
        console.run("wait 13", "hold right 10");
        Assert.Equal(14, bottom(console.board(), 3));
        // After a one-frame pause, eleven held frames give two moves, from 3 to 5, so the repeat
        // starts on the eleventh frame.
        console.run("wait 1", "hold right 11");
        Assert.Equal(14, bottom(console.board(), 5));
    }

    [Fact]
    public void moving_right_stops_at_the_wall_and_at_a_taken_cell()
    {
        console.game();
        // Twenty held frames stop at column 5, the rightmost of the six columns a board row
        // prints.
        console.run("wait 13", "hold right 20");
        Assert.Equal(14, bottom(console.board(), 5));

        // In a fresh game, blocks in column 3, rows 0 to 14, alternate colours 3 and 4 so that no
        // three match and clear. This leaves the cell beside the column's bottom row taken.
        start_s start_s = console.game();
        for (int y = 0; y < 15; y++)
            console.place(start_s, 3, y, 3 + y % 2);
        console.run("wait 13", "key right");
        Assert.Equal(14, bottom(console.board(), 2));
    }

    [Fact]
    public void up_cycles_the_colours_except_while_down_is_held()
    {
        console.game();
        console.run("wait 13");
        string[] before = console.board();
        console.run("key up");
        string[] after = console.board();
        // One press of up moves each colour one row down, and the bottom colour wraps to the top.
        Assert.Equal(new[] { before[15][2], before[16][2], before[14][2] }, new[] { after[14][2], after[15][2], after[16][2] });

        // Down is held through the frame of the up press, so the colours keep their order and the
        // column only drops a row.
        Player.Press("down");
        console.run("key up");
        Player.Release("down");
        before = after;
        after = console.board();
        Assert.Equal(new[] { before[14][2], before[15][2], before[16][2] }, new[] { after[13][2], after[14][2], after[15][2] });
    }

    [Fact]
    public void holding_down_drops_the_column_a_row_a_frame()
    {
        console.game();
        console.run("wait 13", "hold down 5");
        Assert.Equal(9, bottom(console.board(), 2));
    }

    [Fact]
    public void a_match_scores_a_point_a_block_and_the_blocks_above_fall_into_a_cascade()
    {
        start_s start_s = console.game();
        // Column 0 clears first; its two blocks above then fall and line up with columns 1 and 2.
        int[] column0 = { 0, 0, 0, 1, 1 };
        for (int y = 0; y < 5; y++)
            console.place(start_s, 0, y, column0[y]);
        // Row 0 columns 1 and 2 hold colour 1, so when the two colour-1 blocks from rows 3 and 4
        // fall to rows 0 and 1, row 0 holds three of colour 1.
        console.place(start_s, 1, 0, 1);
        console.place(start_s, 2, 0, 1);
        string output = console.run("wait 40");
        // The two clears of three blocks each make 6. Only the colour-1 block that fell to row 1
        // is left, and it is now in row 0.
        Assert.Equal(6, start_s.score);
        string[] board = console.board();
        Assert.Equal("1.....", board[0]);
        Assert.Equal("......", board[1]);
        // Two pieces from the split means the output holds exactly one "play explosion" over the
        // 40 frames, even though two clears happened.
        Assert.Equal(2, output.Split("play explosion").Length);
    }

    [Fact]
    public void three_in_a_row_a_column_or_either_diagonal_match()
    {
        // Each block is {x, y, colour}. The first two layouts are a row and a column of colour 0.
        // The last two are the rising and falling diagonals, with colour 1 and 2 blocks underneath
        // so no diagonal cell floats and no other three line up.
        int[][][] layouts =
        {
            new[] { new[] { 0, 0, 0 }, new[] { 1, 0, 0 }, new[] { 2, 0, 0 } },
            new[] { new[] { 0, 0, 0 }, new[] { 0, 1, 0 }, new[] { 0, 2, 0 } },
            new[] { new[] { 0, 0, 0 }, new[] { 1, 1, 0 }, new[] { 2, 2, 0 }, new[] { 1, 0, 1 }, new[] { 2, 0, 2 }, new[] { 2, 1, 1 } },
            new[] { new[] { 0, 2, 0 }, new[] { 1, 1, 0 }, new[] { 2, 0, 0 }, new[] { 0, 0, 1 }, new[] { 0, 1, 2 }, new[] { 1, 0, 2 } },
        };
        foreach (int[][] layout in layouts)
        {
            start_s start_s = console.game();
            foreach (int[] block in layout)
                console.place(start_s, block[0], block[1], block[2]);
            console.run("wait 10");
            Assert.Equal(3, start_s.score);
            // Only the three matched blocks go; the rest of the layout stays tagged all_blocks.
            Assert.Equal(layout.Length - 3, GameObject.FindGameObjectsWithTag("all_blocks").Length);
        }
    }

    [Fact]
    public void runs_of_two_are_left_alone()
    {
        start_s start_s = console.game();
        int[] row0 = { 0, 0, 1, 0, 0 };
        for (int x = 0; x < 5; x++)
            console.place(start_s, x, 0, row0[x]);
        console.run("wait 10");
        Assert.Equal(0, start_s.score);
        // Two pairs of 0 split by a 1 stay as they were, and column 5 stays empty.
        Assert.Equal("00100.", console.board()[0]);
    }

    [Fact]
    public void the_interval_falls_from_60_to_56_after_21_landed_columns()
    {
        start_s start_s = console.game();
        // Presetting the count to 20 makes this column's landing the 21st.
        start_s.speed_up = 20;
        // Fourteen held frames bring the bottom from row 14 to row 0 without landing, so the
        // interval is still 60.
        console.run("wait 13", "hold down 14");
        Assert.Equal(60, start_s.interval);
        // Two more frames land the column, and the interval drops by 4.
        console.run("hold down 2");
        Assert.Equal(56, start_s.interval);
    }

    [Fact]
    public void the_game_ends_only_when_a_column_cannot_fall_from_where_it_spawned()
    {
        start_s start_s = console.game();
        // Thirteen blocks fill column 2 up to row 12, so the column can fall one row, to 13,
        // before it lands.
        for (int y = 0; y < 13; y++)
            console.place(start_s, 2, y, 3 + y % 2);
        console.run("wait 13");
        // Three of one colour would clear the landed column; alternate them.
        foreach (GameObject block in GameObject.FindGameObjectsWithTag("all_blocks"))
            ((block_s) block.GetComponent("block_s")).index = Mathf.RoundToInt(block.transform.position.y / 0.8f) % 2;
        // The column lands at row 13 and play goes on, since it was still able to fall once.
        console.run("hold down 2");
        Assert.Equal(13, bottom(console.board(), 2));
        Assert.Equal(1, start_s.gameplay);
        // The next column spawns onto the landed column's cells and cannot fall, which ends play.
        console.run("wait 13", "key down");
        Assert.Equal(0, start_s.gameplay);
    }

    [Fact]
    public void game_over_sweeps_the_board_turns_the_camera_and_offers_submit_and_again()
    {
        start_s start_s = console.game();
        // Fourteen blocks reach row 13, just below the spawn, so the first column cannot fall at
        // all.
        for (int y = 0; y < 14; y++)
            console.place(start_s, 2, y, 3 + y % 2);
        console.run("wait 13", "key down");
        Assert.Equal(0, start_s.gameplay);
        // Within 110 frames every block is removed and the camera turns about its y axis.
        console.run("wait 110");
        Assert.Empty(GameObject.FindGameObjectsWithTag("all_blocks"));
        Assert.True(GameObject.Find("camera").transform.rotation.y > 0.01f);
        string shown = console.run("show");
        Assert.Contains("\"score: 0\\n -=BEGINNER=-\"", shown);
        Assert.Contains("submit_button_s.image", shown);
        // A click at 540, 1000 opens the store page, and space reloads scene1.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", console.run("click 540 1000"));
        Assert.Contains("loaded scene1", console.run("key space"));
    }
}
