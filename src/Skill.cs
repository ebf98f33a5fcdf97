/*
 * Defines the base behaviour shared by every skill: enable state, cooldown and MP cost, level and
 * experience, and damage and effect helpers. Subclasses react to events from the owning role and
 * the current mission by overriding empty virtual hooks. Assigning role subscribes those hooks,
 * and Destroy removes them. Each frame, Update advances the cooldown, then runs Loop, auto-use,
 * the cycle timer, one pending delay, the effector manager and the channel timer, in that order.
 * Bonuses the skill grants to its role, the player or other skills are recorded in keyed
 * dictionaries and applied or reverted together, with isAdd tracking which state is current.
 */
using Assets.Scripts.Utils;
using System.Collections.Generic;
using UnityEngine;
using System.Numerics;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.Serialization;
using UnityEngine.Events;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 基础技能类
/// </summary>
public class Skill : IExperience
{
    #region 字段
    public string url;  //图片链接
    /// <summary>
    /// Init reassigns this on every call, so it identifies one initialization of this instance,
    /// unlike id, which is derived from the class name.
    /// </summary>
    public string uniqueID;     //唯一id，每次触发用
    public bool isOnly;
    /// <summary>
    /// While true, both Use and Update return at once, so the skill neither fires nor counts down
    /// its cooldown.
    /// </summary>
    public bool isLock;
    public int unlockLevel;     //解锁等级
    public bool disposable;     //whether disposable? 是否一次性技能
    public int index;
    public Property property;     //属性
    /// <summary>
    /// When this is null, Use runs the effect with no MP check and without setting isCooling.
    /// </summary>
    public MpController mpController;       //技能需要能量，用到该属性
    public SkillController skillController;
    private RectTransform m_skillRect;      //rect transform
    /// <summary>
    /// Only an active skill raises onNoMp and onCooling when Use is refused. This flag also picks
    /// the active or passive tag in fullName, and Init resets it to false.
    /// </summary>
    public bool isActive = false;
    /// <summary>
    /// Both setter branches call role.buffController first, so role must be assigned before this is
    /// set. Disabling clears channeling, cooldown state and progress, then calls OnDisable and
    /// destroys the effector manager. Enabling calls UpdateLevel before OnEnable, so
    /// level-dependent bonuses are in place when the subclass hook runs.
    /// </summary>
    public bool enabled {
        get{
            return _enabled;
        }
        set{
            _enabled = value;
            role.buffController.RemoveBuff(this);
            if (!value) {
                isChanneling = false;
                isCooling = false;
                cooling = 0;
            }

            if (_enabled) {
                UpdateLevel();
                OnEnable();
            } else {
                OnDisable();
                role.buffController.RemoveBuff(this);
                isChanneling = false;
                SE.Destroy();
            }
        }
    }
    private bool _enabled;
    public float cooling = 0;
    public int attributeLevel = 1;

    /// <summary>
    /// Derived from grade: grade 3 gives 6.
    /// </summary>
    public int gold
    {
        get { return grade * 2; }
    }
    #region 伤害区
    public int[] element = new int[1];
    public string attribute="";
    public virtual int physical { get; set; }
    public virtual int fire { get; set; }
    public virtual int ice { get; set; }
    public virtual int thunder { get; set; }
    public virtual int dark { get; set; }
    public virtual int light { get; set; }

    /// <summary>
    /// Builds a new HurtElement on every read from the six virtual element values. The Hurt
    /// overloads use it when no explicit element is passed.
    /// </summary>
    public HurtElement hurtElement
    {
        get
        {
            return new HurtElement(physical, fire, ice, thunder, dark, light);
        }
    } 

    #endregion

    public UnityEngine.RectTransform skillRect
    {
        get
        {
            // The effectBox RectTransform is fetched from SceneManager on the first read and
            // cached afterwards.
            if (m_skillRect == null)
            {
                m_skillRect = MonoSingleton<SceneManager>.Instance.effectBox.GetComponent<RectTransform>();
            }

            return m_skillRect;
        }
    }

    /// <summary>
    /// 敌方角色列表
    /// </summary>
    public List<Body> bodyList
    {
        get
        {
            // Returns null when no mission is running, so callers that iterate the list, such as
            // BodyNearList, need an active mission.
            if (MonoSingleton<MissionManager>.Instance.currentMission != null)
            {
                return MonoSingleton<MissionManager>.Instance.currentMission.bodyList;
            }
            return null;
        }
    }

    /// <summary>
    /// 玩家列表
    /// </summary>
    protected List<Pet> petList
    {
        get { return Singleton<PlayerManager>.Instance.petList; }
    }

    public string iconId = "";
    #endregion

    #region 方法
    /// <summary>
    /// A parameterless UnityEvent type used for all of this skill's notifications.
    /// </summary>
    public class SkillEvent:UnityEvent { }
    public SkillEvent onEnd { get; set; } = new SkillEvent();
    public SkillEvent onNoMp { get; set; } = new SkillEvent();
    public SkillEvent onCooling { get; set; } = new SkillEvent();
    public SkillEvent onDestroy { get; set; } = new SkillEvent();

    public bool isCooling;
    public bool init = false;

    public string cooldownTip {
        get {
            // Shows the raw Cooldown value, not the reduced value returned by the cooldown
            // property.
            return "冷却：" + K(K_Cooldown).value.T();
        }
    }

    public string expendMpTip
    {
        get
        {
            return "消耗：" + K(K_ExpendMp).value.T();
        }
    }

    public float cooldown
    {
        get
        {
            // The effective cooldown in seconds, after the owner's reduction. A base of 10 with
            // reducesCooldown 0.2 gives 10 × 0.8 = 8.
            return K(K_Cooldown).value * (1 - property.reducesCooldown.value);
        }
    }

    public float expendMp
    {
        get
        {
            // The effective MP cost after reduction. A base of 50 with reducesMPConsume 0.1 gives
            // 45.
            return K(K_ExpendMp).value * (1 - property.reducesMPConsume.value);
        }
    }

    public void Use()
    {
        // The checks run in order: a destroyed skill, a locked skill or a missing property stops
        // silently. While cooling, only an active skill reports through onCooling.
        if (isDestroy)
        {
            return;
        }
        if (isLock ) {
            return;
        }

        if (property == null) {
            return;
        }

        if (!isCooling) {
            if (mpController != null) {
                // The effect runs only if current MP covers the reduced cost. The cooldown then
                // restarts from zero and the cost is deducted after UseHandle, so UseHandle still
                // sees the MP from before the deduction.
                if (mpController.mp >= expendMp) {
                    UseHandle();
                    cooling = 0;
                    isCooling = true;
                    mpController.mp -= expendMp;
                } else {
                    if (isActive) {
                        onNoMp.Invoke();
                    }
                }
            }
            else {
                // Without an MP controller the effect runs but isCooling stays false, so this path
                // starts no cooldown.
                UseHandle();
            }
        }else if (isActive) {
            onCooling.Invoke();
        }
    }

    /// <summary>
    /// Subclasses put the actual skill effect here; it is called only from Use.
    /// </summary>
    protected virtual void UseHandle() {
    }

    /// <summary>
    /// 初始化（设置初始参数）
    /// </summary>
    public virtual void Init() {
        // Auto-use starts before UpdateLevel, so a wake-up Use inside InitAutoUse runs before this
        // call applies the level's bonuses.
        uniqueID = NumberUtils.GetGuid();
        cooling = 0;
        isActive = false;
        InitAutoUse();
        UpdateLevel();
    }

    /// <summary>
    /// 主角引用
    /// </summary>
    protected Player player {
        get {
            return Singleton<PlayerManager>.Instance.player;
        }
    }

    protected MissionManager mission
    {
        get {
            return MonoSingleton<MissionManager>.Instance;
        }
    }
    private Role m_Role;
    /// <summary>
    /// 角色
    /// </summary>
    public Role role
    {
        get
        {
            return m_Role;
        }
        set
        {
            // A non-null role runs InitRole, then subscribes the hooks to role and mission events.
            // Nothing is unsubscribed here, and assigning a role again adds the listeners again.
            // Destroy removes one set.
            m_Role = value;
            if (m_Role)
            {
                InitRole();
                role.onFight.AddListener(OnFightHandle);
                role.onInjured.AddListener(OnSelfInjured);
                role.onHurtBody.AddListener(OnSelfHurt);
                role.onDodgeBody.AddListener(OnSelfDodge);
                role.onDead.AddListener(OnSelfDead);
                role.onTriggerEnter.AddListener(OnTriggerEnter);
                role.onDyingBody.AddListener(OnSelfDying);
                mission.onMonsterHurt.AddListener(OnMonsterHurt);
                mission.onPetDying.AddListener(OnPetDying);
                mission.onMonsterFinishHurt.AddListener(OnHurtBodyFinish);
                mission.onSceneStart.AddListener(OnSceneStart);
            }
        }
    }

    protected virtual void OnSceneStart() { 
    
    }

    private void OnFightHandle() {
        // The branch is chosen from role.isFight at the moment the onFight event fires.
        if (role.isFight) {
            IntoFight();
        } else {
            OutFight();
        }
    }
    /// <summary>
    /// 进入战斗
    /// </summary>
    protected virtual void IntoFight() { 
    
    }
    /// <summary>
    /// 离开战斗
    /// </summary>
    protected virtual void OutFight() { 
    
    }

    protected virtual void OnSelfInjured(HurtData data) {
    }

    protected virtual void OnSelfHurt(HurtData data) {
    }

    protected virtual void OnMonsterHurt(HurtData data) {
        // The mission raises this for every monster hit; only hits by this skill's own role reach
        // OnHurtBody.
        if (data.attackRole == role) {
            OnHurtBody(data);
        }
    }

    protected virtual void OnPetDying(HurtData data) {
    }

    protected virtual void OnHurtBody(HurtData data) {
    }

    protected virtual void OnHurtBodyFinish(HurtData data) {
        // MonsterDead runs only when this role dealt the hit that killed the target and R() on the
        // MonsterDeadPR value returns true.
        if (data.attackRole == role && data.dead && K(K_MonsterDeadPR).value.R()) {
            MonsterDead(data);
        }
    }

    protected virtual void OnSelfDead(GameProp p) { 
    }

    protected virtual void OnSelfDodge(HurtData data) { 
    }

    protected virtual void OnSelfDying(HurtData data) { 
    }

    protected virtual void OnTriggerEnter(GameProp p,Collider2D c) { 
    }

    protected virtual void MonsterDead(HurtData data) { 
    }

    /// <summary>
    /// 初始化绑定角色
    /// </summary>
    protected virtual void InitRole() { 
    }

    protected virtual void Loop() { }

    /// <summary>
    /// 技能刷新
    /// </summary>
    public void Update() {
        // A locked or disabled skill does nothing here, and none of its timers advance either.
        if (isLock) {
            return;
        }

        if (!enabled) {
            return;
        }

        // When the Cooldown value is positive, cooling gathers frame time until it reaches the
        // reduced cooldown. A cooldown of 8 clears after about 480 frames at 60 fps. A value of
        // zero or less keeps the skill ready at all times.
        if (K("Cooldown").value > 0) {
            if (isCooling) {
                cooling += Time.deltaTime;
                if (cooling >= cooldown) {
                    cooling = 0;
                    isCooling = false;
                }
            }
        } else {
            isCooling = false;
        }
        // These per-frame steps run after the cooldown bookkeeping, so auto-use sees this frame's
        // isCooling.
        Loop();
        UpdateAutoUse();
        CycleUpdate();
        DelayUpdate();
        EffectorUpdate();
        ChannelUpdate();
    }

    /// <summary>
    /// 属性类型
    /// </summary>
    public System.Type typeRole {
        get {
            // RefreshPropertyHandle looks up bonus field names on this runtime type.
            return this.property.GetType();
        }
    }
    /// <summary>
    /// 属性在PlayerPropertyDictionary中的ID
    /// </summary>
    protected string K_Cooldown = "Cooldown";

    /// <summary>
    /// 属性在PlayerPropertyDictionary中的ID
    /// </summary>
    protected string K_ExpendMp = "ExpendMp";

    protected string K_MonsterDeadPR = "MonsterDeadPR";

    private string m_ID = "";
    public string id {
        get {
            if (string.IsNullOrEmpty(m_ID)) {
                // Computed once from the concrete class name with "Skill_" removed; a class named
                // Skill_Fireball yields Fireball. Names, level extras and other skills' lookups
                // are keyed by this value.
                m_ID = this.GetType().Name.Replace("Skill_", "");
            }
            return m_ID;
        }
    }
    private BigInteger m_Exp = 0;
    /// <summary>
    /// 是否已经到达最大等级
    /// </summary>
    public bool isLevelMax
    {
        get
        {
            return level >= maxLevel;
        }
    }
    public virtual int maxLevel {
        get
        {
            // Unlimited by default; subclasses override this to cap level.
            return int.MaxValue;
        }
    }

    public Sprite icon
    {
        get
        {
            // Resolved from iconId, not from id.
            return SkillManager.GetSkillSprite(iconId);
        }
    }

    public virtual string name
    {
        get
        {
            return SkillManager.GetSkillName(id);
        }
    }

    public virtual string fullName
    {
        get
        {
            // Appends coloured rich-text tags to the plain name: active or passive, plus unique
            // when isOnly is set.
            return SkillManager.GetSkillName(id) + (isActive ? "<color=#BA6721>（主动）</color>" : "<color=#283BFF>（被动）</color>") + (isOnly ? "<color=#FF5228>（唯一）</color>" : "");
        }
    }

    public virtual string simpleTips
    {
        get
        {
            return "";
        }
    }

    public virtual string valueTips
    {
        get
        {
            return "";
        }
    }

    protected string LT
    {
        get
        {
            // Builds the key Skill_<id>_Tip for subclasses; LN below builds the matching _Name
            // key.
            return "Skill_" + id + "_Tip";
        }
    }

    protected string LN
    {
        get
        {
            return "Skill_" + id + "_Name";
        }
    }

    /// <summary>
    /// 等级
    /// </summary>
    public virtual int level
    {
        get
        {
            // The effective level is the original level plus the extra level, clamped to maxLevel.
            // Original 5 with extra 2 and maxLevel 6 gives 6. The setter ignores assignments, so
            // change levelOriginal instead.
            int value = m_levelOriginal + levelExtra;
            if (value > maxLevel)
            {
                value = maxLevel;
            }
          
            return value;
        }
        set
        {

        }
    }
    /// <summary>
    /// 原本等级
    /// </summary>
    public int levelOriginal
    {
        get
        {
            return m_levelOriginal;
        }
        set
        {
            // Assigning the same value does nothing. Any other value triggers UpdateLevel, so the
            // bonuses are rebuilt for the new level.
            if (m_levelOriginal == value)
            {
                return;
            }
            m_levelOriginal = value;
            UpdateLevel();
        }
    }

    protected int m_levelExtra = 0;
    public int levelExtra
    {
        get {
            // Extra levels come from role.model.skillExtra under this skill's id; without a role
            // or an entry the extra is 0.
            if (role && role.model.skillExtra.ContainsKey(id))
            {
                return role.model.skillExtra[id];
            }
            return 0;
        }
    }

    protected int m_levelOriginal = 0;
    public virtual BigInteger GetNeedExp(int value) {
        // The formula gives (L−1)·L + 2 times grade. Level 1 needs 2·grade, level 2 needs 4·grade
        // and level 3 needs 8·grade. Level 0 also gives 2·grade.
        return ((value - 1) * value + 2) * grade;
    }

    /// <summary>
    /// 等级需要的经验
    /// </summary>
    public BigInteger needExp
    {
        // Uses the effective level, extras included; the setter ignores assignments.
        get { return GetNeedExp(level); }
        set {
        }
    }

    public float expRate
    {
        get
        {
            // Progress toward the current level's requirement, obtained through Ratio.
            return exp.Ratio(GetNeedExp(level));
        }
    }

    /// <summary>
    /// 累计经验
    /// </summary>
    public BigInteger cumulationExp
    {
        get
        {
            // Sums the requirements for levels 0 to level−1, then adds the current exp. At level 2
            // with grade 1 and exp 3, the total is 2 + 2 + 3 = 7.
            BigInteger exps = 0;
            for (int i = 0; i < level; i++)
            {
                exps += GetNeedExp(i);
            }
            exps += exp;
            return exps;
        }
    }

    /// <summary>
    /// 技能提供的经验
    /// </summary>
    public BigInteger provideExp
    {
        // Mirrors cumulationExp; the setter ignores assignments.
        get { return cumulationExp; }
        set { }
    }

    /// <summary>
    /// True while the recorded role, player and skill bonuses are applied. SetRefreshProperty sets
    /// it, and UpdateLevel and Destroy read it to decide whether to revert.
    /// </summary>
    private bool isAdd;

    /// <summary>
    /// 增加经验
    /// </summary>
    /// <param name="value">经验数值</param>
    public virtual void AddExp(BigInteger value) {
        // Adding exp raises onExpChange. When exp reaches the current level's requirement,
        // levelOriginal goes up and the surplus is added recursively. With grade 1 at level 1,
        // adding 9 works like this: it needs 2, so it reaches level 2 with 7 left. That needs 4,
        // so it reaches level 3 with 3 left. That needs 8, so it stops at 3 of 8.
        exp += value;
        if (exp >= needExp) {
            BigInteger overflow = exp - needExp;
            levelOriginal++;
            // Writing the field directly skips onExpChange; the recursive call then raises it with
            // the surplus.
            m_Exp = 0;
            AddExp(overflow);
        }

        if (skillController != null) {
            // Each recursion step fires onUpdate, so a multi-level gain notifies once per level
            // plus once for the final step.
            skillController.onUpdate.Invoke(id);
        }
    }

    /// <summary>
    /// 经验
    /// </summary>
    public BigInteger exp {
        get { return m_Exp; }
        set
        {
            m_Exp = value;
            onExpChange.Invoke();
        }
    }

    public SkillEvent onExpChange { get; set; } = new SkillEvent();

    /// <summary>
    /// 等級
    /// </summary>
    public virtual int grade { get; set; } = 1;
    public void UpdateLevel()
    {
        // The applied bonuses are taken off first, then PropertyHandle rewrites the recorded
        // values for the current level, then they are applied again. This way the old values are
        // removed before the new ones are added.
        if (isAdd) {
            SetRefreshProperty(false);
        }
        PropertyHandle();
        if (!isAdd) {
            SetRefreshProperty(true);
        }
    }

    /// <summary>
    /// Bonuses for the player's property, keyed "rate^field" such as "True^attack", with the amount
    /// to apply.
    /// </summary>
    Dictionary<string, float> m_PlayerPropertyDictionary = new Dictionary<string, float>();
    /// <summary>
    /// Bonuses for the owning role's property, using the same "rate^field" key format.
    /// </summary>
    Dictionary<string, float> m_RolePropertyDictionary = new Dictionary<string, float>();
    /// <summary>
    /// Bonuses for other skills, keyed "skillId^field^rate", a different order from the two
    /// dictionaries above.
    /// </summary>
    Dictionary<string, float> m_SkillPropertyDictionary = new Dictionary<string, float>();
    /// <summary>
    /// Holds one tracker per skill-bonus key, recording whether that bonus is currently applied to
    /// the target skill.
    /// </summary>
    Dictionary<string, SkillPropertyTest> m_SkillPropertyTestDictionary = new Dictionary<string, SkillPropertyTest>();
    /// <summary>
    /// Applies or reverts one bonus on another skill, found by id through skillController. It
    /// remembers in isAdd whether the bonus is applied, so repeated calls in the same direction
    /// change nothing.
    /// </summary>
    class SkillPropertyTest {
        public bool isAdd;
        private Skill oskill;
        public SkillPropertyTest(Skill oskill) {
            this.oskill = oskill;
            this.isAdd = false;
        }

        public void Update(KeyValuePair<string, float> value, bool add) {
            // Splits the key into target skill id, property name and rate flag, in the order
            // SetSkillProperty wrote them.
            string id = value.Key.Split('^')[0];
            string str = value.Key.Split('^')[1];
            bool rate = value.Key.Split('^')[2] == "True";

            var skillById = oskill.skillController.GetSkillById(id);
            // When the target skill is absent, the bonus counts as unapplied, so a later add
            // applies it once the target exists.
            if (skillById == null) {
                isAdd = false;
                return;
            }
            // When the target is destroyed, the bonus is marked unapplied, so no later revert
            // touches it.
            skillById.onDestroy.AddListener(() => {
                isAdd = false;
            });
            // Acts only when the requested direction differs from the current state: add while
            // unapplied, or remove while applied.
            if (!add && isAdd || add && !isAdd) {
                SkillProperty skillProperty = skillById.K(str);
                // Reduction stats combine by multiplication. A 0.2 bonus scales the existing value
                // by 0.8 on add and divides by 0.8 on remove, so add then remove restores it.
                if (str == "reducesCooldown" || str == "reducesMPConsume")
                {
                    if (rate)
                    {
                        skillProperty.skillRate = add ? skillProperty.skillRate * (1 - value.Value) : skillProperty.skillRate / (1 - value.Value);
                    }
                    else
                    {
                        skillProperty.skill = add ? skillProperty.skill * (1 - value.Value) : skillProperty.skill / (1 - value.Value);
                    }
                }
                else
                {
                    if (rate)
                    {
                        // Other stats add or subtract the amount on skillRate or on the flat skill
                        // part.
                        skillProperty.skillRate = value.Value * (add ? 1 : -1) + skillProperty.skillRate;
                    }
                    else
                    {
                        skillProperty.skill = value.Value * (add ? 1 : -1) + skillProperty.skill;
                    }
                }
                isAdd = add;
            }
        }
    }


    protected void SetPlayerProperty(string str, float value, bool rate = false)
    {
        // Also stored as the base of the local "player_" property that KP reads. Without a
        // property, only that local value is set and nothing is recorded. A repeated call
        // overwrites the recorded amount, and it takes effect at the next apply.
        K("player_" + str).baseValue = value;
        if (property == null) return;

        if (m_PlayerPropertyDictionary.ContainsKey(string.Format("{0}^{1}",rate,str)))
        {
            m_PlayerPropertyDictionary[string.Format("{0}^{1}", rate, str)] = value;
            return;
        }
        m_PlayerPropertyDictionary.Add(string.Format("{0}^{1}", rate, str), value);
    }

    /// <summary>
    /// 设置角色属性
    /// </summary>
    /// <param name="str"></param>
    /// <param name="value"></param>
    /// <param name="rate"></param>
    public void SetRoleProperty(string str, float value, bool rate = false) {
        // The bare name shares K's namespace with the skill's own keys, such as Cooldown.
        K(str).baseValue = value;

        if (property == null) return;
        if (m_RolePropertyDictionary.ContainsKey(string.Format("{0}^{1}", rate, str))) {
            m_RolePropertyDictionary[string.Format("{0}^{1}", rate, str)] = value;
            return;
        }


        m_RolePropertyDictionary.Add(string.Format("{0}^{1}", rate, str), value);
    }

    protected void RefreshRolePropertyHandle(bool add) {
        // Targets this skill's own property object.
        RefreshPropertyHandle(add, property, m_RolePropertyDictionary);
    }

    protected void RefreshPlayerPropertyHandle(bool add)
    {
        // Targets the player's property object. The field is still looked up on typeRole, this
        // skill's own property type.
        RefreshPropertyHandle(add, Singleton<PlayerManager>.Instance.player.property, m_PlayerPropertyDictionary);
    }

    protected void RefreshPropertyHandle(bool add, Property property, Dictionary<string, float> list)
    {
        foreach (var item in list) {
            // The key is "rate^field", so index 1 is the field name and index 0 is the rate flag.
            string str = item.Key.Split('^')[1];
            bool rate = item.Key.Split('^')[0] == "True";
            FieldInfo field = typeRole.GetField(str);
            PropertyVO dyp;
            if (field == null) {
                // Logs the skill id and the field name when the named field does not exist on the
                // property type.
                Debug.Log(this.id + "----" + str);
            }

            dyp = typeRole.GetField(str).GetValue(property) as PropertyVO;
            // Passes the amount with the source tag "skill", the rate flag and the direction: true
            // applies the bonus, false reverts it.
            dyp.Change("skill", item.Value, rate, add);

        }
    }

    /// <summary>
    /// 技能作用于技能的属性
    /// </summary>
    protected void SetSkillProperty(string id, string str, float value, bool rate = false)
    {
        // Also sets the base of this skill's local property of the same name. The first time a key
        // is recorded, its tracker is created.
        K(str).baseValue = value;
        if (property == null) return;

        if (m_SkillPropertyDictionary.ContainsKey(string.Format("{0}^{1}^{2}", id, str, rate)))
        {
            m_SkillPropertyDictionary[string.Format("{0}^{1}^{2}", id, str, rate)] = value;
            return;
        }

        m_SkillPropertyDictionary.Add(string.Format("{0}^{1}^{2}", id, str, rate), value);
        m_SkillPropertyTestDictionary[string.Format("{0}^{1}^{2}", id, str, rate)] = new SkillPropertyTest(this);
    }

    protected void RefreshSkillPropertyHandle(bool add)
    {
        foreach (KeyValuePair<string, float> info in m_SkillPropertyDictionary)
        {
            // Each recorded bonus goes through its own tracker, so it is applied or reverted only
            // if its state differs.
            m_SkillPropertyTestDictionary[info.Key].Update(info, add);
        }
    }

    /// <summary>
    /// 添加子类技能升级数据
    /// </summary>
    /// <param name="value"></param>
    /// <param name="count"></param>
    public virtual void AddSkillUpgradeData(string value, float count)
    {
        //处理当前数值对外表现
        var type = GetType().BaseType;
        // Looks for a field named value on the immediate base type first, then on the concrete
        // type, including non-public fields. Unknown names are ignored. The parameterless
        // RefreshSkillPropertyHandle hook then runs either way.
        FieldInfo field = type.GetField(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (field == null)
        {
            field = GetType().GetField(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        if (field != null)
        {
            field.SetValue(this, count);
        }
        RefreshSkillPropertyHandle();
    }

    public virtual void RemoveSkillUpgradeData(string value, float count)
    {
    }

    /// <summary>
    /// A subclass hook, distinct from the bool overload that applies recorded skill bonuses.
    /// </summary>
    protected virtual void RefreshSkillPropertyHandle()
    {

    }

    /// <summary>
    /// 属性处理(继承后重写)
    /// </summary>
    protected virtual void PropertyHandle()
    {

    }

    protected virtual void OnEnable() { }
    protected virtual void OnDisable() { }

    public bool isDestroy { get; private set; }
    /// <summary>
    /// 解除所有绑定
    /// </summary>
    public virtual void Destroy() {
        // The skill is marked destroyed first so Use stops. Applied bonuses are reverted while
        // property is still readable. Then the role and mission hooks are unsubscribed, and this
        // skill's onEnd, onNoMp and onCooling listeners are cleared; onDestroy and onExpChange
        // keep theirs.
        isDestroy = true;
        if (this.isAdd)
        {
            SetRefreshProperty(false);
            isAdd = false;
        }
        if (role)
        {
            role.onFight.RemoveListener(OnFightHandle);
            role.onInjured.RemoveListener(OnSelfInjured);
            role.onHurtBody.RemoveListener(OnSelfHurt);
            role.onDodgeBody.RemoveListener(OnSelfDodge);
            role.onDead.RemoveListener(OnSelfDead);
            role.onDyingBody.RemoveListener(OnSelfDying);
            role.onTriggerEnter.RemoveListener(OnTriggerEnter);
            mission.onPetDying.RemoveListener(OnPetDying);
            mission.onMonsterHurt.RemoveListener(OnMonsterHurt);
            mission.onMonsterFinishHurt.RemoveListener(OnHurtBodyFinish);
            mission.onSceneStart.RemoveListener(OnSceneStart);

            //清空UnityEvent
            onEnd.RemoveAllListeners();
            onNoMp.RemoveAllListeners();
            onCooling.RemoveAllListeners();
        }

        // role is used here outside the null check above, so Destroy expects a bound role.
        role.buffController.RemoveBuff(this);

        updateSkillChange = false;
        isChanneling = false;
        SE.Destroy();
        // Raised last so listeners, including other skills' trackers, see a fully torn-down skill.
        onDestroy.Invoke();
    }

    /// <summary>
    /// 设置给所有刷新属性处理
    /// </summary>
    /// <param name="value"></param>
    private void SetRefreshProperty(bool value)
    {
        // Without a property this does nothing and leaves isAdd unchanged. Otherwise it applies or
        // reverts role, player and skill bonuses together.
        if (property != null) {
            RefreshRolePropertyHandle(value);
            RefreshPlayerPropertyHandle(value);
            RefreshSkillPropertyHandle(value);
            isAdd = value;
        }

    }

    protected bool updateSkillChange {
        set {
            // Write-only. UpdateLevel is removed from role.onSkillUpdate before it is re-added, so
            // repeated true assignments keep a single subscription. Nothing happens without a
            // skill controller.
            if (skillController == null) return;
            role.onSkillUpdate.RemoveListener(UpdateLevel);
            if (value) {
                role.onSkillUpdate.AddListener(UpdateLevel);
            }
        }
    }

    protected SkillProperty KP(string id) {
        // Values mirrored by SetPlayerProperty live under the "player_" prefix.
        return K("player_" + id);
    }

    protected SkillProperty KB(string id) {
        // Uses the "buff_" prefix namespace inside the same property table.
        return K("buff_" + id);
    }

    protected SkillProperty K(string id, float value) {
        SkillProperty sp = K(id);
        // Sets the base value and returns the property, creating it if needed.
        sp.baseValue = value;
        return sp;
    }

    Dictionary<string, SkillProperty> m_SkillProperties = new Dictionary<string, SkillProperty>();
    protected SkillProperty K(string id) {
        // Get-or-create: an unknown id yields a new SkillProperty with base 0, stored under that
        // id. Reading a key that was never set therefore does not fail. Keys are case-sensitive.
        if (m_SkillProperties.ContainsKey(id)) {
            return m_SkillProperties[id];
        } else {
            SkillProperty sp = new SkillProperty();
            m_SkillProperties[id] = sp;
            sp.id = id;
            return sp;
        }
    }

    protected GameProp CreateEffect(string url, Vector3 point, float destroyTime = -1, UnityAction<GameProp,Collider2D> triggerFun = null) {
        // The object is created under effectBox with a GameProp attached, and triggerFun is wired
        // to its trigger event. Destruction is scheduled only when destroyTime is positive, so the
        // default −1 keeps the object. The point is applied as a local position relative to
        // effectBox.
        GameObject objBullet = ObjectProp.Instantiate(url, MonoSingleton<SceneManager>.Instance.effectBox, "");
        GameProp bullet = objBullet.AddComponent<GameProp>();
        if (triggerFun != null) {
            bullet.onTriggerEnter.AddListener(triggerFun);
        }
        if (destroyTime > 0) {
            GameObject.Destroy(bullet.gameObject, destroyTime);
        }
        objBullet.transform.localPosition = point;
        return bullet;
    }

    public string S(object o) {
        // Red when the text form contains '-', green otherwise, so −5 shows red and 5 shows green.
        if (o.ToString().Contains("-")) {
            return string.Format("<color=#ff0000>{0}</color>", o);
        } else {
            return string.Format("<color=#00cd00>{0}</color>", o);
        }
    }

    public string N(object o) {
        // Wraps the value in orange rich-text colour.
        return string.Format("<color=#FF5800>{0}</color>", o);
    }
    #region 获取目标
    /// <summary>
    /// Body距离列表
    /// </summary>
    /// <param name="body"></param>
    /// <returns></returns>
    Dictionary<Body, float> bodyDistance;
    protected Dictionary<Body, float> BodyNearList(Body body) {
        // Lists every mission body except the given one, sorted by 2D distance with the nearest
        // first. The z axis is ignored, and bodyList must be non-null.
        bodyDistance = new Dictionary<Body, float>();
        foreach (var item in bodyList) {
            if (item == body) {
                continue;
            }
            float distance = Vector2.Distance(item.transform.position, body.transform.position);
            bodyDistance.Add(item, distance);
        }

        var sortInfo = bodyDistance.OrderBy(o => o.Value);
        return sortInfo.ToDictionary(p => p.Key, o => o.Value);
    }
    
    #endregion

    public bool IsAttackLayer(GameObject obj) {
        for (int i = 0; i < role.enemy.Count; i++) {
            // Compares the object's layer name against each name in role.enemy.
            if (LayerMask.LayerToName(obj.layer) == role.enemy[i]) {
                return true;
            }
        }
        return false;
    }
    #region 循环
    /// <summary>
    /// 循环时间
    /// </summary>
    protected float cycleTime;
    /// <summary>
    /// 是否正在循环
    /// </summary>
    protected bool isCycleLoop = false;
    /// <summary>
    /// 循环次数(-1为无限循环)
    /// </summary>
    protected int cycleCount = -1;
    /// <summary>
    /// 循环当前次数
    /// </summary>
    private int cycleCurrentCount = 0;
    /// <summary>
    /// 循环当前时间
    /// </summary>
    private float cycleCurrentTime;

    private void CycleUpdate() {
        // While isCycleLoop is set, CycleLoop runs every cycleTime seconds. With cycleCount 3, the
        // loop stops after the third call and the counter resets; −1 repeats until isCycleLoop is
        // cleared. The timer returns to 0 instead of subtracting, so frame time left over after
        // each firing is dropped.
        if (isCycleLoop) {
            cycleCurrentTime += Time.deltaTime;
            if (cycleCurrentTime >= cycleTime) {
                CycleLoop();
                if (cycleCount != -1) {
                    cycleCurrentCount++;
                    if (cycleCurrentCount >= cycleCount) {
                        isCycleLoop = false;
                        cycleCurrentCount = 0;
                    }
                }
                cycleCurrentTime = 0;
            }
        }
    }

    protected virtual void CycleLoop() { }
    #endregion

    private float delayTime = 0;
    private bool isDelay = false;
    private float delayCurrentTime = 0;
    private UnityAction delayAction;
    private void DelayUpdate() {
        // One pending action fires once elapsed time reaches delayTime, and then the delay state
        // clears.
        if (isDelay && delayAction != null) {
            delayCurrentTime += Time.deltaTime;
            if (delayCurrentTime >= delayTime) {
                delayAction.Invoke();
                delayCurrentTime = 0;
                isDelay = false;
                delayTime = 0;
            }
        }
    }

    protected void Delay(float value, UnityAction action) {
        // A zero delay is ignored and its action never runs. A negative delay fires on the next
        // update. Elapsed time is not reset here, so a call that replaces an earlier delay carries
        // over the time already counted.
        if (value == 0) return;
        isDelay = true;
        delayAction = action;
        delayTime = value;
    }

    #region 伤害处理
    public HurtData Treatment(Body body, float attack, float criticalChance = 0, float criticalDamage = 0) {
        // Scales the float attack through AttackRate, adds the role's critical chance and damage
        // to the extras, and names this skill and role as the source.
        return body.Treatment(AttackRate(attack), role.property.criticalChance.value + criticalChance, role.property.criticalDamage.value + criticalDamage, this, role);
    }

    public HurtData Treatment(Body body, BigInteger attack, float criticalChance = 0, float criticalDamage = 0) {
        // The BigInteger attack is passed as given, without AttackRate.
        return body.Treatment(attack, role.property.criticalChance.value + criticalChance, role.property.criticalDamage.value + criticalDamage, this, role);
    }

    /// <summary>
    /// 伤害角色
    /// </summary>
    /// <param name="body">对方角色</param>
    /// <param name="attack">攻击值</param>
    /// <param name="criticalChance">暴击率</param>
    /// <param name="criticalDamage">暴击增伤</param>
    public HurtData Hurt(Body body, float attack, float criticalChance = 0, float criticalDamage = 0, HurtElement he = null) {
        // Uses the skill's own hurtElement unless he is supplied.
        return body.Hurt(AttackRate(attack), role.property.criticalChance.value + criticalChance, role.property.criticalDamage.value + criticalDamage, he == null ? hurtElement : he, this, role);
    }

    public HurtData Hurt(Body body, BigInteger attack, float criticalChance = 0, float criticalDamage = 0, HurtElement he = null) {
        return body.Hurt(attack, role.property.criticalChance.value + criticalChance, role.property.criticalDamage.value + criticalDamage, he == null ? hurtElement : he, this, role);
    }

    public List<HurtData> Hurt(List<Body> list, float attack, float criticalChance = 0, float criticalDamage = 0, HurtElement he = null) {
        List<HurtData> descDataList = new List<HurtData>();
        for (int i = 0; i < list.Count; i++) {
            // Each body is hit separately, and the results come back in list order.
            descDataList.Add(Hurt(list[i], attack, criticalChance, criticalDamage, he));
        }
        return descDataList;
    }

    public void Hurt(Vector3 v, float r, int l, float attack, float criticalChance = 0, float criticalDamage = 0, HurtElement he = null) {
        // Hits every Body found in the circle on layer mask l.
        Hurt(GetOverlapCircleBody(v, r, l), attack, criticalChance, criticalDamage, he);
    }

    public List<Body> GetOverlapCircleBody(Vector3 v, float r, int l) {
        List<Body> list = new List<Body>();
        Collider2D[] coAttack = Physics2D.OverlapCircleAll(v, r, l);
        foreach (var item in coAttack) {
            // A body with several colliders inside the area appears once per collider.
            if (item != null && item.GetComponent<Body>() != null) {
                list.Add(item.GetComponent<Body>());
            }
        }
        return list;
    }

    public List<Body> GetOverlapCapsuleBody(Vector3 p, Vector2 s, CapsuleDirection2D c, float a, int l) {
        List<Body> list = new List<Body>();
        Collider2D[] coAttack = Physics2D.OverlapCapsuleAll(p, s, c, a, l);
        foreach (var item in coAttack) {
            if (item != null && item.GetComponent<Body>() != null) {
                list.Add(item.GetComponent<Body>());
            }
        }
        return list;
    }

    public BigInteger AttackRate(float value){
        // Combines the role's attack bigValue with value through M; the float overloads of Hurt
        // and Treatment pass through here.
        return role.property.attack.bigValue.M(value);
    }
    #endregion


    /// <summary>
    /// 持续时间
    /// </summary>
    /// <param name="time">持续时间</param>
    /// <param name="action">执行方法  action</param>
    /// <param name="interval">执行方法间隔，为0则没有间隔</param>
    protected void Channel(float time, System.Action endAction = null, float interval = 0, System.Action action = null) {
        // Starts a channel lasting time seconds and applies RoleLimit.Channel through
        // isChanneling. action runs every interval seconds, or every frame when interval is 0, and
        // endAction runs once at the end. The trigger timer is not reset, so its phase carries
        // over from an earlier channel.
        channelTime = time;
        channelTriggerTime = interval;
        channelAction = action;
        channelEndAction = endAction;
        currentChannelTime = 0;
        isChanneling = true;
    }

    private bool m_isChanneling;
    private bool isChanneling {
        get {
            return m_isChanneling;
        }
        set {
            m_isChanneling = value;
            // The limit is added or removed on every assignment, including false assignments made
            // when no channel is running.
            if (m_isChanneling) {
                role.AddLimit(RoleLimit.Channel); 
            } else {
                role.RemoveLimit(RoleLimit.Channel, false);

            }
        }
    }

    private System.Action channelAction;
    private System.Action channelEndAction;
    private float channelTime;
    private float currentChannelTime;
    private float currentChannelTriggerTime;
    private float channelTriggerTime;
    private void ChannelUpdate() {
        if (!isChanneling) return;
        currentChannelTime += Time.deltaTime;
        // On the frame the channel ends, the limit is lifted and endAction runs. The interval
        // action below can still fire once in that same frame.
        if (currentChannelTime >= channelTime) {
            isChanneling = false;
            if (channelEndAction != null) {
                channelEndAction();
            }
        }

        currentChannelTriggerTime += Time.deltaTime;
        if (currentChannelTriggerTime >= channelTriggerTime) {
            currentChannelTriggerTime = 0;
            if (channelAction != null) {
                channelAction();
            }
        }
    }

    #region 自动使用
    protected bool autoUse;
    protected float autoUseDelayTime = 0;
    private float autoUseCurrentDelayTime = 0;
    protected bool autoUseWake = false;
    private bool autoUseFirst = true;
    protected void InitAutoUse() {
        // Called from Init. With autoUseWake the skill fires immediately; otherwise it starts in
        // cooldown, so the first automatic use waits a full cooldown.
        if (!autoUse) return;
        autoUseFirst = true;
        if (autoUseWake) {
            Use();
        } else {
            isCooling = true;
        }
    }

    protected void UpdateAutoUse() {
        if (!autoUse) return;
        // With a positive autoUseDelayTime, the first automatic use waits that delay instead. The
        // accumulator is never reset, so after a later Init the delayed use fires on the next
        // frame.
        if (autoUseDelayTime > 0 && autoUseFirst) {
            autoUseCurrentDelayTime += Time.deltaTime;
            if (autoUseCurrentDelayTime > autoUseDelayTime) {
                Use();
                autoUseFirst = false;
            }
            return;
        }
        // After the first use, the skill fires whenever its cooldown is positive and not running.
        // A skill with zero cooldown is never auto-used here.
        if (K(K_Cooldown).value > 0 && !isCooling)
            Use();
    }
    #endregion

    #region 技能效果处理
    /// <summary>
    /// 技能效果处理器
    /// </summary>
    public SkillEffectorManager SE;

    public Skill() {
        // Each skill owns its own effector manager. Disabling the skill and Destroy both call
        // SE.Destroy.
        SE = new SkillEffectorManager(this);
    }

    private void EffectorUpdate() {
        SE.Update();
    }
    #endregion
    #endregion
}

/// <summary>
/// A numeric skill parameter whose base starts at 0 and is modified by rate and flat bonuses.
/// </summary>
public class SkillProperty : PropertyVO {
    public SkillProperty() : base(0) {
    }

    public override float basics {
        get {
            // basics is the unmodified base value.
            return baseValue;
        }
    }

    public override float value {
        get {
            // The formula is basics × (1 + skillRate) × (1 + equipRate) + buff + equip + skill. A
            // base of 10 with skillRate 0.5, equipRate 0 and a flat skill bonus of 2 gives 17.
            return basics * (1 + skillRate) * (1 + equipRate) + buff + equip + skill;
        }
    }
}
