/*
 * Event payload pairing a ball with the part or obstacle it touched.
 */
using UnityEngine;

public class BallCollision
{
    public BaseBall ball;

    public Part part;

    public GameObject obstacle;
}
