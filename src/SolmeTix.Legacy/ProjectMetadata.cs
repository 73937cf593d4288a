namespace SolmeTix.Legacy
{
    /// <summary>
    /// Const values compile into referencing assemblies, so rebuild callers after changing them.
    /// </summary>
    public static class ProjectMetadata
    {
        public const string Version = "1.0.2";
        public const string Copyright = "Copyright © Jane Roe 2018";
    }
}
