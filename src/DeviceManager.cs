/*
 * Turns a level into five tier probabilities that sum to 1, with rate1 taking whatever the higher
 * tiers leave; outside 1 to 100 every higher tier is 0 and rate1 is 1.
 */
using UnityEngine;

public class DeviceManager{
    public static float rate1{get;private set;}
    public static float rate2{get;private set;}
    public static float rate3{get;private set;}
    public static float rate4{get;private set;}
    public static float rate5{get;private set;}

    public static void ChanceLevel(int level){
        rate2 = 0;
        rate3 = 0;
        rate4 = 0;
        rate5 = 0;
        if(level > 0 && level <=  20){
            rate2 =(float)level*0.01f;
        }
        if(level > 20 && level <=  40){
            rate2 = (float)(level - 1)*0.01f;
            rate3 = (float)(level - 21)*0.01f;
        }
        if(level > 40 && level <=  90){
            rate2 = (float)(level - 1)*0.01f;
            rate3 = (float)(level - 21)*0.01f;
            rate4 = (float)(level - 41)*0.01f;
        }
        if(level > 90 && level <= 100){
            rate2 = (float)(level - 1)*0.01f;
            rate3 = (float)(level - 21)*0.01f;
            rate4 = (float)(level - 41)*0.01f;
            rate5 = (float)(level - 91)*0.01f;
        }
        rate1 = 1 - (rate2 + rate3 + rate4 + rate5);
        // At level 70 the raw rates 0.69, 0.49 and 0.29 exceed 1, so rate1 becomes 0 and rate2
        // 0.22; at level 100 rate2 also goes negative and rate3 takes 0.32.
        if(rate1 < 0){
            rate1 = 0;
            rate2 = 1 - (rate3 + rate4 + rate5);
        }
        if(rate2 < 0){
            rate1 = 0;
            rate2 = 0;
            rate3 = 1 - (rate4 + rate5);
        }
    }
}
