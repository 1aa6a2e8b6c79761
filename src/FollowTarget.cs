/*
 * Moves this object after the player transform in two passes each frame. Update eases it toward a
 * point offset beside the player, on the side the player last moved toward. LateUpdate, which
 * Unity runs after every Update, then steps it toward a point above and behind the player and
 * turns it to face the player. FindPlayer snaps the object to the side point and seeds the
 * direction tracking.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {
    public bool faceLeft;

    public Transform player;

    /// <summary>
    /// Rounded player x from the previous frame, compared each Update to find the direction of
    /// travel.
    /// </summary>
    private int lastX;

    public float distance;
    public float height;
    public float positionDamping;
    public float rotationDamping;


    public float damping = 1.5f;
    public Vector3 offset = new Vector3(2.0f, 1.0f ,1.0f);

    public void FindPlayer(bool playerFaceLeft) {
        // Seeding lastX here keeps the next Update from comparing against a stale value and
        // flipping sides.
        lastX = Mathf.RoundToInt(player.position.x);
        if(playerFaceLeft) transform.position = new Vector3(player.position.x - offset.x, player.position.y + offset.y, player.position.z + offset.z);
        else transform.position = new Vector3(player.position.x + offset.x, player.position.y + offset.y, player.position.z + offset.z);
    }

    void Update() {
        if(player) {
            int currentX = Mathf.RoundToInt(player.position.x);
            // Equal rounded values keep the current side. For example, x moving from 3.4 to 3.6
            // rounds from 3 to 4 and faces right.
            if (currentX > lastX) {
                //face right                
                faceLeft = false;
            }
            else if (currentX < lastX) {
                //face left                
                faceLeft = true;
            }
            lastX = Mathf.RoundToInt(player.position.x);

            Vector3 target;
            if (faceLeft) {
                target = new Vector3(player.position.x - offset.x, player.position.y + offset.y, player.position.z + offset.z);
            }
            else {
                target = new Vector3(player.position.x + offset.x, player.position.y + offset.y, player.position.z + offset.z);        
            }
            // Each frame covers the fraction damping*deltaTime of the remaining gap, e.g. 1.5*0.02
            // = 3%.
            Vector3 currentPosition = Vector3.Lerp (transform.position, target, damping*Time.deltaTime);
            transform.position = currentPosition;
        }
    }
    /// <summary>
    /// Unity calls this when the component is added or reset in the editor, giving LateUpdate its
    /// default follow values.
    /// </summary>
    public void Reset() {
        distance = 3.0f;
        height = 1.0f;
        positionDamping = 6.0f;
        rotationDamping = 60.0f;
    }
    public void LateUpdate () { 
        if(player) {
            Vector3 wantedPosition = player.position + player.up*height - player.forward*distance;
            Quaternion wantedRotation = Quaternion.LookRotation(player.position - transform.position, player.up);
            transform.position = Vector3.MoveTowards (transform.position, wantedPosition, positionDamping * Time.deltaTime);
            transform.rotation = Quaternion.RotateTowards (transform.rotation, wantedRotation, rotationDamping * Time.deltaTime);
        }
    }
}
