/*
 * Answer panel shown and hidden by scale instead of deactivation: the exit button scales it to
 * zero, and SetView writes a question's answer text.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class AnswerPage : MonoBehaviour
{
    [SerializeField]
    private Text answerText;
    [SerializeField]
    private GameObject exitBtn;

    void Awake()
    {
        EventTriggerListener.Get(exitBtn).OnClick += (go) => {
            gameObject.transform.localScale = Vector3.zero;
        };
    }

    public void SetView(HelpInfoDto helpInfo)
    {
        answerText.text = helpInfo.answer;
    }
}
