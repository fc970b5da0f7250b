/*
 * Moves any object entering this trigger to warpTarget's position.
 */
using UnityEngine;

public class Warp : MonoBehaviour
{
    public Transform warpTarget;
    private void OnTriggerEnter2D(Collider2D other){
        Debug.Log("Warping!");
        other.gameObject.transform.position = warpTarget.position;
    }
}
