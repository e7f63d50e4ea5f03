/*
 * Builds the level data for the puzzle: for a level number it fills solutionBoard with the target
 * pattern and gameBoard with the starting layout, both grids of ColorSO indexed [y][x]. Layouts
 * are written as rows of letters that addRow turns into entries of the colors list through
 * getColor, with 'E' standing for the empty cell. MainGame.StartLevel calls initBoard, reads the
 * size and offsets through the getters and fills newGameBoard with the objects it creates, and
 * BoardHelper then moves those objects within newGameBoard.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GameboardHolder : MonoBehaviour
{
    /// <summary>
    /// Set per level by populateSolutionBoard and read by addRow to decide how many letters of each
    /// layout row to use.
    /// </summary>
    int boardSize;
    int boardNo;
    /// <summary>
    /// World offsets for cell (0,0); MainGame copies them in StartLevel, and BoardHelper reads
    /// xOffset and zOffset when it moves a brick.
    /// </summary>
    float xOffset = -2.5f;
    float yOffset = 0.2f;
    float zOffset = -2f;

    /// <summary>
    /// Order matters: getColor maps B, G, R, W, Y and E to indices 0 to 5, so the list must hold
    /// those six colors in that order, and initBoard reads entries 0 to 5 and fails on a shorter
    /// list.
    /// </summary>
    [SerializeField] List<ColorSO> colors = new List<ColorSO>();

    /// <summary>
    /// All three grids are indexed [y][x]. Each layout adds its last written row first, so the
    /// first written row ends at the highest y, which MainGame draws at the largest world z and
    /// PrintBoard logs first.
    /// </summary>
    public List<List<ColorSO>> solutionBoard = new List<List<ColorSO>>();
    public List<List<ColorSO>> gameBoard = new List<List<ColorSO>>();
    /// <summary>
    /// Filled by MainGame.drawGameBoard with brick objects, or null for the gap; BoardHelper moves
    /// bricks within this grid.
    /// </summary>
    public List<List<GameObject>> newGameBoard = new List<List<GameObject>>();

    /// <summary>
    /// Clears all three grids first so a new level never appends to the previous one.
    /// </summary>
    public void initBoard(int boardNumber)
    {
        solutionBoard.Clear();
        gameBoard.Clear();
        newGameBoard.Clear();
        boardNo = boardNumber;
        Debug.Log("Show me the color " + colors[0].getName());
        Debug.Log("Show me the color " + colors[1].getName());
        Debug.Log("Show me the color " + colors[2].getName());
        Debug.Log("Show me the color " + colors[3].getName());
        Debug.Log("Show me the color " + colors[4].getName());
        Debug.Log("Show me the color " + colors[5].getName());
        // The solution has to be built first, because it sets boardSize, which addRow uses for
        // both boards.
        populateSolutionBoard();
        populateGameBoard();



    }
    /// <summary>
    /// Builds the starting layout for levels 0 to 7, each with exactly one E cell for the gap; any
    /// other number adds no rows. boardSize is not set here, so the value from
    /// populateSolutionBoard applies.
    /// </summary>
    private void populateGameBoard()
    {

        Debug.Log("In popoulateGameBoard");
        if (boardNo == 0)
        {
            char[] line1 = { 'G', 'Y', 'R', 'B', 'W' };
            char[] line2 = { 'G', 'Y', 'R', 'B', 'W' };
            char[] line3 = { 'G', 'Y', 'R', 'B', 'W' };
            char[] line4 = { 'G', 'Y', 'R', 'B', 'W' };
            char[] line5 = { 'G', 'Y', 'R', 'B', 'E' };

            // Rows go in bottom-up, line5 first, so y = 0 holds the last written line.
            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }

        if (boardNo == 1)
        {
            // Level 1 is the 3 by 3 board, so addRow reads three letters per row here.
            char[] line1 = { 'G', 'Y', 'R' };
            char[] line2 = { 'G', 'Y', 'R' };
            char[] line3 = { 'G', 'Y', 'E' };
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }

        if (boardNo == 2)
        {
            char[] line1 = { 'G', 'Y', 'R', 'B', 'W' };
            char[] line2 = { 'Y', 'G', 'B', 'R', 'W' };
            char[] line3 = { 'G', 'Y', 'W', 'B', 'R' };
            char[] line4 = { 'B', 'G', 'W', 'Y', 'R' };
            char[] line5 = { 'G', 'Y', 'R', 'B', 'E' };
            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }


        if (boardNo == 3)
        {
            char[] line1 = { 'G', 'R', 'G', 'R', 'G' };
            char[] line2 = { 'R', 'R', 'R', 'R', 'R' };
            char[] line3 = { 'G', 'R', 'E', 'R', 'G' };
            char[] line4 = { 'R', 'R', 'R', 'R', 'R' };
            char[] line5 = { 'G', 'R', 'G', 'R', 'G' };
            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }

        if (boardNo == 4)
        {
            char[] line1 = { 'G', 'B', 'G', 'B', 'G' };
            char[] line2 = { 'G', 'B', 'B', 'G', 'B' };
            char[] line3 = { 'B', 'G', 'E', 'B', 'G' };
            char[] line4 = { 'G', 'B', 'G', 'B', 'G' };
            char[] line5 = { 'B', 'G', 'B', 'G', 'B' };
            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }

        if (boardNo == 5)
        {
            char[] line1 = { 'Y', 'B', 'Y', 'B', 'B' };
            char[] line2 = { 'Y', 'B', 'Y', 'B', 'B' };
            char[] line3 = { 'B', 'B', 'B', 'B', 'B' };
            char[] line4 = { 'Y', 'B', 'Y', 'B', 'Y' };
            char[] line5 = { 'Y', 'B', 'Y', 'B', 'E' };
            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));
        }

        if (boardNo == 6)
        {
            // Level 6 is 6 by 6 and level 7 is 7 by 7; each row must list at least boardSize
            // letters.
            char[] line1 = { 'G', 'Y', 'R', 'B', 'W', 'G' };
            char[] line2 = { 'Y', 'G', 'B', 'R', 'W', 'G' };

            char[] line3 = { 'G', 'Y', 'W', 'B', 'R', 'W' };
            char[] line4 = { 'B', 'G', 'W', 'Y', 'R', 'G' };

            char[] line5 = { 'G', 'Y', 'R', 'B', 'G', 'G' };
            char[] line6 = { 'G', 'Y', 'R', 'B', 'W', 'E' };

            gameBoard.Add(addRow(line6));

            gameBoard.Add(addRow(line5));
            gameBoard.Add(addRow(line4));

            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));

        }


        if (boardNo == 7)
        {
            char[] line1 = { 'G', 'G', 'G', 'G', 'G', 'G', 'G' };
            char[] line2 = { 'B', 'B', 'B', 'B', 'B', 'B', 'B' };

            char[] line3 = { 'G', 'G', 'G', 'G', 'G', 'G', 'G' };
            char[] line4 = { 'B', 'B', 'B', 'B', 'B', 'B', 'B' };

            char[] line5 = { 'G', 'G', 'G', 'G', 'G', 'G', 'G' };
            char[] line6 = { 'B', 'B', 'B', 'B', 'B', 'B', 'B' };

            char[] line7 = { 'G', 'G', 'G', 'B', 'B', 'B', 'E' };

            gameBoard.Add(addRow(line7));

            gameBoard.Add(addRow(line6));
            gameBoard.Add(addRow(line5));

            gameBoard.Add(addRow(line4));
            gameBoard.Add(addRow(line3));
            gameBoard.Add(addRow(line2));
            gameBoard.Add(addRow(line1));

        }


    }

    /// <summary>
    /// Sets boardSize and the target pattern for each level, with the E cell marking where the gap
    /// belongs. Levels 0 and 2 share one target and differ only in their starting layout.
    /// </summary>
    private void populateSolutionBoard()
    {
        Debug.Log("In popoulateSolutionBoard");
        Debug.Log("Boardno:" + boardNo);
        if (boardNo == 0)
        {
            boardSize = 5;
            char[] line1 = { 'G', 'G', 'G', 'G', 'G' };
            char[] line2 = { 'Y', 'Y', 'Y', 'Y', 'Y' };
            char[] line3 = { 'B', 'B', 'B', 'B', 'B' };
            char[] line4 = { 'R', 'R', 'R', 'R', 'R' };
            char[] line5 = { 'W', 'W', 'W', 'W', 'E' };

            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

        if (boardNo == 1)
        {
            boardSize = 3;
            char[] line1 = { 'G', 'G', 'G' };
            char[] line2 = { 'Y', 'Y', 'Y' };
            char[] line3 = { 'R', 'R', 'E' };


            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

        if (boardNo == 2)
        {
            boardSize = 5;
            char[] line1 = { 'G', 'G', 'G', 'G', 'G' };
            char[] line2 = { 'Y', 'Y', 'Y', 'Y', 'Y' };
            char[] line3 = { 'B', 'B', 'B', 'B', 'B' };
            char[] line4 = { 'R', 'R', 'R', 'R', 'R' };
            char[] line5 = { 'W', 'W', 'W', 'W', 'E' };

            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

        if (boardNo == 3)
        {
            boardSize = 5;
            char[] line1 = { 'R', 'R', 'R', 'R', 'R' };
            char[] line2 = { 'R', 'G', 'G', 'G', 'R' };
            char[] line3 = { 'R', 'G', 'E', 'G', 'R' };
            char[] line4 = { 'R', 'G', 'G', 'G', 'R' };
            char[] line5 = { 'R', 'R', 'R', 'R', 'R' };


            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

        if (boardNo == 4)
        {
            boardSize = 5;
            char[] line1 = { 'B', 'B', 'B', 'B', 'B' };
            char[] line2 = { 'G', 'G', 'B', 'B', 'B' };
            char[] line3 = { 'G', 'G', 'E', 'B', 'B' };
            char[] line4 = { 'G', 'G', 'G', 'G', 'B' };
            char[] line5 = { 'G', 'G', 'G', 'G', 'B' };

            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

        if (boardNo == 5)
        {
            boardSize = 5;
            char[] line1 = { 'B', 'Y', 'B', 'B', 'B' };
            char[] line2 = { 'B', 'Y', 'B', 'B', 'B' };
            char[] line3 = { 'Y', 'Y', 'Y', 'Y', 'Y' };
            char[] line4 = { 'B', 'Y', 'B', 'B', 'B' };
            char[] line5 = { 'B', 'Y', 'B', 'B', 'E' };

            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }


        if (boardNo == 6)
        {
            boardSize = 6;
            char[] line1 = { 'G', 'G', 'G', 'G', 'G', 'G' };
            char[] line2 = { 'Y', 'Y', 'Y', 'Y', 'Y', 'Y' };
            char[] line3 = { 'B', 'B', 'B', 'B', 'B', 'B' };
            char[] line4 = { 'R', 'R', 'R', 'R', 'R', 'R' };
            char[] line5 = { 'W', 'W', 'W', 'W', 'W', 'W' };
            char[] line6 = { 'G', 'G', 'G', 'G', 'G', 'E' };

            solutionBoard.Add(addRow(line6));
            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }


        if (boardNo == 7)
        {
            boardSize = 7;
            // Assigns the same offset values the fields start with.
            xOffset = -2.5f;
            yOffset = 0.2f;
            zOffset = -2f;

            char[] line1 = { 'G', 'B', 'G', 'B', 'G', 'B', 'G' };
            char[] line2 = { 'B', 'G', 'B', 'G', 'B', 'G', 'B' };
            char[] line3 = { 'G', 'B', 'G', 'B', 'G', 'B', 'G' };
            char[] line4 = { 'B', 'G', 'B', 'G', 'B', 'G', 'B' };

            char[] line5 = { 'G', 'B', 'G', 'B', 'G', 'B', 'G' };
            char[] line6 = { 'B', 'G', 'B', 'G', 'B', 'G', 'B' };

            char[] line7 = { 'G', 'B', 'G', 'B', 'G', 'B', 'E' };

            solutionBoard.Add(addRow(line7));
            solutionBoard.Add(addRow(line6));
            solutionBoard.Add(addRow(line5));
            solutionBoard.Add(addRow(line4));
            solutionBoard.Add(addRow(line3));
            solutionBoard.Add(addRow(line2));
            solutionBoard.Add(addRow(line1));
        }

    }




    /// <summary>
    /// Turns a layout row into ColorSO entries, reading only the first boardSize letters, so a
    /// shorter row throws and extra letters are ignored. Example: with boardSize 3, { 'G', 'Y', 'E'
    /// } becomes colors[1], colors[4], colors[5].
    /// </summary>
    private List<ColorSO> addRow(char[] chars)
    {
        List<ColorSO> rowList = new List<ColorSO>();

        for (int i = 0; i < boardSize; i++)
        {
            int colorIndex = getColor(chars[i]);
            rowList.Add(colors[colorIndex]);
        }
        return rowList;
    }

    /// <summary>
    /// Maps a layout letter to its index in colors; any other letter falls through to 0, the same
    /// index as 'B'.
    /// </summary>
    private int getColor(char c)
    {

        switch (c)
        {
            case 'B': return 0;
            case 'G': return 1;
            case 'R': return 2;
            case 'W': return 3;
            case 'Y': return 4;
            case 'E': return 5;
            default: break;
        }
        return 0;
    }

    /// <summary>
    /// Returns the level last passed to initBoard; StartGameButton adds one to it to choose the
    /// next level.
    /// </summary>
    public int getBoardNumber()
    {
        return boardNo;
    }

    /// <summary>
    /// Meaningful only after initBoard has built one of the known levels.
    /// </summary>
    public int getBoardSize()
    {
        return boardSize;
    }

    /// <summary>
    /// Read by MainGame and BoardHelper so bricks are placed and moved with the same offsets.
    /// </summary>
    public float getXOffset()
    {
        return xOffset;
    }
    public float getYOffset()
    {
        return yOffset;
    }

    public float getZOffset()
    {
        return zOffset;
    }

}
