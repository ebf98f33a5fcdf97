/*
 * SceneController subclass whose own Start and Update methods are empty.
 */
using UnityEngine;

public class PrizeSceneController : SceneController
{


    void Start()
    {

    }

    void Update()
    {

    }
}
