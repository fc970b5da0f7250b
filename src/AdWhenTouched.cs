/*
 * Shows a Unity Ads advertisement when the local player's instance first collides with a
 * Player-tagged object, then sets a flag that blocks further ads.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using UnityEngine.Networking;

//This script checks if a slime has touched a player. If so, ads appear.
public class AdWhenTouched : NetworkBehaviour
{

    public GameObject currentPlayer;

    public bool hasTriggered;
    
    void OnCollisionEnter2D(Collision2D collision){
        if(isLocalPlayer){
            if(collision.gameObject.tag == "Player" && !hasTriggered){
                Debug.Log("Slime collided with " + currentPlayer.name);
                ShowAd();
                // The flag is set even if the ad was not ready, so that ad is not retried.
                hasTriggered = true;

            } else {
                return;
            }
        } else {
            return;
        }
        
    }
    public void ShowAd(){
        if(Advertisement.IsReady()) {
            Advertisement.Show();
        }else{
            Debug.Log("Ad not ready!");
        }
        

    }
}
