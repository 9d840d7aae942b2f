/*
 * Lets the player turn the grid object by dragging the pointer around it.
 */
using System;
using UnityEngine;

public class Rotat : MonoBehaviour
{
    public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;
    public Camera myCam;
    Vector3 screenPos;
    float angleOffset;
    void Start () {
	}
    Vector3 screenPoint;
    Vector3 offset;
    public Vector3 myPos;
    public int Sortorder;

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {

            screenPos = myCam.WorldToScreenPoint(GameObject.Find("grid").transform.position);
            Vector3 vec2 = Input.mousePosition - screenPos;
            // The offset is the grid's angle minus the pointer's angle around the grid's screen
            // centre, so the grid does not snap on press. A grid at 30° and a pointer at 90° give
            // -60.
            angleOffset = (Mathf.Atan2(GameObject.Find("grid").transform.right.y, GameObject.Find("grid").transform.right.x) - Mathf.Atan2(vec2.y, vec2.x)) * Mathf.Rad2Deg;

        }
        if (Input.GetMouseButton(0))
        {
            Vector3 vec2 = Input.mousePosition - screenPos;
            float ang = Mathf.Atan2(vec2.y, vec2.x) * Mathf.Rad2Deg;
            // If the pointer then moves to 120°, the grid is set to 120 + (-60) = 60°.
            GameObject.Find("grid").transform.eulerAngles = new Vector3(0f, 0f, ang + angleOffset);

        }
    }
}
