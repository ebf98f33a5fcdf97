/*
 * Scatters four debris bodies using the offset from the force point times force, masked per axis
 * so top and down pieces move only vertically and left and right pieces only horizontally, each at
 * its own scale.
 */
using UnityEngine;

public class CorpseIce : MonoBehaviour {

	public Rigidbody2D debrisTop;
    public Rigidbody2D debrisDown;
    public Rigidbody2D debrisLeft;
    public Rigidbody2D debrisRight;

    //死亡的位置，调用受力后产生的位置，受力大小
	public void Force(Vector3 deadPoint,Vector3 forcePoint,Vector2 force)
    {
        debrisTop.AddForce((deadPoint-forcePoint) * force * new Vector2(0,1.3f));
        debrisDown.AddForce((deadPoint - forcePoint) * force * new Vector2(0,0.8f));
        debrisLeft.AddForce((deadPoint - forcePoint) * force * new Vector2(1.1f,0));
        debrisRight.AddForce((deadPoint - forcePoint) * force * new Vector2(0.8f,0));
    }
}
