/*
 * Shows a travel note's picture in a UI Image and reacts to pointer clicks on it; the id set
 * through SetNoteId only gates a console print, with 0 meaning no note.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class NotePictureImage : NotePictureImageBase, IPointerClickHandler
    {
        public Image NoteImage;
        private int _noteId;

        public void SetNoteImage(Texture2D texture)
        {
            NoteImage.ChangeImageSprite(texture);
        }

        public void SetNoteId(int id)
        {
            _noteId = id;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_noteId == 0)
            {
                return;
            }
            
            print("点击游记"+_noteId);
        }
    }
}
