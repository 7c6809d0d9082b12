/*
 * Drives a rigidbody along moveforward and lets a screen tap redirect it. Update records a tap,
 * and the next FixedUpdate raycasts from the main camera. A hit on the Enemy layer starts a dash
 * at double speed, turns on the speed effect and triples the SmoothFollow distance. A hit on the
 * Track layer steers toward that point at the current speed. Each move ends within 1 unit of its
 * target, and entering a BSP-layer trigger also ends a dash and restores direction, speed, effect
 * and camera distance.
 */
using UnityEngine;
using System.Collections.Generic;

public class carcontroltemp : MonoBehaviour
{
    public float speedadd;
    public float maxspeed;
    public float curspeed;

    public Rigidbody rigidbody;
    public Vector3 moveforward;//前进方向 朝着箭头方向
    private Vector3 moveDirction;

    public float MoveTime;//移动的时间

    private bool IsMoveToPoint;

    private bool IsMoveToEnemy;
    private Vector3 targetpoint;

    private float origalSpeed;

    private Vector3 _worldPos = new Vector3();
    public GameObject _speedEffect;

    public SmoothFollow _sf;
    private float _sfDistace;

    Ray ray;

    RaycastHit hit;
    static Dictionary<string, int> cw;
    private bool IsTap;//Update 记下的点击 留给下一次物理步

    // Use this for initialization
    void Start()
    {
        // Keeps the starting speed so a dash can double it and arriving can restore it.
        origalSpeed = curspeed;
        moveDirction = moveforward;
        IsMoveToEnemy = false;
        IsMoveToPoint = false;
        _speedEffect.SetActive(false);
        // The camera's starting follow distance, restored after each dash.
        _sfDistace = _sf.distance;
    }


    void OnTriggerEnter(Collider other)
    {
        switch (LayerMask.LayerToName(other.gameObject.layer))
        {
            case "BSP":
                OnHandleBSPCollisionEnter(other);
                break;

            default:
                break;
        }
    }

    private void OnHandleBSPCollisionEnter(Collider other)
    {

        // Hitting the BSP layer points travel back along moveforward, even mid-move, and ends a
        // dash as arriving does.
        moveDirction = moveforward;
        IsMoveToEnemy = false;
        curspeed = origalSpeed;
        _speedEffect.SetActive(false);
        _sf.distance = _sfDistace;
    }

    void Update()
    {
        // The button-down event lasts one frame, which may have no physics step.
        if (Input.GetMouseButtonDown(0))
        {
            IsTap = true;
        }
    }



    void FixedUpdate()
    {
        //位移
        if (IsMoveToPoint || IsMoveToEnemy)
        {
            // During a move the velocity follows moveDirction; otherwise it follows moveforward,
            // so a finished Track move returns to straight travel.
            rigidbody.velocity = moveDirction * curspeed;
        }
        else
        {
            rigidbody.velocity = moveforward * curspeed;
        }

        if (IsTap)
        {
            IsTap = false;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // 1 << layer builds a mask for that single layer. The Enemy test runs first, so a tap
            // over both layers starts a dash.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Enemy")))
            {
                IsMoveToPoint = false;
                IsMoveToEnemy = true;
                // The target keeps the car's height and lies 5 units beyond the hit point along z.
                targetpoint = new Vector3(hit.point.x, transform.position.y, hit.point.z + 5);
                moveDirction = (targetpoint - transform.position).normalized;
                // The dash speed comes from origalSpeed rather than curspeed, so repeated enemy
                // taps do not compound it.
                curspeed = origalSpeed * 2.0f;
                _speedEffect.SetActive(true);

                _sf.distance = _sfDistace * 3.0f;
            }
            else if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Track")))
            {
                IsMoveToEnemy = false;
                IsMoveToPoint = true;
                // A Track move leaves curspeed unchanged and only changes the direction.
                targetpoint = new Vector3(hit.point.x, transform.position.y, hit.point.z);
                moveDirction = (targetpoint - transform.position).normalized;
            }
        }

        if (IsMoveToEnemy)
        {
            // Arrival is checked after this step's velocity has already been set, using the
            // position from before the step.
            if (Mathf.Abs(Vector3.Distance(targetpoint, transform.position)) < 1)
            {
                IsMoveToEnemy = false;
                curspeed = origalSpeed;
                _speedEffect.SetActive(false);
                _sf.distance = _sfDistace;
            }
        }
        else if (IsMoveToPoint)
        {
            if (Mathf.Abs(Vector3.Distance(targetpoint, transform.position)) < 1)
            { 
                IsMoveToPoint = false;
            }
        }
    }
}
