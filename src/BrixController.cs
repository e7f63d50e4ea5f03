/*
 * Sits on each game-board brick, keeping its grid cell, its ColorSO and the MainGame it reports
 * to. Init sets these and applies the color's material; a click sends the stored cell to
 * MainGame.MoveBrick, and BoardHelper updates the cell through SetGridPos after a move.
 */
using UnityEngine;

public class BrixController : MonoBehaviour
{
    [SerializeField] MainGame mainGame;
    [SerializeField] int gridPosX;
    [SerializeField] int gridPosY;
    [SerializeField] ColorSO brickColor;


    public void OnMouseDown()
    {
        Debug.Log("MouseDown");
        mainGame.MoveBrick(gridPosX, gridPosY);
    }

    /// <summary>
    /// Must run before the first click, as OnMouseDown calls through the stored MainGame.
    /// </summary>
    public void Init(MainGame mainGame, int gridPosX, int gridPosY, ColorSO brickColor)
    {
        this.mainGame = mainGame;
        this.gridPosX = gridPosX;
        this.gridPosY = gridPosY;
        this.brickColor = brickColor;
        GetComponent<Renderer>().material = this.brickColor.brickMaterial;
    }
    
    public int GetGridPosX()
    {
        return gridPosX;
    }
    public int GetGridPosY()
    {
        return gridPosY;
    }

    public ColorSO getbrickColor()
    {
        return brickColor;
    }

    public void SetGridPos(int gridPosX, int gridPosY)
    {
        this.gridPosX = gridPosX;
        this.gridPosY = gridPosY;
    }

    public void ShowGridPos()
    {
        Debug.Log("Brick at line " + (gridPosY+1) +". Pos" + (gridPosX+1));
    }
}
