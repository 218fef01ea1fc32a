namespace App
{
    /// <summary>
    /// Column names of the packing-job grids; each is also the key its header text is translated
    /// from.
    /// </summary>
    internal static class GridNames
    {
        internal const string PaintName = "PaintName";
        internal const string IndividualPaintName = "IndividualPaintName";
        internal const string CarGroup = "CarGroup";
        internal const string PaintCode = "PaintCode";
        internal const string RequestPacking = "RequestPacking";
        internal const string PackingDefName = "PackingDefName";
        internal const string NumberOfDeliveredPackages = "NumberOfDeliveredPackages";
        internal const string LoadJobPackingDefTitle = "LoadJobPackingDefTitle";
    }
}
