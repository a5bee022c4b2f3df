/*
 * Draws an underline under a Text by cloning it as a child, stretching the clone over the parent
 * rect and filling it with underscores matching the text's width. Awake caches the Text and Start
 * calls CreateLink with no click action. A Button is added only when an action is passed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace FensaBex.Common
{
    /// <summary>
    /// 按钮设置字体下换线 新增下换线和点击功能
    /// </summary>
    public class UnderLine : MonoBehaviour
    {

        private Text linkText;


        // Use this for initialization
        void Awake()
        {
            linkText = transform.GetComponent<Text>();

        }

        // Use this for initialization
        void Start()
        {
            CreateLink(linkText);

        }

        public void CreateLink(Text text, UnityAction onClickBtn = null)
        {
            if (text == null)
            {
                return;
            }
            Text linkline = GameObject.Instantiate(text);
            UnderLine cloneLine = linkline.GetComponent<UnderLine>();
            if (cloneLine != null)
            {
                // The clone copies this component too; removing it at once keeps the clone's Start
                // from making an underline of its own.
                DestroyImmediate(cloneLine);
            }
            linkline.name = "Underline";

            linkline.transform.SetParent(text.transform);

            RectTransform rec = linkline.rectTransform;
            rec.anchoredPosition3D = Vector3.zero;
            rec.offsetMax = Vector2.zero;
            rec.offsetMin = Vector2.zero;
            rec.anchorMax = Vector2.one;
            rec.anchorMin = Vector2.zero;

            linkline.text = "_";
            float w1 = linkline.preferredWidth;
            // The underscore count is the text width over one underscore's width, rounded; 100/7
            // gives 14. The loop starts at 1 because one underscore is already present.
            int num = Mathf.RoundToInt((text.preferredWidth) / w1);
            for (int i = 1; i < num; i++)
            {
                linkline.text += "_";
            }

            if (onClickBtn != null)
            {
                Button btn = text.gameObject.AddComponent<Button>();
                btn.onClick.AddListener(onClickBtn);
            }
        }

        void onButtonClick()
        {
            Debug.Log("onClick");
        }
    }
}
