using UnityEngine;

/// <summary>
/// Holds no behaviour; the Unity callbacks are empty.
/// </summary>
public class RewardPanel : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
