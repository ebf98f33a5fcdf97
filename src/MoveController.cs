/*
 * Moves roles each physics step through a shared FixedUpdate that calls the subclass's MoveLoop
 * only while canMove is set. Monsters drift sideways, upward or both, bouncing off the scene's
 * range and raising onAttack when they cross the attack line; pets idle, then glide to random
 * points inside a slot rectangle picked from their battle position; the player's piece follows
 * horizontal mouse drags or patrols on its own.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseMoveController : BaseController
{
    public bool canMove;
    private void FixedUpdate()
    {
        if (!canMove)
        {
            return;
        }
        MoveLoop();
    }
    protected virtual void MoveLoop()
    {
    }
}
public class MonsterMoveController : BaseMoveController
{
    public class MonsterMoveControllerEvent : UnityEvent
    {
    }
    public MonsterMoveControllerEvent onMoveTop
    {
        get;
        set;
    } = new MonsterMoveControllerEvent();
    public MonsterMoveControllerEvent onAttack
    {
        get;
        set;
    } = new MonsterMoveControllerEvent();
    public float speedOffset = 1f;
    private bool m_Leave;
    private bool m_LeaveTimeStart;
    private float m_CurrentLeaveTime;
    private float m_LeaveTime;
    public bool onTop;
    public MonsterMoveType moveType;
    private float yMax;
    private Vector3 attackPoint;
    private bool orientationRight;
    /// <summary>
    /// Setting any non-zero value starts the leave timer in MoveLoop; setting zero stores it but
    /// does not stop a timer already running.
    /// </summary>
    public float leaveTime
    {
        get
        {
            return m_LeaveTime;
        }
        set
        {
            m_LeaveTime = value;
            if (m_LeaveTime != 0f)
            {
                m_LeaveTimeStart = true;
            }
        }
    }
    private void Awake()
    {
        canMove = true;
        // attackPoint is stored in the local space of the parent, or of this object when it has
        // none, so it can be compared with localPosition in Update; the attack line's local
        // position is first turned into world space through its own parent.
        Transform transform = base.transform.parent == null ? base.transform : base.transform.parent;
        attackPoint = transform.InverseTransformPoint(MonoSingleton<SceneManager>.Instance.attackLine.parent.TransformPoint(MonoSingleton<SceneManager>.Instance.attackLine.localPosition));
    }
    private void Start()
    {
        orientationRight = (Random.value < 0.5f);
        base.transform.localScale = new Vector3(orientationRight ? base.transform.localScale.x : (-base.transform.localScale.x), base.transform.localScale.y, base.transform.localScale.z);
        if (base.transform.parent && base.transform.parent.GetComponent<RectTransform>())
        {
            yMax = base.transform.parent.GetComponent<RectTransform>().rect.yMax;
        }
    }
    private void Update()
    {
        // Position is clamped to the bottom, left and right edges of the scene's monster range;
        // the top is not clamped here.
        if (base.transform.localPosition.y < MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.min.y)
        {
            base.transform.localPosition = new Vector3(base.transform.localPosition.x, MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.min.y, base.transform.localPosition.z);
        }
        if (base.transform.localPosition.x < MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.min.x)
        {
            base.transform.localPosition = new Vector3(MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.min.x, base.transform.localPosition.y, base.transform.localPosition.z);
        }
        if (base.transform.localPosition.x > MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.max.x)
        {
            base.transform.localPosition = new Vector3(MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.max.x, base.transform.localPosition.y, base.transform.localPosition.z);
        }
        // onAttack fires on each crossing of the attack line's height, going up and coming back
        // down alike, while onTop records which side the monster is on.
        if (base.transform.localPosition.y >= attackPoint.y)
        {
            if (!onTop)
            {
                onTop = true;
                onAttack.Invoke();
            }
        }
        else
        {
            if (onTop)
            {
                onTop = false;
                onAttack.Invoke();
            }
        }
    }
    protected override void MoveLoop()
    {
        float x = 0f;
        if (moveType == MonsterMoveType.HORIZONTAL || moveType == MonsterMoveType.HORIZONTALVERTICAL)
        {
            if (m_LeaveTimeStart)
            {
                m_CurrentLeaveTime += Time.deltaTime;
                if (m_CurrentLeaveTime >= m_LeaveTime)
                {
                    m_Leave = true;
                }
            }
            // The bounce test uses plus and minus half the range width around zero, not the rect's
            // min and max used by the clamp in Update.
            if (base.transform.transform.localPosition.x >= MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.width / 2f)
            {
                orientationRight = false;
                base.transform.localScale = new Vector3(-base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
            }
            if (base.transform.transform.localPosition.x <= -MonoSingleton<MissionManager>.Instance.currentScene.monsterRange.rect.width / 2f)
            {
                orientationRight = true;
                base.transform.localScale = new Vector3(-base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
            }
            // Step length is direction times frame time times moveSpeed times speedOffset: with
            // moveSpeed 100, speedOffset 1 and a 0.02 s step, the monster moves 2 units.
            x = (((orientationRight ? 1 : (-1)) * Time.deltaTime) * m_Property.moveSpeed.value) * speedOffset;
        }
        float y = moveType == MonsterMoveType.VERTICAL || moveType == MonsterMoveType.HORIZONTALVERTICAL ? (Time.deltaTime * m_Property.moveSpeed.value * speedOffset) : 0f;
        base.transform.Translate(x, y, 0f);
    }
}
public class PetMoveController : BaseMoveController
{
    public RectTransform rangeRect;
    private Rect rect;
    private Pet pet
    { get { return role as Pet; } }
    private float moveTime;
    private bool move;
    private Vector2 point;
    public float speed = 80f;
    public void UpdatePlace()
    {
        RectTransform rt = null;
        // battlePosition.y chooses the container: 0 is the random box, and 1, 2 and 3 pick the
        // top, middle and bottom rows, whose child named after x becomes the slot, so (2, 1) uses
        // the top row's child "2". Only these four y values assign a container.
        if (pet.battlePosition.y == 0f)
        {
            rt = MonoSingleton<SceneManager>.Instance.petRandomBox.GetComponent<RectTransform>();
        }
        if (pet.battlePosition.y == 1f)
        {
            rt = MonoSingleton<SceneManager>.Instance.petTopRect.Find(pet.battlePosition.x.ToString()).GetComponent<RectTransform>();
        }
        if (pet.battlePosition.y == 2f)
        {
            rt = MonoSingleton<SceneManager>.Instance.petMiddleRect.Find(pet.battlePosition.x.ToString()).GetComponent<RectTransform>();
        }
        if (pet.battlePosition.y == 3f)
        {
            rt = MonoSingleton<SceneManager>.Instance.petBottomRect.Find(pet.battlePosition.x.ToString()).GetComponent<RectTransform>();
        }
        rangeRect = rt;
        role.transform.SetParent(rt);
        // rect is cached here and read by Start through GetPoint, so UpdatePlace must run before
        // Start to give a non-empty range.
        rect = rangeRect.rect;
    }
    private void Start()
    {
        role.rectTransform.anchoredPosition = GetPoint();
    }
    public Vector2 GetPoint()
    {
        return new Vector2(Random.Range(rect.xMax, rect.xMin), Random.Range(rect.yMax, rect.yMin));
    }
    protected override void MoveLoop()
    {
        if (move)
        {
            role.rectTransform.anchoredPosition = Vector3.MoveTowards(role.rectTransform.anchoredPosition, point, speed * Time.deltaTime);
            if (Vector3.Distance(role.rectTransform.anchoredPosition, point) <= 1f)
            {
                move = false;
            }
        }
        else
        {
            moveTime += Time.deltaTime;
            // The pet waits just over three seconds between moves; at speed 80 and a 0.02 s step
            // it covers 1.6 units per step and stops once within 1 unit of the target.
            if (moveTime > 3f)
            {
                point = GetPoint();
                move = true;
                moveTime = 0f;
            }
        }
    }
}

public class PlayerMoveController : BaseMoveController
{
    private Vector2 m_Position;
    private bool m_MouseDown;
    private float m_MouseDownX;
    private RectTransform rectTransform;
    public bool auto = false;
    private bool upAuto = false;
    private float currentAutoTime = 0f;
    private bool goRight;
    private float autoTime = 2f;
    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_MouseDown = true;
            m_MouseDownX = Input.mousePosition.x;
            currentAutoTime = 0f;
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_MouseDown = false;
            m_MouseDownX = Input.mousePosition.x;
            currentAutoTime = 0f;
        }
    }
    protected override void MoveLoop()
    {
        if (m_MouseDown)
        {
            // The dragged x is the current x minus the pointer's travel since the last step,
            // applied only if it stays 50 units inside both edges and the pointer moved under 300
            // units. Example: width 1000, x 400 and a 60 unit move right give 460, and 460 + 50 is
            // not below 500, so it is refused.
            if (base.transform.localPosition.x - (m_MouseDownX - Input.mousePosition.x) - 50f > -MonoSingleton<SceneManager>.Instance.GetComponent<RectTransform>().sizeDelta.x / 2f && base.transform.localPosition.x - (m_MouseDownX - Input.mousePosition.x) + 50f < MonoSingleton<SceneManager>.Instance.GetComponent<RectTransform>().sizeDelta.x / 2f && Mathf.Abs(m_MouseDownX - Input.mousePosition.x) < 300f)
            {
                rectTransform.localPosition = new Vector3(base.transform.localPosition.x - (m_MouseDownX - Input.mousePosition.x), base.transform.localPosition.y, base.transform.localPosition.z);
            }
            // The reference x is refreshed even when the move was refused, so movement is measured
            // per step rather than from where the drag began.
            m_MouseDownX = Input.mousePosition.x;
        }
        if (auto)
        {
            if (goRight)
            {
                rectTransform.localPosition = new Vector3(base.transform.localPosition.x + 2f, base.transform.localPosition.y, base.transform.localPosition.z);
                // Patrol moves 2 units per physics step and reverses when the gap between the
                // piece's centre and the petUpBox half-width edge is no larger than half the
                // piece's own width.
                if ((MonoSingleton<SceneManager>.Instance.petUpBox.rect.width / 2f - rectTransform.localPosition.x) <= rectTransform.sizeDelta.x / 2f)
                {
                    goRight = false;
                }
            }
            else
            {
                rectTransform.localPosition = new Vector3(base.transform.localPosition.x - 2f, base.transform.localPosition.y, base.transform.localPosition.z);
                if ((MonoSingleton<SceneManager>.Instance.petUpBox.rect.width / 2f + rectTransform.localPosition.x) <= rectTransform.sizeDelta.x / 2f)
                {
                    goRight = true;
                }
            }
        }
    }
}
