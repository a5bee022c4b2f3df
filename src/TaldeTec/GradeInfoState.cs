/*
 * Shows a user's grade as text and colours it by its sign.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.Views;
    using uFrame.Attributes;
    
    
    public class GradeInfoStateBase : uFrame.MVVM.Views.ViewComponent {
        public virtual UserGradeInfoViewModel UserGradeInfo {
            get {
                return ((UserGradeInfoViewModel)(this.View.ViewModelObject));
            }
        }
    }

    public class GradeInfoState : GradeInfoStateBase
    {
        public UnityEngine.UI.Text GradeText;

        /// <summary>
        /// Colours given as RGBA byte values; orange marks zero or negative grades and green marks
        /// positive ones.
        /// </summary>
        readonly Color32 orange = new Color32(251, 118, 43, 255);
        readonly Color32 green = new Color32(134, 201, 100, 255);

        /// <summary>
        /// Example: 5 shows "5" in green, while 0 shows "0" and -3 shows "-3", both in orange.
        /// </summary>
        public void SetGrade(int grade) {
            if (grade>0)
            {
                GradeText.color = green;
            }
            else
            {
                GradeText.color = orange;
            }
            GradeText.text = grade.ToString();
        }
    }
}
