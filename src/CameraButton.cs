/*
 * Switches the main camera between two views on each click: first it moves the camera along z to
 * posZ2 and tilts it by -22.5 degrees about the world x axis, then on the next click it moves it
 * to posZ1 and tilts it back by +22.5 degrees. startPos records which view comes next, and the
 * camera is looked up by the name Main Camera on every click.
 */
using UnityEngine;

public class CameraButton : MonoBehaviour
{
    bool startPos = true;
    GameObject camera;
    float step = 1f;
    public float rotX1 = 90.69501f;
    public float rotX2 = 79f;
    bool tilted = false;
    float posZ1 = 0.17f;
    float posZ2 = -3.5f;

    public void ClickButton()
    {
        Debug.Log("Clicked on Camera button");
        camera = GameObject.Find("Main Camera");
        if (startPos)
        {
            Debug.Log("start true");
            camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, posZ2);

            camera.transform.Rotate(Vector3.right, -22.5f, Space.World);
            startPos = false;
        }
        else
        {
            Debug.Log("startPos false");
            camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, posZ1);
            camera.transform.Rotate(Vector3.right, 22.5f, Space.World);
            startPos = true;

        }
    }


}
