/*
 * Splits a polygon into triangles by ear clipping and appends index triples to the caller's list.
 * The polygon's vertices run from begin up to, but not including, end. Execute walks three
 * consecutive uncut vertices. A triple is cut when TriangleIsClockwise accepts it and no other
 * uncut vertex lies strictly inside it by TriangleContainsPoint. Only x and y are used, because
 * the Vector3 vertices are passed as Vector2.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Triangulate
{
    /// <summary>
    /// 顶点, 起点, 终点, 三角形列表
    /// </summary>
    public static void Execute(Vector3[] vertices, int begin, int end, List<int> triangles)
    {
        // Fewer than three vertices add nothing; exactly three add one triangle in the given
        // order.
        int count = end - begin;

        // 3个顶点, 就生成一个面
        if (count == 3)
        {
            triangles.Add(begin);
            triangles.Add(begin + 1);
            triangles.Add(begin + 2);
        }
        else if (count > 3)
        {
            int n = count;
            // flag marks vertices already clipped away and is indexed relative to begin.
            bool[] flag = new bool[count];

            int idx0 = begin;
            int idx1 = begin + 1;
            int idx2 = begin + 2;

            // The loop is capped at roughly three passes per vertex, so a polygon with no valid
            // ear stops instead of looping forever.
            for (int g = count * 3; g >= 0; --g)
            {
                bool cut = true;

                // 三个点是否是顺时针
                if (!TriangleIsClockwise(vertices[idx0], vertices[idx1], vertices[idx2]))
                {
                    cut = false;
                }

                // 按照 撕纸法延顶点依次获取三个连续的点
                if (cut)
                {
                    for (int c = 0; c < count; ++c)
                    {
                        int idx3 = c + begin;

                        if (flag[c] || idx3 == idx0 || idx3 == idx1 || idx3 == idx2)
                        {
                            continue;
                        }

                        // 是否是中间的点
                        if (TriangleContainsPoint(vertices[idx0], vertices[idx1], vertices[idx2], vertices[idx3]))
                        {
                            cut = false;
                            break;
                        }
                    }
                }

                // 生成三角形
                // cut = false, 继续前进
                if (cut)
                {
                    triangles.Add(idx0);
                    triangles.Add(idx1);
                    triangles.Add(idx2);

                    if (n == 3)
                        break;

                    // Clipping removes the middle vertex: it is flagged, the count shrinks, and
                    // idx0 stays put so the next triangle shares it. When n is 3, the triangle
                    // just added was the last one.
                    flag[idx1 - begin] = true;
                    --n;
                    idx1 = idx2;
                }
                else
                {
                    // 撕纸法, 移动当前开始点 + 当前点, 前进了一步
                    idx0 = idx1;
                    idx1 = idx2;
                }

                // 找到下一个未剪除的顶点
                for (int i = 0; i < count; ++i)
                {
                    // idx2 advances, wrapping from end back to begin, until it reaches a vertex
                    // that has not been flagged.
                    ++idx2;
                    if (idx2 >= end) 
                        idx2 = begin;
                    if (!flag[idx2 - begin]) 
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 点P是否在三角形ABC内
    /// </summary>
    public static bool TriangleContainsPoint(Vector2 A, Vector2 B, Vector2 C, Vector2 P)
    {
        //sign 判断点在直线的方向.
        return (((C.x - B.x) * (P.y - B.y)) - ((C.y - B.y) * (P.x - B.x)) > 0) &&
                (((B.x - A.x) * (P.y - A.y)) - ((B.y - A.y) * (P.x - A.x)) > 0) &&
                (((A.x - C.x) * (P.y - C.y)) - ((A.y - C.y) * (P.x - C.x)) > 0)
            ||
            (((C.x - B.x) * (P.y - B.y)) - ((C.y - B.y) * (P.x - B.x)) < 0) &&
                (((B.x - A.x) * (P.y - A.y)) - ((B.y - A.y) * (P.x - A.x)) < 0) &&
                (((A.x - C.x) * (P.y - C.y)) - ((A.y - C.y) * (P.x - C.x)) < 0);
    }

    // 是否是顺时针
    public static bool TriangleIsClockwise(Vector2 A, Vector2 B, Vector2 C)
    {
        // 叉积
        return ((B.x - A.x) * (C.y - A.y) - (B.y - A.y) * (C.x - A.x)) <= 0;
    }
}
