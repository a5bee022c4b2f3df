/*
 * Shows and hides two curve meshes, one built on _line and one on routeLine, each through its own
 * CurveMeshBuilder. Awake records each object's starting local position and then parks it at x
 * 5000, so both stay out of view until SetNodeList or SetRouteLine is called. Each of those two
 * calls gives its builder the node list, an angle limit and a uvTiling, rebuilds the mesh with
 * SetLine, and moves the object back to its recorded start times scale. The Reset methods park the
 * object again at hideModelPos.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DrawLineByImage : MonoBehaviour
    {
        [SerializeField]
        private GameObject _line; //线条

        [SerializeField] private GameObject routeLine;
        [SerializeField]
        public float Tiling = 0.1f; //贴图采样倍数
        
        private Vector3 startPos; //线条初始位置
        private CurveMeshBuilder curveMeshBuilder; //网格模型生成工具
        
        private Vector3 startLinePos; //线条初始位置
        private CurveMeshBuilder curveMeshBuilderLine; //网格模型生成工具

        readonly Vector3 hideModelPos = new Vector3(5000, 0, 0);//需要隐藏时的位置

        void Awake()
        {
            startPos = _line.transform.localPosition;
            // Same spot as hideModelPos, so the line starts hidden.
            _line.transform.localPosition = new Vector3(5000,0, 0);
            curveMeshBuilder = _line.GetComponent<CurveMeshBuilder>();
            
            startLinePos = routeLine.transform.localPosition;
            routeLine.transform.localPosition = new Vector3(5000,0, 0);
            curveMeshBuilderLine = routeLine.GetComponent<CurveMeshBuilder>();
        }
        
        public  void SetNodeList(List<Vector2> listPos,float scale,double distance)
        {
            curveMeshBuilder.nodeList = listPos;
            curveMeshBuilder.angleLimit = 0.15f;
            // Tiling scales with path length: a distance of 50 with Tiling 0.1 gives a uvTiling of
            // 5.
            curveMeshBuilder.uvTiling = (float)distance * Tiling;
            
            curveMeshBuilder.SetLine();
            // The recorded start position is scaled, so a scale of 1 puts the line back exactly
            // where it began.
            _line.transform.localPosition = startPos * scale;
        }
        public  void ResetNodeList()
        {
            _line.transform.localPosition = hideModelPos;
        }
        
        /// <summary>
        /// With the default distance of 100 and the default Tiling, uvTiling is 10.
        /// </summary>
        public  void SetRouteLine(List<Vector2> listPos,float scale, double distance=100)
        {
            curveMeshBuilderLine.nodeList = listPos;
            curveMeshBuilderLine.angleLimit = 0.15f;
            curveMeshBuilderLine.uvTiling = (float)distance * Tiling;
            
            curveMeshBuilderLine.SetLine();
            routeLine.transform.localPosition = startLinePos * scale;
        }
        public  void ResetRouteLine()
        {
            routeLine.transform.localPosition =  hideModelPos;
        }

        public Transform GetRouteLine()
        {
            return routeLine.transform;
        }
        

    }
}
