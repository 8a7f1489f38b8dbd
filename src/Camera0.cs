/*
 * Pitches and yaws this object's own rotation from the "Vertical" and "Horizontal" axes, but only
 * when an axis reads exactly 1 or -1. Each turn is one degree per frame, not scaled by
 * Time.deltaTime. Pitch is limited by the current Euler x angle, and yaw is applied with the
 * current rotation taken off around it.
 */
using UnityEngine;

public class Camera0 : MonoBehaviour
{
    public Vector3 pos;
    public Quaternion rot;
    

    private void RotateUpwards()
    {
        rot = transform.rotation;
        // eulerAngles reports x between 0 and 360, so pitching up runs only while x is below 50 or
        // at least 100.
        if (rot.eulerAngles.x < 50 && rot.eulerAngles.x > -10 || rot.eulerAngles.x >= 100)
        {
            transform.Rotate(1f, 0f, 0f);
        }

    }

    private void RotateDownwards()
    {
        rot= transform.rotation;
        if(rot.eulerAngles.x > 0 && rot.eulerAngles.x < 100)
        {
            transform.Rotate(-1f, 0f, 0f);
        }

    }

    private void RotateRight()
    {
        rot = transform.rotation;
        // rot is a struct copy read before these calls, so the same angles are removed and then
        // put back around the one-degree yaw.
        transform.Rotate(-rot.eulerAngles.x, -rot.eulerAngles.y, -rot.eulerAngles.z);
        transform.Rotate(0f, -1f, 0f);
        transform.Rotate(rot.eulerAngles.x, rot.eulerAngles.y, rot.eulerAngles.z);
    }

    private void RotateLeft()
    {
        rot = transform.rotation;
        transform.Rotate(-rot.eulerAngles.x, -rot.eulerAngles.y, -rot.eulerAngles.z);
        transform.Rotate(0f, 1f, 0f);
        transform.Rotate(rot.eulerAngles.x, rot.eulerAngles.y, rot.eulerAngles.z);
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetAxis("Vertical") == 1)
        {
            RotateUpwards();
        }
        if (Input.GetAxis("Vertical") == -1)
        {
            RotateDownwards();
        }
        if(Input.GetAxis("Horizontal") == 1)
        {
            RotateRight();
        }
        if(Input.GetAxis("Horizontal") == -1)
        {
            RotateLeft();
        }
    }
}
