/*
 * Table cell for a travel note. SetData takes the note DTO as its first parameter, shows the
 * note's name and, when a picture path is set, loads the image from the server. A click plays a
 * sound and opens the travel notes view with the note's name, JSON path, id and day count.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScenicNoteItem : IrregularTableViewCell,IPointerClickHandler
{
    public TravelNoteResutlDto Dto;
    public Image Icon;
    public Text NameText;

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.Instance.PlayAudio("click",false);
        GuiManager.Instance.Open<TravelNotesGui>(new object[]
        {
            Dto.note_name,
            Dto.json_path,
            Dto.id,
            Dto.days_num

        });
    }
    
    public override async void SetData(params object[] parameter)
    {
        base.SetData(parameter);
        // parameter[0] must be a TravelNoteResutlDto, or the cast throws.
        Dto = (TravelNoteResutlDto) parameter[0];
        NameText.text = Dto.note_name;
        if (!string.IsNullOrEmpty(Dto.note_picture))
        {
            Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(Dto.note_picture);
            Icon.ChangeImageSprite(texture);
        }
    }
}
