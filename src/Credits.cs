/*
 * Shows the remaining credits on this object's TextMesh every frame and raises the static win and
 * lose flags that other scripts poll.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    private int current;
    static private int win;
    static private int lose;
    static private int creditCount;
    private int maxPrizes;
    

    // Start is called before the first frame update
    void Start()
    {
        maxPrizes = 6;
        current = 10;
        win = lose = 0;
    }

    static public int getWin()
    {
        return win;
    }

    static public int getLose()
    {
        return lose;
    }

    // Update is called once per frame
    void Update() 
    {
        // Ten starting credits, plus five per prize from Hole, minus one per drop from Cube: 3
        // drops and 1 prize give 10 + 5 - 3 = 12.
        creditCount = current + Hole.GetCredits() - Cube.GetCredits();
        TextMesh text = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
        text.text = creditCount.ToString();

        if (maxPrizes <= Hole.GetPrizeCount())
        {
            win = 1;
        }
        // Lose needs no credits left, no prize on the hook and the claw at rest.
        if (creditCount == 0 && hook.GetCount() == 0 && Cube.getHookMoving() == 0)
        {
            lose = 1;
        }
    }
}
