/*
 * Pushes this object's 3D rigidbody once at start with a force of (180, 500, 0), using the default
 * force mode.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public float speed=10f;

    public const float g = 9.8f;//重力加速度
    public GameObject target;
    private float verticalSpeed;
    private Vector3 moveDirection;
    private float angleSpeed;
    private float angle;
    private float time;
    void Start()
    {
        GetComponent<Rigidbody>().AddForce(new Vector2(180, 500));
    }

    // Update is called once per frame
    public void Update()
    {
    }
}
