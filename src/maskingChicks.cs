/*
 * Fills the rectangle from start_point (top left) to end_point (bottom right) with mask copies on
 * a 0.2-unit grid, all parented to parent.
 */
using UnityEngine;

public class maskingChicks : MonoBehaviour
{
    public string Tag_String = "";
    public GameObject maskToInstintiate, parent, start_point, end_point;
    Vector3 start_axis, end_axis;
    bool ch;
    // Use this for initialization
    void Start()
    {
        start_axis = start_point.transform.position;
        end_axis = end_point.transform.position;
        instantiate_fun();
    }

    void instantiate_fun()
    {
        // Rows step down and columns step right, so an end above or left of the start gives no
        // copies; a 1-unit span gives about five copies per axis.
        for (float i = start_axis.y; i > end_axis.y; i -= 0.2f)
        {
            for (float j = start_axis.x; j < end_axis.x; j += 0.2f)
            {
                GameObject mask = Instantiate(maskToInstintiate, new Vector3(j, i, 0f), Quaternion.identity);
                mask.transform.parent = parent.transform;
            }
        }
    }
}
