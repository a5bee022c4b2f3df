/*
 * Holds the icon image and count text for one email award entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
public class EmailAwardItem : MonoBehaviour
{
        
	#region Public Variables
        public Image Icon;
		public Text Num;
        #endregion
}
}
