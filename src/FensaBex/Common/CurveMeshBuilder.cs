/*
 * UI graphic that draws a polyline of fixed width through nodeList. SetLine thins the nodes into
 * LinePoints and rebuilds the mesh. OnPopulateMesh reads only LinePoints, so edits to nodeList
 * appear only after SetLine runs. Each segment becomes its own quad with no join at the corners,
 * and the texture's u coordinate runs from 0 to uvTiling along the whole length of the line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 网格模型生成工具：沿节点生成一条有宽度的线，纹理沿线重复 uvTiling 次
    /// </summary>
    public class CurveMeshBuilder : MaskableGraphic
    {
        public List<Vector2> nodeList = new List<Vector2>();
        /// <summary>
        /// 方向变化（弧度）小于它的中间节点被省略
        /// </summary>
        public float angleLimit = 0.15f;
        public float uvTiling = 1f;
        public float width = 8f;

        /// <summary>
        /// 生成后的线所经过的节点
        /// </summary>
        public List<Vector2> LinePoints { get; private set; } = new List<Vector2>();

        public void SetLine()
        {
            LinePoints = Simplify(nodeList);
            SetVerticesDirty();
            UpdateGeometry();
        }

        private List<Vector2> Simplify(List<Vector2> nodes)
        {
            var points = new List<Vector2>();
            for (int i = 0; i < nodes.Count; i++)
            {
                // The first and last nodes are always kept. A middle node is dropped when the turn
                // between the direction from the last kept point and the direction to the next
                // node is small. Example: for (0,0), (10,0.5), (20,0) the turn is about 5.7°, near
                // 0.1 rad, which is under the default 0.15, so the middle node goes.
                if (i > 0 && i < nodes.Count - 1 && points.Count > 0)
                {
                    var a = (nodes[i] - points[points.Count - 1]).normalized;
                    var b = (nodes[i + 1] - nodes[i]).normalized;
                    // Vector2.Angle returns degrees, so the value is converted to radians before
                    // it is compared with angleLimit.
                    if (Vector2.Angle(a, b) * Mathf.Deg2Rad < angleLimit)
                    {
                        continue;
                    }
                }
                points.Add(nodes[i]);
            }
            return points;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            float total = 0;
            for (int i = 1; i < LinePoints.Count; i++)
            {
                total += Vector2.Distance(LinePoints[i - 1], LinePoints[i]);
            }
            float walked = 0;
            for (int i = 1; i < LinePoints.Count; i++)
            {
                var from = LinePoints[i - 1];
                var to = LinePoints[i];
                // side is the left-hand normal scaled to half the width, so the quad spans the
                // full width across the segment. A zero-length segment gives a zero normal and a
                // flat quad.
                var side = new Vector2(-(to - from).normalized.y, (to - from).normalized.x) * width / 2;
                // u is the share of the total length walked so far, times uvTiling. Example:
                // segments 30 and 10 long with uvTiling 2 give u 0 to 1.5, then 1.5 to 2.
                float u0 = total > 0 ? walked / total * uvTiling : 0;
                walked += Vector2.Distance(from, to);
                float u1 = total > 0 ? walked / total * uvTiling : 0;
                int start = vh.currentVertCount;
                vh.AddVert(from - side, color, new Vector2(u0, 0));
                vh.AddVert(from + side, color, new Vector2(u0, 1));
                vh.AddVert(to + side, color, new Vector2(u1, 1));
                vh.AddVert(to - side, color, new Vector2(u1, 0));
                // The two triangles share the diagonal from start to start+2, and together they
                // cover the quad between its v=0 and v=1 edges.
                vh.AddTriangle(start, start + 1, start + 2);
                vh.AddTriangle(start + 2, start + 3, start);
            }
        }
    }
}
