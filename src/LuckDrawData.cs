using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one reel cell's colour swatch and label.
/// </summary>
public class LuckDrawData : MonoBehaviour {
    public Image image;
    public Text text;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
