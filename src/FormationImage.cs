/*
 * Colours the child Images that Awake collects once, using a list of ints: entry i colours Image i
 * green when it is zero and red otherwise, so Set needs Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FormationImage : MonoBehaviour
{
    ///阵法图
    private Image[] imageList;

    private void Awake()
    {
        imageList = GetComponentsInChildren<Image>();
    }

    public void Set(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == 0) imageList[i].color = Color.green;
            else imageList[i].color = Color.red;
        }
    }
}
