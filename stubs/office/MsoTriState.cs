// Stand-in for the Office core type library (assembly "office", namespace Microsoft.Office.Core), part of the host
// program Excel, which is not here: only the tri-state enum the Excel calls take, with Office's values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoFalse = 0,
        msoCTrue = 1,
    }
}
