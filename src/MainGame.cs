/*
 * Drives each level of the puzzle and owns its audio. StartLevel loads a level into the
 * GameboardHolder on the same GameObject, copies its size and offsets, then instantiates a
 * full-scale board of holders and clickable bricks plus a smaller solution preview, recording
 * every object in allGameObjects. Brick clicks arrive through MoveBrick, which hands the move to
 * BoardHelper. Sounds are chosen by index: 0 on a solved board, 1 and 2 for accepted and rejected
 * moves, 3 for the background loop.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MainGame : MonoBehaviour
{
    /// <summary>
    /// Keeps only the gap found by its last search, refreshed on every move, so one instance serves
    /// every level.
    /// </summary>
    BoardHelper boardHelper = new BoardHelper();

    [SerializeField] GameObject holderPrefab;
    [SerializeField] GameObject brickPrefab;
    [SerializeField] GameObject starPrefab;
    [SerializeField] GameObject solutionBrickPrefab;
    [SerializeField] GameObject solutionHolderPrefab;
    /// <summary>
    /// Scratch position reused by every Instantiate call in the draw methods; each use sets x, y
    /// and z first.
    /// </summary>
    [SerializeField] Vector3 location;
    /// <summary>
    /// These offsets and boardSize are overwritten from GameboardHolder in StartLevel.
    /// </summary>
    [SerializeField] float xOffset;
    [SerializeField] float zOffset;
    [SerializeField] float yOffset;
    [SerializeField] float solutionOffset;
    [SerializeField] int boardSize;
    [SerializeField] public int boardNumber;
    [SerializeField] Material blueBrickMaterial;
    [SerializeField] Material whiteBrickMaterial;
    [SerializeField] Material yellowBrickMaterial;
    [SerializeField] Material greenBrickMaterial;
    [SerializeField] Material redBrickMaterial;
    GameboardHolder gameboardHolder;
    public List<GameObject> allGameObjects = new List<GameObject>();
    /// <summary>
    /// Alternates between the star and the brick prefab for each non-empty cell; it is not reset
    /// per level, so a new level continues where the last one stopped.
    /// </summary>
    bool isStar = true;


// Sounds
public AudioSource audioSource;
public AudioSource audioSource2;
/// <summary>
/// Both PlaySound and PlaySoundLoop log an index outside this array instead of playing it.
/// </summary>
public AudioClip[] soundClips;


    /// <summary>
    /// Starts the background loop with clip 3 as soon as the scene runs, before any level is
    /// loaded.
    /// </summary>
    private void Start()
    {
        Debug.Log("****** MainGame.Start **********");
        PlaySoundLoop(3);
    }

    /// <summary>
    /// Reads gameboardHolder, which StartLevel assigns, so a level must have been started.
    /// </summary>
    public int getBoardNumber()
    {
        return gameboardHolder.getBoardNumber();
    }

    /// <summary>
    /// initBoard must run first: it sets the size and offsets copied next and the grids the draw
    /// methods read.
    /// </summary>
    public void StartLevel(int levelNumber)
    {
        Debug.Log("****** MainGame.StartLevel **********");        
        gameboardHolder = GetComponent<GameboardHolder>();
        gameboardHolder.initBoard(levelNumber);
        this.boardSize = gameboardHolder.getBoardSize();
        this.xOffset = gameboardHolder.getXOffset();
        this.zOffset = gameboardHolder.getZOffset();
        this.yOffset = gameboardHolder.getYOffset();
        drawGameBoard();
        drawSolutionBoard();

    }


    /// <summary>
    /// Called from BrixController with the clicked brick's cell; the solved check follows every
    /// click, accepted or not.
    /// </summary>
    public void MoveBrick(int x, int y)
    {
        Debug.Log("Click on " + (y + 1) + "." + (x + 1));

        Debug.Log("*********** BEFORE ******************");
        boardHelper.PrintBoard(boardSize , gameboardHolder);
        Debug.Log("*************************************");
        boardHelper.MoveBrick(this,x, y , gameboardHolder);
        Debug.Log("*********** AFTER ******************");
        boardHelper.PrintBoard(boardSize , gameboardHolder);
        Debug.Log("*************************************");
        if (boardHelper.IsBoardSolved(this , gameboardHolder)){
            Debug.Log("Board completed!!!");
            PlaySound(0);
        } else
        {
            Debug.Log("Not completed");
        }


    }

    public void PlaySound(int soundNumber)
    {
        if (soundNumber < 0 || soundNumber >= soundClips.Length){
            Debug.Log("No sound for " + soundNumber);
        }
        else{
            audioSource.PlayOneShot(soundClips[soundNumber]);
        }
    }

    /// <summary>
    /// Puts clip 3 or another clip on audioSource, the same source PlaySound uses, at volume 0.3.
    /// </summary>
    public void PlaySoundLoop(int soundNumber)
    {
        if (soundNumber < 0 || soundNumber >= soundClips.Length){
            Debug.Log("No sound for " + soundNumber);
        }
        else{
            audioSource.clip = soundClips[soundNumber];
            audioSource.volume = 0.3f;
            audioSource.Play();
            audioSource.loop = true;
        }
    }

    public void StopSound()
    {
        audioSource.Stop();
    }

    /// <summary>
    /// Draws in two passes: a holder under every cell at height 0.5 + yOffset, then bricks at 0.6 +
    /// yOffset. Cell (x, y) sits at world x + xOffset and z y + zOffset, the same mapping
    /// BoardHelper uses when it moves a brick.
    /// </summary>
    private void drawGameBoard()
    {
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                location.x = x + xOffset;
                location.z = y + zOffset;
                location.y = 0.5f + yOffset;
                GameObject holder = Instantiate(holderPrefab, location, Quaternion.identity);
                allGameObjects.Add(holder);
            }
        }

        for (int y = 0; y < boardSize; y++)
        {
            gameboardHolder.newGameBoard.Add(new List<GameObject>());
            for (int x = 0; x < boardSize; x++)
            {
                location.x = x + xOffset;
                location.z = y + zOffset;
                location.y = 0.6f + yOffset;
                // The empty cell gets a null entry, keeping the row full length; BoardHelper
                // treats that null as the gap.
                if (gameboardHolder.gameBoard[y][x].shortName == 'E')
                {
                    gameboardHolder.newGameBoard[y].Add(null);
                    continue; 
                }
                   

                GameObject brix;
                if (isStar)
                {
                    brix = Instantiate(starPrefab, location, Quaternion.identity);
                    // The star prefab is turned -90 degrees about the world x axis; plain bricks
                    // keep their prefab rotation.
                    brix.transform.Rotate(Vector3.right, -90f, Space.World);
                }
                else
                {
                    brix = Instantiate(brickPrefab, location, Quaternion.identity);
                }
                if (isStar)
                {
                    isStar = false;
                }
                else
                {
                    isStar = true;
                }
                brix.GetComponent<BrixController>().Init(this, x, y, gameboardHolder.gameBoard[y][x]);
                gameboardHolder.newGameBoard[y].Add(brix);
                allGameObjects.Add(brix);
            }
        }
    
    
    
    
    }



    /// <summary>
    /// Draws the target pattern at half spacing, shifted along x beside the game board. Example for
    /// level 0, with xOffset -2.5 and zOffset -2: column 0 lands at x = 0 - 2.5 + 1.5 + 5 = 4.0 and
    /// column 4 at 6.0, and row y at z = 0.5y + 0.3.
    /// </summary>
    private void drawSolutionBoard()
    {
        solutionOffset = 5;
        float offsetX = 1.5f;
        float offsetZ = 1.5f;
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                location.x = 0.5f * x + xOffset + offsetX + solutionOffset;
                location.z = 0.5f * y + offsetZ + zOffset + 0.8f;
                location.y = 0.5f + yOffset;
                GameObject holder = Instantiate(solutionHolderPrefab, location, Quaternion.identity);
                allGameObjects.Add(holder);
            }
        }

        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                location.x = 0.5f * x + xOffset + offsetX + solutionOffset;
                location.z = 0.5f * y + offsetZ + zOffset + 0.8f;
                location.y = 0.6f + yOffset;

                GameObject brix;
                brix = Instantiate(solutionBrickPrefab, location, Quaternion.identity);
                allGameObjects.Add(brix);
                // Picks the material from the serialized materials by shortName; an 'E' cell has
                // its object destroyed, leaving an empty holder, and an unlisted letter keeps the
                // prefab's material.
                switch (gameboardHolder.solutionBoard[y][x].shortName)
                {
                    case 'B':
                        brix.GetComponent<Renderer>().material = blueBrickMaterial;
                        break;
                    case 'W':
                        brix.GetComponent<Renderer>().material = whiteBrickMaterial;
                        break;
                    case 'Y':
                        brix.GetComponent<Renderer>().material = yellowBrickMaterial;
                        break;
                    case 'G':
                        brix.GetComponent<Renderer>().material = greenBrickMaterial;
                        break;
                    case 'R':
                        brix.GetComponent<Renderer>().material = redBrickMaterial;
                        break;
                    case 'E':
                        Destroy(brix);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// StartGameButton calls this before loading the next level.
    /// </summary>
    public void DestroyAllGameObjects()
    {
        Debug.Log("In DestroyAllGameObjects");
        Debug.Log("Count is " + allGameObjects.Count);
        for (int i = 0; i < allGameObjects.Count; i++)
        {
            Destroy(allGameObjects[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
