/*
 * Keeps at most one effector of each type per skill. Any typed property creates its effector on
 * first access and stores it both in a dictionary keyed by type and in a list in creation order.
 * The list drives Update, Destroy and tip, so only effectors that have been accessed at least once
 * take part. Each new effector has this manager's skill assigned before it is returned.
 */
using Assets.Scripts.Manager.Skill.Effector;
using System;
using System.Collections.Generic;

public class SkillEffectorManager
{
    private Skill skill;
    /// <summary>
    /// Each property calls Get, so just reading one creates and registers its effector.
    /// </summary>
    public CircleSkillEffector circle => Get<CircleSkillEffector>();
    public RectSkillEffector rect => Get<RectSkillEffector>();
    public BoomSkillEffector boom => Get<BoomSkillEffector>();
    public LightningChainSkillEffector lightningChain => Get<LightningChainSkillEffector>();
    public SplitSkillEffector split => Get<SplitSkillEffector>();
    public MapGunSkillEffector mapGun => Get<MapGunSkillEffector>();
    public SprayFireSkillEffector sprayFire => Get<SprayFireSkillEffector>();
    public InfiniteBallSkillEffector infiniteBall => Get<InfiniteBallSkillEffector>();
    public EarthquakeSkillEffector earthquake => Get<EarthquakeSkillEffector>();
    public ShockingThunderclapSkillEffector shockingThunderclap => Get<ShockingThunderclapSkillEffector>();
    public SuckingHpBuffSkillEffector suckingHpBuff => Get<SuckingHpBuffSkillEffector>();
    public FlameCloakSkillEffector flameCloak => Get<FlameCloakSkillEffector>();
    public DrawSwordSkillEffector drawSword => Get<DrawSwordSkillEffector>();
    public IceBlastSkillEffector iceBlast => Get<IceBlastSkillEffector>();
    public FireBlastSkillEffector fireBlast => Get<FireBlastSkillEffector>();
    public ThunderBlastSkillEfector thunderBlast => Get<ThunderBlastSkillEfector>();
    public RepelBlastSkillEffector repelBlast => Get<RepelBlastSkillEffector>();
    public StunSkillEffector stun => Get<StunSkillEffector>();
    public ReflectAttackSkillEffector reflectAttack => Get<ReflectAttackSkillEffector>();
    public InjuryFreeSkillEffector injuryFree => Get<InjuryFreeSkillEffector>();
    public ShieldSkillEffector shield => Get<ShieldSkillEffector>();
    public HealingAttackSkillEffector healingAttack => Get<HealingAttackSkillEffector>();
    public HealingSelfSkillEffector healingSelf => Get<HealingSelfSkillEffector>();
    public HealingTargetSkillEffector healingTarget => Get<HealingTargetSkillEffector>();
    public RecoverySkillEffector recovery => Get<RecoverySkillEffector>();

    public AttackPropertySkillEffector attack => Get<AttackPropertySkillEffector>();
    public DefensePropertySkillEffector defense => Get<DefensePropertySkillEffector>();
    public TreatmentPropertySkillEffector treatment => Get<TreatmentPropertySkillEffector>();

    public AttackSkillEffector attackBuff => Get<AttackSkillEffector>();
    public AttackSpeedSkillEffector attackSpeedBuff => Get<AttackSpeedSkillEffector>();
    public DefenseSkillEffector defenseBuff => Get<DefenseSkillEffector>();

    /// <summary>
    /// Creation order, which is also the order of Update calls and of the parts of tip.
    /// </summary>
    private List<SkillEffector> list = new List<SkillEffector>();
    /// <summary>
    /// Type-to-instance lookup behind Get, holding the same objects as list.
    /// </summary>
    private Dictionary<Type, SkillEffector> dic = new Dictionary<Type, SkillEffector>();

    public SkillEffectorManager(Skill skill)
    {
        this.skill = skill;
    }

    public void Update()
    {
        foreach (var item in list)
        {
            item.Update();
        }
    }

    /// <summary>
    /// Only clears each effector's callbacks through DestroyEvent; the instances stay in list and
    /// dic.
    /// </summary>
    public void Destroy()
    {
        foreach (var item in list)
        {
            item.DestroyEvent();
        }
    }

    public string tip
    {
        get
        {
            string tip = "";
            foreach (var item in useSkillEffector)
            {
                // Effector tips "A" and "B" give "A,B,", and TrimEnd then strips the trailing
                // comma to leave "A,B".
                tip += item.tip + ",";
            }
            tip = tip.TrimEnd(',');
            return tip;
        }
    }

    /// <summary>
    /// Exposes the internal list itself, not a copy.
    /// </summary>
    public List<SkillEffector> useSkillEffector => list;

    private T Get<T>() where T : SkillEffector
    {
        var key = typeof(T);
        // A repeated access returns the stored instance, so values set through one access stay in
        // place for later ones.
        if (dic.ContainsKey(key))
            return dic[key] as T;

        // Activator.CreateInstance needs a public parameterless constructor on T.
        var se = Activator.CreateInstance(typeof(T)) as SkillEffector;
        se.skill = skill;
        list.Add(se);
        dic[key] = se;
        return se as T;
    }
}
