/*
 * Loads the next level on each click, wrapping back to level 0 after the last one, once the
 * current level's objects are destroyed.
 */
using UnityEngine;

public class StartGameButton : MonoBehaviour
{
    [SerializeField] MainGame mainGame;
    bool startPos = true;

    float step = 1f;
    public float rotX1 = 90.69501f;
    public float rotX2 = 79f;
    GameObject camera;
    bool tilted = false;

    float posZ1 = 0.17f;
    float posZ2 = -3.5f;

    public void Init(MainGame mainGame)
    {
        this.mainGame = mainGame;
    }

    public void ClickButton()
    {
        int maxLevel = 7;

        int boardNumber = mainGame.getBoardNumber();
        // Example: on level 7 the number becomes 8, which exceeds maxLevel, so level 0 loads; 7 is
        // the highest level GameboardHolder defines.
        boardNumber++;
        if (boardNumber > maxLevel){
            boardNumber = 0;
        }
        Debug.Log("Clicked on StartGame button");
        mainGame.DestroyAllGameObjects();
        mainGame.StartLevel(boardNumber);

    }


}
