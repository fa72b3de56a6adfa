// Stand-in for the Office core interop types (Microsoft.Office.Core): the tri-state flag PowerPoint's calls take.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}
