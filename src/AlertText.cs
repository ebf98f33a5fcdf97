/*
 * A floating message that moves to local Y 250 over one second using DOTween, then destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AlertText : MonoBehaviour
{
    public Text text;

    void Start()
    {
        transform.DOLocalMoveY(250, 1 ).OnComplete(() =>
         {
             Destroy(gameObject);
         });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
