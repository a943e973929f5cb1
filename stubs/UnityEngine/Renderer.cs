// Stand-in for Unity's Renderer, MeshRenderer, LineRenderer, Material, Shader, MeshFilter, Mesh and TextMesh (not the engine): state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;
        private Material instance;

        public Material sharedMaterial
        {
            get => m_Material;
            set => m_Material = value;
        }

        /// <summary>
        /// This renderer's own copy of the shared material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Material != null && m_Material != instance)
                {
                    instance = new Material(m_Material);
                    m_Material = instance;
                }
                return m_Material;
            }
            set => m_Material = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public enum LineTextureMode
    {
        Stretch,
        Tile,
        DistributePerSegment,
        RepeatPerSegment
    }

    public class LineRenderer : Renderer
    {
        public float startWidth = 1f;
        public float endWidth = 1f;
        public LineTextureMode textureMode;
        [SerializeField] private Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, value);
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        /// <summary>
        /// Takes no shader, unlike Unity, whose constructors need a Shader or a Material to copy.
        /// </summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            floats = new Dictionary<int, float>(source.floats);
        }

        /// <summary>
        /// Any id is stored, since no shader limits the properties here; Unity keeps only
        /// properties its shader defines.
        /// </summary>
        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(int nameID)
        {
            return floats.TryGetValue(nameID, out var value) ? value : 0f;
        }
    }

    public static class Shader
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id))
            {
                // IDs count up from 1 in the order names are first asked for, so they differ from
                // the numbers Unity hands out.
                id = ids[name] = ids.Count + 1;
            }
            return id;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;
        private Mesh instance;

        public Mesh sharedMesh
        {
            get => m_Mesh;
            set => m_Mesh = value;
        }

        /// <summary>
        /// This filter's own copy of the shared mesh, made on first use.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (instance == null || m_Mesh != instance)
                {
                    instance = m_Mesh == null ? new Mesh() : new Mesh { name = m_Mesh.name + " Instance", vertices = (Vector3[])m_Mesh.vertices.Clone(), triangles = (int[])m_Mesh.triangles.Clone() };
                    m_Mesh = instance;
                }
                return instance;
            }
            set => m_Mesh = value;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
