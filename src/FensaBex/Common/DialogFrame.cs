/*
 * Fits a background Image's height to its text. SetContent waits until the end of the frame so
 * that preferredHeight reflects the new text, then sets the height to that value plus _bgOffest
 * and keeps the width; for example 240 plus 100 gives 340.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
public class DialogFrame : MonoBehaviour
{
    [SerializeField]private Text _content;
    [SerializeField] private float _bgOffest=100;
    private Image _bg;
    
    private void Awake()
    {
        _bg = this.transform.GetComponent<Image>();
    }
    
    public void SetContent(string content)
    {
        _content.text = content;
        StartCoroutine(ResetBgSize());
    }

    private IEnumerator  ResetBgSize()
    {
        yield return new WaitForEndOfFrame();
        var offest = _bg.rectTransform.sizeDelta ;
        offest.y = _content.preferredHeight + _bgOffest;
        _bg.rectTransform.sizeDelta = offest;
    }

}
}
