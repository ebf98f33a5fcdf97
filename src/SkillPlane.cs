using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillPlane : MonoBehaviour
{
    public GameObject box;
    /// <summary>
    /// Adds one mini card to the box per call; earlier cards stay.
    /// </summary>
    public void SetCard(Card card)
    {
        ObjectProp.Instantiate("UI/MiniCard", box.transform).GetComponent<MiniCard>().SetCard(card);
    }
    public List<CardBox> cardList = new List<CardBox>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
