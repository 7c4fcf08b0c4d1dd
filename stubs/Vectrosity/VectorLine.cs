// Stand-in for Vectrosity (a line-drawing library rendered by the engine): a VectorLine keeps its
// points, width, colour and material; Draw and the canvas are plain (nothing is rendered).
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public enum LineType { Continuous, Discrete, Points }
    public enum Joins { Fill, Weld, None }

    public class VectorLine
    {
        static Canvas _canvas;

        public VectorLine(string name, Vector2[] points, Material material, float width)
            : this(name, points, material, width, LineType.Discrete, Joins.None) { }

        public VectorLine(string name, Vector2[] points, Material material, float width, LineType lineType, Joins joins)
        {
            this.name = name;
            points2 = new List<Vector2>(points);
            this.material = material;
            lineWidth = width;
            this.lineType = lineType;
            this.joins = joins;
        }

        public string name { get; set; }
        public List<Vector2> points2 { get; set; }
        public Material material { get; set; }
        public float lineWidth { get; set; }
        public LineType lineType { get; private set; }
        public Joins joins { get; private set; }
        public Color color { get; set; } = Color.white;
        public bool active { get; set; } = true;
        public int drawDepth { get; set; }
        public Transform drawTransform { get; set; }
        public float textureScale { get; set; }
        public float textureOffset { get; set; }
        public string endCap { get; set; }

        public void Resize(int newCount)
        {
            while (points2.Count < newCount) points2.Add(Vector2.zero);
            if (points2.Count > newCount) points2.RemoveRange(newCount, points2.Count - newCount);
        }

        public void Draw() { }

        /// <summary>The four sides of the rectangle: 5 points for a continuous line, 8 for a discrete one.</summary>
        public void MakeRect(Rect r)
        {
            Vector2 a = new Vector2(r.xMin, r.yMin), b = new Vector2(r.xMin, r.yMax), c = new Vector2(r.xMax, r.yMax), d = new Vector2(r.xMax, r.yMin);
            Vector2[] p = lineType == LineType.Continuous ? new[] { a, b, c, d, a } : new[] { a, b, b, c, c, d, d, a };
            if (points2.Count < p.Length) Resize(p.Length);
            for (int i = 0; i < p.Length; i++) points2[i] = p[i];
        }
        public void MakeRect(Vector3 topLeft, Vector3 bottomRight)
        {
            MakeRect(Rect.MinMaxRect(Mathf.Min(topLeft.x, bottomRight.x), Mathf.Min(topLeft.y, bottomRight.y), Mathf.Max(topLeft.x, bottomRight.x), Mathf.Max(topLeft.y, bottomRight.y)));
        }

        /// <summary>
        /// Only nulls the caller's reference here; Vectrosity's Destroy also destroys the objects
        /// that draw the line.
        /// </summary>
        public static void Destroy(ref VectorLine line) { line = null; }

        public static Canvas canvas
        {
            get
            {
                if (_canvas == null) _canvas = new GameObject("VectorCanvas").AddComponent<Canvas>();
                return _canvas;
            }
        }
        public static void SetCanvasCamera(Camera camera) { }
    }
}
