/*
 * Adds damage per id into a running BigInteger total and, on every call, rewrites the dps panel
 * with one line per id in dictionary order.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

public class DpsManager{
    public static Dictionary<string,BigInteger> dps = new Dictionary<string, BigInteger>();
    
    public static void Dps(string id ,BigInteger value){
        if(!dps.ContainsKey(id)){
            dps.Add(id, value);
        }else{
            dps[id] += value;
        }
        string str = "";
        foreach (var item in dps){
            str += item.Key + "   " + dps[item.Key] + "\n";
        }
        MonoSingleton<UIManager>.Instance.dpsPanel.text.text = str;
    }
}
