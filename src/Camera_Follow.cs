using UnityEngine;

/// <summary>
/// Follows the local player once Player_Movement assigns target, otherwise shows the map center.
/// </summary>
public class Camera_Follow : MonoBehaviour
{
    public Transform target;
    Camera myCam;

    public float m_speed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(0, 0, -10);
        myCam = GetComponent<Camera>();


        //Turn off the background camera on the NetworkManager
        Camera myBackCam = GameObject.Find("NetworkManager").GetComponent<Camera>();
        // Throws if no object named NetworkManager with a Camera exists; disabling it stops that
        // camera rendering alongside this one.
        myBackCam.enabled = false;

    
    }

    // Update is called once per frame
    void Update()
    {
        //Make sure the target exists (specifically you)
        if (target != null){
            
            //Fit camera to screen size
            myCam.orthographicSize = Screen.height / 100f / 4f;
            
                if (target)
                {
                    // Closes m_speed of the gap per frame, so follow speed depends on frame rate.
                    transform.position = Vector3.Lerp(transform.position, target.position, m_speed) + new Vector3(0, 0, -10);
                }
                else
                {
                    //Otherwise just focus on the center of the map instead of crashing the game
                    transform.position = new Vector3(0, 0, -10);
                }
            


        } else {
                    transform.position = new Vector3(0, 0, -10);
                    // Half-height in world units: 800 px gives 800 / 100 / 4 = 2.
                    myCam.orthographicSize = Screen.height / 100f / 4f;
        }
    }
}
