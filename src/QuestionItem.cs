/*
 * Help list row showing a question with its 1-based number; clicking it scales the linked
 * AnswerPage up and shows that question's answer.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class QuestionItem : MonoBehaviour
{
    [SerializeField]
    private Text IndexText;
    [SerializeField]
    private Text QuestionText;
    [SerializeField]
    private AnswerPage AnswerPage;
    private HelpInfoDto questionDto;

    void Awake()
    {
        EventTriggerListener.Get(gameObject).OnClick += OpenAnswerView;
    }

    public void SetData(HelpInfoDto itemData, int index)
    {
        questionDto = itemData;
        // Example: index 0 shows "1.".
        IndexText.text = (index + 1) + ".";
        QuestionText.text = itemData.question;
    }

    private void OpenAnswerView(GameObject obj)
    {
        // Clicks before SetData do nothing.
        if (questionDto != null)
        {
            AnswerPage.transform.localScale = Vector3.one;
            AnswerPage.SetView(questionDto);
        }
    }
}
