/*
 * Moves this object along x from "Horizontal2" and, on "Jump", runs a timed drop-and-retract or a
 * one-second release, depending on whether hook holds a prize. The instance field hookMoving
 * blocks steering during a sequence. The static release marks a running release, and each phase
 * hands over by setting the next timer to 0.
 */
using UnityEngine;

public class zAxis : MonoBehaviour
{
    public float moveSpeed;
    public float descendSpeed;
    public float timeDescent;
    public float timeWait;
    public float timeRetract;
    public float timeRelease;
    static private int release;
    public float hookMoving;

    static public int GetReleased()
    {
        return release;
    }

    private void LowerHook()
    {
        if (timeDescent >= 0)
        {
            transform.Translate(0f, -descendSpeed * Time.deltaTime, 0f);
            timeDescent += Time.deltaTime;
        }
        // Descent ends on the first frame past 2.5 s without trimming the extra travel. At 50
        // frames per second that is about 126 frames, or 7.56 units, and retraction climbs back by
        // about the same.
        if (timeDescent > 2.5)
        {
            timeDescent = -1;
            timeWait = 0;
        }

        if (timeWait >= 0)
        {
            timeWait += Time.deltaTime;
        }
        if (timeWait > 0.5)
        {
            timeWait = -1;
            timeRetract = 0;
        }

        if (timeRetract >= 0)
        {
            transform.Translate(0f, descendSpeed * Time.deltaTime, 0f);
            timeRetract += Time.deltaTime;
        }
        if (timeRetract > 2.5)
        {
            timeRetract = -1;
            hookMoving = 0;
        }

        if (timeRelease >= 0)
        {
            timeRelease += Time.deltaTime;
        }
        if (timeRelease > 1)
        {
            timeRelease = -1;
            release = 0;
            hookMoving = 0;
        }
    }

    private void MoveHook()
    {
        release = 0;

        transform.Translate(moveSpeed * Input.GetAxis("Horizontal2") * Time.deltaTime, 0f, 0f);
        // A step that takes world x outside -4.4 to 4.4 is reversed using the same axis value.
        if (transform.position[0] < -4.4 || transform.position[0] > 4.4)
        {
            transform.Translate(-moveSpeed * Input.GetAxis("Horizontal2") * Time.deltaTime, 0f, 0f);
        }

        if (Input.GetButton("Jump"))
        {
            // When hook counts a held prize, Jump releases it for one second instead of lowering
            // the claw.
            if (hook.GetCount() >= 1)
            {
                release = 1;
                timeRelease = 0;
                hookMoving = 1;
            }
            else
            {
                timeDescent = 0;
                hookMoving = 1;
            }
        }
    }

    private void DropPrize()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = 1.5f;
        descendSpeed = 3;
        timeDescent = -1;
        timeWait = -1;
        timeRetract = -1;
        timeRelease = -1;
        hookMoving = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (hookMoving == 0)
        {
            MoveHook();
        }
        if (hookMoving == 1)
        {
            LowerHook();
        }
    }
}
