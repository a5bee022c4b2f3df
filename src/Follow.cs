using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the object stays on its target in the scene view.
/// </summary>
[ExecuteInEditMode]
public class Follow : MonoBehaviour
{
    public Transform target; //要跟随的Transform
    public Vector3 offset; 	//偏移量

    // Update is called once per frame
    void LateUpdate()
    {
        if (target)
        {
            // 设置位置为目标位置加上偏移量
            transform.position = target.position + offset;
        }
    }

}
