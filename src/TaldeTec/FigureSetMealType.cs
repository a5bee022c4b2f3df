/*
 * Figure set meal kinds: None sits at 100, apart from 1 to 3.
 */
namespace TaldeTec
{
    public enum FigureSetMealType
    {
        None = 100,
        Place = 1,
        Story = 2,
        Travel = 3,
    }
}
