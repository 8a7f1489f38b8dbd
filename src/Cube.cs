/*
 * Steers the claw in x and z from "Horizontal2" and "Vertical2". On "Jump" it either lowers and
 * raises the claw for one credit or, when hook reports a held prize, runs a one-second release.
 * The static hookMoving switches Update between steering and the timed sequence. The static
 * release tells hook to drop its pull, and decreaseCredits feeds Credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cube : MonoBehaviour
{
    public float moveSpeed;
    public float descendSpeed;
    public float timeDescent;
    public float timeWait;
    public float timeRetract;
    public float timeRelease;
    static private int release;
    static private int decreaseCredits;
    static private float hookMoving;
    
    static public int GetCredits()
    {
        return decreaseCredits;
    }

    static public int GetReleased()
    {
        return release;
    }

    static public float getHookMoving()
    {
        return hookMoving;
    }

    /// <summary>
    /// Each timer is -1 when idle and counts up from 0 when active. The phases chain descent for
    /// 2.5 s, a wait of 0.5 s and retraction for 2.5 s, then steering resumes.
    /// </summary>
    private void LowerHook()
    {
        if (timeDescent >= 0)
        {
            transform.Translate(0f, -descendSpeed * Time.deltaTime, 0f);
            timeDescent += Time.deltaTime;
        }
        if (timeDescent > 2.5)
        {
            // Undoes the last frame's overshoot so the depth is 3 × 2.5 = 7.5 units; at
            // timeDescent 2.52 the claw moves back up 3 × 0.02 = 0.06.
            transform.Translate(0f, descendSpeed * (timeDescent - 2.5f), 0f);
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
            transform.Translate(0f, -descendSpeed * (timeRetract - 2.5f), 0f);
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
        // A step that takes world x past ±4.4 is reversed using the same axis value, which Unity
        // holds fixed within a frame.
        if (transform.position[0] < -4.4 || transform.position[0] > 4.4)
        {
            transform.Translate(-moveSpeed * Input.GetAxis("Horizontal2") * Time.deltaTime, 0f, 0f);
        }

        transform.Translate(0f, 0f, moveSpeed * Input.GetAxis("Vertical2") * Time.deltaTime);
        if (transform.position[2] < -4.4 || transform.position[2] > 4.4)
        {
            transform.Translate(0f, 0f, -moveSpeed * Input.GetAxis("Vertical2") * Time.deltaTime);
        }

        if (Input.GetButton("Jump"))
        {
            if (hook.GetCount() >= 1)
            {
                release = 1;
                timeRelease = 0;
                hookMoving = 1;
            }
            else
            {
                // Only a drop with an empty hook spends a credit; releasing a held prize costs
                // nothing.
                decreaseCredits++;
                timeDescent = 0;
                hookMoving = 1;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = 1.5f;
        descendSpeed = 3f;
        timeDescent = -1f;
        timeWait = -1f;
        timeRetract = -1f;
        timeRelease = -1f;
        hookMoving = 0;
        decreaseCredits = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Both checks run in order, so a drop started by MoveHook begins lowering in the same
        // frame.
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
