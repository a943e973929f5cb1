/*
 * Offers two static geometry helpers: the corners of an axis-aligned rectangle and a point on a
 * quadratic Bezier curve.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tool : MonoBehaviour
{
    public static List<Vector2> GetCubePeakPoint(Vector3 point, float w, float h, int offset = 0)
    {
        List<Vector2> list = new List<Vector2>();
        float  Offset = offset;
        // Corners are listed bottom-left, bottom-right, top-right, top-left, and offset widens
        // each side by half its value. For example, w 4 at x 0 with offset 2 gives x from -3 to 3.
        list.Add(new Vector2(point.x - w / 2-Offset/2, point.y - h / 2-Offset/2));
        list.Add(new Vector2(point.x + w / 2+Offset/2, point.y - h / 2-Offset/2));
        list.Add(new Vector2(point.x + w / 2+Offset/2, point.y + h / 2+Offset/2));
        list.Add(new Vector2(point.x - w / 2-Offset/2, point.y + h / 2+Offset/2));
        return list;
    }
    
    
    //根据时间更新位置
    public static Vector3 GetBezierPoint(float t,Vector3 start,Vector3 center,Vector3 end)
    {
        //贝塞尔曲线方程
        return (1 - t) * (1 - t) * start + 2 * t * (1 - t) * center + t * t * end;
    }
}
