using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Networking;

//Moves the player using the rigidbody, animator, and joystick as inputs
public class Player_Movement : NetworkBehaviour
{
    public int myID;
    
    Rigidbody2D rbody;
    Animator anim;
    public GameObject localPlayer;

    void Start()
    {
        //Set Rigidbody
        rbody = GetComponent<Rigidbody2D>();

        anim = GetComponent<Animator>();

        if (!isLocalPlayer)
        {
            return;
        }

        //Get current user's netID
        myID = (int)GetComponent<NetworkIdentity>().netId.Value;
        
    }

    public override void OnStartLocalPlayer()
    {
        //Set camera and target to my local game object so the game can assign the correct player to the correct client
        Camera.main.GetComponent<Camera_Follow>().target = gameObject.transform;
        localPlayer = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLocalPlayer)
        {
            return;
        }

        //Vector 2 will hold variables to store inputs and move in 2 dimensions (x, and y)
        var move = new Vector2(CrossPlatformInputManager.GetAxisRaw("Horizontal"), CrossPlatformInputManager.GetAxisRaw("Vertical"));

        // When input stops, input_x and input_y keep the last direction.
        if(move != Vector2.zero){
            anim.SetBool("is_walking", true);
            anim.SetFloat("input_x", move.x);
            anim.SetFloat("input_y", move.y);
        }else{
            anim.SetBool("is_walking", false);
        }

        //Update rigidbody with our inputs so we can walk using a joystick
        rbody.MovePosition(rbody.position + move * Time.deltaTime);
    }
}
