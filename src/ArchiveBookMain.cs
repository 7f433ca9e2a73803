/*
 * Plain data holders for the archive book. SqLiteDb fills lists of ArchiveBookMain from the Main
 * table and ArchiveBookCategories from the Categories table through Dapper, which matches result
 * columns to these property names, so renaming a property breaks that mapping.
 */
namespace ArchiveBook
{
    public class ArchiveBookMain
    {
        public int SerialNumber { get; set; }
        public string EntryDate { get; set; }
        public int DocCreationYear { get; set; }
        public int DocCessationYear { get; set; }
        public string DocClassificationSign { get; set; }
        public string DocName { get; set; }
        public int DocCtgStorageTerm { get; set; }
        public string DocCtgApprovalsNumber { get; set; }
        public string DocQuantityInStorageUnits { get; set; }
        public string DocStorageLocation { get; set; }
        public string DestructRecordNumAndDate { get; set; }
        public string Note { get; set; }
    }

    public class ArchiveBookCategories
    {
        public string ClassificationSign { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int CtgStorageTerm { get; set; }
    }

    public class PrintingInterval
    {
        /// <summary>
        /// Both year bounds are kept as strings rather than numbers.
        /// </summary>
        public string YearFrom { get; set; }
        public string YearTo { get; set; }
    }
}
