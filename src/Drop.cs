/*
 * A clickable dropped item. On Start it hides the click effect and listens for clicks on its
 * GameImage; with a nonzero time it either collects itself or destroys itself after that many
 * seconds. Collecting hides the image, swaps the drop effect for the click effect, adds
 * ParticleAutoDestruction, and raises onDrop with obj.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


#region 掉落物组件
public class Drop : MonoBehaviour
{
    public DropEvent onDrop { get; set; } = new DropEvent();

    public ParticleSystem dropEffect;
    public ParticleSystem clickEffect;

    public virtual object obj { get; set; }
    protected virtual int time { get { return 0; } }
    protected virtual bool drop { get { return true; } }

    void Start()
    {
        clickEffect.Stop();
        clickEffect.gameObject.SetActive(false);
        GetComponentInChildren<GameImage>().onMouseClick.AddListener(OnMouseClickHandle);

        // The base time is 0, so a plain Drop waits for a click. The subclasses set 10 and keep
        // drop true, so they collect themselves after 10 seconds.
        if (time != 0)
        {
            if (drop)
            {
                // Invoke finds methods by name, so renaming GetDrop or Destroy silently stops
                // these timers.
                Invoke("GetDrop", time);
            }
            else
            {
                Invoke("Destroy", time);
            }
        }
    }

    void Destroy()
    {
        Object.Destroy(gameObject);
    }

    void OnMouseClickHandle(GameImage image)
    {
        // Cancelling first stops the pending timer from collecting the same drop a second time.
        CancelInvoke("GetDrop");
        GetDrop();
    }

    public virtual void GetDrop()
    {
        GetComponentInChildren<Image>().enabled = false;
        dropEffect.gameObject.SetActive(false);
        clickEffect.gameObject.SetActive(true);
        clickEffect.Play();
        gameObject.AddComponent<ParticleAutoDestruction>();
        onDrop.Invoke(obj);
    }

    public class DropEvent : UnityEvent<object> { }
}

#endregion

#region 使用者代码
public class DropEquip : Drop
{
    protected override int time { get { return 10; } }
}

public class DropMP : Drop
{
    protected override int time { get { return 10; } }
}


public class DropPet : Drop
{
    public ParticleSystem glow;
    /// <summary>
    /// Only the setter is overridden, so reading obj still uses the base getter.
    /// </summary>
    public override object obj
    {
        set
        {
            base.obj = value;
            var main = glow.main;
            // value must be a pet id string; the glow colour follows that pet's grade.
            main.startColor = EquipUtils.GetEquipColor(PetManager.GetPetGrade(value as string));
        }
    }

    protected override int time { get { return 10; } }


}
#endregion
