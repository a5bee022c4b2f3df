/*
 * On Start, cross-fades myAnimator's Animator into the state named string1 over goustringTime, a
 * normalized duration rather than seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class StartAnimation : MonoBehaviour {

    public GameObject myAnimator;//需要打开的主物体

    public float goustringTime = 0.5f; // 过度时间            
    void Start()
    {
        myAnimator.GetComponent<Animator>().CrossFade(string1, goustringTime);
    }

    public string string1;//需要播放的动画名字

}
