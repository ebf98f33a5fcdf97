/*
 * Drives three LuckDraw reels, started either by StartRoll or by pressing S, each with a different
 * Begin argument. Each reel reports its final color through eventColor. When reel 3 reports, the
 * three colors are compared. On a match, eventPrize is raised with 50, count is reset, and 50 ball
 * prefabs are spawned at this transform under its parent.
 */
using UnityEngine;

public class Roll : MonoBehaviour
{
    public LuckDraw roll1, roll2, roll3;
    Color c1, c2, c3;
    public delegate void delegatePrize(int value);
    public event delegatePrize eventPrize;
    public int count = 50;
    // Use this for initialization
    void Start()
    {
        roll1.eventColor += new LuckDraw.delegateColor(RunOver1);
        roll2.eventColor += new LuckDraw.delegateColor(RunOver2);
        roll3.eventColor += new LuckDraw.delegateColor(RunOver3);
    }

    /// <summary>
    /// Only reel 3 triggers the comparison, so reels 1 and 2 must report before it does. Otherwise
    /// the colors from their previous spin are compared.
    /// </summary>
    public void RunOver1(Color c)
    {
        c1 = c;
    }
    public void RunOver2(Color c)
    {
        c2 = c;
    }
    public void RunOver3(Color c)
    {
        c3 = c;
        if (c1 == c2 && c2 == c3)
        {
            eventPrize(50);
            count = 50;
            for (int i = 0; i < 50; i++)
            {
                // Balls are loaded from Resources on each iteration and placed beside this object
                // rather than under it.
                Instantiate(Resources.Load("Ball/BallPfb"), transform.position, transform.rotation, transform.parent);
            }
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            roll1.Begin(0.3f);
            roll2.Begin(0.8f);
            roll3.Begin(1.3f);
        }
    }

    public void StartRoll()
    {
        roll1.Begin(0.3f);
        roll2.Begin(0.8f);
        roll3.Begin(1.3f);
    }
}
