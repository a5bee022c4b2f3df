/*
 * Declares an empty class with no base type, members or state.
 */
namespace TaldeTec
{
    public class GetFigureCommand
    {
    }
}
