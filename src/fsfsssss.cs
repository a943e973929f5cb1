/*
 * Logs the vertex positions and the triangle indices of this object's mesh once at start, each
 * list on one line joined by "--".
 */
using UnityEngine;

/// <summary>
/// 尝试进行自动贴图
/// </summary>
public class fsfsssss : MonoBehaviour
{
    MeshFilter meshFilter;
    Mesh m_mesh;


    void Start()
    {
        meshFilter = GetComponent<MeshFilter>();
        // Reading meshFilter.mesh gives this object its own mesh instance.
        m_mesh = meshFilter.mesh;
        var vertices = m_mesh.vertices;
        var triangles = m_mesh.triangles;
        string ss = "";
        foreach (var item in vertices)
        {
            ss += item.ToString() + "--";
        }
        Debug.Log(ss);
        ss = "";
        foreach (var item in triangles)
        {
            ss = ss + item + "--";
        }
        Debug.Log(ss);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
