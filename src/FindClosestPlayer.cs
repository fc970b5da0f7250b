/*
 * Scans all Player-tagged objects and returns the one nearest this object; Example logs that
 * object's name.
 */
using UnityEngine;

//This script finds the closest player based on the game objects current position
public class FindClosestPlayer : MonoBehaviour
{
    GameObject closest;

    public GameObject ClosestPlayer(){
        
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Player");
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;

        foreach (GameObject go in gos)
        {
            Vector3 offset = go.transform.position - position;
            // Squared distance orders objects the same as true distance without a square root, and
            // strict < keeps the first found on ties.
            float curDistance = offset.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }

        return closest;
    }
    public void Example(){
        Debug.Log("Closest player is: " + ClosestPlayer().name);
    }
}
