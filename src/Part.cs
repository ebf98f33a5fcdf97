/*
 * Extends GameProp with a public reference to a Body.
 */
using UnityEngine;

public class Part : GameProp {

    public Body body;

}
