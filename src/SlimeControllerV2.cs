/*
 * Runs a networked slime on a two-phase timer each physics step: while paused its velocity is held
 * at zero, and when the pause expires it either steps toward the nearest player within
 * chaseDistance or takes a random velocity. Each [Server] method forwards to a Command that does
 * the work, and CmdStart must cache the rigidbody and seed the counters first.
 */
using UnityEngine;

using UnityEngine.Networking;
/// <summary>
/// Alternates a pause and a move phase; within chase range the pause drops to zero, so it steps
/// toward the player one tick after each move phase.
/// </summary>
public class SlimeControllerV2 : NetworkBehaviour
{
    Rigidbody2D TargetRigidBody;
    Rigidbody2D myRigidbody;

    public float chaseDistance;
    public float chaseSpeed;
    public float timeBetweenMoves;
    /// <summary>
    /// Holds the configured pause so it can be restored after chasing sets timeBetweenMoves to
    /// zero.
    /// </summary>
    float timeBetweenMovesOriginal;

    float timeBetweenMovesCounter;

    public float timeToMove;
    float timeToMoveCounter;

    private bool moving;

    public GameObject[] targets;

    GameObject closest;

    [Server]
    // Start is called before the first frame update
    void Start()
    {
        CmdStart();
        timeBetweenMovesOriginal = timeBetweenMoves;
    }
    //Cmd means to run the function on the servers
    [Command]
    void CmdStart()
    {
        timeBetweenMovesOriginal = timeBetweenMoves;
        myRigidbody = GetComponent<Rigidbody2D>();
        timeBetweenMovesCounter = timeBetweenMoves;
        timeToMoveCounter = timeToMove;
    }

    [Server]
    // Update is called once per frame
    void FixedUpdate()
    {
        CmdFixedUpdate();
    }
    [Command]
    void CmdFixedUpdate(){
        if(moving){
            timeToMoveCounter -= Time.deltaTime;
            // Example: with timeToMove 1 and 0.02 s steps, the counter first goes negative after
            // about 51 steps.
            if(timeToMoveCounter < 0f){
                moving = false;
                timeBetweenMovesCounter = timeBetweenMoves;
                
            }

        } else {
            timeBetweenMovesCounter -= Time.deltaTime;
            // Zeroing velocity on each paused step stops the drift set by a random move.
            myRigidbody.velocity = Vector2.zero;

            if (timeBetweenMovesCounter < 0f)
            {
                moving = true;
                timeToMoveCounter = timeToMove;
                // Inclusive range check; with no player yet it moves randomly.
                if(ClosestPlayer() != null && chaseDistance >= Vector2.Distance(this.gameObject.transform.position, ClosestPlayer().transform.position)){
                    timeBetweenMoves = 0f;
                    ChasePlayer();

                } else{
                    timeBetweenMoves = timeBetweenMovesOriginal;
                    MoveRandomly();
                }


            }
        }
    }

    [Server]
    public void MoveRandomly(){
        CmdMoveRandomly();
    }

    [Command]
    public void CmdMoveRandomly(){
        Debug.Log("Moving randomly!");
            myRigidbody.velocity = Vector3.zero;
            // Each axis is drawn from -1 to 1 and scaled by chaseSpeed, so diagonal speed can
            // reach about 1.41 times chaseSpeed.
            myRigidbody.velocity = new Vector3(Random.Range(-1f, 1f) * chaseSpeed, Random.Range(-1f, 1f) * chaseSpeed, 0f);
    }

    [Server]
    public void ChasePlayer(){
        CmdChasePlayer();
    }

    [Command]
    public void CmdChasePlayer(){
        Debug.Log("Chasing Player!");
        Debug.Log("Closest Player is: " + ClosestPlayer().name);

        TargetRigidBody = ClosestPlayer().GetComponent<Rigidbody2D>();
        // Moves the position directly by at most chaseSpeed times the step time, without passing
        // the target.
        myRigidbody.position =  Vector3.MoveTowards(myRigidbody.position, TargetRigidBody.position, chaseSpeed * Time.deltaTime);
    }

    public GameObject ClosestPlayer(){
        

        GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;

        foreach (GameObject go in gos)
        {
            Vector3 offset = go.transform.position - position;
            float curDistance = offset.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }

        // With no Player-tagged objects, the loop sets nothing and returns the field from an
        // earlier call, null at first.
        return closest;
    }

}
