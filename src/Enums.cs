namespace ArchiveBook
{
    /// <summary>
    /// Values of MainProgram.SubjectIndex
    /// </summary>
    internal enum Subject
    {
        Book = 1,
        Category = 2,
        Settings = 3,
        Program = 4
    }

    /// <summary>
    /// Values of MainProgram.OperationIndex
    /// </summary>
    internal enum Operation
    {
        NoOp = 0,
        NewEntry = 1,
        Modify = 2,
        Erase = 3,
        Print = 4
    }
}
