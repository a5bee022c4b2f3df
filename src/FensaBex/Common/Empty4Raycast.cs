/*
 * A Graphic that draws no vertices, so it can catch UI raycasts without rendering anything.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
public class Empty4Raycast : MaskableGraphic {
    protected Empty4Raycast()
    {
        useLegacyMeshGeneration = false;
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        toFill.Clear();
    }
}
}
