/*
 * Sets a monster's forward velocity each physics step from its position relative to the player's
 * car. It moves along +z, or toward target when that is non-zero. It adjusts curspeed around a
 * band from distcane to distcane + 1 ahead of the player: slower above the band, faster below it,
 * original speed inside it. On first entering attack range it takes the player's speed and tells
 * MonsterAI to start attacking. GameStopState freezes it.
 */
using System;
using UnityEngine;
public class MonsterControl : MonoBehaviour
{
    public float distcane;
    public float distancefactor;
    public float accelerate;
    public float curspeed;
    public float maxspeed;
    private Car player;
    private Rigidbody rigidbody;
    public int curTrackIndex;
    [SerializeField]
    private Vector3 moveforward;
    private float _origalSpeed;
    public bool Swerve;
    [SerializeField]
    private Vector3[] path;
    [SerializeField]
    private bool GameStop;
    private Vector3 target;
    [SerializeField]
    private Transform Playerpoint;
    private MonsterLife life;
    private bool isrun = true;
    private void Start()
    {
        this._origalSpeed = this.curspeed;
        this.player = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
        // distcane becomes a random value within distancefactor of its inspector value, so 30 ± 5
        // gives 25 to 35.
        this.distcane = UnityEngine.Random.Range(this.distcane - this.distancefactor, this.distcane + this.distancefactor);
        this.moveforward = new Vector3(0f, 0f, 1f);
        if (this.Playerpoint == null)
        {
            this.Playerpoint = base.transform.Find("Playerpoint");
        }
        this.life = base.GetComponent<MonsterLife>();
    }
    private void Awake()
    {
        this.rigidbody = base.GetComponent<Rigidbody>();
    }
    private void FixedUpdate()
    {
        if (this.GameStop)
        {
            return;
        }
        if (this.target != Vector3.zero)
        {
            this.moveforward = (this.target - base.transform.position).normalized;
        }
        else
        {
            this.moveforward = new Vector3(0f, 0f, 1f);
        }
        this.rigidbody.velocity = this.moveforward * this.curspeed;
        // This fires once, when the monster is ahead of the player by at least distcane - 1 and at
        // most distcane + 7. With distcane 30 and the player at z 100, that is z 129 to 137.
        if (this.isrun && Mathf.Abs(base.transform.position.z - this.player.transform.position.z) >= this.distcane - 1f && base.transform.position.z > this.player.transform.position.z && base.transform.position.z <= this.player.transform.position.z + this.distcane + 7f)
        {
            this.maxspeed = this.player._CurSpeed;
            this.curspeed = this.maxspeed;
            this.isrun = false;
            base.GetComponent<MonsterAI>().StartATKState(true);
        }
        // Inside the band the monster runs at its original speed, or at 60% of it while swerving.
        if (base.transform.position.z >= this.player.transform.position.z + this.distcane && base.transform.position.z <= this.player.transform.position.z + this.distcane + 1f)
        {
            if (!this.Swerve)
            {
                this.curspeed = this._origalSpeed;
                return;
            }
            this.curspeed = this._origalSpeed * 0.6f;
            return;
        }
        else
        {
            if (base.transform.position.z > this.player.transform.position.z + this.distcane + 1f)
            {
                // Above the band, speed falls linearly with the overshoot: 10 units past gives 1 -
                // 10/20 = 0.5, and it reaches 0 at 20 units. Swerving fixes it at 30%.
                float speedFactor = (base.transform.position.z - (this.player.transform.position.z + this.distcane + 1f)) / 20f;
                speedFactor = 1f - speedFactor;
                if (speedFactor < 0f)
                {
                    speedFactor = 0f;
                }
                this.curspeed = this._origalSpeed * speedFactor;
                if (this.Swerve)
                {
                    this.curspeed = this._origalSpeed * 0.3f;
                }
                return;
            }
            if (!this.Swerve)
            {
                // Below the band, speed rises with the gap: 25 units short gives 1 + 25/50 = 1.5
                // times the original speed.
                float speedFactor = (this.player.transform.position.z + this.distcane - base.transform.position.z) / 50f;
                speedFactor = 1f + speedFactor;
                if (speedFactor < 1f)
                {
                    speedFactor = 1.2f;
                }
                this.curspeed = this._origalSpeed * speedFactor;
                this.life.HudHide();
                return;
            }
            // A swerving monster that falls 5 or more units behind the player is removed through
            // Death.
            if (this.player.transform.position.z - base.transform.position.z >= 5f)
            {
                this.life.Death();
                return;
            }
        }
    }
    public void SwerveState(bool state)
    {
        this.Swerve = state;
    }
    public void GameStopState(bool state)
    {
        this.GameStop = state;
        if (this.GameStop)
        {
            // Velocity is zeroed once here; the early return in FixedUpdate keeps it from being
            // set again while stopped.
            base.GetComponent<Rigidbody>().velocity = this.moveforward * 0f;
        }
    }
    public Transform GetPlayerpoint()
    {
        return this.Playerpoint;
    }
    public void DestoryPlayerPoint()
    {
        UnityEngine.Object.Destroy(this.Playerpoint.gameObject);
        this.Playerpoint = null;
    }
}
