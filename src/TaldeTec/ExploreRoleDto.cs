/*
 * Data record for a role in an exploration. It holds display and model names, picture and
 * animation icon names, and introduction, access and tag texts. It also has a tip, a date string,
 * an intro animation name and a dialog background. Member names mix snake_case and PascalCase.
 */
#region Using Directives

using uFrame.MVVM.Services;

#endregion

namespace TaldeTec
{
    public class ExploreRoleDto 
    {
        public int id { set; get; }
        public int explore_id { set; get; }
        public string name { set; get; }
        public string image_name { set; get; }
        public string model_name { set; get; }
        public string ModelPictures { set; get; }
        public string ModelAniIcons { set; get; }
        public string intro { set; get; }
        public string access { set; get; }
        public string tag { set; get; }
        public string Tip { get; set; }
        public string bri_date { get; set; }
        public string intro_anination { get; set; }
        public string dialog_bg { get; set; }
    }
}
