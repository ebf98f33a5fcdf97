/*
 * Pushes the suffering role down once, when initialized; Destroy does not move it back.
 */
using UnityEngine;
public class RepelBuffEffect : BuffEffect
{
    private float repel = 0;
    public RepelBuffEffect(float value = 2)
    {
        repel = value;
    }

    public override void Init()
    {
        // Irresistible roles are left in place; otherwise a local y of 5 with repel 2 ends at 3.
        if (buff.sufferRole.irresistible) return;
        buff.sufferRole.transform.localPosition = new Vector3(buff.sufferRole.transform.localPosition.x, buff.sufferRole.transform.localPosition.y-repel, buff.sufferRole.transform.localPosition.z);
    }
}
