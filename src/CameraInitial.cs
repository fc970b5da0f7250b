using UnityEngine;

/// <summary>
/// Keeps the camera on target, or on the map center when there is none.
/// </summary>
public class CameraInitial : MonoBehaviour
{
    public Transform target;
    Camera myCam;

    public float m_speed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(0, 0, -10);
        myCam = GetComponent<Camera>();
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
                    // Each frame closes m_speed of the remaining gap, so 0.1 covers a tenth of it
                    // per frame.
                    transform.position = Vector3.Lerp(transform.position, target.position, m_speed) + new Vector3(0, 0, -10);
                }
                else
                {
                    //Otherwise just focus on the center of the map instead of crashing the game
                    transform.position = new Vector3(0, 0, -10);
                }
            


        } else {
                    transform.position = new Vector3(0, 0, -10);
                    // Half the view height in world units: an 800 px screen gives 800 / 100 / 4 =
                    // 2.
                    myCam.orthographicSize = Screen.height / 100f / 4f;
        }
    }
}
