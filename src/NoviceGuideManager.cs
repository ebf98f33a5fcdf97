/*
 * Holds shared static integer fields, all starting at zero, that any code can read and set.
 */
using UnityEngine;
using UnityEngine.UI;

//无尽新手保护
public class NoviceGuideManager
{
    public static int upgradePlayer = 0;
    public static int upgradePet = 0 ;
    public static int dropPet = 0 ;
    public static int dropEquip = 0 ;
    public static int openHero = 0 ;
    public static int openPet = 0 ;
    public static int openEquip = 0 ;
}
