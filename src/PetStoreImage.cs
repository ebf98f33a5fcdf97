/*
 * A shop tile for a pet model. Setting petModel rebuilds the star row with one star per grade,
 * sets the head sprite and shows the price that PetManager.GetPetGold returns for that grade. A
 * null model hides the image and clears the price text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PetStoreImage : PetImage
{
    public GameObject starBox;
    public UnityEngine.Object star;
    public Text goldText;    //金币文本

    public override PetModel petModel
    {
        set
        {
            base.petModel = value;
            image.gameObject.SetActive(value != null);
            // Existing stars are removed first so that grades do not accumulate across
            // assignments.
            if (starBox != null)
                foreach (Transform t in starBox.transform)
                {
                    Destroy(t.gameObject);
                }
            if (value != null)
            {
                image.sprite = PetManager.GetPetHead(value.id);
                if (starBox != null)
                {
                    for (int i = 0; i < petModel.grade; i++)
                    {
                        Instantiate(star, starBox.transform);
                    }
                }
            }
            goldText.text = value != null ? PetManager.GetPetGold(value.grade).ToString() : string.Empty;
        }
    }
}
