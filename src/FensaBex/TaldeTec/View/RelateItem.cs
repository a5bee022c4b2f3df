/*
 * Shows one relation's name in two Text fields, styles the item as greyed or normal, and returns
 * the name's rendered width in pixels. DrawRelateFigures uses that width to place the item.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class RelateItem : MonoBehaviour
    {

        FigureService figureService;

        public Text ItemText;
        public Text ShowText;
        public GameObject Bg;

        public Material Gray;

        private bool isGet;

        private FigureRelationDto figureRelation;

        private Color start;

        public int ShowRelateText(FigureRelationDto figureRelationDto)
        {
            Debug.Log(figureRelationDto.Name);
            this.figureRelation = figureRelationDto;            
            
            ItemText.text = figureRelation.Name;
            ShowText.text = figureRelation.Name;
            // Records the current text colour so the normal branch of ItemStatus has a colour to
            // restore.
            start = ShowText.color;
            EventTriggerListener.Get(Bg).OnClick += Bg_OnClick;
            ItemStatus(figureRelationDto.FigureId);
            

            return CalculateLengthOfText(figureRelation.Name, ShowText);
        }
        
        public void ItemStatus(int figureId)
        {
            if (figureService == null)
                figureService = uFrameKernel.Container.Resolve<FigureService>();

            // When isGet is set, the background material is removed and the recorded colour
            // restored; otherwise the Gray material and white text are applied.
            if (isGet)
            {
                this.Bg.GetComponent<Image>().material = null;
                this.ShowText.color = start;
                return;
            }

            this.Bg.GetComponent<Image>().material = Gray;
            this.ShowText.color = UnityEngine.Color.white;
        }
                

        private void Bg_OnClick(GameObject obj)
        {
            
        }
        
        /// <summary>
        /// Requests the glyphs at the text's size and style first so GetCharacterInfo finds them,
        /// then sums each character's advance; three glyphs of advance 20 give 60.
        /// </summary>
        private int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize, tex.fontStyle);
                totalLength += characterInfo.advance;
            }
            return totalLength;
        }
    }
}
