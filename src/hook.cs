/*
 * Each physics step, counts the rigidbodies near the hook, skipping the claw's own parts by name,
 * and pulls each one with a negative explosion force. The static count and last prize are read by
 * Cube, Credits, xAxis and zAxis. Update sets force and radius to zero while Cube reports a
 * release, which stops the pull.
 */
using UnityEngine;

public class hook : MonoBehaviour
{
    
    public Vector3 m_Position ;
    public float m_Radius;
    public float m_Force;
    static private Collider prize;
    static private int count;
    private Vector3 pos;

    static public Collider GetPrize()
    {
        return prize;
    }

    static public int GetCount()
    {
        return count;
    }

    void FixedUpdate()
    {
        // count restarts every step, but prize keeps its last value until another collider is
        // found.
        count = 0;

        Collider[] overlap = Physics.OverlapSphere(transform.position, m_Radius);
        
        foreach (var item in overlap)
        {
            
            Rigidbody hit = (Rigidbody)item.gameObject.GetComponent(typeof(Rigidbody));   
            if (hit == null || item.name == "Hook" || item.name == "Link1" || item.name == "Link2" || item.name == "Link3"
                || item.name == "Link4" || item.name == "Link5" || item.name == "Link6" || item.name == "Link7" || item.name == "Cube")
            {
                continue;
            }
            else
            {
                prize = item;
                count++;

                // The pull is centred on transform.position + m_Position, which can differ from
                // the sphere centre used for detection.
                hit.AddExplosionForce(m_Force*-1, transform.position + m_Position, m_Radius);  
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
        m_Force = 75f;
        m_Radius = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        pos = transform.position;
        if (Cube.GetReleased() == 0)
        {
            m_Force = 75f;
            m_Radius = 0.3f;
        }
        else
        {
            m_Force = 0f;
            m_Radius = 0f;
        }
    }

}
