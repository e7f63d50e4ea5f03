/*
 * Clicking this cube hides it and starts level 0 through MainGame.
 */
using UnityEngine;

public class StartCubeHelper : MonoBehaviour
{
    [SerializeField] MainGame mainGame;

    public void OnMouseDown()
    {
        Debug.Log("MouseDown");
        this.gameObject.SetActive(false);
        mainGame.StartLevel(0);
    }
}
