/// <summary>
/// Base for skills that act on the balls the role shoots. InitRole subscribes to the role's
/// BaseShootController: before each attack, WantShootHandle sets the effect flag from BallShootPR,
/// and the flag's setter adds or removes effectURL in the attack controller's bulletStyleList. On
/// each shot, ShootHandle checks the flag, and if it is set it calls BallShoot and subscribes to
/// the ball's events. Those events pass through the probability keys into empty hooks that
/// subclasses override. BallDeadHandle unsubscribes from the ball, and Destroy unsubscribes from
/// the controller and clears the flag.
/// </summary>
public class BallSkill : Skill
{
    /// <summary>
    /// 导弹发射概率
    /// </summary>
    protected string K_BallShootPR = "BallShootPR";

    /// <summary>
    /// 导弹死亡概率
    /// </summary>
    protected string K_BallDeadPR = "BallDeadPR";

    /// <summary>
    /// 导弹击杀概率
    /// </summary>
    protected string K_BallKillPR = "BallKillPR";

    /// <summary>
    /// 导弹打击概率
    /// </summary>
    protected string K_BallHitPR = "BallHitPR";

    /// <summary>
    /// 导弹伤害概率
    /// </summary>
    protected string K_BallHurtPR = "BallHurtPR";

    protected string m_TriggerCondition;

    public bool triggerDead;

    public bool collisionEvery;

    public bool collisionMonster;

    BaseShootController shootController;

    public BallSkill()
    {
        // BallShootPR starts at 1, while the other four keys get no base value in this class.
        K(K_BallShootPR).baseValue = 1f;
    }

    protected override void InitRole()
    {
        // shootController is null when the role has no BaseShootController, and then no ball hooks
        // run. Destroy checks it for the same reason.
        shootController = role.GetComponent<BaseShootController>();
        if (shootController)
        {
            shootController.onWantAttack.AddListener(WantShootHandle);
            shootController.onShoot.AddListener(ShootHandle);
        }
    }

    protected string m_effectURL;

    protected string effectURL
    {
        get { return m_effectURL; }
        set { m_effectURL = value; }
    }

    bool m_Effect = false;

    bool effect
    {
        get { return m_Effect; }
        set
        {
            m_Effect = value;
            if (role && role.attackController)
            {
                if (m_Effect)
                {
                    // Removing before adding keeps a single entry for effectURL in
                    // bulletStyleList, and an empty or null URL is never added.
                    if (effectURL != "" && effectURL != null)
                    {
                        role.attackController.bulletStyleList.Remove(effectURL);
                        role.attackController.bulletStyleList.Add(effectURL);
                    }
                }
                else
                {
                    role.attackController.bulletStyleList.Remove(effectURL);
                }
            }
        }
    }

    protected virtual void WantShootHandle()
    {
        // The flag is decided before each shot and then controls both the bullet style and whether
        // ShootHandle attaches to the ball that follows.
        effect = K(K_BallShootPR).value.R();
    }

    protected virtual void ShootHandle(BaseBall ball)
    {
        if (!effect)
        {
            return;
        }
        BallShoot(ball);
        // These listeners belong to this one ball and are removed again in BallDeadHandle when the
        // ball dies.
        ball.onDead.AddListener(BallDeadHandle);
        ball.onCollisionPart.AddListener(CollisionPartHandle);
        ball.onCollisionObstacle.AddListener(CollisionObstacleHandle);
        ball.onHit.AddListener(BallHurtBodyHandle);
        ball.onWantHit.AddListener(BallWantHurtBodyHandle);
    }


    protected virtual void BallDeadHandle(GameProp value)
    {
        var ball = value as Ball;
        ball.onDead.RemoveListener(BallDeadHandle);
        ball.onCollisionPart.RemoveListener(CollisionPartHandle);
        ball.onCollisionObstacle.RemoveListener(CollisionObstacleHandle);
        ball.onHit.RemoveListener(BallHurtBodyHandle);
        ball.onWantHit.RemoveListener(BallWantHurtBodyHandle);
        if (K(K_BallDeadPR).value.R())
        {
            BallDead(ball);
        }
    }

    protected virtual void BallWantHurtBodyHandle(HurtData hd) { }

    protected virtual void BallHurtBodyHandle(HurtData hd)
    {
        // BallKill needs both a lethal hit and a passing BallKillPR check. BallHurt is checked
        // separately, so a single hit can call both hooks.
        if (hd.dead && K(K_BallKillPR).value.R())
        {
            BallKill(hd.sufferBody);
        }
        if (K(K_BallHurtPR).value.R())
        {
            BallHurt(hd);
        }
    }

    protected virtual void CollisionPartHandle(BallCollision bc)
    {
        // A collision with a part that has no body is ignored.
        if (bc.part.body && K(K_BallHitPR).value.R())
        {
            BallHit(bc.part.body, bc.ball as Ball);
        }
    }
    protected virtual void CollisionObstacleHandle(BallCollision bc)
    {
    }

    protected virtual void BallShoot(BaseBall ball) { }
    protected virtual void BallHit(Body body, Ball ball) { }
    protected virtual void BallKill(Body body) { }
    protected virtual void BallDead(Ball ball) { }
    protected virtual void BallHurt(HurtData data) { }

    public override void Destroy()
    {
        base.Destroy();
        if (shootController)
        {
            shootController.onWantAttack.RemoveListener(WantShootHandle);
            shootController.onShoot.RemoveListener(ShootHandle);
        }
        // Setting effect to false also removes effectURL from bulletStyleList.
        effect = false;
    }
}
