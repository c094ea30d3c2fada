/*
 * Draws a sphere gizmo of radius 1 in the editor at this object's position and at the position of
 * each child transform below it.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointGizmos_Script: MonoBehaviour {

    void OnDrawGizmos()
    {
        Transform[] waypoints = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform waypoint in waypoints)
        {
            Gizmos.DrawSphere(waypoint.position, 1);
        }
    }

   
}
