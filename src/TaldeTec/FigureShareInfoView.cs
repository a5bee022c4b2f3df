/*
 * Fills a figure name and brief from positional parameters; missing or null entries keep the
 * current text.
 */
using System;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    using uFrame.MVVM.Views;
    using UnityEngine;
    using UniRx;


    public class FigureShareInfoView : uFrameComponent
    {
        public Text FigureName;
        public Text Brief;
        
        public override void SetData(object[] parameter)
        {
            base.SetData(parameter);
            if(parameter.Length>0&&parameter[0]!=null)
            {
                 FigureName.text = parameter[0].ToString();
            }
            if(parameter.Length>1&& parameter[1] != null)
            {
                Brief.text = parameter[1].ToString();
            }

            // Runs whether or not a brief was passed, so existing Brief text is unescaped as well.
            Brief.text = Brief.text.Replace("\\n", "\n");
        }
    }
}
