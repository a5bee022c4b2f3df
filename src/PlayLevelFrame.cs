/*
 * Shows one play level: name, time obtained, grade award, icon and a row per condition with its
 * progress. Init caches child references by name and must run before SetData. SetData fills the
 * texts, awaits the icon from the server, then redraws the condition rows and moves the frame
 * button after them.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using TaldeTec;

public class PlayLevelFrame : MonoBehaviour
{
    private ItemList _itemList;
    private GameObject _frameButton;
    private Transform _getText;
    private Text _levelName;
    private Text _gradeText;
    private Image _levelIcon;
    private Text _levelGetTime;
    private readonly string sumStr = " ({0}/{1})";
    private Color _gray = new Color(109f / 255, 58f / 255, 9f / 255);

    public void Init()
    {
        var refs = GetComponent<GameObjectRef>();
        _frameButton = refs["FrameButton"];
        _getText = refs["GetText"].transform;
        _levelIcon = refs["LevelIcon"].GetComponent<Image>();
        _itemList = refs["Content"].GetComponent<ItemList>();
        _levelName = refs["LevelName"].GetComponent<Text>();
        _gradeText = refs["GradeText"].GetComponent<Text>();
        _levelGetTime = refs["LevelGetTime"].GetComponent<Text>();
    }

    public async Task SetData(PlayLevelDto dto)
    {
        // The obtained mark is shown or hidden by scale, not by deactivation.
        _getText.transform.localScale = dto.is_get ? Vector3.one : Vector3.zero;
        _levelGetTime.text = dto.get_time;
        _levelName.text = dto.level_name;
        // Only a first award of type 0 sets the grade text; otherwise it keeps its earlier value.
        if (dto.awards != null && dto.awards.Length > 0)
            if (dto.awards[0].type == 0)
                _gradeText.text = dto.awards[0].num.ToString();
        var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.mine_level_icon);
        UnityUtils.ChangeImageSprite(_levelIcon, tex);
        RefreshCondition(dto.conditions);
    }

    private void RefreshCondition(LevelConditionDto[] conditions)
    {
        _itemList.Reset();
        // conditions must not be null; each is drawn into row i by DrawCondition.
        for (int i = 0; i < conditions.Length; i++)
        {
            _itemList.Refresh(i, conditions[i], DrawCondition);
        }
        ShowButton();
    }

    private void DrawCondition(LevelConditionDto arg1, GameObject arg2)
    {
        var refs = arg2.GetComponent<GameObjectRef>();
        refs["Content"].GetComponent<Text>().text = string.Format(arg1.content, arg1.target_value);
        var sum = refs["Sum"].GetComponent<Text>();
        // Met conditions show in _gray, unmet ones in red; e.g. 3 of 5 shows a red " (3/5)".
        sum.color = arg1.current_value >= arg1.target_value ? _gray : Color.red;
        sum.text = string.Format(sumStr, arg1.current_value, arg1.target_value);
    }

    private void ShowButton()
    {
        // Moving it last places it after the rows just redrawn.
        _frameButton.transform.SetAsLastSibling();
        _frameButton.SetActive(true);
    }
}
