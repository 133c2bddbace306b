/*
 * Scrolls a map panel up and down. Drags move a target y, and Update either eases the panel's
 * local position toward that target or snaps the panel to it. generalCollider has to run first: it
 * adds a BoxCollider sized to the map and decides whether scrolling is on, and until then Update
 * does nothing. ScrollTo starts an eased scroll that the next drag cancels. When the position goes
 * past minY or 0, the target is pulled back to that bound.
 */
using UnityEngine;
using System.Collections;

public class MapScroller : MonoBehaviour {

    public static MapScroller instance;
    //目标位置
    public Vector3 targetPos = new Vector3(0, 0, 0);
    //panel的最小y值
    public float minY = 0;
    public float panelHeight = 680;     //panel的显示高度
    public bool isDragLocked = false;  
    private float maxHeight = 800;
	private bool isRegisterHeight = false;
    public Transform _trans;

    //是否触碰到上边界或者下边界
    private bool minFix = false;

    //移动的速度
    public float rate = 0.1f;
    //固定下来后要触发的事件
    private bool isFixed = false;

    private bool isScrolling = false;

    public void LockDrag(bool locked)
    {
        isDragLocked = locked;
    }
    void Awake()
    {
        instance = this;
        _trans = transform;
    }
    public IEnumerator generalCollider(float minY, float maxY)
    {
        if (_trans == null)
        {
            _trans = transform;
        }
        // For example, minY 100 and maxY 2500 give maxHeight 2400 and a lowest offset of -1100.
        maxHeight = maxY-minY;

        //计算panel允许显示的最大位置偏移量的最小值
        this.minY = -maxHeight + 1300;

        //获得panel的碰撞器
        BoxCollider bc = _trans.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(720, maxHeight+200, 1);
        bc.center = new Vector3(0, (maxY-200) / 2, 0);
        // A map no taller than panelHeight is pinned at minY, and Update then never moves it.
        if (maxHeight <= panelHeight)
        {
            _trans.localPosition = new Vector3(0, minY, 0);
            isRegisterHeight = false;
        }
        else
        {
            isRegisterHeight = true;
        }
        yield return null;
    }
    /// <summary>
    /// 缓冲效果
    /// </summary>
    /// <param name="isPressed"></param>
    private void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            //移动的范围限定判断部分
            if (_trans.localPosition.y < minY)
            {
                targetPos.y = minY;
            }
            else if (_trans.localPosition.y > 0)
            {
                targetPos.y = 0;
            }
        }
    }
    private void Validate()
    {
        //移动的范围限定判断部分
        if (_trans.localPosition.y < minY)
        {
            targetPos.y = minY;
        }
        else if (_trans.localPosition.y > 0)
        {
            targetPos.y = 0;
        }
    }

	// Update is called once per frame  缓冲动画
	void Update () {
        if (!isRegisterHeight)
            return;
        // Within 20 units of either bound the panel eases instead of snapping, so it settles
        // smoothly at the edges.
        if(Mathf.Abs(_trans.localPosition.y-minY)<=20 || Mathf.Abs(_trans.localPosition.y) <=20 )
        {
            minFix = true;
        }
        else
        {
            minFix = false;
        }
        if (isScrolling || minFix)
        {
            // Each frame covers the fraction rate of the remaining gap, so with rate 0.1 a gap of
            // 100 closes by 10, then by 9.
            _trans.localPosition += (targetPos - _trans.localPosition) * rate;
            OnPress(false);
        }
        else
        { 
            Validate();
            // Away from the edges and with no scroll running, a drag moves the panel by exactly
            // its delta.
            _trans.localPosition = targetPos;       
        }
	}

    /// <summary>
    /// 滚动到当前的一个位置
    /// </summary>
    /// <param name="pos"></param>
    public void ScrollTo(Vector3 pos)
    {
        isScrolling = true;
        targetPos = pos;    
    }

    /// <summary>
    /// 脚本开启时重新设置位置
    /// </summary>
    public void Reset (Vector3 pos)
	{
			// Sets the target to the same position so that Update does not move the panel back.
			targetPos = _trans.localPosition = pos;
	}
    
	/// <summary>
	/// 拖动过程中
	/// </summary>
	public virtual void OnDrag (Vector2 delta)
	{
        if (isDragLocked)
        {
            return;
        }
		isScrolling = false;	
		//移动操作判断部分
		targetPos.y += delta.y;
    }
}
