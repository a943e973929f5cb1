/*
 * Finds the circumcenter of three points.
 */
using UnityEngine;

public class jisuan
{
    /// <summary>
    /// 计算外接圆的圆心
    /// </summary>
    /// <param name="px1">点1</param>
    /// <param name="px2">点2</param>
    /// <param name="px3">点3</param>
    public static void CalculateCicular(Vector2 px1, Vector2 px2, Vector2 px3, out float X, out float Y)
    {
        float x1 = px1.x;
        float y1 = px1.y;
        float x2 = px2.x;
        float y2 = px2.y;
        float x3 = px3.x;
        float y3 = px3.y;

        float a, b, d, f;
        // Subtracting the circle equations for points 1 and 2, then for 2 and 3, gives c·X+e·Y=f
        // and a·X+b·Y=d.
        float c = 2 * (x2 - x1);
        float e = 2 * (y2 - y1);


        f = x2 * x2 - x1 * x1 + y2 * y2 - y1 * y1;
        a = 2 * (x3 - x2);
        b = 2 * (y3 - y2);
        d = x3 * x3 - x2 * x2 + y3 * y3 - y2 * y2;

        // Cramer's rule: (0,0), (2,0), (0,2) give X=(16-0)/16=1 and Y=-16/-16=1. Collinear points
        // make the denominator zero, so float division yields infinity or NaN.
        X = (f * b - d * e) / (c * b - a * e);
        Y = (a * f - d * c) / (a * e - b * c);
    }
}
