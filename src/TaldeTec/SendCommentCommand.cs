/*
 * An empty plain class with no base type and no members.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class SendCommentCommand
    {
    }
}
