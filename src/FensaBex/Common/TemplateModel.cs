/*
 * A table row with one Id; Key returns that Id boxed as an object.
 */
namespace FensaBex.Common
{
    public class TemplateModel : ITableModel
    {
        #region Field Properties
        public int Id { get; set; }
        #endregion

        public object Key()
        {
            return Id;
        }
    }
}
