/*
 * Each frame while the state is Play, converts every touch that begins that frame to a world point
 * and calls Broken on any KnockCube whose 2D collider contains it.
 */
using UnityEngine;

public class HitPointer : AlveVioSingle<HitPointer>
{
    private void Start()
    {
    }

    /// <summary>
    /// During play, a touch that begins over a brick breaks it.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < TouchUtility.TouchCount && GameManager.GameState == GameState.Play; i++)
        {
            Touch touch = TouchUtility.GetTouch(i);
            if (touch.phase == TouchPhase.Began)
            {
                // The z value is the distance from the camera, so with the camera at z -16.01 the
                // point lands on the z = 0 plane.
                Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, -Camera.main.transform.position.z)));
                hit?.GetComponent<KnockCube>()?.Broken();
            }
        }
    }
}
