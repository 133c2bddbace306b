/*
 * Plays the camera-hit effect for an obstacle piece. StartCollide picks a random collide point on
 * the camera, pauses the parent obstacle, computes the travel time and turns the parent against
 * the player's running direction. Update then moves the piece forward while blending sideways and
 * vertical offsets toward that point. Once the piece reaches or passes the point along the
 * player's forward direction, it sticks to the point and plays the fall clip. When that clip ends,
 * the parent obstacle is marked for recycling.
 */
using UnityEngine;

public class OnCollideCamera : MonoBehaviour {

    public float speed = 20f;
    public AnimationClip rollClip;
    public AnimationClip fallClip;

    private Animation anim;
    private float distance;
    private bool showEffect;
    private bool isFall;


    private Transform target;

    private float curTime;
    private float totalTime;

    private Vector3 initPos;

    private ObstacleComponent obstacle;

	void OnEnable () {
        if(GetComponent<Collider>()!=null && !GetComponent<Collider>().enabled)
        {
            GetComponent<Collider>().enabled = true;
        }
        anim = GetComponentInChildren<Animation>();
        showEffect = false;
        isFall = false;
        // Each enable starts the piece back at its parent's origin with the effect off, so pooled
        // objects replay cleanly.
        transform.localPosition = Vector3.zero;
        obstacle = transform.parent.GetComponent<ObstacleComponent>();
	}

    public void StartCollide()
    {
        anim.Play(rollClip.name);
        showEffect = true;

        Transform[] collidePoints = CameraFollow.Instance.collidePoints;
        // Random.Range with integer bounds excludes the upper bound, so any collide point can be
        // chosen. The array must not be empty.
        target = collidePoints[Random.Range(0, collidePoints.Length)];

        if(GetComponent<Collider>()!=null && GetComponent<Collider>().enabled)
        {
            GetComponent<Collider>().enabled = false;
        }

        obstacle.isPause = true;

        totalTime = GetMoveTotalTime();
        initPos = transform.position;
        curTime = 0f;

        // The forward motion in Update follows transform.forward, which depends on this parent
        // orientation.
        transform.parent.forward = - PlayerControl.Instance.trans.forward;
    }
   
	void Update () {
	    if(showEffect)
        {
            if(!isFall)
            {
                if(curTime<totalTime)
                {
                    // curTime is clamped at totalTime, so both the forward travel and the blend
                    // fraction curTime / totalTime stop growing at 1.
                    curTime = (curTime + Time.deltaTime < totalTime)?(curTime + Time.deltaTime):totalTime;
                }

                // The offsets are recomputed every frame against the target's current position. At
                // fraction 1 the full sideways and vertical gap to the target is removed.
                transform.position = initPos + transform.forward * curTime * speed
                               - transform.right * GetRightDistance() * curTime / totalTime
                               - transform.up * GetUpDistance() * curTime / totalTime;
                
                // After the piece passes the point, it snaps there and keeps following it each
                // frame until the fall animation stops playing.
                if(CheckCollideScreen(target.position))
                {
                   
                    isFall = true;
                    anim.Play(fallClip.name);
                    transform.position = target.position;
                }
            }else
            {
                transform.position = target.position;
                if(!anim.isPlaying)
                {
                    showEffect = false;
                    obstacle.isRecycle = true;
                }
            }

        }
	}
    /// <summary>
    /// 碰撞点所在角色的后面的距离
    /// </summary>
    /// <returns>The move total time.</returns>
    float GetMoveTotalTime()
    {
        // The time comes from the gap along the player's forward direction divided by the closing
        // speed. For example, a gap of 30 with player speed 20 and speed 20 gives 0.75 seconds.
        float totalDis =  Vector3.Dot(PlayerControl.Instance.trans.forward, transform.position - target.position);
        return totalDis / (PlayerControl.Instance.currentSpeed + speed);
    }

    float GetRightDistance()
    {
        return Vector3.Dot(transform.right, initPos - target.position);
    }
    float GetUpDistance()
    {
        return Vector3.Dot(transform.up, initPos - target.position);
    }

    bool CheckCollideScreen(Vector3 position)
    {
        Transform trans = GameControl.instance.playerControl.trans;
        // Returns true once the piece is no longer ahead of the position along the player's
        // forward direction, meaning it has reached or passed it.
        return Vector3.Dot(trans.forward, transform.position - position) <= 0;
    }
}
