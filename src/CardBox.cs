/*
 * Fills a card panel with a card's name and explanation. The two skill-bearing card types show
 * their skill icon; any other card shows a sprite loaded from Resources by its id.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardBox : MonoBehaviour
{
    public Text cardNameText;
    public Text explainText;
    public Button selectBtn;
    public SkillImage skillImage;
    public Image image;
    public Image bgImage;
	public void SetCard(Card card)
	{
		cardNameText.text = card.name;
		explainText.text = card.explain;
		if (card is Card_9000)
		{
			skillImage.gameObject.SetActive(true);
			image.gameObject.SetActive(false);
			skillImage.SetSkill((card as Card_9000).skill);
		}
		else if (card is Card_10000)
		{
			skillImage.gameObject.SetActive(true);
			image.gameObject.SetActive(false);
			skillImage.SetSkill((card as Card_10000).skill);
		}
		else
		{
			skillImage.gameObject.SetActive(false);
			image.gameObject.SetActive(true);
			// The path is Image/Card/ followed by the id, for example Image/Card/12.
			image.sprite = Resources.Load<Sprite>("Image/Card/"+card.id);
		}
	}
    void Start()
    {

    }

    void Update()
    {

    }
}
