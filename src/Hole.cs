using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Chute: every rigidbody in m_Radius other than the claw's own parts counts as delivered, adds
/// credits and is destroyed.
/// </summary>
public class Hole : MonoBehaviour
{
    static private int increaseCredits;
    static private int nrPrizes;
    static private int multiply5;
    private Vector3 pos;
    private Vector3 size;
    public Vector3 m_Position;
    public float m_Radius;

    static public int GetCredits()
    {
        // Each delivered prize is worth 5 credits.
        return increaseCredits * multiply5;
    }

    static public int GetPrizeCount()
    {
        return nrPrizes;
    }

    void FixedUpdate()
    {
        Collider[] overlap = Physics.OverlapSphere(transform.position, m_Radius);

        foreach (var item in overlap)
        {
            Rigidbody hit = (Rigidbody)item.gameObject.GetComponent(typeof(Rigidbody));
            // The claw parts are left out by name, so renaming any of them in the scene would make
            // the chute count and destroy it.
            if (hit == null || item.name == "Hook" || item.name == "Link1" || item.name == "Link2" || item.name == "Link3" ||
                item.name == "Link4" || item.name == "Link5" || item.name == "Link6" || item.name == "Link7" || item.name == "Cube")
            {
                continue;
            }
            else
            {
                increaseCredits++;
                nrPrizes++;
                // Destroy takes effect at end of frame, so the collider is switched off at once to keep
                // the frame's later physics steps from counting it again.
                item.enabled = false;
                Destroy(item.gameObject);
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(pos, m_Radius);
    }

    // Start is called before the first frame update
    void Start()
    {
        multiply5 = 5;
        nrPrizes = 0;
        increaseCredits = 0;
        // Overrides the Inspector radius, so the gizmo and overlap always use 1.1.
        m_Radius = 1.1f;
        pos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
