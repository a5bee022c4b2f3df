/*
 * Makes its object pulse forever by easing its local scale each frame toward a larger target and
 * then back toward (1, 1), switching direction whenever the x scale gets close to the current
 * target.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class MapPointAi : MonoBehaviour
    {
        [SerializeField]
        private RectTransform mMapParent;

        [SerializeField]
        private float mAniSpeed = 1f;

        private Vector2 mOrign = new Vector2(1f, 1f);

        private Vector2 mEnd = new Vector2(1.45f, 1.4f);

        private bool mIsBack = false;

        private void Update()
        {
            if (!mIsBack)
            {
                transform.localScale = Vector2.Lerp(transform.localScale, mEnd, Time.deltaTime * mAniSpeed);
                // Squaring the x gap and comparing it with 0.01 switches direction once x is
                // within 0.1 of the target, which the Lerp would otherwise only approach.
                if ((transform.localScale.x - mEnd.x) * (transform.localScale.x - mEnd.x) < 0.01)
                {
                    mIsBack = true;
                }
            }
            else
            {
                transform.localScale = Vector3.Lerp(transform.localScale, mOrign, Time.deltaTime * mAniSpeed);
                if ((transform.localScale.x - mOrign.x) * (transform.localScale.x - mOrign.x) < 0.01)
                {
                    mIsBack = false;
                }
            }
        }
    }
}
