/*
 * Text component that displays a nickname. It gets its Text in Awake and writes names to it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class UserNicknameText : UserNicknameTextBase
    {
        private Text _name;
        public override void Awake()
        {
            base.Awake();

            // Fetched once from the same object; SetName needs it, so SetName must be called after
            // Awake.
            _name = GetComponent<Text>();
        }

        public void SetName(string name)
        {
            _name.text = name;
        }


        /// <summary>
        /// Measures how wide a string is in a Text's font by adding up each character's advance.
        /// For example, three characters with an advance of 10 each give 30.
        /// </summary>
        private int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;

            Font myFont = tex.font;
            // Asks the font to add these characters at the Text's size and style before their info
            // is read. Without this, GetCharacterInfo may find no data for them.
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
