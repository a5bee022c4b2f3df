/*
 * Displays the package's usage rules text. Init finds the text widget; SetData sets the text and
 * rebuilds its layout so the text box takes the new height.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideRuleView : MonoBehaviour
    {
        Text ruleText;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            ruleText = gameObjectRef["RuleContent"].GetComponent<Text>();
        }

        public void SetData(PackageTourInfoDto dto)
        {
            ruleText.text = dto.use_rule;
            LayoutRebuilder.ForceRebuildLayoutImmediate(ruleText.rectTransform);
        }
    }
}
