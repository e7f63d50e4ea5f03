/*
 * Toggles the background music: soundOn starts true, so the first click stops it through MainGame
 * and the next restarts looping clip 3.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
    bool soundOn = true;
    [SerializeField] MainGame mainGame;


    public void ClickButton()
    {
        Debug.Log("In SoundButton");
        if (!soundOn){
            mainGame.PlaySoundLoop(3);
            soundOn = true;
        } else
        {
            mainGame.StopSound();
            soundOn = false;
        }
    }
}
