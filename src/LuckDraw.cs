/*
 * Animates a vertical reel of colored cells that scroll down and wrap to the top. The reel speeds
 * up while started, slows after Stop until it halts, and then reports the color planted in the
 * result cell. Init builds the player colors and eight cells from a Resources prefab. Update moves
 * the cells by _speed each frame, recycles any cell that passes the bottom, and counts recycles in
 * _endCount to decide when to plant the result and when to halt. Begin and Stop only flip
 * _isStart; Begin(time) schedules Stop by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuckDraw : MonoBehaviour
{
    /// <summary>
    /// Speeds are in local units per frame, not per second. While started the reel gains 1 per
    /// frame up to 30; after Stop it loses 0.1 per frame down to 0.1.
    /// </summary>
    private readonly float _speedMax = 30;
    private readonly float _speedMin = 0.1f;
    private readonly float _speedAdd = 1;
    private readonly float _speedSub = 0.1f;

    /// <summary>
    /// Init creates _count + 3 = 8 cells, and the recycle line sits at -(_count - 1) row pitches.
    /// </summary>
    private readonly int _count = 5;

    private readonly float _spacing = 15;
    private readonly float _imageHeight = 100;

    private float _speed;
    private Transform _panel;

    private List<LuckDrawData> _drawList = new List<LuckDrawData>();
    private List<LuckVO> _players;

    /// <summary>
    /// Recycles counted since the last Stop. The initial value of 78 keeps the reel from stopping
    /// or reporting before the first Begin, because the count only rises until Begin resets it to
    /// 0.
    /// </summary>
    private int _endCount = 78;

    private bool _colorReported;

    private bool _isStart;

    void Start()
    {
        Init();
    }

    private LuckVO CreatePlayerVO(Color color)
    {
        LuckVO vo = new LuckVO();
        vo.name = "";
        vo.id = "";
        vo.head = color;

        return vo;
    }

    private void Init()
    {
        _players=new List<LuckVO>{CreatePlayerVO(Color.blue), 
        CreatePlayerVO(Color.red), 
        CreatePlayerVO(Color.black), 
        CreatePlayerVO(Color.gray), 
        CreatePlayerVO(Color.green),
        CreatePlayerVO(Color.white),
        CreatePlayerVO(Color.yellow)};

        // Mathf.Ceil receives the integer division 5 / 2 = 2, so the cells start at y = -230,
        // -115, 0 and so on up to 575, with a pitch of 100 + 15 = 115.
        _panel = transform.Find("Panel");
        for (int i = 0; i < _count + 3; i++)
        {
            GameObject dataPrefab = GameObject.Instantiate(Resources.Load("Roll/LuckDrawDataPfab")) as GameObject;
            LuckDrawData data = dataPrefab.GetComponent<LuckDrawData>();
            RectTransform transform = data.transform.GetComponent<RectTransform>();
            // Setting transform.parent keeps the world position, so localPosition and localScale
            // are set afterwards.
            data.transform.parent = _panel;
            data.transform.localPosition = new Vector3(0, -Mathf.Ceil(_count / 2) * (_imageHeight + _spacing) + i * (_imageHeight + _spacing), 0);
            data.transform.localScale = new Vector3(1, 1, 1);
            data.image.color = LanlaVan.Utils.ColorUtils.RandomColor(0.0f);
            data.text.text = "";
            _drawList.Add(data);
        }
    }

    /// <summary>
    /// Copies at most the first five players onto the first five cells; the loop returns at i = 5.
    /// </summary>
    public void UpdateData()
    {
        if (_drawList.Count == 0)
        {
            Init();
        }

        for (int i = 0; i < _players.Count; i++)
        {
            if (i < 5)
            {
                _drawList[i].image.color = _players[i].head;
                _drawList[i].text.text = _players[i].name;
            }
            else
            {
                return;
            }
        }

    }

    private Color qdcolor;

    public delegate void delegateColor(Color c);
    public event delegateColor eventColor;

    void Update()
    {
        // The reel does not move until at least five players exist.
        if (_players.Count < 5)
        {
            return;
        }

        // While stopping, _speed first clamps to the 0.1 minimum and is then forced to 0 once
        // _endCount reaches 39. The color is reported only once per run, which _colorReported
        // ensures.
        if (!_isStart)
        {
            _speed -= _speedSub;
            if (_speed <= _speedMin)
            {
                _speed = _speedMin;
            }
            if (_endCount == 39)
            {
                _speed = 0;
                //获取到初始位置的图片颜色
                if (!_colorReported)
                {
                    _colorReported = true;
                    if (eventColor != null)
                    {
                        eventColor(qdcolor);
                    }
                }
            }
        }
        else
        {
            // While started, _endCount resets every frame, so recycles only accumulate after Stop.
            _endCount = 0;
            _colorReported = false;
            _speed += _speedAdd;
            if (_speed >= _speedMax)
            {
                _speed = _speedMax;
            }
        }
        foreach (LuckDrawData data in _drawList)
        {
            data.transform.localPosition = new Vector3(data.transform.localPosition.x, data.transform.localPosition.y - _speed, data.transform.localPosition.z);
        }
        foreach (LuckDrawData data in _drawList)
        {
            // The recycle line is -(5 - 1) * 115 = -460. A cell at or below it jumps to one pitch
            // above the highest child of _panel, keeping the spacing continuous.
            if (data.transform.localPosition.y <= -(_count - 1) * (_imageHeight + _spacing))
            {
                _endCount++;
                data.transform.localPosition = new Vector3(data.transform.localPosition.x, GetRightImageY() + _imageHeight + _spacing, data.transform.localPosition.z);

                //设定减速
                if (_endCount == 39 - (_count - 1))
                {
                    // On the 35th recycle after Stop (39 - 4), this cell gets the result player,
                    // and its color is saved in qdcolor for the report when the count reaches 39.
                    int stopIndex = Random.Range(0, _players.Count - 1);
                    data.image.color = _players[stopIndex].head;
                    data.text.text = _players[stopIndex].name;
                    qdcolor = data.image.color;
                }
                else
                {
                    int index = Random.Range(0, _players.Count);
                    data.image.color = _players[index].head;
                    data.text.text = _players[index].name;
                }
               
            }
        }
    }

    /// <summary>
    /// Scans every child of _panel, not only _drawList, and returns float.MinValue if there are
    /// none.
    /// </summary>
    private float GetRightImageY()
    {
        float maxY = float.MinValue;
        foreach (Transform t in _panel)
        {
            RectTransform rTransform = t.GetComponent<RectTransform>();
            if (rTransform.localPosition.y > maxY)
            {
                maxY = rTransform.localPosition.y;
            }
        }
        return maxY;
    }

    public void Begin()
    {
        _isStart = true;
    }
    /// <summary>
    /// Invoke finds Stop by its name string, so the timed stop depends on that method name.
    /// </summary>
    public void Begin(float time)
    {
        _isStart = true;
        Invoke("Stop", time);
    }
    public void Stop()
    {
        _isStart = false;
    }
}
