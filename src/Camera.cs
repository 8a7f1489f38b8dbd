using UnityEngine;

/// <summary>
/// Orbits this object around refref; every move ends with LookAt so the view stays aimed at refref
/// whatever the path.
/// </summary>
public class Camera : MonoBehaviour
{
    public GameObject refref;
    public float speed = 1.5f;

    private void RotateUpwards()
    {
        // Rotating the offset from refref about the camera's left axis turns it around refref, not around
        // its own pivot; the negative angle tilts one way and RotateDownwards uses the positive.
        Quaternion camAngle = Quaternion.AngleAxis(-speed * Time.deltaTime, -transform.right);
        Vector3 relativePos = transform.position - refref.transform.position;
        relativePos = camAngle * relativePos;
        transform.position = refref.transform.position + relativePos;
        transform.LookAt(refref.transform);
    }

    private void RotateDownwards()
    {
        Quaternion camAngle = Quaternion.AngleAxis(speed * Time.deltaTime, -transform.right);
        Vector3 relativePos = transform.position - refref.transform.position;
        relativePos = camAngle * relativePos;
        transform.position = refref.transform.position + relativePos;
        transform.LookAt(refref.transform);
    }

    private void RotateRight()
    {
        // Horizontal orbit uses world up, so the camera's height above refref stays the same while
        // it circles.
        transform.RotateAround(refref.transform.position, Vector3.up, -speed * Time.deltaTime);
        transform.LookAt(refref.transform);
    }

    private void RotateLeft()
    {
        transform.RotateAround(refref.transform.position, Vector3.up, speed * Time.deltaTime);
        transform.LookAt(refref.transform);
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.LookAt(refref.transform);
    }

    // Update is called once per frame
    void Update()
    {
        // A 0.5 dead zone means small stick drift does nothing; rotation speed is speed degrees
        // per second, not scaled by how far the axis is pushed.
        if (Input.GetAxis("Vertical") >= 0.5)
        {
            RotateUpwards();
        }
        if (Input.GetAxis("Vertical") <= -0.5)
        {
            RotateDownwards();
        }
        if (Input.GetAxis("Horizontal") >= 0.5)
        {
            RotateRight();
        }
        if (Input.GetAxis("Horizontal") <= -0.5)
        {
            RotateLeft();
        }
    }
}
