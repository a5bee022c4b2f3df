/*
 * Count of a user's figures of one type, with that type's name.
 */
namespace TaldeTec
{
    public class UserFigureTypeSumDto
    {
        public int type { set; get; }
        public string name { set; get; }
        public int num { set; get; }
    }
}
