/*
 * Carries out sliding-brick moves on GameboardHolder.newGameBoard, a grid of brick objects indexed
 * [y][x] in which null marks the gap. MoveBrick first locates the gap with getFreeGrid, which
 * stores it in newXGrid and newYGrid, and only then asks IsOkBrickToMove whether the clicked cell
 * touches it. MainGame calls MoveBrick for each click and IsBoardSolved after it, and PrintBoard
 * logs the grid.
 */
using UnityEngine;

public class BoardHelper
{
    /// <summary>
    /// Gap position from the last getFreeGrid call; IsOkBrickToMove reads these, so getFreeGrid has
    /// to run first.
    /// </summary>
    int newXGrid;
    int newYGrid;

    public void MoveBrick(MainGame mainGame, int x, int y, GameboardHolder gameboardHolder)
    {
        // Refreshes the gap before the check, since the fields would otherwise still hold the gap
        // from before the previous move.
        getFreeGrid(gameboardHolder);
        Debug.Log("Free YGrid " + (newYGrid + 1));
        Debug.Log("Free XGrid " + (newXGrid + 1));

        if (IsOkBrickToMove(x, y))
        {
            mainGame.PlaySound(1);
            GameObject brickToMove = gameboardHolder.newGameBoard[y][x];
            Debug.Log("Found brickToMove:" + brickToMove.GetComponent<BrixController>().getbrickColor());
            brickToMove.GetComponent<BrixController>().ShowGridPos();
            // World position uses the same offsets the board was drawn with.
            brickToMove.transform.position = new Vector3(newXGrid + gameboardHolder.getXOffset(), 0.8f, newYGrid + gameboardHolder.getZOffset());
            // Keeps the brick's stored cell equal to its new index in the grid, because its next
            // click reports these coordinates back here.
            brickToMove.GetComponent<BrixController>().SetGridPos(newXGrid, newYGrid);
            gameboardHolder.newGameBoard[y][x] = null; //New grid place of previous brick is empty
            gameboardHolder.newGameBoard[newYGrid][newXGrid] = brickToMove;
            Debug.Log("After move");
            brickToMove.GetComponent<BrixController>().ShowGridPos();
        }
        else
        {
            mainGame.PlaySound(2);
            Debug.Log("Invalid Move");
        }
    }

    /// <summary>
    /// Accepts only the four cells orthogonally next to the gap. Example with the gap at (2,2):
    /// (1,2), (3,2), (2,1) and (2,3) return true, while the diagonal (1,1) and the gap cell (2,2)
    /// itself return false.
    /// </summary>
    private bool IsOkBrickToMove(int x, int y)
    {
        //Check horizontal
        if (y == newYGrid)
        {
            if (x == newXGrid - 1)
            {
                Debug.Log("horizontal move");
                return true;
            }
            else
            {
                if (x == newXGrid + 1)
                {
                    Debug.Log("horizontal move");
                    return true;
                }
            }
        }

        //Check vertical
        if (x == newXGrid)
        {
            if (y == newYGrid - 1)
            {
                Debug.Log("vertical move");
                return true;
            }
            else
            {
                if (y == newYGrid + 1)
                {
                    Debug.Log("vertical move");
                    return true;
                }
            }

        }
        return false;

    }

    public void PrintBoard(int boardSize, GameboardHolder gameboardHolder)
    {
        // Logs the highest row first, in the same top-to-bottom order as the layouts written in
        // GameboardHolder; empty cells print as E.
        for (int y = boardSize - 1; y >= 0; y--)
        {
            string row = "";
            for (int x = 0; x < boardSize; x++)
            {
                GameObject brixObject = gameboardHolder.newGameBoard[y][x];
                if (brixObject is null)
                {
                    row += "E";
                }
                else
                {
                    row += brixObject.GetComponent<BrixController>().getbrickColor().shortName;
                }
            }
            Debug.Log("row " + row);
        }


    }

    /// <summary>
    /// Scans rows from y = 0 and records the empty cell in newXGrid and newYGrid; each level layout
    /// holds one empty cell and a move only trades a brick with the gap, so there is one to find.
    /// If no cell is empty the fields keep their earlier values.
    /// </summary>
    public void getFreeGrid(GameboardHolder gameboardHolder)
    {
        bool foundIt = false;
        int boardSize = gameboardHolder.getBoardSize();
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                if (gameboardHolder.newGameBoard[y][x] is null)
                {
                    Debug.Log("Found it:" + (y + 1) + "." + (x + 1));
                    newXGrid = x;
                    newYGrid = y;
                    foundIt = true;
                    break;
                }
                else
                if (foundIt)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Compares each brick's ColorSO with solutionBoard at the same [y][x] by its name field,
    /// skipping the gap, and returns false at the first difference.
    /// </summary>
    public bool IsBoardSolved(MainGame mainGame, GameboardHolder gameboardHolder)
    {
        int boardSize = gameboardHolder.getBoardSize();
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                GameObject brickToCheck = gameboardHolder.newGameBoard[y][x];
                if (brickToCheck is null)
                {
                    continue;
                }

                ColorSO brixColorToCheck = brickToCheck.GetComponent<BrixController>().getbrickColor();
                if (brixColorToCheck.name != gameboardHolder.solutionBoard[y][x].name)
                {
                    Debug.Log("Mismatch found " + brixColorToCheck.name + "." + gameboardHolder.solutionBoard[y][x].name);
                    return false;
                }
            }


        }
        Debug.Log("No mismatch found.");
        return true;

    }
}
