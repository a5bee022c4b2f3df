/*
 * Each frame, turns the object to face the horizontal input: local yaw becomes 180 for negative
 * input and 0 for positive, and stays unchanged at zero. It also passes the input's magnitude to
 * the Animator's Forward parameter.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour
{
    private Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal");
        Vector3 v3 = transform.localEulerAngles;
        if (x < 0f)
        {
            v3.y = 180;
        }
        else if (x > 0f)
        {
            v3.y = 0;
        }
        transform.localRotation = Quaternion.Euler(v3);
        animator.SetFloat("Forward", Mathf.Abs(x));
    }
}
