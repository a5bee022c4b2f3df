/*
 * Table cell for one package comment: fills name, time, text and stars, sets its height to fit the
 * text, then loads the commenter's avatar asynchronously.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

public class PackageCommentItem : IrregularTableViewCell
{
    public int StartHight = 0;

    [SerializeField]
    private Text userNameText;
    [SerializeField]
    private Text timeText;
    [SerializeField]
    private Text talkText;
    [SerializeField]
    private RawImage userIcon;
    [SerializeField]
    private CommentStar Star;
    private PackageCommentDto commentDto;

    public async void SetData(PackageCommentDto dto)
    {
        commentDto = dto;
        userNameText.text = dto.user_name;
        timeText.text = dto.created_at;
        talkText.text = dto.content;
        Star.SetStar(dto.star);
        CalculateSize();
        var texture = await UserInfoService.Instance.GetHeadImg(dto.icon_name);
        // A reused item shows only the avatar of the comment it holds now.
        if (commentDto == dto)
        {
            userIcon.texture = texture;
        }
    }

    private void CalculateSize()
    {
        var size = this.RectTransform.sizeDelta;

        // Rebuilding first makes the text's sizeDelta reflect the new content before it is read.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.talkText.rectTransform);

        // Example: StartHight 80 with a 120-high text gives a 200-high cell; width is unchanged.
        size.y = StartHight + this.talkText.rectTransform.sizeDelta.y;

        this.RectTransform.sizeDelta = size;
    }
}
