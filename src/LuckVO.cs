/*
 * Holds one reel entry: a name, an id and a display color.
 */
using UnityEngine;

public class LuckVO {

    public string name;
    public string id;
    public Color head;
}
