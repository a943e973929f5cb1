/*
 * Platform that rises and falls by scaling plink's Y between 1 and the Y scale it was given in the
 * scene. bridge is moved to plinkPoint every frame, so it rides the top of plink. Two triggers tie
 * it to 好人: a collision stops the motion, and a trigger contact restarts it. Start reads maxHight
 * before it resets plink's scale, so the authored Y scale becomes the upper limit.
 */
using System.Collections.Generic;
using UnityEngine;

public class FixedUpDownPlatformComponent : ComponentBase
{
    private float maxHight;
    private float currSpeed;
    public float speed = 1f;
    public GameObject plink;
    public GameObject bridge;
    public GameObject plinkPoint;
    private bool isMove = true;
    void Start()
    {
        this.componentTriggers.Add(new ToLeadingPersonCollision(this));
        this.componentTriggers.Add(new ToLeadingPersonTrigger(this));
        maxHight =plink.transform.localScale.y;
        currSpeed = speed;
        // The reset also sets X and Z to 1, which FixedUpdate keeps, so the platform starts at its
        // lowest height.
        plink.transform.localScale = Vector3.one;
        bridge.transform.position = plinkPoint.transform.position;
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the height changes by
            // speed per second of physics time.
            var hight = plink.transform.localScale.y + currSpeed * Time.deltaTime;
            plink.transform.localScale = new Vector3(1, hight, 1);
            // The direction flips only after a limit is passed, so the height can overshoot by one
            // step. For example, with maxHight 3, speed 1 and a step of 0.02, a height of 2.99
            // becomes 3.01 and is applied before the speed turns negative.
            if (hight > maxHight || hight < 1)
            {
                currSpeed = -currSpeed;
            }
        }
        
    }
    public void Update()
    {
        // This runs in Update, so the bridge tracks plinkPoint on every rendered frame.
        bridge.transform.position = plinkPoint.transform.position;
    }
    public void StopMove()
    {
        isMove = false;
    }
    public void StartMove()
    {
        isMove = true;
    }
    public override void OnCollisionEnter2D(Collision2D collision)
    {
        base.OnCollisionEnter2D(collision);

        
    }
    class ToLeadingPersonCollision : ComponentTrigger
    {
        public ToLeadingPersonCollision(ComponentBase component) : base(component)
        {
        }
        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Collision;
        }

        public override List<ComponentEnum> targetComponent => new List<ComponentEnum> { ComponentEnum.好人};

        /// <summary>
        /// A collision with 好人 freezes the platform at its current height.
        /// </summary>
        public override void OneselfEvent()
        {
            (BindComponent as FixedUpDownPlatformComponent).StopMove();
            Debug.Log("停止移动");
        }

        public override void TargetEvent(ComponentBase component)
        {
        }
    }

    class ToLeadingPersonTrigger : ComponentTrigger
    {
        public ToLeadingPersonTrigger(ComponentBase component) : base(component)
        {
        }
        public override TriggerEnmu GetTriggerEnmu()
        {
            return TriggerEnmu.Trigger;
        }
        public override List<ComponentEnum> targetComponent => new List<ComponentEnum> { ComponentEnum.好人 };
        /// <summary>
        /// A trigger contact with 好人 resumes motion in whichever direction currSpeed last had.
        /// </summary>
        public override void OneselfEvent()
        {
            (BindComponent as FixedUpDownPlatformComponent).StartMove();
            Debug.Log("开始移动");
        }

        public override void TargetEvent(ComponentBase component)
        {
        }
    }
}
