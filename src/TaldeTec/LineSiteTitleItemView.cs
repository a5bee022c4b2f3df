/*
 * Title row cell with no behaviour of its own beyond IrregularTableViewCell.
 */
using UnityEngine;
using uFrame.Kernel;
using FensaBex.Common;

namespace TaldeTec
{
    public class LineSiteTitleItemView : IrregularTableViewCell
    {
    }
}
